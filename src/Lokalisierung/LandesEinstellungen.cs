/*
 * Builds country settings from a LandesCode. The design basis comes from a per-instance dictionary
 * and the culture from a shared name table. Four contact and document addresses are built from the
 * lowercased enum name.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Ixlavio.Common.Lokalisierung
{
    /// <summary>
    /// Länder; der Wert ist der Index in der Liste der Bemessungsgrundlagen.
    /// </summary>
    public enum LandesCode
    {
        /// <summary>
        /// Being 0, DACH is also what an unset LandesCode field or property holds.
        /// </summary>
        DACH = 0,
        US = 1,
        CA = 2,
        UK = 3,
    }

    /// <summary>
    /// Einstellungen eines Landes: Bemessungsgrundlage, Kontaktadressen und Kultur.
    /// </summary>
    public class LandesEinstellungen
    {
        /// <summary>
        /// Die Bemessungsgrundlagen aller Länder, in der Reihenfolge von LandesCode.
        /// </summary>
        public Dictionary<LandesCode, string> Bemessungsgrundlagen { get; } = new Dictionary<LandesCode, string>
        {
            { LandesCode.DACH, "DACH EC3/AbZ Z-14.4-518" },
            { LandesCode.US, "US EC3/AbZ Z-14.4-518/Reviewed under ANSI/AISC 360-16" },
            { LandesCode.CA, "CA EC3/AbZ Z-14.4-518/Reviewed under CSA S16-14" },
            { LandesCode.UK, "UK EC3/AbZ Z-14.4-518" },
        };

        /// <summary>
        /// A LandesCode value missing here, such as one cast from an out-of-range number, makes the
        /// constructor throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<LandesCode, string> Kulturen = new Dictionary<LandesCode, string>
        {
            { LandesCode.DACH, "de-DE" },
            { LandesCode.US, "en-US" },
            { LandesCode.CA, "en-CA" },
            { LandesCode.UK, "en-GB" },
        };

        public LandesCode Land { get; }
        /// <summary>
        /// Looked up on every read. The dictionary can be changed through its getter, which affects
        /// only this instance.
        /// </summary>
        public string Bemessungsgrundlage => Bemessungsgrundlagen[Land];
        public string Email { get; }
        public string UrlGarmelix { get; }
        public string PdfZulassung { get; }
        public string UrlTi { get; }
        public CultureInfo Culture { get; }

        public LandesEinstellungen(LandesCode land)
        {
            Land = land;
            // E.g. LandesCode.UK gives uk; this token is the only country-specific part of the
            // four addresses.
            var kürzel = land.ToString().ToLowerInvariant();
            Email = "kst-" + kürzel + "@example.com";
            UrlGarmelix = "https://www.example.com/" + kürzel + "/kst";
            PdfZulassung = "https://www.example.com/" + kürzel + "/kst/zulassung.pdf";
            UrlTi = "https://www.example.com/" + kürzel + "/kst/ti";
            Culture = new CultureInfo(Kulturen[land]);
        }
    }
}
