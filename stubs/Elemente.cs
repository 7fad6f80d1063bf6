// Stand-in for the CAD engine (Cadida.CAD.EngineDWG): an in-memory drawing. Every FügeEin stores
// an entity and returns its new id; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using Cadida.CAD.EngineDWG.Elemente.Eigenschaften;
using Cadida.CAD.EngineDWG.Layerly;

namespace Cadida.CAD.EngineDWG.Elemente
{
    public class Punkt
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public Punkt() { }

        public Punkt(double x, double y) : this(x, y, 0) { }

        public Punkt(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal Punkt Kopie() => new Punkt(X, Y, Z);
    }

    /// <summary>Id eines Objekts der Zeichnung; 0 ist keine.</summary>
    public record ObjektID(long Nummer)
    {
        public ObjektID() : this(0) { }
    }

    /// <summary>Ein gespeichertes Objekt: Art, Layer, Punkte und Text oder Wert.</summary>
    public class Eintrag
    {
        public ObjektID Id { get; internal set; }
        public string Art { get; internal set; }
        public string Layer { get; internal set; }
        public List<Punkt> Punkte { get; internal set; }
        /// <summary>Text, Blockname oder Dateipfad.</summary>
        public string Text { get; internal set; }
        /// <summary>Radius, Texthöhe oder gemessene Länge.</summary>
        public double Wert { get; internal set; }
        public Farbe Farbe { get; internal set; }
        /// <summary>Die Objekte eines Blocks.</summary>
        public List<Eintrag> Inhalt { get; internal set; }
        public string Linientyp { get; internal set; }
        public double LinientypFaktor { get; internal set; } = 1;
        public LinienStärke? Linienstärke { get; internal set; }
    }

    public static class Zeichnung
    {
        private static readonly List<Eintrag> Objekte = new List<Eintrag>();
        private static long _letzteId;

        /// <summary>Alle Objekte der Zeichnung, in der Reihenfolge des Einfügens.</summary>
        public static IReadOnlyList<Eintrag> Einträge => Objekte;

        /// <summary>Passt die Ansicht an; ohne Bildschirm gibt es nichts anzupassen.</summary>
        public static void ZoomAlles() { }

        internal static ObjektID NeueId() => new ObjektID(++_letzteId);

        internal static Eintrag Finde(ObjektID id) => Objekte.FirstOrDefault(p => p.Id == id);

        internal static ObjektID FügeEin(string art, IEnumerable<Punkt> punkte, ObjektID layer, Farbe farbe,
            string text = null, double wert = 0, List<Eintrag> inhalt = null)
        {
            var eintrag = new Eintrag
            {
                Id = NeueId(),
                Art = art,
                Layer = Layerly.Layer.GibName(layer),
                Punkte = punkte.Select(p => p.Kopie()).ToList(),
                Farbe = farbe,
                Text = text,
                Wert = wert,
                Inhalt = inhalt
            };
            Objekte.Add(eintrag);
            return eintrag.Id;
        }

        internal static void Entferne(Predicate<Eintrag> bedingung) => Objekte.RemoveAll(bedingung);
    }

    public static class Objekt
    {
        public static void Lösche(ObjektID id) => Zeichnung.Entferne(p => p.Id == id);

        /// <summary>Löscht alle Objekte des Layers.</summary>
        public static void Lösche(string layerName) => Zeichnung.Entferne(p => p.Layer == layerName);
    }

    public class Linie
    {
        private readonly Eintrag _eintrag;

        /// <summary>Zugriff auf eine eingefügte Linie; eine unbekannte Id ändert nichts.</summary>
        public Linie(ObjektID id) => _eintrag = Zeichnung.Finde(id) ?? new Eintrag();

        public string Linientyp { get => _eintrag.Linientyp; set => _eintrag.Linientyp = value; }
        public double LinientypFaktor { get => _eintrag.LinientypFaktor; set => _eintrag.LinientypFaktor = value; }
        public LinienStärke Linienstärke { get => _eintrag.Linienstärke ?? LinienStärke.Dünn; set => _eintrag.Linienstärke = value; }

        public static ObjektID FügeEin(Punkt start, Punkt ende, ObjektID layer, Farbe farbe) =>
            Zeichnung.FügeEin("Linie", new[] { start, ende }, layer, farbe, wert: Länge(start, ende));

        internal static double Länge(Punkt a, Punkt b) => Math.Sqrt(Math.Pow(b.X - a.X, 2) + Math.Pow(b.Y - a.Y, 2) + Math.Pow(b.Z - a.Z, 2));
    }

