// Stand-in for the CAD engine (Cadida.CAD.EngineDWG): drawing properties, held as values only.
namespace Cadida.CAD.EngineDWG.Elemente.Eigenschaften
{
    public class Farbe
    {
        public enum Farbtyp { Nach_Layer }

        public int R { get; }
        public int G { get; }
        public int B { get; }
        /// <summary>Farbindex der Palette, -1 bei RGB- oder Layerfarbe.</summary>
        public int Index { get; } = -1;
        public Farbtyp? Typ { get; }
        public int A { get; set; } = 255;

        public Farbe(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        public Farbe(int index) => Index = index;

        public Farbe(Farbtyp typ) => Typ = typ;
    }

    public enum LinienStärke { Sehr_Dünn, Dünn }
}
