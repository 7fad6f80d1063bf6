/*
 * Checks one shear module of the Q1 variant using only the forces already stored on it, and writes
 * resistances, utilisation ratios, pass flags and length changes back into that module. In
 * Anschluss, a Q module with AppAnlage "10" is sent here. The left and right normal forces and
 * Mod_V_y_Ed and Mod_V_z_Ed must be set beforehand. The steps run in a fixed order: reset the
 * flags, work out the resistances, check the bars, check the shear, take the overall maximum,
 * round, then work out the length change.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstBemessung
{
    public class NachweisKstQ1Modul
    {
        #region Property
        [Category("0 Eingabe")]
        [Description("Modul Speziefische Parameter")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public KstModulData ModDaten { get; }
        #endregion

        /// <summary>
        /// The module is kept by reference, so every result lands in the caller's grid cell.
        /// </summary>
        public NachweisKstQ1Modul(KstModulData mDaten)
        {
            ModDaten = mDaten;
        }

        public void MachNachweisQ1()
        {
            ModDaten.NachweisMod_OK = false;
            ModDaten.NachweisGS_OK = false;
            ModDaten.NachweisGSlinks_OK = false;
            ModDaten.NachweisGSrechts_OK = false;
            // No bending check is made here, so this flag is fixed to true and NachweisGSmzRd
            // keeps its incoming value, rounded below.
            ModDaten.NachweisGSmzRd_OK = true;
            ModDaten.NachweisMod_vRd_OK = false;
            ModDaten.NachweisMod_vyRd_OK = false;

            Double vy = ModDaten.Mod_V_y_Ed;    // Vorzeichen stimmt
            Double vz = ModDaten.Mod_V_z_Ed;    // Vorzeichen stimmt

            // Grenzabschnittskräfte
            ModDaten.Mod_Gew_N_Rd_li = Math.Abs(ModDaten.Mod_Gew_N_Ed_li) < 0.001 ? ModDaten.Mod_C_N_Rd : ModDaten.Mod_C_N_Rd * Math.Sign(ModDaten.Mod_Gew_N_Ed_li);
            // The resistance takes the sign of the acting force, so each bar ratio comes out
            // positive; below 0.001 the positive resistance is used, because Math.Sign(0) would
            // make it zero and the ratio would then divide by zero.
            ModDaten.Mod_Gew_N_Rd_re = Math.Abs(ModDaten.Mod_Gew_N_Ed_re) < 0.001 ? ModDaten.Mod_C_N_Rd : ModDaten.Mod_C_N_Rd * Math.Sign(ModDaten.Mod_Gew_N_Ed_re);
            // Worked example: Mod_C_V_Rd 20 gives a vy resistance of 10.
            ModDaten.Mod_V_y_Rd = ModDaten.Mod_C_V_Rd / 2.0;
            // The vz resistance is reduced by |vy|, e.g. Mod_V_Rd 40 and vy 5 give 35.
            ModDaten.Mod_V_z_Rd = ModDaten.Mod_V_Rd - Math.Abs(vy);
            // Nachweis konzentrische Grenzabschnittskräfte

            ModDaten.NachweisGS = Math.Abs(ModDaten.Mod_Gew_N_Ed_li) > 0.001 || Math.Abs(ModDaten.Mod_Gew_N_Ed_re) > 0.001
            ? Math.Max(Math.Abs(ModDaten.Mod_Gew_N_Ed_li / ModDaten.Mod_Gew_N_Rd_li), Math.Abs(ModDaten.Mod_Gew_N_Ed_re / ModDaten.Mod_Gew_N_Rd_re))
            : 0.0;
            // A force below 0.001 counts as a ratio of 0 rather than being divided.
            ModDaten.NachweisGSlinks = Math.Abs(ModDaten.Mod_Gew_N_Ed_li) > 0.001
            ? Math.Abs(ModDaten.Mod_Gew_N_Ed_li / ModDaten.Mod_Gew_N_Rd_li)
            : 0.0;
            ModDaten.NachweisGSrechts = Math.Abs(ModDaten.Mod_Gew_N_Ed_re) > 0.001
            ? Math.Abs(ModDaten.Mod_Gew_N_Ed_re / ModDaten.Mod_Gew_N_Rd_re)
            : 0.0;
            ModDaten.NachweisGS_OK = ModDaten.NachweisGS <= 1.0;
            ModDaten.NachweisGSlinks_OK = ModDaten.NachweisGSlinks <= 1.0;
            ModDaten.NachweisGSrechts_OK = ModDaten.NachweisGSrechts <= 1.0;
            // Nachweis Querkräfte
            // Both bars in tension, or one bar not in compression: vy and vz add up.
            if (ModDaten.Mod_Gew_N_Ed_li >= -0.001 || ModDaten.Mod_Gew_N_Ed_re >= -0.001)
            {
                if (ModDaten.Mod_V_Rd > 0.001)
                {
                    // vy 5, vz 15 and Mod_V_Rd 40 give (5+15)/40 = 0.5.
                    ModDaten.NachweisMod_vRd = (Math.Abs(vy) + Math.Abs(vz)) / ModDaten.Mod_V_Rd;
                }
                else if (Math.Abs(ModDaten.Mod_V_Rd) < 0.001 && Math.Abs(ModDaten.Mod_V_z_Ed) < 0.001 && Math.Abs(vy) < 0.001)
                {
                    ModDaten.NachweisMod_vRd = 0.0;
                }
                else
                {
                    // Any load on a resistance that is near zero or negative gives 999.0, which
                    // fails the check.
                    ModDaten.NachweisMod_vRd = 999.0;
                }
            }
            else if (ModDaten.Mod_Gew_N_Ed_li < -0.001 && ModDaten.Mod_Gew_N_Ed_re < -0.001)
            {
                // Both bars in compression: while |vy| stays within Mod_C_V_y_Rd, only vz counts;
                // |vy| above Mod_V_Rd/2 fails the check.
                if (Math.Abs(vy) <= ModDaten.Mod_C_V_y_Rd)
                {
                    // Mod_C_V_y_Rd 3, vy 2, vz 20 and Mod_V_Rd 40 give 20/40 = 0.5.
                    ModDaten.NachweisMod_vRd = Math.Abs(vz) / ModDaten.Mod_V_Rd;
                }
                else if (Math.Abs(vy) > ModDaten.Mod_C_V_y_Rd && Math.Abs(vy) <= ModDaten.Mod_V_Rd / 2.0)
                {
                    // With vy 6, 26/40 gives 0.65; with |vy| above 20 the next branch gives 999.0.
                    ModDaten.NachweisMod_vRd = (Math.Abs(vy) + Math.Abs(vz)) / ModDaten.Mod_V_Rd;
                }
                else
                {
                    ModDaten.NachweisMod_vRd = 999.0;
                }
            }

            // vy 5 against a resistance of 10 gives 0.5.
            ModDaten.NachweisMod_vyRd = Math.Abs(vy / ModDaten.Mod_V_y_Rd);
            ModDaten.NachweisMod_vRd_OK = ModDaten.NachweisMod_vRd <= 1.0;
            ModDaten.NachweisMod_vyRd_OK = ModDaten.NachweisMod_vyRd <= 1.0;

            Double maxGrenzabsch = Math.Max(ModDaten.NachweisGSlinks, ModDaten.NachweisGSrechts);
            Double maxVRd = Math.Max(ModDaten.NachweisMod_vRd, ModDaten.NachweisMod_vyRd);
            // The overall value is the largest of the two bar ratios and the two shear ratios; the
            // combined NachweisGS is already the larger of the bar ratios.
            ModDaten.NachweisMod = Math.Max(maxGrenzabsch, maxVRd);
            ModDaten.NachweisMod_OK = ModDaten.NachweisMod <= 1.0;
            // Rounding happens after the flags are set, so a value of 1.004 fails even though it
            // shows as 1.00.
            ModDaten.NachweisGS = Math.Round(ModDaten.NachweisGS, 2);
            ModDaten.NachweisGSlinks = Math.Round(ModDaten.NachweisGSlinks, 2);
            ModDaten.NachweisGSrechts = Math.Round(ModDaten.NachweisGSrechts, 2);
            ModDaten.NachweisGSmzRd = Math.Round(ModDaten.NachweisGSmzRd, 2);
            ModDaten.NachweisMod_vRd = Math.Round(ModDaten.NachweisMod_vRd, 2);
            ModDaten.NachweisMod_vyRd = Math.Round(ModDaten.NachweisMod_vyRd, 2);
            ModDaten.NachweisMod = Math.Round(ModDaten.NachweisMod, 2);
            // The sign of the summed normal force decides the result. A sum of 0 or more gives
            // elongation, sum times Mod_kz; a negative sum gives shortening, sum times Mod_kd.
            // With 10 and -4, Mod_dLz is 6 times Mod_kz.
            if (ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re >= 0.0)
            {
                ModDaten.Mod_dLz = ((ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re)) * ModDaten.Mod_kz;
                ModDaten.Mod_dLd = 0.0;
            }
            else
            {
                ModDaten.Mod_dLd = ((ModDaten.Mod_Gew_N_Ed_li + ModDaten.Mod_Gew_N_Ed_re)) * ModDaten.Mod_kd;
                ModDaten.Mod_dLz = 0.0;
            }
        }
    }
}
