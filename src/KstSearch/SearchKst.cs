/*
 * Filters the connection codes for a girder form and norm down to those that fit the current
 * item's column count, girder height, web and spacing geometry, and loads. GetKstAvailableList
 * copies every value it needs from the ItemData into fields, then runs four filter steps in a
 * fixed order, and each step reads those fields instead of taking parameters. The steps share two
 * lists: they enumerate returnList and remove rejected codes from tempList. The vertical and load
 * steps always copy tempList back into returnList, and the horizontal step does so for girder form
 * 1. Messages for the caller collect in ErrorMessListSearchKst, which is cleared at the start of
 * every search.
 */
using System;
using System.Collections.Generic;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using Ixlavio.Calculation.Isokorb.KST.Main.Position;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstSearch
{
    /// <summary>
    /// An instance can be reused: each GetKstAvailableList call overwrites every mutable field and
    /// clears the message list before filtering.
    /// </summary>
    internal class SearchKst
    {
        #region Properties

        // bin.1 Einbaumaß 1 ist unterschiedlich definiert aber in Abhängigkeit des Stahlquerschnitt plus Dicke Stahlflansch

        #endregion

        #region Read Only

        [System.ComponentModel.Category("02 Ausgabe/Fehler List")]
        [System.ComponentModel.Description("List with comments, errors or remarks")]
        public List<string> ErrorMessListSearchKst { get; }

        // Default definition of bin1 is : Modulmedian + Flanschdicke  
        private double _bin1SingleDef = 25 ;
        /// <summary>
        /// Fixed outer offset subtracted in the mixed and double-sided height checks; unlike
        /// _bin1SingleDef it is never reassigned.
        /// </summary>
        private readonly double _bout1SingleDef = 25;

        #endregion

            #region private Variables

            /// <summary>
            /// Girder form index: 0 to 3 select which column limit the column step reads, and only
            /// 1 enables the horizontal step.
            /// </summary>
            private int _normToUse;
            private int _aktTraegerFormToUse;

            /// <summary>
            /// Load components of load case 1, read only by the zero-test helpers at the end of the
            /// class.
            /// </summary>
            private double _myLf1;
            private double _vzLf1;
            private double _mzLf1;
            private double _vyLf1;
            private double _nxLf1;

            /// <summary>
            /// Load case 2; every helper tests both cases, so a component counts as present when
            /// IstNull fails for either case.
            /// </summary>
            private double _myLf2;
            private double _vzLf2;
            private double _mzLf2;
            private double _vyLf2;
            private double _nxLf2;

            private double _tHoehe;
            private double _tFlangeDicke;
            /// <summary>
            /// Offset used in the double-sided height checks, set per search to (KstQHöhe + flange
            /// thickness) / 2.
            /// </summary>
            private double _bin1DoubleDef;

            /// <summary>
            /// Required column count; a code survives the column step only if its limit for the
            /// current form is at least this.
            /// </summary>
            private int _spalten;
            private double _tSteg;
            private double _uAbstand;

            /// <summary>
            /// Horizontal spacing for the two-column check, fixed per search rather than read from
            /// the item.
            /// </summary>
            private double _bhorizontal;
            #endregion

            #region Constructor

            /// <summary>
            /// The message list is created once here and only cleared later, so a caller may keep
            /// the reference across searches.
            /// </summary>
            public SearchKst()
        {
            ErrorMessListSearchKst = new List<string>();
        }

        #endregion

        #region Public Interfaces


        /// <summary>
        /// Returns the codes left after all filters; an empty list means nothing fits. The "Kein
        /// Anschluss" message is added only when the list is already empty before the load filter.
        /// </summary>
        public List<string> GetKstAvailableList(ItemData aktPos)
        {
            #region Variablen

            _normToUse = aktPos.ItemNormToUse;
            _aktTraegerFormToUse = aktPos.ItemTraegerFormToUse;
            _spalten = aktPos.Spalten;

            _myLf1 = aktPos.Einwirkungen.ItemLoadLf1My;
            _vzLf1 = aktPos.Einwirkungen.ItemLoadLf1Vz;
            _mzLf1 = aktPos.Einwirkungen.ItemLoadLf1Mz;
            _vyLf1 = aktPos.Einwirkungen.ItemLoadLf1Vy;
            _nxLf1 = aktPos.Einwirkungen.ItemLoadLf1Nx;

            _myLf2 = aktPos.Einwirkungen.ItemLoadLf2My;
            _vzLf2 = aktPos.Einwirkungen.ItemLoadLf2Vz;
            _mzLf2 = aktPos.Einwirkungen.ItemLoadLf2Mz;
            _vyLf2 = aktPos.Einwirkungen.ItemLoadLf2Vy;
            _nxLf2 = aktPos.Einwirkungen.ItemLoadLf2Nx;

            _tHoehe = aktPos.ItemTraegerHoehe;
            _tFlangeDicke = aktPos.ItemTraegerTflange;
            _tSteg = aktPos.ItemTraegerTsteg;
            _uAbstand = aktPos.ItemTraegerUu;

            // Example: flange 10 gives a single-sided offset of 35 and a double-sided offset of
            // (KstQHöhe + 10) / 2; both feed the vertical step.
            _bin1DoubleDef = (KstModulParameter.Modulmaße.KstQHöhe + _tFlangeDicke) / 2;
            _bin1SingleDef = 25 + _tFlangeDicke;
            // Default column spacing a1; the two-column check leaves a1 - 100 - 50 for webs and gap.
            _bhorizontal = 180;
            #endregion

            #region COntrols

            // Clearing here keeps messages from an earlier search out of this one.
            if (ErrorMessListSearchKst != null && ErrorMessListSearchKst.Count != 0)
                ErrorMessListSearchKst.Clear();
            #endregion

            #region Liste aller Anschlüsse

            // Fetched by two calls because the filters enumerate returnList while removing from
            // tempList; removing from a List during a foreach over that same list throws.
            var returnList = AnschlussTyp.GetAnschlussCodeList(_aktTraegerFormToUse, _normToUse);

            var tempList = AnschlussTyp.GetAnschlussCodeList(_aktTraegerFormToUse, _normToUse);
            #endregion

            #region Kill Not Possibles
            // Each step is skipped once returnList is empty. The column step removes only from
            // tempList, so the vertical step still enumerates those codes, but its copy-back from
            // tempList keeps them out.
            if (returnList.Count != 0)
                EntferneSpaltenNichtMöglicheAnschlüsse(tempList, returnList);

            if (returnList.Count != 0)
                EntferneVertikalNichtMöglicheAnschlüsse(tempList, returnList);

            if (returnList.Count != 0)
                EntferneHorizontalNichtMöglicheAnschlüsse(tempList, returnList);

            // Must be the last, because of possible error message ! 
            if (returnList.Count != 0)
                EntferneEinwirkungsartNichtMöglicheAnschlüsse(tempList, returnList);
            else if (ErrorMessListSearchKst != null && !ErrorMessListSearchKst.Contains("Kein Anschluss Typ für diese Eingaben/Einwirkung Situation und Träger Daten"))
                ErrorMessListSearchKst.Add("Kein Anschluss Typ für diese Eingaben/Einwirkung Situation und Träger Daten");
            #endregion

            return returnList;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Keeps a code only when the limit AnschlussTyp gives for the current form index 0 to 3 is
        /// at least the required column count. For example, a limit of 1 with 2 columns removes the
        /// code. Any other form index removes nothing. Survivors stay only in tempList; returnList
        /// is unchanged.
        /// </summary>
        private void EntferneSpaltenNichtMöglicheAnschlüsse(List<string> tempList, List<string> returnList)
        {
            foreach (var anschlusscode in returnList)
            {
                var adat = AnschlussTyp.GetAnschlussDaten(anschlusscode);

                switch (_aktTraegerFormToUse)
                {
                    case 0:
                        if (adat.isI < _spalten) tempList.Remove(anschlusscode);
                        break;
                    case 1:
                        if (adat.isU < _spalten) tempList.Remove(anschlusscode);
                        break;
                    case 2:
                        if (adat.isR < _spalten) tempList.Remove(anschlusscode);
                        break;
                    case 3:
                        if (adat.isO < _spalten) tempList.Remove(anschlusscode);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs only for girder form 1 and tests whether webs and gap fit for one or two columns;
        /// other column counts remove nothing. The test does not depend on the code, so every code
        /// that is not a general type gets the same verdict.
        /// </summary>
        private void EntferneHorizontalNichtMöglicheAnschlüsse(List<string> tempList, List<string> returnList)
        {
            if (_aktTraegerFormToUse != 1) return;

            foreach (var anschlusscode in returnList)
            {
                var adat = AnschlussTyp.GetAnschlussDaten(anschlusscode);
                // IsGeneralType
                if (adat.Mod3 == "0" && adat.Mod4 == "0" && adat.Mod5 == "0" && adat.Mod6 == "0" && adat.Mod7 == "0" && adat.Mod8 == "0" && adat.Mod9 == "0")
                    continue;

                switch (_spalten)
                {
                    case 1:
                        // Example: _tSteg 10 and _uAbstand 25 leave 50 - 20 - 25 = 5, so codes
                        // stay; _uAbstand 35 leaves -5 and removes them.
                        if ((50 - 2 * _tSteg - _uAbstand) < 0)
                            tempList.Remove(anschlusscode);
                        break;
                    case 2:
                        // Example: _tSteg 10 and _uAbstand 20 leave 180 - ModulAbstandGew - 50 -
                        // 20 - 20 = 90 - ModulAbstandGew, so codes go once ModulAbstandGew exceeds
                        // 90.
                        if ((_bhorizontal - KstModulParameter.Modulmaße.ModulAbstandGew - 50 - 2 * _tSteg - _uAbstand) < 0)
                            tempList.Remove(anschlusscode);
                        break;
                }

            }
            // The survivors are copied back into the iterated list, so an empty result is seen.
            returnList.Clear();
            returnList.AddRange(tempList);
        }

        /// <summary>
        /// Removes codes whose module stack needs more girder height than is available. The height
        /// needed is built from the edge offsets plus the module heights. Like the horizontal step,
        /// this one also copies the survivors back into the iterated list itself.
        /// </summary>
        private void EntferneVertikalNichtMöglicheAnschlüsse(List<string> tempList, List<string> returnList)
        {
            // Codes are matched by their exact display string. The required height is compared
            // with _tHoehe, and a failing code is removed from tempList only.
            foreach (var anschlusscode in returnList)
            {
                switch (anschlusscode)
                {

                    case "-|-Z-|-":
                    case "-|-Q-|-":
                        // Example: flange 10 makes _bin1SingleDef 35, so a single centred module
                        // needs a girder height of at least 70.
                        if (_tHoehe < 2 * _bin1SingleDef)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "-|-ZZ-|-":
                    // Each extra stacked module adds its height: with flange 10, two Z modules
                    // need 70 + KstZHöhe.
                    if (_tHoehe < 2 * _bin1SingleDef + KstModulParameter.Modulmaße.KstZHöhe)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "-|-QQ-|-":
                    if (_tHoehe < 2 * _bin1SingleDef + KstModulParameter.Modulmaße.KstQHöhe)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "-|-ZZZ-|-":
                    // Three modules add two module heights to the two-offset base.
                    if (_tHoehe < 2 * _bin1SingleDef + 2 * KstModulParameter.Modulmaße.KstZHöhe)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "-|-QQQ-|-":
                    if (_tHoehe < 2 * _bin1SingleDef + 2 * KstModulParameter.Modulmaße.KstQHöhe)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "-|ZQ|-":
                case "-|QZ|-":

                    // Two modules side by side add only the mean of their heights; with flange 10,
                    // ZQ needs 70 + (KstQHöhe + KstZHöhe) / 2.
                    if (_tHoehe < 2 * _bin1SingleDef + (KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstZHöhe) / 2)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "-|QQ|-":

                    if (_tHoehe < 2 * _bin1SingleDef + (KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstQHöhe) / 2)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "Z|-Q|-":
                case "Q|-Z|-":
                case "Q|-Q|-":

                case "-|Z-|Q":
                case "-|Q-|Z":
                case "-|Q-|Q":
                    // One single-sided offset plus a Q height, minus the fixed 25: with flange 10
                    // that is 35 + KstQHöhe - 25, so the girder must be at least KstQHöhe + 10
                    // high.
                    if (_tHoehe < (_bin1SingleDef + KstModulParameter.Modulmaße.KstQHöhe - _bout1SingleDef))
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "Z|ZQ|Q":
                case "Q|QZ|Z":
                    // Uses the double-sided offset twice; with flange 10 that is KstQHöhe + 10
                    // plus the mean module height.
                    if (_tHoehe < 2 * _bin1DoubleDef + (KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstZHöhe) / 2)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "Q|QQ|Q":
                    if (_tHoehe < 2 * _bin1DoubleDef + (KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstQHöhe) / 2)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;
                case "Z|-Q|Q":
                case "Q|-Q|Q":
                case "Q|Q-|Z":
                case "Q|Q-|Q":
                    // Example with flange 10: (KstQHöhe + 10) / 2 + KstQHöhe - 25.
                    if (_tHoehe < (_bin1DoubleDef + KstModulParameter.Modulmaße.KstQHöhe - _bout1SingleDef))
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;
                case "Z|-QQ|Q":
                case "Q|-QQ|Q":
                case "Q|QQ-|Z":
                case "Q|QQ-|Q":
                    // Same as the previous group but with two Q heights in the stack.
                    if (_tHoehe < (_bin1DoubleDef + KstModulParameter.Modulmaße.KstQHöhe * 2 - _bout1SingleDef))
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "Z|-Q-|Q":
                case "Q|-Q-|Z":
                case "Q|-Q-|Q":
                    // Half the girder height is compared, so the bound on _tHoehe is twice the
                    // right side: 2 × KstQHöhe - 50.
                    if (_tHoehe / 2 < KstModulParameter.Modulmaße.KstQHöhe / 2 + KstModulParameter.Modulmaße.KstQHöhe / 2 - _bout1SingleDef)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                case "Z|-QQ-|Q":
                case "Q|-QQ-|Z":
                case "Q|-QQ-|Q":
                    // Doubled, the bound on _tHoehe is 3 × KstQHöhe - 50.
                    if (_tHoehe / 2< KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstQHöhe / 2 - _bout1SingleDef)
                    {
                        if (tempList.Contains(anschlusscode))
                            tempList.Remove(anschlusscode);
                    }
                    break;

                // These three codes have no height check and always stay.
                case "Z|--|Q":
                    break;
                case "Q|--|Z":
                    break;

                case "Q|--|Q":
                    break;

                default:
                    // An unknown code stays in the list. The message list is cleared first, so
                    // this database message replaces any earlier one, and repeated unknown codes
                    // add it only once.
                    ErrorMessListSearchKst.Clear();
                    if (!ErrorMessListSearchKst.Contains("Datenbank Fehler, Anschluss Typ nicht Vorhanden in der DataList"))
                        ErrorMessListSearchKst.Add("Datenbank Fehler, Anschluss Typ nicht Vorhanden in der DataList");
                    break;
                }
            }
            // Both branches leave returnList holding exactly tempList's codes, including the empty
            // case.
            if (tempList.Count != 0)
            {
                returnList.Clear();
                foreach (var anschlusscode in tempList)
                {
                    returnList.Add(anschlusscode);
                }
            }
            else
            {
                returnList.Clear();
            }

        }

        /// <summary>
        /// With loads beyond normal force, a code must match each load component's presence. With
        /// normal force only, codes with both KstQn and KstZn nonzero, or with a DisplayCode that
        /// is not a palindrome, are removed. With no load at all nothing is removed. In every case
        /// returnList is then replaced by tempList.
        /// </summary>
        private void EntferneEinwirkungsartNichtMöglicheAnschlüsse(List<string> tempList, List<string> returnList)
        {
            if (!KeinEinwirkung() && !NurNormalKraefte())
            {
                foreach (var anschlusscode in returnList)
                {
                    var adat = AnschlussTyp.GetAnschlussDaten(anschlusscode);
                    // The exclusive or removes a code when exactly one of "no My" and My0 holds:
                    // with My present a code with My0 set goes, with My absent a code without My0
                    // goes. Present Mz, Vz or Vy then remove codes flagged Mz0, Qz0 or Qy0, and
                    // the else-if chain stops at the first reason.
                    if (KeinMomentY() ^ adat.My0) tempList.Remove(anschlusscode);
                    else if (!KeinMomentZ() & adat.Mz0) tempList.Remove(anschlusscode);
                    else if (!KeinQuerkraftZ() & adat.Qz0) tempList.Remove(anschlusscode);
                    else if (!KeinQuerkraftY() & adat.Qy0) tempList.Remove(anschlusscode);
                }
            }
            else if (NurNormalKraefte())
            {
                // remove all not normal force capable connections or not symmetric
                foreach (var anschlusscode in returnList)
                {
                    var adat = AnschlussTyp.GetAnschlussDaten(anschlusscode);
                    // The non-short-circuit operators evaluate both sides, so IstSymmetrisch runs
                    // for every code. Example: "Z|ZQ|Q" goes because its ends Z and Q differ,
                    // whatever its KstQn and KstZn are.
                    if ((adat.KstQn != 0 & adat.KstZn != 0) | !IstSymmetrisch(adat.DisplayCode)) tempList.Remove(anschlusscode);
                }
              
            }

            if (tempList.Count != 0)
            {
                returnList.Clear();
                foreach (var anschlusscode in tempList)
                {
                    returnList.Add(anschlusscode);
                }
            }
            else
            {
                returnList.Clear();
            }
        }

        #region Convenience Method for Loading
        /// <summary>
        /// True only when IstNull holds for all five components in both load cases.
        /// </summary>
        private bool KeinEinwirkung()
        {
            return KstMath.IstNull(_myLf1) && KstMath.IstNull(_myLf2)
                                            && KstMath.IstNull(_mzLf1) && KstMath.IstNull(_mzLf2)
                                            && KstMath.IstNull(_vzLf1) && KstMath.IstNull(_vzLf2)
                                            && KstMath.IstNull(_vyLf1) && KstMath.IstNull(_vyLf2)
                                            && KstMath.IstNull(_nxLf1) && KstMath.IstNull(_nxLf2);
        }

        /// <summary>
        /// True when every moment and shear value passes IstNull and at least one Nx value does
        /// not. With all loads zero this gives false, so the load step then removes nothing.
        /// </summary>
        private bool NurNormalKraefte()
        {
            return KstMath.IstNull(_myLf1) && KstMath.IstNull(_myLf2)
                                            && KstMath.IstNull(_mzLf1) && KstMath.IstNull(_mzLf2)
                                            && KstMath.IstNull(_vzLf1) && KstMath.IstNull(_vzLf2)
                                            && KstMath.IstNull(_vyLf1) && KstMath.IstNull(_vyLf2)
                                            && (!KstMath.IstNull(_nxLf1) || !KstMath.IstNull(_nxLf2));
        }

        /// <summary>
        /// Each single-component helper needs both load cases to pass IstNull, so a value in either
        /// case counts as present.
        /// </summary>
        private bool KeinMomentY()
        {
            return KstMath.IstNull(_myLf1) && KstMath.IstNull(_myLf2);
        }

        private bool KeinMomentZ()
        {
            return KstMath.IstNull(_mzLf1) && KstMath.IstNull(_mzLf2);
        }

        private bool KeinQuerkraftY()
        {
            return KstMath.IstNull(_vyLf1) && KstMath.IstNull(_vyLf2);
        }

        private bool KeinQuerkraftZ()
        {
            return KstMath.IstNull(_vzLf1) && KstMath.IstNull(_vzLf2);
        }

        #endregion

        /// <summary>
        /// Compares characters from both ends up to the middle. The middle character of an odd
        /// length is never compared, and an empty string counts as symmetric. Example: "Q|QQ|Q"
        /// matches Q/Q, |/| and Q/Q and returns true.
        /// </summary>
        private Boolean IstSymmetrisch(string val)
        {
            for (int i = 0; i < val.Length / 2; i++)
            {
                string firstHalfVal = val.Substring(i, 1);
                string secondHalfVal = val.Substring(val.Length - 1 - i, 1);

                if (firstHalfVal != secondHalfVal) return false;
            }
            return true;
        }

        #endregion
    }
}