    public static class Polylinie
    {
        public static ObjektID FügeEin(List<Punkt> punkte, ObjektID layer, Farbe farbe) =>
            Zeichnung.FügeEin("Polylinie", punkte, layer, farbe);
    }

    public static class Kreis
    {
        public static ObjektID FügeEin(Punkt mitte, double radius, ObjektID layer, Farbe farbe) =>
            Zeichnung.FügeEin("Kreis", new[] { mitte }, layer, farbe, wert: radius);
    }

    public static class Schraffur
    {
        /// <summary>Füllt die Fläche eines eingefügten Umrisses (Polylinie oder Kreis).</summary>
        public static ObjektID FügeEin(ObjektID umriss, ObjektID layer, Farbe farbe)
        {
            var rand = Zeichnung.Finde(umriss) ?? throw new ArgumentException("Kein Umriss mit dieser Id", nameof(umriss));
            return Zeichnung.FügeEin("Schraffur", rand.Punkte, layer, farbe, rand.Art, rand.Wert);
        }
    }

    public static class Text
    {
        public static ObjektID FügeEin(string text, Punkt start, Punkt ausrichtung, double höhe, ObjektID layer, Farbe farbe) =>
            Zeichnung.FügeEin("Text", new[] { start, ausrichtung }, layer, farbe, text, höhe);
    }

    public static class Bemaßung
    {
        /// <summary>Bemaßt den Abstand der zwei Punkte; der Text ist die gemessene Länge.</summary>
        public static ObjektID FügeEin(Punkt p1, Punkt p2, double abstand, ObjektID layer, Farbe farbe)
        {
            var länge = Linie.Länge(p1, p2);
            return Zeichnung.FügeEin("Bemaßung", new[] { p1, p2, new Punkt(abstand, 0) }, layer, farbe,
                Math.Round(länge, 1).ToString(System.Globalization.CultureInfo.InvariantCulture), länge);
        }
    }

    public static class BemaßungsStil
    {
        private static readonly List<string> Namen = new List<string> { "Standard", "ISO-25", "1-10", "1-20", "1-1", "1-25" };

        public static List<string> GibAlleNamen() => new List<string>(Namen);

        public static ObjektID GibID(string name) => new ObjektID(-1 - Namen.IndexOf(name));

        public static ObjektID AktuellId { get; set; } = GibID("Standard");
    }

    public static class Block
    {
        private static readonly Dictionary<string, List<Eintrag>> Definitionen = new Dictionary<string, List<Eintrag>>();

        /// <summary>Fasst die Objekte zu einer Blockdefinition zusammen; sie bleiben in ihr, auch wenn sie aus der Zeichnung gelöscht werden.</summary>
        public static ObjektID ErzeugeBlockEintrag(string name, List<ObjektID> objekte, ObjektID layer)
        {
            Definitionen[name] = objekte.Select(Zeichnung.Finde).Where(p => p != null).ToList();
            return new ObjektID(-100 - Definitionen.Keys.ToList().IndexOf(name));
        }

        /// <summary>Fügt eine Referenz auf eine Blockdefinition ein; Punkte: Einfügepunkt, Maßstab.</summary>
        public static ObjektID FügeEin(string name, Punkt einfügePunkt, Punkt maßstab, ObjektID layer, Farbe farbe) =>
            Zeichnung.FügeEin("Block", new[] { einfügePunkt, maßstab }, layer, farbe, name,
                inhalt: Definitionen.TryGetValue(name, out var inhalt) ? inhalt : throw new ArgumentException("Kein Block " + name, nameof(name)));

        /// <summary>Fügt eine Zeichnungsdatei als Block ein; deren Inhalt liest der Stand-in nicht.</summary>
        public static ObjektID FügeEin(string name, Punkt einfügePunkt, Punkt maßstab, string dateiPfad, ObjektID layer, Farbe farbe) =>
            Zeichnung.FügeEin("Block", new[] { einfügePunkt, maßstab }, layer, farbe, dateiPfad, inhalt: new List<Eintrag>());

        public static void Verschiebe(ObjektID block, Punkt verschiebung)
        {
            var punkt = Zeichnung.Finde(block).Punkte[0];
            punkt.X += verschiebung.X;
            punkt.Y += verschiebung.Y;
            punkt.Z += verschiebung.Z;
        }

        public static void SetzeEinfügePunkt(ObjektID block, Punkt punkt) => Zeichnung.Finde(block).Punkte[0] = punkt.Kopie();
    }
}
