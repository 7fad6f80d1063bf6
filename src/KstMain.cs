using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Cadida.CAD.EngineDWG;
using Cadida.CAD.EngineDWG.Elemente;
using Cadida.CAD.EngineDWG.Layerly;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;
using Ixlavio.Calculation.Isokorb.KST.GirderData;
using Ixlavio.Calculation.Isokorb.KST.Main;
using Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits;
using Ixlavio.Calculation.Isokorb.KST.Main.KstAnschluss;
using Ixlavio.Calculation.Isokorb.KST.Main.KstCad;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using Ixlavio.Calculation.Isokorb.KST.Main.KstPositionsListe;
using Ixlavio.Calculation.Isokorb.KST.Main.KstStirnplatte;
using Ixlavio.Calculation.Isokorb.KST.Main.Position;
using Ixlavio.Calculation.Isokorb.KST.Main.Projekt;
using Ixlavio.Calculation.Isokorb.KST.Main.Regeln;

namespace Ixlavio.Calculation.Isokorb.KST.Main
{
    /// <summary>
    /// Presents one calculation position to a property grid. The Category and Description
    /// attributes group and label the members in that grid. Getters return values in the user's
    /// units, rounded for display, and setters convert back to internal units before storing them
    /// in ItemPosition.
    /// </summary>
    public class KstMain 
    {
        /// <summary>
        /// Unit factors filled by BerechneUmrechnungsfaktoren, where internal value = factor × user
        /// value. They stay 0 until ItemEinheit has been assigned, so before that every converting
        /// getter divides by zero and yields infinity or NaN.
        /// </summary>
        private double _kraftfaktor;
        private double _längenfaktor;
        private double _momentenfaktor;
        private double _steifigkeitsfaktor;
        /// <summary>
        /// Number of decimals used by each display rounding in this class, except the stiffness
        /// values in UmrechnungAnschlussErgLf, which keep six.
        /// </summary>
        private readonly int _nachkommastellen = 2;
        private string _itemEinheit;
        /// <summary>
        /// Unit system names in project order. The position of the chosen name in this list is the
        /// index passed to the factor lookup.
        /// </summary>
        private readonly List<string> _itemEinheitList;
        /// <summary>
        /// The position data that almost every property reads and writes. All event wiring is
        /// attached to this object and to its Einwirkungen and Stirnplatte members.
        /// </summary>
        private ItemData ItemPosition { get; }
        public Positionsliste posListe = new Positionsliste();
        
        /// <summary>
        /// Raw connection results in internal units, as the Anschluss produced them. The public
        /// AnschlussErgLf1/2 properties return converted copies of these arrays, while
        /// StirnPlatteCalc passes the raw arrays on unchanged.
        /// </summary>
        private KstModulData[,] _anschlussErgLf1;
        private KstModulData[,] _anschlussErgLf2;
        
        /// <summary>
        /// Utilisation and pass flags per load case. SetErgebnisse overwrites them on every
        /// calculation, and read-only properties expose them.
        /// </summary>
        private double _gesamtAusnutzungLf1;
        private double _gesamtAusnutzungLf2;
        private bool _nachweisLf1Ok;
        private bool _nachweisLf2Ok;

        /// <summary>
        /// View of the last completed ZeichneCAD(fenster, ansicht) call. Setters pass this value
        /// along, so a change redraws the view that is currently shown.
        /// </summary>
        private Ansicht _ansicht;
        /// <summary>
        /// Static, so every KstMain instance works with the same product data. The parameterless
        /// constructor replaces it, and so does a change of Projektort, and each replacement
        /// affects all instances.
        /// </summary>
        public static List<IsokorbDaten> Isokorbdaten;

        /// <summary>
        /// Whether |My| ≥ 0.15·|Vz| holds in the respective load case. It is recomputed for each
        /// candidate in automatic mode and once more in SetErgebnisse.
        /// </summary>
        private bool _minMyLf1Eingehalten;
        private bool _minMyLf2Eingehalten;
        /// <summary>
        /// Set in SetErgebnisse and copied into HinweisNurQuerkraft and HinweisNurQuerkraftLf2 as
        /// the last step of BerechneAlle.
        /// </summary>
        private bool _konstrMomentHinweisAnzeigenLf1;
        private bool _konstrMomentHinweisAnzeigenLf2;

        /// <summary>
        /// Created on first use in ZeichneCAD(string) and reused for every later load sketch.
        /// _cadAnsicht holds the most recently built view object.
        /// </summary>
        private KstCad.KstCad _kstCad;
        private CadAnsicht _cadAnsicht;

