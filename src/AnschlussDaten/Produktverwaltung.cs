/*
 * Holds the module product data. Tabellen.Lese turns every row of the embedded Produktdaten.csv
 * into one IsokorbDaten, and the table's header names the properties below. ProduktdatenEinlesen
 * returns one country's rows as a fresh list, which is empty for a country without rows.
 */
using System.Collections.Generic;
using Ixlavio.Common.Lokalisierung;

namespace Ixlavio.Calculation.Isokorb.KST.AnschlussDaten
{
    /// <summary>
    /// Produktdaten eines Moduls eines Landes: Namen, Abmessungen (mm), Widerstände (kN) und
    /// Steifigkeiten (mm/kN). Variante "N" ist das Z-Modul, "V" das Q-Modul.
    /// </summary>
    public class IsokorbDaten
    {
        /// <summary>
        /// Read with Enum.Parse, so the column must hold a LandesCode name such as DACH, or its
        /// number.
        /// </summary>
        public LandesCode Land { get; set; }
        public double GewindeD { get; set; }
        public string IkStatischeVariante { get; set; }
        public string Kurzbezeichnung { get; set; }
        public string KurzbezeichnungAlt { get; set; }
        public string Modul { get; set; }
        public string Modul_alt { get; set; }
        public string Bestellbezeichnung { get; set; }
        public string BestellbezeichnungAlt { get; set; }
        public string Tragstufe { get; set; }
        public string TragstufeAlt { get; set; }
        public double IKHoehe { get; set; }
        public double IKBreite { get; set; }
        public double AbstandGewinde { get; set; }
        public double IKElemLaenge { get; set; }
        public double C_ZRd { get; set; }
        public double C_DRd { get; set; }
        public double C_NRd { get; set; }
        public double C_ZEd { get; set; }
        public double C_ZDEd { get; set; }
        public double C_VRd { get; set; }
        public double C_VyRd { get; set; }
        public double C_VZRd { get; set; }
        public double C_VDRd { get; set; }
        public double Kz { get; set; }
        public double Kd { get; set; }
        /// <summary>
        /// Filled by Convert.ChangeType, which accepts True or False but not 0 or 1.
        /// </summary>
        public bool AltenNamenAnzeigen { get; set; }
    }

    public static class Produktverwaltung
    {
        /// <summary>
        /// The table is read in the static initializer on first use of the class. A missing
        /// resource or an unknown column then surfaces as TypeInitializationException, and every
        /// later access fails the same way.
        /// </summary>
        private static readonly List<IsokorbDaten> Produkte = Tabellen.Lese<IsokorbDaten>("Produktdaten.csv");

        /// <summary>
        /// Die Produktdaten des Landes aus Produktdaten.csv, die einmal gelesen wird.
        /// </summary>
        public static List<IsokorbDaten> ProduktdatenEinlesen(LandesCode land) => Produkte.FindAll(p => p.Land == land);
    }
}
