/*
 * Reads an XML file and turns it into a list of KstMain items, one for each ItemName entry. Every
 * element of the document is visited in order. Project_data entries fill a Projektdaten object and
 * pick the item's Projektort. Each Item_data entry is an Attribute name with a Value, and it sets
 * one field of the item currently being built. An ItemName after the first closes that item,
 * re-adds its listeners, sizes its plate unless it is manual, stores it and starts a new item with
 * the same Projektort. Numbers are read under the invariant culture, and fields whose text does
 * not parse get -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits;
using Ixlavio.Calculation.Isokorb.KST.Main.Projekt;
using System.Threading;
using System.Globalization;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KSTDateiEinlesen
{
    /// <summary>
    ///     Class to read old Isokorb KST-Main Files.
    /// </summary>
    public class DateiEinlesen
    {
        /// <summary>
        ///     Importiert die alten KST-Main Dateien (KST3)
        /// </summary>
        /// <param name="pfad">The path.</param>
        /// <returns></returns>
        public static List<KstMain> HoleKstMainObjekteausAlterDatei(string pfad)
        {
            // The extension check is a substring test anywhere in the path, in any letter case; any
            // other path yields null rather than an empty list.
            if (!pfad.Contains(".KST3", StringComparison.OrdinalIgnoreCase) && !pfad.Contains(".sxik3", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            var _KstMainListe = new List<KstMain>();

            XDocument _DocF;

            try
            {
                _DocF = XDocument.Load(pfad);
            }
            catch (Exception ex)
            {
                // Any load failure, whether a missing file or malformed XML, reaches the caller as
                // a plain Exception carrying the original message.
                throw new Exception(ex.Message);
            }

            // Numbers in the file are parsed with the invariant culture so a decimal point is read
            // as such; the calling thread's culture is restored at the end.
            var kultur = Thread.CurrentThread.CurrentCulture;
            // double.TryParse and int.TryParse below use the current culture, so this switch
            // applies to them; under the invariant culture "12.5" reads as 12.5.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            // The first item exists before any element is read, so values that come before the
            // first ItemName, or a file with none, still land in an item.
            var _KstMainItem = new KstMain();
            // Listeners stay removed while the fields are filled one by one; FügeAlleListenerHinzu
            // is called on each item just before it is added to the list.
            _KstMainItem.EntferneAlleListener();
            // Counts the ItemName entries seen so far; an ItemName closes the previous item only
            // from the second one on.
            var i = 0;
            // Project name, remark, editor and date go into this object, and its
            // Bemessungsgrundlagen list supplies the Projektort values chosen by ProjectNorm.
            var _Projektdaten = new Projektdaten();

            // Descendants walks every element at any depth in document order, so the order of
            // entries in the file decides which item a value belongs to and which earlier values a
            // case can rely on.
            foreach (var _Element in _DocF.Descendants())
            {
                //
                // Projekt
                if (_Element.Name.ToString() == "Project_data")
                {
                    // The Attribute child selects the field and the Value child holds its text; a
                    // missing child yields null, which matches no case or is stored as null.
                    switch (_Element.Element("Attribute")?.Value)
                    {
                        // Name
                        case "ProjektName":
                            _Projektdaten.ProjektName = _Element.Element("Value")?.Value;
                            break;
                        //Bemerkung
                        case "ProjectRem":
                            _Projektdaten.ProjektBemerkung = _Element.Element("Value")?.Value;
                            break;

                        //Bearbeiter
                        case "ProjektBearbeiter":
                            _Projektdaten.ProjektBearbeiter = _Element.Element("Value")?.Value;
                            break;

                        //Datum
                        case "ProjektDatum":
                            // The date is kept as the raw text and is not parsed.
                            _Projektdaten.ProjektDatum = _Element.Element("Value")?.Value;
                            break;
                        //Norm
                        case "ProjectNorm":
                            // The four tests are independent and run in order, so a later match
                            // overrides an earlier one: a value containing both "us" and "ca" ends
                            // at index 2. The tests are case-sensitive and set Projektort on the
                            // item currently being built.
                            if (_Element.Element("Value")?.Value.Contains("Zulassung Z-14") == true)
                            {
                                _KstMainItem.Projektort = _Projektdaten.Bemessungsgrundlagen[0];
                            }
                            if (_Element.Element("Value")?.Value.Contains("uk") == true)
                            {
                                _KstMainItem.Projektort = _Projektdaten.Bemessungsgrundlagen[3];
                            }
                            if (_Element.Element("Value")?.Value.Contains("us") == true)
                            {
                                _KstMainItem.Projektort = _Projektdaten.Bemessungsgrundlagen[1];
                            }
                            if (_Element.Element("Value")?.Value.Contains("ca") == true)
                            {
                                _KstMainItem.Projektort = _Projektdaten.Bemessungsgrundlagen[2];
                            }

                            break;
                    }
                }

                // A Project_data element also stops here, since its name is not Item_data.
                if (_Element.Name.ToString() != "Item_data")
                {
                    continue;
                }
                //
                // KST-Main.Object Werte
                //
                switch (_Element.Element("Attribute")?.Value)
                {
                    case "ItemName":
                        // The first ItemName only names the item created before the loop; each
                        // later one finishes the current item before naming the new one.
                        if (i > 0)
                        {
                            _KstMainItem.FügeAlleListenerHinzu();
                            // FügeAlleListenerHinzu has sized the plate; a manual plate from the
                            // file keeps its values.
                            if (_KstMainItem.ItemAnschlussAuto != "Manuell")
                                _KstMainItem.StirnPlatteCalc();
                            _KstMainListe.Add(_KstMainItem);

                            // The new item starts with the norm of the previous one, so a
                            // ProjectNorm read once carries over to the items that follow it.
                            var NormTyp = _KstMainItem.Projektort;

                            _KstMainItem = new KstMain {Projektort = NormTyp};
                            // Listeners are removed again so the new item is filled the same way
                            // as the first.
                            _KstMainItem.EntferneAlleListener();
                        }

                        i += 1;
                        // The name is set after the possible swap above, so it lands on the new
                        // item.
                        _KstMainItem.ItemPosName = _Element.Element("Value")?.Value;
                        break;

                    case "ItemRem":
                        _KstMainItem.ItemPosBem = _Element.Element("Value")?.Value;
                        break;

                    case "ItemNo":
                        // A missing or unparsable number becomes -1, here and in the numeric cases
                        // below.
                        _KstMainItem.ItemPosNo = int.TryParse(_Element.Element("Value")?.Value, out var number3)
                            ? number3
                            : -1;
                        break;

                    case "ItemKST":
                        // The value is stored with an "x" prefix; a missing Value gives just "x",
                        // because concatenating null adds nothing.
                        _KstMainItem.ItemAnschlussM16Oder22 = "x" + _Element.Element("Value")?.Value;
                        break;

                    case "ItemGirderMain_ID":
                        _KstMainItem.ItemTraegerFormToUse = int.TryParse(_Element.Element("Value")?.Value, out var number4)
                            ? number4
                            : -1;
                        break;

                    case "ItemGirderList":
                        // Only a value that parses as 0 turns the list off: "0" gives false, while
                        // "1", "abc" or a missing value give true.
                        _KstMainItem.ItemTraegerListBenutzt =
                            !int.TryParse(_Element.Element("Value")?.Value, out var number5) || number5 != 0;
                        break;

                    case "ItemGirderType":
                        _KstMainItem.ItemTraegerTyp = _Element.Element("Value")?.Value;
                        break;

                    case "ItemGirderName":
                        _KstMainItem.ItemTraegerName = _Element.Element("Value")?.Value;
                        break;

                    case "ItemGirder_hn":
                        _KstMainItem.ItemTraegerHn = double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber0)
                            ? doubleNumber0
                            : -1;
                        break;

                    case "ItemGirder_h":
                        _KstMainItem.ItemTraegerHoehe = double.TryParse(_Element.Element("Value")?.Value, out var number6)
                            ? number6
                            : -1;
                        break;

                    case "ItemGirder_b":
                        _KstMainItem.ItemTraegerBreite = double.TryParse(_Element.Element("Value")?.Value, out var number7)
                            ? number7
                            : -1;
                        break;

                    case "ItemGirder_t":
                        _KstMainItem.ItemTraegerTflange = double.TryParse(_Element.Element("Value")?.Value, out var number8)
                            ? number8
                            : -1;
                        break;

                    case "ItemGirder_s":
                        _KstMainItem.ItemTraegerTsteg = double.TryParse(_Element.Element("Value")?.Value, out var number9)
                            ? number9
                            : -1;
                        break;

                    case "ItemGirder_r":
                        _KstMainItem.ItemTraegerR = int.TryParse(_Element.Element("Value")?.Value, out var number10)
                            ? number10
                            : -1;
                        break;

                    case "ItemGirder_u":
                        _KstMainItem.ItemTraegerUu = int.TryParse(_Element.Element("Value")?.Value, out var number11)
                            ? number11
                            : -1;
                        break;

                    //StirnPlatte Werte
                    case "ItemPL_h":
                        _KstMainItem.ItemStPlHoehe = int.TryParse(_Element.Element("Value")?.Value, out var number12)
                            ? number12
                            : -1;
                        break;

                    case "ItemPL_b":
                        _KstMainItem.ItemStPlBreite = int.TryParse(_Element.Element("Value")?.Value, out var number13)
                            ? number13
                            : -1;
                        break;

                    case "ItemPL_t":
                        _KstMainItem.ItemStPlDicke = int.TryParse(_Element.Element("Value")?.Value, out var number14)
                            ? number14
                            : -1;
                        break;

                    case "ItemPL_ht":
                        _KstMainItem.ItemStPlHt = int.TryParse(_Element.Element("Value")?.Value, out var number15)
                            ? number15
                            : -1;
                        break;

                    case "ItemPL_hb":
                        _KstMainItem.ItemPlHb = int.TryParse(_Element.Element("Value")?.Value, out var number16)
                            ? number16
                            : -1;
                        break;

                    case "ItemPL_MatID":
                        // Selects from ItemPlMatIdList by index. A value of 0, or an unparsable or
                        // missing value, gives index 0, and any other integer gives index 2, so
                        // index 1 is never chosen here. For example, "1" picks element 2.
                        _KstMainItem.ItemPlMatId = _KstMainItem.ItemPlMatIdList[
                            int.TryParse(_Element.Element("Value")?.Value, out var number17)
                                ? number17 == 0
                                    ? 0
                                    : 2
                            : 0];
                        break;

                    //Einwirkungen 
                    case "ItemLoad_LF1_My":
                        // Load values are doubles; under the invariant culture "-12.5" reads as
                        // -12.5, and text that fails to parse gives -1.
                        _KstMainItem.ItemLoadLf1My =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber1) ? doubleNumber1 : -1;
                        break;

                    case "ItemLoad_LF1_Vz":
                        _KstMainItem.ItemLoadLf1Vz =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber2) ? doubleNumber2 : -1;
                        break;

                    case "ItemLoad_LF1_Nx":
                        _KstMainItem.ItemLoadLf1Nx =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber3) ? doubleNumber3 : -1;
                        break;

                    case "ItemLoad_LF1_Mz":
                        _KstMainItem.ItemLoadLf1Mz =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber4) ? doubleNumber4 : -1;
                        break;

                    case "ItemLoad_LF1_Vy":
                        _KstMainItem.ItemLoadLf1Vy =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber5) ? doubleNumber5 : -1;
                        break;

                    case "ItemLoad_LF2_My":
                        _KstMainItem.ItemLoadLf2My =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber6) ? doubleNumber6 : -1;
                        break;

                    case "ItemLoad_LF2_Vz":
                        _KstMainItem.ItemLoadLf2Vz =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber7) ? doubleNumber7 : -1;
                        break;

                    case "ItemLoad_LF2_Nx":
                        _KstMainItem.ItemLoadLf2Nx =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber8) ? doubleNumber8 : -1;
                        break;

                    case "ItemLoad_LF2_Mz":
                        _KstMainItem.ItemLoadLf2Mz =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber9) ? doubleNumber9 : -1;
                        break;

                    case "ItemLoad_LF2_Vy":
                        _KstMainItem.ItemLoadLf2Vy =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber10) ? doubleNumber10 : -1;
                        break;

                    //Anschlussdaten Werte
                    case "ItemCon_auto":
                        if (!int.TryParse(_Element.Element("Value")?.Value, out var number18))
                        {
                            // On an unparsable value this skips to the next element; 0 sets the
                            // mode to automatic, any other integer to manual.
                            continue;
                        }
                        _KstMainItem.ItemAnschlussAuto = number18 == 0 ? "Automatik" : "Manuell";

                        break;

                    case "ItemCon_Type":
                        // The checks run in order and the first match wins, mapping the file's
                        // four-slot pattern to the internal code. The two "-|Q|Q|-" patterns are
                        // told apart by G3, tested early, and G1, tested last. If no pattern
                        // matches, ItemAnschlussCode keeps its previous value.
                        var type = _Element.Element("Value")?.Value;
                        if (type.Contains("-|Z|Q|-"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|ZQ|-";
                        }
                        else if (type.Contains("Z|-|-|Q"))
                        {
                            _KstMainItem.ItemAnschlussCode = "Z|--|Q";
                        }
                        else if (type.Contains("Z|-|Q|-"))
                        {
                            _KstMainItem.ItemAnschlussCode = "Z|-Q|-";
                        }
                        else if (type.Contains("-|Z|-|Q"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|Z-|Q";
                        }
                        else if (type.Contains("-|Q|Q|-") && type.Contains("G3"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|QQ|-";
                        }
                        else if (type.Contains("Q|-|-|Q"))
                        {
                            _KstMainItem.ItemAnschlussCode = "Q|--|Q";
                        }
                        else if (type.Contains("Q|-|Q|-"))
                        {
                            _KstMainItem.ItemAnschlussCode = "Q|-Q|-";
                        }
                        else if (type.Contains("-|Q|-|Q"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|Q-|Q";
                        }
                        else if (type.Contains("Z|Z|Q|Q"))
                        {
                            _KstMainItem.ItemAnschlussCode = "Z|ZQ|Q";
                        }
                        else if (type.Contains("Q|Q|Q|Q"))
                        {
                            _KstMainItem.ItemAnschlussCode = "Q|QQ|Q";
                        }
                        else if (type.Contains("-|-|Z|-"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|-Z-|-";
                        }
                        else if (type.Contains("-|Z|Z|-"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|-ZZ-|-";
                        }
                        else if (type.Contains("-|-|Q|-"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|-Q-|-";
                        }
                        else if (type.Contains("-|Q|Q|-") && type.Contains("G1"))
                        {
                            _KstMainItem.ItemAnschlussCode = "-|-QQ-|-";
                        }

                        // The column is read from the same text: "1M" gives 1, otherwise "2M"
                        // gives 2, and if neither appears ItemAnschlussSpalte stays unchanged.
                        if (type.Contains("1M"))
                        {
                            _KstMainItem.ItemAnschlussSpalte = 1;
                        }
                        else if (type.Contains("2M"))
                        {
                            _KstMainItem.ItemAnschlussSpalte = 2;
                        }

                        break;

                    case "ItemCon_b_out":
                        _KstMainItem.ItemAnschlussBout1 =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber11) ? doubleNumber11 : -1;
                        break;

                    case "ItemCon_b_in":
                        _KstMainItem.ItemAnschlussBin1 =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber12) ? doubleNumber12 : -1;

                        // In manual mode a nonzero inner distance has the flange thickness added,
                        // so 20 with ItemTraegerTflange 10.7 becomes 30.7. This uses whatever
                        // ItemCon_auto and ItemGirder_t set earlier for this item, so both must
                        // come before ItemCon_b_in in the file to take effect. Values within 0.001
                        // of zero stay as read.
                        if (Math.Abs(_KstMainItem.ItemAnschlussBin1) > 0.001 && _KstMainItem.ItemAnschlussAuto == "Manuell")
                        {
                            _KstMainItem.ItemAnschlussBin1 += _KstMainItem.ItemTraegerTflange;

                        }

                        break;

                    case "ItemCon_a":
                        _KstMainItem.ItemAnschlussA1 =
                            double.TryParse(_Element.Element("Value")?.Value, out var doubleNumber13) ? 180 + doubleNumber13 : -1;
                        break;

                    //Schraubenanzahl Werte
                    case "Item_KSTZ16":
                        // The module counts for all four bolt types follow the same rule: an
                        // integer is taken as it is, and anything else gives -1.
                        _KstMainItem.AnzahlZ16Module = int.TryParse(
                            _Element.Element("Value")?.Value,
                            out var number19)
                            ? number19
                            : -1;
                        break;

                    case "Item_KSTQ16":
                        _KstMainItem.AnzahlQ16Module = int.TryParse(
                            _Element.Element("Value")?.Value,
                            out var number20)
                            ? number20
                            : -1;
                        break;

                    case "Item_KSTZ22":
                        _KstMainItem.AnzahlZ22Module = int.TryParse(
                            _Element.Element("Value")?.Value,
                            out var number21)
                            ? number21
                            : -1;
                        break;

                    case "Item_KSTQ22":
                        _KstMainItem.AnzahlQ22Module = int.TryParse(
                            _Element.Element("Value")?.Value,
                            out var number22)
                            ? number22
                            : -1;
                        break;
                }
            }
            // The last item is closed here; FügeAlleListenerHinzu sizes its plate. A file without
            // ItemName still yields one item.
            _KstMainItem.FügeAlleListenerHinzu();
            _KstMainListe.Add(_KstMainItem);
            // Restores the culture saved before the loop, after all parsing is done.
            Thread.CurrentThread.CurrentCulture = kultur;

            // Items come back in file order, and the list holds at least one item because the
            // final add always runs.
            return _KstMainListe;
        }
    }
}
