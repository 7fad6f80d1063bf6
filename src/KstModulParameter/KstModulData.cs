/*
 * Holds the geometry, coefficients, applied forces, resistances and check results of one module.
 * There is a constructor for a nearly empty shell, one for a tension module, one for a module with
 * the full set of C coefficients, and a copy constructor. The Category and Description attributes
 * from System.ComponentModel group and label the properties when they are shown in a property
 * grid. The constructors only assign values: the force, resistance and Nachweis properties start
 * at their defaults and are written from outside. Equals compares the identifying strings and
 * integers exactly and the doubles within 1e-10, and leaves the force and result values out.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter
{
  using System.Collections.Generic;
  using System.ComponentModel;
  /// <summary>
  /// Plain mutable data holder with no validation, so any value is stored as given, including null
  /// strings and negative sizes. Derived classes such as KstZModul fill it from catalogue entries.
  /// </summary>
  public class KstModulData
  {
    /// <summary>
    /// Public field, not a property. Only the (int, string) constructor creates the list; every
    /// other constructor, including the copy constructor, leaves it null, so code that adds to it
    /// must know which constructor built the instance.
    /// </summary>
    public List<LfErgebnisse> LfErgebnisse;
    /// <summary>
    /// KstZModul sets this to false explicitly; Equals does not compare it.
    /// </summary>
    public bool NimmtQuerkraftAuf { get; set; }
    public string ModBestellBezeichnung { get; set; }
    public string ModBestellBezeichnungAlt { get; set; }
    [Category("00 Modulparameter")] [Description(" Name des Moduls (KSTZ, KSTQ, SS2 )")] public string ModName { get; set; }
    public string ModNameMitTragstufeAlt { get; set; }
    [Category("00 Modulparameter")] [Description(" Name des Moduls (KSTZ, KSTQ, SS2 )")] public string ModNameOhneTragstufe { get; set; }
    public string ModNameOhneTragstufeAlt { get; set; }
    [Category("00 Modulparameter")] [Description("Gewinde: M16 oder M22")] public string Gewinde { get; set; }
    /// <summary>
    /// Shares the Gewinde description, but KstZModul overwrites this with "M" followed by
    /// ModDurchmesserGew, for example "M16".
    /// </summary>
    [Category("00 Modulparameter")] [Description("Gewinde: M16 oder M22")] public string GewindeDurchmesser { get; set; }
    [Category("00 Modulparameter")] [Description("Modulname für Zeichnungen")] public string ModZeichnungsName { get; set; }
    [Category("00 Modulparameter")] [Description(" ID des Moduls")] public string ModId { get; set; }
    [Category("00 Modulparameter")] [Description("Bezeichnung (Z, Q)")] public string ModType { get; set; }
    [Category("00 Modulparameter")] [Description("Bezeichnung (Z, Q)")] internal string ModAppAnlage { get; set; }
    /// <summary>
    /// Zeile and Spalte are set by no constructor except the copy constructor, so they otherwise
    /// default to 0, yet both take part in Equals.
    /// </summary>
    public int Zeile { get; set; }
    public int Spalte { get; set; }
    /// <summary>
    /// KstZModul fills this by casting the catalogue GewindeD to int and builds GewindeDurchmesser
    /// from it.
    /// </summary>
    [Category("00 Modulparameter")] [Description("Durchmesser der Gewindestange (16 oder 22) in mm")] public int ModDurchmesserGew { get; set; }

    [Category("00 Modulparameter")]
    [Description("Modul Breite")]
    public double ModBreite { get; set; }

    [Category("00 Modulparameter")]
    [Description("Modul Tiefe")]
    public double ModTiefe { get; set; }

    [Category("00 Modulparameter")]
    [Description("Höhe des Modul")]
    public double ModHoehe { get; set; }

    [Category("00 Modulparameter")]
    [Description("ModAbstandsHoehe des Moduls")]
    public double ModAbstandsHoehe { get; set; }

    [Category("00 Modulparameter")]
    [Description("Achsabstand der Gewindestange in einem Modul")]
    public double ModAbstandGew { get; set; }

    /// <summary>
    /// Mod_Y and Mod_Z are assigned only by the copy constructor here and otherwise stay 0; Equals
    /// compares both within 1e-10.
    /// </summary>
    [Category("00 Modulparameter")]
    [Description("Festlegen der x-Koordinate für die Module (wenn zwei Module je Reihe ist)")]
    public double Mod_Y { get; set; }

    [Category("00 Modulparameter")]
    [Description("Festlegen der y-Koordinate für die Module")]
    public double Mod_Z { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cn,Rd  aus Zulassung")]
    public double Mod_C_N_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cz,Ed  aus Zulassung")]
    public double Mod_C_Z_Ed { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cv,Rd  aus Zulassung")]
    public double Mod_C_V_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cv,y,Rd  aus Zulassung")]
    public double Mod_C_V_y_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cz,Rd  aus Zulassung")]
    public double Mod_C_Z_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cd,Rd  aus Zulassung")]
    public double Mod_C_D_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Czd,Ed  aus Zulassung")]
    public double Mod_C_ZD_Ed { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cvz,Rd  aus Zulassung")]
    public double Mod_C_VZ_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Cvd,Rd  aus Zulassung")]
    public double Mod_C_VD_Rd { get; set; }

    /// <summary>
    /// Mod_kz and Mod_kd are set by the tension constructor, the coefficient constructor and
    /// KstZModul.SetParameter.
    /// </summary>
    [Category("00 Modulparameter")]
    [Description("Federkonstante für Zug")]
    public double Mod_kz { get; set; }

    [Category("00 Modulparameter")]
    [Description("Federkonstante für Druck")]
    public double Mod_kd { get; set; }

    /// <summary>
    /// Mod_dLz and Mod_dLd are set by no constructor besides the copy constructor, yet Equals
    /// compares them within 1e-10.
    /// </summary>
    [Category("00 Modulparameter")]
    [Description("Verformung : Bereich Zug")]
    public double Mod_dLz { get; set; }

    [Category("00 Modulparameter")]
    [Description("Verformung : Bereich Druck")]
    public double Mod_dLd { get; set; }

    /// <summary>
    /// From here down to NachweisMod_OK the values are results that no constructor computes. They
    /// start at 0 or false, are carried over by the copy constructor and are ignored by Equals.
    /// </summary>
    [Category("00 Modulparameter")]
    [Description("Normalkraft in der linken Gewindestange [kN]")]
    public double Mod_Gew_N_Ed_li { get; set; }

    [Category("00 Modulparameter")]
    [Description("Normalkraft Widerstand in der linken Gewindestange [kN]")]
    public double Mod_Gew_N_Rd_li { get; set; }

    [Category("00 Modulparameter")]
    [Description("Normalkraft in der rechten Gewindestange [kN]")]
    public double Mod_Gew_N_Ed_re { get; set; }

    [Category("00 Modulparameter")]
    [Description("Normalkraft Widerstand in der rechten Gewindestange [kN]")]
    public double Mod_Gew_N_Rd_re { get; set; }

    [Category("00 Modulparameter")]
    [Description("Normalkraft Nx,ed + Normalkraft N(Mz,Ed) aus Moment in z-Richtung [kN],(wenn Moment Mz,Ed wirkt)")]
    public double Mod_N_Ed_Mz { get; set; }

    [Category("00 Modulparameter")]
    [Description("Normalkraft Widerstand [kN] (für die Bedingung 2 wenn Moment Mz,Ed wirkt)")]
    public double Mod_N_Ed_Mz_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Querkraft in y-Richtung  des Moduls [kN]")]
    public double Mod_V_y_Ed { get; set; }

    [Category("00 Modulparameter")]
    [Description("Querkraft Widerstand in y-Richtung des Moduls [kN]")]
    public double Mod_V_y_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Querkraft in z-Richtung des Moduls [kN]")]
    public double Mod_V_z_Ed { get; set; }

    [Category("00 Modulparameter")]
    [Description("Querkraft Widerstand in z-Richtung des Moduls [kN]")]
    public double Mod_V_z_Rd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Gesamtquerkrafttragfähigkeit des Moduls [kN]")]
    public double Mod_V_Ed { get; set; }

    [Category("00 Modulparameter")]
    [Description("Gesamtquerkraft V(y+z),Ed des Moduls [kN]")]
    public double Mod_V_Rd { get; set; }

    /// <summary>
    /// Each Ausnutzungsgrad double is paired with a bool _OK flag, and nothing in this class keeps
    /// the two consistent, so whoever sets one must set the other as well.
    /// </summary>
    [Category("00 Modulparameter")]
    [Description("Ausnutzungsgrad der Gewindestangen eines Moduls")]
    public double NachweisGS { get; set; }

    [Category("00 Modulparameter")]
    [Description("Nachweis Gewindestange (Z/D) / Status des Moduls")]
    public bool NachweisGS_OK { get; set; }

    [Category("00 Modulparameter")]
    [Description("Ausnutzungsgrad der linken Gewindestange")]
    public double NachweisGSlinks { get; set; }

    [Category("00 Modulparameter")]
    [Description("Nachweis der linken Gewindestange")]
    public bool NachweisGSlinks_OK { get; set; }

    [Category("00 Modulparameter")]
    [Description("Ausnutzungsgrad der rechten Gewindestange")]
    public double NachweisGSrechts { get; set; }

    [Category("00 Modulparameter")]
    [Description("Nachweis der rechten Gewindestange")]
    public bool NachweisGSrechts_OK { get; set; }

    [Category("00 Modulparameter")]
    [Description("Ausnutzungsgrad der Gewindestangen bzgl. Mz")]
    public double NachweisGSmzRd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Nachweis der Gewindestangen bzgl. Mz")]
    public bool NachweisGSmzRd_OK { get; set; }

    [Category("00 Modulparameter")]
    [Description("Ausnutzungsgrad des Q-Moduls bzgl. VyRd")]
    public double NachweisMod_vyRd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Nachweis des Q-Moduls bzgl. VyRd")]
    public bool NachweisMod_vyRd_OK { get; set; }

    [Category("00 Modulparameter")]
    [Description("Ausnutzungsgrad des Q-Moduls bzgl. VRd")]
    public double NachweisMod_vRd { get; set; }

    [Category("00 Modulparameter")]
    [Description("Nachweis des Q-Moduls bzgl. VRd")]
    public bool NachweisMod_vRd_OK { get; set; }

    [Category("00 Modulparameter")]
    [Description("Gesamtausnutzungsgrad des Moduls")]
    public double NachweisMod { get; set; }

    [Category("00 Modulparameter")]
    [Description("Gesamtnachweis des Moduls")]
    public bool NachweisMod_OK { get; set; }

    /// <summary>
    /// Creates an almost empty module in which only ModAppAnlage and the LfErgebnisse list are set.
    /// KstZModul uses this constructor and fills the rest from a catalogue entry.
    /// </summary>
    public KstModulData(int mod16Oder22, string anschlAppAnlage)
    {
      // ModAppAnlage is internal, so only this assembly reads it directly; Equals includes it.
      this.ModAppAnlage = anschlAppAnlage;
      this.LfErgebnisse = new List<LfErgebnisse>();
    }
    /// <summary>
    /// Builds a tension-type module. It fixes ModType to "Z" and takes only the C_Z_Rd and C_D_Rd
    /// coefficients plus the two spring constants, so the other C values stay 0. KstZModul's value
    /// constructor forwards its arguments here.
    /// </summary>
    public KstModulData(double modHoehe, double modAbstandsHoehe, string modName, string modBestellBezeichnung, string gewinde, string gewindeDurchmesser, int modDurchmesserGew, double mod_C_Z_Rd, double mod_C_D_Rd, double mod_kz, double mod_kd, string appAnlage, double ikTiefe, double elementLaenge, double modAbstandGew, string modNameMitTragstufeAlt, string modNameOhneTragstufe, string modNameOhneTragstufeAlt, string bestellBezeichnungAlt)
    {
      this.ModType = "Z";
      // Derived from ModType, giving "KSTZ", so it must follow the ModType assignment.
      this.ModZeichnungsName = "KST" + this.ModType;
      this.ModHoehe = modHoehe;
      this.ModAbstandsHoehe = modAbstandsHoehe;
      this.ModName = modName;
      this.ModBestellBezeichnung = modBestellBezeichnung;
      this.Gewinde = gewinde;
      this.GewindeDurchmesser = gewindeDurchmesser;
      this.ModDurchmesserGew = modDurchmesserGew;
      this.Mod_C_Z_Rd = mod_C_Z_Rd;
      this.Mod_C_D_Rd = mod_C_D_Rd;
      this.Mod_kz = mod_kz;
      this.Mod_kd = mod_kd;
      this.ModAppAnlage = appAnlage;
      // ikTiefe maps to ModTiefe and elementLaenge to ModBreite. Because depth comes before length
      // in the parameter list, swapping those two arguments silently swaps width and depth.
      this.ModTiefe = ikTiefe;
      this.ModBreite = elementLaenge;
      this.ModAbstandGew = modAbstandGew;

      this.ModNameMitTragstufeAlt = modNameMitTragstufeAlt;
      this.ModNameOhneTragstufe = modNameOhneTragstufe;
      this.ModNameOhneTragstufeAlt = modNameOhneTragstufeAlt;
      this.ModBestellBezeichnungAlt = bestellBezeichnungAlt;
    }
    /// <summary>
    /// Copies every property one by one, including the results and check flags, but not
    /// LfErgebnisse, which stays null in the copy. All copied members are strings or value types,
    /// so the copy shares no mutable state with val. A property added to the class must also be
    /// added here, or it is lost on copy.
    /// </summary>
    public KstModulData(KstModulData val)
    {
      this.NimmtQuerkraftAuf = val.NimmtQuerkraftAuf;
      this.ModBestellBezeichnung = val.ModBestellBezeichnung;
      this.ModBestellBezeichnungAlt = val.ModBestellBezeichnungAlt;
      this.ModName = val.ModName;
      this.ModNameMitTragstufeAlt = val.ModNameMitTragstufeAlt;
      this.ModNameOhneTragstufe = val.ModNameOhneTragstufe;
      this.ModNameOhneTragstufeAlt = val.ModNameOhneTragstufeAlt;
      this.Gewinde = val.Gewinde;
      this.GewindeDurchmesser = val.GewindeDurchmesser;
      this.ModZeichnungsName = val.ModZeichnungsName;
      this.ModId = val.ModId;
      this.ModType = val.ModType;
      this.ModAppAnlage = val.ModAppAnlage;
      this.Zeile = val.Zeile;
      this.Spalte = val.Spalte;
      this.ModDurchmesserGew = val.ModDurchmesserGew;
      this.ModBreite = val.ModBreite;
      this.ModTiefe = val.ModTiefe;
      this.ModHoehe = val.ModHoehe;
      this.ModAbstandsHoehe = val.ModAbstandsHoehe;
      this.ModAbstandGew = val.ModAbstandGew;
      this.Mod_Y = val.Mod_Y;
      this.Mod_Z = val.Mod_Z;
      this.Mod_C_D_Rd = val.Mod_C_D_Rd;
      this.Mod_C_N_Rd = val.Mod_C_N_Rd;
      this.Mod_C_VD_Rd = val.Mod_C_VD_Rd;
      this.Mod_C_VZ_Rd = val.Mod_C_VZ_Rd;
      this.Mod_C_V_Rd = val.Mod_C_V_Rd;
      this.Mod_C_V_y_Rd = val.Mod_C_V_y_Rd;
      this.Mod_C_ZD_Ed = val.Mod_C_ZD_Ed;
      this.Mod_C_Z_Ed = val.Mod_C_Z_Ed;
      this.Mod_C_Z_Rd = val.Mod_C_Z_Rd;
      this.Mod_dLd = val.Mod_dLd;
      this.Mod_dLz = val.Mod_dLz;
      this.Mod_kd = val.Mod_kd;
      this.Mod_kz = val.Mod_kz;
      this.Mod_Gew_N_Ed_li = val.Mod_Gew_N_Ed_li;
      this.Mod_Gew_N_Ed_re = val.Mod_Gew_N_Ed_re;
      this.Mod_Gew_N_Rd_li = val.Mod_Gew_N_Rd_li;
      this.Mod_Gew_N_Rd_re = val.Mod_Gew_N_Rd_re;
      this.Mod_N_Ed_Mz = val.Mod_N_Ed_Mz;
      this.Mod_N_Ed_Mz_Rd = val.Mod_N_Ed_Mz_Rd;
      this.Mod_V_Ed = val.Mod_V_Ed;
      this.Mod_V_Rd = val.Mod_V_Rd;
      this.Mod_V_y_Ed = val.Mod_V_y_Ed;
      this.Mod_V_y_Rd = val.Mod_V_y_Rd;
      this.Mod_V_z_Ed = val.Mod_V_z_Ed;
      this.Mod_V_z_Rd = val.Mod_V_z_Rd;
      this.NachweisGS_OK = val.NachweisGS_OK;
      this.NachweisGS = val.NachweisGS;
      this.NachweisGSlinks = val.NachweisGSlinks;
      this.NachweisGSlinks_OK = val.NachweisGSlinks_OK;
      this.NachweisGSrechts = val.NachweisGSrechts;
      this.NachweisGSrechts_OK = val.NachweisGSrechts_OK;
      this.NachweisMod_vyRd = val.NachweisMod_vyRd;
      this.NachweisMod_vyRd_OK = val.NachweisMod_vyRd_OK;
      this.NachweisMod_vRd = val.NachweisMod_vRd;
      this.NachweisMod_vRd_OK = val.NachweisMod_vRd_OK;
      this.NachweisGSmzRd = val.NachweisGSmzRd;
      this.NachweisGSmzRd_OK = val.NachweisGSmzRd_OK;
      this.NachweisMod = val.NachweisMod;
      this.NachweisMod_OK = val.NachweisMod_OK;
    }
    /// <summary>
    /// Builds a module from the full set of C coefficients. Unlike the tension constructor, it
    /// leaves Mod_C_Z_Rd and Mod_C_D_Rd at 0 and does not set ModType or ModZeichnungsName, so both
    /// stay null unless the caller assigns them.
    /// </summary>
    public KstModulData(double modHoehe, double modAbstandsHoehe, string modName, string modBestellBezeichnung, string gewinde, string gewindeDurchmesser, int modDurchmesserGew, double mod_C_N_Rd, double mod_C_Z_Ed, double mod_C_V_Rd, double mod_C_V_y_Rd, double mod_C_ZD_Ed, double mod_C_VZ_Rd, double mod_C_VD_Rd, double mod_kz, double mod_kd, string appAnlage, double ikTiefe, double elementLaenge, double modAbstandGew, string modNameMitTragstufeAlt, string modNameOhneTragstufe, string modNameOhneTragstufeAlt, string bestellBezeichnungAlt)
    {
      this.ModHoehe = modHoehe;
      this.ModAbstandsHoehe = modAbstandsHoehe;
      this.ModName = modName;
      this.ModBestellBezeichnung = modBestellBezeichnung;
      this.Gewinde = gewinde;
      this.GewindeDurchmesser = gewindeDurchmesser;
      this.ModDurchmesserGew = modDurchmesserGew;
      this.Mod_C_N_Rd = mod_C_N_Rd;
      this.Mod_C_Z_Ed = mod_C_Z_Ed;
      this.Mod_C_V_Rd = mod_C_V_Rd;
      this.Mod_C_V_y_Rd = mod_C_V_y_Rd;
      this.Mod_C_ZD_Ed = mod_C_ZD_Ed;
      this.Mod_C_VZ_Rd = mod_C_VZ_Rd;
      this.Mod_C_VD_Rd = mod_C_VD_Rd;
      this.Mod_kz = mod_kz;
      this.Mod_kd = mod_kd;
      this.ModAppAnlage = appAnlage;
      this.ModTiefe = ikTiefe;
      this.ModBreite = elementLaenge;
      this.ModAbstandGew = modAbstandGew;

      this.ModNameMitTragstufeAlt = modNameMitTragstufeAlt;
      this.ModNameOhneTragstufe = modNameOhneTragstufe;
      this.ModNameOhneTragstufeAlt = modNameOhneTragstufeAlt;
      this.ModBestellBezeichnungAlt = bestellBezeichnungAlt;
    }
    /// <summary>
    /// This is an overload taking KstModulData, not an override of object.Equals, and GetHashCode
    /// is unchanged, so List.Contains and == still use reference identity. ikdat must not be null,
    /// since its members are read directly.
    /// </summary>
    public bool Equals(KstModulData ikdat)
    {
      // Strings compared with == and the integers must match exactly, and two null strings count
      // as equal. Each double may differ by less than 1e-10 in absolute terms, so 250.0 and
      // 250.00000000005 are equal while 250.0 and 250.0000001 are not. The && chain stops at the
      // first mismatch. NimmtQuerkraftAuf, LfErgebnisse and all force, resistance and Nachweis
      // values are not compared.
      var ret = this.ModName == ikdat.ModName &&
                this.ModNameMitTragstufeAlt == ikdat.ModNameMitTragstufeAlt &&
                this.Gewinde == ikdat.Gewinde &&
                this.GewindeDurchmesser == ikdat.GewindeDurchmesser &&
                this.ModNameOhneTragstufe == ikdat.ModNameOhneTragstufe &&
                this.ModNameOhneTragstufeAlt == ikdat.ModNameOhneTragstufeAlt &&
                this.ModBestellBezeichnung == ikdat.ModBestellBezeichnung &&
                this.ModBestellBezeichnungAlt == ikdat.ModBestellBezeichnungAlt &&
                this.ModZeichnungsName == ikdat.ModZeichnungsName &&
                this.ModId == ikdat.ModId &&
                this.ModType == ikdat.ModType &&
                this.ModAppAnlage == ikdat.ModAppAnlage &&
                this.Zeile == ikdat.Zeile &&
                this.Spalte == ikdat.Spalte &&
                this.ModDurchmesserGew == ikdat.ModDurchmesserGew &&
                System.Math.Abs(this.ModBreite - ikdat.ModBreite) < 1e-10 &&
                System.Math.Abs(this.ModTiefe - ikdat.ModTiefe) < 1e-10 &&
                System.Math.Abs(this.ModHoehe - ikdat.ModHoehe) < 1e-10 &&
                System.Math.Abs(this.ModAbstandsHoehe - ikdat.ModAbstandsHoehe) < 1e-10 &&
                System.Math.Abs(this.ModAbstandGew - ikdat.ModAbstandGew) < 1e-10 &&
                System.Math.Abs(this.Mod_Y - ikdat.Mod_Y) < 1e-10 &&
                System.Math.Abs(this.Mod_Z - ikdat.Mod_Z) < 1e-10 &&
                System.Math.Abs(this.Mod_C_N_Rd - ikdat.Mod_C_N_Rd) < 1e-10 &&
                System.Math.Abs(this.Mod_C_Z_Ed - ikdat.Mod_C_Z_Ed) < 1e-10 &&
                System.Math.Abs(this.Mod_C_V_Rd - ikdat.Mod_C_V_Rd) < 1e-10 &&
                System.Math.Abs(this.Mod_C_V_y_Rd - ikdat.Mod_C_V_y_Rd) < 1e-10 &&
                System.Math.Abs(this.Mod_C_Z_Rd - ikdat.Mod_C_Z_Rd) < 1e-10 &&
                System.Math.Abs(this.Mod_C_D_Rd - ikdat.Mod_C_D_Rd) < 1e-10 &&
                System.Math.Abs(this.Mod_C_VD_Rd - ikdat.Mod_C_VD_Rd) < 1e-10 &&
                System.Math.Abs(this.Mod_kz - ikdat.Mod_kz) < 1e-10 &&
                System.Math.Abs(this.Mod_kd - ikdat.Mod_kd) < 1e-10 &&
                System.Math.Abs(this.Mod_dLd - ikdat.Mod_dLd) < 1e-10 &&
                System.Math.Abs(this.Mod_dLz - ikdat.Mod_dLz) < 1e-10 &&
                System.Math.Abs(this.Mod_C_ZD_Ed - ikdat.Mod_C_ZD_Ed) < 1e-10 &&
                System.Math.Abs(this.Mod_C_VZ_Rd - ikdat.Mod_C_VZ_Rd) < 1e-10;
      return ret;
    }
  }
}
