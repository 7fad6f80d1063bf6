/*
 * Splits the design shear forces VzEd and VyEd among the Q-type modules of a connection, in
 * proportion to each module's capacity value. The modules are held in a matrix indexed by row and
 * column. GetSetQuerKraefte is the entry point: it reports a missing Q-module setup, or otherwise
 * builds a plain value matrix (Cvrd) and a combined one (BerechneVRdMatrix reduced by
 * VyRdkombiniert), sums both and turns each module's share into a z force and a y force. A
 * module's value depends on the class ZEd gives its normal force (compression, zero or tension)
 * and on whether AppAnlage is "10". BerechneVRdMatrix writes each value back into the module
 * objects passed in.
 */
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstBemessung
{
  public class QuerkraftVerteilung
    {

        #region private fields
        private AnschlussDaten.AnschlussDaten TmpAnschlussDaten;
        #endregion
        #region private Properties
        private double VzEd { get; }
        private double VyEd { get; }

        /// <summary>
        /// Cells may be null; only non-null cells whose ModType is "Q" take part in any sum or
        /// split.
        /// </summary>
        private KstModulData[,] AnsErg { get; }

        #endregion
        #region public Properties

        /// <summary>
        /// A message is added here at most once, however often GetSetQuerKraefte is called.
        /// </summary>
        [Category("02 Ausgabe/Message List"), Description("Errorliste in class QuerkraftVerteilung")]
        public List<string> ErrorMessListQuerKraft { get; }

        #endregion
        public QuerkraftVerteilung(double vz, double vy, KstModulData[,] ansErg, AnschlussDaten.AnschlussDaten tempAnschlussDaten)
        {
            VzEd = vz;
            VyEd = vy;
            AnsErg = ansErg;
            ErrorMessListQuerKraft = new List<string>();
            TmpAnschlussDaten = tempAnschlussDaten;
        }
    

            public double?[,,] GetSetQuerKraefte()
        {
            double?[,,] querKraefte;

            // KstQn of 0 means there are no Q modules for this connection type, so the result is
            // null. The message is added only if it is not already in the list.
            if (TmpAnschlussDaten.KstQn == 0)
            {
                querKraefte = null;
                if (!ErrorMessListQuerKraft.Contains("Datenbank Fehler, keine Q-module für Anschluss typ: " +
                                                     TmpAnschlussDaten.DisplayCode + " gefunden!"))
                    ErrorMessListQuerKraft.Add("Datenbank Fehler, keine Q-module für Anschluss typ: " +
                                               TmpAnschlussDaten.DisplayCode + " gefunden!");
            }
            else
            {
                querKraefte = GetQuerkraftverteilung();
            }
            return querKraefte;
                           
        }


        private double?[,,] GetQuerkraftverteilung()
        {
            // Cvrdgesamt recomputes Cvrd instead of reusing cvrd1, and VyRdkombiniert runs
            // BerechneVRdMatrix, which writes Mod_V_Rd into the modules. For AppAnlage "10",
            // cvrdkomb2 is 0, so the split below always falls back to the Cvrd shares.
            double[,] cvrd1 = Cvrd();
            double cvrd2 = Cvrdgesamt();
            double[,] cvrdkomb = VyRdkombiniert();
            double cvrdkomb2 = VyRdkombtotal(cvrdkomb);

            // Left at 1 when VyEd is about zero, so nothing is divided by it; the ratio is read
            // only in the last branch, where VyEd is not zero.
            double vzVyFaktor = 1;
            if (Math.Abs(VyEd) > 0.001)
            {
                vzVyFaktor = Math.Abs(VzEd / VyEd);
            }
            // Layout is [row, 0 = z force / 1 = y force, column]. The fixed 13 rows and 4 columns
            // must cover the size of AnsErg, or the writes throw. Cells of non-Q modules stay
            // null.
            double?[,,] querKraefte = new double?[13, 2, 4];

            for (int i = 0; i < AnsErg.GetLength(0); i++)
            {
                for (int j = 0; j < AnsErg.GetLength(1); j++)    // Zeilen überspringen in denen nicht Q-Module in der ersten Spalte erfasst sind
                {
                    if (AnsErg[i, j] != null && AnsErg[i, 0].ModType == "Q")
                    {
                        // With VyEd about zero, VyRdkombiniert returns BerechneVRdMatrix
                        // unchanged, so the combined split uses those values and the y forces come
                        // out near zero.
                        if (Math.Abs(VyEd) < 0.001)
                        {
                            if (Math.Abs(cvrdkomb2) < 0.001)
                            {
                                querKraefte[i, 0, j] = cvrd1[i, j] / cvrd2 * VzEd;
                                querKraefte[i, 1, j] = cvrd1[i, j] / cvrd2 * VyEd;
                            }
                            else
                            {
                                querKraefte[i, 0, j] = cvrdkomb[i, j] / cvrdkomb2 * VzEd;
                                querKraefte[i, 1, j] = cvrdkomb[i, j] / cvrdkomb2 * VyEd;  // Hier wird auch VyEd = 0 gesetzt!
                            }

                        }
                        else if (Math.Abs(cvrdkomb2) < 0.001)
                        {
                            // The combined total is about zero (always the case for AppAnlage
                            // "10"), so the plain Cvrd shares are used instead.
                            querKraefte[i, 0, j] = cvrd1[i, j] / cvrd2 * VzEd;
                            querKraefte[i, 1, j] = cvrd1[i, j] / cvrd2 * VyEd;
                        }
                        else
                        {
                            // Example: VyEd = 10, VzEd = -30, share 0.25 gives a z force of 0.25 *
                            // 10 * 3 = 7.5 with the sign of VzEd, so -7.5.
                            querKraefte[i, 0, j] = cvrdkomb[i, j] / cvrdkomb2 * Math.Abs(VyEd) * vzVyFaktor * Math.Sign(VzEd);
                            querKraefte[i, 1, j] = cvrdkomb[i, j] / cvrdkomb2 * VyEd;
                        }

                    }
                }
            }
        return querKraefte;
        }

        /// <summary>
        /// Gives one value per Q module for the plain split. For AppAnlage "10" every class takes
        /// Mod_C_V_Rd. Otherwise compression, which includes the -1 and -2 results of ZEd, takes
        /// Mod_C_VD_Rd, and tension takes Mod_C_VZ_Rd. For a zero force, the first such module in
        /// row-by-row order takes Mod_C_VZ_Rd and every later one takes Mod_C_VD_Rd. A zEd of
        /// exactly ±0.001 matches no branch and stays 0.
        /// </summary>
        public double[,] Cvrd()
        {

            double[,] _Cvrdvz = new double[AnsErg.GetLength(0), AnsErg.GetLength(1)];
            int sum1 = 0;

            for (int i = 0; i < AnsErg.GetLength(0); i++)
            {
                for (int j = 0; j < AnsErg.GetLength(1); j++)
                {
                    double cvRd = 0;
                    if (AnsErg[i, j] != null && AnsErg[i, j].ModType == "Q")
                    {
                        double zEd1 = ZEd(AnsErg[i, j].Mod_Gew_N_Ed_li, AnsErg[i, j].Mod_Gew_N_Ed_re);
                        if (TmpAnschlussDaten.AppAnlage == "10")
                        {
                            if (zEd1 < -0.001)
                            {
                                cvRd =  AnsErg[i, j].Mod_C_V_Rd;
                            }
                            else if (-0.001 < zEd1 && zEd1 < 0.001)
                            {
                                cvRd =  AnsErg[i, j].Mod_C_V_Rd;
                            }
                            else if (0.001 < zEd1)
                            {
                                cvRd =  AnsErg[i, j].Mod_C_V_Rd;
                            }
                        }
                        else {
                            if (zEd1 < -0.001)
                            {
                                cvRd =  AnsErg[i, j].Mod_C_VD_Rd;
                            }
                            else if (-0.001 < zEd1 && zEd1 < 0.001 && sum1 == 0)
                            {
                                cvRd =  AnsErg[i, j].Mod_C_VZ_Rd;
                                sum1 ++;
                            }
                            else if (-0.001 < zEd1 && zEd1 < 0.001 && sum1 > 0)
                            {
                                cvRd =  AnsErg[i, j].Mod_C_VD_Rd;
                            }
                            else if (0.001 < zEd1)
                            {
                                cvRd =  AnsErg[i, j].Mod_C_VZ_Rd;
                            }
                        }
                        
                            // Each cell takes the lower of its own value and its left neighbour's,
                            // and also lowers that neighbour. Example: 5, 4, 3 becomes 4, 3, 3,
                            // while 5, 3, 4 becomes 3, 3, 3. A Q cell to the right of a null or
                            // non-Q cell copies that cell's 0 unless its own value is negative.
                            if (j == 0)
                            {
                                _Cvrdvz[i, j] = cvRd;
                            }
                            else if (j > 0)
                            {
                                if (cvRd < _Cvrdvz[i, j - 1])
                                {
                                    _Cvrdvz[i, j] = cvRd;
                                    _Cvrdvz[i, j - 1] = cvRd;  // Parallelstahl wird korrigiert
                                }
                                else
                                {
                                    _Cvrdvz[i, j] = _Cvrdvz[i, j - 1];
                                }
                            }                       
                    }
                }
            }
            return _Cvrdvz;
        }

        /// <summary>
        /// This total is the denominator of the plain shares. It runs Cvrd again from scratch, with
        /// a fresh zero-force counter.
        /// </summary>
        public double Cvrdgesamt()
        {
            double _Cvrdvzgesamt = 0.0;

            double[,] _Cvrdvz = Cvrd();

            for (int i = 0; i < AnsErg.GetLength(0); i++)
            {
                for (int j = 0; j < AnsErg.GetLength(1); j++)
                {
                    if (AnsErg[i, j] != null && AnsErg[i, j].ModType == "Q")
                    {
                        _Cvrdvzgesamt = _Cvrdvzgesamt + _Cvrdvz[i, j];
                    }
                }
            }
            return _Cvrdvzgesamt;
        }

        /// <summary>
        /// Merges the left and right normal forces into one value. It returns the larger of the two
        /// when ngs1 is positive or ngs2 is above 0.001, 0 when both are about zero, and -1 when
        /// ngs2 is not above 0.001 and at least one side is below -0.001. Any other input, such as
        /// ngs1 exactly -0.001, keeps -2. Examples: (5, 8) gives 8, (0, -3) gives -1, (-4, 2) gives
        /// 2. Callers class -1 and -2 as compression, since both are below -0.001.
        /// </summary>
        public double ZEd(double ngs1, double ngs2)
        {
            
            // Return -2, wenn in der Query die einance auf der falschen Seite keinen Eintrag hat
            double _ZEd = -2;
            
            if (ngs1 > 0.0)
            {
                _ZEd = Math.Max(ngs1, ngs2);
            }
            else if ((Math.Abs(ngs1) < 0.001))
            {
                if (ngs2 > 0.001)
                {
                    _ZEd = Math.Max(ngs1, ngs2);
                }
                else if (Math.Abs(ngs2) < 0.001)
                {
                    _ZEd = 0.0;
                }
                else if (ngs2 < -0.001)
                {
                    /* im Zweifel wird für einseitig oder symmetrische Anschlüsse mit N = 0 auf der aktiven Seite
                    ' Zeit, der Q-Modul auf der anderen Seite als Zugmodul klassifiziert. 

                    ' Return -1, wenn Einflußrichtung links aktiv ist */
                    _ZEd = -1;
                }
            }
            else if (ngs1 < -0.001)
            {
                if (ngs2 > 0.001)
                {
                    _ZEd = Math.Max(ngs1, ngs2);
                }
                else if (Math.Abs(ngs2) < 0.001 || ngs2 < -0.001)
                {
                    //Return -1, wenn Einflußrichtung links aktiv ist
                    _ZEd = -1;
                }
            }

            return _ZEd;
        }

        // Querkrafttragfähigkeit der einzelnen Q-Module, min, max etc.
        public double[,] BerechneVRdMatrix()
        {
            // Uses the same class choice and row rule as Cvrd, but tension is limited. For
            // AppAnlage "10", tension below Mod_C_Z_Ed keeps Mod_C_V_Rd; otherwise tension below
            // Mod_C_ZD_Ed takes Mod_C_VZ_Rd. In both cases, tension between Mod_C_ZD_Ed and
            // Mod_C_N_Rd gives 2/3 * (N_Rd - zEd), so N_Rd 30 with zEd 12 gives 12, and tension at
            // or above Mod_C_N_Rd gives 0.
            double[,] Mod_V_Rd = new double[AnsErg.GetLength(0), AnsErg.GetLength(1)];
            int i_sum1 = 0;
            for (int i = 0; i < AnsErg.GetLength(0); i++)
            {
                for (int j = 0; j < AnsErg.GetLength(1); j++)
                {
                    double V_Rd = 0;
                    if (AnsErg[i, j] != null && AnsErg[i, j].ModType == "Q")
                    {
                        double zEd1 = ZEd(AnsErg[i, j].Mod_Gew_N_Ed_li, AnsErg[i, j].Mod_Gew_N_Ed_re);

                        if (TmpAnschlussDaten.AppAnlage == "10")
                        {
                            if (zEd1 < -0.001)
                            {
                                V_Rd = AnsErg[i, j].Mod_C_V_Rd;
                            }
                            else if (-0.001 < zEd1 && zEd1 < 0.001)
                            {
                                V_Rd = AnsErg[i, j].Mod_C_V_Rd;
                            }
                            else if (0.001 < zEd1 && zEd1 < AnsErg[i, j].Mod_C_Z_Ed)
                            {
                                V_Rd = AnsErg[i, j].Mod_C_V_Rd;
                            }
                            else if (AnsErg[i, j].Mod_C_ZD_Ed < zEd1 && zEd1 < (AnsErg[i, j].Mod_C_N_Rd))
                            {
                                V_Rd = 2 / 3.0 * (AnsErg[i, j].Mod_C_N_Rd - zEd1);
                            }
                        }
                        else {
                            if (zEd1 < -0.001)
                            {
                                V_Rd = AnsErg[i, j].Mod_C_VD_Rd;
                            }
                            else if (-0.001 < zEd1 && zEd1 < 0.001)       // N = 0 unter gew. Ständiger Last ist die häufigste Bedingung
                            {
                                if (i_sum1 == 0)
                                {
                                    V_Rd = AnsErg[i, j].Mod_C_VZ_Rd;
                                    i_sum1 ++;
                                }
                                else if (i_sum1 > 0)
                                {
                                    V_Rd = AnsErg[i, j].Mod_C_VD_Rd;   // falls es zwei oder mehr Module gibt und die Einflußrichtung symmetrisch auf beide Verteilt ist
                                }
                            }
                            else if (0.001 < zEd1 && zEd1 < AnsErg[i, j].Mod_C_ZD_Ed)
                            {
                                V_Rd = AnsErg[i, j].Mod_C_VZ_Rd;
                            }
                            else if (AnsErg[i, j].Mod_C_ZD_Ed < zEd1 && zEd1 < (AnsErg[i, j].Mod_C_N_Rd))
                            {
                                V_Rd = 2 / 3.0 * (AnsErg[i, j].Mod_C_N_Rd - zEd1);
                            }
                        }

                        if (j == 0)
                        {
                            Mod_V_Rd[i, j] = V_Rd;
                        }
                        else if (j > 0)
                        {
                            if (V_Rd < Mod_V_Rd[i, j - 1])
                            {
                                Mod_V_Rd[i, j] = V_Rd;
                                Mod_V_Rd[i, j - 1] = V_Rd;  //Parallelstahl wird korrigiert
                            }
                            else
                            {
                                Mod_V_Rd[i, j] = Mod_V_Rd[i, j - 1];
                            }
                        }
                        // Stores the module's own value, taken before the row adjustment, on the
                        // shared module object.
                        AnsErg[i, j].Mod_V_Rd = V_Rd;
                    }
                }
            }
            return Mod_V_Rd;
        }

        // Querkrafttragfähigkeit aller Q-Module, min, max etc.
        public double BerechneVRdGesamt(double[,] vrd)
        {
            // Sums the given matrix at the Q cells of AnsErg only, so vrd must be at least as
            // large as AnsErg.
            double vRdGesamt = 0.0;
            for (int i = 0; i < AnsErg.GetLength(0); i++)
            {
                for (int j = 0; j < AnsErg.GetLength(1); j++)
                {
                    if (AnsErg[i, j] != null && AnsErg[i, j].ModType == "Q")
                    {
                        vRdGesamt += vrd[i, j];
                    }
                }
            }
            return vRdGesamt;
        }

        // kombinierte V_Rd-Verteilung (F 45)
        public double[,] VyRdkombiniert()
        {
            double[,] VyRdkomb;
            VyRdkomb = BerechneVRdMatrix();

            // Only with a non-zero VyEd, and not for AppAnlage "10", each Q cell is reduced to
            // min(V_Rd / (1 + |VzEd / VyEd|), Mod_C_VD_Rd / 2), using the row-adjusted V_Rd.
            // Example: V_Rd 20, VzEd 30 and VyEd 10 give 20 / 4 = 5; against 16 / 2 = 8 for a
            // Mod_C_VD_Rd of 16, the result is 5.
            if (Math.Abs(VyEd) > 0.001)
            {
                double VzVyfaktor = Math.Abs(VzEd / VyEd);

                for (int i = 0; i < AnsErg.GetLength(0); i++)
                {
                    for (int j = 0; j < AnsErg.GetLength(1); j++)
                    {
                        if (AnsErg[i, j] != null && AnsErg[i, j].ModType == "Q" && TmpAnschlussDaten.AppAnlage != "10")
                        {
                            VyRdkomb[i, j] = Math.Min(VyRdkomb[i, j] / (1 + VzVyfaktor), AnsErg[i, j].Mod_C_VD_Rd / 2d);
                        }
                    }
                }
            }
            return VyRdkomb;
        }

        // Gesamt-KT bei kombinierter Verteilung V_Rd-Verteilung (F 45)
        public double VyRdkombtotal(double[,] vyrdkombiniert)
        {
            // Every cell is left out when AppAnlage is "10", so the total is then 0 and
            // GetQuerkraftverteilung uses the plain split.
            double vyRdTotal = 0.0;
            for (int i = 0; i < AnsErg.GetLength(0); i++)
            {
                for (int j = 0; j < AnsErg.GetLength(1); j++)
                {
                    if (AnsErg[i, j] != null && AnsErg[i, j].ModType == "Q" && TmpAnschlussDaten.AppAnlage != "10")
                    {
                        vyRdTotal = vyRdTotal + vyrdkombiniert[i, j];
                    }
                }
            }
            return vyRdTotal;
        }


    }
}