        #region "Properties KstMain"
        /// <summary>
        /// Bezeichnung der Position
        /// </summary>
        [Category("01 Position"),
        Description("Bezeichnung der Position")]
        public string ItemPosName
        {
            get => ItemPosition.PositionsName;
            set => ItemPosition.PositionsName = value;
        }
        /// <summary>
        /// Bemerkung zur Position
        /// </summary>
        [Category("01 Position"),
        Description("Bemerkung zur Position")]
        public string ItemPosBem
        {
            get => ItemPosition.ItemPosBem;
            set => ItemPosition.ItemPosBem = value;
        }
        /// <summary>
        /// Anzahl gleicher Positionen in Stück
        /// </summary>
        [Category("01 Position"),
        Description("Anzahl gleicher Positionen in Stück")]
        public int ItemPosNo
        {
            get => ItemPosition.ItemPosNo;
            set => ItemPosition.ItemPosNo = value;
        }
        /// <summary>
        /// Hinweise die immer im Ausdruck der Berechnung angezeigt werden müssen.
        /// </summary>
        public List<string> AusdruckHinweise
        {
            // Builds the note keys in a fixed order. A failure key is added for each failed load
            // case and for a false StplStatus. The insulation, stiffener and moment-connection
            // keys appear only when the checks they depend on pass. Example: both load cases OK,
            // StplStatus false and OhneDaemmung set gives HinweisStirnplatte followed by
            // HinweisDämmkörper, and no stiffener key, because that key also needs StplStatus.
            get
            {
                List<string> hinweise = new List<string>();
                if (!NachweisLf1OK)
                    hinweise.Add("HinweisLf1Versagt");
                if (!NachweisLf2OK)
                    hinweise.Add("HinweisLf2Versagt");
                if (!StplStatus)
                    hinweise.Add("HinweisStirnplatte");
                if (NachweisLf1OK && NachweisLf2OK && ItemAnschlussOhneDaemm)
                    hinweise.Add("HinweisDämmkörper");
                if (NachweisLf1OK && NachweisLf2OK && StplStatus && ItemPosition.Stirnplatte.AussteifungNotwendig)
                    hinweise.Add("HinweisAussteifung");
                if (NachweisOk && !ItemPosition.Anschluss.Eigenschaften.My0)
                    hinweise.Add("HinweisMomentenAnschluss");
                return hinweise;
            }
        }
        /// <summary>
        /// Gibt die Programmversion als string zurück.
        /// </summary>
        public string Programmversion
        {
            get
            {
                // Version of the assembly that contains this class, as Version.ToString() formats
                // it, not the version of the calling application.
                var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return version.ToString();
            }
        }
        /// <summary>
        /// Soll die Liste mit den Norm-Trägern benutzt werden oder nicht(checkBox)?
        /// </summary>
        [Category("02 Träger"),
        Description("Soll die Liste mit den Norm-Trägern benutzt werden oder nicht(checkBox)?")]
        public bool ItemTraegerListBenutzt
        {
            get => ItemPosition.TabelliertesProfil;
            // Stores the table flag and redraws the girder in the view that is currently shown.
            set
            {
                ItemPosition.TabelliertesProfil = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }

        /// <summary>
        /// Id zur aktuellen Trägergrundform , 0 = I-Form (I-Träger), 1 = ][-Form (Doppel-U), 2 = []-Form (Rechteckrohr), 3 = O-Form (Rundrohr)
        /// </summary>
        [Category("02 Träger"),
        Description("Id zur aktuellen Trägergrundform , 0 = I-Form (I-Träger), 1 = ][-Form (Doppel-U), 2 = []-Form (Rechteckrohr), 3 = O-Form (Rundrohr)")]
        public int ItemTraegerFormToUse
        {
            // Stored as given. No range check against the four listed forms happens here.
            get => ItemPosition.ItemTraegerFormToUse;
            set => ItemPosition.ItemTraegerFormToUse = value;
        }
        /// <summary>
        /// Die Bezeichnung der aktuellen Trägergrundform
        /// </summary>
        [Category("02 Träger"),
        Description("Die Bezeichnung der aktuellen Trägergrundform")]
        public string ItemTraegerForm
        {
            get => ItemPosition.Profiltyp;
            set
            {
                ItemPosition.Profiltyp = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Eine Liste mit Bezeichnungen der Trägergrundformen für eine comboBox (ist international)
        /// </summary>
        [Category("02 Träger"),
        Description("Eine Liste mit Bezeichnungen der Trägergrundformen für eine comboBox (ist international)")]
        public List<string> ItemTraegerFormList
        {
            get
            {
                return ItemPosition.ProfiltypListe;
            }
        }
        /// <summary>
        /// Die Bezeichnung des aktuellen I-Trägertyps IPE, HEA, HEB, HEM ...
        /// </summary>
        [Category("02 Träger"),
        Description("Die Bezeichnung des aktuellen I-Trägertyps IPE, HEA, HEB, HEM ...")]
        public string ItemTraegerTyp
        {
            get => ItemPosition.Profilreihe;
            set
            {
                ItemPosition.Profilreihe = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Eine Liste mit Bezeichnungen der I-Trägertypen  für eine comboBox (ist international)
        /// </summary>
        [Category("02 Träger"),
        Description("Eine Liste mit Bezeichnungen der I-Trägertypen für eine comboBox (ist international)")]
        public List<string> ItemTraegerTypList
        {
            get
            {
                return ItemPosition.Profilreihen;
            }
        }
        /// <summary>
        /// Die Bezeichnung des aktuellen I-Trägernamens IPE 200, IPE 220, HEA 200, HEA 220 ...
        /// </summary>
        [Category("02 Träger"),
        Description("Die Bezeichnung des aktuellen I-Trägernamens IPE 200, IPE 220, HEA 200, HEA 220 ...")]
        public string ItemTraegerName
        {
            get => ItemPosition.Profilname;
            set
            {
                ItemPosition.Profilname = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Eine Liste mit I-Trägernamen  für eine comboBox IPE 200, IPE 220, HEA 200, HEA 220 ...
        /// </summary>
        [Category("02 Träger"),
        Description("Eine Liste mit I-Trägernamen für eine comboBox IPE 200, IPE 220, HEA 200, HEA 220 ...")]
        public List<string> ItemTraegerNameList
        {
            get
            {
                return ItemPosition.Profilnamen;
            }
        }

        /// <summary>
        /// Die Nennhöhe des aktuellen Trägers
        /// </summary>
        [Category("02 Träger"),
        Description("Die Nennhöhe des aktuellen Trägers")]
        public double ItemTraegerHn
        {
            get
            {
                // Divides the internal value by the length factor and rounds it to two decimals;
                // the setter multiplies back. With a length factor of 10, a stored 205 reads as
                // 20.5, and writing 20.5 stores 205. A round trip through this property drops
                // anything beyond two decimals. Unlike the girder dimensions below, this setter
                // raises no redraw.
                return Math.Round(ItemPosition.ItemTraegerHn / _längenfaktor, _nachkommastellen);
            }
            set
            {
                ItemPosition.ItemTraegerHn = _längenfaktor * value;
            }
        }
        /// <summary>
        /// Die reale Höhe des aktuellen Trägers
        /// </summary>
        [Category("02 Träger"),
        Description("Die reale Höhe des aktuellen Trägers")]
        public double ItemTraegerHoehe
        {
            get
            {
                return Math.Round(ItemPosition.ItemTraegerHoehe / _längenfaktor, _nachkommastellen);
            }
            set
            {
                // Each girder dimension setter follows the same order: convert to internal units,
                // store, then raise a "Träger" redraw in the current view. Storing before the
                // event matters, because the redraw reads the new value back through the getters.
                ItemPosition.ItemTraegerHoehe = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Die reale Breite des aktuellen Trägers
        /// </summary>
        [Category("02 Träger"),
        Description("Die reale Breite des aktuellen Trägers")]
        public double ItemTraegerBreite
        {
            get
            {
                return Math.Round(ItemPosition.ItemTraegerBreite / _längenfaktor, _nachkommastellen);
            }
            set
            {
                ItemPosition.ItemTraegerBreite = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Die Dicke des Träger-Stegs
        /// </summary>
        [Category("02 Träger"),
        Description("Die Dicke des Träger-Stegs")]
        public double ItemTraegerTsteg
        {
            get
            {
                return Math.Round(ItemPosition.ItemTraegerTsteg / _längenfaktor, _nachkommastellen);
            }
            set
            {
                ItemPosition.ItemTraegerTsteg = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Die Dicke des Träger-Flanschs
        /// </summary>
        [Category("02 Träger"),
        Description("Die Dicke des Träger-Flanschs")]
        public double ItemTraegerTflange
        {
            get
            {
                return Math.Round(ItemPosition.ItemTraegerTflange / _längenfaktor, _nachkommastellen);
            }
            set
            {
                ItemPosition.ItemTraegerTflange = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Der Radius am Träger zwischen Flansch und Steg
        /// </summary>
        [Category("02 Träger"),
        Description("Der Radius am Träger zwischen Flansch und Steg")]
        public double ItemTraegerR
        {
            get
            {
                return Math.Round(ItemPosition.ItemTraegerR / _längenfaktor, _nachkommastellen);
            }
            set
            {
                ItemPosition.ItemTraegerR = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Der Abstand zwischen den zwei U-Trägern bei ][-Trägergrundform
        /// </summary>
        [Category("02 Träger"),
        Description("Der Abstand zwischen den zwei U-Trägern bei ][-Trägergrundform")]
        public double ItemTraegerUu
        {
            get
            {
                return Math.Round(ItemPosition.ItemTraegerUu / _längenfaktor, _nachkommastellen);
            }
            set
            {
                ItemPosition.ItemTraegerUu = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Träger", _ansicht));
            }
        }
        /// <summary>
        /// Prüft ob der erste Lasteinwirkungssatz einen Wert hat der nicht 0 ist.
        /// </summary>
        public bool Lf1Vorhanden => Math.Abs(ItemLoadLf1Nx) > 0.001 || Math.Abs(ItemLoadLf1My) > 0.001 || Math.Abs(ItemLoadLf1Vy) > 0.001 || Math.Abs(ItemLoadLf1Vz) > 0.001 || Math.Abs(ItemLoadLf1Mz) > 0.001;
        /// <summary>
        /// Prüft ob der zweite Lasteinwirkungssatz einen Wert hat der nicht 0 ist.
        /// </summary>
        public bool Lf2Vorhanden => Math.Abs(ItemLoadLf2Nx) > 0.001 || Math.Abs(ItemLoadLf2My) > 0.001 || Math.Abs(ItemLoadLf2Vy) > 0.001 || Math.Abs(ItemLoadLf2Vz) > 0.001 || Math.Abs(ItemLoadLf2Mz) > 0.001;


        /// <summary>
        /// Normalkraft Nx (Lastfall 1)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Normalkraft Nx (Lastfall 1)")]
        public double ItemLoadLf1Nx
        {
            // Each load getter divides by the force or moment factor and rounds the result. Each
            // setter multiplies back and raises an "Einwirkungen" event, which ZeichneCadNeu turns
            // into a new load sketch instead of a view redraw. The recalculation itself comes from
            // ItemPosition.Einwirkungen events, not from this setter.
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf1Nx / _kraftfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf1Nx = _kraftfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Moment My um y-Achse (Lastfall 1)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Moment My um y-Achse (Lastfall 1)")]
        public double ItemLoadLf1My
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf1My / _momentenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf1My = _momentenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Querkraft Vz in z-Richtung (Lastfall 1)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Querkraft Vz in z-Richtung (Lastfall 1)")]
        public double ItemLoadLf1Vz
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf1Vz / _kraftfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf1Vz = _kraftfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Moment Mz um z-Achse (Lastfall 1)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Moment Mz um z-Achse (Lastfall 1)")]
        // ReSharper disable once InconsistentNaming
        public double ItemLoadLf1Mz
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf1Mz / _momentenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf1Mz = _momentenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Querkraft Vy in y-Richtung (Lastfall 1)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Querkraft Vy in y-Richtung (Lastfall 1)")]
        // ReSharper disable once InconsistentNaming
        public double ItemLoadLf1Vy
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf1Vy / _kraftfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf1Vy = _kraftfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Torsion (Lastfall 1)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Torsion (Lastfall 1)")]
        // ReSharper disable once InconsistentNaming
        public double ItemLoadLf1Mx
        {
            // Torsion is stored and drawn, but KstAnschlussCalc never passes it to
            // GetKstModulData, and Lf1Vorhanden does not test it.
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf1Mx / _momentenfaktor,_nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf1Mx = _momentenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Normalkraft Nx (Lastfall 2)
        /// </summary>
        [Category("04 Einwirkungenen"),
        Description("Normalkraft Nx (Lastfall 2)")]
        public double ItemLoadLf2Nx
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf2Nx / _kraftfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf2Nx = _kraftfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Moment My um y-Achse (Lastfall 2)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Moment My um y-Achse (Lastfall 2)")]
        public double ItemLoadLf2My
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf2My / _momentenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf2My = _momentenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
                // In addition to the event-driven redraw, this setter draws the load sketch
                // directly.
                ZeichneCAD("Einwirkungen");
            }
        }
        /// <summary>
        /// Querkraft Vz in z-Richtung (Lastfall 2)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Querkraft Vz in z-Richtung (Lastfall 2)")]
        public double ItemLoadLf2Vz
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf2Vz / _kraftfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf2Vz = _kraftfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Moment Mz um z-Achse (Lastfall 2)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Moment Mz um z-Achse (Lastfall 2)")]
        // ReSharper disable once InconsistentNaming
        public double ItemLoadLf2Mz
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf2Mz / _momentenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf2Mz = _momentenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Querkraft Vy in y-Richtung (Lastfall 2)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Querkraft Vy in y-Richtung (Lastfall 2)")]
        // ReSharper disable once InconsistentNaming
        public double ItemLoadLf2Vy
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf2Vy / _kraftfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf2Vy = _kraftfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Moment Mz Feld enable-disable (Lastfall 2)
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Moment Mz Feld enable-disable (Lastfall 2)")]
        public bool ItemLoadLf2MzEnable
        {
            // Read-only. The enable state is decided inside Einwirkungen.
            get { return ItemPosition.Einwirkungen.ItemLoadLf2MzEnable; }
        }
        // ReSharper disable once InconsistentNaming
        public double ItemLoadLf2Mx
        {
            get => Math.Round(ItemPosition.Einwirkungen.ItemLoadLf2Mx / _momentenfaktor,_nachkommastellen);
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf2Mx = _momentenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Lastfall 1 Name
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Lastfall 1 Name")]
        public string ItemLoadLf1Name
        {
            get { return ItemPosition.Einwirkungen.ItemLoadLf1Name; }
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf1Name = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Lastfall 2 Name
        /// </summary>
        [Category("04 Einwirkungen"),
        Description("Lastfall 2 Name")]
        public string ItemLoadLf2Name
        {
            get { return ItemPosition.Einwirkungen.ItemLoadLf2Name; }
            set
            {
                ItemPosition.Einwirkungen.ItemLoadLf2Name = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }

        /// <summary>
        /// Earthquake flag of the position. A change raises a load-sketch event, the same as a
        /// change to a load value.
        /// </summary>
        public bool Erdbeben
        {
            get => ItemPosition.Erdbeben;
            set
            {
                ItemPosition.Erdbeben = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Einwirkungen"));
            }
        }
        /// <summary>
        /// Höhe der Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Höhe der Stirnplatte")]
        public double ItemStPlHoehe
        {
            // End plate geometry setters convert from user length, store the value on Stirnplatte
            // and redraw with "Stirnplatte" in the current view. These are the values
            // FügeAlleListenerHinzu saves and restores in manual mode.
            get => Math.Round(ItemPosition.Stirnplatte.StplHöhe / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Stirnplatte.StplHöhe = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Stirnplatte", _ansicht));
            }
        }
        /// <summary>
        /// Breite der Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Breite der Stirnplatte")]
        public double ItemStPlBreite
        {
            get => Math.Round(ItemPosition.Stirnplatte.StplBreite / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Stirnplatte.StplBreite = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Stirnplatte", _ansicht));
            }
        }
        /// <summary>
        /// Dicke der Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Dicke der Stirnplatte")]
        public double ItemStPlDicke
        {
            get => Math.Round(ItemPosition.Stirnplatte.StplDicke / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Stirnplatte.StplDicke = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Stirnplatte", _ansicht));
            }
        }
        /// <summary>
        /// Vertikaler Abstand von der Oberkante des Trägers bis zum oberen Ende der Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Vertikaler Abstand von der Oberkante des Trägers bis zum oberen Ende der Stirnplatte")]
        public double ItemStPlHt
        {
            get => Math.Round(ItemPosition.Stirnplatte.Ht / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Stirnplatte.Ht = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Stirnplatte", _ansicht));
            }
        }
        /// <summary>
        /// Vertikaler Abstand von der Unterkante des Trägers bis zum unteren Ende der Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Vertikaler Abstand von der Unterkante des Trägers bis zum unteren Ende der Stirnplatte")]
        public double ItemPlHb
        {
            get => Math.Round(ItemPosition.Stirnplatte.Hb / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.Stirnplatte.Hb = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Stirnplatte", _ansicht));
            }
        }
        /// <summary>
        /// Massgebende maximale Normalkraft in Gewindestange für Stirnplattennachweis
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Massgebende maximale Normalkraft in Gewindestange für Stirnplattennachweis")]
        public double ItemStPlNEd => Math.Round(ItemPosition.Stirnplatte.NEdMax / _kraftfaktor, _nachkommastellen);
        /// <summary>
        /// Normalkraftwiderstand in Gewindestange für Stirnplattennachweis
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Normalkraftwiderstand in Gewindestange für Stirnplattennachweis")]
        public double ItemStPlNRd => Math.Round(ItemPosition.Stirnplatte.NRd / _kraftfaktor, _nachkommastellen);
        /// <summary>
        /// Med
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Med")]
        public double ItemStPlMEd => Math.Round(ItemPosition.Stirnplatte.MEd / _momentenfaktor, _nachkommastellen);
        /// <summary>
        /// Mrd
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Mrd")]
        public double ItemStPlMRd => Math.Round(ItemPosition.Stirnplatte.MRd / _momentenfaktor, _nachkommastellen);
        /// <summary>
        /// Med/Mrd
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Med/Mrd")]
        public double ItemStPlNachweisMoment => Math.Round(ItemPosition.Stirnplatte.Nachweismoment, _nachkommastellen);
        /// <summary>
        /// Normalkraftwiderstand in Gewindestange für Stirnplattennachweis
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Normalkraftwiderstand in Gewindestange für Stirnplattennachweis")]
        public double ItemStPlBef => Math.Round(ItemPosition.Stirnplatte.EffektiveBreite / _längenfaktor, _nachkommastellen);
        /// <summary>
        /// Abstand Bolzen-Träger für Stirnplattenachweis
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Abstand Bolzen-Träger für Stirnplattenachweis")]
        public double ItemStPlAbstand => Math.Round(ItemPosition.Stirnplatte.Hebelarm / _längenfaktor, _nachkommastellen);
        /// <summary>
        /// Materialbezeichnung für das Material der Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Materialbezeichnung für das Material der Stirnplatte")]
        public string ItemPlMatId
        {
            get => ItemPosition.Stirnplatte.Stahl;
            set => ItemPosition.Stirnplatte.Stahl = value;
        }
        /// <summary>
        /// Eine Liste mit Materialbezeichnungen für das Material der Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Eine Liste mit Materialbezeichnungen für das Material der Stirnplatte")]
        public List<string> ItemPlMatIdList =>
            ItemPosition.Stirnplatte.baustähle.Select(p => p.Klasse).ToList();
        /// <summary>
        /// Nachweisstatus für Stirnplatte
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Nachweisstatus für Stirnplatte")]
        public bool ItemStPlNachweisSTPLOK => ItemPosition.Stirnplatte.NachweisMomentOk;

        /// <summary>
        /// Status der Stirnplatte
        /// </summary>
        public bool StplStatus => ItemPosition.Stirnplatte.NachweisMomentOk && (ProjectNorm != "US EC3/AbZ Z-14.4-518/Reviewed under ANSI/AISC 360-16" && ProjectNorm != "CA EC3/AbZ Z-14.4-518/Reviewed under CSA S16-14");

        /// <summary>
        /// Modulgewindebezeichnung
        /// </summary>
        public string StrModulGewinde => "M" + ItemPosition.GsDurchmesser;
        /// <summary>
        /// Modulbreite
        /// </summary>
        public double ModulBreite => Math.Round(Modulmaße.ModulBreite / _längenfaktor, _nachkommastellen);
        /// <summary>
        /// Modulhöhe als formatierter string
        /// </summary>
        public string StrModulhöhe
        {
            get
            {
                // With only AnzahlTypSv modules present, the Q height is shown. With only
                // AnzahlTypSn modules, the Z height is shown. Any other mix, including none of
                // either, shows both as "Z | Q". InvariantCulture keeps a dot as the decimal
                // separator in every locale. For example, hypothetical heights of 180 and 120 at a
                // length factor of 1 give "180 | 120".
                if (ItemPosition.Anschluss.AnzahlTypSn == 0 && (ItemPosition.Anschluss.AnzahlTypSv != 0))
                    return Math.Round(Modulmaße.KstQProduktHöhe / _längenfaktor, _nachkommastellen).ToString(CultureInfo.InvariantCulture);
                else if ((ItemPosition.Anschluss.AnzahlTypSn != 0 && ItemPosition.Anschluss.AnzahlTypSv == 0))
                    return Math.Round(Modulmaße.KstZProduktHöhe / _längenfaktor, _nachkommastellen).ToString(CultureInfo.InvariantCulture);
                else
                    return Math.Round(Modulmaße.KstZProduktHöhe / _längenfaktor, _nachkommastellen).ToString(CultureInfo.InvariantCulture) + " | " + Math.Round(Modulmaße.KstQProduktHöhe / _längenfaktor, _nachkommastellen).ToString(CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Modultiefe
        /// </summary>
        public double ModulTiefe => Math.Round(Modulmaße.ModulTiefe / _längenfaktor, _nachkommastellen);
        /// <summary>
        /// Abstand zwischen den zwei Bolzen
        /// </summary>
        public double GSAbstand => Math.Round(Modulmaße.ModulAbstandGew / _längenfaktor, _nachkommastellen);
        /// <summary>
        /// Die Module formatiert als string
        /// </summary>
        public string StrAnzahlModule { get { return NachweisOk ? ItemPosition.Anschluss.ModulAnzahlstr : ""; } }
        /// <summary>
        /// Anzahl der SkS-Module
        /// </summary>
        public int AnzahlSn { get { return NachweisOk ? ItemPosition.Anschluss.AnzahlTypSn : 0; } }
        /// <summary>
        /// Anzahl der SkQ-Module
        /// </summary>
        public int AnzahlSv { get { return NachweisOk ? ItemPosition.Anschluss.AnzahlTypSv : 0; } }
        /// <summary>
        /// Höhe der SkS-Module
        /// </summary>
        public double HöheSn => Math.Round(Modulmaße.KstZProduktHöhe / _längenfaktor);
        /// <summary>
        /// Höhe der SkQ-Module
        /// </summary>
        public double HöheSv => Math.Round(Modulmaße.KstQProduktHöhe / _längenfaktor);

        /// <summary>
        /// Anzahl der KstZ16 Module im Anschluss
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Anzahl der KstZ16 Module im Anschluss")]
        public int AnzahlZ16Module
        {
            // The module and spacer counts read 0 while NachweisOk is false. Their setters store
            // the value whatever the status is.
            get { return NachweisOk ? ItemPosition.Anschluss.AnzahlSn16Module : 0; }
            set => ItemPosition.Anschluss.AnzahlSn16Module = value;
        }
        /// <summary>
        /// Anzahl der KstZ22 Module im Anschluss
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Anzahl der KstZ22 Module im Anschluss")]
        public int AnzahlZ22Module
        {
            get { return NachweisOk ? ItemPosition.Anschluss.AnzahlSn22Module : 0; }
            set => ItemPosition.Anschluss.AnzahlSn22Module = value;
        }
        /// <summary>
        /// Anzahl der KstQ16 Module im Anschluss
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Anzahl der KstQ16 Module im Anschluss")]
        public int AnzahlQ16Module
        {
            get { return NachweisOk ? ItemPosition.Anschluss.AnzahlSv16Module : 0; }
            set => ItemPosition.Anschluss.AnzahlSv16Module = value;
        }
        /// <summary>
        /// Anzahl der KstQ22 Module im Anschluss
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Anzahl der KstQ22 Module im Anschluss")]
        public int AnzahlQ22Module
        {
            get { return NachweisOk ? ItemPosition.Anschluss.AnzahlSv22Module : 0; }
            set => ItemPosition.Anschluss.AnzahlSv22Module = value;
        }
        /// <summary>
        /// Anzahl der 20mm Dämmzwischenstücke
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Anzahl der 20mm Dämmzwischenstücke")]
        public int Anzahl20erDZST
        {
            get { return NachweisOk ? ItemPosition.Anschluss.Anzahl20ErDzst : 0; }
            set => ItemPosition.Anschluss.Anzahl20ErDzst = value;
        }
        /// <summary>
        /// Anzahl der 30mm Dämmzwischenstücke
        /// </summary>
        [Category("03 Ausgabe"),
        Description("Anzahl der 30mm Dämmzwischenstücke")]
        public int Anzahl30erDZST
        {
            get { return NachweisOk ? ItemPosition.Anschluss.Anzahl30ErDzst : 0; }
            set => ItemPosition.Anschluss.Anzahl30ErDzst = value;
        }
        
        /// <summary>
        /// Aktueller KST-Anschlusswahl-Text aus der comboBox z.StplBreite. 'auto' oder 'manuell'
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Aktueller KST-Anschlusswahl-Text aus der comboBox z.StplBreite. 'auto' oder 'manuell'")]
        public string ItemAnschlussAuto
        {
            // Reads back "Automatik" or "Manuell". Only the exact string "Automatik" enables
            // automatic selection; any other value, including null or a different spelling,
            // switches to manual. Either way the connection is redrawn.
            get => ItemPosition.Automatik ? "Automatik" : "Manuell";
            set
            {
                ItemPosition.Automatik = (value == "Automatik");
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss",_ansicht));
            }
        }
        /// <summary>
        /// Der Displaycode des aktuellen Anschlusses
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Der Displaycode des aktuellen Anschlusses")]
        public string ItemAnschlussCode
        {
            get => ItemPosition.ItemAnschlussCode;
            set
            {
                // An equal code returns early, so picking the same combo entry again neither
                // stores anything nor redraws.
                if (ItemPosition.ItemAnschlussCode == value) return;
                ItemPosition.ItemAnschlussCode = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }  
        }
        /// <summary>
        /// Eine berechnete Liste mit Displaycode's der möglichen Anschlusstypen (zum befüllen einer comboBox - international)
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Eine berechnete Liste mit Displaycode's der möglichen Anschlusstypen (zum befüllen einer comboBox - international)")]
        public List<string> ItemAnschlussCodeList
        {
            get => ItemPosition.ItemAnschlussCodeList;
        }
        /// <summary>
        /// Sollen abgeschnittene Dämmkorper verwendet werden? true ist ja (für zukünftige Versionen)
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Sollen abgeschnittene Dämmkorper verwendet werden? true ist ja (für zukünftige Versionen)")]
        public bool ItemAnschlussOhneDaemm
        {
            get => ItemPosition.OhneDaemmung;
            set
            {
                ItemPosition.OhneDaemmung = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }
        }
        /// <summary>
        /// Anzahl Modul-Spalten (Module nebeneinander, 1 für 1 Spalte und 2 für 2 Spalte)
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Anzahl Modul-Spalten (Module nebeneinander, 1 für 1 Spalte und 2 für 2 Spalte)")]
        public int ItemAnschlussSpalte
        {
            get => ItemPosition.Spalten;
            set
            {
                ItemPosition.Spalten = value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }
        }
        /// <summary>
        /// Eine List der möglichen Modul-Spalten bei einem Anschluss für die comboBox - in der ersten Version nur 1 und 2
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Eine List der möglichen Modul-Spalten bei einem Anschluss für die comboBox - in der ersten Version nur 1 und 2")]
        public List<int> ItemAnschlussSpalteList
        {
            get => ItemPosition.ItemAnschlussSpalteListe;
            set => ItemPosition.ItemAnschlussSpalteListe = value;
        }

        /// <summary>
        /// Der Bolzendurchmesser des aktuellen Anschlusses
        /// </summary>
        public string ItemAnschlussM16Oder22
        {
            // Built from the first character of the first Tragstufe entry plus the current
            // diameter. If that character were 'M' and the diameter 22, the result would be "M22".
            // Isokorbdaten must not be empty, because First throws on an empty sequence.
            get => Isokorbdaten.Select(p => p.Tragstufe).First().Substring(0, 1) + ItemPosition.GsDurchmesser;
            set
            {
                // Drops the first character and parses the rest, so "M16" stores 16. A remainder
                // that is not an integer makes Convert.ToInt32 throw, and an empty string makes
                // Remove throw.
                ItemPosition.GsDurchmesser = Convert.ToInt32(value.Remove(0, 1));
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }
        }
        /// <summary>
        /// Eine List der möglichen Bolzendurchmesser bei einem Anschluss für die comboBox
        /// </summary>
        public List<string> ItemAnschlussM16Oder22List => Isokorbdaten.Select(p => p.Tragstufe).Distinct().ToList();
        /// <summary>
        /// Der Abstand von Innenkante des Flanschs bis zum ersten Modul (also bis zur Mitte der Bolzen - Modulposition 3 bzw. 9)
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Der Abstand von Innenkante des Flanschs bis zum ersten Modul (also bis zur Mitte der Bolzen - Modulposition 3 bzw. 9)")]
        public double ItemAnschlussBin1
        {
            get => Math.Round(ItemPosition.ItemAnschlussBin1 / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.ItemAnschlussBin1 = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }
        }
        /// <summary>
        /// Der Abstand von Innenkante des Flanschs bis zum zweiten Modul (also bis zur Mitte der Bolzen - Modulposition 4 bzw. 8)
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Der Abstand von Innenkante des Flanschs bis zum zweiten Modul (also bis zur Mitte der Bolzen - Modulposition 4 bzw. 8)")]
        public double ItemAnschlussBin2
        {
            get => Math.Round(ItemPosition.ItemAnschlussBin2 / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.ItemAnschlussBin2 = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }
        }
        /// <summary>
        /// Der Abstand von Innenkante des Flanschs bis zum dritten Modul (also bis zur Mitte der Bolzen - Modulposition 5 bzw. 7) 
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Der Abstand von Innenkante des Flanschs bis zum dritten Modul (also bis zur Mitte der Bolzen - Modulposition 5 bzw. 7)")]
        public double ItemAnschlussBin3
        {
            get => Math.Round(ItemPosition.ItemAnschlussBin3 / _längenfaktor, _nachkommastellen);
            // Bin3 is stored without a redraw event, unlike the other distance inputs.
            set => ItemPosition.ItemAnschlussBin3 = _längenfaktor * value;
        }
        /// <summary>
        /// Der Abstand von Aussenkante des Flanschs bis zum ersten Modul über/unter dem Flansch (also bis zur Mitte der Bolzen - Modulposition 2 bzw. 10)
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Der Abstand von Aussenkante des Flanschs bis zum ersten Modul über/unter dem Flansch (also bis zur Mitte der Bolzen - Modulposition 2 bzw. 10)")]
        public double ItemAnschlussBout1
        {
            get => Math.Round(ItemPosition.ItemAnschlussBout1 / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.ItemAnschlussBout1 = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }
        }
        /// <summary>
        /// Der horizontale Abstand zwischen den zwei Modulen (nur wenn mehr als eine Modul-Spalte vorhanden)
        /// </summary>
        [Category("05 KST Eingabe"),
        Description("Der horizontale Abstand zwischen den zwei Modulen (nur wenn mehr als eine Modul-Spalte vorhanden)")]
        public double ItemAnschlussA1
        {
            get => Math.Round(ItemPosition.ItemAnschlussA1 / _längenfaktor, _nachkommastellen);
            set
            {
                ItemPosition.ItemAnschlussA1 = _längenfaktor * value;
                OnPropertyChanged(new NeuZeichnenEventArgs("Anschluss", _ansicht));
            }
        }

        // Hinweise
        /// <summary>
        /// Lastfall 1: Information zu fehlendem Moment um die z-Achse
        /// </summary>
        public bool HinweisNurQuerkraft { get; set; }
        /// <summary>
        /// Lastfall 2: Information zu fehlendem Moment um die z-Achse
        /// </summary>
        public bool HinweisNurQuerkraftLf2 { get; set; }
        // Konstruktiver Moment
        /// <summary>
        /// Konstruktives Moment im Lastfall 1
        /// </summary>
        public double KonstrMomentLf1 => Math.Max(Math.Abs(ItemLoadLf1Vy), Math.Abs(ItemLoadLf1Vz)) * 0.15 * _kraftfaktor / _momentenfaktor;
        /// <summary>
        /// Konstruktives Moment im Lastfall 2
        /// </summary>
        public double KonstrMomentLf2 => Math.Max(Math.Abs(ItemLoadLf2Vy), Math.Abs(ItemLoadLf2Vz)) * 0.15 * _kraftfaktor / _momentenfaktor;
        /// <summary>
        /// Hinweis zur Montentübertragung im Anschluss
        /// </summary>
        public bool HinweisMomentenAnschluss => ItemAnschlussCode != "-|-Q-|-" && ItemAnschlussCode != "-|-QQ-|-";


        /// <summary>
        /// Bestellbezeichnung Querkraft
        /// </summary>
        public string BestellbezeichnungSv
        {
            get
            {
                // Empty while the check fails. Otherwise the result is the order designation,
                // followed by the older designation in parentheses, such as "A (B)", when
                // AltenNamenAnzeigen is set by the first product data entry.
                if (!NachweisOk) return "";
                return ItemPosition.Anschluss.BestellbezeichnungSv
                    + (AltenNamenAnzeigen ? " (" + ItemPosition.Anschluss.BestellbezeichnungAltSv + ")" : "");
            }
        }
        /// <summary>
        /// Bestellbezeichnung Zugkraft
        /// </summary>
        public string BestellbezeichnungSn
        {
            get
            {
                if (!NachweisOk) return "";
                return ItemPosition.Anschluss.BestellbezeichnungSn
                    + (AltenNamenAnzeigen ? " (" + ItemPosition.Anschluss.BestellbezeichnungAltSn + ")" : "");
            }
        }
        /// <summary>
        /// Alte Bestellbezeichnung Querkraft
        /// </summary>
        public string BestellbezeichnungAltSv => ItemPosition.Anschluss.BestellbezeichnungAltSv;
        /// <summary>
        /// Alte Bestellbezeichnung Zugkraft
        /// </summary>
        public string BestellbezeichnungAltSn => ItemPosition.Anschluss.BestellbezeichnungAltSn;

        /// <summary>
        /// Anschlussausnutzung im Lastfall 1
        /// </summary>
        public double GesamtAusnutzungLf1 => _gesamtAusnutzungLf1;
        /// <summary>
        /// Anschlussausnutzun im Lastfall 2
        /// </summary>
        public double GesamtAusnutzungLf2 => _gesamtAusnutzungLf2;

        /// <summary>
        /// Nachweisstatus Lastfall 1 --> true für OK, false für nicht OK
        /// </summary>
        public bool NachweisLf1OK => _nachweisLf1Ok;
        /// <summary>
        /// Nachweisstatus Lastfall 2 --> true für OK, false für nicht OK
        /// </summary>
        public bool NachweisLf2OK => _nachweisLf2Ok;

        /// <summary>
        /// Entspricht die Produktannzeige dem der Zulassung oder der IPU-Dokumente, d.h. false soll im Ausdruck folgende Meldung angezeigt werden - für den Ausdruck
        /// </summary>
        public bool AltenNamenAnzeigen => Isokorbdaten[0].AltenNamenAnzeigen;
        
        /// <summary>
        /// Die erzeugte Liste mit allen definierte Modulen, jede Modulreihe ist eine eigene Liste
        /// </summary>
        public List<List<KstModulData>> KstModulParameter()
        {
            // Flattens the load case 1 matrix row by row. Empty cells and rows are skipped, so
            // index i of the result need not match row i of the matrix. The result has the same
            // shape as GetAnschlussErgLf1Liste.
            var modulData = new List<List<KstModulData>>();
            // Every read of AnschlussErgLf1 runs UmrechnungAnschlussErgLf again, so the modules
            // are in user units and come from fresh copies. The bound checks and element reads
            // each build a new converted matrix. If no result is stored yet, the property returns
            // null and GetLength throws.
            for (var i = 0; i < AnschlussErgLf1.GetLength(0); i++)
            {
                var modulReihe = new List<KstModulData>();
                for (var j = 0; j < AnschlussErgLf1.GetLength(1); j++)
                {
                    var modul = AnschlussErgLf1[i, j];
                    if (modul != null)
                        modulReihe.Add(modul);
                }
                // A row without any module is left out entirely rather than added as an empty
                // list.
                if (modulReihe.Count != 0)
                    modulData.Add(modulReihe);
            }
            return modulData;
        }

        /// <summary>
        /// Ergebnismatrix vom Typ KstModulData für Lastfall 1 13x4 Matrix, d.h. 13 Zeilen und 4 Spalten
        /// </summary>
        [Category("01 Ausgabe"),
        Description("Ergebnismatrix vom Typ KstModulData für Lastfall 1 13x4 Matrix, d.h. 13 Zeilen und 4 Spalten"),
        Browsable(true),
        TypeConverter(typeof(ExpandableObjectConverter))]
        public KstModulData[,] AnschlussErgLf1
        {
            // Each get converts the raw matrix into a new 13x4 array. The private setter stores
            // the raw internal-unit array unchanged. ExpandableObjectConverter lets the property
            // grid open the matrix.
            get => UmrechnungAnschlussErgLf(_anschlussErgLf1);
            private set => _anschlussErgLf1 = value;
        }
        /// <summary>
        /// Ergebnismatrix vom Typ KstModulData für Lastfall 2 13x4 Matrix, d.h. 13 Zeilen und 4 Spalten
        /// </summary>
        [Category("01 Ausgabe"),
        Description("Ergebnismatrix vom Typ KstModulData für Lastfall 2 13x4 Matrix, d.h. 13 Zeilen und 4 Spalten"),
        Browsable(true),
        TypeConverter(typeof(ExpandableObjectConverter))]
        public KstModulData[,] AnschlussErgLf2
        {
            get => UmrechnungAnschlussErgLf(_anschlussErgLf2);
            private set => _anschlussErgLf2 = value;
        }
        /// <summary>
        /// Die aus dem Matrix erzeugte Liste mit allen definierte Modulen im Lastfall 1, jede Modulreihe ist eine eigene Liste
        /// </summary>
        public List<List<KstModulData>> GetAnschlussErgLf1Liste()
        {
            // Same row-wise flattening as KstModulParameter, on the converted load case 1 matrix.
            // Empty cells and rows are dropped.
            var kstData = new List<List<KstModulData>>();
            for (var i = 0; i < AnschlussErgLf1.GetLength(0); i++)
            {
                var kstModulListe = new List<KstModulData>();
                for (var j = 0; j < AnschlussErgLf1.GetLength(1); j++)
                {
                    var modul = AnschlussErgLf1[i, j];
                    if (modul != null)
                        kstModulListe.Add(modul);
                }
                if (kstModulListe.Count != 0)
                    kstData.Add(kstModulListe);
            }
            return kstData;
        }
        /// <summary>
        /// Die aus dem Matrix erzeugte Liste mit allen definierte Modulen im Lastfall 2, jede Modulreihe ist eine eigene Liste
        /// </summary>
        public List<List<KstModulData>> GetAnschlussErgLf2Liste()
        {
            // Same flattening for load case 2. The row indices of the result may differ from those
            // of the load case 1 list when different rows are occupied.
            var kstData = new List<List<KstModulData>>();
            for (var i = 0; i < AnschlussErgLf2.GetLength(0); i++)
            {
                var kstModulListe = new List<KstModulData>();
                for (var j = 0; j < AnschlussErgLf2.GetLength(1); j++)
                {
                    var modul = AnschlussErgLf2[i, j];
                    if (modul != null)
                        kstModulListe.Add(modul);
                }
                if (kstModulListe.Count != 0)
                    kstData.Add(kstModulListe);
            }
            return kstData;
        }

        /// <summary>
        /// Status des Nachweises
        /// </summary>
        public bool NachweisOk => AnschlussStatus && ItemPosition.Stirnplatte.NachweisMomentOk;

        /// <summary>
        /// Status des Anschluss (true = OK)
        /// </summary>
        [Category("01 Ausgabe"),
        Description("Status des Anschluss (true = OK)")]
        private bool AnschlussStatus { get; set; }

        /// <summary>
        /// Bereitstellung einer Fehlerliste zu KstMain
        /// </summary>
        [Category("02 Error List"),
        Description("Bereitstellung einer Fehlerliste zu KstMain")]
        public List<string> ErrorListKstMain { get; internal set; }

        /// <summary>
        /// Email Adresse
        /// </summary>
        public string Email => KstProjekt.LandesEinstellungen.Email;
        /// <summary>
        /// Internetadresse des Herstellers für die KstZ-Produkte
        /// </summary>
        public string UrlGarmelix => KstProjekt.LandesEinstellungen.UrlGarmelix;
        /// <summary>
        /// Internetdokument Zulassung von DIBt f. die KstZ-Produkte
        /// </summary>
        public string PdfZulassung => KstProjekt.LandesEinstellungen.PdfZulassung;
        /// <summary>
        /// Weitere Internetadresse aus den Landeseinstellungen
        /// </summary>
        public string UrlTi => KstProjekt.LandesEinstellungen.UrlTi;
        /// <summary>
        /// Kulturinformation vom Projekt z.B. deCH für deutsch Schweiz
        /// </summary>
        public string Kultur => KstProjekt.LandesEinstellungen.Culture.Name;

        /// <summary>
        /// Eine Liste vom Typ string mit den momentanen vorhandene Bemessungsgrundlagen des Projekts
        /// </summary>
        public List<string> ProjectNormList => KstProjekt.Bemessungsgrundlagen;
        /// <summary>
        /// Die aktuelle Projektbemessungsgrundlage
        /// </summary>
        public string ProjectNorm
        {
            get => KstProjekt.Bemessungsgrundlage;
            set
            {
                // Routed through Projektort, so a norm change also reloads the product data and
                // updates the position's norm.
                Projektort = value;
            }
        }
        
        /// <summary>
        /// Projektort-Liste für die combo-Box
        /// </summary>
        public List<string> ProjektortListe => KstProjekt.Bemessungsgrundlagen;
        /// <summary>
        /// Projektort des aktuellen Projekts
        /// </summary>
        public string Projektort
        {
            get => KstProjekt.Bemessungsgrundlage;
            set
            {
                // The product data is reloaded only when the norm really changes, and only for the
                // country that KstProjekt.Land reports after the new norm has been assigned.
                // Reloading replaces the static list for every instance. ItemNorm is updated on
                // every assignment.
                var veränderung = KstProjekt.Bemessungsgrundlage != value;
                KstProjekt.Bemessungsgrundlage = value; //..Länderwechsel
                if (veränderung)
                    Isokorbdaten = Produktverwaltung.ProduktdatenEinlesen(KstProjekt.Land);
                
                ItemPosition.ItemNorm = value;
            }
        }
        /// <summary>
        /// Aktuelle Einheitensystem des Projekts, wenn auf .Ok gedrückt wurde. 
        /// </summary>
        public string ProjectEinheit
        {
            get { return KstProjekt.ProjektEinheitensystem; }
            set
            {
                // A value equal to both the project unit and the user unit changes neither.
                if (value == _itemEinheit && value == KstProjekt.ProjektEinheitensystem) return;
                // The project unit is written first. ItemEinheit then returns early if the user
                // unit already matches, and otherwise recomputes the factors.
                KstProjekt.ProjektEinheitensystem = value;
                ItemEinheit = value;
            }
        }
        /// <summary>
        /// Eine Liste vom Typ string mit den momentanen vorhandene Einheitensysteme des Projekts
        /// </summary>
        public List<string> ProjectEinheitList => KstProjekt.Einheitensysteme;

        /// <summary>
        /// Project settings such as norm, country, units and contact data. Assigning a new object
        /// directly does not reload Isokorbdaten or touch the unit factors.
        /// </summary>
        public Projektdaten KstProjekt { get; set; }

        #endregion

        public void StartCAD()
        {
        }

        /// <summary>
        /// Das einzustellende Einheitensystem des Anwenders.
        /// </summary>
        public string ItemEinheit
        {
            get => _itemEinheit;
            set
            {
                // The early return keeps the factors when the unit is unchanged. An unknown name
                // gives IndexOf -1, which is passed on as it is.
                if (value == _itemEinheit) return;
                _itemEinheit = value;
                // Stored internal values are not touched; only the display conversion changes. The
                // same stored girder height therefore reads as a different number after a unit
                // switch.
                BerechneUmrechnungsfaktoren(_itemEinheitList.IndexOf(value));
            }
        }
        /// <summary>
        /// Die Umrechnungsfaktoren für die Einheitswechsel.
        /// </summary>
        /// <param name="einheitenSystem"></param>
        private void BerechneUmrechnungsfaktoren(int einheitenSystem)
        {
            // Looks up all four factors for the given unit index. Converting getters divide by
            // them and setters multiply by them, so a zero factor breaks every displayed value.
            _längenfaktor = EinheitenUmrechnung.Längenfaktor(einheitenSystem);
            _kraftfaktor = EinheitenUmrechnung.KraftFaktor(einheitenSystem);
            _momentenfaktor = EinheitenUmrechnung.MomentenFaktor(einheitenSystem);
            _steifigkeitsfaktor = EinheitenUmrechnung.Steifigkeitsfaktor(einheitenSystem);
        }

        /// <summary>
        /// Konstruktormethode für eine Neue Positionaufnahme
        /// </summary>
        public KstMain()
        {
            // The project must exist first: ItemData is built from its norm list, and the product
            // data is read for its country.
            KstProjekt = new Projektdaten();
            ItemPosition = new ItemData(KstProjekt.Bemessungsgrundlage, KstProjekt.Bemessungsgrundlagen);
            Isokorbdaten = Produktverwaltung.ProduktdatenEinlesen(KstProjekt.Land);

            // Validation handlers hand corrected distances back for ItemData's events, and the
            // change handlers below trigger recalculation.
            ItemPosition.Bin1Validiere += ValidiereBin1;
            ItemPosition.Bin2Validiere += ValidiereBin2;
            ItemPosition.Bout1Validiere += ValidiereBout1;
            ItemPosition.A1Validiere += ValidiereA1;
            ItemPosition.UValidiere += ValidiereU;

            ItemPosition.AbstandChanged += AktualisiereAbstand;
            ItemPosition.SpaltenChanged += AktualisiereAbstände;
            ItemPosition.AnschlussChanged += AktualisiereAnschluss;
            ItemPosition.Changed += BerechneNeu;
            ItemPosition.Einwirkungen.EinwirkungGeändert += BerechneNeu;
            // A change of the load situation goes straight to
            // ItemPosition.SetzeAnschlüsseUndBerechneNeu, not through BerechneNeu.
            ItemPosition.Einwirkungen.EinwirkungsSituationGeändert += ItemPosition.SetzeAnschlüsseUndBerechneNeu;

            ItemPosition.Stirnplatte.AktualisiereStplDicke += AktualisiereStplDicke;
            ItemPosition.Stirnplatte.AktualisiereStahl += AktualisiereStahl;
            PropertyChanged += ZeichneCadNeu;
            // The units are set before the first calculation. Otherwise the factors would still be
            // 0 when SetErgebnisse reads the results through the converting AnschlussErgLf1/2
            // properties.
            _itemEinheitList = KstProjekt.Einheitensysteme;
            ItemEinheit = KstProjekt.ProjektEinheitensystem;

            // Runs the first calculation with all handlers already attached. In the copy
            // constructor, by contrast, FügeAlleListenerHinzu calculates before it attaches
            // anything.
            BerechneAlle();
        }

        /// <summary>
        /// The unit factors are set first; the listeners are then attached through
        /// FügeAlleListenerHinzu, which also runs the first calculation.
        /// </summary>
        public KstMain(KstMain kstmain)
        {
            // Only the country is carried over into the new project settings. The unit system is
            // copied separately below. Isokorbdaten is not reloaded here, so the copy uses
            // whatever product data is loaded at the moment.
            KstProjekt = new Projektdaten(kstmain.KstProjekt.Land);
            ItemPosition = new ItemData(kstmain.ItemPosition);
            _itemEinheitList = KstProjekt.Einheitensysteme;
            ItemEinheit = kstmain.KstProjekt.ProjektEinheitensystem;
            FügeAlleListenerHinzu();

            
        }

        /// <summary>
        /// Lokale Methode für neuberechnung
        /// </summary>
        private void BerechneNeu(object sender, GcEventArgs posChange)
        {
            // The sender and arguments are ignored; every change leads to a full recalculation.
            BerechneAlle();
        }

        //PropertyChange für CAD
        private event NeuZeichnenEventHandler PropertyChanged;
        private void OnPropertyChanged(NeuZeichnenEventArgs e)
        {
            // Only ZeichneCadNeu subscribes within this class. Without any subscriber the call
            // does nothing.
            PropertyChanged?.Invoke(this, e);
        }

        //****   Validierung der Position    ****
        /// <summary>
        /// Validierung des Bin1 Abstand
        /// </summary>
        private double ValidiereBin1(object sender, AbstandChangedArgs e)
        {
            // Delegates the Bin1 check with the code, column count, girder height and flange, the
            // current Bout1, the cut flag and the entered value. The returned double is the answer
            // to ItemData's event.
            return ModulAbstände.ValidiereAbstandBin1(e.code, e.spalten, e.trHöhe, e.trFlansch, e.bout1, e.cut, e.value);
        }
        /// <summary>
        /// Validierung des Bin2 Abstand
        /// </summary>
        private double ValidiereBin2(object sender, AbstandChangedArgs e)
        {
            return ModulAbstände.ValidiereAbstandBin2(e.code, e.spalten, e.trHöhe, e.trFlansch, e.value);
        }
        /// <summary>
        /// Validierung des Bout1 Abstand
        /// </summary>
        private double ValidiereBout1(object sender, AbstandChangedArgs e)
        {
            return ModulAbstände.ValidiereAbstandBout1(e.code, e.spalten, e.trHöhe, e.trFlansch, e.value);
        }
        /// <summary>
        /// Validierung des A1 Abstand
        /// </summary>
        private double ValidiereA1(object sender, AbstandChangedArgs e)
        {
            return ModulAbstände.ValidiereAbstandA1(e.spalten, e.trSteg, e.value);
        }
        /// <summary>
        /// Validierung des Trägerabstand Uu
        /// </summary>
        public double ValidiereU(object sender, ProfilArgs e)
        {
            // Public, unlike the distance validators. It checks the Uu spacing against the profile
            // type and the profile type list.
            return ValidateTraegerDaten.ValidateTraegerAbstandUu1(e.value, e.profiltyp, e.profiltypListe);
        }

        /// <summary>
        /// Befehlsammlung zur Aktualisierung wenn sich der Abstand ändert z.B. bei OK von Abstandeingabe
        /// </summary>
        private void AktualisiereAbstand(object sender, GcEventArgs e)
        {
            // Distances are refreshed before the recalculation, so the connection is computed with
            // the new values.
            ItemPosition.UpdateBinBoutA();
            BerechneNeu(sender, e);
        }
        /// <summary>
        /// Befehlsammlung zur Aktualisierung wenn sich die Abstände insgesamt ändert z.B. bei Anschlussänderung
        /// </summary>
        private void AktualisiereAbstände(object sender, EventArgs e)
        {
            // Refreshes the distances only. No recalculation is started here.
            ItemPosition.UpdateBinBoutA();
        }
        /// <summary>
        /// Befehlsammlung zur Aktualisierung wenn sich der  Anschluss ändert
        /// </summary>
        private void AktualisiereAnschluss(object sender, GcEventArgs e)
        {
            // Standard distances for the new connection replace the entered ones before the
            // recalculation runs.
            ItemPosition.SetzeStandardAbstände();
            BerechneNeu(sender, e);
        }

        /// <summary>
        /// Befehlsammlung zur Aktualisierung wenn sich die Geometrie der Stirnplatte ändert
        /// </summary>
        private void AktualisiereStplDicke(object sender, StplEventArgs e)
        {
            // Passes the new thickness from the event to the plate.
            ItemPosition.Stirnplatte.AktualisiereT(e.value);
        }

        private void AktualisiereStahl(object sender, EventArgs e)
        {
            ItemPosition.Stirnplatte.Aktualisiere();
        }

        #region "public Methoden"
        /// <summary>
        /// Hinzufügen aller Listeners nachdem das Programm mit gespeicherten Werten gestartet wurde, dabei werden erst alle Werte in einer neunen Liste gespeichert, danach alle Listener aktiviert,dann werden die Werte wieder übersteuert
        /// </summary>
        public void FügeAlleListenerHinzu()
        {
            // The plate inputs are saved before the calculation, so they can be written back
            // afterwards in manual mode.
            var stplH = ItemPosition.Stirnplatte.StplHöhe;
            var stplB = ItemPosition.Stirnplatte.StplBreite;
            var stplHt = ItemPosition.Stirnplatte.Ht;
            var stplHb = ItemPosition.Stirnplatte.Hb;
            var stplDi = ItemPosition.Stirnplatte.StplDicke;
            var stplSt = ItemPosition.Stirnplatte.Stahl;

            // When this is called from the copy constructor, no handler is attached yet, so this
            // calculation triggers no nested recalculation or redraw through these events.
            BerechneAlle();

            // Attaching adds to the existing delegates. Calling this method on an instance that
            // already has its handlers, for example after the parameterless constructor, makes
            // every handler run twice per event. Pair each call with EntferneAlleListener.
            ItemPosition.Bin1Validiere += ValidiereBin1;
            ItemPosition.Bin2Validiere += ValidiereBin2;
            ItemPosition.Bout1Validiere += ValidiereBout1;
            ItemPosition.A1Validiere += ValidiereA1;
            ItemPosition.UValidiere += ValidiereU;

            ItemPosition.AbstandChanged += AktualisiereAbstand;
            ItemPosition.SpaltenChanged += AktualisiereAbstände;
            ItemPosition.AnschlussChanged += AktualisiereAnschluss;
            ItemPosition.Changed += BerechneNeu;
            ItemPosition.Einwirkungen.EinwirkungGeändert += BerechneNeu;
            ItemPosition.Einwirkungen.EinwirkungsSituationGeändert += ItemPosition.SetzeAnschlüsseUndBerechneNeu;

            PropertyChanged += ZeichneCadNeu;
            ItemPosition.Stirnplatte.AktualisiereStplDicke += AktualisiereStplDicke;
            ItemPosition.Stirnplatte.AktualisiereStahl += AktualisiereStahl;

            //Rückgabe der gespeicherten Daten
            if (ItemAnschlussAuto != "Manuell") return;
            ItemPosition.Stirnplatte.StplHöhe = stplH;
            ItemPosition.Stirnplatte.StplBreite = stplB;
            ItemPosition.Stirnplatte.Ht = stplHt;
            ItemPosition.Stirnplatte.Hb = stplHb;
            ItemPosition.Stirnplatte.Stahl = stplSt;
            ItemPosition.Stirnplatte.StplDicke = stplDi;
        }
        /// <summary>
        /// Entfernung aller Listener für die Übergabe bei Beendigung des Programms
        /// </summary>
        public void EntferneAlleListener()
        {
            // Removing a handler that is not attached leaves the event unchanged, so calling this
            // method twice has no further effect.
            ItemPosition.Bin1Validiere -= ValidiereBin1;
            ItemPosition.Bin2Validiere -= ValidiereBin2;
            ItemPosition.Bout1Validiere -= ValidiereBout1;
            ItemPosition.A1Validiere -= ValidiereA1;
            ItemPosition.UValidiere -= ValidiereU;

            ItemPosition.AbstandChanged -= AktualisiereAbstand;
            ItemPosition.SpaltenChanged -= AktualisiereAbstände;
            ItemPosition.AnschlussChanged -= AktualisiereAnschluss;
            ItemPosition.Changed -= BerechneNeu;
            ItemPosition.Einwirkungen.EinwirkungGeändert -= BerechneNeu;
            ItemPosition.Einwirkungen.EinwirkungsSituationGeändert -= ItemPosition.SetzeAnschlüsseUndBerechneNeu;

            PropertyChanged -= ZeichneCadNeu;
            ItemPosition.Stirnplatte.AktualisiereStplDicke -= AktualisiereStplDicke;
            ItemPosition.Stirnplatte.AktualisiereStahl -= AktualisiereStahl;
        }

        public void BerechneAlle()
        {
            // The order matters. StirnPlatteCalc reads the result matrices that KstAnschlussCalc
            // has just stored. The hint flags are copied last, because KstAnschlussCalc resets the
            // public hints to false when it starts.
            KstAnschlussCalc();
            StirnPlatteCalc();
            HinweisNurQuerkraft = _konstrMomentHinweisAnzeigenLf1;
            HinweisNurQuerkraftLf2 = _konstrMomentHinweisAnzeigenLf2;
        }

        /// <summary>
        /// Bei durchgeführten Änderungen z.B. im Anschlusstyp, entsteht eine Neuzeichnen der Trägeransicht in der Berechnung.
        /// </summary>
        public void ZeichneCAD(string fenster, Ansicht ansicht)
        {
            // Each view receives the current user-unit geometry, the plate hole lists, the
            // converted result matrices and the length factor. Views other than the three listed
            // return without drawing and without changing _ansicht.
            if (ansicht == Ansicht.Frontansicht)
            {
                _cadAnsicht = new CadFrontansichtt(NachweisOk, ItemTraegerForm, ItemTraegerHoehe, ItemTraegerBreite, ItemTraegerTsteg, ItemTraegerTflange, ItemTraegerR, ItemTraegerUu, ItemStPlBreite, ItemStPlHoehe, ItemPlHb, ItemStPlHt, ItemPosition.Stirnplatte.LochYListe, ItemPosition.Stirnplatte.LochZListe, ItemPosition.Stirnplatte.AussteifungNotwendig, ItemPosition.Stirnplatte.LochDurchmesser, ItemPosition.Stirnplatte.AnschlussBreite, ItemPosition.Stirnplatte.DeltaB, AnschlussErgLf1, AnschlussErgLf2, ItemAnschlussOhneDaemm, ItemPosition.Stirnplatte.MaxNi, _längenfaktor);
            }
            else if (ansicht == Ansicht.Seitenansicht)
            {
                _cadAnsicht = new CadSeitenansichtt(NachweisOk, ItemTraegerHoehe,ItemTraegerTflange, ItemStPlBreite, ItemStPlHoehe, ItemStPlDicke, ItemPlHb, ItemStPlHt,ItemPosition.Stirnplatte.AussteifungNotwendig,ItemPosition.Stirnplatte.LochDurchmesser,ItemPosition.Stirnplatte.DeltaB,AnschlussErgLf1,ItemAnschlussOhneDaemm, _längenfaktor, this.ProjectNorm);
            }
            else if (ansicht == Ansicht.Draufsicht)
            {
                _cadAnsicht = new CadDraufsichtt(NachweisOk, ItemTraegerForm, ItemTraegerHoehe, ItemTraegerBreite, ItemTraegerTsteg, ItemTraegerTflange, ItemTraegerUu, ItemStPlBreite, ItemStPlHoehe, ItemStPlDicke, ItemStPlHt, ItemPlHb, ItemPosition.Stirnplatte.LochYListe, ItemPosition.Stirnplatte.LochZListe, ItemPosition.Stirnplatte.AussteifungNotwendig, ItemPosition.Stirnplatte.LochDurchmesser, ItemPosition.Stirnplatte.AnschlussBreite, ItemPosition.Stirnplatte.DeltaB, AnschlussErgLf1, _längenfaktor, this.ProjectNorm);
            }
            else
            {
                return;
            }

            // The view is remembered only after drawing, so later setter events redraw this same
            // view.
            _cadAnsicht.ZeichneCad(fenster);
            _ansicht = ansicht;
        }
        public void ZeichneCAD(string fenster)
        {
            // The load sketch object is created once and then reused for every later call.
            if (_kstCad == null)
                _kstCad = new KstCad.KstCad();
            // If setting the layer or the Lösche call throws, the method returns without drawing
            // anything and without reporting the error.
            try
            {
                Layer.Setze(Layer.GibNameDesAktuellenLayers(), true, false, false);
                Objekt.Lösche("0");
            }
            catch (Exception)
            {
                return;
            }
            // "Einwirkungen" draws both load cases in user units, passing the force factor as
            // well. "Ausdruck" draws the front view into the window "Ausdruck1". Any other window
            // name only runs the preparation above.
            if (fenster == "Einwirkungen")
            {
                _kstCad.ZeichneEinwirkung(ItemLoadLf1Nx, ItemLoadLf1My, ItemLoadLf1Vz, ItemLoadLf1Mz, ItemLoadLf1Vy, ItemLoadLf1Mx, ItemLoadLf2Nx,  ItemLoadLf2My, ItemLoadLf2Vz, ItemLoadLf2Mz, ItemLoadLf2Vy, ItemLoadLf2Mx,_kraftfaktor);
            }

            if (fenster == "Ausdruck")
            {
                ZeichneCAD("Ausdruck1", Ansicht.Frontansicht);
            }
            
        }

        private void ZeichneCadNeu(object sender, NeuZeichnenEventArgs e)
        {
            // Load events carry no view, so they go to the load sketch. Every other event redraws
            // the view carried in the event.
            if (e.fenster == "Einwirkungen")
            {
                ZeichneCAD(e.fenster);
                return;
            }
            ZeichneCAD(e.fenster,e.ansicht);
        }

        public void StirnPlatteCalc()
        {
            // Receives the raw internal-unit matrices, not the converted properties, together with
            // the whole position.
            ItemPosition.Stirnplatte.DimensioniereUndBemesse(ItemPosition, _anschlussErgLf1, _anschlussErgLf2);
        }

        /// <summary>
        /// Hier wird die aktuelle anschlussberechnung für die vorhandenen Lastfälle bestimmt
        /// </summary>
        private void KstAnschlussCalc()
        {
            // Fallback code for SetAnschlussFelder when no candidate passes. It starts as the
            // current selection.
            var tmpAnschluss = ItemAnschlussCode;

            // Passing codes per column index 0 to 3, split by certification document and by bolt
            // diameter. A slot stays null until a code passes for that column, and a column list
            // longer than four entries would index past these arrays.
            List<string>[] tmpOkListZulassung16 = new List<string>[4];
            List<string>[] tmpOkListZulassung22 = new List<string>[4];
            List<string>[] tmpOkListIpe16 = new List<string>[4];
            List<string>[] tmpOkListIpe22 = new List<string>[4];

            KstModulData[,] ansErgLf1;
            KstModulData[,] ansErgLf2;
            KstAnschluss.Anschluss anschluss;
            string zertDokTmp = "";
            int? numInList = null;
            // Reset here. BerechneAlle sets them again from the flags that SetErgebnisse computes.
            HinweisNurQuerkraft = false;
            HinweisNurQuerkraftLf2 = false;
            
            if (ItemPosition.Automatik) //Automatische Modulwahl wenn checkbox markiert
            {
                var tmpBin1 = double.NaN;
                var tmpBout1 = double.NaN;
                var tmpBin2 = double.NaN;
                var tmpA1 = double.NaN;

                // Tries every diameter, code and column count. The column number is the list
                // position plus one, so only the length of the column list matters, not the values
                // in it.
                for (var durchmesserIndex = 0; durchmesserIndex < ItemPosition.GsDurchmesserListe.Count; durchmesserIndex++)
                {
                    foreach (var itemAnschlussCode in ItemPosition.ItemAnschlussCodeList)
                    {
                        var anschlussData = AnschlussTyp.GetAnschlussDaten(itemAnschlussCode);
                        string zertDoc = anschlussData.ZertDoc;
                        var anschlussSpalteList = AnschlussTyp.GetAnschlussSpalteList(itemAnschlussCode, ItemPosition.ItemTraegerFormToUse);

                        for (var spaltenIndex = 0; spaltenIndex < anschlussSpalteList.Count; spaltenIndex++)
                        {
                            var anschlussSpalte = spaltenIndex + 1;
                            var gsDurchmesser = ItemPosition.GsDurchmesserListe[durchmesserIndex];
                            // Each candidate is checked with the default distances for its code
                            // and the girder, not with the distances the user entered.
                            tmpBin1 = DefaultValueBundA.GetDefaultBin1(itemAnschlussCode, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange);
                            tmpBout1 = DefaultValueBundA.GetDefaultBout1(itemAnschlussCode, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange);
                            tmpBin2 = DefaultValueBundA.GetDefaultBin2(itemAnschlussCode, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange);
                            tmpA1 = DefaultValueBundA.GetDefaultAbstandA1(anschlussSpalte, ItemPosition.ItemTraegerTsteg);

                            // A candidate the availability check rejects is skipped before any
                            // calculation. This also means the fallback code below is taken only
                            // from a reachable candidate.
                            var anschlussVerfügbar = new ValidateAnschlusseVerfuegbarkeit(tmpBin1, tmpBout1, tmpA1, ItemPosition).CheckVerfuegbarkeit(itemAnschlussCode, anschlussSpalte);
                            if (!anschlussVerfügbar) continue;
                            anschluss = new KstAnschluss.Anschluss(ItemPosition, itemAnschlussCode, gsDurchmesser, anschlussSpalte, tmpBin1, tmpBin2, tmpBout1, tmpA1, Isokorbdaten);
                            ansErgLf1 = anschluss.GetKstModulData(1, ItemPosition.Einwirkungen.ItemLoadLf1Nx, ItemPosition.Einwirkungen.ItemLoadLf1My, ItemPosition.Einwirkungen.ItemLoadLf1Mz, ItemPosition.Einwirkungen.ItemLoadLf1Vy, ItemPosition.Einwirkungen.ItemLoadLf1Vz,Isokorbdaten);
                            //gibt ein gekürztes Array mit nur den belegten Modulen zurück
                            ansErgLf2 = anschluss.GetKstModulData(2, ItemPosition.Einwirkungen.ItemLoadLf2Nx, ItemPosition.Einwirkungen.ItemLoadLf2My, ItemPosition.Einwirkungen.ItemLoadLf2Mz, ItemPosition.Einwirkungen.ItemLoadLf2Vy, ItemPosition.Einwirkungen.ItemLoadLf2Vz,Isokorbdaten);
                            // While the current code is still offered, tmpAnschluss stays that
                            // code. Otherwise the first offered code, reached with the first
                            // diameter, becomes the fallback.
                            if (ItemPosition.ItemAnschlussCodeList.Contains(ItemAnschlussCode))
                            {
                                if (ItemAnschlussCode == itemAnschlussCode && ItemPosition.GsDurchmesser == ItemPosition.GsDurchmesserListe[durchmesserIndex] && ItemAnschlussSpalte == anschlussSpalte)
                                {
                                    tmpAnschluss = itemAnschlussCode;
                                }
                            }
                            else
                            {
                                if (durchmesserIndex == 0 && itemAnschlussCode == ItemPosition.ItemAnschlussCodeList[0])
                                {
                                    tmpAnschluss = itemAnschlussCode;
                                }
                            }

                            // Minimum-moment rule on internal values. With Vz = 20 and My = 2.5,
                            // 2.5 < 0.15·20 = 3, so the rule fails, and only connections whose
                            // data has My0 set can still pass.
                            _minMyLf1Eingehalten = Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf1My) >= 0.15 * Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf1Vz);
                            _minMyLf2Eingehalten = Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf2My) >= 0.15 * Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf2Vz);

                            // A candidate passes a load case only if the module check passes and,
                            // unless the connection's My0 flag is set, the minimum-moment rule
                            // holds. Both load cases must pass.
                            bool statusLf1 = anschluss.GetStatusFürLastfall(ansErgLf1) && (anschlussData.My0 || _minMyLf1Eingehalten);
                            bool statusLf2 = anschluss.GetStatusFürLastfall(ansErgLf2) && (anschlussData.My0 || _minMyLf2Eingehalten);
                            if (statusLf1 & statusLf2)
                            {
                                // Candidates whose document is "Zulassung" go to the first pair of
                                // lists, and every other document value to the second pair.
                                // Diameters other than 16 and 22 are not recorded in any list.
                                if (zertDoc == "Zulassung")
                                {
                                    if (tmpOkListZulassung16[spaltenIndex] == null && gsDurchmesser == 16)
                                        tmpOkListZulassung16[spaltenIndex] = new List<string>();

                                    if (tmpOkListZulassung22[spaltenIndex] == null && gsDurchmesser == 22)
                                        tmpOkListZulassung22[spaltenIndex] = new List<string>();

                                    if (gsDurchmesser == 16)
                                        // ReSharper disable once PossibleNullReferenceException
                                        tmpOkListZulassung16[spaltenIndex].Add(itemAnschlussCode);
                                    else if (gsDurchmesser == 22)
                                        // ReSharper disable once PossibleNullReferenceException
                                        tmpOkListZulassung22[spaltenIndex].Add(itemAnschlussCode);
                                }
                                else
                                {
                                    if (tmpOkListIpe16[spaltenIndex] == null && gsDurchmesser == 16)
                                        tmpOkListIpe16[spaltenIndex] = new List<string>();

                                    if (tmpOkListIpe22[spaltenIndex] == null && gsDurchmesser == 22)
                                        tmpOkListIpe22[spaltenIndex] = new List<string>();

                                    if (gsDurchmesser == 16)
                                        // ReSharper disable once PossibleNullReferenceException
                                        tmpOkListIpe16[spaltenIndex].Add(itemAnschlussCode);
                                    else if (gsDurchmesser == 22)
                                        // ReSharper disable once PossibleNullReferenceException
                                        tmpOkListIpe22[spaltenIndex].Add(itemAnschlussCode);
                                }
                            }
                        }
                    }
                }                

                // Picks the lowest-weighted recorded candidate and applies it with its default
                // distances.
                SetAnschlussFelder(tmpOkListZulassung16, tmpOkListZulassung22, tmpOkListIpe16, tmpOkListIpe22, ref numInList, ref zertDokTmp, tmpAnschluss);
            }
            else //Man hat Änderung wieder hergestellt auf "Manuell" und daher brauche ich die einzelnen Listen für die Anschluss nicht zu bauen, stattdessen übergebe ich die vorhandenen Werte für die Anschlüsse
            {
                // If the manual code is no longer offered for the current girder, automatic mode
                // is switched back on and this pass stores no new results.
                if (!ItemPosition.ItemAnschlussCodeList.Contains(ItemPosition.ItemAnschlussCode))
                {
                    ItemAnschlussAuto = "Automatik";
                    return;
                }
                ItemPosition.SetVonInnen = true;
                // Bout1 is validated first, because the Bin1 check takes the validated Bout1 as an
                // input. Each corrected value is written back to the position.
                ItemPosition.ItemAnschlussBout1 = ModulAbstände.ValidiereAbstandBout1(ItemPosition.ItemAnschlussCode, ItemAnschlussSpalte, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange, ItemPosition.ItemAnschlussBout1);
                ItemPosition.SetVonInnen = true;
                ItemPosition.ItemAnschlussBin1 = ModulAbstände.ValidiereAbstandBin1(ItemPosition.ItemAnschlussCode, ItemAnschlussSpalte, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange, ItemPosition.ItemAnschlussBout1, ItemAnschlussOhneDaemm, ItemPosition.ItemAnschlussBin1);
                ItemPosition.SetVonInnen = true;
                ItemPosition.ItemAnschlussBin2 = ModulAbstände.ValidiereAbstandBin2(ItemPosition.ItemAnschlussCode, ItemAnschlussSpalte, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange, ItemPosition.ItemAnschlussBin2);
                ItemPosition.SetVonInnen = true;
                ItemPosition.ItemAnschlussA1 = ModulAbstände.ValidiereAbstandA1(ItemAnschlussSpalte, ItemPosition.ItemTraegerTsteg, ItemPosition.ItemAnschlussA1);

                // Built from the validated distances and the current diameter and column count.
                anschluss = new KstAnschluss.Anschluss(ItemPosition, ItemPosition.ItemAnschlussCode, ItemPosition.GsDurchmesser, ItemPosition.Spalten, ItemPosition.ItemAnschlussBin1, ItemPosition.ItemAnschlussBin2, ItemPosition.ItemAnschlussBout1, ItemPosition.ItemAnschlussA1, Isokorbdaten);
                ansErgLf1 = anschluss.GetKstModulData(1, ItemPosition.Einwirkungen.ItemLoadLf1Nx, ItemPosition.Einwirkungen.ItemLoadLf1My, ItemPosition.Einwirkungen.ItemLoadLf1Mz, ItemPosition.Einwirkungen.ItemLoadLf1Vy, ItemPosition.Einwirkungen.ItemLoadLf1Vz, Isokorbdaten);
                ansErgLf2 = anschluss.GetKstModulData(2, ItemPosition.Einwirkungen.ItemLoadLf2Nx, ItemPosition.Einwirkungen.ItemLoadLf2My, ItemPosition.Einwirkungen.ItemLoadLf2Mz, ItemPosition.Einwirkungen.ItemLoadLf2Vy, ItemPosition.Einwirkungen.ItemLoadLf2Vz, Isokorbdaten);
                // SetErgebnisse below recomputes AnschlussStatus, including the minimum-moment
                // rule, and overwrites this value.
                AnschlussStatus = anschluss.GetStatusFürAlleLastfälle(ansErgLf1, ansErgLf2);

                // Stored before SetErgebnisse, whose hint flags and counts read
                // ItemPosition.Anschluss.
                ItemPosition.Anschluss = anschluss;
                SetErgebnisse(anschluss);
            }
        }

        /// <summary>
        /// Sofern für den Anschluss bzw. Anschlusstyp (16/22) in den Zulassungsdoc eine Lösung fehlt, wird versucht eine Lösung zu finden.
        /// a.) falls eine IPE Lösung gefunden wird - günstigste Lösung in KAB V5 wird angezeigt, die Mengen sind aber von der IPE Zulassung. 
        /// </summary>
        private void SetAnschlussFelder(List<string>[] tOkListZul16, List<string>[] tOkListZul22, List<string>[] tOkListIpe16, List<string>[] tOkListIpe22,  ref int? numInList,  ref string zulGut, string tmpAnschluss)
        {
            int anschlussSpalte = 0;
            int anschlussMod16Oder22 = 0;
            // GetSetGunstigeAnschluss returns an empty code, and leaves the column count and
            // diameter at 0, when no list holds a candidate.
            string tmpCode = GetSetGunstigeAnschluss(tOkListZul16, tOkListZul22, tOkListIpe16, tOkListIpe22, ref anschlussSpalte, ref anschlussMod16Oder22, ref numInList, ref zulGut);
            //falls die äussere if-Schlaufe nicht greift ist der Anschluss nicht machbar
            if (anschlussSpalte == 0 || anschlussMod16Oder22 == 0 || tmpCode == "")
            {
                // No passing candidate: fall back to the remembered code with one column and
                // diameter 16.
                ItemPosition.SetVonInnen = true;
                tmpCode = tmpAnschluss;
                anschlussSpalte = 1;
                anschlussMod16Oder22 = 16;
            }
            // The column options for the chosen code and girder form become the list offered in
            // the combo box.
            List<int> tmpItemAnschlussSpalteList = AnschlussTyp.GetAnschlussSpalteList(tmpCode, ItemPosition.ItemTraegerFormToUse);
            
            ItemPosition.SetVonInnen = true;
            // Distances are reset to the defaults for the chosen code and column count. These are
            // the same functions and inputs the candidate was checked with.
            ItemPosition.ItemAnschlussBin1 = DefaultValueBundA.GetDefaultBin1(tmpCode, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange);
            ItemPosition.SetVonInnen = true;
            ItemPosition.ItemAnschlussBout1 = DefaultValueBundA.GetDefaultBout1(tmpCode, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange);
            ItemPosition.SetVonInnen = true;
            ItemPosition.ItemAnschlussBin2 = DefaultValueBundA.GetDefaultBin2(tmpCode, ItemPosition.ItemTraegerHoehe, ItemPosition.ItemTraegerTflange);
            ItemPosition.SetVonInnen = true;
            ItemPosition.ItemAnschlussA1 = DefaultValueBundA.GetDefaultAbstandA1(anschlussSpalte, ItemPosition.ItemTraegerTsteg);
            ItemPosition.SetVonInnen = true;
            ItemPosition.ItemAnschlussCode = tmpCode;
            ItemPosition.SetVonInnen = true;
            ItemPosition.GsDurchmesser = anschlussMod16Oder22;
            ItemPosition.ItemAnschlussSpalteListe = tmpItemAnschlussSpalteList;
            ItemPosition.SetVonInnen = true;
            ItemPosition.Spalten = anschlussSpalte;
            // A fresh Anschluss with the final values. Its two GetKstModulData return values are
            // discarded; SetErgebnisse reads the Anschluss's tmpAnschlussLf1/Lf2 members instead.
            ItemPosition.Anschluss = new KstAnschluss.Anschluss(ItemPosition, tmpCode, anschlussMod16Oder22, anschlussSpalte, ItemPosition.ItemAnschlussBin1, ItemPosition.ItemAnschlussBin2, ItemPosition.ItemAnschlussBout1, ItemPosition.ItemAnschlussA1,Isokorbdaten);
            ItemPosition.Anschluss.GetKstModulData(1, ItemPosition.Einwirkungen.ItemLoadLf1Nx, ItemPosition.Einwirkungen.ItemLoadLf1My, ItemPosition.Einwirkungen.ItemLoadLf1Mz, ItemPosition.Einwirkungen.ItemLoadLf1Vy, ItemPosition.Einwirkungen.ItemLoadLf1Vz, Isokorbdaten);
            ItemPosition.Anschluss.GetKstModulData(2, ItemPosition.Einwirkungen.ItemLoadLf2Nx, ItemPosition.Einwirkungen.ItemLoadLf2My, ItemPosition.Einwirkungen.ItemLoadLf2Mz, ItemPosition.Einwirkungen.ItemLoadLf2Vy, ItemPosition.Einwirkungen.ItemLoadLf2Vz, Isokorbdaten);

            SetErgebnisse(ItemPosition.Anschluss);
        }

      

        /// <summary>
        /// The one place where results, status, utilisation, hint flags and module counts are set,
        /// whichever mode ran.
        /// </summary>
        private void SetErgebnisse(KstAnschluss.Anschluss anschluss)
        {
            // The private setters store the raw arrays, but each later read of AnschlussErgLf1/2
            // returns a converted copy. The status checks and utilisation below therefore run on
            // values in user units rounded to two decimals, while the hint flags and counts use
            // the raw tmpAnschlussLf1/Lf2.
            AnschlussErgLf1 = anschluss.tmpAnschlussLf1;
            AnschlussErgLf2 = anschluss.tmpAnschlussLf2;

            _minMyLf1Eingehalten = Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf1My) >= 0.15 * Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf1Vz);
            _minMyLf2Eingehalten = Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf2My) >= 0.15 * Math.Abs(ItemPosition.Einwirkungen.ItemLoadLf2Vz);
            _nachweisLf1Ok = anschluss.GetStatusFürLastfall(AnschlussErgLf1)  && (anschluss.Eigenschaften.My0 || _minMyLf1Eingehalten);
            _nachweisLf2Ok = anschluss.GetStatusFürLastfall(AnschlussErgLf2)  && (anschluss.Eigenschaften.My0 || _minMyLf2Eingehalten);

            AnschlussStatus = _nachweisLf1Ok && _nachweisLf2Ok;
            // A hint appears when the module check fails and either the connection has My0 set or
            // the minimum moment is also missing. Example: My0 false, module check failing and
            // minimum moment met gives no hint.
            _konstrMomentHinweisAnzeigenLf1 = (ItemPosition.Anschluss.Eigenschaften.My0 && !ItemPosition.Anschluss.GetStatusFürLastfall(ItemPosition.Anschluss.tmpAnschlussLf1)) ||
                // ReSharper disable once ArrangeRedundantParentheses
                (!ItemPosition.Anschluss.Eigenschaften.My0 && !ItemPosition.Anschluss.GetStatusFürLastfall(ItemPosition.Anschluss.tmpAnschlussLf1) && !_minMyLf1Eingehalten);
            _konstrMomentHinweisAnzeigenLf2 = (ItemPosition.Anschluss.Eigenschaften.My0 && !ItemPosition.Anschluss.GetStatusFürLastfall(ItemPosition.Anschluss.tmpAnschlussLf2)) ||
                // ReSharper disable once ArrangeRedundantParentheses
                (!ItemPosition.Anschluss.Eigenschaften.My0 && !ItemPosition.Anschluss.GetStatusFürLastfall(ItemPosition.Anschluss.tmpAnschlussLf2) && !_minMyLf2Eingehalten);

            // Highest utilisation over the converted matrix, as reported by the Anschluss.
            _gesamtAusnutzungLf1 = anschluss.BerechneMaxAusnutzung(AnschlussErgLf1);
            _gesamtAusnutzungLf2 = anschluss.BerechneMaxAusnutzung(AnschlussErgLf2);
            // The module and spacer counts are derived from the overall status and from the raw
            // load case 1 result only.
            ItemPosition.Anschluss.SetzeModulAnzahl(AnschlussStatus, ItemPosition.Anschluss.tmpAnschlussLf1);
            ItemPosition.Anschluss.SetzeAnzahlDzwst(AnschlussStatus, ItemPosition.Anschluss.tmpAnschlussLf1);
        }

        /// <summary>
        /// Es wird die günstigste Lösung aller realisierbaren Anschlüsse für die Zulassungsdaten bzw. IPE Daten-Docs ausgewählt.
        /// </summary>
        private string GetSetGunstigeAnschluss(List<string>[] tOkListZul16, List<string>[] tOkListZul22, List<string>[] tOkListIpe16, List<string>[] tOkListIpe22, ref int tAnschlussSpalte, ref int tAnschlussMod16Oder22, ref int? numInList, ref string zulGut)
        {
            // An empty code means nothing has been chosen yet. The first candidate seen is always
            // taken, so the initial 0 in last never competes.
            string tmpCode = "";

            double last = 0;
            double thisLoad;

            //Im tOkListZul16  ist für ein Anschlusscode mit 2 Modulspalten eine Liste gegeben, bei der 2 Module verfügbar sind
            for (var i = 0; i < tOkListZul16.GetLength(0); i++)
            {
                if (tOkListZul16[i] == null) continue;
                var j = 0;
                foreach (var s in tOkListZul16[i])
                {
                    // Weight = KstZn·Z16Wert + KstQn·Q16Wert. If Z16Wert were 3 and Q16Wert 2, a
                    // code with 2 Z and 1 Q modules would weigh 8, and one with 1 Z and 2 Q
                    // modules would weigh 7 and win.
                    var anschlussDaten = AnschlussTyp.GetAnschlussDaten(s);
                    //kurze Berechnung für die Tragstufenwahl Z16, wie anschlussext16, ist eine relative Wichtung der Anschlüsse untereinander
                    thisLoad = (anschlussDaten.KstZn * ModulPreis.Z16Wert) + (anschlussDaten.KstQn * ModulPreis.Q16Wert);
                    // The strict < keeps the earlier candidate on an equal weight, so lower column
                    // counts, and the 16 lists over the 22 lists, win ties.
                    if (tmpCode == "" || thisLoad < last)
                    {
                        last = thisLoad;
                        tmpCode = s;
                        tAnschlussSpalte = i + 1;
                        tAnschlussMod16Oder22 = 16;
                        zulGut = "Zulassung";
                        // numInList is the position inside that column's list, not an index over
                        // all candidates.
                        numInList = j;
                    }
                    j++;
                }
            }

            // The 22 lists compete with the 16 winner. A 22 candidate replaces it only with a
            // strictly lower weight, computed with the 22 values.
            for (var i = 0; i < tOkListZul22.GetLength(0); i++)
            {
                if (tOkListZul22[i] == null) continue;
                int j = 0;
                foreach (var s in tOkListZul22[i])
                {
                    var anschlussDaten = AnschlussTyp.GetAnschlussDaten(s);
                    //kurze Berechnung für die Tragstufenwahl Z22
                    thisLoad = (anschlussDaten.KstZn * ModulPreis.Z22Wert) + (anschlussDaten.KstQn * ModulPreis.Q22Wert);
                    if (tmpCode == "" || thisLoad < last)
                    {
                        last = thisLoad;
                        tmpCode = s;
                        tAnschlussSpalte = i + 1;
                        tAnschlussMod16Oder22 = 22;
                        zulGut = "Zulassung";
                        numInList = j;
                    }
                    j++;
                }
            }
            
            // The IPU lists are consulted only when no certified candidate exists at all, so any
            // certified solution is chosen over a lower-weighted IPU one.
            if (tmpCode == "")
            {
                for (var i = 0; i < tOkListIpe16.GetLength(0); i++)
                {
                    if (tOkListIpe16[i] == null) continue;
                    int j = 0;
                    foreach (var s in tOkListIpe16[i])
                    {
                        var anschlussDaten = AnschlussTyp.GetAnschlussDaten(s);
                        //kurze Berechnung für die Tragstufenwahl Z16
                        thisLoad = (anschlussDaten.KstZn * ModulPreis.Z16Wert) + (anschlussDaten.KstQn * ModulPreis.Q16Wert);
                        if (tmpCode == "" || thisLoad < last)
                        {
                            last = thisLoad;
                            tmpCode = s;
                            tAnschlussSpalte = i + 1;
                            tAnschlussMod16Oder22 = 16;
                            zulGut = "IPU-Dokument";
                            numInList = j;
                        }
                        j++;
                    }
                }

                for (var i = 0; i < tOkListIpe22.GetLength(0); i++)
                {
                    if (tOkListIpe22[i] == null) continue;
                    int j = 0;
                    foreach (var s in tOkListIpe22[i])
                    {
                        var anschlussDaten = AnschlussTyp.GetAnschlussDaten(s);
                        //kurze Berechnung für die Tragstufenwahl Z22
                        thisLoad = (anschlussDaten.KstZn * ModulPreis.Z22Wert) + (anschlussDaten.KstQn * ModulPreis.Q22Wert);
                        if (tmpCode == "" || thisLoad < last)
                        {
                            last = thisLoad;
                            tmpCode = s;
                            tAnschlussSpalte = i + 1;
                            tAnschlussMod16Oder22 = 22;
                            zulGut = "IPU-Dokument";
                            numInList = j;
                        }
                        j++;
                    }
                }                
            }
            
            return tmpCode;
        }

        /// <summary>
        /// Reduziert die Anzahl der Nachkommastellen in der KstModulData - Intern gerundet. War nötig, da c# die Zahlen komisch rundete
        /// </summary>
        private KstModulData[,] UmrechnungAnschlussErgLf(KstModulData[,] ansErg)
        {
            // The result always has 13 rows and 4 columns, indexed the same way as the source.
            var tmpAnsErg = new KstModulData[13, 4];
            if (ansErg != null)
            {
                for (int i = 0; i < ansErg.GetLength(0); i++)
                {
                    for (int j = 0; j < ansErg.GetLength(1); j++)
                    {
                        if (ansErg[i, j] != null)
                        {
                            var tmpErg = ansErg[i, j];
                            // Copy-constructs each module and then overrides its dimensional
                            // fields. Lengths are divided by the length factor and forces by the
                            // force factor, both rounded to two decimals; the stiffnesses kd and
                            // kz are divided by the stiffness factor and rounded to six. With a
                            // length factor of 10, a ModTiefe of 123.456 becomes 12.35. Fields not
                            // listed keep their copied values.
                            tmpAnsErg[i, j] = new KstModulData(tmpErg)
                            {
                                ModAbstandGew = Math.Round(tmpErg.ModAbstandGew / _längenfaktor, _nachkommastellen),
                                ModTiefe = Math.Round(tmpErg.ModTiefe / _längenfaktor, _nachkommastellen),
                                ModHoehe = Math.Round(tmpErg.ModHoehe / _längenfaktor, _nachkommastellen),
                                ModAbstandsHoehe = Math.Round(tmpErg.ModAbstandsHoehe / _längenfaktor, _nachkommastellen),
                                ModBreite = Math.Round(tmpErg.ModBreite / _längenfaktor, _nachkommastellen),
                                Mod_Y = Math.Round(tmpErg.Mod_Y / _längenfaktor, _nachkommastellen),
                                Mod_Z = Math.Round(tmpErg.Mod_Z / _längenfaktor, _nachkommastellen),
                                Mod_C_D_Rd = Math.Round(tmpErg.Mod_C_D_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_C_N_Rd = Math.Round(tmpErg.Mod_C_N_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_C_VD_Rd = Math.Round(tmpErg.Mod_C_VD_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_C_VZ_Rd = Math.Round(tmpErg.Mod_C_VZ_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_C_V_Rd = Math.Round(tmpErg.Mod_C_V_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_C_V_y_Rd = Math.Round(tmpErg.Mod_C_V_y_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_C_ZD_Ed = Math.Round(tmpErg.Mod_C_ZD_Ed / _kraftfaktor, _nachkommastellen),
                                Mod_C_Z_Ed = Math.Round(tmpErg.Mod_C_Z_Ed / _kraftfaktor, _nachkommastellen),
                                Mod_C_Z_Rd = Math.Round(tmpErg.Mod_C_Z_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_Gew_N_Ed_li = Math.Round(tmpErg.Mod_Gew_N_Ed_li / _kraftfaktor, _nachkommastellen),
                                Mod_Gew_N_Ed_re = Math.Round(tmpErg.Mod_Gew_N_Ed_re / _kraftfaktor, _nachkommastellen),
                                Mod_Gew_N_Rd_li = Math.Round(tmpErg.Mod_Gew_N_Rd_li / _kraftfaktor, _nachkommastellen),
                                Mod_Gew_N_Rd_re = Math.Round(tmpErg.Mod_Gew_N_Rd_re / _kraftfaktor, _nachkommastellen),
                                Mod_N_Ed_Mz = Math.Round(tmpErg.Mod_N_Ed_Mz / _kraftfaktor, _nachkommastellen),
                                Mod_N_Ed_Mz_Rd = Math.Round(tmpErg.Mod_N_Ed_Mz_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_V_Ed = Math.Round(tmpErg.Mod_V_Ed / _kraftfaktor, _nachkommastellen),
                                Mod_V_Rd = Math.Round(tmpErg.Mod_V_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_V_y_Ed = Math.Round(tmpErg.Mod_V_y_Ed / _kraftfaktor, _nachkommastellen),
                                Mod_V_y_Rd = Math.Round(tmpErg.Mod_V_y_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_V_z_Ed = Math.Round(tmpErg.Mod_V_z_Ed / _kraftfaktor, _nachkommastellen),
                                Mod_V_z_Rd = Math.Round(tmpErg.Mod_V_z_Rd / _kraftfaktor, _nachkommastellen),
                                Mod_dLd = Math.Round(tmpErg.Mod_dLd / _längenfaktor, _nachkommastellen),
                                Mod_dLz = Math.Round(tmpErg.Mod_dLz / _längenfaktor, _nachkommastellen),
                                Mod_kd = Math.Round(tmpErg.Mod_kd / _steifigkeitsfaktor, 6),
                                Mod_kz = Math.Round(tmpErg.Mod_kz / _steifigkeitsfaktor, 6)
                            };
                        }
                    }
                }
            }
            else
            {
                // A null source yields null rather than the empty array built above.
                tmpAnsErg = ansErg;
            }
            return tmpAnsErg;
        }
        #endregion
    }
}
