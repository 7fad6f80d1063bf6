/*
 * Sizes and checks a steel end plate whose connection modules sit in a grid of rows and columns,
 * comparing the plate's design bending moment with its plastic resistance. DimensioniereUndBemesse
 * runs a fixed sequence. DimensioniereStpl derives hole coordinates, the minimum width and the top
 * and bottom overhangs from load case 1. BerechneLageUndGrößederNEdMax picks the governing module
 * over both load cases by force times edge distance. BemesseStpl then computes the lever arm and
 * MEd, the effective width, the steel grade and thickness, and MRd. Because these steps share
 * _boutN, EffektiveBreite, _stahl and _stplDicke, each step relies on the earlier ones having run;
 * afterwards the clamping setters and AktualisiereT let a caller adjust height, width and
 * thickness within the stored limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using Ixlavio.Calculation.Isokorb.KST.Main.Position;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstStirnplatte
{
    /// <summary>
    /// Stirnplatten der Anschlüsse.
    /// </summary>
    public class Stirnplatte
    {
        /// <summary>
        /// Plate width, kept within _bMin.._bMax by the StplBreite setter; DimensioniereStpl writes
        /// it directly as the larger of AnschlussBreite and _bMin.
        /// </summary>
        private double _stplBreite;
        /// <summary>
        /// Bout of the governing module, set at the end of BerechneLageUndGrößederNEdMax; a
        /// positive value selects the divisor 6 instead of 4 in BerechneMrd and in the thickness
        /// formula.
        /// </summary>
        private double _boutN;
        private double _stplHöhe;
        /// <summary>
        /// Overhang below the profile; together with _ht it makes StplHöhe the profile height plus
        /// both overhangs, each at least its minimum from DimensioniereStpl.
        /// </summary>
        private double _hb;
        private double _hbMin;
        private double _ht;
        private double _htMin;
        private double _profilTf;
        private double _stplDicke;
        /// <summary>
        /// Upper thickness limit, 40 or 55 as written by the TMax setter; every thickness clamp in
        /// the class uses it.
        /// </summary>
        private int _tMax;

        /// <summary>
        /// Available width taken from the beam form in DimensioniereStpl: the flange width for
        /// forms 0 and 2, two widths plus ItemTraegerUu for form 1, the beam height for form 3; any
        /// other form keeps the previous value.
        /// </summary>
        public double AnschlussBreite;

        /// <summary>
        /// Erforderliche Anschlussbreite.
        /// </summary>
        public double erforderlicheAnschlussBreite;
        /// <summary>
        /// Alle Übereinanderliegenden Löcher in einer Liste
        /// </summary>
        public List<List<double>> LochYListe;
        /// <summary>
        /// Alle Hinereinanderliegenden Löcher in einer Liste
        /// </summary>
        public List<List<double>> LochZListe;
        /// <summary>
        /// Row index of the governing module found by BerechneLageUndGrößederNEdMax.
        /// </summary>
        public int MaxNi;

        /// <summary>
        /// Liste der möglichen Baustähle.
        /// </summary>
        public List<Baustahl> baustähle;

        /// <summary>
        /// Aussteifung ist notwendig, wenn die erforderliche Anschlussbreite größer als die vorhandene ist.
        /// </summary>
        public bool AussteifungNotwendig => DeltaB > 0;

        /// <summary>
        /// Width shortfall, never negative: a required 220 against an available 180 gives 40, a
        /// required 160 gives 0, and only a positive value makes AussteifungNotwendig true.
        /// </summary>
        public double DeltaB => Math.Max(erforderlicheAnschlussBreite - AnschlussBreite, 0);

        public double StplHöhe
        {
            get => _stplHöhe;
            set
            {
                // Clamps the requested height into [_hMin, _hMax]; values at or above _hMax give
                // _hMax.
                if (value < _hMin)
                    _stplHöhe = _hMin;
                else if (value < _hMax)
                    _stplHöhe = value;
                else
                    _stplHöhe = _hMax;

                // Splits the height above the minimum equally between the overhangs: with _hMin
                // 300, _htMin 20 and _hbMin 30, a height of 340 gives Ht 40 and Hb 50.
                _ht = _htMin + Math.Max((_stplHöhe - _hMin) / 2, 0);
                _hb = _hbMin + Math.Max((_stplHöhe - _hMin) / 2, 0);
            }
        }

        public double StplBreite
        {
            get => _stplBreite;
            set
            {
                // Clamps into [_bMin, _bMax], with _bMin from DimensioniereStpl and _bMax fixed at
                // 500.
                if (value < _bMin)
                    _stplBreite = _bMin;
                else if (value <= _bMax)
                    _stplBreite = value;
                else
                    _stplBreite = _bMax;

                // Recomputes MRd from the current thickness, EffektiveBreite and steel.
                BerechneMrd();
            }
        }

        public double StplDicke
        {
            get => _stplDicke;
            // Writes go through OnStplDickeChanged: with a subscriber to AktualisiereStplDicke the
            // handler decides, otherwise the value is stored as given, without the _tMin/_tMax
            // clamp of AktualisiereT and without recomputing MRd.
            set => OnStplDickeChanged(new StplEventArgs(value));
        }

        public double Ht
        {
            get => _ht;
            set
            {
                // Clamps the top overhang into [_htMin, _htMax].
                if (value < _htMin)
                    _ht = _htMin;
                else if (value <= _htMax)
                    _ht = value;
                else
                    _ht = _htMax;

                // Rebuilds the height as the minimum height plus both overhang excesses: _hMin
                // 300, _htMin 20, Ht 50, _hbMin 30, Hb 30 give 330; unlike the StplHöhe setter
                // this does not cap at _hMax.
                _stplHöhe = _hMin - _htMin + _ht - _hbMin + _hb;
            }
        }

        public double Hb
        {
            get => _hb;
            set
            {
                if (value < _hbMin)
                    _hb = _hbMin;
                else if (value <= _hbMax)
                    _hb = value;
                else
                    _hb = _hbMax;

                // Same height rebuild as in Ht, so setting Ht and then Hb leaves StplHöhe
                // consistent with both overhangs.
                _stplHöhe = _hMin - _htMin + _ht - _hbMin + _hb;
            }
        }

        /// <summary>
        /// Bemessungswert des größten Druck- oder Zugabschnitts.
        /// </summary>
        public double NEdMax { get; private set; }

        /// <summary>
        /// Biegemoment einer Stirnplatte einer Ebene.
        /// </summary>
        public double MEd { get; private set; }

        /// <summary>
        /// Widerstandsmoment der Stirnplatte.
        /// </summary>
        public double MRd { get; set; }

        /// <summary>
        /// Nachweismoment = MEd/MRD.
        /// </summary>
        public double Nachweismoment => MEd / MRd;

        /// <summary>
        /// Uses the same ratio as Nachweismoment; with MRd zero the double division yields infinity
        /// or NaN, and both compare false here.
        /// </summary>
        public bool NachweisMomentOk => MEd / MRd <= 1;

        /// <summary>
        /// Faktor der Effektiven Breite.
        /// </summary>
        public double EffektiveBreite { get; private set; }

        /// <summary>
        /// Design resistance Mod_Gew_N_Rd_li of the governing module, or 1.0 when that grid cell is
        /// empty.
        /// </summary>
        public double NRd { get; private set; }

        /// <summary>
        /// Hebelarm.
        /// </summary>
        public double Hebelarm { get; set; }

        /// <summary>
        /// Load case 1 or 2, set during BerechneLageUndGrößederNEdMax.
        /// </summary>
        public int MaßgebenderLf { get; set; }

        /// <summary>
        /// The assigned number only selects the limit: it is compared with 16 and then dropped.
        /// </summary>
        public int TMax
        {
            get => _tMax;
            // Bei einem einzelnen Anschluss werden max 40mm bei höherlastigen Anschlüssen max. 55mm verwendet.
            set => _tMax = value == 16 ? 40 : 55;
        }

        /// <summary>
        /// Set to GsDurchmesser plus 2 by DimensioniereStpl, the same hole size BemesseStpl passes
        /// as dBohrloch.
        /// </summary>
        public int LochDurchmesser { get; set; }

        /// <summary>
        /// Passt die Stirnplatte auf die zu übertragenden Kräfte an.
        /// </summary>
        public void Aktualisiere()
        {
            //Erforderliche Stirnplattendicke
            var t = BerechneErforderlicheStplDicke(_boutN, EffektiveBreite, _stahl);
            // BerechneErforderlicheStplDicke rounds up only at or below 40, so values above 40 are
            // rounded here; the clamp then overrides the thickness that call already stored, e.g.
            // 23.2 becomes 24 and 60 becomes 55 when _tMax is 55.
            t = Math.Ceiling(t);
            _stplDicke = Math.Min(Math.Max(_tMin, t), _tMax);

            //Biegewiderstand der Stirnplatte neu bestimmen
            BerechneMrd();
        }

        /// <summary>
        /// Raised by the Stahl setter after _stahl has been replaced, with empty event arguments.
        /// </summary>
        public event EventHandler<EventArgs> AktualisiereStahl;

        private void OnStahlChanged(EventArgs e)
        {
            AktualisiereStahl?.Invoke(this, e);
        }

        public string Stahl
        {
            get => _stahl.Klasse;
            set
            {
                // First throws InvalidOperationException when no entry of baustähle has that
                // class, leaving _stahl unchanged and raising no event.
                _stahl = baustähle.First(p => p.Klasse == value);
                OnStahlChanged(new EventArgs());
            }
        }

        public event EventHandler<StplEventArgs> AktualisiereStplDicke;


        /// <summary>
        /// Either hands the value to the subscribers, leaving _stplDicke to them, or stores it
        /// directly when there are none.
        /// </summary>
        private void OnStplDickeChanged(StplEventArgs e)
        {
            if (AktualisiereStplDicke != null)
                AktualisiereStplDicke(this, e);
            else
                _stplDicke = e.value;
        }


        /// <summary>
        /// Optimiert die Dicke der Stirnplatte.
        /// </summary>
        /// <param name="val">Wert vom Benutzer eingegeben.</param>
        public void AktualisiereT(double val)
        {
            // Clamps the user value into [_tMin, _tMax] and every branch recomputes MRd, so the
            // check follows the new thickness at once; with _tMax 40, entering 5 gives 8 and 45
            // gives 40.
            if (val < _tMin)
            {
                _stplDicke = _tMin;
                BerechneMrd();
            }

            else if (val < _tMax)
            {
                _stplDicke = val;
                BerechneMrd();
            }
            else
            {
                _stplDicke = _tMax;
                BerechneMrd();
            }
        }

        /// <summary>
        /// Berechnet das Widerstandsmoment.
        /// </summary>
        private void BerechneMrd()
        {
            // Section modulus t²·beff/6 when a Bout governs, else t²·beff/4: t 20 and beff 100
            // with a Bout give 6666.7.
            var wPl = (_stplDicke * _stplDicke * EffektiveBreite / (_boutN > 0 ? 6 : 4));
            // Divides by GammaM0 and 1000000 and multiplies by the yield strength for the
            // thickness range: 6666.7 / 1.1 / 1000000 · 235 ≈ 1.424.
            // BerechneErforderlicheStplDicke inverts this with MEd·1000·1000.
            MRd = wPl / GammaM0 / 1000000 * (_stplDicke <= 40 ? _stahl.FestigkeitBis40mm : _stahl.FestigkeitAb40mm);
        }

        /// <summary>
        /// Verteilungsmodell für das einfache Stumpfstoß-Anschlussblech. Ermitteln von L_Ed.
        /// </summary>
        /// <param name="nEdMax">Maximale Druck- oder Zugkraft eines Anschlusses</param>
        /// <param name="bout">Verbleibender Bout eines Anschlusses</param>
        /// <param name="bin">Verbleibender Bin eines Anschlusses.</param>
        /// <param name="tf">Flanschdicke des zu verbindenden Teils</param>
        /// <param name="rohrDurchmesser">Rohrdurchmesser des zu verbindenden Teils, falls es sich nicht um Profil ohne Rohr handelt.</param>
        public double BerechneMed(double nEdMax, double bout, double bin, double tf, double rohrDurchmesser)
        {
            // Kraftangriffspunkt des Anschlusses
            if (rohrDurchmesser <= 0)
                Hebelarm = Math.Round(bout > 0 ? bout : Math.Max(0, bin - tf / 2), MidpointRounding.AwayFromZero);
            else
            {
                // Tube case: rkR is the outer and rkR1 the inner radius, the wall taken as tf
                // thick; bin plays no part here.
                var rkR = rohrDurchmesser / 2;
                var rkR1 = rkR - tf;
                // Full angle in degrees seen from the tube centre over a half-width of 50 at
                // distance rkR + bout: rkR 100 and bout 0 give 2·atan(0.5) ≈ 53.13°.
                var angleStart = Math.Atan(50 / (rkR + bout)) * 180 / Math.PI * 2;
                // Distance from the tube surface to the point 50 to the side at radius rkR + bout,
                // the hypotenuse minus the radius: about 11.8 for rkR 100 and bout 0.
                var a1Sin = Math.Pow(Math.Pow(50, 2) + Math.Pow(rkR + bout, 2), 0.5) - rkR;
                // Centroid distance of an annular sector, 2/3·(R³−r³)/(R²−r²)·sinθ/θ with θ the
                // half angle, rewritten for a full angle in degrees, which yields the factor
                // 240/π.
                var y = 240 / Math.PI * (Math.Pow(rkR, 3) - Math.Pow(rkR1, 3)) / (Math.Pow(rkR, 2) - Math.Pow(rkR1, 2)) * Math.Sin(angleStart / 2 * Math.PI / 180) / angleStart;
                // Lever arm is that offset plus the gap between the sector centroid and the outer
                // surface, rounded half away from zero to a whole number.
                Hebelarm = Math.Round(a1Sin + (rkR - y), MidpointRounding.AwayFromZero);
            }

            // MEd is force times lever arm over 1000: without a tube, bout 0, bin 45 and tf 10
            // give a lever arm of 40, so a force of 100 gives 4.
            MEd = (nEdMax) * Hebelarm / 1000;

            return MEd;
        }

        /// <summary>
        /// Sets EffektiveBreite, the width used by every resistance and thickness formula, by
        /// profile form: forms 0, 1 and 2 derive it from edge distances and neighbouring columns,
        /// form 3 from an arc on the tube; any other form keeps the previous value. BemesseStpl
        /// passes ItemAnschlussA1 as deltaH.
        /// </summary>
        public void BerechneEffektiveBreite(int profilForm, int spalten, int dUscheibe, int dBohrloch, double rohrDurchmesser,
            double profilBreite, double deltaH, double boutN, double tf, double uAbstand, double binN)
        {
            // Reference width is the smaller of available and plate width, but never below the
            // required width: 180, 200 and 220 give 220.
            var bezugsBreite = Math.Max(Math.Min(AnschlussBreite, StplBreite), erforderlicheAnschlussBreite);
            switch (profilForm)
            {
                case 0:
                case 2:
                    if (boutN > 0)
                    {
                        // This first c1 only feeds a1; c1 itself is replaced by the Pl + Pr sum
                        // below.
                        double c1 = 2 * boutN + dUscheibe; //Effektive Breite einer Schraube
                        double b1 = bezugsBreite;            //Breite der Stirnplatte
                        double a1 = c1 + 100;     //Effektive Breite des T-Stück
                        double Sl = -profilBreite;
                        double Sr = -50;
                        // Pl and Pr each take bout plus half the washer size, capped by the
                        // distance between the given edge positions.
                        double Pl = Math.Min(boutN + 0.5 * dUscheibe, Math.Abs(Sl - Sr));
                        double Pr = Math.Min(boutN + 0.5 * dUscheibe, Math.Abs(deltaH - Sr));
                        c1 = Pl + Pr;
                        // With two columns, one sum caps the left side by half the reference width
                        // minus |Sl2| and the right by 50, the other caps the left by 50 and the
                        // right by |Sr2|; c1 keeps the smaller sum.
                        if (spalten == 2)
                        {
                            var Sl2 = -0.5 * deltaH - 50;
                            var Sr2 = -0.5 * deltaH + 50;
                            Pl = Math.Min(boutN + 0.5 * dUscheibe, Math.Max(0.5 * erforderlicheAnschlussBreite, 0.5 * bezugsBreite) - Math.Abs(Sl2));
                            Pr = Math.Min(boutN + 0.5 * dUscheibe, 50);
                            c1 = Pl + Pr;
                            Pl = Math.Min(boutN + 0.5 * dUscheibe, 50);
                            Pr = Math.Min(boutN + 0.5 * dUscheibe, Math.Abs(Sr2));
                            c1 = Math.Min(c1, Pl + Pr);
                        }

                        // Smallest of the bolt width, the reference width split over two per
                        // column and half the T-stub width: bout 40, washer 30, profile width 200,
                        // deltaH 100, one column and reference 220 give min(110, 110, 105) = 105.
                        EffektiveBreite = Math.Min(c1, Math.Min(b1 / (2 * spalten), a1 / 2));
                    }
                    else
                    {
                        //min. vorhandener Boutrand
                        var pR = (100 - dBohrloch) / 2.0;
                        // Without a Bout the edge strip follows the reference width: with hole 18,
                        // width 90 gives 41, 120 gives 50 and 220 gives 92.
                        if ((100 < bezugsBreite) && (bezugsBreite <= 100 + 2 * dBohrloch))
                            pR = 50;
                        if ((100 + 2 * dBohrloch) < bezugsBreite)
                            pR = (bezugsBreite - 2 * dBohrloch) / 2;

                        EffektiveBreite = pR;

                        // With two columns the strip is further capped by the inner distance bin −
                        // tf plus half the washer, the left part by 50 and the right by half the
                        // reference width minus |Sr2|.
                        if (spalten == 2)
                        {
                            var Sr2 = -0.5 * deltaH - 50;
                            var Pr2 = Math.Min(binN - tf + 0.5 * dUscheibe, Math.Max(0.5 * erforderlicheAnschlussBreite, 0.5 * bezugsBreite) - Math.Abs(Sr2));
                            var Pl2 = Math.Min(binN - tf + 0.5 * dUscheibe, 50);
                            var c22 = Pr2 + Pl2;
                            EffektiveBreite = Math.Min(pR, c22);
                        }
                    }

                    break;
                // Form 1 follows forms 0 and 2 but on two profiles with gap uAbstand: the gap is
                // taken off the reference width and the edge positions shift by half the gap.
                case 1:
                    if (boutN > 0)
                    {
                        var C1 = 2 * boutN + dUscheibe; //Effektive Breite einer Schraube
                        var B1 = bezugsBreite - uAbstand;            //Breite der Stirnplatte
                        var A1 = C1 + 100;     //Effektive Breite des T-Stück
                        var sL = -0.5 * uAbstand - profilBreite;
                        var sR = -50;
                        var sR0 = -0.5 * uAbstand;
                        var pL = Math.Min(boutN + 0.5 * dUscheibe, Math.Abs(sL - sR));
                        var pR = Math.Min(boutN + 0.5 * dUscheibe, Math.Abs(sR0 - sR));
                        C1 = pL + pR;
                        if (spalten == 2)
                        {
                            var sL2 = -0.5 * deltaH - 50;
                            var sR2 = -0.5 * deltaH + 50;
                            pL = Math.Min(boutN + 0.5 * dUscheibe, Math.Max(0.5 * erforderlicheAnschlussBreite, 0.5 * bezugsBreite) - Math.Abs(sL2));
                            // In this two-column branch the caps of 50 apply to boutN alone,
                            // without the half washer used on the outer sides.
                            pR = Math.Min(boutN, 50);
                            C1 = pL + pR;
                            pL = Math.Min(boutN, 50);
                            pR = Math.Min(boutN + 0.5 * dUscheibe, Math.Abs(sR0 - sR2));
                            C1 = Math.Min(C1, pL + pR);
                        }
                        // Same three-way minimum as forms 0 and 2, with B1 already reduced by the
                        // gap.
                        EffektiveBreite = Math.Min(C1, Math.Min(B1 / (2 * spalten), A1 / 2));
                    }
                    else
                    {
                        //min. vorhandener Boutrand Anschluss 1
                        var pR = (100 - dBohrloch) / 2.0;
                        // Same edge-strip rule as forms 0 and 2; form 1 applies no two-column
                        // reduction here.
                        if ((100 < bezugsBreite) && (bezugsBreite <= 100 + 2 * dBohrloch))
                            pR = 50;
                        if ((100 + 2 * dBohrloch) < bezugsBreite)
                            pR = (bezugsBreite - 2 * dBohrloch) / 2;

                        EffektiveBreite = pR;

                        break;
                    }

                    break;
                case 3:
                    var rkr = rohrDurchmesser / 2;
                    // Same angle as in BerechneMed; the effective width is the arc length at the
                    // outer radius, so diameter 200 and bout 0 give π·100·53.13/180 ≈ 92.7.
                    var alphRkr = Math.Atan(50 / (rkr + boutN)) * 180 / Math.PI * 2;
                    EffektiveBreite = Math.PI * rkr * alphRkr / 180;
                    break;
            }
        }

        /// <summary>
        /// Order matters: BemesseStpl needs the widths, TMax and hole lists from DimensioniereStpl
        /// and the _boutN stored by the search. Only load case 1 feeds the dimensioning.
        /// </summary>
        public void DimensioniereUndBemesse(ItemData ip, KstModulData[,] kmdLf1, KstModulData[,] kmdLf2)
        {
            DimensioniereStpl(ip, kmdLf1);
            var res = BerechneLageUndGrößederNEdMax(ip, kmdLf1, kmdLf2);
            BemesseStpl(ip, res.Item1, res.Item2, res.Item3);
        }

        /// <summary>
        /// Dimensioniert die Stirnplatte.
        /// Hmin = tp,b+tp,t+Hprofil
        /// </summary>
        /// <param name="itemPosition">Position des Anschlusses an einem Träger.</param>
        /// <param name="anschlussErgLf">Ergebnisse des Stoßnachweises von Lastfall 1.</param>
        public void DimensioniereStpl(ItemData itemPosition, KstModulData[,] anschlussErgLf)
        {
            // Starts from scratch: hole lists are rebuilt, both overhang minima reset to _sNaht
            // and the minimum width to 0.
            _profilH = itemPosition.ItemTraegerHoehe;
            _profilTf = itemPosition.ItemTraegerTflange;
            LochYListe = new List<List<double>>();
            LochZListe = new List<List<double>>();
            //In der Höhe soll mindestens ein Abstand von 5mm zu Naht vorhanden sein
            _htMin = _sNaht;
            _hbMin = _sNaht;
            _bMin = 0;

            //Breite Stplatte
            if (itemPosition.ItemTraegerFormToUse == 0 || itemPosition.ItemTraegerFormToUse == 2)
                AnschlussBreite = itemPosition.ItemTraegerBreite;
            else if (itemPosition.ItemTraegerFormToUse == 1)
                AnschlussBreite = itemPosition.ItemTraegerBreite * 2 + itemPosition.ItemTraegerUu;
            else if (itemPosition.ItemTraegerFormToUse == 3)
                AnschlussBreite = itemPosition.ItemTraegerHoehe;

            // Each grid row yields a bolt-row width, and _bMin ends as the widest row; the same
            // pass sets the top and bottom overhang minima.
            for (var modulReihe = 0; modulReihe < anschlussErgLf.GetLength(0); modulReihe++)
            {
                double bolzenreihenbreite = 0;
                for (var i = 0; i < anschlussErgLf.GetLength(1); i++)
                {
                    if (anschlussErgLf[modulReihe, i] != null)
                    {
                        #region Lochposition

                        // Column 0 opens a new list for the row with the module's two hole Y
                        // positions, Y ± half the bolt spacing, and its Z twice; later columns
                        // append to the most recently opened list.
                        if (i == 0)
                        {
                            LochYListe.Add(new List<double>
                            {
                                anschlussErgLf[modulReihe, i].Mod_Y + anschlussErgLf[modulReihe, i].ModAbstandGew / 2,
                                anschlussErgLf[modulReihe, i].Mod_Y - anschlussErgLf[modulReihe, i].ModAbstandGew / 2
                            });
                            LochZListe.Add(new List<double>
                            {
                                anschlussErgLf[modulReihe, i].Mod_Z,
                                anschlussErgLf[modulReihe, i].Mod_Z
                            });
                        }
                        else
                        {
                            LochYListe[LochYListe.Count - 1].Add(anschlussErgLf[modulReihe, i].Mod_Y + anschlussErgLf[modulReihe, i].ModAbstandGew / 2);
                            // LochZListe is indexed with LochYListe's count; both lists always
                            // grow together, so the index points at the matching row.
                            LochZListe[LochYListe.Count - 1].Add(anschlussErgLf[modulReihe, i].Mod_Z);
                            LochYListe[LochYListe.Count - 1].Add(anschlussErgLf[modulReihe, i].Mod_Y - anschlussErgLf[modulReihe, i].ModAbstandGew / 2);
                            LochZListe[LochYListe.Count - 1].Add(anschlussErgLf[modulReihe, i].Mod_Z);
                        }

                        #endregion

                        #region Min. Breite

                        //Breite Bolzenreihe
                        bolzenreihenbreite += anschlussErgLf[modulReihe, i].ModBreite;
                        // Adds the shortfall when the module leaves less than 2.4 hole diameters
                        // (d + 2) beside the bolt spacing: ModBreite 180, spacing 100 and d 36
                        // give −11.2, so the row grows by 11.2; d 16 gives 36.8 and adds nothing.
                        bolzenreihenbreite += Math.Abs(Math.Min(anschlussErgLf[modulReihe, i].ModBreite - anschlussErgLf[modulReihe, i].ModAbstandGew - 2.4 * (anschlussErgLf[modulReihe, i].ModDurchmesserGew + 2), 0));

                        #endregion

                        #region Min. Höhe

                        // Top overhang from half the module height, its Bout and any shortfall
                        // below 1.2 hole diameters: ModHoehe 100, d 16 and Bout3 60 give 110. Rows
                        // 1 and 2 apply only while _htMin still equals _sNaht, pairing with Bout2
                        // and Bout1; all height terms read column 0.
                        if (modulReihe == 0)
                        {
                            _htMin = Math.Abs(Math.Min(anschlussErgLf[modulReihe, 0].ModHoehe / 2 - 1.2 * (anschlussErgLf[modulReihe, 0].ModDurchmesserGew + 2), 0))
                                + itemPosition.ItemAnschlussBout3 + anschlussErgLf[modulReihe, 0].ModHoehe / 2;
                        }
                        if (modulReihe == 1 && Math.Abs(_htMin - _sNaht) < 0.001)
                        {
                            _htMin = Math.Abs(Math.Min(anschlussErgLf[modulReihe, 0].ModHoehe / 2 - 1.2 * (anschlussErgLf[modulReihe, 0].ModDurchmesserGew + 2), 0))
                                + itemPosition.ItemAnschlussBout2 + anschlussErgLf[modulReihe, 0].ModHoehe / 2;
                        }
                        if (modulReihe == 2 && Math.Abs(_htMin - _sNaht) < 0.001)
                        {
                            _htMin = Math.Abs(Math.Min(anschlussErgLf[modulReihe, 0].ModHoehe / 2 - 1.2 * (anschlussErgLf[modulReihe, 0].ModDurchmesserGew + 2), 0))
                                + itemPosition.ItemAnschlussBout1 + anschlussErgLf[modulReihe, 0].ModHoehe / 2;
                        }
                        // Bottom overhang from rows 10, 11 and 12 with Bout1, Bout2 and Bout3;
                        // these are not guarded, so the last occupied of them sets _hbMin.
                        if (modulReihe == 10)
                        {
                            _hbMin = Math.Abs(Math.Min(anschlussErgLf[modulReihe, 0].ModHoehe / 2 - 1.2 * (anschlussErgLf[modulReihe, 0].ModDurchmesserGew + 2), 0))
                                + itemPosition.ItemAnschlussBout1 + anschlussErgLf[modulReihe, 0].ModHoehe / 2;
                        }
                        if (modulReihe == 11)
                        {
                            _hbMin = Math.Abs(Math.Min(anschlussErgLf[modulReihe, 0].ModHoehe / 2 - 1.2 * (anschlussErgLf[modulReihe, 0].ModDurchmesserGew + 2), 0))
                                + itemPosition.ItemAnschlussBout2 + anschlussErgLf[modulReihe, 0].ModHoehe / 2;
                        }
                        if (modulReihe == 12)
                        {
                            _hbMin = Math.Abs(Math.Min(anschlussErgLf[modulReihe, 0].ModHoehe / 2 - 1.2 * (anschlussErgLf[modulReihe, 0].ModDurchmesserGew + 2), 0))
                                + itemPosition.ItemAnschlussBout3 + anschlussErgLf[modulReihe, 0].ModHoehe / 2;
                        }

                        #endregion
                    }
                }
                // The minimum width is the width of the widest row.
                _bMin = Math.Max(bolzenreihenbreite, _bMin);
            }

            // Widens by whatever ItemAnschlussA1 exceeds the module width, then rounds up to a
            // whole number.
            _bMin += Math.Max(itemPosition.ItemAnschlussA1 - Modulmaße.ModulBreite, 0);
            _bMin = Math.Ceiling(_bMin);
            // Minimum height is both overhang minima plus the beam height, rounded up.
            _hMin = _hbMin + _htMin + itemPosition.ItemTraegerHoehe;
            _hMin = Math.Ceiling(_hMin);
            //Mindestbreite ist die Anschlussbreite sonst soll es zentrisch links und recht je min. 80 mm Rand bleiben
            _stplBreite = Math.Max(AnschlussBreite, _bMin);
            _stplHöhe = _hMin;
            // Ht recomputes the height with the old _hb; setting Hb afterwards brings StplHöhe
            // back to _hMin, as long as both minima lie within _htMax and _hbMax.
            Ht = _htMin;
            Hb = _hbMin;
            // Spans the first and last hole Y of the first row's list: one module at Y 0 with
            // spacing 100 gives |−50 − 50| = 100. The index throws unless some row has a module in
            // column 0.
            erforderlicheAnschlussBreite = Math.Abs(LochYListe[0][LochYListe[0].Count - 1] - LochYListe[0][0]);

            TMax = itemPosition.GsDurchmesser;
            LochDurchmesser = itemPosition.GsDurchmesser + 2;
        }

        /// <summary>
        /// Width rule with a fixed 180 per column: d 36 needs 191.2 per column, so two columns give
        /// 382.4 plus any excess of ItemAnschlussA1 over 180, rounded up to 383. Sets
        /// AnschlussBreite, _bMin, _stplBreite and erforderlicheAnschlussBreite and returns 0.
        /// </summary>
        private double BerechneBreite(ItemData position)
        {
            if (position.ItemTraegerFormToUse == 0 || position.ItemTraegerFormToUse == 2)
                AnschlussBreite = position.ItemTraegerBreite;
            else if (position.ItemTraegerFormToUse == 1)
                AnschlussBreite = position.ItemTraegerBreite * 2 + position.ItemTraegerUu;
            else if (position.ItemTraegerFormToUse == 3)
                AnschlussBreite = position.ItemTraegerHoehe;
            var pMin = (180.0 + Math.Abs(Math.Min(80.0 - 2.4 * (position.GsDurchmesser + 2), 0))) * position.Spalten
                 + Math.Max(position.ItemAnschlussA1 - 180.0, 0);
            _bMin = Math.Ceiling(pMin);
            _stplBreite = Math.Max(AnschlussBreite, _bMin);
            // The required width here uses 180 per column without the shortfall term.
            erforderlicheAnschlussBreite = position.Spalten * 180 + Math.Max(position.ItemAnschlussA1 - 180.0, 0);
            return 0;
        }

        /// <summary>
        /// Bemisst die Stirnplatte.
        /// </summary>
        /// <param name="position">ItemData des Stoßes.</param>
        /// <param name="binMaxN">Maßgebender Bin.</param>
        /// <param name="boutMaxN">Maßgebender Bout.</param>
        /// <param name="nEdMaxN">Größte Normalkraft.</param>
        private void BemesseStpl(ItemData position, double binMaxN, double boutMaxN, double nEdMaxN)
        {
            // Form 3 passes the beam height as tube diameter; other forms pass −1, so BerechneMed
            // takes the lever arm from bout or bin.
            var dTraeger = position.ItemTraegerFormToUse == 3 ? position.ItemTraegerHoehe : -1;
            // MEd must exist before WähleStahl, which sizes the thickness from it.
            MEd = BerechneMed(nEdMaxN, boutMaxN, binMaxN, position.ItemTraegerTflange, dTraeger);
            // Effective width must also precede WähleStahl; the washer size is 30 for diameter 16
            // and 39 otherwise, the hole is diameter + 2, and ItemAnschlussA1 goes in as deltaH.
            BerechneEffektiveBreite(position.ItemTraegerFormToUse, position.Spalten,
                position.GsDurchmesser == 16 ? 30 : 39, position.GsDurchmesser + 2, dTraeger, position.ItemTraegerBreite,
                position.ItemAnschlussA1, boutMaxN, position.ItemTraegerTflange, position.ItemTraegerUu, binMaxN);
            //Baustahl anpassen
            WähleStahl();

            // MRd uses the chosen steel and thickness together with the _boutN set by the search.
            BerechneMrd();
        }

        /// <summary>
        /// Berechnet die erforderliche Stirnplattendicke.
        /// </summary>
        /// <param name="bout">Bout aktuell verwendeter Anschluss.</param>
        /// <param name="effBreite">Effektive Breite der Stirnplatte.</param>
        /// <param name="stahl">Baustahl der Stirnplatte.</param>
        public double BerechneErforderlicheStplDicke(double bout, double effBreite, Baustahl stahl)
        {
            // Inverts BerechneMrd: t = √(k/beff·MEd·10⁶/(fy/GammaM0)) with k 6 when a Bout
            // governs, else 4; MEd 1.424, beff 100, k 6 and S235 give 19.998, rounded up to 20.
            double t = Math.Sqrt(((bout > 0 ? 6.0 : 4.0) / effBreite * (MEd * 1000 * 1000))  / (stahl.FestigkeitBis40mm / GammaM0));
            t = Math.Ceiling(t);
            // Above 40 the lower strength for thicker plates applies and the result stays
            // unrounded; callers round it.
            t = t > 40 ? Math.Sqrt((bout > 0 ? 6.0 : 4.0) / effBreite * (MEd * 1000 * 1000)  / (stahl.FestigkeitAb40mm / GammaM0)) : t;
            // Side effect: _stplDicke is set to t clamped into [_tMin, _tMax], while the unclamped
            // t is returned.
            _stplDicke = Math.Min(Math.Max(_tMin, t), _tMax);
            return t;
        }

        /// <summary>
        /// Wählt den besten Stahl für die Platte vorhandenen Kräften.
        /// </summary>
        private void WähleStahl()
        {
            // stahl and stplDicke carry the last grade tried out of the loop; with an empty list
            // they stay at the new Baustahl and _tMin.
            var stahl = new Baustahl();
            double stplDicke = _tMin;
            // Finde die mindest notwendige Dicke der Stirnplatte mit den vorhandenen Stahlsorten
            foreach (var baustahl in baustähle)
            {
                stahl = baustahl;
                stplDicke = Math.Max(_tMin, BerechneErforderlicheStplDicke(_boutN, EffektiveBreite, stahl));
                // Only the S355 and S450 entries can end the loop, so with the constructors' list
                // the result is S355 when its thickness fits within _tMax, otherwise the last
                // entry, S450, even if its thickness exceeds _tMax.
                if (stahl.Klasse == "S355" && stplDicke <= _tMax)
                {
                    break;
                }
                else if (stahl.Klasse == "S450" && stplDicke <= _tMax)
                {
                    break;
                }
            }
            // Rounds up and caps at _tMax, overriding the _stplDicke each loop call stored.
            stplDicke = Math.Min(_tMax, Math.Ceiling(stplDicke));
            _stahl = stahl;
            _stplDicke = stplDicke;

        }

        /// <summary>
        /// Returns (Bin, Bout, force) of the governing module and sets NEdMax, NRd, MaxNi,
        /// MaßgebenderLf and _boutN. The grid needs at least 13 rows, since rows 0 to 12 are
        /// addressed by fixed index.
        /// </summary>
        public Tuple<double, double, double> BerechneLageUndGrößederNEdMax(ItemData itemPosition, KstModulData[,] anschlussErgLf1, KstModulData[,] anschlussErgLf2)
        {
            KstModulData[,] anschlussErgLf = anschlussErgLf1;

            var nEdMax1 = 0.0;
            var nEdMaxTMax = 0.0;
            var maxNachweisGs = 0.0;
            double boutMaxN = 0;
            double binMaxN = 0;
            var reihe = 0;
            var spalte = 0;
            var lfN = 1;
            // dirn maps occupied cells of load case 1 to an edge distance: negative k means
            // ItemAnschlussBout|k|, positive k ItemAnschlussBin k, 0 an empty cell. The chains
            // count outward per column: rows 0, 1, 2 occupied give −3, −2, −1, matching Bout3 for
            // row 0 in DimensioniereStpl; rows 3 and 9 stay 1, rows 4 to 6 become 2 to 4.
            var dirn = new int[anschlussErgLf.GetLength(0), anschlussErgLf.GetLength(1)];

            for (int i = 0; i < anschlussErgLf.GetLength(0); i++)
            {
                for (int j = 0; j < anschlussErgLf.GetLength(1); j++)
                {
                    dirn[i, j] = 0;
                    if (anschlussErgLf[i, j] != null)
                        dirn[i, j] = 1;
                }
            }

            //Richtung für alle Dehnungsdifferenz-Ermittlungen ordnen
            for (int j = 0; j < anschlussErgLf.GetLength(1); j++)
            {
                //oben rechts außen außen
                dirn[2, j] = -dirn[2, j];

                //oben rechts außen 
                dirn[1, j] = dirn[1, j] * (dirn[2, j] - 1);

                //oben rechts 
                dirn[0, j] = dirn[0, j] * (dirn[1, j] - 1);

                //oben links 
                dirn[4, j] = dirn[4, j] * (dirn[3, j] + 1);

                //oben links außen 
                dirn[5, j] = dirn[5, j] * (dirn[4, j] + 1);

                //oben links außen außen 
                dirn[6, j] = dirn[6, j] * (dirn[5, j] + 1);

                //unten links außen außen
                dirn[8, j] = dirn[8, j] * (dirn[9, j] + 1);

                //unten links außen 
                dirn[7, j] = dirn[7, j] * (dirn[8, j] + 1);

                //unten rechts außen außen
                dirn[10, j] = -dirn[10, j];

                //unten rechts außen
                dirn[11, j] = dirn[11, j] * (dirn[10, j] - 1);

                //unten rechts 
                dirn[12, j] = dirn[12, j] * (dirn[11, j] - 1);
            }

            #region Zugkraftergebnisse ermitteln

            // Both load cases are scanned with load case 1's dirn; a cell occupied only in load
            // case 2 gets factor 0 and cannot win the force test.
            for (var ilf = 0; ilf < 2; ilf++)
            {
                anschlussErgLf = ilf == 0 ? anschlussErgLf1 : anschlussErgLf2;

                for (var i1 = 0; i1 < anschlussErgLf.GetLength(0); i1++)
                {
                    for (var i2 = 0; i2 < anschlussErgLf.GetLength(1); i2++)
                    {
                        if (anschlussErgLf[i1, i2] != null)
                        {
                            // Modules rank by the larger of |N_li| and |N_re| times edge distance:
                            // N 100 at 50 scores 5000 and loses to N 80 at 70 with 5600. Ties keep
                            // the first cell, load case 1 before 2. The reflected property must
                            // exist and hold a double, or the unboxing cast throws.
                            double boutMaxNTemp = 0;
                            if (dirn[i1, i2] < 0)
                                boutMaxNTemp = (double)itemPosition.GetType().GetProperty("ItemAnschlussBout" + (-dirn[i1, i2]))?.GetValue(itemPosition, null);
                            else if (dirn[i1, i2] > 0)
                                boutMaxNTemp = (double)itemPosition.GetType().GetProperty("ItemAnschlussBin" + dirn[i1, i2])?.GetValue(itemPosition, null);

                            //Erforderliche Stirnplattendicke anhand max Druck oder Zugkraft
                            if (Math.Abs(anschlussErgLf[i1, i2].Mod_Gew_N_Ed_li) * boutMaxNTemp > nEdMax1 || Math.Abs(anschlussErgLf[i1, i2].Mod_Gew_N_Ed_re) * boutMaxNTemp > nEdMax1)
                            {
                                nEdMaxTMax = Math.Max(Math.Abs(anschlussErgLf[i1, i2].Mod_Gew_N_Ed_li), Math.Abs(anschlussErgLf[i1, i2].Mod_Gew_N_Ed_re));
                                NRd = anschlussErgLf[i1, i2].Mod_Gew_N_Rd_li;
                                reihe = i1;
                                spalte = i2;
                                nEdMax1 = nEdMaxTMax * boutMaxNTemp;
                                MaßgebenderLf = ilf + 1;
                                lfN = ilf + 1;
                            }
                            // MaßgebenderLf is also overwritten by the load case with the highest
                            // NachweisGS. So it can point to a different load case than the one
                            // that set reihe, spalte and nEdMaxTMax.
                            if (anschlussErgLf[i1, i2].NachweisGS > maxNachweisGs)
                            {
                                maxNachweisGs = anschlussErgLf[i1, i2].NachweisGS;
                                MaßgebenderLf = ilf + 1;
                            }
                        }
                    }
                }
            }

            #endregion

            // If no cell scores above 0, reihe, spalte and lfN stay 0, 0 and 1 and NEdMax is 0.
            MaxNi = reihe;
            NEdMax = nEdMaxTMax;

            // reihe and spalte came from the load case that won the force test; its data is read here.
            anschlussErgLf = lfN == 1 ? anschlussErgLf1 : anschlussErgLf2;

            // Read again from the winning load case, falling back to 1.0 when that cell is empty.
            NRd = anschlussErgLf[reihe, spalte] != null ? anschlussErgLf[reihe, spalte].Mod_Gew_N_Rd_li : 1.0;
            // Only one of boutMaxN and binMaxN becomes non-zero, chosen by the sign of the winning
            // cell's dirn.
            if (dirn[reihe, spalte] < 0)
                boutMaxN = (double)itemPosition.GetType().GetProperty("ItemAnschlussBout" + (-dirn[reihe, spalte])).GetValue(itemPosition, null);
            else if (dirn[reihe, spalte] > 0)
                binMaxN = (double)itemPosition.GetType().GetProperty("ItemAnschlussBin" + dirn[reihe, spalte]).GetValue(itemPosition, null);

            // A governing Bin module leaves _boutN at 0, switching BerechneMrd and WähleStahl to
            // the divisor 4.
            _boutN = boutMaxN;

            return new Tuple<double, double, double>(binMaxN, boutMaxN, nEdMaxTMax);
        }

        #region Fields

        /// <summary>
        /// Partial factor dividing the yield strength in MRd and in the thickness formula.
        /// </summary>
        private readonly double GammaM0 = 1.1;
        /// <summary>
        /// Fixed upper limits for overhangs, width and height used by the clamping setters.
        /// </summary>
        private readonly double _htMax = 450;
        private readonly double _bMax = 500;
        /// <summary>
        /// Default minimum width, recomputed by DimensioniereStpl.
        /// </summary>
        private double _bMin = 180;
        private readonly double _hbMax = 450;
        private readonly double _hMax = 1500;
        /// <summary>
        /// Default minimum height, replaced in DimensioniereStpl by both overhang minima plus the
        /// beam height.
        /// </summary>
        private double _hMin = 200;
        private double _profilH = 200;
        private Baustahl _stahl;
        /// <summary>
        /// Starting value of both overhang minima and the marker rows 1 and 2 test to see whether
        /// row 0 already set the top minimum.
        /// </summary>
        private readonly double _sNaht = 5;
        /// <summary>
        /// Lower thickness bound used by every clamp.
        /// </summary>
        private readonly int _tMin = 8;
        #endregion

        public Stirnplatte()
        {
            // Each instance gets its own grade list in this order; WähleStahl depends on the order
            // and on the class names S355 and S450.
            baustähle = new List<Baustahl>
            {
                new Baustahl {Klasse = "S235", FestigkeitBis40mm = 235, FestigkeitAb40mm = 215 },
                new Baustahl {Klasse = "S275", FestigkeitBis40mm = 275, FestigkeitAb40mm = 255 },
                new Baustahl {Klasse = "S355", FestigkeitBis40mm = 355, FestigkeitAb40mm = 335 },
                new Baustahl {Klasse = "S450", FestigkeitBis40mm = 440, FestigkeitAb40mm = 410 }
            };
            // Starts with S235 until WähleStahl or the Stahl setter picks another grade.
            _stahl = baustähle[0];
        }

        /// <summary>
        /// Kopie Konstruktor.
        /// </summary>
        /// <param name="stirnplatte">Kopie von Stirnplatte.</param>
        public Stirnplatte(Stirnplatte stirnplatte)
        {
            // Takes over the sizing and check state with a fresh grade list; MaxNi, MaßgebenderLf
            // and event subscribers start at their defaults.
            baustähle = new List<Baustahl>
            {
                new Baustahl {Klasse = "S235", FestigkeitBis40mm = 235, FestigkeitAb40mm = 215 },
                new Baustahl {Klasse = "S275", FestigkeitBis40mm = 275, FestigkeitAb40mm = 255 },
                new Baustahl {Klasse = "S355", FestigkeitBis40mm = 355, FestigkeitAb40mm = 335 },
                new Baustahl {Klasse = "S450", FestigkeitBis40mm = 440, FestigkeitAb40mm = 410 }
            };
            _stahl = stirnplatte._stahl;
            _boutN = stirnplatte._boutN;
            _profilTf = stirnplatte._profilTf;
            _profilH = stirnplatte._profilH;
            _stplHöhe = stirnplatte.StplHöhe;
            _hMin = stirnplatte._hMin;
            _stplBreite = stirnplatte.StplBreite;
            _bMin = stirnplatte._bMin;
            _stplDicke = stirnplatte._stplDicke;
            _ht = stirnplatte.Ht;
            _htMin = stirnplatte._htMin;
            _hb = stirnplatte.Hb;
            _hbMin = stirnplatte._hbMin;
            _tMax = stirnplatte._tMax;
            NEdMax = stirnplatte.NEdMax;
            NRd = stirnplatte.NRd;
            Hebelarm = stirnplatte.Hebelarm;
            // The new list copies only the outer list: inner row lists stay shared with the
            // source, so editing a row's holes affects both plates; a source with null hole lists
            // makes this throw.
            LochYListe = new List<List<double>>(stirnplatte.LochYListe);
            LochZListe = new List<List<double>>(stirnplatte.LochZListe);
            LochDurchmesser = stirnplatte.LochDurchmesser;
            AnschlussBreite = stirnplatte.AnschlussBreite;
            EffektiveBreite = stirnplatte.EffektiveBreite;
            erforderlicheAnschlussBreite = stirnplatte.erforderlicheAnschlussBreite;
            MRd = stirnplatte.MRd;
            MEd = stirnplatte.MEd;
        }
    }
}
