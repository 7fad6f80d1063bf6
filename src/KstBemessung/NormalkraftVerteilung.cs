/*
 * Distributes a design normal force Nx and two moments My and Mz over the individual positions of
 * a connection described by an AnschlussDaten record. GetNormalKraefte first gets lever arms from
 * GetHebelarmZ and GetHebelarmY, turns them into divisors with GetEpsY and GetEpsZ, and keeps
 * those divisors in _ey and _ez. It then picks a layout by ZertDoc and DisplayCode and fills
 * chosen cells of a 13×2×4 nullable array. Each filled cell is an equal share of Nx, plus or minus
 * My over an ey divisor and Mz over an ez divisor, with each divisor first divided by 1000. Cells
 * no layout writes stay null, and a combination that matches no case returns null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstBemessung
{
    /// <summary>
    /// Holds one load case, given to the constructor, and the divisors and position count left by
    /// the last call to GetNormalKraefte.
    /// </summary>
    public class NormalkraftVerteilung
    {
        /// <summary>
        /// Divisors of this calculation; a lever arm method that returns null leaves its one null.
        /// </summary>
        private double[] _ey;
        /// <summary>
        /// Divisors for the Mz terms, filled by GetEpsZ. Index 0 belongs to the smaller lever arm
        /// and index 1 to the larger one when there are two entries.
        /// </summary>
        private double[] _ez;

        /// <summary>
        /// Public copy of _ez. It changes only when GetHebelarmY returns a non-null array, so
        /// otherwise it keeps the value from an earlier call.
        /// </summary>
        [Category("01 Ausgabe/Hebelarm")]
        [Description("ez für  Nachweis-2 wenn Mz wirkt")]
        public double[] Ez { get; private set; }

        /// <summary>
        /// Axial force that is split evenly over the counted positions and added to every filled
        /// cell.
        /// </summary>
        [Category("00 Eingabe/Einwirkung")]
        [Description("Normalkraft Nx")]
        public double Nx_Ed
        {
            get;
            private set;
        }

        /// <summary>
        /// Moment whose term, My / (ey / 1000), is subtracted in the lower rows of the result (2
        /// and 3) and added in the upper rows (9 and 10).
        /// </summary>
        [Category("00 Eingabe/Einwirkung")]
        [Description("Moment My in y-Richtung")]
        public double My_Ed
        {
            get;
            private set;
        }

        /// <summary>
        /// Moment whose term, Mz / (ez / 1000), takes opposite signs in the two columns of the
        /// second index.
        /// </summary>
        [Category("00 Eingabe/Einwirkung")]
        [Description("Moment Mz in z-Richtung")]
        public double Mz_Ed
        {
            get;
            private set;
        }

        /// <summary>
        /// Set on each GetNormalKraefte call to (KstZn + KstQn) * 2 * anschlussSpal. For example,
        /// KstZn 1, KstQn 1 and two columns give 8.
        /// </summary>
        [Category("01 Ausgabe/Hebelarm")]
        [Description("ez für  Nachweis-2 wenn Mz wirkt")]
        public int NumGew { get; private set; }

        [Category("02 Message List")]
        [Description("List mit Kommentare oder Bemerkungen in class NormalkraftVerteilung")]
        public List<string> ErrorMessListNormalkraftVerteilung { get; private set; }

        /// <summary>
        /// Only stores the three actions. Divisors and the position count are worked out later, in
        /// GetNormalKraefte.
        /// </summary>
        public NormalkraftVerteilung(double nx, double my, double mz)
        {
            Nx_Ed = nx;
            My_Ed = my;
            Mz_Ed = mz;
        }



        /// <summary>
        /// Result index layout: the first index is a position row from 0 to 12, the second index (0
        /// or 1) chooses the sign of the Mz term, and the third index is the column (0 or 1 in the
        /// shown code; 2 and 3 stay null). Only anschlussSpal values 1 and 2 produce moment terms.
        /// For other values, the moment layouts return an array with every cell null.
        /// </summary>
        public double?[,,] GetNormalKraefte(AnschlussDaten.AnschlussDaten tempAnschlussDaten, int anschlussSpal, double t_h, double t_b, double t_f, double t_s, double mAbstandGewSt, double mLaenge, double b_out, double b_in, double mAbstand)
        {
            // Both lever arms are computed before any divisor, because GetEpsY and GetEpsZ take
            // them as input.
            double[] hebelArmZ = null;
            double[] hebelArmY = null;
            hebelArmZ = GetHebelarmZ(tempAnschlussDaten, anschlussSpal, t_h, t_f, b_out, b_in);
            hebelArmY = GetHebelarmY(tempAnschlussDaten, anschlussSpal, mAbstandGewSt, mLaenge, mAbstand);
            // If a lever arm comes back null, the matching divisor field is not reassigned, so it
            // keeps whatever an earlier call on this instance left there.
            if (hebelArmZ != null)
            {
                _ey = GetEpsY(tempAnschlussDaten, anschlussSpal, hebelArmZ);
            }

            if (hebelArmY != null)
            {
                _ez = GetEpsZ(tempAnschlussDaten, anschlussSpal, hebelArmY);
                // Ez is updated together with _ez so callers can read the divisors that went into
                // the Mz terms.
                this.Ez = _ez;
            }


            // NumGew is set before the layout switch, so it is updated even when the method
            // returns null.
            NumGew = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
            // Layouts for "Zulassung" are handled first. A DisplayCode not listed here falls out
            // of the switch, fails the next ZertDoc test and ends at the final return null.
            if (tempAnschlussDaten.ZertDoc == "Zulassung")
            {
                switch (tempAnschlussDaten.DisplayCode)
                {
                    // A single central row with pure axial force. No moment terms are added, so
                    // _ey and _ez are not read.
                    case "-|-Z-|-":
                    case "-|-Q-|-":
                        {
                            // A fresh array per call. Every cell starts null, and only the cells
                            // written below carry a force.
                            double?[,,] res = new double?[13, 2, 4];
                            // This count leaves out anschlussSpal. Example: KstZn 1 and KstQn 0
                            // give 2, so Nx 10 puts 5 into each of the two cells.
                            int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2;
                            res[6, 0, 0] = Nx_Ed / num;
                            res[6, 1, 0] = Nx_Ed / num;
                            return res;
                        }
                    // Two rows, 5 and 7, set symmetrically around row 6. Each gets the same axial
                    // share and no moment part.
                    case "-|-ZZ-|-":
                    case "-|-QQ-|-":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2;
                            res[5, 0, 0] = Nx_Ed / num;
                            res[5, 1, 0] = Nx_Ed / num;
                            res[7, 0, 0] = Nx_Ed / num;
                            res[7, 1, 0] = Nx_Ed / num;
                            return res;
                        }
                    // Rows 3 and 9 are the lower and upper rows. Row 3 takes −My/ey and row 9
                    // takes +My/ey, and the second index sets the sign of the Mz term.
                    case "-|ZQ|-":
                    case "-|QZ|-":
                    case "-|QQ|-":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            if (anschlussSpal == 1)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                // Worked example: My 2, ey 100 gives 2/0.1 = 20. Mz 1, ez 200
                                // gives 1/0.2 = 5. Nx 8 with num 4 gives 2. So this cell is −20 −
                                // 5 + 2 = −23.
                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            }

                            // With two columns, the count doubles and the third index chooses the
                            // column. The outer cells [.,0,0] and [.,1,1] divide Mz by ez[1], and
                            // the inner cells [.,1,0] and [.,0,1] divide it by ez[0].
                            if (anschlussSpal == 2)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                // Mz terms read _ez[1], so this branch needs the two-entry ez
                                // array that GetEpsZ builds for two columns.
                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 0, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;

                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 0, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                            }

                            return res;
                        }
                    // Same pattern as the layout above, but on the outer rows 2 and 10.
                    case "Z|--|Q":
                    case "Q|--|Z":
                    case "Q|--|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            if (anschlussSpal == 1)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            }

                            if (anschlussSpal == 2)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 0, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;

                                res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 0, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                            }

                            return res;
                        }
                    // Mixed layout: the lower row is 2 and the upper row is 9. The sign pattern
                    // matches the layouts above.
                    case "Z|-Q|-":
                    case "Q|-Z|-":
                    case "Q|-Q|-":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            if (anschlussSpal == 1)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            }

                            if (anschlussSpal == 2)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 0, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;

                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 0, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                            }

                            return res;
                        }
                    // Mirror of the previous layout: the lower row is 3 and the upper row is 10.
                    case "-|Z-|Q":
                    case "-|Q-|Z":
                    case "-|Q-|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            if (anschlussSpal == 1)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            }

                            if (anschlussSpal == 2)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 0, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;

                                res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 0, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                            }

                            return res;
                        }
                    // Four rows in one layout. The outer rows 2 and 10 divide My by ey[1] and the
                    // inner rows 3 and 9 by ey[0]. This uses the two-entry ey array that GetEpsY
                    // builds when KstZn + KstQn is 4.
                    case "Z|ZQ|Q":
                    case "Q|QZ|Z":
                    case "Q|QQ|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            if (anschlussSpal == 1)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                // Example with ey [1040, 693.3] and My 2: the outer rows get
                                // 2/0.6933 ≈ 2.88, and the inner rows get 2/1.04 ≈ 1.92.
                                res[2, 0, 0] = -My_Ed / (_ey[1] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[1] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;

                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 0, 0] = My_Ed / (_ey[1] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[1] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            }

                            // With two columns, the ez[1]/ez[0] pattern for the outer and inner
                            // cells is repeated for each of the four rows.
                            if (anschlussSpal == 2)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[2, 0, 0] = -My_Ed / (_ey[1] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[1] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 0, 1] = -My_Ed / (_ey[1] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 1] = -My_Ed / (_ey[1] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;

                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 0, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 1] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;

                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 0, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 1] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;

                                res[10, 0, 0] = My_Ed / (_ey[1] / 1000.0) - Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[1] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 0, 1] = My_Ed / (_ey[1] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 1] = My_Ed / (_ey[1] / 1000.0) + Mz_Ed / (_ez[1] / 1000.0) + Nx_Ed / num;
                            }
                            return res;
                        }
                }
            }
            // Layouts for "IPU-Dokument". Several of them leave out the Mz term or give some rows
            // only the axial share.
            if (tempAnschlussDaten.ZertDoc == "IPU-Dokument")
            {
                switch (tempAnschlussDaten.DisplayCode)
                {
                    // Rows 2 and 9 carry the My term, and row 10 carries only the axial share. No
                    // Mz term is used, so _ez is not read.
                    case "Z|-Q|Q":
                    case "Q|-Q|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            if (anschlussSpal == 1)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                // Both sign slots of the second index get the same value, because
                                // there is no Mz part to tell them apart.
                                res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                                // Row 10 takes only Nx / num, with no moment term.
                                res[10, 0, 0] = Nx_Ed / num;
                                res[10, 1, 0] = Nx_Ed / num;
                            }

                            if (anschlussSpal == 2)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[2, 0, 1] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[2, 1, 1] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                                res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[9, 0, 1] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[9, 1, 1] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                                res[10, 0, 0] = Nx_Ed / num;
                                res[10, 1, 0] = Nx_Ed / num;
                                res[10, 0, 1] = Nx_Ed / num;
                                res[10, 1, 1] = Nx_Ed / num;
                            }

                            return res;
                        }
                    // Mirror of the previous layout: row 2 is axial only, and rows 3 and 10 carry
                    // −My/ey and +My/ey.
                    case "Q|Q-|Z":
                    case "Q|Q-|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            if (anschlussSpal == 1)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                                // Row 2 gets the plain axial share.
                                res[2, 0, 0] = Nx_Ed / num;
                                res[2, 1, 0] = Nx_Ed / num;
                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                                res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                            }

                            if (anschlussSpal == 2)
                            {
                                int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;

                                res[2, 0, 0] = Nx_Ed / num;
                                res[2, 1, 0] = Nx_Ed / num;
                                res[2, 0, 1] = Nx_Ed / num;
                                res[2, 1, 1] = Nx_Ed / num;

                                res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[3, 0, 1] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[3, 1, 1] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                                res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[10, 0, 1] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                                res[10, 1, 1] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                            }

                            return res;
                        }
                    // Without an anschlussSpal branch, only column 0 is filled, but num still
                    // multiplies by anschlussSpal.
                    case "Z|-QQ|Q":
                    case "Q|-QQ|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            // Example: KstZn 1, KstQn 3 and anschlussSpal 1 give num 8, so Nx 16
                            // gives 2 per cell.
                            int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;

                            res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                            res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                            res[8, 0, 0] = Nx_Ed / num;
                            res[8, 1, 0] = Nx_Ed / num;

                            res[9, 0, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                            res[9, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                            res[10, 0, 0] = Nx_Ed / num;
                            res[10, 1, 0] = Nx_Ed / num;

                            return res;
                        }
                    // Row 4 is axial only next to rows 2 and 3. Row 10 carries the positive My
                    // term.
                    case "Q|QQ-|Z":
                    case "Q|QQ-|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                            res[2, 0, 0] = Nx_Ed / num;
                            res[2, 1, 0] = Nx_Ed / num;

                            res[3, 0, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                            res[3, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                            res[4, 0, 0] = Nx_Ed / num;
                            res[4, 1, 0] = Nx_Ed / num;

                            res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;
                            res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Nx_Ed / num;

                            return res;
                        }
                    // Rows 2 and 10 carry both moment terms, and the central row 6 gets only the
                    // axial share.
                    case "Z|-Q-|Q":
                    case "Q|-Q-|Z":
                    case "Q|-Q-|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                            // Only column 0 is filled. The Mz sign follows the second index, as in
                            // the "Zulassung" layouts.
                            res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;

                            res[6, 0, 0] = Nx_Ed / num;
                            res[6, 1, 0] = Nx_Ed / num;
                            res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;

                            return res;
                        }
                    // Same as the previous layout, but rows 5 and 7 carry the axial share instead
                    // of row 6.
                    case "Z|-QQ-|Q":
                    case "Q|-QQ-|Z":
                    case "Q|-QQ-|Q":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2 * anschlussSpal;
                            res[2, 0, 0] = -My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            res[2, 1, 0] = -My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;

                            res[5, 0, 0] = Nx_Ed / num;
                            res[5, 1, 0] = Nx_Ed / num;

                            res[7, 0, 0] = Nx_Ed / num;
                            res[7, 1, 0] = Nx_Ed / num;

                            res[10, 0, 0] = My_Ed / (_ey[0] / 1000.0) - Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;
                            res[10, 1, 0] = My_Ed / (_ey[0] / 1000.0) + Mz_Ed / (_ez[0] / 1000.0) + Nx_Ed / num;

                            return res;


                        }
                    // Three central rows, 5, 6 and 7, get the same axial share. There are no
                    // moment terms.
                    case "-|-QQQ-|-":
                    case "-|-ZZZ-|-":
                        {
                            double?[,,] res = new double?[13, 2, 4];
                            // This count leaves out anschlussSpal, as in the central "Zulassung"
                            // layouts.
                            int num = (tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn) * 2;

                            res[5, 0, 0] = Nx_Ed / num;
                            res[5, 1, 0] = Nx_Ed / num;

                            res[6, 0, 0] = Nx_Ed / num;
                            res[6, 1, 0] = Nx_Ed / num;

                            res[7, 0, 0] = Nx_Ed / num;
                            res[7, 1, 0] = Nx_Ed / num;


                            return res;
                        }
                }
            }
            // Reached when ZertDoc matches neither value, or when DisplayCode matches no case in
            // its group.
            return null;
        }

        /// <summary>
        /// Lever arms across the columns, in the input's length units. For anschlussSpal values
        /// other than 1 and 2, res stays null even when ZertDoc matches.
        /// </summary>
        private double[] GetHebelarmY(AnschlussDaten.AnschlussDaten tempAnschlussDaten, int anschlussSpal, double mAbstandGewSt, double mLaenge, double mAbstand)
        {
            double[] res = null;
            if (tempAnschlussDaten.ZertDoc == "Zulassung")
            {
                // One column: the arm is half of mAbstandGewSt.
                if (anschlussSpal == 1)
                {
                    res = new double[1];
                    res[0] = (mAbstandGewSt / 2);
                }

                // Two columns: an inner and an outer arm. Example: mAbstand 300 and mAbstandGewSt
                // 100 give 150 − 50 = 100 and 100 + 100 = 200.
                if (anschlussSpal == 2)
                {
                    res = new double[2];
                    res[0] = (mAbstand / 2) - (mAbstandGewSt / 2);
                    res[1] = res[0] + mAbstandGewSt;
                }
                return res;
            }

            // IPU layouts use the full mAbstandGewSt for one column and zero arms for two columns.
            if (tempAnschlussDaten.ZertDoc == "IPU-Dokument")
            {
                if (anschlussSpal == 1)
                {
                    res = new double[1];
                    res[0] = (mAbstandGewSt);
                }

                if (anschlussSpal == 2)
                {
                    res = new double[2];
                    res[0] = (0);
                    res[1] = (0);
                }

                return res;
            }
            // Unknown ZertDoc: no arm, so GetNormalKraefte leaves _ez and Ez unchanged.
            return null;
        }

        /// <summary>
        /// Lever arms in the height direction, chosen by DisplayCode for "Zulassung" and by h_ for
        /// "IPU-Dokument". The "Zulassung" values are halves, and the IPU values are full sums
        /// without the halving.
        /// </summary>
        private double[] GetHebelarmZ(AnschlussDaten.AnschlussDaten tempAnschlussDaten, int anschlussSpal, double t_h, double t_f, double b_out, double b_in)
        {
            double[] res = null;
            if (tempAnschlussDaten.ZertDoc == "Zulassung")
            {
                // A DisplayCode not listed leaves res null. The IPU test below then fails too, so
                // null is returned.
                switch (tempAnschlussDaten.DisplayCode)
                {
                    // Central layouts have no eccentricity, so the arm is 0.
                    case "-|-Z-|-":
                    case "-|-ZZ-|-":
                    case "-|-ZZZ-|-":
                    case "-|-Q-|-":
                    case "-|-QQ-|-":
                    case "-|-QQQ-|-":
                        {
                            res = new double[1];
                            res[0] = 0;
                            return res;
                        }
                    case "-|ZQ|-":
                    case "-|QZ|-":
                    case "-|QQ|-":
                        {
                            res = new double[1];
                            // Example: t_h 200 and b_in 20 give (200 − 40) / 2 = 80.
                            res[0] = ((t_h - (b_in * 2.0)) / 2.0);
                            return res;
                        }
                    case "Z|-Q|-":
                    case "Q|-Z|-":
                    case "Q|-Q|-":
                    case "-|Z-|Q":
                    case "-|Q-|Z":
                    case "-|Q-|Q":
                        {
                            res = new double[1];
                            // Mixed layouts: one side uses b_out and the other b_in. Example: t_h
                            // 200, b_out 30 and b_in 20 give (200 + 30 − 20) / 2 = 105.
                            res[0] = ((t_h + b_out - b_in) / 2);
                            return res;
                        }
                    case "Z|--|Q":
                    case "Q|--|Z":
                    case "Q|--|Q":
                        {
                            res = new double[1];
                            // Both sides use b_out. Example: t_h 200 and b_out 30 give (200 + 60)
                            // / 2 = 130.
                            res[0] = ((t_h + (b_out * 2)) / 2);
                            return res;
                        }
                    case "Z|ZQ|Q":
                    case "Q|QZ|Z":
                    case "Q|QQ|Q":
                        {
                            res = new double[2];
                            // Two arms: index 0 is the inner one, from b_in, and index 1 is the
                            // outer one, from b_out. GetEpsY combines them.
                            res[0] = ((t_h - (b_in * 2)) / 2);
                            res[1] = ((t_h + (b_out * 2)) / 2);
                            return res;
                        }
                }
            }
            // For "IPU-Dokument", the arm depends on h_, not on DisplayCode.
            if (tempAnschlussDaten.ZertDoc == "IPU-Dokument")
            {
                if (tempAnschlussDaten.h_ == "OAUI" || tempAnschlussDaten.h_ == "OIUA")
                {
                    res = new double[1];
                    // Same sum as the mixed "Zulassung" case, but not halved. Example: 200 + 30 −
                    // 20 = 210.
                    res[0] = (t_h + b_out - b_in);
                }
                else if (tempAnschlussDaten.h_ == "OAUA")
                {
                    res = new double[1];
                    // Example: t_h 200 and b_out 30 give 260.
                    res[0] = (t_h + (b_out * 2));
                }
                else if (tempAnschlussDaten.h_ == "-")
                {
                    // h_ "-" gives a zero arm.
                    res = new double[1];
                    res[0] = (0);
                }
            }
            // An unmatched h_ leaves res null, so _ey keeps its previous value in
            // GetNormalKraefte.
            return res;
        }

        /// <summary>
        /// Turns the height lever arms hebZ into the ey divisors. The factor grows with the number
        /// of positions (KstZn + KstQn) and doubles for two columns. Combinations not covered, such
        /// as another sum or anschlussSpal, return null.
        /// </summary>
        private double[] GetEpsY(AnschlussDaten.AnschlussDaten tempAnschlussDaten, int anschlussSpal, double[] hebZ)
        {
            double[] res = null;
            if (tempAnschlussDaten.ZertDoc == "Zulassung")
            {
                // One column: the ZertName group is checked first, then the position sum of 2 or
                // 4.
                if (anschlussSpal == 1)
                {
                    // For these four ZertName values, the single divisor ends as 0, whatever hebZ
                    // holds.
                    if (tempAnschlussDaten.ZertName == "KST-Z1" ||
                        tempAnschlussDaten.ZertName == "KST-Q1" ||
                        tempAnschlussDaten.ZertName == "KST-Zn" ||
                        tempAnschlussDaten.ZertName == "KST-Qn")
                    {
                        res =new double[1];
                        res[0] = hebZ[0] * 2;
                        res[0] = 0;
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 2)
                    {
                        // Two positions, one column: the divisor is 4 × arm. Example: arm 80 gives
                        // 320, so My 2 gives a term of 2/0.32 = 6.25.
                        res = new double[1];
                        res[0] = hebZ[0] * 4;
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 4)
                    {
                        // Four positions use two arms. Each divisor is 4(a² + b²) divided by its
                        // own arm, which needs a two-entry hebZ.
                        res = new double[2];
                        // Example: a 80 and b 120 give 4 × 20800 = 83200. Dividing by 80 gives
                        // 1040, and by 120 gives about 693.3. So the inner arm gets the larger
                        // divisor and the smaller share of My.
                        res[0] = 4 * (hebZ[0] * hebZ[0] + hebZ[1] * hebZ[1]) / hebZ[0];
                        res[1] = 4 * (hebZ[0] * hebZ[0] + hebZ[1] * hebZ[1]) / hebZ[1];
                    }
                }

                // Two columns: the same cases as above, with every factor doubled.
                if (anschlussSpal == 2)
                {
                    if (tempAnschlussDaten.ZertName == "KST-Z1" ||
                        tempAnschlussDaten.ZertName == "KST-Q1" ||
                        tempAnschlussDaten.ZertName == "KST-Zn" ||
                        tempAnschlussDaten.ZertName == "KST-Qn")
                    {
                        res = new double[1];
                        // As with one column, the four listed ZertName values end with a divisor
                        // of 0.
                        res[0] = hebZ[0] * 4;
                        res[0] = 0;
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 2)
                    {
                        // Two positions, two columns: the divisor is 8 × arm. Example: 80 gives
                        // 640.
                        res = new double[1];
                        res[0] = hebZ[0] * 8;
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 4)
                    {
                        // The four-position formula with a factor of 8. Example with a 80 and b
                        // 120: 166400 / 80 = 2080.
                        res = new double[2];
                        res[0] = 8 * (hebZ[0] * hebZ[0] + hebZ[1] * hebZ[1]) / hebZ[0];
                        res[1] = 8 * (hebZ[0] * hebZ[0] + hebZ[1] * hebZ[1]) / hebZ[1];
                    }
                }
            }
            // IPU divisors depend on h_. Each gives a single entry, because GetHebelarmZ returns
            // one arm here.
            if (tempAnschlussDaten.ZertDoc == "IPU-Dokument")
            {
                if (anschlussSpal == 1)
                {
                    // One column: the divisor is 2 × arm. Example: 210 gives 420.
                    if (tempAnschlussDaten.h_ == "OAUI" || tempAnschlussDaten.h_ == "OIUA")
                    {
                        res = new double[1];
                        res[0] = hebZ[0] * 2;
                    }
                    else if (tempAnschlussDaten.h_ == "OAUA")
                    {
                        res = new double[1];
                        res[0] = hebZ[0] * 2;
                    }
                    else if (tempAnschlussDaten.h_ == "-")
                    {
                        // h_ "-" ends with a divisor of 0, matching its zero arm.
                        res = new double[1];
                        res[0] = hebZ[0] * 2;
                        res[0] = 0;
                    }
                }

                // Two columns double the factor to 4 × arm. h_ "-" again ends as 0.
                if (anschlussSpal == 2)
                {
                    if (tempAnschlussDaten.h_ == "OAUI" || tempAnschlussDaten.h_ == "OIUA")
                    {
                        res = new double[1];
                        res[0] = hebZ[0] * 4;
                    }
                    else if (tempAnschlussDaten.h_ == "OAUA")
                    {
                        res = new double[1];
                        res[0] = hebZ[0] * 4;
                    }
                    else if (tempAnschlussDaten.h_ == "-")
                    {
                        res = new double[1];
                        res[0] = hebZ[0] * 4;
                        res[0] = 0;
                    }
                }
            }
            // Returns null when ZertDoc, anschlussSpal, ZertName or the position sum match none of
            // the branches.
            return res;
        }

        /// <summary>
        /// Turns the column lever arms hebY into the ez divisors, with the same branch structure as
        /// GetEpsY. Here, though, the two-entry formula is used for two columns, not for four
        /// positions.
        /// </summary>
        private double[] GetEpsZ(AnschlussDaten.AnschlussDaten tempAnschlussDaten, int anschlussSpal, double[] hebY)
        {
            double[] res = null;
            if (tempAnschlussDaten.ZertDoc == "Zulassung")
            {
                // One column: the only arm is scaled by 4 or 8, depending on the position sum of 2
                // or 4.
                if (anschlussSpal == 1)
                {
                    if (tempAnschlussDaten.ZertName == "KST-Z1" ||
                        tempAnschlussDaten.ZertName == "KST-Q1" ||
                        tempAnschlussDaten.ZertName == "KST-Zn" ||
                        tempAnschlussDaten.ZertName == "KST-Qn")
                    {
                        res = new double[1];
                        res[0] = hebY[0] * 2;
                        res[0] = 0;
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 2)
                    {
                        // Example: arm 50 gives 200, so Mz 1 gives a term of 1/0.2 = 5.
                        res = new double[1];
                        res[0] = hebY[0] * 4;
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 4)
                    {
                        // Four positions, one column: 8 × arm. Example: 50 gives 400.
                        res = new double[1];
                        res[0] = hebY[0] * 8;
                    }
                }

                // Two columns: hebY holds the inner and outer arms from GetHebelarmY, and both are
                // combined.
                if (anschlussSpal == 2)
                {
                    if (tempAnschlussDaten.ZertName == "KST-Z1" ||
                        tempAnschlussDaten.ZertName == "KST-Q1" ||
                        tempAnschlussDaten.ZertName == "KST-Zn" ||
                        tempAnschlussDaten.ZertName == "KST-Qn")
                    {
                        res = new double[1];
                        res[0] = hebY[0] * 2;
                        res[0] = 0;
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 2)
                    {
                        // For each arm, the divisor is 4(a² + b²) divided by that arm. Index 0
                        // (inner) is used for the inner cells in GetNormalKraefte, and index 1
                        // (outer) for the outer cells.
                        res = new double[2];
                        // Example: arms 100 and 200 give 4 × 50000 = 200000. Dividing gives 2000
                        // for the inner arm and 1000 for the outer one, so Mz 1 adds 0.5 inner and
                        // 1 outer.
                        res[0] = 4 * (hebY[0] * hebY[0] + hebY[1] * hebY[1]) / hebY[0];
                        res[1] = 4 * (hebY[0] * hebY[0] + hebY[1] * hebY[1]) / hebY[1];
                    }
                    else if (tempAnschlussDaten.ZertName != "KST-Z1" &&
                             tempAnschlussDaten.ZertName != "KST-Q1" &&
                             tempAnschlussDaten.ZertName != "KST-Zn" &&
                             tempAnschlussDaten.ZertName != "KST-Qn" &&
                             tempAnschlussDaten.KstZn + tempAnschlussDaten.KstQn == 4)
                    {
                        // Four positions, two columns: the same formula with a factor of 8.
                        // Example with arms 100 and 200: 4000 and 2000.
                        res = new double[2];
                        res[0] = 8 * (hebY[0] * hebY[0] + hebY[1] * hebY[1]) / hebY[0];
                        res[1] = 8 * (hebY[0] * hebY[0] + hebY[1] * hebY[1]) / hebY[1];
                    }
                }
            }
            // For "IPU-Dokument", only h_ "OAUA" with one column gives a non-zero divisor. Every
            // other branch ends with zeros.
            if (tempAnschlussDaten.ZertDoc == "IPU-Dokument")
            {
                if (anschlussSpal == 1)
                {
                    // h_ "OAUI" or "OIUA" with one column ends with a divisor of 0.
                    if (tempAnschlussDaten.h_ == "OAUI" || tempAnschlussDaten.h_ == "OIUA")
                    {
                        res = new double[1];
                        res[0] = hebY[0] * 2;
                        res[0] = 0;
                    }
                    else if (tempAnschlussDaten.h_ == "OAUA")
                    {
                        // h_ "OAUA", one column: the divisor is 2 × arm. Example: 100 gives 200.
                        res = new double[1];
                        res[0] = hebY[0] * 2;
                    }
                    else if (tempAnschlussDaten.h_ == "-")
                    {
                        res = new double[1];
                        res[0] = hebY[0] * 2;
                        res[0] = 0;
                    }
                }

                // Two columns: each h_ value gives two zero entries, matching the zero arms
                // GetHebelarmY returns for IPU with two columns.
                if (anschlussSpal == 2)
                {
                    if (tempAnschlussDaten.h_ == "OAUI" || tempAnschlussDaten.h_ == "OIUA")
                    {
                        res = new double[2];
                        res[0] = 0;
                        res[1] = 0;
                    }
                    else if (tempAnschlussDaten.h_ == "OAUA")
                    {
                        res = new double[2];
                        res[0] = 0;
                        res[1] = 0;
                    }
                    else if (tempAnschlussDaten.h_ == "-")
                    {
                        res = new double[2];
                        res[0] = 0;
                        res[1] = 0;
                    }
                }
            }
            // Returns null when no branch matched. GetNormalKraefte then keeps the previous _ez
            // and Ez.
            return res;
        }
    }
}
