/*
 * Draws the front view of a girder connection as CAD entities: a plate with holes, the girder
 * cross-section, optional stiffener pieces, inserted module drawings, module labels and chains of
 * dimensions. The constructor divides some raw lengths by the length factor and precomputes the
 * dimension-line offsets and frame bounds. ZeichneCad then picks one drawing variant by window
 * name. Each variant passes one shared list to a series of Zeichne helpers, and each helper
 * appends the IDs of what it inserts. That list becomes a named block, which is inserted once at
 * the origin; the loose originals are deleted and the block reference is placed.
 */
using Cadida.CAD.EngineDWG.Elemente;
using Cadida.CAD.EngineDWG.Elemente.Eigenschaften;
using Ixlavio.Calculation.Isokorb.KST.GirderData;
using System;
using System.Collections.Generic;
using System.IO;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstCad
{
    /// <summary>
    /// Draws into the current layer through the drawing, block and entity helpers of CadAnsicht.
    /// All state is fixed in the constructor, so the same instance can redraw any variant.
    /// </summary>
    class CadFrontansichtt : CadAnsicht
    {
        private readonly string _profilForm;
        private readonly double _profilHöhe;
        private readonly double _profilBreite;
        private readonly double _profilStegDicke;
        private readonly double _profilFlanschDicke;
        private readonly double _profilRadius;
        private readonly double _uProfilAbstand;
        private readonly double _bpl;
        private readonly double _hpl;
        private readonly double _hb;
        private readonly double _ht;
        /// <summary>
        /// Hole coordinates per row, already divided by the length factor. Row n here belongs to
        /// row n of _zKoordinaten, and ZeichnePlatte and ZeichnePlattenBemaßung index both lists
        /// with the same pair.
        /// </summary>
        private readonly List<List<double>> _yKoordinaten = new List<List<double>>();
        private readonly List<List<double>> _zKoordinaten = new List<List<double>>();
        private readonly bool _aussteifungNotwendig;
        /// <summary>
        /// Connection width (anschlB divided by the length factor). ZeichnePlattenBemaßung compares
        /// it with the plate width, and ZeichneAussteifung uses it as the inner edge of the
        /// stiffener pieces.
        /// </summary>
        private readonly double _profilBreiteInklAussteifung;
        /// <summary>
        /// Extra width beyond _profilBreiteInklAussteifung that the stiffener pieces span, scaled
        /// like it.
        /// </summary>
        private readonly double _differenzFlanschBreite;
        /// <summary>
        /// Hole radius, half of the scaled hole diameter, used for both plate holes and load-case
        /// circles.
        /// </summary>
        private readonly double _radius;
        private readonly bool _anschlussStatus;
        /// <summary>
        /// Module grid indexed [row, position]; loops run rows 0 to 12 and positions 0 to 3 and
        /// skip null cells. Geometry, labels and dimensions come only from this grid.
        /// </summary>
        private readonly KstModulData[,] _module1;
        private readonly KstModulData[,] _module2;
        private readonly bool _ohneDämmMantel;
        /// <summary>
        /// Base spacing unit for dimensions. The dimension lines, the frame and the text offset of
        /// each dimension are multiples of it.
        /// </summary>
        private readonly double _maßlänge;
        /// <summary>
        /// X offsets of the three vertical dimension lines. Module dimensions use them at +x and
        /// plate dimensions use them at -x.
        /// </summary>
        private readonly double _vBemLinie1;
        private readonly double _vBemLinie2;
        private readonly double _vBemLinie3;
        private readonly double _hBemLinie1;
        private readonly double _hBemLinie2;
        private readonly double _hBemLinie3;
        /// <summary>
        /// Compared with 3 and 9 in ZeichneModulbemaßung to add a dimension from the flange mid
        /// line to the module in row 3 or row 9.
        /// </summary>
        private readonly int _maxNi;
        private readonly double _längenFaktor;
        /// <summary>
        /// Bounds of the frame drawn by ZeichneRahmen in the second printout.
        /// </summary>
        private readonly double _oben;
        private readonly double _unten;
        private readonly double _links;
        private readonly double _rechts;
        /// <summary>
        /// Every division below uses längenFaktor, so it must be non-zero. profilHöhe, bpl, hpl,
        /// hb, ht and the profile sizes are stored unscaled, while anschlB, deltaB, lochD and the
        /// coordinates are divided by längenFaktor.
        /// </summary>
        public CadFrontansichtt(bool anschlussStatus, string profilForm, double profilHöhe, double profilBreite, double profilStegDicke, double profilFlanschDicke, double profilRadius, double uProfilAbstand, double bpl, double hpl, double hb, double ht, List<List<double>> yKoord, List<List<double>> zKoord, bool aussteifungNotwendig, double lochD, double anschlB, double deltaB, KstModulData[,] module1, KstModulData[,] module2, bool ohneDämmMantel, int maxNi, double längenFaktor) : base(längenFaktor)
        {
            _anschlussStatus = anschlussStatus;
            _profilForm = profilForm;
            _profilHöhe = profilHöhe;
            _profilBreite = profilBreite;
            _profilStegDicke = profilStegDicke;
            _profilFlanschDicke = profilFlanschDicke;
            _profilRadius = profilRadius;
            _uProfilAbstand = uProfilAbstand;
            _bpl = bpl;
            _hpl = hpl;
            _hb = hb;
            _ht = ht;
            _aussteifungNotwendig = aussteifungNotwendig;
            _profilBreiteInklAussteifung = anschlB / längenFaktor;
            _module1 = module1;
            _module2 = module2;
            _ohneDämmMantel = ohneDämmMantel;
            _maxNi = maxNi;
            _längenFaktor = längenFaktor;
            _differenzFlanschBreite = deltaB / längenFaktor;
            // The hole diameter is only needed to derive _radius, so it stays a local.
            var lochDurchmesser = lochD / längenFaktor;
            _radius = lochDurchmesser * 0.5;
            // With a null yKoord, the lifted comparison with a null count is false, so the loop
            // does not run and both coordinate lists stay empty.
            for (var n = 0; n < yKoord?.Count; n++)
            {
                _yKoordinaten.Add(new List<double>());
                _zKoordinaten.Add(new List<double>());
                int m;
                // Every row takes the length of row 0, and zKoord is read with the same indices,
                // so zKoord must have at least that many rows and entries.
                for (m = 0; m < yKoord[0].Count; m++)
                {
                    _yKoordinaten[n].Add(yKoord[n][m] / längenFaktor);
                    _zKoordinaten[n].Add(zKoord[n][m] / längenFaktor);

                }
            }
            // Example: with längenFaktor 1, _maßlänge is 40; with 10 it is 4.
            _maßlänge = 40 / längenFaktor;
            var b = bpl / 2;
            // The frame top lies 5.5 units above the plate top, which leaves room for the three
            // horizontal dimension lines at 0.5, 2 and 3.5 units. The bottom is the plate bottom
            // edge.
            _oben = profilHöhe / 2 + _ht + _maßlänge * 5.5;
            _unten = profilHöhe / 2 + _ht - hpl;
            // Example: bpl 300 and _maßlänge 40 give b 150, so _links is -390 and _rechts is 270.
            _links = -b - _maßlänge * 6;
            _rechts = b + _maßlänge * 3;
            // With the same numbers, the lines are 170, 230 and 290. Plate dimensions at -290 stay
            // inside _links, and module dimensions at 170 and 230 stay inside _rechts.
            _vBemLinie1 = b + _maßlänge * 0.5;
            _vBemLinie2 = b + _maßlänge * 2;
            _vBemLinie3 = b + _maßlänge * 3.5;
            // Horizontal dimension lines above the plate top edge (profilHöhe / 2 + ht). With
            // profilHöhe 300, ht 0 and _maßlänge 40 they are at 170, 230 and 290.
            _hBemLinie1 = _profilHöhe / 2 + _ht + _maßlänge * 0.5;
            _hBemLinie2 = _profilHöhe / 2 + _ht + _maßlänge * 2;
            _hBemLinie3 = _profilHöhe / 2 + _ht + _maßlänge * 3.5;
        }

        /// <summary>
        /// Selects the variant by exact window name. Any other non-empty name draws the full GUI
        /// view.
        /// </summary>
        public override void ZeichneCad(string fenster)
        {
            // An empty name draws nothing, but the zoom below still runs.
            if (fenster != "")
            {
                if (fenster == "Ausdruck1")
                    ZeichneAusdruck1();
                else if (fenster == "Ausdruck")
                    ZeichneAusdruck2();
                else if (fenster == "ErgebnisLF1")
                    ZeichneLastfall(_module1);
                else if (fenster == "ErgebnisLF2")
                    ZeichneLastfall(_module2);
                else
                    ZeichneAlles();
            }
            Zeichnung.ZoomAlles();
        }

        #region Zeichne

        /// <summary>
        /// Full GUI view. Module drawings go in first and the stiffener pieces last, so later
        /// entities are added after earlier ones in the block list.
        /// </summary>
        private void ZeichneAlles()
        {
            var objListe = new List<ObjektID>();
            ZeichneModule(_ohneDämmMantel, objListe);
            ZeichneModulbemaßung(objListe);
            ZeichneModulNummerierungGui(objListe);
            ZeichnePlatte(objListe);
            ZeichnePlattenBemaßung(objListe);
            ZeichneTraegerQuerschnitt(objListe);
            ZeichneAussteifung(objListe);

            // The block definition copies the collected entities. The reference inserted at the
            // origin with scale 1 replaces them, so the originals are deleted afterwards.
            Block.ErzeugeBlockEintrag("anschluss", objListe, AktuellerLayer);
            var bezug = Block.FügeEin("anschluss", new Punkt(), new Punkt(1, 1, 1),
                AktuellerLayer, Schwarz);
            foreach (var item in objListe)
                Objekt.Lösche(item);
            // The insertion point is reset to the origin after the originals have been removed.
            Block.SetzeEinfügePunkt(bezug, new Punkt());
        }

        /// <summary>
        /// First printout variant without dimensions. When _anschlussStatus is false, the list
        /// stays empty and an empty block is still created and inserted.
        /// </summary>
        private void ZeichneAusdruck1()
        {
            var objListe = new List<ObjektID>();
            if (_anschlussStatus)
            {
                ZeichneTraegerQuerschnitt(objListe);
                ZeichnePlatte(objListe);
                ZeichneModule(_ohneDämmMantel, objListe);
                ZeichneModulNummerierungAusdruck(objListe);
                ZeichneAussteifung(objListe);
            }
            Block.ErzeugeBlockEintrag("ausdruck", objListe, AktuellerLayer);
            var bezug = Block.FügeEin("ausdruck", new Punkt(), new Punkt(1, 1, 1),
                AktuellerLayer, Schwarz);
            foreach (var item in objListe)
                Objekt.Lösche(item);
            // Shifts the block by half the plate width and height. Example: bpl 300 and hpl 400
            // move it by (150, 200).
            Block.Verschiebe(bezug, new Punkt(0.5 * _bpl, 0.5 * _hpl, 0));
        }

        /// <summary>
        /// Second printout variant with dimensions and frame, built in the same block steps as
        /// ZeichneAusdruck1.
        /// </summary>
        private void ZeichneAusdruck2()
        {
            var objListe = new List<ObjektID>();
            if (_anschlussStatus)
            {
                ZeichnePlatte(objListe);
                ZeichneTraegerQuerschnitt(objListe);
                ZeichneModule(_ohneDämmMantel, objListe);
                ZeichneModulbemaßung(objListe);
                ZeichneModulNummerierungAusdruck(objListe);
                ZeichnePlattenBemaßung(objListe);
                ZeichneAussteifung(objListe);
                ZeichneRahmen(objListe);
            }
            Block.ErzeugeBlockEintrag("ausdruck", objListe, AktuellerLayer);
            var bezug = Block.FügeEin("ausdruck", new Punkt(), new Punkt(1, 1, 1),
                AktuellerLayer, Schwarz);
            foreach (var item in objListe)
                Objekt.Lösche(item);
            // Example: _vBemLinie3 290, profilHöhe 300, hb 50 move the block by (348, 205).
            Block.Verschiebe(bezug, new Punkt(1.2 * _vBemLinie3, 0.5 * _profilHöhe + _hb + 5, 0));
        }

        /// <summary>
        /// Load-case view: the normal geometry, plus coloured pass/fail markers taken from
        /// moduleLf, which is either module grid.
        /// </summary>
        private void ZeichneLastfall(KstModulData[,] moduleLf)
        {
            var objListe = new List<ObjektID>();
            ZeichneModulbemaßung(objListe);
            ZeichnePlatte(objListe);
            ZeichnePlattenBemaßung(objListe);
            ZeichneTraegerQuerschnitt(objListe);
            ZeichneAussteifung(objListe);

            // rot and grün are the failure and pass hatch colours used below.
            var rot = new Farbe(1);
            var grün = new Farbe(92);
            // The module drawings always come from _module1; only the marker colours read
            // moduleLf.
            ZeichneModule(_ohneDämmMantel, objListe);
            for (var i = 0; i < 13; i++)
            {
                for (var n = 0; n < 4; n++)
                {
                    if (moduleLf[i, n] == null)
                        continue;
                    #region Zeichne links

                    // Left marker, offset half of ModAbstandGew toward +y from the module centre.
                    // The z value is negated, as in all module placements.
                    var mod_l = Kreis.FügeEin(new Punkt(moduleLf[i, n].Mod_Y + moduleLf[i, n].ModAbstandGew * 0.5, -moduleLf[i, n].Mod_Z, 0), _radius, AktuellerLayer, Schwarz);
                    // A left marker is rot when either the left check or the shared mzRd check
                    // fails, and grün otherwise.
                    if ((moduleLf[i, n].NachweisGSlinks_OK == false) || (moduleLf[i, n].NachweisGSmzRd_OK == false))
                    {
                        objListe.Add(Schraffur.FügeEin(mod_l, AktuellerLayer, rot));

                    }
                    else
                    {
                        objListe.Add(Schraffur.FügeEin(mod_l, AktuellerLayer, grün));

                    }
                    // Only the hatch goes into the block list; the boundary circle is deleted once
                    // the hatch exists.
                    Objekt.Lösche(mod_l);
                    #endregion

                    #region Zeichne rechts

                    // The right marker mirrors the left one at -ModAbstandGew / 2 and uses the
                    // right check together with the shared mzRd check.
                    var mod_r = Kreis.FügeEin(new Punkt(moduleLf[i, n].Mod_Y - moduleLf[i, n].ModAbstandGew * 0.5, -moduleLf[i, n].Mod_Z, 0), _radius, AktuellerLayer, Schwarz);
                    if ((moduleLf[i, n].NachweisGSrechts_OK == false) || (moduleLf[i, n].NachweisGSmzRd_OK == false))
                    {
                        objListe.Add(Schraffur.FügeEin(mod_r, AktuellerLayer, rot));

                    }
                    else
                    {
                        objListe.Add(Schraffur.FügeEin(mod_r, AktuellerLayer, grün));
                    }

                    Objekt.Lösche(mod_r);

                    #endregion

                    #region QKB ZS

                    // Only modules of type "Q" get the square marker. The continue is safe here
                    // because it is the last step of the loop body.
                    if (moduleLf[i, n].ModType != "Q")
                        continue;
                    // Closed square of side 50 / _längenFaktor centred on the module. With
                    // längenFaktor 1, the corners lie ±25 from (Mod_Y, -Mod_Z).
                    var vertices = new List<Punkt>
                    {
                        new Punkt(moduleLf[i, n].Mod_Y + 25 / _längenFaktor, -moduleLf[i, n].Mod_Z + 25 / _längenFaktor, 0),
                        new Punkt(moduleLf[i, n].Mod_Y - 25 / _längenFaktor, -moduleLf[i, n].Mod_Z + 25 / _längenFaktor, 0),
                        new Punkt(moduleLf[i, n].Mod_Y - 25 / _längenFaktor, -moduleLf[i, n].Mod_Z - 25 / _längenFaktor, 0),
                        new Punkt(moduleLf[i, n].Mod_Y + 25 / _längenFaktor, -moduleLf[i, n].Mod_Z - 25 / _längenFaktor, 0),
                        new Punkt(moduleLf[i, n].Mod_Y + 25 / _längenFaktor, -moduleLf[i, n].Mod_Z + 25 / _längenFaktor, 0)
                    };
                    var m = Polylinie.FügeEin(vertices, AktuellerLayer, Schwarz);
                    // The square is rot when either the vRd or the vyRd check fails.
                    if ((moduleLf[i, n].NachweisMod_vRd_OK == false) || (moduleLf[i, n].NachweisMod_vyRd_OK == false))
                    {
                        objListe.Add(Schraffur.FügeEin(m, AktuellerLayer, rot));
                    }
                    else
                    {
                        objListe.Add(Schraffur.FügeEin(m, AktuellerLayer, grün));
                    }

                    Objekt.Lösche(m);

                    #endregion
                }
            }

            Block.ErzeugeBlockEintrag("anschluss", objListe, AktuellerLayer);
            var bezug = Block.FügeEin("anschluss", new Punkt(), new Punkt(1, 1, 1),
                AktuellerLayer, Schwarz);
            foreach (var item in objListe)
                Objekt.Lösche(item);
            // Unlike ZeichneAlles, the insertion point is set to (80, 0, 0).
            Block.SetzeEinfügePunkt(bezug, new Punkt(80, 0, 0));

            // Zooms here as well; ZeichneCad zooms again after this returns.
            Zeichnung.ZoomAlles();
        }

        /// <summary>
        /// Vertical module dimensions on the right, using column 0 of _module1 only. Rows 2 to 6
        /// are measured from the profile top edge (+profilHöhe / 2). Rows 7 to 10 are measured from
        /// the bottom edge (-profilHöhe / 2). Rows 4 and 5 chain from the row above them, and rows
        /// 7 and 8 chain from the row below them.
        /// </summary>
        private void ZeichneModulbemaßung(List<ObjektID> objListe)
        {
            // The default point is never used: every branch assigns p1 before drawing.
            var p1 = new Punkt();
            Punkt p2;

            if (_module1[2, 0] != null)
            {
                p1 = new Punkt(_vBemLinie1, _profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, -(_module1[2, 0].Mod_Z), 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
            }

            if (_module1[3, 0] != null)
            {
                p1 = new Punkt(_vBemLinie1, _profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, -(_module1[3, 0].Mod_Z), 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
                if (_maxNi == 3)
                {
                    // Second line: from the top flange mid line, rounded to a whole number, to row
                    // 3. Example: profilHöhe 300, flange 10.7 gives 150 - 5.35 = 144.65, which
                    // becomes 145. A value of 144.5 rounds away from zero to 145.
                    p1 = new Punkt(_vBemLinie2,
                        Convert.ToInt32(Math.Round(_profilHöhe / 2.0 - _profilFlanschDicke / 2.0,
                            MidpointRounding.AwayFromZero)), 0);
                    p2 = new Punkt(_vBemLinie2, -(_module1[3, 0].Mod_Z), 0);
                    objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
                }
            }

            if (_module1[4, 0] != null)
            {
                // The dimension starts at row 3 when that row exists, and at the profile top edge
                // otherwise.
                if (_module1[3, 0] != null)
                    p1 = new Punkt(_vBemLinie1, -_module1[3, 0].Mod_Z, 0);
                if (_module1[3, 0] == null)
                    p1 = new Punkt(_vBemLinie1, _profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, (_module1[4, 0].Mod_Z) * -1, 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
            }

            if (_module1[5, 0] != null)
            {
                if (_module1[4, 0] != null)
                    p1 = new Punkt(_vBemLinie1, -_module1[4, 0].Mod_Z, 0);
                if (_module1[4, 0] == null)
                    p1 = new Punkt(_vBemLinie1, _profilHöhe / 2.0, 0);

                p2 = new Punkt(_vBemLinie1, -(_module1[5, 0].Mod_Z), 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
            }

            if (_module1[6, 0] != null)
            {
                p1 = new Punkt(_vBemLinie1, _profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, -(_module1[6, 0].Mod_Z), 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
            }

            // Lower rows chain upward: row 7 is measured from row 8 when present, and from the
            // bottom edge otherwise.
            if (_module1[7, 0] != null)
            {
                if (_module1[8, 0] != null)
                    p1 = new Punkt(_vBemLinie1, -_module1[8, 0].Mod_Z, 0);
                if (_module1[8, 0] == null)
                    p1 = new Punkt(_vBemLinie1, -_profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, -_module1[7, 0].Mod_Z, 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
            }

            if (_module1[8, 0] != null)
            {
                if (_module1[9, 0] != null)
                    p1 = new Punkt(_vBemLinie1, -_module1[9, 0].Mod_Z, 0);
                if (_module1[9, 0] == null)
                    p1 = new Punkt(_vBemLinie1, -_profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, -_module1[8, 0].Mod_Z, 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
            }

            if (_module1[9, 0] != null)
            {
                p1 = new Punkt(_vBemLinie1, -_profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, -(_module1[9, 0].Mod_Z), 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
                if (_maxNi == 9)
                {
                    // Mirror of the row 3 case for the bottom flange. The rounded value is
                    // negated, so -144.65 becomes -145.
                    p1 = new Punkt(_vBemLinie2,
                        -Convert.ToInt32(Math.Round(_profilHöhe / 2.0 - _profilFlanschDicke / 2.0,
                            MidpointRounding.AwayFromZero)), 0);
                    p2 = new Punkt(_vBemLinie2, -(_module1[9, 0].Mod_Z), 0);
                    objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
                }
            }

            if (_module1[10, 0] != null)
            {
                p1 = new Punkt(_vBemLinie1, -_profilHöhe / 2.0, 0);
                p2 = new Punkt(_vBemLinie1, -(_module1[10, 0].Mod_Z), 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
            }
        }

        /// <summary>
        /// Closed rectangle over the precomputed frame bounds, used only by the second printout.
        /// </summary>
        private void ZeichneRahmen(List<ObjektID> objListe)
        {
            var rechteckVertices = new List<Punkt>{
                            new Punkt(_links, _unten, 0),
                            new Punkt(_rechts, _unten, 0),
                            new Punkt(_rechts, _oben, 0),
                            new Punkt(_links, _oben, 0),
                            new Punkt(_links, _unten, 0)}; ;
            var rechteckPolylinie = Polylinie.FügeEin(rechteckVertices, AktuellerLayer, Weiß);
            objListe.Add(rechteckPolylinie);
        }

        /// <summary>
        /// The plate outline runs from its top edge at profilHöhe / 2 + ht down by hpl, centred on
        /// x = 0. The holes are added only when _anschlussStatus is true.
        /// </summary>
        private void ZeichnePlatte(List<ObjektID> objListe)
        {
            var rechteckVertices = new List<Punkt>{
                            new Punkt(-_bpl / 2.0, _profilHöhe / 2.0 + _ht, 0),
                            new Punkt(-_bpl / 2.0, _profilHöhe / 2.0 + _ht - _hpl, 0),
                            new Punkt(_bpl / 2.0, _profilHöhe / 2.0 + _ht - _hpl, 0),
                            new Punkt(_bpl / 2.0, _profilHöhe / 2.0 + _ht, 0),
                            new Punkt(-_bpl / 2.0, _profilHöhe / 2.0 + _ht, 0)}; ;
            var rechteckPolylinie = Polylinie.FügeEin(rechteckVertices, AktuellerLayer, Schwarz);
            objListe.Add(rechteckPolylinie);

            if (_anschlussStatus == false)
                return;

            for (var n = 0; n < _yKoordinaten.Count; n++)
            {
                // The inner bound is the length of row 0, matching how the constructor filled each
                // row.
                for (var m = 0; m < _yKoordinaten[0].Count; m++)
                {
                    #region Module

                    // Both coordinates are negated for the holes, whereas ZeichneModule places
                    // modules at (+Mod_Y, -Mod_Z).
                    var loch = Kreis.FügeEin(new Punkt(-_yKoordinaten[n][m], -_zKoordinaten[n][m], 0), _radius, AktuellerLayer, Schwarz);
                    objListe.Add(loch);

                    #endregion
                }
            }
        }

        /// <summary>
        /// Draws the girder section centred on the origin and hatches it. The shape is chosen by
        /// substring checks on _profilForm.
        /// </summary>
        private void ZeichneTraegerQuerschnitt(List<ObjektID> objListe)
        {
            ObjektID linieInKst, schraffur, loch;
            // Light grey for the material hatch and near-white for the hollow interior of tube and
            // round sections.
            var farbe = new Farbe(194, 194, 194) { A = 255 };
            var farbe2 = new Farbe(255, 255, 254) { A = 255 };
            var vertices = new List<Punkt>();
            var girderData = new GirderData.GirderData();

            // The four shape checks are separate ifs, not else-ifs, so a form string containing
            // several markers draws several shapes. The vertices list is shared between them.
            if (_profilForm.Contains("I"))
            {
                // The girder helper takes floats, so every dimension is narrowed from double
                // before the outline points are built.
                girderData.MakeGirderPointsTt((float)_profilHöhe, (float)_profilBreite, (float)_profilFlanschDicke,
                    (float)_profilStegDicke, (float)_profilRadius);
                foreach (var item in girderData.GirderPoly1)
                    vertices.Add(new Punkt(item.X, item.Y, 0));
                // The second half-outline is mirrored in x and appended to the first, giving one
                // closed outline for the whole section.
                foreach (var item in girderData.GirderPoly2)
                    vertices.Add(new Punkt(item.X * -1, item.Y, 0));
                linieInKst = Polylinie.FügeEin(vertices, AktuellerLayer, Schwarz);
                loch = Schraffur.FügeEin(linieInKst, AktuellerLayer, farbe);
                objListe.Add(linieInKst);
                objListe.Add(loch);
            }

            // A form containing "][" gives two separate outlines, each drawn and hatched on its
            // own. The gap between them is set by _uProfilAbstand.
            if (_profilForm.Contains("]["))
            {
                girderData.MakeGirderPointsUu((float)_profilHöhe, (float)_profilBreite, (float)_profilFlanschDicke,
                    (float)_profilStegDicke, (float)_profilRadius, (float)_uProfilAbstand);
                foreach (var item in girderData.GirderPoly1)
                    vertices.Add(new Punkt(item.X, item.Y, 0));
                linieInKst = Polylinie.FügeEin(vertices, AktuellerLayer, Schwarz);
                loch = Schraffur.FügeEin(linieInKst, AktuellerLayer, farbe);
                objListe.Add(linieInKst);
                objListe.Add(loch);

                // The list is replaced so that the second outline does not include the first
                // outline's points.
                vertices = new List<Punkt>();
                foreach (var item in girderData.GirderPoly2)
                    vertices.Add(new Punkt(item.X, item.Y, 0));
                linieInKst = Polylinie.FügeEin(vertices, AktuellerLayer, Schwarz);
                loch = Schraffur.FügeEin(linieInKst, AktuellerLayer, farbe);
                objListe.Add(linieInKst);
                objListe.Add(loch);
            }

            // Rectangular tube: GirderPoly2 is drawn as the outer outline and hatched grey.
            // GirderPoly1 is then drawn as the inner outline and hatched near-white on top, so
            // only the wall appears grey.
            if (_profilForm.Contains("[]"))
            {
                ObjektID profilUmriss, profilAussparung;
                girderData.MakeGirderPointsRecTube((float)_profilHöhe, (float)_profilBreite, (float)_profilFlanschDicke,
                    (float)_profilRadius);
                foreach (var item in girderData.GirderPoly2)
                    vertices.Add(new Punkt(item.X, item.Y, 0));
                {
                    profilUmriss = Polylinie.FügeEin(vertices, AktuellerLayer, Schwarz);
                    loch = Schraffur.FügeEin(profilUmriss, AktuellerLayer, farbe);
                    objListe.Add(profilUmriss);
                    objListe.Add(loch);

                    vertices = new List<Punkt>();
                    foreach (var item in girderData.GirderPoly1)
                        vertices.Add(new Punkt(item.X, item.Y, 0));
                    {
                        profilAussparung = Polylinie.FügeEin(vertices, AktuellerLayer, Schwarz);
                        schraffur = Schraffur.FügeEin(profilAussparung, AktuellerLayer, farbe2);
                        objListe.Add(profilAussparung);
                        objListe.Add(schraffur);
                    }
                }
            }

            // Round section: outer radius profilHöhe / 2 and inner radius reduced by
            // _profilFlanschDicke, which serves as the wall thickness. Both circles are kept and
            // hatched like the tube.
            if (_profilForm.Contains("O"))
            {
                var p1 = new Punkt(0, 0, 0);
                var p2 = Kreis.FügeEin(p1, _profilHöhe / 2.0, AktuellerLayer, Schwarz);
                var p3 = Kreis.FügeEin(p1, _profilHöhe / 2.0 - _profilFlanschDicke, AktuellerLayer, Schwarz);
                loch = Schraffur.FügeEin(p2, AktuellerLayer, farbe);
                schraffur = Schraffur.FügeEin(p3, AktuellerLayer, farbe2);
                objListe.Add(p2);
                objListe.Add(p3);
                objListe.Add(loch);
                objListe.Add(schraffur);
            }
        }

        /// <summary>
        /// Plate dimensions on the left side, where the lines sit at negative x with negative text
        /// offsets, plus width dimensions above the plate.
        /// </summary>
        private void ZeichnePlattenBemaßung(List<ObjektID> objListe)
        {
            #region Vertikal

            // The overall height runs from the plate top edge to -profilHöhe / 2 - hb.
            objListe.Add(Bemaßung.FügeEin(new Punkt(-_vBemLinie3, _profilHöhe / 2 + _ht, 0),
                new Punkt(-_vBemLinie3, -_profilHöhe / 2 - _hb, 0), -_maßlänge, AktuellerLayer, Schwarz));
            // The ht part is drawn only when ht differs from zero by more than 0.001.
            if (Math.Abs(_ht) > 0.001)
                objListe.Add(Bemaßung.FügeEin(new Punkt(-_vBemLinie2, _profilHöhe / 2 + _ht, 0),
                    new Punkt(-_vBemLinie2, _profilHöhe / 2, 0), -_maßlänge, AktuellerLayer, Schwarz));
            objListe.Add(Bemaßung.FügeEin(new Punkt(-_vBemLinie2, _profilHöhe / 2, 0),
                new Punkt(-_vBemLinie2, -_profilHöhe / 2, 0), -_maßlänge, AktuellerLayer, Schwarz));
            // The part below the profile is drawn only when hpl exceeds profilHöhe + ht by more
            // than the same tolerance.
            if (Math.Abs(_hpl - _profilHöhe - _ht) > 0.001)
                objListe.Add(Bemaßung.FügeEin(new Punkt(-_vBemLinie2, -_profilHöhe / 2, 0),
                    new Punkt(-_vBemLinie2, _profilHöhe / 2 + _ht - _hpl, 0), -_maßlänge, AktuellerLayer, Schwarz));
            // Chains from the plate top through the first z value of each hole row to the lower
            // end. With no rows, a single dimension spans the whole height.
            Punkt p1 = new Punkt(-_vBemLinie1, _profilHöhe / 2 + _ht, 0), p2;
            foreach (var item in _zKoordinaten)
            {
                p2 = new Punkt(-_vBemLinie1, -item[0], 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, -_maßlänge, AktuellerLayer, Schwarz));
                p1 = p2;
            }
            objListe.Add(Bemaßung.FügeEin(p1, new Punkt(-_vBemLinie1, -_profilHöhe / 2 - _hb, 0), -_maßlänge,
                AktuellerLayer, Schwarz));

            #endregion

            #region Horizontal

            p1 = new Punkt(-_bpl / 2.0, _hBemLinie3, 0);
            p2 = new Punkt(_bpl / 2.0, _hBemLinie3, 0);
            objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));

            // Splits the width into three parts when the connection width differs from the plate
            // width, and draws nothing on this line when they are equal. Example: bpl 300,
            // connection width 200 gives -150..-100, -100..100 and 100..150.
            if (_profilBreiteInklAussteifung < _bpl)
            {
                objListe.Add(Bemaßung.FügeEin(new Punkt(-_bpl / 2.0, _hBemLinie2, 0),
                    new Punkt(-_profilBreiteInklAussteifung / 2.0, _hBemLinie2, 0), _maßlänge, AktuellerLayer, Schwarz));
                objListe.Add(Bemaßung.FügeEin(new Punkt(-_profilBreiteInklAussteifung / 2.0, _hBemLinie2, 0),
                    new Punkt(_profilBreiteInklAussteifung / 2.0, _hBemLinie2, 0), _maßlänge, AktuellerLayer, Schwarz));
                objListe.Add(Bemaßung.FügeEin(new Punkt(_profilBreiteInklAussteifung / 2.0, _hBemLinie2, 0),
                    new Punkt(_bpl / 2.0, _hBemLinie2, 0), _maßlänge, AktuellerLayer, Schwarz));
            }
            else if (_profilBreiteInklAussteifung > _bpl)
            {
                objListe.Add(Bemaßung.FügeEin(new Punkt(-_profilBreiteInklAussteifung / 2.0, _hBemLinie2, 0),
                    new Punkt(-_bpl / 2.0, _hBemLinie2, 0), _maßlänge, AktuellerLayer, Schwarz));
                objListe.Add(Bemaßung.FügeEin(new Punkt(-_bpl / 2.0, _hBemLinie2, 0),
                    new Punkt(_bpl / 2.0, _hBemLinie2, 0), _maßlänge, AktuellerLayer, Schwarz));
                objListe.Add(Bemaßung.FügeEin(new Punkt(_bpl / 2.0, _hBemLinie2, 0),
                    new Punkt(_profilBreiteInklAussteifung / 2.0, _hBemLinie2, 0), _maßlänge, AktuellerLayer, Schwarz));
            }

            // With no hole rows there is no horizontal hole chain.
            if (_yKoordinaten.Count == 0)
                return;
            p1 = new Punkt(-_bpl / 2.0, _hBemLinie1, 0);
            // Chains across the negated y values of row 0 and closes at the right plate edge.
            // Steps follow list order, not sorted positions.
            for (var n = 0; n < _yKoordinaten[0].Count; n++)
            {
                p2 = new Punkt(-_yKoordinaten[0][n], _hBemLinie1, 0);
                objListe.Add(Bemaßung.FügeEin(p1, p2, _maßlänge, AktuellerLayer, Schwarz));
                p1 = p2;
            }
            objListe.Add(Bemaßung.FügeEin(p1, new Punkt(_bpl / 2.0, _hBemLinie1, 0), _maßlänge, AktuellerLayer, Schwarz));

            #endregion
        }

        /// <summary>
        /// Adds four hatched rectangles, one at each flange corner. Each spans x from
        /// ±_profilBreiteInklAussteifung / 2 outward to ±(_profilBreiteInklAussteifung +
        /// _differenzFlanschBreite) / 2 and is as tall as the flange thickness.
        /// </summary>
        private void ZeichneAussteifung(List<ObjektID> objListe)
        {
            if (_aussteifungNotwendig)
            {
                // Example: width 200, difference 40, profilHöhe 300, flange 10 gives the top-left
                // piece x -120..-100 and y 140..150.
                var p1 = new List<Punkt>{
                            new Punkt(-(_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,_profilHöhe*0.5,0),
                            new Punkt(-(_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,_profilHöhe*0.5-_profilFlanschDicke,0),
                            new Punkt(-_profilBreiteInklAussteifung*.5,_profilHöhe*0.5-_profilFlanschDicke,0),
                            new Punkt(-_profilBreiteInklAussteifung*.5,_profilHöhe*0.5,0),
                            new Punkt(-(_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,_profilHöhe*0.5,0)
                        };
                var p2 = new List<Punkt>{
                            new Punkt(-(_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,-_profilHöhe*0.5,0),
                            new Punkt(-(_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,-_profilHöhe*0.5+_profilFlanschDicke,0),
                            new Punkt(-_profilBreiteInklAussteifung*.5,-_profilHöhe*0.5+_profilFlanschDicke,0),
                            new Punkt(-_profilBreiteInklAussteifung*.5,-_profilHöhe*0.5,0),
                            new Punkt(-(_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,-_profilHöhe*0.5,0)
                        };
                var p3 = new List<Punkt>{
                            new Punkt((_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,-_profilHöhe*0.5,0),
                            new Punkt((_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,-_profilHöhe*0.5+_profilFlanschDicke,0),
                            new Punkt(_profilBreiteInklAussteifung*.5,-_profilHöhe*0.5+_profilFlanschDicke,0),
                            new Punkt(_profilBreiteInklAussteifung*.5,-_profilHöhe*0.5,0),
                            new Punkt((_profilBreiteInklAussteifung + _differenzFlanschBreite)*.5,-_profilHöhe*0.5,0)
                        };
                var p4 = new List<Punkt>();
                p4.Add(new Punkt((_profilBreiteInklAussteifung + _differenzFlanschBreite) * .5,
                    _profilHöhe * 0.5, 0));
                p4.Add(new Punkt((_profilBreiteInklAussteifung + _differenzFlanschBreite) * .5,
                    _profilHöhe * 0.5 - _profilFlanschDicke, 0));
                p4.Add(new Punkt(_profilBreiteInklAussteifung * .5, _profilHöhe * 0.5 - _profilFlanschDicke, 0));
                p4.Add(new Punkt(_profilBreiteInklAussteifung * .5, _profilHöhe * 0.5, 0));
                p4.Add(new Punkt((_profilBreiteInklAussteifung + _differenzFlanschBreite) * .5,
                    _profilHöhe * 0.5, 0));

                var p1K = Polylinie.FügeEin(p1, AktuellerLayer, Schwarz);
                var p2K = Polylinie.FügeEin(p2, AktuellerLayer, Schwarz);
                var p3K = Polylinie.FügeEin(p3, AktuellerLayer, Schwarz);
                var p4K = Polylinie.FügeEin(p4, AktuellerLayer, Schwarz);
                objListe.Add(p1K);
                objListe.Add(p2K);
                objListe.Add(p3K);
                objListe.Add(p4K);
                objListe.Add(Schraffur.FügeEin(p1K, AktuellerLayer, SchöckBlau));
                objListe.Add(Schraffur.FügeEin(p2K, AktuellerLayer, SchöckBlau));
                objListe.Add(Schraffur.FügeEin(p3K, AktuellerLayer, SchöckBlau));
                objListe.Add(Schraffur.FügeEin(p4K, AktuellerLayer, SchöckBlau));
            }
        }

        /// <summary>
        /// Inserts one external drawing per module at (Mod_Y, -Mod_Z). The ohneDaem flag selects
        /// the file variant with the _OHNEDAEM suffix.
        /// </summary>
        private void ZeichneModule(bool ohneDaem, List<ObjektID> objListe)
        {
            for (var i = 0; i < 13; i++)
            {
                for (var n = 0; n < 4; n++)
                {
                    if (_module1[i, n] == null)
                        continue;
                    // The file name is built from a fixed folder, the module drawing name, the
                    // diameter and the suffixes, for example folder + name + diameter +
                    // "_FRONT.dwg".
                    var zeichPfad = "C:\\ProgramData\\Schöck\\Isokorb KST\\Zeichnungen\\Produkte\\" +
                                    _module1[i, n].ModZeichnungsName +
                                    _module1[i, n].ModDurchmesserGew;
                    if (ohneDaem)
                        zeichPfad += "_OHNEDAEM";
                    zeichPfad += "_FRONT.dwg";
                    // A missing file silently skips that module, with no entity and no error.
                    if (File.Exists(zeichPfad))
                    {
                        var einfPfad = new Punkt(_module1[i, n].Mod_Y, -_module1[i, n].Mod_Z, 0);
                        // The block name is a number from 0 to 99999 taken from a new Random on
                        // each insertion.
                        var rand = new Random();
                        var randInt = rand.Next(0, 100000);
                        // The scale 1 / längenFaktor applies the same scaling to the drawing that
                        // the constructor applies to its lengths.
                        var modul = Block.FügeEin(randInt.ToString(), einfPfad,
                            new Punkt(1.0 / _längenFaktor, 1.0 / _längenFaktor,
                                1.0 / _längenFaktor), zeichPfad, AktuellerLayer, Schwarz);
                        objListe.Add(modul);
                    }
                }
            }
        }

        /// <summary>
        /// Places each module's ModId as text for the printouts. The text height and offsets are
        /// given in unscaled units and divided by the length factor.
        /// </summary>
        private void ZeichneModulNummerierungAusdruck(List<ObjektID> objListe)
        {
            for (var i = 0; i < 13; i++)
            {
                for (var n = 0; n < 4; n++)
                {
                    if (_module1[i, n] == null)
                        continue;
                    var texthoehe = 20.0;
                    var vorschub_y = 10.0;
                    var vorschub_x = 25.0;

                    // The start point uses -Mod_Y while the location point uses +Mod_Y. Both z
                    // values are offset downward by 10 / längenFaktor for the start point only.
                    var pktStart = new Punkt(-_module1[i, n].Mod_Y - vorschub_x / _längenFaktor,
                        -_module1[i, n].Mod_Z - vorschub_y / _längenFaktor, 0);
                    var pktLocation = new Punkt(_module1[i, n].Mod_Y, -_module1[i, n].Mod_Z, 0);
                    objListe.Add(Text.FügeEin(_module1[i, n].ModId, pktStart, pktLocation,
                        texthoehe / _längenFaktor, AktuellerLayer, Schwarz));
                }
            }
        }
        /// <summary>
        /// Same labelling as ZeichneModulNummerierungAusdruck, except the x offset is 18 instead of
        /// 25 units.
        /// </summary>
        private void ZeichneModulNummerierungGui(List<ObjektID> objListe)
        {
            for (var i = 0; i < 13; i++)
            {
                for (var n = 0; n < 4; n++)
                {
                    if (_module1[i, n] == null)
                        continue;
                    double fs = 20;
                    double vorschYOben = 10;
                    double xVorschub = 18;

                    var pktStart = new Punkt(-_module1[i, n].Mod_Y - xVorschub / _längenFaktor,
                        -_module1[i, n].Mod_Z - vorschYOben / _längenFaktor, 0);
                    var pktLocation = new Punkt(_module1[i, n].Mod_Y, -_module1[i, n].Mod_Z, 0);
                    objListe.Add(Text.FügeEin(_module1[i, n].ModId, pktStart, pktLocation, fs / _längenFaktor,
                        AktuellerLayer, Schwarz));
                }
            }
        }

        #endregion
    }
}
