/*
 * Draws a plan view of a plate connection into the CAD drawing. It shows two plates of thickness
 * _tpl, one spanning x from -_tpl to 0 and one from _dZ to _dZ + _tpl, with the beam section
 * reaching the first plate from the left. It also shows bolt holes, optional stiffeners, hatched
 * modules starting at x = 0, and dimension chains. The constructor scales several inputs and all
 * hole coordinates by längenFaktor and precomputes the dimension-line offsets and frame bounds.
 * ZeichneCad runs one of two routines that share the private draw methods, each of which appends
 * every entity it creates to one ID list. That list is then turned into a named block, the block
 * is inserted, and the loose entities are deleted.
 */
using Cadida.CAD.EngineDWG.Elemente;
using Eigenschaften = Cadida.CAD.EngineDWG.Elemente.Eigenschaften;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using System.Collections.Generic;
using static Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter.Modulmaße;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstCad
{
    /// <summary>
    /// Plan view derived from CadAnsicht, which supplies Zeichnung, the layer, the colours and the
    /// längenFaktor passed to its constructor.
    /// </summary>
    internal class CadDraufsichtt : CadAnsicht
    {

        private readonly string _trForm;
        private readonly double _profilHöhe;
        /// <summary>
        /// Not readonly because ZeichneTraeger and ZeichnePlattenBemaßung overwrite it with
        /// _profilHöhe when _trForm contains "O".
        /// </summary>
        private double _trBreite;
        private readonly double _trTsteg;
        private readonly double _trTflansch;
        private readonly double _trUabstand;
        /// <summary>
        /// Rows of hole coordinates already divided by längenFaktor; the draw methods read only row
        /// 0 of _yKoord, using one entry per hole position across the plate width.
        /// </summary>
        private readonly List<List<double>> _yKoord = new List<List<double>>();
        private readonly List<List<double>> _zKoord = new List<List<double>>();
        private readonly double _bpl;
        private readonly double _tpl;
        private readonly bool _aussteifungNotwendig;
        private readonly double _anschlussBreite;
        private readonly double _deltaB;
        private readonly double _dZ;
        private readonly double _radius;
        private readonly string _norm;
        private readonly KstModulData[,] _module;
        private readonly bool _anschlussStatus;
        /// <summary>
        /// Base length for dimension spacing; 40 divided by längenFaktor, so 40 when the factor is
        /// 1.
        /// </summary>
        private readonly double _maßlänge;
        private readonly double _vBemLinie1;
        private readonly double _vBemLinie2;
        private readonly double _vBemLinie3;
        private readonly double _hBemLinie3;
        private readonly double _bemLinieRechts;
        private readonly double _hb;
        private readonly double _oben;
        private readonly double _unten;
        private readonly double _links;
        private readonly double _rechts;
        private readonly double _delta;

        /// <summary>
        /// Only anschlB, deltaB, lochD, the module depth constant and the hole coordinates are
        /// divided by längenFaktor here; profile, beam and plate sizes are stored as passed.
        /// </summary>
        public CadDraufsichtt(bool anschlussStatus, string trForm, double profilHöhe, double trBreite, double trTsteg,
            double trTflansch, double trUabstand, double bpl, double hpl, double tpl, double ht, double hb,
            List<List<double>> yKoord, List<List<double>> zKoord, bool aussteifungNotwendig, double lochD,
            double anschlB, double deltaB, KstModulData[,] module, double längenFaktor, string norm) : base(längenFaktor)
        {
            _anschlussStatus = anschlussStatus;
            _trForm = trForm;
            _profilHöhe = profilHöhe;
            _trBreite = trBreite;
            _trTsteg = trTsteg;
            _trTflansch = trTflansch;
            _trUabstand = trUabstand;
            _bpl = bpl;
            _hb = hb;
            _tpl = tpl;
            _aussteifungNotwendig = aussteifungNotwendig;
            _anschlussBreite = anschlB / längenFaktor;
            _module = module;
            _deltaB = deltaB / längenFaktor;

            // Hole diameter after scaling; only its half, _radius, is kept for drawing the hole
            // edges.
            double d = lochD / längenFaktor;
            // Gap between the two plates in x, taken from the shared module depth constant, so the
            // second plate starts where a module of that depth ends.
            _dZ = ModulTiefe / längenFaktor;
            _radius = d * 0.5;
            _norm = norm;
            // A null yKoord makes the condition compare with null, which is false, so no rows are
            // copied; the drawing methods index _yKoord[0] and therefore need at least one row.
            for (int i = 0; i < yKoord?.Count;)
            {
                _yKoord.Add(new List<double>());
                _zKoord.Add(new List<double>());
                // Every row is read up to the length of row 0, and zKoord is read with the same
                // indices, so all rows of both lists must be at least that long.
                for (int k = 0; k < yKoord[0].Count; k++)
                {
                    _yKoord[i].Add(yKoord[i][k] / längenFaktor);
                    _zKoord[i].Add(zKoord[i][k] / längenFaktor);
                }

                i++;
            }

            // Frame bounds derived from the plate: with _bpl = 200 and _maßlänge = 40, _delta =
            // 100, _links = -100 - 240 = -340 and _rechts = 100 + 120 = 220; _oben and _unten come
            // from the profile height plus ht, and minus hpl for the lower edge.
            _maßlänge = 40.0 / längenFaktor;
            _delta = _bpl / 2;
            _oben = _profilHöhe / 2.0 + ht + _maßlänge * 5.5;
            _unten = _profilHöhe / 2.0 + ht - hpl;
            _links = -_delta - _maßlänge * 6.0;
            _rechts = _delta + _maßlänge * 3.0;

            // Offsets of the three stacked dimension lines left of the plate, used negated as x;
            // with _delta = 100 and _maßlänge = 40 they lie at x = -120, -180 and -240, so hole
            // chain, beam chain and total width do not overlap.
            _vBemLinie1 = _delta + _maßlänge * 0.5;
            _vBemLinie2 = _delta + _maßlänge * 2.0;
            _vBemLinie3 = _delta + _maßlänge * 3.5;
            _hBemLinie3 = _bpl / 2.0 + _maßlänge * 0.5;
            // x of the hole-diameter dimension, one _maßlänge to the right of the second plate's
            // outer face.
            _bemLinieRechts = _dZ + _tpl + 1 * _maßlänge;
        }

        /// <summary>
        /// An empty window name draws nothing, "Ausdruck" draws the framed print variant, and any
        /// other name draws the full view; ZoomAlles runs in every case.
        /// </summary>
        public override void ZeichneCad(string fenster)
        {
            if (fenster != "")
            {
                if (fenster == "Ausdruck")
                {
                    ZeichneAusdruck();
                }
                else
                {
                    ZeichneAlles();
                }
            }

            Zeichnung.ZoomAlles();
        }

        /// <summary>
        /// Full view without frame and without the thickness dimensions; the order of the draw
        /// calls only sets the order of IDs in the block.
        /// </summary>
        private void ZeichneAlles()
        {
            var objListe = new List<ObjektID>();
            ZeichnePlatte(objListe);
            ZeichneBohrungen(objListe);
            ZeichnePlattenBemaßung(objListe);
            ZeichneTraeger(objListe);
            ZeichneAussteifung(objListe);
            ZeichneModule(objListe);

            // The block entry must be created from objListe before the loop below deletes those
            // entities; the block is inserted at the origin with unit scale.
            var btId = Block.ErzeugeBlockEintrag("alles", objListe, AktuellerLayer);
            var id = Block.FügeEin("alles", new Punkt(0, 0, 0), new Punkt(1, 1, 1), AktuellerLayer, Schwarz);

            foreach (var objektId in objListe)
            {
                Objekt.Lösche(objektId);
            }
        }

        /// <summary>
        /// Print variant; when _anschlussStatus is false no draw method runs and an empty
        /// "ausdruck" block is still defined and inserted.
        /// </summary>
        private void ZeichneAusdruck()
        {
            var objListe = new List<ObjektID>();
            if (_anschlussStatus)
            {
                ZeichnePlatte(objListe);
                ZeichneTraeger(objListe);
                ZeichneBohrungen(objListe);
                ZeichnePlattenBemaßung(objListe);
                // For the two listed norm strings only the gap between the plates is dimensioned;
                // for every other norm the chain also includes both plate thicknesses.
                if (_norm != "US EC3/AbZ Z-14.4-518/Reviewed under ANSI/AISC 360-16" &&
                    _norm != "CA EC3/AbZ Z-14.4-518/Reviewed under CSA S16-14")
                {
                    ZeichnePlattendickenBemaßung(objListe);
                }
                else
                {
                    ZeichneDämmdickenBemaßung(objListe);
                }

                ZeichneAussteifung(objListe);
                ZeichneModule(objListe);
                ZeichneRahmen(objListe);
            }

            // Same block-then-delete sequence as in ZeichneAlles, but under the name "ausdruck".
            var btId = Block.ErzeugeBlockEintrag("ausdruck", objListe, AktuellerLayer);
            var id = Block.FügeEin("ausdruck", new Punkt(0, 0, 0), new Punkt(1, 1, 1), AktuellerLayer, Schwarz);

            foreach (var objektId in objListe)
            {
                Objekt.Lösche(objektId);
            }

            // Moves the inserted block's insertion point to 1.2 times the outermost left dimension
            // offset and above half the profile height plus hb.
            Block.SetzeEinfügePunkt(id, new Punkt(1.2 * _vBemLinie3, 0.5 * _profilHöhe + _hb + 5.0, 0));
        }

        /// <summary>
        /// Closed rectangle from (_links, _unten) to (_rechts, _oben), repeating the first point to
        /// close the outline.
        /// </summary>
        private void ZeichneRahmen(List<ObjektID> objListe)
        {
            var id = Polylinie.FügeEin(
                new List<Punkt>
                {
                    new Punkt(_links, _unten, 0.0),
                    new Punkt(_rechts, _unten, 0.0),
                    new Punkt(_rechts, _oben, 0.0),
                    new Punkt(_links, _oben, 0.0),
                    new Punkt(_links, _unten, 0.0)
                }, AktuellerLayer, Weiß);
            objListe.Add(id);
        }

        /// <summary>
        /// Each plate outline is a five-point polyline whose last point repeats the first; liste1
        /// is the plate left of x = 0 and liste2 the one right of the gap _dZ.
        /// </summary>
        private void ZeichnePlatte(List<ObjektID> objListe)
        {
            var liste1 = new List<Punkt>
            {
                new Punkt(-_tpl, _bpl / 2.0, 0.0),
                new Punkt(-_tpl, -_bpl / 2.0, 0.0),
                new Punkt(0.0, -_bpl / 2.0, 0.0),
                new Punkt(0.0, _bpl / 2.0, 0.0),
                new Punkt(-_tpl, _bpl / 2.0, 0.0)
            };


            var liste2 = new List<Punkt>
            {
                new Punkt(_dZ, _bpl / 2.0, 0.0),
                new Punkt(_dZ, -_bpl / 2.0, 0.0),
                new Punkt(_dZ + _tpl, -_bpl / 2.0, 0.0),
                new Punkt(_dZ + _tpl, _bpl / 2.0, 0.0),
                new Punkt(_dZ, _bpl / 2.0, 0.0)
            };

            objListe.Add(Polylinie.FügeEin(liste1, AktuellerLayer, Schwarz));
            objListe.Add(Polylinie.FügeEin(liste2, AktuellerLayer, Schwarz));
        }

        /// <summary>
        /// Each hole of row 0 is shown in both plates by two edge lines at y ± _radius running
        /// across the plate thickness.
        /// </summary>
        private void ZeichneBohrungen(List<ObjektID> objListe)
        {
            for (int i = 0; i < _yKoord[0].Count; i++)
            {
                var x1 = Linie.FügeEin(new Punkt(-_tpl, _yKoord[0][i] + _radius, 0.0),
                    new Punkt(0.0, _yKoord[0][i] + _radius, 0.0), AktuellerLayer, Schwarz);
                var x2 = Linie.FügeEin(new Punkt(-_tpl, _yKoord[0][i] - _radius, 0.0),
                    new Punkt(0.0, _yKoord[0][i] - _radius, 0.0), AktuellerLayer, Schwarz);
                // The Linie wrappers set a dashed line type with scale 0.5 on the inserted lines;
                // in the first plate the upper edge is also set to very thin and the lower one to
                // thin.
                var linie1 = new Linie(x1)
                {
                    Linientyp = "ACAD_ISO02W100",
                    LinientypFaktor = 0.5,
                    Linienstärke = Eigenschaften.LinienStärke.Sehr_Dünn
                };
                var linie2 = new Linie(x2)
                {
                    Linientyp = "ACAD_ISO02W100",
                    LinientypFaktor = 0.5,
                    Linienstärke = Eigenschaften.LinienStärke.Dünn
                };
                objListe.Add(x1);
                objListe.Add(x2);
                var x3 = Linie.FügeEin(new Punkt(_dZ, _yKoord[0][i] + _radius, 0.0),
                    new Punkt(_dZ + _tpl, _yKoord[0][i] + _radius, 0.0), AktuellerLayer, Schwarz);
                var x4 = Linie.FügeEin(new Punkt(_dZ, _yKoord[0][i] - _radius, 0.0),
                    new Punkt(_dZ + _tpl, _yKoord[0][i] - _radius, 0.0), AktuellerLayer, Schwarz);
                var linie3 = new Linie(x3)
                {
                    Linientyp = "ACAD_ISO02W100",
                    LinientypFaktor = 0.5
                };
                var linie4 = new Linie(x4)
                {
                    Linientyp = "ACAD_ISO02W100",
                    LinientypFaktor = 0.5
                };
                objListe.Add(x3);
                objListe.Add(x4);
            }
        }

        /// <summary>
        /// Draws the beam in plan as horizontal lines from x = -_delta to the plate's outer face at
        /// -_tpl. The line positions depend on the section type read from _trForm, and the branches
        /// are tested in order, so a string containing "I" never reaches the channel or "O"
        /// branches.
        /// </summary>
        private void ZeichneTraeger(List<ObjektID> objListe)
        {
            var linieOben1 = new ObjektID();
            var linieOben2 = new ObjektID();
            var linieMitte1 = new ObjektID();
            var linieMitte2 = new ObjektID();
            // The beam lines start at minus half the plate width, so their length in x follows
            // _bpl.
            var delta = _delta;

            if (_trForm.Contains("I"))
            {
                objListe.Add(
                    Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0, 0.0), new Punkt(-_tpl, _trBreite / 2.0, 0.0),
                        AktuellerLayer, Schwarz));
                linieOben1 = Linie.FügeEin(new Punkt(-delta, _trTsteg / 2.0, 0.0), new Punkt(-_tpl, _trTsteg / 2.0, 0.0),
                    AktuellerLayer, Schwarz);
                linieOben2 = Linie.FügeEin(new Punkt(-delta, -_trTsteg / 2.0, 0.0),
                    new Punkt(-_tpl, -_trTsteg / 2.0, 0.0), AktuellerLayer, Schwarz);
                objListe.Add(Linie.FügeEin(new Punkt(-delta, -_trBreite / 2.0, 0.0),
                    new Punkt(-_tpl, -_trBreite / 2.0, 0.0), AktuellerLayer, Schwarz));
                linieMitte1 = Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0 + 5.0, 0.0),
                    new Punkt(-delta, -_trBreite / 2.0 - 5.0, 0.0), AktuellerLayer, Schwarz);
            }
            else if (_trForm.Contains("]["))
            {
                // "][" draws two sections mirrored about y = 0 with a clear gap of _trUabstand;
                // each has outer edge, web line at _trTsteg and inner edge, and each gets its own
                // short vertical line extended 5 beyond the outer edge.
                objListe.Add(Linie.FügeEin(new Punkt(-delta, _trBreite + _trUabstand / 2.0, 0.0),
                    new Punkt(-_tpl, _trBreite + _trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz));
                linieOben1 = Linie.FügeEin(new Punkt(-delta, _trTsteg + _trUabstand / 2.0, 0.0),
                    new Punkt(-_tpl, _trTsteg + _trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz);
                objListe.Add(Linie.FügeEin(new Punkt(-delta, _trUabstand / 2.0, 0.0),
                    new Punkt(-_tpl, _trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz));
                objListe.Add(Linie.FügeEin(new Punkt(-delta, -_trUabstand / 2.0, 0.0),
                    new Punkt(-_tpl, -_trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz));
                linieOben2 = Linie.FügeEin(new Punkt(-delta, -_trTsteg - _trUabstand / 2.0, 0.0),
                    new Punkt(-_tpl, -_trTsteg - _trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz);
                objListe.Add(Linie.FügeEin(new Punkt(-delta, -_trBreite - _trUabstand / 2.0, 0.0),
                    new Punkt(-_tpl, -_trBreite - _trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz));
                linieMitte1 = Linie.FügeEin(new Punkt(-delta, _trBreite + 5.0 + _trUabstand / 2.0, 0.0),
                    new Punkt(-delta, _trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz);
                // Only the upper vertical line goes into linieMitte1 and receives the line-type
                // change below; this lower one is added here with its default style.
                linieMitte2 = Linie.FügeEin(new Punkt(-delta, -_trUabstand / 2.0, 0.0),
                    new Punkt(-delta, -(_trBreite + 5.0) - _trUabstand / 2.0, 0.0), AktuellerLayer, Schwarz);
                objListe.Add(linieMitte2);
            }
            else if (_trForm.Contains("[]"))
            {
                // "[]" places the inner lines one flange thickness inside the outer edges at
                // ±_trBreite / 2.
                objListe.Add(Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0, 0.0),
                    new Punkt(-_tpl, _trBreite / 2.0, 0.0), AktuellerLayer, Schwarz));
                linieOben1 = Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0 - _trTflansch, 0.0),
                    new Punkt(-_tpl, _trBreite / 2.0 - _trTflansch, 0.0), AktuellerLayer, Schwarz);
                linieOben2 = Linie.FügeEin(new Punkt(-delta, -_trBreite / 2.0 + _trTflansch, 0.0),
                    new Punkt(-_tpl, -_trBreite / 2.0 + _trTflansch, 0.0), AktuellerLayer, Schwarz);
                objListe.Add(Linie.FügeEin(new Punkt(-delta, -_trBreite / 2.0, 0.0),
                    new Punkt(-_tpl, -_trBreite / 2.0, 0.0), AktuellerLayer, Schwarz));
                linieMitte1 = Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0 + 5.0, 0.0),
                    new Punkt(-delta, -(_trBreite / 2.0 + 5.0), 0.0), AktuellerLayer, Schwarz);

            }
            else if (_trForm.Contains("O"))
            {
                // For "O" the profile height replaces the beam width before drawing, and the
                // change persists in the field for later methods.
                _trBreite = _profilHöhe;

                objListe.Add(
                    Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0, 0.0), new Punkt(-_tpl, _trBreite / 2.0, 0.0),
                        AktuellerLayer, Schwarz));
                linieOben1 = Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0 - _trTflansch, 0.0),
                    new Punkt(-_tpl, _trBreite / 2.0 - _trTflansch, 0.0), AktuellerLayer, Schwarz);
                linieOben2 = Linie.FügeEin(new Punkt(-delta, -_trBreite / 2.0 + _trTflansch, 0.0),
                    new Punkt(-_tpl, -_trBreite / 2.0 + _trTflansch, 0.0), AktuellerLayer, Schwarz);
                objListe.Add(Linie.FügeEin(new Punkt(-delta, -_trBreite / 2.0, 0.0),
                    new Punkt(-_tpl, -_trBreite / 2.0, 0.0), AktuellerLayer, Schwarz));
                linieMitte1 = Linie.FügeEin(new Punkt(-delta, _trBreite / 2.0 + 5.0, 0.0),
                    new Punkt(-delta, -(_trBreite / 2.0 + 5.0), 0.0), AktuellerLayer, Schwarz);
            }

            // The two inner lines get a dashed type with scale 0.5 and the vertical line gets the
            // same type with scale 1.0.
            var linie1 = new Linie(linieOben1)
            {
                Linientyp = "ACAD_ISO02W100",
                LinientypFaktor = 0.5
            };
            var linie2 = new Linie(linieOben2)
            {
                Linientyp = "ACAD_ISO02W100",
                LinientypFaktor = 0.5
            };
            var linie3 = new Linie(linieMitte1)
            {
                Linientyp = "ACAD_ISO02W100",
                LinientypFaktor = 1.0
            };
            objListe.Add(linieOben1);
            objListe.Add(linieOben2);
            objListe.Add(linieMitte1);
        }

        /// <summary>
        /// Dimension chain at x = -_vBemLinie1 from the top plate edge through each hole y to the
        /// bottom edge; each segment starts where the previous one ended, so the values appear in
        /// the order of _yKoord[0].
        /// </summary>
        private void ZeichnePlattenBemaßung(List<ObjektID> objListe)
        {
            var startPunkt = new Punkt(-_vBemLinie1, _bpl / 2.0, 0.0);
            for (int i = 0; i < _yKoord[0].Count; i++)
            {
                objListe.Add(Bemaßung.FügeEin(
                    startPunkt, new Punkt(-_vBemLinie1, _yKoord[0][i], 0.0), -_maßlänge, AktuellerLayer, Schwarz));
                startPunkt = new Punkt(-_vBemLinie1, _yKoord[0][i], 0.0);
            }

            // After the loop startPunkt holds the last hole, or the top edge if there are no
            // holes; the next call dimensions that last hole's diameter right of the second plate.
            objListe.Add(Bemaßung.FügeEin(startPunkt, new Punkt(-_vBemLinie1, -_bpl / 2.0, 0.0), -_maßlänge,
                AktuellerLayer, Schwarz));
            objListe.Add(Bemaßung.FügeEin(
                new Punkt(_bemLinieRechts, startPunkt.Y + _radius, 0.0),
                new Punkt(_bemLinieRechts, startPunkt.Y - _radius, 0.0), _maßlänge, AktuellerLayer, Schwarz));


            // Total plate width on the outermost line.
            var p1 = new Punkt(-_vBemLinie3, _bpl / 2, 0.0);
            var p2 = new Punkt(-_vBemLinie3, -_bpl / 2, 0.0);
            objListe.Add(Bemaßung.FügeEin(p1, p2, -_maßlänge, AktuellerLayer, Schwarz));

            // Repeats the "O" substitution so the comparison below also holds when this method
            // runs before ZeichneTraeger, as in ZeichneAlles.
            if (_trForm.Contains("O"))
            {
                _trBreite = _profilHöhe;
            }

            // Only a plate wider than the beam gets the edge-to-beam chain: _bpl = 300 and
            // _trBreite = 200 give segments of 50, 200 and 50.
            if (_bpl > _trBreite)
            {
                p1 = new Punkt(-_vBemLinie2, _bpl / 2.0, 0.0);
                p2 = new Punkt(-_vBemLinie2, _trBreite / 2.0, 0.0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, -_maßlänge, AktuellerLayer, Schwarz));
                // The middle segment is omitted when the beam width is within 0.001 of
                // ModulAbstandGew; the two edge segments are always drawn.
                if (System.Math.Abs(_trBreite - ModulAbstandGew) > 0.001)
                {
                    p1 = new Punkt(-_vBemLinie2, _trBreite / 2.0, 0.0);
                    p2 = new Punkt(-_vBemLinie2, -_trBreite / 2.0, 0.0);
                    objListe.Add(Bemaßung.FügeEin(p1, p2, -_maßlänge, AktuellerLayer, Schwarz));
                }

                p1 = new Punkt(-_vBemLinie2, -_trBreite / 2.0, 0.0);
                p2 = new Punkt(-_vBemLinie2, -_bpl / 2.0, 0.0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, -_maßlänge, AktuellerLayer, Schwarz));
            }
        }

        /// <summary>
        /// Horizontal chain at y = _hBemLinie3, just above the top plate edge: first plate
        /// thickness, gap _dZ, second plate thickness.
        /// </summary>
        private void ZeichnePlattendickenBemaßung(List<ObjektID> objListe)
        {
            objListe.Add(Bemaßung.FügeEin(new Punkt(-_tpl, _hBemLinie3, 0.0), new Punkt(0.0, _hBemLinie3, 0.0), _maßlänge,
                AktuellerLayer, Schwarz));
            objListe.Add(Bemaßung.FügeEin(new Punkt(0.0, _hBemLinie3, 0.0), new Punkt(_dZ, _hBemLinie3, 0.0),
                _maßlänge, AktuellerLayer, Schwarz));
            objListe.Add(Bemaßung.FügeEin(new Punkt(_dZ, _hBemLinie3, 0.0), new Punkt(_dZ + _tpl, _hBemLinie3, 0.0),
                _maßlänge, AktuellerLayer, Schwarz));
        }

        /// <summary>
        /// Gap-only version of the chain, drawn at the same height.
        /// </summary>
        private void ZeichneDämmdickenBemaßung(List<ObjektID> objListe)
        {
            objListe.Add(Bemaßung.FügeEin(new Punkt(0.0, _hBemLinie3, 0.0), new Punkt(_dZ, _hBemLinie3, 0.0),
                _maßlänge, AktuellerLayer, Schwarz));
        }

        /// <summary>
        /// Two mirrored stiffener plates on the outer face of the first plate, drawn only when
        /// _aussteifungNotwendig is set.
        /// </summary>
        private void ZeichneAussteifung(List<ObjektID> objListe)
        {
            if (_aussteifungNotwendig)
            {
                // With _deltaB = 40 the stiffener is 1.5 * 20 = 30 deep in x and has a chamfer of
                // 0.2 * 20 = 4 at its outer corner.
                var dAuss = _deltaB * 0.5;
                var aussteifAbschr1 = 0.2 * dAuss;
                // Lower stiffener spans y from -_anschlussBreite / 2 to -(_deltaB +
                // _anschlussBreite) / 2, with the chamfer on the corner away from the plate; the
                // last point repeats the first.
                var liste1 = new List<Punkt>
                {
                    new Punkt(-_tpl - 1.5 * dAuss, -_anschlussBreite * 0.5, 0.0),
                    new Punkt(-_tpl - 1.5 * dAuss, -_anschlussBreite * 0.5 - aussteifAbschr1, 0.0),
                    new Punkt(-_tpl - aussteifAbschr1, -(_deltaB + _anschlussBreite) * 0.5, 0.0),
                    new Punkt(-_tpl, -(_deltaB + _anschlussBreite) * 0.5, 0.0),
                    new Punkt(-_tpl, -_anschlussBreite * 0.5, 0.0),
                    new Punkt(-_tpl - 1.5 * dAuss, -_anschlussBreite * 0.5, 0.0)
                };

                // Mirror image of liste1 about y = 0.
                var liste2 = new List<Punkt>();
                liste2.Add(new Punkt(-_tpl - 1.5 * dAuss, _anschlussBreite * 0.5, 0.0));
                liste2.Add(new Punkt(-_tpl - 1.5 * dAuss, _anschlussBreite * 0.5 + aussteifAbschr1, 0.0));
                liste2.Add(new Punkt(-_tpl - aussteifAbschr1, (_deltaB + _anschlussBreite) * 0.5, 0.0));
                liste2.Add(new Punkt(-_tpl, (_deltaB + _anschlussBreite) * 0.5, 0.0));
                liste2.Add(new Punkt(-_tpl, _anschlussBreite * 0.5, 0.0));
                liste2.Add(new Punkt(-_tpl - 1.5 * dAuss, _anschlussBreite * 0.5, 0.0));

                var p1 = Polylinie.FügeEin(liste1, AktuellerLayer, Schwarz);
                var p2 = Polylinie.FügeEin(liste2, AktuellerLayer, Schwarz);
                objListe.Add(p1);
                objListe.Add(p2);

                // The hatches are created from the polyline IDs, so both polylines must exist
                // first.
                objListe.Add(Schraffur.FügeEin(p1, AktuellerLayer, SchöckBlau));
                objListe.Add(Schraffur.FügeEin(p2, AktuellerLayer, SchöckBlau));
            }
        }


        /// <summary>
        /// Draws every non-null cell of the two-dimensional module array; null cells mark empty
        /// positions and are skipped.
        /// </summary>
        private void ZeichneModule(List<ObjektID> objListe)
        {
            // Fixed mid-grey fill for all module hatches.
            var farbe = new Eigenschaften.Farbe(194, 194, 194);
            for (var i = 0; i < _module.GetLength(0); i++)
            {
                for (var z = 0; z < _module.GetLength(1); z++)
                {
                    if (_module[i, z] != null)
                    {
                        // Rectangle from x = 0 to the module's own ModTiefe, centred on Mod_Y with
                        // half ModBreite above and below; these values are used unscaled.
                        var module = Polylinie.FügeEin(
                            new List<Punkt>
                            {
                                new Punkt(0, _module[i, z].Mod_Y + _module[i, z].ModBreite * 0.5, 0.0),
                                new Punkt(0, _module[i, z].Mod_Y - _module[i, z].ModBreite * 0.5, 0.0),
                                new Punkt(_module[i, z].ModTiefe, _module[i, z].Mod_Y - _module[i, z].ModBreite * 0.5,
                                    0.0),
                                new Punkt(_module[i, z].ModTiefe, _module[i, z].Mod_Y + _module[i, z].ModBreite * 0.5,
                                    0.0),
                                new Punkt(0, _module[i, z].Mod_Y + _module[i, z].ModBreite * 0.5, 0.0)
                            }, AktuellerLayer, Schwarz);
                        // The hatch ID is added before the outline ID, so both are included in the
                        // block and deleted afterwards.
                        objListe.Add(Schraffur.FügeEin(module, AktuellerLayer, farbe));
                        objListe.Add(module);
                    }
                }
            }
        }
    }
}
