/*
 * Lays out the modules of one connection type as a 13-row by 4-column grid, spreads the design
 * forces over that grid, runs a check on each module and sums up the results. The constructor
 * looks up the connection data by code and builds a first grid. GetKstModulData builds a fresh
 * grid for load case 1 or 2 and passes it through GetAnschlussErg, which spreads normal forces,
 * then shear forces for codes containing "Q", and then runs the checks. The normal-force step
 * stores _ez and _nGew in fields, and the checks read them, so it must run first. The remaining
 * public methods read finished grids to give the pass status, module counts and names, counts of
 * insulating spacers and the highest utilisation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;
using Ixlavio.Calculation.Isokorb.KST.Main.KstBemessung;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using Ixlavio.Calculation.Isokorb.KST.Main.Position;
using Ixlavio.Common.Lokalisierung;
namespace Ixlavio.Calculation.Isokorb.KST.Main.KstAnschluss
{
    public class Anschluss
    {
        #region Felder
        /// <summary>
        /// Filled by each normal-force distribution and handed unchanged to the Z and Q module
        /// checks in MakeNachweise.
        /// </summary>
        private Double[] _ez;
        private Int32 _nGew;
        public readonly String AnschlussCode;
        private readonly Int32 _gsDurchmesser;
        private readonly Int32 _spaltenAnzahl;
        private readonly Double _bin1;
        private readonly Double _bout1;
        private readonly Double _bin2;
        private readonly Double _a1;
        private readonly Double _traegerHoehe;
        private readonly Double _traegerBreite;
        private readonly Double _traegerTflange;
        private readonly Double _traegerTsteg;
        public AnschlussDaten.AnschlussDaten Eigenschaften;
        /// <summary>
        /// Kept so that ModZ can read the Automatik flag.
        /// </summary>
        private readonly ItemData _itemData;
        /// <summary>
        /// Grid built once by the constructor; GetKstModulData builds separate grids and does not
        /// write into this one.
        /// </summary>
        public KstModulData[,] Module;
        public LfErgebnisse lastfall;
        /// <summary>
        /// Holds the grid of the latest call for load case 1 and is replaced on every such call, as
        /// tmpAnschlussLf2 is for load case 2.
        /// </summary>
        public KstModulData[,] tmpAnschlussLf1;
        public KstModulData[,] tmpAnschlussLf2;
        public String BestellbezeichnungSn;
        public String BestellbezeichnungSv;
        public String BestellbezeichnungAltSn;
        public String BestellbezeichnungAltSv;
        #endregion
        #region Property
        [Category("01 Fehler/" + "Message List")]
        [Description("Fehler/" + "Message List")]
        public List<String> ErrorMessageListKstCalc { get; private set; }
        #endregion
        /// <summary>
        /// Eigenschaften and all geometry fields must be set before ErstelleAnschluss runs, because
        /// the grid layout reads the row codes and AppAnlage and the module positions read
        /// _spaltenAnzahl, _a1, _bin1, _bin2 and _bout1.
        /// </summary>
        public Anschluss(ItemData itemData, String anschlCode, Int32 gsDurchmesser, Int32 spaltenAnzahl, Double bin1, Double bin2, Double bout1, Double a1, List<IsokorbDaten> isokorbDaten)
        {
            AnschlussCode = anschlCode;
            Eigenschaften = AnschlussTyp.GetAnschlussDaten(AnschlussCode);
            _gsDurchmesser = gsDurchmesser;
            _spaltenAnzahl = spaltenAnzahl;
            _traegerHoehe = itemData.ItemTraegerHoehe;
            _traegerBreite = itemData.ItemTraegerBreite;
            _traegerTflange = itemData.ItemTraegerTflange;
            _traegerTsteg = itemData.ItemTraegerTsteg;
            _bin1 = bin1;
            _bout1 = bout1;
            _bin2 = bin2;
            _a1 = a1;
            _itemData = itemData;
            ErrorMessageListKstCalc = new List<String>();
            Module = ErstelleAnschluss(isokorbDaten);
        }
        #region Modul
        /// <summary>
        /// Thirteen rows, one for each code Mod0 to Mod12; of the four columns only the first
        /// _spaltenAnzahl are filled, and the others stay null.
        /// </summary>
        private readonly Int32 zeilen = 13;
        private readonly Int32 spalten = 4;
        #endregion

        #region Anzahl Module, Dz und Dezst
        public Int32 AnzahlSn16Module { get; set; }
        public Int32 AnzahlSv16Module { get; set; }
        public Int32 AnzahlSn22Module { get; set; }
        public Int32 AnzahlSv22Module { get; set; }
        public String ModulAnzahlstr { get; set; }
        public Int32 Anzahl20ErDzst { get; set; }
        public Int32 Anzahl30ErDzst { get; set; }
        public Int32 AnzahlTypSn { get; set; }
        public Int32 AnzahlTypSv { get; set; }
        #endregion
        #region Berechnung
        /// <summary>
        /// Accepts only lf 1 or 2 and returns null for any other value; each call builds a new
        /// grid, so results from an earlier call of the same load case are not reused.
        /// </summary>
        public KstModulData[,] GetKstModulData(Int32 lf, Double nx, Double my, Double mz, Double vy, Double vz, List<IsokorbDaten> isokorbDaten)
        {
            if (lf == 1)
            {
                tmpAnschlussLf1 = ErstelleAnschluss(isokorbDaten);
                // GetAnschlussErg takes vz before mz and vy, so the arguments are passed in that
                // order rather than in this method's order.
                return GetAnschlussErg(tmpAnschlussLf1, nx, my, vz, mz, vy);
            }
            if (lf == 2)
            {
                tmpAnschlussLf2 = ErstelleAnschluss(isokorbDaten);
                return GetAnschlussErg(tmpAnschlussLf2, nx, my, vz, mz, vy);
            }
            return null;

        }
        public Boolean GetStatusFürAlleLastfälle(KstModulData[,] ergLf1, KstModulData[,] ergLf2)
        {
            return GetStatusFürLastfall(ergLf1) && GetStatusFürLastfall(ergLf2);
        }
        /// <summary>
        /// Returns true only if the grid holds at least one module and every module in it passes; a
        /// grid with no modules gives false, and the first failing module ends the scan.
        /// </summary>
        public Boolean GetStatusFürLastfall(KstModulData[,] ergLf1)
        {
            Boolean astatus = false;
            for (Int32 i = 0; i < ergLf1.GetLength(0); ++i)
            {
                for (Int32 j = 0; j < ergLf1.GetLength(1); ++j)
                {
                    if (ergLf1[i, j] != null)
                    {
                        if (ergLf1[i, j].NachweisMod_OK)
                        {
                            astatus = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return astatus;
        }
        public KstModulData[,] GetAnschlussErg(KstModulData[,] tmpAnschlussLf, Double nx, Double my, Double vz, Double mz, Double vy)
        {
            GetSetNormalKraefte(tmpAnschlussLf, nx, my, mz);
            // Codes without "Q" skip the shear distribution, so their Q modules keep the shear
            // values they were built with.
            if (AnschlussCode.Contains("Q"))
                GetSetQuerKraefte(tmpAnschlussLf, vz, vy);
            MakeNachweise(tmpAnschlussLf, nx, mz);
            return tmpAnschlussLf;
        }
        /// <summary>
        /// Each row code decides the row: "Z" puts a KstZModul in every used column, "Q" a
        /// KstQModul, and any other code leaves the row empty.
        /// </summary>
        private KstModulData[,] ErstelleAnschluss(List<IsokorbDaten> isokorbDaten)
        {
            KstModulData[,] ret = new KstModulData[zeilen, spalten];
            String[] tempModPos = new String[ret.GetLength(0)];
            FillTempModPosArray(ref tempModPos);
            var reiheNummer = 1;
            for (Int32 z = 0; z < tempModPos.Length; ++z)
            {
                var spaltenNummer = 1;
                for (Int32 y = 0; y < _spaltenAnzahl; ++y)
                {
                    if (tempModPos[z] == "Z")
                    {
                        ret[z, y] = new KstZModul(_gsDurchmesser, Eigenschaften.AppAnlage, isokorbDaten);
                    }
                    else if (tempModPos[z] == "Q")
                    {
                        ret[z, y] = new KstQModul(_gsDurchmesser, Eigenschaften.AppAnlage, isokorbDaten);
                    }
                    else
                    {
                        // An empty cell does not advance the column counter, so column numbers in
                        // ModId start at 1 in every filled row.
                        continue;
                    }
                    ret[z, y].Mod_Y = ModY(y);
                    ret[z, y].Mod_Z = ModZ(z);
                    // ModId is "row/column". The row number counts every row whose code is not
                    // "0". With codes "0","Z","0","Q" and two columns, the result is "1/1","1/2"
                    // on grid row 1 and "2/1","2/2" on grid row 3.
                    ret[z, y].ModId = reiheNummer.ToString() + "/" + spaltenNummer.ToString();
                    ++spaltenNummer;
                }
                if (tempModPos[z] != "0")
                    ++reiheNummer;
            }
            return ret;
        }



        /// <summary>
        /// Writes the left and right normal forces into each module and stores _ez and _nGew for
        /// the checks that follow.
        /// </summary>
        private void GetSetNormalKraefte(KstModulData[,] tmpAnschlussLf, Double nx, Double my, Double mz)
        {
            NormalkraftVerteilung normalkraftVerteilung = new NormalkraftVerteilung(nx, my, mz);
            Double?[,,] ret = normalkraftVerteilung.GetNormalKraefte(Eigenschaften, _spaltenAnzahl, _traegerHoehe, _traegerBreite, _traegerTflange, _traegerTsteg, Modulmaße.ModulAbstandGew, Modulmaße.ModulBreite, _bout1, _bin1, _a1);
            _ez = normalkraftVerteilung.Ez;
            _nGew = normalkraftVerteilung.NumGew;
            for (Int32 i = 0; i < tmpAnschlussLf.GetLength(0); ++i)
            {
                for (Int32 j = 0; j < tmpAnschlussLf.GetLength(1); ++j)
                {
                    if (tmpAnschlussLf[i, j] != null)
                    {
                        // The result is indexed [row, side, column], with side 0 for left and 1
                        // for right; a null entry leaves the module's current value.
                        if (ret[i, 0, j] != null)
                            tmpAnschlussLf[i, j].Mod_Gew_N_Ed_li = ret[i, 0, j].Value;
                        if (ret[i, 1, j] != null)
                            tmpAnschlussLf[i, j].Mod_Gew_N_Ed_re = ret[i, 1, j].Value;
                    }
                }
            }
        }
        /// <summary>
        /// The result is indexed [row, component, column], with 0 for vz and 1 for vy; only cells
        /// holding Q modules receive values.
        /// </summary>
        private void GetSetQuerKraefte(KstModulData[,] tmpAnschluss, Double vz, Double vy)
        {
            QuerkraftVerteilung querkraftVerteilung = new QuerkraftVerteilung(vz, vy, tmpAnschluss, Eigenschaften);
            Double?[,,] ret = querkraftVerteilung.GetSetQuerKraefte();
            for (Int32 i = 0; i < tmpAnschluss.GetLength(0); ++i)
            {
                for (Int32 j = 0; j < tmpAnschluss.GetLength(1); ++j)
                {
                    if (tmpAnschluss[i, j] == null) continue;
                    if (tmpAnschluss[i, j].ModType != "Q") continue;
                    if (ret[i, 0, j] != null)
                    {
                        tmpAnschluss[i, j].Mod_V_z_Ed = ret[i, 0, j].Value;
                        tmpAnschluss[i, j].Mod_V_Ed = ret[i, 0, j].Value;
                    }
                    // Without a vy entry, Mod_V_Ed stays at vz alone.
                    if (ret[i, 1, j] == null) continue;
                    tmpAnschluss[i, j].Mod_V_y_Ed = ret[i, 1, j].Value;
                    // With both entries, Mod_V_Ed is their signed sum, e.g. vz 10 and vy -4 give
                    // 6; with only vy, Mod_V_Ed is not set here.
                    if (ret[i, 0, j] != null)
                        tmpAnschluss[i, j].Mod_V_Ed = ret[i, 0, j].Value + ret[i, 1, j].Value;
                }
            }
        }
        /// <summary>
        /// Runs the check that matches each module, and each check receives the module object
        /// itself. Z modules and ordinary Q modules also get nx, mz and the stored _ez and _nGew,
        /// so GetSetNormalKraefte must have run on this grid first.
        /// </summary>
        private void MakeNachweise(KstModulData[,] tmpAnschluss, Double nx, Double mz)
        {
            for (Int32 i = 0; i < tmpAnschluss.GetLength(0); ++i)
            {
                for (Int32 j = 0; j < tmpAnschluss.GetLength(1); ++j)
                {
                    if (tmpAnschluss[i, j] == null) continue;
                    if (tmpAnschluss[i, j].ModType == "Z")
                    {
                        NachweisKstZModul bemessungZ1 = new NachweisKstZModul(tmpAnschluss[i, j]);
                        bemessungZ1.MachNachweisZ(nx, mz, _ez, _nGew);
                    }
                    else if (tmpAnschluss[i, j].ModType == "Q")
                    {
                        // Q modules with AppAnlage "10" use the Q1 check, which works only from
                        // values already stored on the module.
                        if (tmpAnschluss[i, j].ModAppAnlage == "10")
                        {
                            NachweisKstQ1Modul q1Modul = new NachweisKstQ1Modul(tmpAnschluss[i, j]);
                            q1Modul.MachNachweisQ1();
                        }
                        else
                        {
                            NachweisKstQModul qModul = new NachweisKstQModul(tmpAnschluss[i, j]);
                            qModul.MachNachweisQ(nx, mz, _ez, _nGew);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same distribution as GetSetNormalKraefte, but it writes into a result grid of type
        /// LfErgebnisse and also overwrites _ez and _nGew.
        /// </summary>
        private void BerechneNormalkräfte(LfErgebnisse[,] tmplfErgebnis, Double nx, Double my, Double mz)
        {
            NormalkraftVerteilung normalkraftVerteilung = new NormalkraftVerteilung(nx, my, mz);
            Double?[,,] ret = normalkraftVerteilung.GetNormalKraefte(Eigenschaften, _spaltenAnzahl, _traegerHoehe, _traegerBreite, _traegerTflange, _traegerTsteg, Modulmaße.ModulAbstandGew, Modulmaße.ModulBreite, _bout1, _bin1, _a1);
            _ez = normalkraftVerteilung.Ez;
            _nGew = normalkraftVerteilung.NumGew;
            // Loops over the fixed 13 by 4 size rather than the array's own size, so the array
            // passed in must be at least that large.
            for (Int32 i = 0; i < zeilen; ++i)
            {
                for (Int32 j = 0; j < spalten; ++j)
                {
                    if (tmplfErgebnis[i, j] != null)
                    {
                        if (ret[i, 0, j] != null)
                            tmplfErgebnis[i, j].NEdlinks = ret[i, 0, j].Value;
                        if (ret[i, 1, j] != null)
                            tmplfErgebnis[i, j].NEdrechts = ret[i, 1, j].Value;
                    }
                }
            }
        }
        #endregion
        #region Hilfsmethoden

        /// <summary>
        /// The array needs 13 entries, and each index matches the grid row, so ModZ sees the same
        /// row numbers.
        /// </summary>
        private void FillTempModPosArray(ref String[] tempModPos)
        {
            tempModPos[0] = Eigenschaften.Mod0;
            tempModPos[1] = Eigenschaften.Mod1;
            tempModPos[2] = Eigenschaften.Mod2;
            tempModPos[3] = Eigenschaften.Mod3;
            tempModPos[4] = Eigenschaften.Mod4;
            tempModPos[5] = Eigenschaften.Mod5;
            tempModPos[6] = Eigenschaften.Mod6;
            tempModPos[7] = Eigenschaften.Mod7;
            tempModPos[8] = Eigenschaften.Mod8;
            tempModPos[9] = Eigenschaften.Mod9;
            tempModPos[10] = Eigenschaften.Mod10;
            tempModPos[11] = Eigenschaften.Mod11;
            tempModPos[12] = Eigenschaften.Mod12;
        }

        /// <summary>
        /// Gives a row's vertical position measured from the girder's mid-height, using half the
        /// girder height and the edge distances; rows outside 0 to 12 give 0.0.
        /// </summary>
        public Double ModZ(Int32 reihe)
        {
            Double th = _traegerHoehe;
            Double ret = 0.0;
            if (_itemData.Automatik)
            {
                switch (reihe)
                {
                    // Rows 0, 1, 11 and 12 get 999.0 rather than a position from the geometry.
                    case 0: ret = 999.0; break;
                    case 1: ret = 999.0; break;
                    // With height 300, _bout1 50, _bin1 40 and _bin2 60: row 2 is -200, row 3 is
                    // -110, row 4 is -50, row 7 is 110, row 8 is 50 and row 10 is 200.
                    case 2: ret = -th / 2.0 - _bout1; break;
                    case 3: ret = -th / 2.0 + _bin1; break;
                    case 4: ret = -th / 2.0 + _bin1 + _bin2; break;
                    case 5: ret = -th / 2.0 + _bin1; break;
                    case 6: ret = 0.0; break;
                    case 7: ret = th / 2.0 - _bin1; break;
                    case 8: ret = th / 2.0 - _bin1 - _bin2; break;
                    case 9: ret = th / 2.0 - _bin1; break;
                    case 10: ret = th / 2.0 + _bout1; break;
                    case 11: ret = 999.0; break;
                    case 12: ret = 999.0; break;
                }
            }
            else
            {
                switch (reihe)
                {
                    case 0: ret = 999.0; break;
                    case 1: ret = 999.0; break;
                    case 2: ret = -th / 2.0 - _bout1; break;
                    case 3: ret = -th / 2.0 + _bin1; break;
                    case 4: ret = -th / 2.0 + _bin1 + _bin2; break;
                    case 5: ret = -th / 2.0 + _bin1; break;
                    case 6: ret = 0.0; break;
                    case 7: ret = th / 2.0 - _bin1; break;
                    case 8: ret = th / 2.0 - _bin1 - _bin2; break;
                    case 9: ret = th / 2.0 - _bin1; break;
                    case 10: ret = th / 2.0 + _bout1; break;
                    case 11: ret = 999.0; break;
                    case 12: ret = 999.0; break;
                }
            }

            return ret;
        }

        /// <summary>
        /// One column sits at 0; two columns sit at ±_a1/2, e.g. _a1 100 gives 50 for column 0 and
        /// -50 for column 1; any other column count gives 0.0.
        /// </summary>
        public Double ModY(Int32 spalte)
        {
            Double ret = 0.0;
            switch (_spaltenAnzahl)
            {
                case 1: ret = 0.0; break;
                case 2:
                    if (spalte == 0) { ret = _a1 / 2; }
                    else if (spalte == 1) { ret = - _a1 / 2; }
                    break;
            }
            return ret;
        }
        #endregion
        #region Weitere Berechnungen
        /// <summary>
        /// Resets the counts, then, only when status is true and a grid is given, counts Z modules
        /// as Sn and Q modules as Sv, split by bar diameter 16 or 22. Names and designations come
        /// from the last module of each type in row-major order.
        /// </summary>
        public void SetzeModulAnzahl(bool status, KstModulData[,] ansErg)
        {
            AnzahlSv16Module = 0;
            AnzahlSv22Module = 0;
            AnzahlSn16Module = 0;
            AnzahlSn22Module = 0;
            String nameSn = "";
            String nameAltSn = "";
            String nameSv = "";
            String nameAltSv = "";
            String bestellBezSn = "";
            String bestellBezSv = "";
            if (status && ansErg != null)
            {
                for (var i = 0; i < ansErg.GetLength(0); ++i)
                {
                    for (var j = 0; j < ansErg.GetLength(1); ++j)
                    {
                        if (ansErg[i, j] != null)
                        {
                            if (ansErg[i, j].ModType == "Z")
                            {
                                // Every module shares one bar diameter, so only one of the two
                                // counters can grow; for a diameter other than 16 or 22 both stay
                                // 0.
                                if (_gsDurchmesser == 16) AnzahlSn16Module += 1;
                                if (_gsDurchmesser == 22) AnzahlSn22Module += 1;
                                // The Alt designations are written only when a module of that type
                                // is found, so otherwise they keep their earlier values, unlike
                                // BestellbezeichnungSn and Sv, which are reset to "".
                                BestellbezeichnungAltSn = ansErg[i, j].ModBestellBezeichnungAlt;
                                nameSn = ansErg[i, j].ModName;
                                nameAltSn = ansErg[i, j].ModNameMitTragstufeAlt;
                                bestellBezSn = ansErg[i, j].ModBestellBezeichnung;
                            }
                            else if (ansErg[i, j].ModType == "Q")
                            {
                                if (_gsDurchmesser == 16) AnzahlSv16Module += 1;
                                if (_gsDurchmesser == 22) AnzahlSv22Module += 1;
                                BestellbezeichnungAltSv = ansErg[i, j].ModBestellBezeichnungAlt;
                                nameSv = ansErg[i, j].ModName;
                                nameAltSv = ansErg[i, j].ModNameMitTragstufeAlt;
                                bestellBezSv = ansErg[i, j].ModBestellBezeichnung;
                            }
                        }
                    }
                }
            }
            // The Max picks whichever diameter counter was used.
            AnzahlTypSn = Math.Max(AnzahlSn16Module, AnzahlSn22Module);
            AnzahlTypSv = Math.Max(AnzahlSv16Module, AnzahlSv22Module);
            BestellbezeichnungSn = bestellBezSn;
            BestellbezeichnungSv = bestellBezSv;
            // Parentheses are added only when an alternative name exists.
            nameAltSn = nameAltSn == "" ? "" : " (" + nameAltSn + ")";
            nameAltSv = nameAltSv == "" ? "" : " (" + nameAltSv + ")";
            // With only Q modules this gives "n x name (alt)" for Sv; with only Z modules the same
            // for Sn; with none it gives ""; with both it gives "Sn part | Sv part", e.g. "4 x A
            // (B) | 2 x C".
            ModulAnzahlstr = AnzahlTypSn == 0 && AnzahlTypSv != 0
                ? AnzahlTypSv + " x " + nameSv + nameAltSv
                : AnzahlTypSv == 0 && AnzahlTypSn != 0
                    ? AnzahlTypSn + " x " + nameSn + nameAltSn
                    : AnzahlTypSv == 0 && AnzahlTypSn == 0
                        ? ""
                        : AnzahlTypSn + " x " + nameSn + nameAltSn + " | " + AnzahlTypSv + " x " + nameSv + nameAltSv;

        }

        /// <summary>
        /// Sets all four counters to zero and builds the summary from the stored order
        /// designations, giving "0 x &lt;Sn&gt; | 0 x &lt;Sv&gt;".
        /// </summary>
        public void SetzeModulAnzahlNull()
        {
            AnzahlSv16Module = 0;
            AnzahlSv22Module = 0;
            AnzahlSn16Module = 0;
            AnzahlSn22Module = 0;
            ModulAnzahlstr = Math.Max(AnzahlSn16Module, AnzahlSn22Module) + " x " + BestellbezeichnungSn + " | " + Math.Max(AnzahlSv16Module, AnzahlSv22Module) + " x " + BestellbezeichnungSv;
        }
        /// <summary>
        /// Counts the insulating spacers of 20 and 30 in the gaps between module rows, using only
        /// column 0, and multiplies the totals by the column count; returns early and leaves the
        /// properties unchanged when status is false.
        /// </summary>
        [Category("03 Ausgabe")]
        [Description("Dämmzwischenstücke")]
        public void SetzeAnzahlDzwst(bool status, KstModulData[,] ansErg)
        {
            var anz20 = 0;
            var anz30 = 0;
            var modZ = new List<Double>();
            if (!status) return;
            // Zählen der Module/Zwischchenstücke
            for (var i = 0; i < ansErg.GetLength(0); ++i)
            {
                // Rows with no module in column 0 are skipped, so each gap is measured between
                // filled rows only.
                if (ansErg[i, 0] == null) continue;
                {
                    // Module bottom and top are rounded to whole numbers; Convert.ToInt32 rounds
                    // halves to the nearest even number.
                    var unten = Convert.ToInt32(ansErg[i, 0].Mod_Z - 0.5 * ansErg[i, 0].ModHoehe);
                    var oben = Convert.ToInt32(ansErg[i, 0].Mod_Z + 0.5 * ansErg[i, 0].ModHoehe);
                    if (modZ.Count == 0)
                    {
                        modZ.Add(oben);
                    }
                    else if (modZ.Count > 0)
                    {
                        modZ.Add(unten);
                        // The gap runs from the top of the previous filled row to the bottom of
                        // this one.
                        var zwst = Convert.ToInt32(modZ[modZ.Count - 1] - modZ[modZ.Count - 2]);
                        // Each full 30 of gap takes one 30 spacer. A remainder of 1 to 20 takes
                        // one 20 spacer, and 21 to 29 takes one more 30. Gap 75 gives two 30s and
                        // one 20; gap 55 gives two 30s.
                        anz30 = anz30 + (zwst / 30);
                        var rest = zwst % 30;
                        if (rest > 0 && rest <= 20)
                        {
                            ++anz20;
                        }
                        else if (rest > 20)
                        {
                            ++anz30;
                        }
                        modZ.Add(oben);
                    }
                }
            }
            // Every column has the same gaps, so the counts scale with the number of columns.
            anz20 = anz20 * _spaltenAnzahl;
            anz30 = anz30 * _spaltenAnzahl;
            Anzahl20ErDzst = anz20;
            Anzahl30ErDzst = anz30;
        }

        /// <summary>
        /// Returns the highest NachweisMod of all modules in the grid, or 999.0 when the grid is
        /// null or holds no modules.
        /// </summary>
        public Double BerechneMaxAusnutzung(KstModulData[,] ansErg)
        {
            var i1 = 0;
            var ret = 999.0;
            if (ansErg != null)
            {
                for (var i = 0; i < ansErg.GetLength(0); ++i)
                {
                    for (var j = 0; j < ansErg.GetLength(1); ++j)
                    {
                        if (ansErg[i, j] != null)
                        {
                            // The first module found replaces the starting 999.0, so the maximum
                            // is taken over real values only.
                            if (i1 == 0)
                            {
                                ret = ansErg[i, j].NachweisMod;
                                i1++;
                            }
                            else
                            {
                                ret = Math.Max(ret, ansErg[i, j].NachweisMod);
                            }
                        }
                    }
                }
            }
            return ret;
        }
        #endregion
    }
}
