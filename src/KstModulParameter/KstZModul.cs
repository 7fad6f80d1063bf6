/*
 * Creates tension modules of type "Z" in one of two ways: by looking up a catalogue entry in a
 * list of IsokorbDaten by thread diameter, or from explicit values passed to the base constructor.
 * The lookup path sets names, order designations, dimensions and thread data from the matching
 * entry. It then copies the resistance coefficients and spring constants through SetParameter and
 * marks the module as taking no shear force.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter
{
  using AnschlussDaten;
  using System.Collections.Generic;

  public class KstZModul : KstModulData
  {
    public KstZModul(int mod16Oder22, string anschlAppAnlage, List<IsokorbDaten> isokorbDaten) : base(mod16Oder22, anschlAppAnlage)
    {
      // Takes the first entry whose GewindeD, cast to int, equals mod16Oder22 and whose
      // IkStatischeVariante is "N". The assignments below read its members, so the list must
      // contain such an entry.
      var ausgewaehlterIsokorb = isokorbDaten.Find(p => (int)p.GewindeD == mod16Oder22 && p.IkStatischeVariante == "N");
      this.ModType = "Z";
      this.ModZeichnungsName = "KST" + this.ModType;
      this.ModName = ausgewaehlterIsokorb.Kurzbezeichnung;
      this.ModNameMitTragstufeAlt = ausgewaehlterIsokorb.KurzbezeichnungAlt;
      this.ModNameOhneTragstufe = ausgewaehlterIsokorb.Modul;
      this.ModNameOhneTragstufeAlt = ausgewaehlterIsokorb.Modul_alt;
      this.ModBestellBezeichnung = ausgewaehlterIsokorb.Bestellbezeichnung;
      this.ModBestellBezeichnungAlt = ausgewaehlterIsokorb.BestellbezeichnungAlt;
      this.Gewinde = ausgewaehlterIsokorb.Tragstufe;
      this.GewindeDurchmesser = ausgewaehlterIsokorb.TragstufeAlt;
      this.ModHoehe = ausgewaehlterIsokorb.IKHoehe;
      this.ModAbstandsHoehe = ausgewaehlterIsokorb.IKHoehe;
      this.ModDurchmesserGew = (int)ausgewaehlterIsokorb.GewindeD;
      // Overwrites the TragstufeAlt value assigned above with "M" plus the diameter; for example,
      // 16 gives "M16".
      this.GewindeDurchmesser = "M" + this.ModDurchmesserGew;
      this.ModTiefe = ausgewaehlterIsokorb.IKBreite;
      this.ModAbstandGew = ausgewaehlterIsokorb.AbstandGewinde;
      this.ModBreite = ausgewaehlterIsokorb.IKElemLaenge;
      this.NimmtQuerkraftAuf = false;
      this.SetParameter(ausgewaehlterIsokorb);
    }

    public KstZModul(double modHoehe, double modAbstandsHoehe, string modName, string modBestellBezeichnung,
                     string gewinde, string gewindeDurchmesser, int modDurchmesserGew, double modCzRd, double modCdRd,
                     double modKz, double modKd, string appAnlage, double ikTiefe, double elementLaenge, double modAbstandGew, string modNameMitTragstufeAlt, string modNameOhneTragstufe, string modNameOhneTragstufeAlt, string bestellBezeichnungAlt)
      : base(modHoehe, modAbstandsHoehe, modName, modBestellBezeichnung, gewinde, gewindeDurchmesser, modDurchmesserGew,
             modCzRd, modCdRd, modKz, modKd, appAnlage, ikTiefe, elementLaenge, modAbstandGew, modNameMitTragstufeAlt, modNameOhneTragstufe, modNameOhneTragstufeAlt, bestellBezeichnungAlt)
    {
      this.ModType = "Z";
      this.ModZeichnungsName = "KST" + this.ModType;
    }

    /// <summary>
    /// Copies only C_ZRd, C_DRd, Kz and Kd; the remaining C coefficients keep their default of 0.
    /// </summary>
    private void SetParameter(IsokorbDaten ausgewaehlterIsokorb)
    {
      this.Mod_C_Z_Rd = ausgewaehlterIsokorb.C_ZRd;
      this.Mod_C_D_Rd = ausgewaehlterIsokorb.C_DRd;
      this.Mod_kz = ausgewaehlterIsokorb.Kz;
      this.Mod_kd = ausgewaehlterIsokorb.Kd;
    }
  }
}
