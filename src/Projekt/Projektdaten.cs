/*
 * Holds project header data with default texts and wraps a LandesEinstellungen instance that
 * supplies the country and the design basis. Choosing a design basis by its text replaces that
 * instance with one built from the matching entry, or for DACH when no entry matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixlavio.Common.Lokalisierung;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Projekt {
    public class Projektdaten {
        public LandesEinstellungen LandesEinstellungen;
        public string ProjektName { get; set; } = "Projekt 1";

        public string ProjektBemerkung { get; set; } = "Hinweis";

        public string ProjektNummer { get; set; } = "01";


        public string ProjektBearbeiter { get; set; } = "Max Mustermann";

        /// <summary>
        /// Evaluated once per instance at construction, as a short date string in the current
        /// culture.
        /// </summary>
        public string ProjektDatum { get; set; } = DateTime.Now.ToShortDateString();

        /// <summary>
        /// The default "Si" is one of the two entries in Einheitensysteme; the setter does not
        /// check values against that list.
        /// </summary>
        public string ProjektEinheitensystem { get; set; } = "Si";

        public List<string> Einheitensysteme = new List<string> { "Si", "Imperial" };
        

        /// <summary>
        /// Gibt das länderspezifische Tool aus.
        /// </summary>
        public LandesCode Land => LandesEinstellungen.Land;

        /// <summary>
        /// Gibt eine Liste der für das Land möglichen Bemessungsgrundlagen zurück.
        /// </summary>
        public List<string> Bemessungsgrundlagen => LandesEinstellungen.Bemessungsgrundlagen.Values.ToList();

        /// <summary>
        /// Gibt die Bemessungsgrundlage in Abhängigkeit des Tool-Landes zurück.
        /// </summary>
        public string Bemessungsgrundlage {
            get { return LandesEinstellungen.Bemessungsgrundlage; }
            set {
                // Looks the text up among the values of the current settings' dictionary and
                // rebuilds the settings from the key of the first matching entry. Unknown text
                // falls back to DACH rather than throwing.
                if (LandesEinstellungen.Bemessungsgrundlagen.ContainsValue(value)) {
                    LandesEinstellungen = new LandesEinstellungen(LandesEinstellungen.Bemessungsgrundlagen.First(p => p.Value == value).Key);
                } else {
                    LandesEinstellungen = new LandesEinstellungen(LandesCode.DACH);
                }
            }

        }

        public Projektdaten(LandesCode land) {
            LandesEinstellungen = new LandesEinstellungen(land);
        }

        /// <summary>
        /// Defaults to DACH, so every constructor sets LandesEinstellungen before Land or
        /// Bemessungsgrundlage read it.
        /// </summary>
        public Projektdaten() {
            LandesEinstellungen = new LandesEinstellungen(LandesCode.DACH);
        }
    }
}
