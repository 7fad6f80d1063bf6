/*
 * Draws the six force and moment components of two load cases as labelled arrows in the current
 * CAD layer, then zooms so everything is visible. ZeichneEinwirkung lays out each case around a
 * base point and inserts a symbol drawing there when its file exists. It calls the horizontal,
 * vertical and diagonal arrow methods in an order where later arrows are placed from the point an
 * earlier call returned. The arrow methods use the layer and colour fields set at the start of
 * ZeichneEinwirkung, so that method has to run first. Arrow length comes from Skalierfaktor, and
 * the printed label is the magnitude, with the sign shown by the arrow's direction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Cadida.CAD.EngineDWG.Elemente;
using Cadida.CAD.EngineDWG.Elemente.Eigenschaften;
using Cadida.CAD.EngineDWG.Layerly;
using Cad = Cadida.CAD.EngineDWG.Layerly.Layer;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstCad
{
    public class KstCad
    {
        /// <summary>
        /// Both fields are set at the start of ZeichneEinwirkung and passed to every entity the
        /// arrow methods insert.
        /// </summary>
        private ObjektID _aktuellerLayer;
        private Farbe _farbe;

        /// <summary>
        /// Zeichnet die Kräfte in die entsprechenden Koordinatensysteme.
        /// </summary>
        /// <param name="nxLf1"></param>
        /// <param name="myLf1"></param>
        /// <param name="vzLf1"></param>
        /// <param name="mzLf1"></param>
        /// <param name="vyLf1"></param>
        /// <param name="mxLf1"></param>
        /// <param name="nxLf2"></param>
        /// <param name="myLf2"></param>
        /// <param name="vzLf2"></param>
        /// <param name="mzLf2"></param>
        /// <param name="vyLf2"></param>
        /// <param name="mxLf2"></param>
        /// <param name="forceFactor"></param>
        public void ZeichneEinwirkung(double nxLf1, double myLf1, double vzLf1, double mzLf1, double vyLf1, double mxLf1,
            double nxLf2, double myLf2, double vzLf2, double mzLf2, double vyLf2, double mxLf2, double forceFactor)
        {
            _aktuellerLayer = Cad.GibAktuellen();
            Cad.IstGesperrt(_aktuellerLayer);
            // Entities take their colour from the layer rather than from a fixed value.
            _farbe = new Farbe(Farbe.Farbtyp.Nach_Layer);

            double xPos = 0;
            double yPos = 0;

            var basis = new Punkt(xPos, yPos);
            const string einwirkungsPunkt = @"C:\ProgramData\Schöck\Isokorb KST\Zeichnungen\Produkte\Einwirkung.dwg";
            // The symbol is optional; the arrows are drawn at the same positions whether or not it
            // is inserted.
            if (File.Exists(einwirkungsPunkt))
                Block.FügeEin("NeuerBlock", basis, new Punkt(1.0, 1.0, 1.0), einwirkungsPunkt, _aktuellerLayer, _farbe);

            //start the layout of the vectors accordings to the origin of the carbex module and isokorb
            var pLf1MX = new Punkt(xPos - 200, yPos + 300);
            // The returned point is the far end of the mx arrow, or the start point itself when mx
            // is below 0.001 in magnitude, so nx can be placed beyond it.
            var pLf1MXs = ZeichneKraftHorizontal("mx", mxLf1, pLf1MX);

            // nx starts 50 units left of the leftmost x of mx. For mx = 100 the arrow is 300 long
            // and ends at x = -500, so nx starts at x = -550. With mx zero, nx starts at x = -250.
            var pLf1NX = new Punkt((-50) - Math.Abs(Math.Min(pLf1MX.X, pLf1MXs.X)), pLf1MXs.Y);
            ZeichneKraftHorizontal("nx", nxLf1, pLf1NX);

            var pLf1MZ = new Punkt(xPos, yPos + 100);
            var pLf1MZs = ZeichneKraftVertikal("mz", mzLf1, pLf1MZ);

            // vz starts 50 units below the lower of the mz start and returned point. An mz of 100
            // ends at y = -200, so vz starts at y = -250; with mz zero it starts at y = -150.
            var pLf1VZ = new Punkt(xPos, (-50) - Math.Abs(Math.Min(pLf1MZ.Y, pLf1MZs.Y)));
            pLf1MZs = ZeichneKraftVertikal("vz", vzLf1, pLf1VZ);

            // The smaller y of the vz start and its returned point, used as the floor from which
            // the second case is offset.
            double maxY1 = Math.Min(pLf1VZ.Y, pLf1MZs.Y);


            var pLf1MY = new Punkt(xPos - 200, yPos + 400);
            var pLf1MYs = ZeichneKraftSchräg("my", myLf1, pLf1MY);

            // vy is placed 50 units left of and 50 above the extent of the my arrow.
            var pLf1VY = new Punkt(Math.Min(pLf1MY.X, pLf1MYs.X) - 50, Math.Max(pLf1MY.Y, pLf1MYs.Y) + 50);
            ZeichneKraftSchräg("vy", vyLf1, pLf1VY);

            //calculation of the origin of the second load combination for my and vy, 20 and 100 are hard coded variables 
            //to avoid division by zero and prevent a too high value caused by a very low one
            double gapLf = maxY1 - 300 - 550 * (((Math.Abs(myLf2) + 20) / (Math.Abs(myLf2) + 100)) +
                                                ((Math.Abs(vyLf2) + 20) / (Math.Abs(vyLf2) + 100)));

            // The second case starts below the first, whether or not the symbol file exists.
            basis = new Punkt(xPos, gapLf);
            if (File.Exists(einwirkungsPunkt))
            {
                Block.FügeEin("NeuerBlock", basis, new Punkt(1.0, 1.0, 1.0), einwirkungsPunkt, _aktuellerLayer,
                    _farbe);
            }

            // Only y shifts for the second case; the offsets below repeat those of the first case
            // relative to the new base. With my and vy both zero in case two, the gap term is 550
            // × (0.2 + 0.2) = 220, so the second base lies 520 below maxY1.
            yPos = basis.Y;
            pLf1MX = new Punkt(xPos - 200, yPos + 300);
            pLf1MXs = ZeichneKraftHorizontal("mx", mxLf2, pLf1MX);

            pLf1NX = new Punkt((-50) - Math.Abs(Math.Min(pLf1MX.X, pLf1MXs.X)), pLf1MXs.Y);
            ZeichneKraftHorizontal("nx", nxLf2, pLf1NX);

            pLf1MZ = new Punkt(xPos, yPos + 100);
            pLf1MZs = ZeichneKraftVertikal("mz", mzLf2, pLf1MZ);

            pLf1VZ = new Punkt(xPos, (-50) - Math.Abs(Math.Min(pLf1MZ.Y, pLf1MZs.Y)));
            ZeichneKraftVertikal("vz", vzLf2, pLf1VZ);

            pLf1MY = new Punkt(xPos - 200, yPos + 400);
            pLf1MYs = ZeichneKraftSchräg("my", myLf2, pLf1MY);

            pLf1VY = new Punkt(Math.Min(pLf1MY.X, pLf1MYs.X) - 50,
                Math.Max(pLf1MY.Y, pLf1MYs.Y) + 50);
            ZeichneKraftSchräg("vy", vyLf2, pLf1VY);

            // Zooms the view to the full drawing so both cases are visible.
            Zeichnung.ZoomAlles();
        }

        /// <summary>
        /// Zeichnet eine vertikale Kraft
        /// </summary>
        /// <param name="name"></param>
        /// <param name="kraft"></param>
        /// <param name="p0"></param>
        private Punkt ZeichneKraftVertikal(string name, double kraft, Punkt p0)
        {
            // Components below 0.001 in magnitude draw nothing and return p0, so the caller's
            // layout treats them as zero length.
            if (Math.Abs(kraft) < 0.001)
                return p0;

            int vorzeichen = Math.Sign(kraft);
            // Skalierfaktor uses the magnitude internally, so passing the signed value here gives
            // the same length as in the other arrow methods.
            double skalierFaktor = Skalierfaktor(vorzeichen, kraft);

            const double spitzenLänge = 0.24;
            const double abstand = 20.0;
            const double schriftHöhe = 35.0;
            var spitze = new Punkt(p0.X, p0.Y - skalierFaktor);

            // For a positive force the line runs down from p0 to the tip and the head points down.
            // For a negative force the length is negative, so the tip keeps p0's y and the start
            // moves below it. The head base then lies at tip y + length × 0.24, below the tip, so
            // the head points up.
            if (vorzeichen < 0)
            {
                spitze.Y = p0.Y;
                p0.Y = p0.Y + skalierFaktor;
            }

            Linie.FügeEin(p0, spitze, _aktuellerLayer, _farbe);
            Schraffur.FügeEin(
                Polylinie.FügeEin(
                    ZeichneVertikalePfeilspitze(spitze, spitzenLänge, skalierFaktor, 0),
                    _aktuellerLayer, _farbe),
                _aktuellerLayer, _farbe);

            // Only mz gets a second head, stacked directly behind the first, one head length
            // further along the shaft.
            if (name.Contains("mz"))
            {
                Schraffur.FügeEin(
                    Polylinie.FügeEin(
                        ZeichneVertikalePfeilspitze(
                            spitze,
                            spitzenLänge, skalierFaktor, skalierFaktor * spitzenLänge),
                        _aktuellerLayer, _farbe),
                    _aktuellerLayer, _farbe);
            }

            // The label sits 20 right of the shaft at its vertical midpoint.
            var textPunkt = new Punkt(p0.X + abstand,
                Math.Max(p0.Y, spitze.Y) - Math.Abs(spitze.Y - p0.Y) / 2);
            // Text height grows with arrow length: a length of 300 gives 35 × (1 + 300/250) = 77.
            Text.FügeEin(Math.Abs(kraft).ToString(CultureInfo.InvariantCulture),
                textPunkt,
                new Punkt(1.0, 1.0, 0.0),
                schriftHöhe * (1 + Math.Abs(skalierFaktor) / 250),
                _aktuellerLayer, _farbe);

            // Returns the tip, which the caller uses to place the next arrow.
            return spitze;
        }

        /// <summary>
        /// Erstellt Pfeilspitze für vertikale Kraft.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="pfLänge"></param>
        /// <param name="sf"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private List<Punkt> ZeichneVertikalePfeilspitze(Punkt p1, double pfLänge, double sf, double offset)
        {
            // Builds a closed triangle with its tip at p1 shifted by offset along y. The base lies
            // one head length (sf × pfLänge) further in +y, spread a quarter of that to each side,
            // so a positive sf points the head down and a negative sf points it up.
            return new List<Punkt>
            {
                new Punkt(p1.X, p1.Y + offset),
                new Punkt(p1.X + sf * (pfLänge / 4), p1.Y + offset + (sf * pfLänge)),
                new Punkt(p1.X - sf * (pfLänge / 4), p1.Y + offset + (sf * pfLänge)),
                new Punkt(p1.X, p1.Y + offset)
            };
        }

        /// <summary>
        /// Zeichnet horizontale Kraft
        /// </summary>
        /// <param name="name"></param>
        /// <param name="kraft"></param>
        /// <param name="p0"></param>
        private Punkt ZeichneKraftHorizontal(string name, double kraft, Punkt p0)
        {
            if (Math.Abs(kraft) < 0.001)
                return p0;

            int vorzeichen = Math.Sign(kraft);
            // From here on kraft is the magnitude; only vorzeichen keeps the direction.
            kraft = Math.Abs(kraft);
            double skalierFaktor = Skalierfaktor(vorzeichen, kraft);

            const double spitzenLänge = 0.24;
            const double abstand = 20.0;
            const double schriftHöhe = 35.0;
            var epkt = new Punkt(p0.X - skalierFaktor,
                p0.Y);

            // Mirrors the vertical case along x: positive forces run left from p0 and point left,
            // negative ones run right and end at p0's x.
            if (vorzeichen < 0)
            {
                epkt.X = p0.X;
                p0.X = p0.X + skalierFaktor;
            }

            Linie.FügeEin(p0, epkt, _aktuellerLayer, _farbe);
            Schraffur.FügeEin(
                Polylinie.FügeEin(
                    ZeichneHorizontalePfeilspitze(epkt, spitzenLänge, skalierFaktor, 0),
                    _aktuellerLayer, _farbe),
                _aktuellerLayer, _farbe);

            // Only mx gets the doubled head.
            if (name.Contains("mx"))
            {
                Schraffur.FügeEin(
                    Polylinie.FügeEin(
                        ZeichneHorizontalePfeilspitze(
                            epkt, spitzenLänge, skalierFaktor, skalierFaktor * spitzenLänge),
                        _aktuellerLayer, _farbe),
                    _aktuellerLayer, _farbe);
            }

            // The label starts 10 % of the arrow length in from its left end, 20 above the shaft.
            var textPunkt = new Punkt(Math.Min(p0.X, epkt.X) + 0.1 * Math.Abs(epkt.X - p0.X), epkt.Y + abstand);
            Text.FügeEin(Math.Abs(kraft).ToString(CultureInfo.InvariantCulture),
                textPunkt,
                new Punkt(1.0, 1.0, 0.0),
                schriftHöhe * (1 + Math.Abs(skalierFaktor) / 250),
                _aktuellerLayer, _farbe);

            return epkt;
        }

        /// <summary>
        /// Erstellt Pfeilspitze für horizontale Kraft.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="pfLänge"></param>
        /// <param name="sf"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private List<Punkt> ZeichneHorizontalePfeilspitze(Punkt p1, double pfLänge, double sf, double offset)
        {
            // The same triangle as the vertical head, laid along x instead of y.
            return new List<Punkt>
            {
                new Punkt(p1.X + offset, p1.Y),
                new Punkt(p1.X + offset + sf * pfLänge, p1.Y + sf * (pfLänge / 4)),
                new Punkt(p1.X + offset + sf * pfLänge, p1.Y - sf * (pfLänge / 4)),
                new Punkt(p1.X + offset, p1.Y)
            };
        }

        /// <summary>
        /// Zeichnet schräge Kraft.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="kraft"></param>
        /// <param name="p0"></param>
        private Punkt ZeichneKraftSchräg(string name, double kraft, Punkt p0)
        {
            if (Math.Abs(kraft) < 0.001)
                return p0;

            int vorzeichen = Math.Sign(kraft);
            kraft = Math.Abs(kraft);
            double skalierFaktor = Skalierfaktor(vorzeichen, kraft);

            const double spitzenLänge = 0.24;
            const double abstand = 20.0;
            const double schriftHöhe = 35.0;
            // The diagonal runs at 45° with 100 extra units on each axis, so a length of 300 puts
            // the end 400 left of and 400 above p0.
            var epkt = new Punkt(p0.X - skalierFaktor - 100,
                p0.Y + skalierFaktor + 100);

            // A negative force uses the same segment but reverses it. With length -300 the start
            // moves 400 left and 400 up and the end stays at p0, so the head points down-right.
            if (vorzeichen < 0)
            {
                epkt.X = p0.X;
                epkt.Y = p0.Y;
                p0.X = p0.X + skalierFaktor - 100;
                p0.Y = p0.Y - skalierFaktor + 100;
            }

            Linie.FügeEin(p0, epkt, _aktuellerLayer, _farbe);
            Schraffur.FügeEin(
                Polylinie.FügeEin(
                    ZeichneSchrägePfeilspitze(epkt, spitzenLänge, skalierFaktor, 0),
                    _aktuellerLayer, _farbe),
                _aktuellerLayer, _farbe);

            // Only my gets a second head, offset by 1.1 head lengths to match the head geometry.
            if (name.Contains("my"))
            {
                Schraffur.FügeEin(
                    Polylinie.FügeEin(
                        ZeichneSchrägePfeilspitze(
                            epkt, spitzenLänge, skalierFaktor, skalierFaktor * 1.1 * spitzenLänge),
                        _aktuellerLayer, _farbe),
                    _aktuellerLayer, _farbe);
            }

            // The label sits at the diagonal's midpoint, 20 to the right.
            var textPunkt = new Punkt(Math.Max(p0.X, epkt.X) - Math.Abs(epkt.X - p0.X) / 2 + abstand,
                Math.Max(p0.Y, epkt.Y) - Math.Abs(epkt.Y - p0.Y) / 2);
            Text.FügeEin(Math.Abs(kraft).ToString(CultureInfo.InvariantCulture),
                textPunkt,
                new Punkt(1.0, 1.0, 0.0),
                schriftHöhe * (1 + Math.Abs(skalierFaktor) / 250),
                _aktuellerLayer, _farbe);

            return epkt;
        }

        /// <summary>
        /// Erstellt schrägen Pfeil.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="pfLänge"></param>
        /// <param name="sf"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private List<Punkt> ZeichneSchrägePfeilspitze(Punkt p1, double pfLänge, double sf, double offset)
        {
            // The tip is p1 moved by offset down and to the right. The base lies 1.1 × sf ×
            // pfLänge further down-right and is spread a quarter of that up and down, so a
            // positive sf points the head up-left.
            return new List<Punkt>
            {
                new Punkt(p1.X + offset, p1.Y - offset),
                new Punkt(p1.X + offset + sf * 1.1 * pfLänge, p1.Y - offset - (sf * 1.1 * pfLänge) -
                                                              sf * 1.1 * pfLänge / 4),
                new Punkt(p1.X + offset + sf * 1.1 * pfLänge, p1.Y - offset - (sf * 1.1 * pfLänge) +
                                                              sf * 1.1 * pfLänge / 4),
                new Punkt(p1.X + offset, p1.Y - offset)
            };
        }

        private double Skalierfaktor(Int32 vorzeichen, Double wert)
        {
            // Maps any magnitude to a length between 100 and 500, carrying the given sign. An
            // input of 0 gives 100, 100 gives 500 × 120 / 200 = 300, and large values approach
            // 500, so tiny forces stay visible and huge ones stay bounded.
            return vorzeichen * 500 * (Math.Abs(wert) + 20) / (Math.Abs(wert) + 100);
        }

    }
}
