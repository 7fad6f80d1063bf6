/*
 * Builds the description of a "Q" module on top of KstModulData, either from a matching catalogue
 * record or from values supplied one by one. The catalogue constructor picks the first
 * IsokorbDaten entry whose truncated GewindeD equals mod16Oder22 and whose IkStatischeVariante is
 * "V". It copies that entry's names, order codes, thread and dimensions into the module. It then
 * calls SetParameter to copy the coefficients. The second constructor passes every value to the
 * base unchanged and only fixes the type and drawing name.
 */
using System.Collections.Generic;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter
{
    public class KstQModul : KstModulData
    {
        public KstQModul(int mod16Oder22, string anschlAppAnlage, List<IsokorbDaten> isokorbDaten) : base(mod16Oder22, anschlAppAnlage)
        {
            // The cast to int truncates GewindeD, so a record stored as 16.0 matches mod16Oder22 =
            // 16; Find returns the first match in list order, or the default value when none
            // matches.
            var ausgewaehlterIsokorb =
                isokorbDaten.Find(p => (int) p.GewindeD == mod16Oder22 && p.IkStatischeVariante == "V");
            ModType = "Q";
            ModZeichnungsName = "KST" + ModType;
            ModName = ausgewaehlterIsokorb.Kurzbezeichnung;
            ModNameMitTragstufeAlt = ausgewaehlterIsokorb.KurzbezeichnungAlt;
            ModNameOhneTragstufe = ausgewaehlterIsokorb.Modul;
            ModNameOhneTragstufeAlt = ausgewaehlterIsokorb.Modul_alt;
            ModBestellBezeichnung = ausgewaehlterIsokorb.Bestellbezeichnung;
            ModBestellBezeichnungAlt = ausgewaehlterIsokorb.BestellbezeichnungAlt;
            ModDurchmesserGew = (int) ausgewaehlterIsokorb.GewindeD;
            Gewinde = ausgewaehlterIsokorb.Tragstufe;
            // Builds the thread label from the diameter, e.g. 22 gives "M22".
            GewindeDurchmesser = "M" + ModDurchmesserGew;
            ModHoehe = ausgewaehlterIsokorb.IKHoehe;
            // On this path both height fields take IKHoehe.
            ModAbstandsHoehe = ausgewaehlterIsokorb.IKHoehe;
            ModTiefe = ausgewaehlterIsokorb.IKBreite;
            ModAbstandGew = ausgewaehlterIsokorb.AbstandGewinde;
            ModBreite = ausgewaehlterIsokorb.IKElemLaenge;
            ModAppAnlage = anschlAppAnlage;
            NimmtQuerkraftAuf = true;

            // Runs after all naming and dimension fields are set and only adds the resistance
            // coefficients and the kz/kd factors from the same record.
            SetParameter(ausgewaehlterIsokorb);
        }

        private void SetParameter(IsokorbDaten ausgewaehlterIsokorb)
        {
            Mod_C_N_Rd = ausgewaehlterIsokorb.C_NRd;
            Mod_C_Z_Ed = ausgewaehlterIsokorb.C_ZEd;
            Mod_C_V_Rd = ausgewaehlterIsokorb.C_VRd;
            Mod_C_V_y_Rd = ausgewaehlterIsokorb.C_VyRd;
            Mod_C_ZD_Ed = ausgewaehlterIsokorb.C_ZDEd;
            Mod_C_VZ_Rd = ausgewaehlterIsokorb.C_VZRd;
            Mod_C_VD_Rd = ausgewaehlterIsokorb.C_VDRd;
            Mod_kz = ausgewaehlterIsokorb.Kz;
            Mod_kd = ausgewaehlterIsokorb.Kd;

        }

        /// <summary>
        /// The base constructor receives all values first, so setting ModType and ModZeichnungsName
        /// afterwards overrides whatever the base assigned to them.
        /// </summary>
        public KstQModul(double modHoehe, double modAbstandsHoehe, string modName, string modBestellBezeichnung, string gewinde, string gewindeDurchmesser, int modDurchmesserGew, double mod_C_N_Rd, double mod_C_Z_Ed, double mod_C_V_Rd, double mod_C_V_y_Rd, double mod_C_ZD_Ed, double mod_C_VZ_Rd, double mod_C_VD_Rd, double mod_kz, double mod_kd, string appAnlage, double ikTiefe, double elementLaenge, double modAbstandGew, string modNameMitTragstufeAlt, string modNameOhneTragstufe, string modNameOhneTragstufeAlt, string bestellBezeichnungAlt) : base(modHoehe, modAbstandsHoehe, modName, modBestellBezeichnung, gewinde, gewindeDurchmesser, modDurchmesserGew, mod_C_N_Rd, mod_C_Z_Ed, mod_C_V_Rd, mod_C_V_y_Rd, mod_C_ZD_Ed, mod_C_VZ_Rd, mod_C_VD_Rd, mod_kz, mod_kd, appAnlage, ikTiefe, elementLaenge, modAbstandGew, modNameMitTragstufeAlt, modNameOhneTragstufe, modNameOhneTragstufeAlt, bestellBezeichnungAlt)
        {
            ModType = "Q";
            ModZeichnungsName = "KST" + ModType;
        }

    }
}
