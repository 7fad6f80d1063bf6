using System.Collections.Generic;
using System.Linq;

namespace Ixlavio.Calculation.Isokorb.KST.AnschlussDaten
{
    /// <summary>
    /// Ein Anschlusstyp. Der Code liest sich von oben nach unten: außen oben | innen | außen unten.
    /// </summary>
    public class AnschlussDaten
    {
        public string DisplayCode { get; set; }
        /// <summary>Modul je Reihe des Rasters: "0", "Z" oder "Q".</summary>
        public string Mod0 { get; set; }
        public string Mod1 { get; set; }
        public string Mod2 { get; set; }
        public string Mod3 { get; set; }
        public string Mod4 { get; set; }
        public string Mod5 { get; set; }
        public string Mod6 { get; set; }
        public string Mod7 { get; set; }
        public string Mod8 { get; set; }
        public string Mod9 { get; set; }
        public string Mod10 { get; set; }
        public string Mod11 { get; set; }
        public string Mod12 { get; set; }
        /// <summary>"Zulassung" oder "IPU-Dokument".</summary>
        public string ZertDoc { get; set; }
        public string ZertName { get; set; }
        /// <summary>Reihen, die My aufnehmen: OAUI, OIUA, OAUA oder "-" (nur zentrisch).</summary>
        public string h_ { get; set; }
        /// <summary>Z- und Q-Module je Spalte.</summary>
        public int KstZn { get; set; }
        public int KstQn { get; set; }
        /// <summary>true, wenn der Typ diese Schnittgröße nicht aufnimmt.</summary>
        public bool My0 { get; set; }
        public bool Mz0 { get; set; }
        public bool Qz0 { get; set; }
        public bool Qy0 { get; set; }
        /// <summary>Mögliche Spalten je Trägerform I, ][, [], O; 0 ist nicht möglich.</summary>
        public int isI { get; set; }
        public int isU { get; set; }
        public int isR { get; set; }
        public int isO { get; set; }
        /// <summary>Anlage der Zulassung; "10" ist der Q1-Nachweis.</summary>
        public string AppAnlage { get; set; }
    }

    /// <summary>
    /// Tabelle der Anschlusstypen (AnschlussTypen.csv), einmal gelesen.
    /// </summary>
    public static class AnschlussTyp
    {
        private static readonly List<AnschlussDaten> Typen = Tabellen.Lese<AnschlussDaten>("AnschlussTypen.csv");

        /// <summary>
        /// Eine neue Liste der Codes, die die Trägerform aufnehmen kann; alle Normen kennen dieselben Typen.
        /// </summary>
        public static List<string> GetAnschlussCodeList(int traegerForm, int norm) =>
            Typen.Where(p => Spalten(p, traegerForm) > 0).Select(p => p.DisplayCode).ToList();

        /// <summary>
        /// Die Daten zum Code, null für einen unbekannten Code.
        /// </summary>
        public static AnschlussDaten GetAnschlussDaten(string code) => Typen.FirstOrDefault(p => p.DisplayCode == code);

        /// <summary>
        /// Die möglichen Spaltenzahlen 1 … n für die Trägerform; leer, wenn die Form den Code nicht aufnimmt.
        /// </summary>
        public static List<int> GetAnschlussSpalteList(string code, int traegerForm)
        {
            var typ = GetAnschlussDaten(code);
            return Enumerable.Range(1, typ == null ? 0 : Spalten(typ, traegerForm)).ToList();
        }

        private static int Spalten(AnschlussDaten typ, int traegerForm)
        {
            switch (traegerForm)
            {
                case 0: return typ.isI;
                case 1: return typ.isU;
                case 2: return typ.isR;
                case 3: return typ.isO;
                default: return 0;
            }
        }
    }
}
