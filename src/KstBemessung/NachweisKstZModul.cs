/*
 * Checks a module much like the Q variant, but without a shear calculation of its own.
 * MachNachweisZ picks a tension or compression resistance for each side from the signs of the
 * forces. It then computes the side and moment ratios and writes the results, flags and length
 * changes into the shared KstModulData. The shear flags are preset to true, and the shear ratios
 * already in ModDaten are only read, so whatever values they hold still enter NachweisMod.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstBemessung
{
    public class NachweisKstZModul
    {
        /// <summary>
        /// This is the same shared data object that MachNachweisZ writes its results into.
        /// </summary>
        [Category("0 Eingabe")]
        [Description("Modul Speziefische Parameter")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public KstModulData ModDaten { get; private set; }

        public NachweisKstZModul(KstModulData mDaten)
        {
            ModDaten = mDaten;
        }

        public void MachNachweisZ(double nxEd, double mzEd, double[] ez, int numGew)
        {
            ModDaten.NachweisMod_OK = false;
            ModDaten.NachweisGS_OK = false;
            ModDaten.NachweisGSlinks_OK = false;
            ModDaten.NachweisGSrechts_OK = false;
            ModDaten.NachweisGSmzRd_OK = false;
            // No shear check is done in this method, so both shear flags are preset to pass.
            ModDaten.NachweisMod_vRd_OK = true;
            ModDaten.NachweisMod_vyRd_OK = true;

            double modCzRd = ModDaten.Mod_C_Z_Rd;
            double modCdRd = ModDaten.Mod_C_D_Rd;

            // If both forces are zero or more (including both zero), both sides use the tension
            // resistance C_Z_Rd. If both are zero or less, both use the negated compression
            // resistance, so each ratio compares values of the same sign.
            if (ModDaten.Mod_Gew_N_Ed_li >= 0 && ModDaten.Mod_Gew_N_Ed_re >= 0)
            {
                ModDaten.Mod_Gew_N_Rd_li = modCzRd;
                ModDaten.Mod_Gew_N_Rd_re = modCzRd;
            }
            else if (ModDaten.Mod_Gew_N_Ed_li <= 0 && ModDaten.Mod_Gew_N_Ed_re <= 0)
            {
                ModDaten.Mod_Gew_N_Rd_li = modCdRd * -1;
                ModDaten.Mod_Gew_N_Rd_re = modCdRd * -1;
            }
            else
            {
                // With mixed signs, the positive side gets C_Z_Rd and the negative side gets
                // -C_D_Rd. For example, li = 40 and re = -10 with C_Z_Rd 80 and C_D_Rd 50 give
                // ratios of 0.5 and 0.2.
                if (ModDaten.Mod_Gew_N_Ed_li > 0)
                {
                    ModDaten.Mod_Gew_N_Rd_li = modCzRd;
                    ModDaten.Mod_Gew_N_Rd_re = modCdRd*-1;
                }
                if (ModDaten.Mod_Gew_N_Ed_li < 0)
                {
                    ModDaten.Mod_Gew_N_Rd_li = modCdRd * -1;
                    ModDaten.Mod_Gew_N_Rd_re = modCzRd;
                }
            }

            // Nachweis
            ModDaten.NachweisGS = Math.Max(Math.Abs(ModDaten.Mod_Gew_N_Ed_li / ModDaten.Mod_Gew_N_Rd_li), Math.Abs(ModDaten.Mod_Gew_N_Ed_re / ModDaten.Mod_Gew_N_Rd_re));
            // The side ratios are taken directly, with no threshold for small forces.
            ModDaten.NachweisGSlinks = Math.Abs(ModDaten.Mod_Gew_N_Ed_li / ModDaten.Mod_Gew_N_Rd_li);
            ModDaten.NachweisGSrechts = Math.Abs(ModDaten.Mod_Gew_N_Ed_re / ModDaten.Mod_Gew_N_Rd_re);
            ModDaten.NachweisGS_OK = ModDaten.NachweisGS <= 1.0;
            ModDaten.NachweisGSlinks_OK = ModDaten.NachweisGSlinks <= 1.0;
            ModDaten.NachweisGSrechts_OK = ModDaten.NachweisGSrechts <= 1.0;

            // Mod_N_Ed_Mz keeps its previous value when mzEd is zero. ez needs at least one entry,
            // and ez[1] is used whenever it exists.
            if (!KstMath.IstNull(mzEd))
            {
                if (ez.Length < 2)
                    ModDaten.Mod_N_Ed_Mz = Math.Abs(mzEd) / (ez[0] / 1000) + nxEd / numGew;
                else
                    ModDaten.Mod_N_Ed_Mz = Math.Abs(mzEd) / (ez[1] / 1000) + nxEd / numGew;
            }
            // The moment resistance is half the tension resistance. For example, C_Z_Rd 80 gives
            // 40, so a Mod_N_Ed_Mz of 30 yields 0.75.
            ModDaten.Mod_N_Ed_Mz_Rd = (ModDaten.Mod_C_Z_Rd / 2);
            // This ratio is rounded before its flag is set, so 1.004 passes as 1.0. The side
            // ratios, by contrast, are compared unrounded.
            ModDaten.NachweisGSmzRd = Math.Round(Math.Abs(ModDaten.Mod_N_Ed_Mz / ModDaten.Mod_N_Ed_Mz_Rd),2);
            ModDaten.NachweisGSmzRd_OK = ModDaten.NachweisGSmzRd <= 1.0;

            // NachweisMod_vRd and NachweisMod_vyRd are not computed in this method; whatever
            // values ModDaten holds are used in the maximum.
            double TempMod_NachweisGS_Max = Math.Max(ModDaten.NachweisGSlinks, ModDaten.NachweisGSrechts);
            double TempMod_NachweisMod_vRd_Max = Math.Max(ModDaten.NachweisMod_vRd, ModDaten.NachweisMod_vyRd);
            double Temp = Math.Max(TempMod_NachweisGS_Max, TempMod_NachweisMod_vRd_Max);
            ModDaten.NachweisMod = Math.Max(Temp, ModDaten.NachweisGSmzRd);
            ModDaten.NachweisMod_OK = ModDaten.NachweisMod <= 1.0;

            ModDaten.NachweisGS = Math.Round(ModDaten.NachweisGS, 2);
            ModDaten.NachweisGSlinks = Math.Round(ModDaten.NachweisGSlinks, 2);
            ModDaten.NachweisGSrechts = Math.Round(ModDaten.NachweisGSrechts, 2);
            ModDaten.NachweisGSmzRd = Math.Round(ModDaten.NachweisGSmzRd, 2);
            ModDaten.NachweisMod_vRd = Math.Round(ModDaten.NachweisMod_vRd, 2);
            ModDaten.NachweisMod_vyRd = Math.Round(ModDaten.NachweisMod_vyRd, 2);
            ModDaten.NachweisMod = Math.Round(ModDaten.NachweisMod, 2);

            // The sign of the force sum decides whether Mod_dLz (using Mod_kz) or Mod_dLd (using
            // Mod_kd) is set; the other is set to zero.
            if (ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re >= 0)
            {
                ModDaten.Mod_dLz = (ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re) * ModDaten.Mod_kz;
                ModDaten.Mod_dLd = 0;
            }
            else
            {
                ModDaten.Mod_dLd = (ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re) * ModDaten.Mod_kd;
                ModDaten.Mod_dLz = 0;
            }
        }
    }
}
