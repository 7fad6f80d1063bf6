/*
 * Checks a connection module under axial force, shear and moment. MachNachweisQ reads design
 * forces and resistances from the shared KstModulData. It writes the derived resistances,
 * utilization ratios, pass flags and length changes back into that same object and returns
 * nothing. Each flag is set by comparing its ratio with 1.0 before the ratios are rounded to two
 * decimals. The overall value NachweisMod is the largest of the side, shear and moment ratios.
 */
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using System;
using System.ComponentModel;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstBemessung
{
    public class NachweisKstQModul
    {
        /// <summary>
        /// This object is shared with the caller, and MachNachweisQ writes every one of its results
        /// into it instead of returning them.
        /// </summary>
        [Category("0 Eingabe")]
        [Description("Modul Speziefische Parameter")]
        [Browsable(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public KstModulData ModDaten { get; private set; }

        public NachweisKstQModul(KstModulData mDaten)
        {
            ModDaten = mDaten;
        }


        public void MachNachweisQ(double nxEd, double mzEd, double[] ez, int numGew)
        {
            // All flags are cleared first; each one is then set again below from its own ratio.
            ModDaten.NachweisMod_OK = false;
            ModDaten.NachweisGS_OK = false;
            ModDaten.NachweisGSlinks_OK = false;
            ModDaten.NachweisGSrechts_OK = false;
            ModDaten.NachweisGSmzRd_OK = false;
            ModDaten.NachweisMod_vRd_OK = false;
            ModDaten.NachweisMod_vyRd_OK = false;

            double vy = ModDaten.Mod_V_y_Ed;
            double vz = ModDaten.Mod_V_z_Ed;

            // The resistance takes the sign of the design force, and a zero force counts as
            // positive. For example, Ed_li = -30 and C_N_Rd = 100 give Rd_li = -100 and a ratio of
            // 0.3.
            ModDaten.Mod_Gew_N_Rd_li = ModDaten.Mod_C_N_Rd * (Math.Sign(ModDaten.Mod_Gew_N_Ed_li) == 0 ? 1 : Math.Sign(ModDaten.Mod_Gew_N_Ed_li));
            ModDaten.Mod_Gew_N_Rd_re = ModDaten.Mod_C_N_Rd * (Math.Sign(ModDaten.Mod_Gew_N_Ed_re) == 0 ? 1 : Math.Sign(ModDaten.Mod_Gew_N_Ed_re));

            ModDaten.Mod_V_y_Rd = (ModDaten.Mod_C_VD_Rd / 2);
            // The shear capacity in z is what is left of Mod_V_Rd after subtracting |vy|, so V_Rd
            // 40 and vy 10 leave 30.
            ModDaten.Mod_V_z_Rd = ModDaten.Mod_V_Rd - Math.Abs(vy);

            ModDaten.Mod_N_Ed_Mz_Rd = (ModDaten.Mod_C_N_Rd / 2);


            // Nachweis

            ModDaten.NachweisGS = Math.Abs(ModDaten.Mod_Gew_N_Ed_li) > 0.001 || Math.Abs(ModDaten.Mod_Gew_N_Ed_re) > 0.001 ? Math.Max(Math.Abs(ModDaten.Mod_Gew_N_Ed_li / ModDaten.Mod_Gew_N_Rd_li), Math.Abs(ModDaten.Mod_Gew_N_Ed_re / ModDaten.Mod_Gew_N_Rd_re)) : 0d;
            // A force whose magnitude is 0.001 or less counts as zero, and its side ratio is 0.
            ModDaten.NachweisGSlinks = Math.Abs(ModDaten.Mod_Gew_N_Ed_li) > 0.001 ? Math.Abs(ModDaten.Mod_Gew_N_Ed_li / ModDaten.Mod_Gew_N_Rd_li) : 0d;
            ModDaten.NachweisGSrechts = Math.Abs(ModDaten.Mod_Gew_N_Ed_re) > 0.001 ? Math.Abs(ModDaten.Mod_Gew_N_Ed_re / ModDaten.Mod_Gew_N_Rd_re) : 0d;
            ModDaten.NachweisGS_OK = ModDaten.NachweisGS <= 1.0;
            ModDaten.NachweisGSlinks_OK = ModDaten.NachweisGSlinks <= 1.0;
            ModDaten.NachweisGSrechts_OK = ModDaten.NachweisGSrechts <= 1.0;

            // Example: vy 10, vz 20 and V_Rd 40 give 0.75. If V_Rd is 0.001 or less, the ratio is
            // 0 when V_Rd and both shears are near zero; otherwise it is 999, which always fails.
            if (ModDaten.Mod_V_Rd > 0.001)
                ModDaten.NachweisMod_vRd = (Math.Abs(vy) + Math.Abs(vz)) / ModDaten.Mod_V_Rd;
            else if (Math.Abs(ModDaten.Mod_V_Rd) < 0.001 && Math.Abs(ModDaten.Mod_V_z_Ed) < 0.001 && Math.Abs(vy) < 0.001)
                ModDaten.NachweisMod_vRd = 0d;
            else
                ModDaten.NachweisMod_vRd = 999;

            ModDaten.NachweisMod_vyRd = Math.Abs(vy / ModDaten.Mod_V_y_Rd);
            ModDaten.NachweisMod_vRd_OK = ModDaten.NachweisMod_vRd <= 1.0;
            ModDaten.NachweisMod_vyRd_OK = ModDaten.NachweisMod_vyRd <= 1.0;

            // Mod_N_Ed_Mz is only recomputed when the moment is nonzero; otherwise its previous
            // value is checked. ez needs at least one entry, and ez[1] is used whenever it exists.
            // Example: mzEd 5, ez[0] 100, nxEd 20 and numGew 4 give 5/0.1 + 20/4 = 55.
            if (!KstMath.IstNull(mzEd))
            {
                if (ez.Length < 2)
                    ModDaten.Mod_N_Ed_Mz = Math.Abs(mzEd) / (ez[0] / 1000) + nxEd / numGew;
                else
                    ModDaten.Mod_N_Ed_Mz = Math.Abs(mzEd) / (ez[1] / 1000) + nxEd / numGew;
            }
            ModDaten.NachweisGSmzRd = Math.Abs(ModDaten.Mod_N_Ed_Mz / ModDaten.Mod_N_Ed_Mz_Rd);
            ModDaten.NachweisGSmzRd_OK = ModDaten.NachweisGSmzRd <= 1.0;

            // NachweisMod is the maximum of the left and right ratios, both shear ratios and the
            // moment ratio.
            double TempMod_NachweisGS_Max = Math.Max(ModDaten.NachweisGSlinks, ModDaten.NachweisGSrechts);
            double TempMod_NachweisMod_vRd_Max = Math.Max(ModDaten.NachweisMod_vRd, ModDaten.NachweisMod_vyRd);
            double TempMod_vRd_NachweisGS_Max = Math.Max(TempMod_NachweisGS_Max, TempMod_NachweisMod_vRd_Max);
            ModDaten.NachweisMod = Math.Max(TempMod_vRd_NachweisGS_Max, ModDaten.NachweisGSmzRd);
            // The flag uses the unrounded value. So 1.004 fails here even though it is shown as
            // 1.0 after rounding.
            ModDaten.NachweisMod_OK = ModDaten.NachweisMod <= 1.0;

            ModDaten.NachweisGS = Math.Round(ModDaten.NachweisGS, 2);
            ModDaten.NachweisGSlinks = Math.Round(ModDaten.NachweisGSlinks, 2);
            ModDaten.NachweisGSrechts = Math.Round(ModDaten.NachweisGSrechts, 2);
            ModDaten.NachweisGSmzRd = Math.Round(ModDaten.NachweisGSmzRd, 2);
            ModDaten.NachweisMod_vRd = Math.Round(ModDaten.NachweisMod_vRd, 2);
            ModDaten.NachweisMod_vyRd = Math.Round(ModDaten.NachweisMod_vyRd, 2);
            ModDaten.NachweisMod = Math.Round(ModDaten.NachweisMod, 2);

            // If the force sum is zero or more, the length change is taken from Mod_kz; if it is
            // negative, it is taken from Mod_kd. The other length change is set to zero. Example:
            // 20 and -5 give Mod_dLz = 15 * Mod_kz.
            if (ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re >= 0d)
            {
                ModDaten.Mod_dLz = (ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re) * ModDaten.Mod_kz;
                ModDaten.Mod_dLd = 0d;
            }
            else
            {
                ModDaten.Mod_dLd = (ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re) * ModDaten.Mod_kd;
                ModDaten.Mod_dLz = 0d;
            }
        }
    }
}
