using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;
using Ixlavio.Common.Lokalisierung;

namespace Ixlavio.Calculation.Isokorb.KST.GirderData
{
    /// <summary>
    /// Abmessungen eines Trägers in mm. Bei [] und O ist die Wanddicke Flansch- und Stegdicke, bei O
    /// ist die Breite der Durchmesser.
    /// </summary>
    public class Girder
    {
        public string Reihe { get; set; }
        public string AktTraegerName { get; set; }
        public double AktHn { get; set; }
        public double AktHoehe { get; set; }
        public double AktBreite { get; set; }
        public double AktFlanschDicke { get; set; }
        public double AktStegDicke { get; set; }
        public double AktRadius { get; set; }
    }

    /// <summary>
    /// Stahlprofile: die Profilreihen je Land und Trägergrundform, die Abmessungen aus der
    /// Profiltabelle (Traeger.csv, einmal gelesen) und die Umrisse für die Frontansicht.
    /// </summary>
    public class GirderData
    {
        /// <summary>
        /// Profilreihen je Land und Grundform I, ][, [], O; null nimmt die Reihen von DACH.
        /// </summary>
        private static readonly Dictionary<LandesCode, string[][]> Reihen = new Dictionary<LandesCode, string[][]>
        {
            { LandesCode.DACH, new[] { new[] { "IPE", "HEA", "HEB", "HEM" }, new[] { "U" }, new[] { "QR", "RR" }, new[] { "KR" } } },
            { LandesCode.US, new[] { new[] { "W" }, null, new[] { "HSS" }, null } },
            { LandesCode.CA, new[] { new[] { "W" }, null, new[] { "HSS" }, null } },
            { LandesCode.UK, new[] { new[] { "UB", "UC" }, new[] { "PFC" }, null, null } },
        };

        private static readonly Dictionary<string, List<Girder>> Tabelle = Tabellen.Lese<Girder>("Traeger.csv")
            .GroupBy(p => p.Reihe).ToDictionary(p => p.Key, p => p.ToList());

        public List<string> ProfiltypListe { get; } = new List<string> { "I", "][", "[]", "O" };
        public LandesCode Land { get; set; }
        public string Profiltyp { get; set; }

        /// <summary>
        /// Umriss: I die rechte Hälfte, ][ das linke U, [] der innere Rand.
        /// </summary>
        public List<PointF> GirderPoly1 { get; private set; }
        /// <summary>
        /// Umriss: I die rechte Hälfte rückwärts (zum Spiegeln an x = 0), ][ das rechte U, [] der äußere Rand.
        /// </summary>
        public List<PointF> GirderPoly2 { get; private set; }

        /// <summary>
        /// Index der Grundform in der Profiltypliste.
        /// </summary>
        public int ConvProfiltyp(string profiltyp) => ProfiltypListe.IndexOf(profiltyp);

        public List<string> GetProfilreihen(int traegerForm)
        {
            var reihen = Reihen.TryGetValue(Land, out var land) && land[traegerForm] != null ? land[traegerForm] : Reihen[LandesCode.DACH][traegerForm];
            return reihen.ToList();
        }

        public List<string> GetProfilnamen(string reihe) => Tabelle[reihe].Select(p => p.AktTraegerName).ToList();

        public Girder GetGirderData(string name) => Tabelle.Values.SelectMany(p => p).First(p => p.AktTraegerName == name);

        /// <summary>
        /// I-Profil: GirderPoly1 ist die rechte Hälfte von oben nach unten, GirderPoly2 dieselbe Hälfte
        /// von unten nach oben; an x = 0 gespiegelt angehängt ergibt sie den geschlossenen Umriss.
        /// </summary>
        public void MakeGirderPointsTt(float h, float b, float tf, float tw, float r)
        {
            GirderPoly1 = Hälfte(0, h, b / 2, tf, tw / 2, r);
            GirderPoly2 = Enumerable.Reverse(GirderPoly1).ToList();
        }

        /// <summary>
        /// ][-Profil: zwei U-Profile, die Stege zueinander im Abstand u; GirderPoly1 links, GirderPoly2 rechts.
        /// </summary>
        public void MakeGirderPointsUu(float h, float b, float tf, float tw, float r, float u)
        {
            GirderPoly2 = Hälfte(u / 2, h, b, tf, tw, r);
            GirderPoly2.Add(GirderPoly2[0]);
            GirderPoly1 = GirderPoly2.Select(p => new PointF(-p.X, p.Y)).ToList();
        }

        /// <summary>
        /// []-Profil: GirderPoly2 der äußere, GirderPoly1 der innere Rand.
        /// </summary>
        public void MakeGirderPointsRecTube(float h, float b, float t, float r)
        {
            GirderPoly2 = Rechteck(b / 2, h / 2, r);
            GirderPoly1 = Rechteck(b / 2 - t, h / 2 - t, Math.Max(r - t, 0));
        }

        /// <summary>
        /// Ein Flansch-Steg-Umriss von (x0, h/2) bis (x0, -h/2): Flansche bis x0 + breite, Steg bis
        /// x0 + steg, Ausrundung r.
        /// </summary>
        private static List<PointF> Hälfte(float x0, float h, float breite, float tf, float steg, float r)
        {
            var punkte = new List<PointF> { new PointF(x0, h / 2), new PointF(x0 + breite, h / 2), new PointF(x0 + breite, h / 2 - tf) };
            Bogen(punkte, x0 + steg + r, h / 2 - tf - r, r, 90, 180);
            Bogen(punkte, x0 + steg + r, -h / 2 + tf + r, r, 180, 270);
            punkte.Add(new PointF(x0 + breite, -h / 2 + tf));
            punkte.Add(new PointF(x0 + breite, -h / 2));
            punkte.Add(new PointF(x0, -h / 2));
            return punkte;
        }

        private static List<PointF> Rechteck(float a, float c, float r)
        {
            var punkte = new List<PointF>();
            Bogen(punkte, a - r, c - r, r, 0, 90);
            Bogen(punkte, -a + r, c - r, r, 90, 180);
            Bogen(punkte, -a + r, -c + r, r, 180, 270);
            Bogen(punkte, a - r, -c + r, r, 270, 360);
            punkte.Add(punkte[0]);
            return punkte;
        }

        /// <summary>
        /// Kreisbogen um (mx, my) von Winkel von bis bis (Grad); bei r = 0 nur der Eckpunkt.
        /// </summary>
        private static void Bogen(List<PointF> punkte, float mx, float my, float r, double von, double bis)
        {
            var schritte = r > 0 ? 4 : 0;
            for (var i = 0; i <= schritte; i++)
            {
                var w = (von + (schritte == 0 ? 0 : (bis - von) * i / schritte)) * Math.PI / 180;
                punkte.Add(new PointF((float)(mx + r * Math.Cos(w)), (float)(my + r * Math.Sin(w))));
            }
        }
    }
}
