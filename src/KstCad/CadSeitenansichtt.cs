/*
 * Draws a side view of a connection: two end plates separated by the module depth, dashed
 * bolt-hole lines, beam flange lines, optional hatched stiffeners, hatched modules, and vertical
 * and horizontal dimension chains. The constructor stores the geometry and precomputes
 * dimension-line offsets and frame bounds, so the drawing helpers only read fields. ZeichneCad
 * picks a variant by window name. Each variant has the Zeichne* helpers append every created
 * object ID to one list, builds a named block from that list, inserts the block at the origin,
 * deletes the loose objects and moves the block instance. ZoomAlles runs after every variant,
 * including the empty one.
 */
using System;
using System.Collections.Generic;
using Cadida.CAD.EngineDWG.Elemente;
using Cadida.CAD.EngineDWG.Elemente.Eigenschaften;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstCad
{
    internal class CadSeitenansichtt : CadAnsicht
    {
        /// <summary>
        /// When false, the print variant draws nothing and builds its block from an empty list; the
        /// full variant ignores this flag.
        /// </summary>
        private readonly bool _anschlussStatus;
        private readonly bool _aussteifungNotwendig;
        /// <summary>
        /// Halved into _delta, which is both the x position of the beam end line and the base for
        /// the left dimension columns.
        /// </summary>
        private readonly double _bpl;
        private readonly double _deltaB;
        /// <summary>
        /// Scaled module depth: the inner plate spans x from -_tpl to 0 and the outer plate spans x
        /// from _dZ to _dZ + _tpl, so _dZ is the gap between them.
        /// </summary>
        private readonly double _dZ;
        private readonly double _hb;
        private readonly double _hpl;
        private readonly double _ht;
        /// <summary>
        /// Unit for every dimension offset and frame margin, 40 divided by the length factor.
        /// </summary>
        private readonly double _maßlänge;
        private readonly double _delta;
        /// <summary>
        /// Distances of the three vertical dimension columns from the centre, at 0.5, 2 and 3.5
        /// units beyond _delta; the drawing methods negate them so the columns sit on the left.
        /// </summary>
        private readonly double _vBemLinie1;
        private readonly double _vBemLinie2;
        private readonly double _vBemLinie3;
        private readonly double _hBemLinie3;
        /// <summary>
        /// Rows run along the first index; holes are drawn for every non-null cell, but dimensions
        /// and module outlines use only column 0 of each row.
        /// </summary>
        private readonly KstModulData[,] _module;
        private readonly string _norm;
        /// <summary>
        /// Half the scaled hole diameter; holes are drawn as two lines at Mod_Z ± _radius.
        /// </summary>
        private readonly double _radius;
        private readonly double _tpl;
        private readonly double _profilHöhe;
        private readonly double _trTflansch;
        /// <summary>
        /// When true, each module outline is shortened by 10 at top and bottom.
        /// </summary>
        private readonly bool _cut;
        // Rahmen-Werte
        private readonly double _oben;
        /// <summary>
        /// Frame bounds: the top is 5.5 units above the plate top, the bottom is flush with the
        /// plate bottom, the left edge is 6 units beyond -_delta and the right edge is 3 units
        /// beyond _delta.
        /// </summary>
        private readonly double _unten;
        private readonly double _links;
        private readonly double _rechts;
        /// <summary>
        /// One unit to the right of the outer plate's outer face; the hole-diameter dimension is
        /// placed here.
        /// </summary>
        private readonly double _bemLinieRechts;


        public CadSeitenansichtt(
            bool anschlussStatus,
            double profilHöhe, double trTflansch,
            double bpl, double hpl, double tpl, double hb, double ht,
            bool aussteifungNotwendig,
            double lochD, double deltaB,
            KstModulData[,] module, bool ohneDämmung, double längenFaktor, string norm) : base(längenFaktor)
        {
            _anschlussStatus = anschlussStatus;
            _profilHöhe = profilHöhe;
            _trTflansch = trTflansch;
            _bpl = bpl;
            _hpl = hpl;
            _tpl = tpl;
            _hb = hb;
            _ht = ht;
            _aussteifungNotwendig = aussteifungNotwendig;
            _module = module;
            // Only deltaB, lochD, the module depth and the dimension unit are divided by
            // längenFaktor; profile height, flange, plate and overhang values are stored as given.
            _deltaB = deltaB / längenFaktor;
            double dLoch = lochD / längenFaktor;
            _dZ = Modulmaße.ModulTiefe / längenFaktor;
            _radius = dLoch * 0.5;
            _norm = norm;
            _cut = ohneDämmung;

            // Example with factor 1: _maßlänge = 40, so for _bpl = 300 the columns are at 170, 230
            // and 290 from the centre.
            _maßlänge = 40.0 / längenFaktor;

            _delta = _bpl / 2.0;

            // The plate top is _profilHöhe/2 + _ht and its bottom is _hpl below that. With
            // profilHöhe 300, ht 20, hpl 400: top 170, _oben = 170 + 220 = 390, _unten = -230.
            _oben = _profilHöhe / 2.0 + _ht + (_maßlänge * 5.5);
            _unten = _profilHöhe / 2.0 + _ht - _hpl;
            _links = -_delta - (_maßlänge * 6.0);
            _rechts = _delta + (_maßlänge * 3.0);

            _vBemLinie1 = _delta + (_maßlänge * 0.5);
            _vBemLinie2 = _delta + (_maßlänge * 2.0);
            _vBemLinie3 = _delta + (_maßlänge * 3.5);
            // The horizontal thickness dimensions run half a unit above the plate top.
            _hBemLinie3 = _profilHöhe / 2.0 + _ht + (_maßlänge * 0.5);
            _bemLinieRechts = _dZ + _tpl + (1 * _maßlänge);
        }

        public override void ZeichneCad(String fenster)
        {
            // An empty name draws nothing, "Ausdruck" draws the framed print variant, and any
            // other name draws the full variant.
            if (fenster == "") { }
            else if (fenster == "Ausdruck")
            {
                ZeichneAusdruck();
            }
            else
            {
                ZeichneAlles();
            }

            Zeichnung.ZoomAlles(); // immer
        }

        /// <summary>
        /// eine Überlagerung aller Einzelelemente mit Voransicht
        /// </summary>
        private void ZeichneAusdruck()
        {
            // Collects every created object ID so the whole set can be turned into one block and
            // then removed as loose objects.
            var objListe = new List<ObjektID>();

            if (_anschlussStatus)
            {
                ZeichnePlatte(objListe);
                ZeichneTraeger(objListe);
                ZeichneBohrungen(objListe);
                ZeichnePlattenBemaßung(objListe);

                // For these two exact norm strings only the gap between the plates is dimensioned;
                // every other norm gets the three-part plate/gap/plate chain.
                if (_norm == "US EC3/AbZ Z-14.4-518/Reviewed under ANSI/AISC 360-16" || _norm == "CA EC3/AbZ Z-14.4-518/Reviewed under CSA S16-14")
                {
                    ZeichneDämmdickenBemaßung(objListe);
                }
                else
                {
                    ZeichnePlattendickenBemaßung(objListe);
                }

                ZeichneAussteifung(objListe);
                ZeichneModule(objListe);
                ZeichneRahmen(objListe);
            }

            // The block entry must exist before FügeEin can insert it by name; the loose objects
            // are deleted only after the insertion.
            Block.ErzeugeBlockEintrag("ausdruck", objListe, AktuellerLayer);
            var objekt = Block.FügeEin("ausdruck", new Punkt(0, 0, 0), new Punkt(1, 1, 1), AktuellerLayer, Schwarz);

            // Löschen aller anderen Objekte
            foreach (var obj in objListe)
            {
                Objekt.Lösche(obj);
            }

            // Offsets the print block to the right of the view: with _vBemLinie3 = 290 the x shift
            // is 348; y is half the profile height plus _hb plus 5.
            Block.Verschiebe(objekt, new Punkt(1.2 * _vBemLinie3, (0.5 * _profilHöhe) + _hb + 5, 0));
        }

        /// <summary>
        /// alle Einzblöcke werden zusammengesetzt für einen Anschluss
        /// </summary>
        private void ZeichneAlles()
        {
            // Unlike the print variant, this skips the frame and the norm check, always draws the
            // plate-thickness chain and draws regardless of _anschlussStatus.
            var objListe = new List<ObjektID>();

            ZeichnePlatte(objListe);
            ZeichneBohrungen(objListe);
            ZeichnePlattenBemaßung(objListe);
            ZeichnePlattendickenBemaßung(objListe);
            ZeichneTraeger(objListe);
            ZeichneAussteifung(objListe);
            ZeichneModule(objListe);

            Block.ErzeugeBlockEintrag("alles", objListe, AktuellerLayer);
            var objekt = Block.FügeEin("alles", new Punkt(0, 0, 0), new Punkt(1, 1, 1), AktuellerLayer, Schwarz);

            // Löschen aller anderen Objekte
            foreach (var obj in objListe)
            {
                Objekt.Lösche(obj);
            }

            // Shifts the block right by one and a half plate widths and up by half the plate
            // height.
            Block.Verschiebe(objekt, new Punkt(1.5 * _bpl, _hpl / 2.0, 0));
        }

        /// <summary>
        /// Rahmen um Voransicht
        /// </summary>
        private void ZeichneRahmen(List<ObjektID> objListe)
        {
            // Closed rectangle whose first point is repeated at the end, drawn in white.
            var objekt = Polylinie.FügeEin(new List<Punkt>
                {
                    new Punkt(_links, _unten, 0),
                    new Punkt(_rechts, _unten, 0),
                    new Punkt(_rechts, _oben, 0),
                    new Punkt(_links, _oben, 0),
                    new Punkt(_links, _unten, 0)
                },
                AktuellerLayer, Weiß);

            objListe.Add(objekt);
        }

        /// <summary>
        /// Erzeugt den Aussenumriss der Platte (obere und untere Linie werden vom Träger überlappt)
        /// Die Platte wird in zwei Polygonen gezeichnet und am Flansch unterbrochen
        /// wegen der Module und de Träger
        /// </summary>
        private void ZeichnePlatte(List<ObjektID> objListe)
        {
            // Both plates share the same vertical extent, from the plate top down by _hpl; the gap
            // of width _dZ between them holds the modules.
            var platteIn = new List<Punkt>
            {
                new Punkt( -_tpl, _profilHöhe/2 + _ht, 0),
                new Punkt( -_tpl, _profilHöhe/2 + _ht - _hpl, 0),
                new Punkt( 0, _profilHöhe/2 + _ht - _hpl, 0),
                new Punkt( 0, _profilHöhe/2 + _ht, 0),
                new Punkt( -_tpl, _profilHöhe/2 + _ht, 0)
            };
            var platteAus = new List<Punkt>
            {
                new Punkt(_dZ, _profilHöhe/2 + _ht, 0),
                new Punkt(_dZ, _profilHöhe/2 + _ht - _hpl, 0),
                new Punkt(_dZ + _tpl, _profilHöhe/2 + _ht - _hpl, 0),
                new Punkt(_dZ + _tpl, _profilHöhe/2 + _ht, 0),
                new Punkt(_dZ, _profilHöhe/2 + _ht, 0)
            };

            objListe.Add(Polylinie.FügeEin(platteIn, AktuellerLayer, Schwarz));
            objListe.Add(Polylinie.FügeEin(platteAus, AktuellerLayer, Schwarz));
        }

        /// <summary>
        /// Erzeugt die Bohrungen in der Platte an der Innenflansch- und Aussenflanschseite
        /// </summary>
        private void ZeichneBohrungen(List<ObjektID> objListe)
        {
            // For each non-null cell, the top and bottom hole edges are drawn across both plates;
            // y is -Mod_Z, so a larger Mod_Z lies lower in the view.
            for (var s = 0; s < _module.GetLength(0); s++)
            {
                for (var i = 0; i < _module.GetLength(1); i++)
                {
                    if (_module[s, i] != null)
                    {
                        var objektIn1 = Linie.FügeEin(new Punkt(-_tpl, -_module[s, i].Mod_Z + _radius, 0), new Punkt(0, -_module[s, i].Mod_Z + _radius, 0), AktuellerLayer, Schwarz);
                        var objektAus1 = Linie.FügeEin(new Punkt(_dZ, -_module[s, i].Mod_Z + _radius, 0), new Punkt(_dZ + _tpl, -_module[s, i].Mod_Z + _radius, 0), AktuellerLayer, Schwarz);
                        var objektIn2 = Linie.FügeEin(new Punkt(-_tpl, -_module[s, i].Mod_Z - _radius, 0), new Punkt(0, -_module[s, i].Mod_Z - _radius, 0), AktuellerLayer, Schwarz);
                        var objektAus2 = Linie.FügeEin(new Punkt(_dZ, -_module[s, i].Mod_Z - _radius, 0), new Punkt(_dZ + _tpl, -_module[s, i].Mod_Z - _radius, 0), AktuellerLayer, Schwarz);
                        // The line type is set through a wrapper after insertion, giving dashed
                        // lines at half line-type scale.
                        Linie linieIn1 = new Linie(objektIn1);
                        linieIn1.Linientyp = "ACAD_ISO02W100";
                        linieIn1.LinientypFaktor = 0.5;
                        Linie linieAus1 = new Linie(objektAus1);
                        linieAus1.Linientyp = "ACAD_ISO02W100";
                        linieAus1.LinientypFaktor = 0.5;
                        Linie linieIn2 = new Linie(objektIn2);
                        linieIn2.Linientyp = "ACAD_ISO02W100";
                        linieIn2.LinientypFaktor = 0.5;
                        Linie linieAus2 = new Linie(objektAus2);
                        linieAus2.Linientyp = "ACAD_ISO02W100";
                        linieAus2.LinientypFaktor = 0.5;

                        objListe.Add(objektIn1);
                        objListe.Add(objektAus1);
                        objListe.Add(objektIn2);
                        objListe.Add(objektAus2);
                    }
                }
            }
        }

        /// <summary>
        /// Erzeugt die Aussenlinie des Trägers
        /// </summary>
        private void ZeichneTraeger(List<ObjektID> objListe)
        {
            // Outer flange faces and inner flange faces run from the beam end at -_delta to the
            // inner plate face at -_tpl, so they stop at the plate.
            objListe.Add(Linie.FügeEin(new Punkt(-_delta, _profilHöhe / 2, 0), new Punkt(-_tpl, _profilHöhe / 2, 0), AktuellerLayer, Schwarz));
            var objektTFO = Linie.FügeEin(new Punkt(-_delta, _profilHöhe / 2 - _trTflansch, 0), new Punkt(-_tpl, _profilHöhe / 2 - _trTflansch, 0), AktuellerLayer, Schwarz);
            var objektTFU = Linie.FügeEin(new Punkt(-_delta, -_profilHöhe / 2 + _trTflansch, 0), new Punkt(-_tpl, -_profilHöhe / 2 + _trTflansch, 0), AktuellerLayer, Schwarz);
            objListe.Add(Linie.FügeEin(new Punkt(-_delta, -_profilHöhe / 2, 0), new Punkt(-_tpl, -_profilHöhe / 2, 0), AktuellerLayer, Schwarz));

            // Dashed beam end line at x = -_delta, reaching 5 beyond the profile at both top and
            // bottom.
            var objektTE = Linie.FügeEin(new Punkt(-_delta, _profilHöhe / 2 + 5, 0), new Punkt(-_delta, -(_profilHöhe / 2 + 5), 0), AktuellerLayer, Schwarz);
            Linie linieTE = new Linie(objektTE);
            linieTE.Linientyp = "ACAD_ISO02W100";
            linieTE.LinientypFaktor = 1;

            objListe.Add(objektTFO);
            objListe.Add(objektTFU);
            objListe.Add(objektTE);

        }

        /// <summary>
        /// Erzeugt die Beschriftung der Platten-Außenabmessungen.
        /// </summary>
        private void ZeichnePlattenBemaßung(List<ObjektID> objListe)
        {
            // Builds a chain from the plate top through each row's module centre to 5 below... to
            // -_profilHöhe/2 - _hb. With top 170 and rows at Mod_Z 50 and 150: segments 170→-50,
            // -50→-150, then -150 down to the bottom point.
            var obereLinie = 0.0;
            var untereLinie = _profilHöhe / 2.0 + _ht;

            // Erstes Element wegen der besonderen Höhe
            for (var s = 0; s < _module.GetLength(0); s++)
            {
                // Segments follow row order; if no row has a column-0 module, obereLinie stays 0
                // and only the final segment from the plate top is drawn.
                if (_module[s, 0] != null)
                {
                    obereLinie = -_module[s, 0].Mod_Z;
                    objListe.Add(Bemaßung.FügeEin(new Punkt(-_vBemLinie1, untereLinie, 0), new Punkt(-_vBemLinie1, obereLinie, 0), -_maßlänge, AktuellerLayer, Schwarz));
                    untereLinie = obereLinie;
                }
            }

            objListe.Add(Bemaßung.FügeEin(new Punkt(-_vBemLinie1, untereLinie, 0), new Punkt(-_vBemLinie1, -_profilHöhe / 2 - _hb, 0), -_maßlänge, AktuellerLayer, Schwarz));

            // Hole-diameter dimension centred on the last row's module, or on y = 0 if there were
            // none.
            objListe.Add(Bemaßung.FügeEin(new Punkt(_bemLinieRechts, obereLinie + _radius, 0), new Punkt(_bemLinieRechts, obereLinie - _radius, 0), _maßlänge, AktuellerLayer, Schwarz));

            // Outermost column: total plate height, from plate bottom to plate top.
            var oben = new Punkt(-_vBemLinie3, _profilHöhe / 2 + _ht, 0);
            var unten = new Punkt(-_vBemLinie3, _profilHöhe / 2 + _ht - _hpl, 0);
            objListe.Add(Bemaßung.FügeEin(unten, oben, -_maßlänge, AktuellerLayer, Schwarz));

            // Middle column: the overhang above the profile is dimensioned only when _ht differs
            // from zero by more than 0.001.
            if (Math.Abs(_ht) > 0.001)
            {
                oben = new Punkt(-_vBemLinie2, _profilHöhe / 2 + _ht, 0);
                unten = new Punkt(-_vBemLinie2, _profilHöhe / 2, 0);
                objListe.Add(Bemaßung.FügeEin(oben, unten, -_maßlänge, AktuellerLayer, Schwarz));
            }
            oben = new Punkt(-_vBemLinie2, _profilHöhe / 2, 0);
            unten = new Punkt(-_vBemLinie2, -_profilHöhe / 2, 0);
            objListe.Add(Bemaßung.FügeEin(oben, unten, -_maßlänge, AktuellerLayer, Schwarz));
            // The bottom overhang is _hpl - _profilHöhe - _ht; with 400, 300 and 20 it is 80,
            // dimensioned from -150 to -230, and skipped when it is near zero.
            if (Math.Abs(_hpl - _profilHöhe - _ht) > 0.001)
            {
                oben = new Punkt(-_vBemLinie2, -_profilHöhe / 2, 0);
                unten = new Punkt(-_vBemLinie2, _profilHöhe / 2 + _ht - _hpl, 0);
                objListe.Add(Bemaßung.FügeEin(oben, unten, -_maßlänge, AktuellerLayer, Schwarz));
            }
        }

        private void ZeichnePlattendickenBemaßung(List<ObjektID> objListe)
        {
            // Three segments on one line: inner plate thickness, gap _dZ, outer plate thickness.
            objListe.Add(Bemaßung.FügeEin(new Punkt(-_tpl, _hBemLinie3, 0), new Punkt(0, _hBemLinie3, 0), _maßlänge, AktuellerLayer, Schwarz));
            objListe.Add(Bemaßung.FügeEin(new Punkt(0, _hBemLinie3, 0), new Punkt(_dZ, _hBemLinie3, 0), _maßlänge, AktuellerLayer, Schwarz));
            objListe.Add(Bemaßung.FügeEin(new Punkt(_dZ, _hBemLinie3, 0), new Punkt(_dZ + _tpl, _hBemLinie3, 0), _maßlänge, AktuellerLayer, Schwarz));
        }

        private void ZeichneDämmdickenBemaßung(List<ObjektID> objListe)
        {
            // Only the gap between the plates, without the plate thicknesses.
            objListe.Add(Bemaßung.FügeEin(new Punkt(0, _hBemLinie3, 0), new Punkt(_dZ, _hBemLinie3, 0), _maßlänge, AktuellerLayer, Schwarz));
        }

        /// <summary>
        /// Erzeugt die schraffierten Aussteifungen an beiden Flanschen vor der Platte
        /// </summary>
        private void ZeichneAussteifung(List<ObjektID> objListe)
        {
            if (_aussteifungNotwendig)
            {
                // Stiffener width is 1.5 × a = 0.75 × scaled deltaB; with deltaB 40 and factor 1
                // it spans 30, ending at the inner plate face -_tpl.
                double a = _deltaB * 0.5;

                var kIn = new List<Punkt>
                {
                    new Punkt(-_tpl - 1.5 * a, _profilHöhe*0.5, 0),
                    new Punkt(-_tpl - 1.5 * a, _profilHöhe*0.5 - _trTflansch, 0),
                    new Punkt(-_tpl, _profilHöhe*0.5 - _trTflansch, 0),
                    new Punkt(-_tpl, _profilHöhe*0.5, 0),
                    new Punkt(-_tpl - 1.5 * a, _profilHöhe*0.5, 0)
                };

                // Mirror of kIn at the bottom flange, with height _trTflansch measured upward from
                // -_profilHöhe/2.
                var kAus = new List<Punkt>
                {
                    new Punkt(-_tpl - 1.5 * a, -_profilHöhe*0.5, 0),
                    new Punkt(-_tpl - 1.5 * a, -_profilHöhe*0.5 + _trTflansch, 0),
                    new Punkt(-_tpl, -_profilHöhe*0.5 + _trTflansch, 0),
                    new Punkt(-_tpl, -_profilHöhe*0.5, 0),
                    new Punkt(-_tpl - 1.5 * a, -_profilHöhe*0.5, 0)
                };
                var aussteifungIn = Polylinie.FügeEin(kIn, AktuellerLayer, Schwarz);
                var aussteifungAus = Polylinie.FügeEin(kAus, AktuellerLayer, Schwarz);
                objListe.Add(aussteifungIn);
                objListe.Add(aussteifungAus);
                // Each stiffener outline is both kept as a polyline and used as the boundary of a
                // hatch.
                objListe.Add(Schraffur.FügeEin(aussteifungIn, AktuellerLayer, SchöckBlau));
                objListe.Add(Schraffur.FügeEin(aussteifungAus, AktuellerLayer, SchöckBlau));
            }
        }

        /// <summary>
        /// Die Module werden Schraffiert und mit einem Rand versehen
        /// </summary>
        private void ZeichneModule(List<ObjektID> objListe)
        {
            // Gray hatch colour for the module bodies.
            var farbe = new Farbe(194, 194, 194);
            // The 10 is not divided by the length factor, unlike the other scaled inputs.
            var lowering = _cut ? 10 : 0;

            for (var s = 0; s < _module.GetLength(0); s++)
            {
                if (_module[s, 0] != null)
                {
                    // The rectangle spans x from 0 to the module's own ModTiefe and ModHoehe
                    // centred on -Mod_Z, reduced by lowering at both ends.
                    var objekt = Polylinie.FügeEin(new List<Punkt>{
                                new Punkt(0, -_module[s, 0].Mod_Z + 0.5*_module[s, 0].ModHoehe-lowering, 0),
                                new Punkt(0, -_module[s, 0].Mod_Z - 0.5*_module[s, 0].ModHoehe+lowering, 0),
                                new Punkt(_module[s, 0].ModTiefe, -_module[s, 0].Mod_Z - 0.5*_module[s, 0].ModHoehe+lowering, 0),
                                new Punkt(_module[s, 0].ModTiefe, -_module[s, 0].Mod_Z + 0.5*_module[s, 0].ModHoehe-lowering, 0),
                                new Punkt(0, -_module[s, 0].Mod_Z + 0.5*_module[s, 0].ModHoehe-lowering, 0)
                                }, AktuellerLayer, Schwarz);


                    objListe.Add(Schraffur.FügeEin(objekt, AktuellerLayer, farbe));
                    objListe.Add(objekt);
                }
            }
        }
    }
}
