// Stand-in for the CAD engine (Cadida.CAD.EngineDWG): the layers of the in-memory drawing.
using System.Collections.Generic;
using System.Linq;
using Cadida.CAD.EngineDWG.Elemente;

namespace Cadida.CAD.EngineDWG.Layerly
{
    public static class Layer
    {
        private class Eigenschaft
        {
            public ObjektID Id;
            public bool Ein, Gefroren, Gesperrt;
        }

        private static readonly Dictionary<string, Eigenschaft> Layers = new Dictionary<string, Eigenschaft>
        {
            { "0", new Eigenschaft { Id = Zeichnung.NeueId(), Ein = true } }
        };
        private static string _aktuell = "0";

        /// <summary>Legt den Layer an oder ändert ihn und macht ihn zum aktuellen Layer.</summary>
        public static void Setze(string name, bool ein, bool gefroren, bool gesperrt)
        {
            if (!Layers.TryGetValue(name, out var layer))
                Layers[name] = layer = new Eigenschaft { Id = Zeichnung.NeueId() };
            layer.Ein = ein;
            layer.Gefroren = gefroren;
            layer.Gesperrt = gesperrt;
            _aktuell = name;
        }

        public static string GibNameDesAktuellenLayers() => _aktuell;

        public static ObjektID GibAktuellen() => Layers[_aktuell].Id;

        public static bool IstGesperrt(ObjektID layer) => Layers.Values.Any(p => p.Id == layer && p.Gesperrt);

        internal static string GibName(ObjektID layer) => Layers.FirstOrDefault(p => p.Value.Id == layer).Key;
    }
}
