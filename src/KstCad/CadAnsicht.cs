/*
 * Base class for CAD views that draw into the current layer. The constructor prepares the current
 * layer, passes it to Objekt.Lösche and caches its ID along with a set of colours. It then picks
 * the active dimension style from the length factor. Subclasses implement ZeichneCad to draw into
 * the named window using these fields.
 */
using System;
using Cadida.CAD.EngineDWG.Elemente;
using Cadida.CAD.EngineDWG.Elemente.Eigenschaften;
using Cad = Cadida.CAD.EngineDWG.Layerly.Layer;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstCad
{
    abstract class CadAnsicht
    {
        protected ObjektID AktuellerLayer;
        protected Farbe Schwarz;
        protected Farbe SchöckBlau;
        protected Farbe Weiß;
        protected Farbe Rot;

        #region ctor

        //stetiger langer Konstruktor ausgelagert aus Ansicht (Seitenansicht, Draufsicht)

        protected CadAnsicht(double längenFaktor)
        {
            #region setup

            Cad.Setze(Cad.GibNameDesAktuellenLayers(), true, false, false);
            Objekt.Lösche(Cad.GibNameDesAktuellenLayers());

            AktuellerLayer = Cad.GibAktuellen();

            Schwarz = new Farbe(0x00, 0x00, 0x00);
            Weiß = new Farbe(0xff, 0xff, 0xfe);
            Rot = new Farbe(0xff, 0x00, 0x00);
            SchöckBlau = new Farbe(0x00, 0x69, 0xb4);

            #region Längenfaktor

            var nameBemaßungsStile = BemaßungsStil.GibAlleNamen();
            // The dimension style list needs at least five names, and six when the factor exceeds
            // 25. A factor of 25 keeps index 4, while 25.5 switches to index 5.
            var bemaßungsStilId = BemaßungsStil.GibID(nameBemaßungsStile[4]);

            if (längenFaktor > 25)
                bemaßungsStilId = BemaßungsStil.GibID(nameBemaßungsStile[5]);

            BemaßungsStil.AktuellId = bemaßungsStilId;

            #endregion

            #endregion
        }

        #endregion ctor

        public abstract void ZeichneCad(String fenster);
    }
}
