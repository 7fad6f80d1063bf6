/*
 * Holds one connection position's input state: the chosen norm, the girder cross-section, and the
 * layout of the connection modules and their distances. The property setters form a cascade.
 * Changing the norm, profile type, series or name reloads lists and geometry from ProfilData. A
 * geometry or layout edit either forces automatic mode and raises Changed or, in manual mode,
 * raises a narrower event. Two flags steer this: DefaultSet mutes the cascade while constructors
 * fill fields, and the one-shot SetVonInnen lets the next layout setter store a value unchecked.
 * Distance validation is handed to event subscribers, and the raw value is kept when none is
 * attached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixlavio.Calculation.Isokorb.KST.GirderData;
using Ixlavio.Calculation.Isokorb.KST.Main.KstAnschluss;
using Ixlavio.Calculation.Isokorb.KST.Main.KstSearch;
using Ixlavio.Calculation.Isokorb.KST.Main.KstStirnplatte;
using Ixlavio.Calculation.Isokorb.KST.Main.Regeln;
using Ixlavio.Common.Lokalisierung;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Position
{
    public class ItemData
    {
        #region Felder

        /// <summary>
        /// Norm names by position. The first constructor keeps the caller's list object, and a copy
        /// shares that same object. A norm's index in this list becomes the LandesCode on
        /// ProfilData.
        /// </summary>
        private readonly List<string> _itemNormList;
        /// <summary>
        /// True while a constructor fills state; setters check it to skip recalculation, Changed
        /// events and the ProfiltypChanged mark.
        /// </summary>
        private bool _defaultSet;
        private double _itemAnschlussA1;
        /// <summary>
        /// Several paths write this field directly rather than through Automatik, so the setter's
        /// recalculation call does not run.
        /// </summary>
        private bool _automatik;
        private double _itemAnschlussBin1;
        private double _itemAnschlussBin2;
        private double _itemAnschlussBout1;
        private string _itemAnschlussCode;
        private int _gsDurchmesser;
        private string _itemNorm;
        private double _itemTraegerBreite;
        private string _profiltyp;
        private double _itemTraegerHoehe;
        private string _profilname;
        private double _itemTraegerR;
        private double _itemTraegerTflange;
        private double _itemTraegerTsteg;
        private string _profilreihe;
        private double _itemTraegerUu;
        private bool _ohneDaemmung;

        /// <summary>
        /// The two constructors give Stirnplatte and Einwirkungen fresh objects. Anschluss stays
        /// null in the first constructor and is shared by reference in the copy.
        /// </summary>
        public Stirnplatte Stirnplatte;
        public Einwirkungen Einwirkungen;
        public Anschluss Anschluss;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Builds a default position. Setting the DefaultSet field first mutes setter side effects;
        /// the Profiltyp assignment then cascades through series, name and table lookups, so the
        /// first profile's dimensions are loaded before the Stirnplatte copies them.
        /// </summary>
        public ItemData(string norm, List<string> normList)
        {
            #region Defaulteigenschaften

            _defaultSet = true;

            _itemNormList = normList;
            // Assigned to the field, not ItemNorm, so NormChanged is not raised and
            // ProfilData.Land is not derived here.
            _itemNorm = norm;

            // GsDurchmesserListe builds a new list on each read; its first entry is 16.
            _gsDurchmesser = GsDurchmesserListe[0];

            ProfiltypListe = ProfilData.ProfiltypListe;
            // _tabelliertesProfil is already true from its initializer, so the tabulated branch
            // runs: first series, its start profile, then geometry from the table.
            // ProfiltypChanged stays false because DefaultSet is true.
            Profiltyp = ProfiltypListe[0];

            Einwirkungen = new Einwirkungen();

            // Must follow the Profiltyp assignment, because width and height are only filled by
            // that cascade.
            Stirnplatte = new Stirnplatte
                          {
                              StplBreite = ItemTraegerBreite,
                              StplHöhe = ItemTraegerHoehe
                          };

            // Set after the cascade because SetzeProfileigenschaften writes its own result into
            // _automatik.
            _automatik = true;
            _erdbeben = false;
            
            // Cleared through the field, not DefaultSet, so neither SetAnschlusseListUndAutoCalc
            // nor Changed fires at the end of construction.
            _defaultSet = false;

            #endregion
        }

        /// <summary>
        /// Copies another position mostly field by field, so the setters' table reloads cannot
        /// overwrite custom geometry or rebuild names. Lists are duplicated, and Einwirkungen and
        /// Stirnplatte go through their own copy constructors. The norm list and Anschluss stay
        /// shared with the source.
        /// </summary>
        public ItemData(ItemData position)
        {
            _itemNormList = position._itemNormList;
            _itemNorm = position._itemNorm;

            _defaultSet = true;

            PositionsName = position.PositionsName;
            ItemPosBem = position.ItemPosBem;
            ItemPosNo = position.ItemPosNo;

            Einwirkungen = new Einwirkungen(position.Einwirkungen);

            // The type is written before UpDateSpalteData runs, because that method reads it
            // through ItemTraegerFormToUse together with ProfiltypListe.
            _profiltyp = position.Profiltyp;
            ProfiltypListe = ProfilData.ProfiltypListe;

            // Land is copied directly, because the ItemNorm setter that normally derives it is
            // bypassed.
            ProfilData.Land = position.ProfilData.Land;
            // New list objects, so later in-place clears by SetItemTraegerName leave the source's
            // lists alone.
            Profilreihen = new List<string>(position.Profilreihen);
            _profilreihe = position.Profilreihe;
            _profilname = position.Profilname;
            Profilnamen = new List<string>(position.Profilnamen);
            _tabelliertesProfil = position.TabelliertesProfil;
            ItemTraegerHn = position.ItemTraegerHn;
            _itemTraegerHoehe = position.ItemTraegerHoehe;
            _itemTraegerBreite = position.ItemTraegerBreite;
            _itemTraegerTflange = position.ItemTraegerTflange;
            _itemTraegerTsteg = position.ItemTraegerTsteg;
            _itemTraegerR = position.ItemTraegerR;
            _itemTraegerUu = position.ItemTraegerUu;

            _automatik = position.Automatik;
            _itemAnschlussCode = position.ItemAnschlussCode;
            // Needs the code and profile type already set, since it derives the allowed column
            // list from both. It may reset _spalten to 1; the next line then overwrites that with
            // the source's count.
            UpDateSpalteData();
            Spalten = position.Spalten;
            GsDurchmesser = position.GsDurchmesser;
            // Goes through the setter, which also rewrites the module heights in
            // KstModulParameter.Modulmaße. The Changed event it raises has no subscribers on a
            // fresh instance.
            OhneDaemmung = position.OhneDaemmung;

            // A new instance has no validation handlers attached, so these setters store the
            // source's distances unchanged. DefaultSet keeps them from raising AbstandChanged.
            ItemAnschlussBin1 = position.ItemAnschlussBin1;
            ItemAnschlussBin2 = position.ItemAnschlussBin2;
            ItemAnschlussBin3 = position.ItemAnschlussBin3;
            ItemAnschlussBout1 = position.ItemAnschlussBout1;
            ItemAnschlussBout2 = position.ItemAnschlussBout2;
            ItemAnschlussBout3 = position.ItemAnschlussBout3;
            ItemAnschlussA1 = position.ItemAnschlussA1;
            ItemAnschlussA2 = position.ItemAnschlussA2;
            _erdbeben = position._erdbeben;
            Stirnplatte = new Stirnplatte(position.Stirnplatte);
            // Shared reference, unlike the Stirnplatte copied on the line above.
            Anschluss = position.Anschluss;

            // Cleared through the field so the copy does not trigger a recalculation. SetVonInnen
            // is reset so no one-shot bypass carries over.
            _defaultSet = false;
            SetVonInnen = false;
        }

        #endregion

        #region Öffentlich

        #region Sonstige Eigenschaften

        ///<summary>
        /// Name der Position
        ///</summary>
        public string PositionsName { get; set; } = "Position";

        ///<summary>
        /// Positionsbemerkung
        ///</summary>
        public string ItemPosBem { get; set; } = @"-/-";

        ///<summary>
        /// Lfd. Positions-Nr
        ///</summary>
        public int ItemPosNo { get; set; } = 1;

        /// <summary>
        /// Liste der Spalten in einer Anschluss
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("List der Modul-Spalten in einer Anschluss")]
        public List<int> ItemAnschlussSpalteListe { get; set; } = new List<int>() { 1, 2 };

        /// <summary>
        /// Profildata 
        /// </summary>
        public GirderData.GirderData ProfilData { get; } = new GirderData.GirderData();

        #endregion

        #region Wichtig Eigenschaften

        /// <summary>
        /// ist Profiltyp von innen geändert
        /// </summary>
        public bool ProfiltypChanged { get; internal set; }
        /// <summary>
        /// One-shot bypass. When true, the next assignment to ItemAnschlussCode, Spalten,
        /// GsDurchmesser, ItemAnschlussBin1, ItemAnschlussBin2, ItemAnschlussBout1 or
        /// ItemAnschlussA1 stores its value without checks or events and clears this flag. It must
        /// therefore be set again before each such assignment.
        /// </summary>
        public bool SetVonInnen { get; internal set; }

        /// <summary>
        /// Setting false through this property runs SetAnschlusseListUndAutoCalc, which turns
        /// automatic mode on and raises Changed. Setting true has no side effect.
        /// </summary>
        public bool DefaultSet
        {
            get => _defaultSet;
            internal set
            {
                _defaultSet = value;
                if (!value)
                    SetAnschlusseListUndAutoCalc();
            }
        }

        #endregion

        #region Norm

        /// <summary>
        /// Aktuelle Norm auswahl, DIN EN 1993, DIN EN 1991, EC 2007, EC 2010 ...
        /// </summary>
        [Category("00 Position")]
        [Description("Norm for inner calculation")]
        public int ItemNormToUse
        {
            get
            {
                // Returns the position of ItemNorm among the first five list entries, or 0 if none
                // matches; for example, a norm equal to the third entry gives 2. An index is read
                // only after the earlier entries fail to match, so a shorter list throws when the
                // norm is not found in it.
                if (ItemNorm == _itemNormList[0])
                    return 0;
                if (ItemNorm == _itemNormList[1])
                    return 1;
                if (ItemNorm == _itemNormList[2])
                    return 2;
                if (ItemNorm == _itemNormList[3])
                    return 3;
                if (ItemNorm == _itemNormList[4])
                    return 4;
                return 0;
            }
        }
        
        /// <summary>
        /// moegliche Normen, DIN EN 1993, DIN EN 1991, EC 2007, EC 2010 ...
        /// </summary>
        [Category("00 Position")]
        [Description("Norm")]
        public string ItemNorm
        {
            get => _itemNorm;
            set
            {
                // Assigning the current norm again does nothing.
                if (_itemNorm != value)
                {
                    _itemNorm = value;
                    // NormChanged fires before Land and the profile lists are updated, so handlers
                    // see the new norm with the old profile data.
                    OnNormChanged();
                    // The norm's list index becomes the LandesCode; for example, the third entry
                    // gives code value 2. A norm missing from the list gives -1.
                    ProfilData.Land = (LandesCode)_itemNormList.IndexOf(_itemNorm);
                    ProfiltypChanged = true;
                    // Reloads the series for the current type under the new Land. Assigning the
                    // first series cascades through names and geometry when the profile is
                    // tabulated, and outside defaults SetzeProfileigenschaften clears
                    // ProfiltypChanged again. Throws if the series list is empty.
                    Profilreihen = ProfilData.GetProfilreihen(ProfilData.ConvProfiltyp(Profiltyp));
                    Profilreihe = Profilreihen[0];

                    if (!DefaultSet)
                    {
                        if (Automatik)
                            SetAnschlusseListUndAutoCalc();
                        else
                        {
                            // In manual mode the connection code is kept only if it is still
                            // offered under the new norm; otherwise automatic mode is forced on.
                            if (!CheckAnschMoeglInNormChange())
                                SetAnschlusseListUndAutoCalc();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Erdbebenberechnung auf ja setzen?
        /// </summary>
        public bool Erdbeben
        {
            get => _erdbeben;
            internal set
            {
                _erdbeben = value;
            }
        }

        #endregion Norm

        #region Träger

        private bool _tabelliertesProfil = true;

        /// <summary>
        /// soll nur Profile aus der Profiltabellen verwendet werden?
        /// </summary>
        public bool TabelliertesProfil
        {
            get => _tabelliertesProfil;
            set
            {
                _tabelliertesProfil = value;
                // Switching on reloads the table series and, through the Profilreihe cascade, a
                // start profile with its geometry.
                if (_tabelliertesProfil)
                {
                    Profilreihen = ProfilData.GetProfilreihen(ProfilData.ConvProfiltyp(_profiltyp));
                    Profilreihe = Profilreihen[0];
                }
                else
                {
                    // Switching off keeps the current dimensions and replaces both lists with one
                    // empty entry. The fields are written directly because Profilreihe ignores
                    // values in this mode and Profilname would rebuild the name from the
                    // dimensions. This branch triggers no recalculation.
                    Profilreihen = new List<string> { "" };
                    _profilreihe = Profilreihen[0];
                    Profilnamen = new List<string> { "" };
                    _profilname = Profilnamen[0];
                }
            }
        }

        /// <summary>
        /// Integer des aktuellen Trägers 0 - I, 1 - ][, 2 - [], 3 - O
        /// </summary>
        [Category("02 Träger")]
        [Description("Aktuelle Träger Form , 0 - I, 1 - ][, 2 - [], 3 - O")]
        public int ItemTraegerFormToUse
        {
            get
            {
                // Index of Profiltyp among the first four ProfiltypListe entries; any other value
                // falls back to 0.
                if (Profiltyp == ProfiltypListe[0])
                    return 0;
                if (Profiltyp == ProfiltypListe[1])
                    return 1;
                if (Profiltyp == ProfiltypListe[2])
                    return 2;
                if (Profiltyp == ProfiltypListe[3])
                    return 3;
                return 0;
            }
            // Assigns through Profiltyp, so the whole type cascade runs. An index outside the list
            // throws.
            set => Profiltyp = ProfiltypListe[value];
        }

        /// <summary>
        /// Profiltyp I, ][, [], O
        /// </summary>
        [Category("02 Träger")]
        [Description("Profiltyp I, ][, [], O")]
        public string Profiltyp
        {
            get => _profiltyp;
            set
            {
                // There is no equality check, so reassigning the same type still reloads the lists
                // and, outside defaults, recalculates.
                _profiltyp = value;
                ProfilData.Profiltyp = _profiltyp;
                // Marked only outside defaults. In the tabulated branch, SetzeProfileigenschaften
                // clears the mark again when it loads the start profile, so it stays set only for
                // custom profiles.
                if (!DefaultSet)
                    ProfiltypChanged = true;
                if (_tabelliertesProfil)
                {
                    Profilreihen = ProfilData.GetProfilreihen(ProfilData.ConvProfiltyp(value));
                    Profilreihe = Profilreihen[0];
                }
                else
                {
                    // Custom profiles have no table lists. The name becomes empty until a
                    // dimension edit or a Profilname assignment rebuilds it.
                    Profilreihen = new List<string> { "" };
                    _profilreihe = Profilreihen[0];
                    Profilnamen = new List<string> { "" };
                    _profilname = Profilnamen[0];
                }

                // Forces automatic mode on and raises Changed.
                if (!DefaultSet)
                    SetAnschlusseListUndAutoCalc();
            }
        }

        /// <summary>
        /// Profiltypliste I, ][, [], O
        /// </summary>
        [Category("02 Träger")]
        [Description("Profiltypliste I, ][, [], O")]
        public List<string> ProfiltypListe { get; set; }

        /// <summary>
        /// aktuelle Profilreihe IPE, HEA, HEB, HEM ...
        /// </summary>
        [Category("02 Träger")]
        [Description("Profilreihe IPE, HEA, HEB, HEM ...")]
        public string Profilreihe
        {
            get => _profilreihe;
            set
            {
                // Ignored entirely for custom profiles. Otherwise it loads that series' names and
                // assigns its start profile through Profilname, which loads the geometry.
                if (_tabelliertesProfil)
                {
                    _profilreihe = value;
                    Profilnamen = ProfilData.GetProfilnamen(_profilreihe);
                    Profilname = HoleStartProfilname(value);
                }
            }
        }

        /// <summary>
        /// aktuelle Profilreihen IPE, HEA, HEB, HEM ...
        /// </summary>
        [Category("02 Träger")]
        [Description("Profilreihenliste IPE, HEA, HEB, HEM ...")]
        public List<string> Profilreihen { get; private set; }

        /// <summary>
        /// aktueller Profilname IPE 200, IPE220, HEA 200...
        /// </summary>
        [Category("02 Träger")]
        [Description("Profilname IPE 200, IPE220, HEA 200...")]
        public string Profilname
        {
            get => _profilname;
            set
            {
                // For tabulated profiles the value is looked up, and the table's name and
                // dimensions replace the current ones. For custom profiles the assigned value is
                // discarded: the name is rebuilt from the current dimensions and Changed is
                // raised.
                if (TabelliertesProfil)
                {
                    _profilname = value;
                    SetzeProfileigenschaften(_profilname);
                }
                else
                {
                    SetItemTraegerName(Profiltyp);
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// aktuelle Profilnamen IPE 200, IPE220, HEA 200...
        /// </summary>
        [Category("02 Träger")]
        [Description("Träger IPE 200, IPE220, HEA 200...")]
        public List<string> Profilnamen { get; private set; }

        /// <summary>
        /// NenHöhe des aktuellen Trägers
        /// </summary>
        [Category("02 Träger")]
        [Description("NenHöhe des aktuellen Trägers")]
        public double ItemTraegerHn { get; set; }

        /// <summary>
        /// Höhe des aktuellen Trägers
        /// </summary>
        [Category("02 Träger")]
        [Description("Höhe des aktuellen Trägers")]
        public double ItemTraegerHoehe
        {
            get => _itemTraegerHoehe;
            set
            {
                // The validated value, not the raw one, is compared with KstMath.IstGleich and
                // then stored.
                value = ValidateTraegerDaten.ValidateTraegerHoehe(value, Profiltyp, ProfiltypListe);
                if (!KstMath.IstGleich(value, _itemTraegerHoehe))
                {
                    _itemTraegerHoehe = value;
                    // Tabulated profiles only store the number here, with no name rebuild and no
                    // event, because their geometry comes from the table.
                    if (!DefaultSet && !TabelliertesProfil)
                    {
                        SetItemTraegerName(Profiltyp);
                        // For the fourth type in ProfiltypListe, width follows height. It is
                        // written to the field so the width setter's own cascade does not run.
                        if (Profiltyp == ProfiltypListe[3])
                            _itemTraegerBreite = value;
                        // In automatic mode a geometry edit recalculates. In manual mode only
                        // Changed is raised.
                        if (Automatik)
                            SetAnschlusseListUndAutoCalc();
                        else
                            OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Breite des aktuellen Trägers
        /// </summary>
        [Category("02 Träger")]
        [Description("Breite des aktuellen Trägers")]
        public double ItemTraegerBreite
        {
            get => _itemTraegerBreite;
            set
            {
                // Same pattern as the height, without mirroring into another dimension.
                value = ValidateTraegerDaten.ValidateTraegerBreite(value, Profiltyp, ProfiltypListe);
                if (!KstMath.IstGleich(value, _itemTraegerBreite))
                {
                    _itemTraegerBreite = value;
                    if (!DefaultSet && !TabelliertesProfil)
                    {
                        SetItemTraegerName(Profiltyp);
                        if (Automatik)
                            SetAnschlusseListUndAutoCalc();
                        else
                            OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Dicke des Stegs
        /// </summary>
        [Category("02 Träger")]
        [Description("Dicke des Stegs")]
        public double ItemTraegerTsteg
        {
            get => _itemTraegerTsteg;
            set
            {
                // Same pattern as the height; custom profiles rebuild their name, and tabulated
                // ones only store the value.
                value = ValidateTraegerDaten.ValidateTraegerStegDicke(value, Profiltyp, ProfiltypListe);
                if (!KstMath.IstGleich(value, _itemTraegerTsteg))
                {
                    _itemTraegerTsteg = value;
                    if (!DefaultSet && !TabelliertesProfil)
                    {
                        SetItemTraegerName(Profiltyp);
                        if (Automatik)
                            SetAnschlusseListUndAutoCalc();
                        else
                            OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Dicke des Flansches
        /// </summary>
        [Category("02 Träger")]
        [Description("Dicke des Flansches")]
        public double ItemTraegerTflange
        {
            get => _itemTraegerTflange;
            set
            {
                value = ValidateTraegerDaten.ValidateTraegerFlanschDicke(value, Profiltyp, ProfiltypListe);
                if (!KstMath.IstGleich(value, _itemTraegerTflange))
                {
                    _itemTraegerTflange = value;
                    if (!DefaultSet && !TabelliertesProfil)
                    {
                        SetItemTraegerName(Profiltyp);
                        // For the third and fourth types, web thickness follows flange thickness.
                        // The name is built before this line, which does not matter because
                        // neither name format uses the web.
                        if (Profiltyp == ProfiltypListe[2] || Profiltyp == ProfiltypListe[3])
                            _itemTraegerTsteg = value;
                        if (Automatik)
                            SetAnschlusseListUndAutoCalc();
                        else
                            OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Radius des Trägers
        /// </summary>
        [Category("02 Träger")]
        [Description("Radius des Trägers")]
        public double ItemTraegerR
        {
            get => _itemTraegerR;
            set
            {
                value = ValidateTraegerDaten.ValidateTraegerRadius(value, Profiltyp, ProfiltypListe);
                if (!KstMath.IstGleich(value, _itemTraegerR))
                {
                    _itemTraegerR = value;
                    if (!DefaultSet && !TabelliertesProfil)
                    {
                        // Only the third and fourth types have a non-empty custom name; the radius
                        // appears in neither format.
                        if (Profiltyp == ProfiltypListe[2] || Profiltyp == ProfiltypListe[3])
                            SetItemTraegerName(Profiltyp);
                        if (Automatik)
                            SetAnschlusseListUndAutoCalc();
                        else
                            OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Abstand zu den 2 U-Trägern
        /// </summary>
        [Category("02 Träger")]
        [Description("Abstand zu den 2 U-Trägern")]
        public double ItemTraegerUu
        {
            get => _itemTraegerUu;
            set
            {
                // Validated by the UValidiere subscriber, or stored raw when none is attached.
                // Unlike the other dimensions, a change here triggers recalculation or Changed for
                // tabulated profiles as well.
                value = OnUValidiere(new ProfilArgs(Profiltyp, ProfiltypListe, value));
                if (!KstMath.IstGleich(value, _itemTraegerUu))
                {
                    _itemTraegerUu = value;
                    if (!DefaultSet)
                    {
                        if (Automatik)
                            SetAnschlusseListUndAutoCalc();
                        else
                            OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Erdbeben?
        /// </summary>
        private bool _erdbeben;

        /// <summary>
        /// status der automatik
        /// </summary>
        public bool Automatik
        {
            get => _automatik;
            set
            {
                // Only a switch to true outside defaults recalculates. Switching to false just
                // stores the flag.
                if (_automatik != value)
                {
                    _automatik = value;
                    if (!DefaultSet & value)
                        SetAnschlusseListUndAutoCalc();
                }
            }
        }

        #endregion Träger

        #region Anschluss

        /// <summary>
        /// Aktuelle Anschluss-Code 
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Daten zum Anschluss - Displaycode")]
        public string ItemAnschlussCode
        {
            get => _itemAnschlussCode;
            set
            {
                // One-shot internal path: the value is stored without checking the available list.
                if (SetVonInnen)
                {
                    _itemAnschlussCode = value;
                    SetVonInnen = false;
                }
                else
                {
                    // An external value is accepted only if it differs and is currently offered by
                    // ItemAnschlussCodeList; any other value is dropped without notice. Column
                    // data and AnschlussChanged follow only in manual mode outside defaults.
                    if (_itemAnschlussCode != value && ItemAnschlussCodeList.Contains(value))
                    {
                        _itemAnschlussCode = value;
                        if (!DefaultSet && !Automatik)
                        {
                            UpDateSpalteData();
                            OnAnschlussChanged();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// möglichen Anschlusse Modul-Spalten
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Anschluss Liste")]
        public List<string> ItemAnschlussCodeList
        {
            get
            {
                // A new SearchKst builds the list from this position on every read. The code
                // setter and CheckAnschMoeglInNormChange therefore each run a fresh search.
                SearchKst sucheKST = new SearchKst();
                return sucheKST.GetKstAvailableList(this);
            }
        }

        [Category("05 KST Eingabe")]
        [Description("Abgeschnittenen Dämmkorper?")]
        public bool OhneDaemmung
        {
            get => _ohneDaemmung;
            set
            {
                // Writes both module heights in KstModulParameter.Modulmaße, outside this
                // instance: 40 and 60 when true, 60 and 80 when false, so both are 20 lower when
                // true. Changed is raised on every assignment, even one that changes nothing.
                if (value)
                {
                    KstModulParameter.Modulmaße.KstZHöhe = 40;
                    KstModulParameter.Modulmaße.KstQHöhe = 60;
                    _ohneDaemmung = true;
                }
                else
                {
                    KstModulParameter.Modulmaße.KstZHöhe = 60;
                    KstModulParameter.Modulmaße.KstQHöhe = 80;
                    _ohneDaemmung = false;
                }
                OnChanged();
            }
        }

        /// <summary>
        /// Aktuelle Anzahl der KST-Spalten im Anschluss
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Daten zum Anschluss - Anzahl Modul-Spalten")]
        public int Spalten
        {
            get => _spalten;
            set
            {
                if (SetVonInnen)
                {
                    _spalten = value;
                    SetVonInnen = false;
                }
                else
                {
                    // Manual mode raises SpaltenChanged before Changed; automatic mode stores the
                    // value silently. The value is not checked against ItemAnschlussSpalteListe
                    // here.
                    if (_spalten != value)
                    {
                        _spalten = value;
                        if (!DefaultSet && !Automatik)
                        {
                            OnSpalteChanged();
                            OnChanged();
                        }
                    }
                }
            }
        }

        private int _spalten = 1;

        /// <summary>
        /// Aktueller Gewindestangendurchmesser
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Gewindestangendurchmesser")]
        public int GsDurchmesser
        {
            get => _gsDurchmesser;
            set
            {
                if (SetVonInnen)
                {
                    _gsDurchmesser = value;
                    SetVonInnen = false;
                }
                else
                {
                    // Any integer is stored; GsDurchmesserListe is not consulted.
                    if (_gsDurchmesser != value)
                    {
                        _gsDurchmesser = value;
                        if (!DefaultSet && !Automatik)
                            OnChanged();
                    }
                }
            }
        }

        /// <summary>
        /// moegliche Gewindestangendurchmesser
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Auswahl der Gewindestangendurchmesser")]
        public List<int> GsDurchmesserListe => new List<int> { 16, 22 };

        /// <summary>
        /// Abstand Außenkante des Flansches zur Achse des ersten inneren Moduls
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Abstand Außenkante Flansch zu Gewindestangenachse des ersten inneren Moduls")]
        public double ItemAnschlussBin1
        {
            get => _itemAnschlussBin1;
            set
            {
                if (SetVonInnen)
                {
                    _itemAnschlussBin1 = value;
                    SetVonInnen = false;
                }
                else
                {
                    // The handler receives the code, column count, girder height, flange
                    // thickness, the current Bout1 and the OhneDaemmung flag, and returns the
                    // value to store. With no handler the raw value stands. AbstandChanged fires
                    // only in manual mode outside defaults.
                    value = OnBin1Validiere(new AbstandChangedArgs(ItemAnschlussCode, _spalten, _itemTraegerHoehe, _itemTraegerTflange, _itemAnschlussBout1, _ohneDaemmung, value));
                    if (!KstMath.IstGleich(value, _itemAnschlussBin1))
                    {
                        _itemAnschlussBin1 = value;
                        if (!DefaultSet && !Automatik)
                            OnAbstandChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Abstand Achse erstes und zweites inneres Modul
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Abstand Gewindestangenachse zwischen des ersten und zweiten inneren Moduls")]
        public double ItemAnschlussBin2
        {
            get => _itemAnschlussBin2;
            set
            {
                if (SetVonInnen)
                {
                    _itemAnschlussBin2 = value;
                    SetVonInnen = false;
                }
                else
                {
                    // Like Bin1, except that the arguments carry no Bout1.
                    value = OnBin2Validiere(new AbstandChangedArgs(ItemAnschlussCode, _spalten, _itemTraegerHoehe, _itemTraegerTflange,
                        _ohneDaemmung, value));
                    if (!KstMath.IstGleich(value, _itemAnschlussBin2))
                    {
                        _itemAnschlussBin2 = value;
                        if (!DefaultSet && !Automatik)
                            OnAbstandChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Abstand Achse zweites und dritten inneres Modul
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Abstand Gewindestangenachse zwischen des zweiten und dritten inneren Moduls")]
        public double ItemAnschlussBin3 { get; set; }

        /// <summary>
        /// Abstand Außenkante des Flansches zur Achse des ersten äußeren Moduls
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Abstand Außenkante Flansch zu Gewindestangenachse des ersten äußeren Moduls")]
        public double ItemAnschlussBout1
        {
            get => _itemAnschlussBout1;
            set
            {
                if (SetVonInnen)
                {
                    _itemAnschlussBout1 = value;
                    SetVonInnen = false;
                }
                else
                {
                    // Bin1 is not revalidated here even though its check uses Bout1;
                    // UpdateBinBoutA revalidates both.
                    value = OnBout1Validiere(new AbstandChangedArgs(ItemAnschlussCode, _spalten, _itemTraegerHoehe,
                        _itemTraegerTflange, _ohneDaemmung, value));
                    if (!KstMath.IstGleich(value, _itemAnschlussBout1))
                    {
                        _itemAnschlussBout1 = value;
                        if (!DefaultSet && !Automatik)
                            OnAbstandChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Abstand Achse erstes und zweites äußeres Modul
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Abstand Gewindestangenachse zwischen des ersten und zweiten äußeren Moduls")]
        public double ItemAnschlussBout2 { get; set; }

        /// <summary>
        /// Abstand Achse zweites und dritten äußeres Modul
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Abstand Gewindestangenachse zwischen des zweiten und dritten äußeren Moduls")]
        public double ItemAnschlussBout3 { get; set; }

        /// <summary>
        /// Abstand des Moduls zum nächsten Modul (horizontal)
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Horizontaler Abstand Modulmitte zu Modulmitte")]
        public double ItemAnschlussA1
        {
            get => _itemAnschlussA1;
            set
            {
                if (SetVonInnen)
                {
                    _itemAnschlussA1 = value;
                    SetVonInnen = false;
                }
                else
                {
                    // The handler receives only the column count, the web thickness and the value.
                    value = OnA1Validiere(new AbstandChangedArgs(_spalten, _itemTraegerTsteg, value));
                    if (!KstMath.IstGleich(value, _itemAnschlussA1))
                    {
                        _itemAnschlussA1 = value;
                        if (!DefaultSet && !Automatik)
                            OnAbstandChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Abstand der zwei Module 1 (horizontal)
        /// </summary>
        [Category("05 KST Eingabe")]
        [Description("Abstand zwischen den zwei Modulen 1 (horizontal)")]
        public double ItemAnschlussA2 { get; set; }

        #endregion

        #endregion
        
        #region Methoden
        /// <summary>
        /// Loads a tabulated girder and writes its name and dimensions straight to the fields,
        /// skipping the dimension setters' validation and cascades.
        /// </summary>
        private void SetzeProfileigenschaften(string profil)
        {
            Girder tmpTraeger = ProfilData.GetGirderData(profil);

            _profilname = tmpTraeger.AktTraegerName;
            ItemTraegerHn = tmpTraeger.AktHn;
            _itemTraegerHoehe = tmpTraeger.AktHoehe;
            _itemTraegerBreite = tmpTraeger.AktBreite;
            _itemTraegerTflange = tmpTraeger.AktFlanschDicke;
            _itemTraegerTsteg = tmpTraeger.AktStegDicke;
            _itemTraegerR = tmpTraeger.AktRadius;

            bool anschlussMöglich = true;
            // The current connection is checked against the new dimensions only for the first
            // profile type; for other types anschlussMöglich stays true.
            if (ItemTraegerFormToUse == 0)
            {
                anschlussMöglich = new ValidateAnschlusseVerfuegbarkeit(ItemAnschlussBin1, ItemAnschlussBout1, ItemAnschlussA1, this).CheckVerfuegbarkeit(ItemAnschlussCode, Spalten);
            }
            // Forces automatic mode on when the connection no longer fits and otherwise keeps the
            // old flag: anschlussMöglich false gives true, anschlussMöglich true keeps the
            // previous value.
            _automatik = !anschlussMöglich || _automatik;
              
            // Uu restarts from 10 for the second type and from 0 otherwise, passed through the
            // validator, so loading a table profile discards any previous spacing.
            _itemTraegerUu = ValidateTraegerDaten.ValidateTraegerAbstandUu1(ItemTraegerFormToUse == 1 ? 10 : 0, Profiltyp, ProfiltypListe);
            if (!DefaultSet)
            {
                // The type change counts as handled once a profile has been loaded.
                if (ProfiltypChanged)
                    ProfiltypChanged = false;
                if (Automatik)
                    SetAnschlusseListUndAutoCalc();
                else
                    OnChanged();
            }
        }

        /// <summary>
        /// Builds a custom profile's display name from the current dimensions: third type height x
        /// width x flange, fourth type height x flange, all others empty. For example, height 200,
        /// width 100 and flange 8 give "200 x 100 x 8". The numbers use the current culture's
        /// default formatting.
        /// </summary>
        private void SetItemTraegerName(string profiltyp)
        {
            if (profiltyp == ProfiltypListe[2])
                _profilname = ItemTraegerHoehe + " x " + ItemTraegerBreite + " x " + ItemTraegerTflange;
            else if (profiltyp == ProfiltypListe[3])
                _profilname = ItemTraegerHoehe + " x " + ItemTraegerTflange;
            else
                _profilname = "";
            // Clears this position's own lists in place.
            Profilnamen?.Clear();
            // Afterwards Profilreihen is empty and Profilnamen holds only this name.
            Profilreihen?.Clear();
            Profilnamen?.Add(_profilname);
        }

        /// <summary>
        /// Bestimmt den Startprofilnamen aus dem Startprofilreihen
        /// </summary>
        /// <param name="profilreihe">Startprofilreihen</param>
        /// <returns></returns>
        private string HoleStartProfilname(string profilreihe)
        {
            // Picks a fixed start index per series: the seventh name for IPE; the fourth for HEA,
            // HEB, HEM, UB, UC and W; the eleventh for HSS; the first for any other series. A
            // Profilnamen list shorter than the chosen index throws.
            if (profilreihe == "IPE")
                return Profilnamen[6];
            if (profilreihe == "HEA")
                return Profilnamen[3];
            if (profilreihe == "HEB")
                return Profilnamen[3];
            if (profilreihe == "HEM")
                return Profilnamen[3];
            if (profilreihe == "UB")
                return Profilnamen[3];
            if (profilreihe == "UC")
                return Profilnamen[3];
            if (profilreihe == "W")
                return Profilnamen[3];
            if (profilreihe == "U")
                return Profilnamen[0];
            if (profilreihe == "PFC")
                return Profilnamen[0];
            if (profilreihe == "QR")
                return Profilnamen[0];
            if (profilreihe == "RR")
                return Profilnamen[0];
            if (profilreihe == "KR")
                return Profilnamen[0];
            if (profilreihe == "HSS")
                return Profilnamen[10];
            return Profilnamen[0];
        }

        #endregion

        #region Ereignisse

        #region Interne Events

        /// <summary>
        /// Handler shape for Changed; SetzeAnschlüsseUndBerechneNeu matches it.
        /// </summary>
        public delegate void ChangedEventHandler(object source, GcEventArgs gcEventArgs);
        public event ChangedEventHandler Changed;

        /// <summary>
        /// Raised by most edits; the message defaults to an empty string.
        /// </summary>
        protected void OnChanged(string message = "") => Changed?.Invoke(this, new GcEventArgs(message));


        public event EventHandler<GcEventArgs> NormChanged;
        /// <summary>
        /// Public, so callers can raise it as well; it always sends the same fixed message.
        /// </summary>
        public void OnNormChanged()
        {
            NormChanged?.Invoke(this, new GcEventArgs("hello"));
        }

        #region Abstand interne

        #region Bin1
        public event Bin1ValidiereEventHandler Bin1Validiere;

        /// <summary>
        /// Lets a subscriber correct a Bin1 value by returning the value to keep. With several
        /// subscribers, the last one's return value is used, as with any multicast delegate.
        /// Without subscribers the input is returned.
        /// </summary>
        private double OnBin1Validiere(AbstandChangedArgs e)
        {
            double ret = e.value;
            if (Bin1Validiere != null)
            {
                ret = Bin1Validiere(this, e);
            }
            return ret;
        }
        #endregion

        #region Bin2
        public event Bin2ValidiereEventHandler Bin2Validiere;

        /// <summary>
        /// Same contract as OnBin1Validiere, for Bin2.
        /// </summary>
        private double OnBin2Validiere(AbstandChangedArgs e)
        {
            var ret = e.value;
            if (Bin2Validiere != null)
            {
                ret = Bin2Validiere(this, e);
            }
            return ret;
        }
        #endregion

        #region Bout1
        public event Bout1ValidiereEventHandler Bout1Validiere;

        /// <summary>
        /// Same contract as OnBin1Validiere, for Bout1.
        /// </summary>
        private double OnBout1Validiere(AbstandChangedArgs e)
        {
            var ret = e.value;
            if (Bout1Validiere != null)
            {
                ret = Bout1Validiere(this, e);
            }
            return ret;
        }
        #endregion

        #region A1
        public event A1ValidiereEventHandler A1Validiere;

        /// <summary>
        /// Same contract as OnBin1Validiere, for A1.
        /// </summary>
        private double OnA1Validiere(AbstandChangedArgs e)
        {
            var ret = e.value;
            if (A1Validiere != null)
            {
                ret = A1Validiere(this, e);
            }
            return ret;
        }
        #endregion

        public event EventHandler<GcEventArgs> AbstandChanged;

        /// <summary>
        /// Raised by the Bin1, Bin2, Bout1 and A1 setters only in manual mode outside defaults.
        /// </summary>
        private void OnAbstandChanged()
        {
            AbstandChanged?.Invoke(this, new GcEventArgs());
        }

        public event EventHandler<GcEventArgs> SpaltenChanged;

        /// <summary>
        /// Raised only by Spalten, in manual mode outside defaults.
        /// </summary>
        private void OnSpalteChanged()
        {
            SpaltenChanged?.Invoke(this, new GcEventArgs());
        }

        public event EventHandler<GcEventArgs> AnschlussChanged;

        /// <summary>
        /// Raised only when an external ItemAnschlussCode is accepted in manual mode.
        /// </summary>
        private void OnAnschlussChanged()
        {
            AnschlussChanged?.Invoke(this, new GcEventArgs());
        }

        #endregion

        #region Profil interne

        public event UValidiereEventHandler UValidiere;

        /// <summary>
        /// Same contract as the distance hooks: the last subscriber's return wins, and with no
        /// subscriber the raw spacing is kept.
        /// </summary>
        private double OnUValidiere(ProfilArgs e)
        {
            var ret = e.value;
            if (UValidiere != null)
            {
                ret = UValidiere(this, e);
            }
            return ret;
        }
        #endregion
        #endregion Interne Events

        #region Externe Events
        /// <summary>
        /// Matches ChangedEventHandler, so it can be attached to another object's Changed event;
        /// the arguments are ignored.
        /// </summary>
        public void SetzeAnschlüsseUndBerechneNeu(object source, GcEventArgs posChange)
        {
            SetAnschlusseListUndAutoCalc();
        }

        /// <summary>
        /// Writes the field rather than Automatik so the setter does not call this method again.
        /// Changed is raised whether or not the flag changed. No calculation happens in this method
        /// itself.
        /// </summary>
        public void SetAnschlusseListUndAutoCalc()
        {
            if (!Automatik)
                _automatik = true;
            OnChanged();
        }
        #endregion

        /// <summary>
        /// Refreshes the allowed column counts for the current code and profile form.
        /// </summary>
        private void UpDateSpalteData()
        {
            ItemAnschlussSpalteListe = AnschlussDaten.AnschlussTyp.GetAnschlussSpalteList(_itemAnschlussCode, ItemTraegerFormToUse);
            if (ItemAnschlussSpalteListe.Count != 0)
            {
                // If the list is non-empty and lacks the current count, the count drops to 1
                // through the field, without events; for example, list {1, 2} with 3 columns gives
                // 1. An empty list keeps the count.
                if (!ItemAnschlussSpalteListe.Contains(_spalten))
                    _spalten = 1;
            }

        }
        /// <summary>
        /// setzte Abstände bin1, bin2, bout1, a1 in der Position neu nach wechsel der ItemAnschlussCode und Spalte
        /// </summary>
        public void SetzeStandardAbstände()
        {
            // Defaults depend on the code, girder height and flange thickness, and A1 on the
            // columns, so all of these must be set first. The fields are written without
            // validation handlers or events.
            _itemAnschlussBin1 = DefaultValueBundA.GetDefaultBin1(_itemAnschlussCode, _itemTraegerHoehe, _itemTraegerTflange);
            _itemAnschlussBin2 = DefaultValueBundA.GetDefaultBin2(_itemAnschlussCode, _itemTraegerHoehe, _itemTraegerTflange);
            _itemAnschlussBout1 = DefaultValueBundA.GetDefaultBout1(_itemAnschlussCode, _itemTraegerHoehe, _itemTraegerTflange);
            _itemAnschlussA1 = DefaultValueBundA.GetDefaultAbstandA1(_spalten,_itemTraegerTflange);
        }
        /// <summary>
        /// setzt Abstände bin1, bin2, bout1, a1 in der Position neu nach einem änderung
        /// </summary>
        public void UpdateBinBoutA()
        {
            // Bout1 is revalidated first, because Bin1 is checked against it.
            _itemAnschlussBout1 = ModulAbstände.ValidiereAbstandBout1(_itemAnschlussCode, _spalten, _itemTraegerHoehe, _itemTraegerTflange,
                _itemAnschlussBout1);
            // These static checks stand in for the validation events, and no AbstandChanged is
            // raised.
            _itemAnschlussBin1 = ModulAbstände.ValidiereAbstandBin1(_itemAnschlussCode, _spalten, _itemTraegerHoehe, _itemTraegerTflange,
                _itemAnschlussBout1, _ohneDaemmung, _itemAnschlussBin1);
            _itemAnschlussBin2 = ModulAbstände.ValidiereAbstandBin2(_itemAnschlussCode, _spalten, _itemTraegerHoehe, _itemTraegerTflange,
                _itemAnschlussBin2);
            _itemAnschlussA1 = ModulAbstände.ValidiereAbstandA1(_spalten, _itemTraegerTflange, _itemAnschlussA1);
        }

        private bool CheckAnschMoeglInNormChange()
        {
            // True only when the current code appears in a freshly searched ItemAnschlussCodeList;
            // an empty list gives false.
            bool ret = false;
            var liste = ItemAnschlussCodeList;
            if (liste.Count != 0)
            {
                // erst anschlusscode korrigieren, wenn einer moeglich ist
                foreach (var anschluss in liste)
                    if (anschluss == ItemAnschlussCode)
                        ret = true;
            }

            return ret;
        }
        #endregion
    }
}
