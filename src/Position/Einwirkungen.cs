/*
 * Holds the section forces and moments for two load cases, clamps validated input to ±10000 and
 * tells listeners whether an edit changed only a value or the load situation. Each validated
 * setter reads the old state first, stores the clamped value and then raises one of two events.
 * EinwirkungsSituationGeändert is raised when a group of loads goes from all zero to present or
 * back; otherwise EinwirkungGeändert is raised. While both My are zero, Mz is held at 0, its
 * setters ignore input and the enable flags are false. Mx and the names are stored without checks
 * or events.
 */
using System;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Position {
    public class Einwirkungen {
        private double _itemLoadLf1Nx, _itemLoadLf1Mx, _itemLoadLf1My, _itemLoadLf1Mz;
        private double _itemLoadLf1Vy, _itemLoadLf1Vz, _itemLoadLf2Nx, _itemLoadLf2Mx;
        private double _itemLoadLf2My, _itemLoadLf2Mz, _itemLoadLf2Vy, _itemLoadLf2Vz;
        /// <summary>
        /// Names start as empty strings, not null.
        /// </summary>
        private string _itemLoadLf1Name = "";
        private string _itemLoadLf2Name = "";

        public Einwirkungen() { }

        /// <summary>
        /// Copies the backing fields directly, so no clamping or events run, and the enable flags
        /// are taken over as they are. Event subscribers belong to the source instance and are not
        /// carried over, so the new instance starts with none.
        /// </summary>
        public Einwirkungen(Einwirkungen einwirkungen) {
            _itemLoadLf1Nx = einwirkungen.ItemLoadLf1Nx;
            _itemLoadLf1Mx = einwirkungen.ItemLoadLf1Mx;
            _itemLoadLf1My = einwirkungen.ItemLoadLf1My;
            _itemLoadLf1Mz = einwirkungen.ItemLoadLf1Mz;
            _itemLoadLf1Vy = einwirkungen.ItemLoadLf1Vy;
            _itemLoadLf1Vz = einwirkungen.ItemLoadLf1Vz;

            _itemLoadLf2Nx = einwirkungen.ItemLoadLf2Nx;
            _itemLoadLf2Mx = einwirkungen.ItemLoadLf2Mx;
            _itemLoadLf2My = einwirkungen.ItemLoadLf2My;
            _itemLoadLf2Mz = einwirkungen.ItemLoadLf2Mz;
            _itemLoadLf2Vy = einwirkungen.ItemLoadLf2Vy;
            _itemLoadLf2Vz = einwirkungen.ItemLoadLf2Vz;

            ItemLoadLf1MzEnable = einwirkungen.ItemLoadLf1MzEnable;
            ItemLoadLf2MzEnable = einwirkungen.ItemLoadLf2MzEnable;
            _itemLoadLf1Name = einwirkungen.ItemLoadLf1Name;
            _itemLoadLf2Name = einwirkungen.ItemLoadLf2Name;
        }

        public double ItemLoadLf1Nx {
            get { return _itemLoadLf1Nx; }
            set {
                // Clamping comes first, so both the equality test and the stored value use the
                // bounded number; an unchanged value raises no event.
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf1Nx)) {
                    // KeineEinwirkung is read before and after storing, so the situation changes
                    // when all loads were zero or become zero. Example: with everything zero,
                    // setting Nx to 5 gives statusVorher true and raises the situation event.
                    // Setting Nx to 7 afterwards gives false both times and raises
                    // EinwirkungGeändert.
                    var statusVorher = KeineEinwirkung();
                    _itemLoadLf1Nx = value;
                    var statusNachher = KeineEinwirkung();
                    if (statusVorher || statusNachher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf1Mx {
            get { return _itemLoadLf1Mx; }
            // Stored as given, with no clamping, no equality test and no event.
            set { _itemLoadLf1Mx = value; }
        }

        public double ItemLoadLf1My {
            get { return _itemLoadLf1My; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf1My)) {
                    // Must be read before storing, because StatusMyGeändert compares against the
                    // old My values. It is true when the first nonzero My appears or the last one
                    // drops to zero.
                    var statusVorher = StatusMyGeändert(value);
                    _itemLoadLf1My = value;
                    // When both My end up zero, Mz in both load cases is reset to 0 and the Mz
                    // inputs are flagged as disabled; otherwise the inputs are enabled again.
                    if (MyNichtVorhanden()) {
                        SetzeMzNull();
                        DeaktiviereMzTextfeld(true);
                    } else {
                        DeaktiviereMzTextfeld(false);
                    }
                    if (statusVorher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf1Mz {
            get { return _itemLoadLf1Mz; }
            set {
                value = ValidiereEinwirkung(value);
                // Input is dropped while both My are zero, so Mz stays at 0. A change counts as a
                // situation change only when Mz appears or vanishes and no Vy is present; with a
                // Vy in place it is reported as a plain value change.
                if (!KstMath.IstGleich(value, _itemLoadLf1Mz) && !MyNichtVorhanden()) {
                    var statusVorher = CheckChangeMomentZ(value) && KeinQuerkraftY();
                    _itemLoadLf1Mz = value;
                    if (statusVorher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf1Vy {
            get { return _itemLoadLf1Vy; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf1Vy)) {
                    // There are two routes to a situation change. Without My, any shear value
                    // appearing or vanishing counts, checked over Vy and Vz. With My present, only
                    // Vy appearing or vanishing counts.
                    var statusVorher = CheckChangeQuerkraft(value) && MyNichtVorhanden();
                    var statusZu = CheckChangeQuerkraftY(value) && !MyNichtVorhanden();
                    _itemLoadLf1Vy = value;
                    if (statusVorher || statusZu) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf1Vz {
            get { return _itemLoadLf1Vz; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf1Vz)) {
                    // Vz changes the situation only while no My is present, and then only if it is
                    // the first shear value or the removal of the last one.
                    var statusVorher = CheckChangeQuerkraft(value) && MyNichtVorhanden();
                    _itemLoadLf1Vz = value;
                    if (statusVorher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        /// <summary>
        /// Written only through DeaktiviereMzTextfeld and the copy constructor; it is false on a
        /// new instance, matching the zero My at start.
        /// </summary>
        public bool ItemLoadLf1MzEnable { get; private set; }

        public double ItemLoadLf2Nx {
            get { return _itemLoadLf2Nx; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf2Nx)) {
                    // Same logic as ItemLoadLf1Nx; KeineEinwirkung covers both load cases, so a
                    // load in the other case keeps the situation unchanged.
                    var statusVorher = KeineEinwirkung();
                    _itemLoadLf2Nx = value;
                    var statusNachher = KeineEinwirkung();
                    if (statusVorher || statusNachher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf2Mx {
            get { return _itemLoadLf2Mx; }
            // As with load case 1, Mx is not clamped and raises no event.
            set { _itemLoadLf2Mx = value; }
        }

        public double ItemLoadLf2My {
            get { return _itemLoadLf2My; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf2My)) {
                    // The My and Mz checks span both load cases, so setting My here enables or
                    // disables Mz for both.
                    var statusVorher = StatusMyGeändert(value);
                    _itemLoadLf2My = value;
                    if (MyNichtVorhanden()) {
                        SetzeMzNull();
                        DeaktiviereMzTextfeld(true);
                    } else {
                        DeaktiviereMzTextfeld(false);
                    }

                    if (statusVorher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf2Mz {
            get { return _itemLoadLf2Mz; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf2Mz) && !MyNichtVorhanden()) {
                    var statusVorher = CheckChangeMomentZ(value) && KeinQuerkraftY();
                    _itemLoadLf2Mz = value;
                    if (statusVorher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf2Vy {
            get { return _itemLoadLf2Vy; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf2Vy)) {
                    // Same two routes as ItemLoadLf1Vy; the helpers read the shear values of both
                    // load cases.
                    var statusVorher = CheckChangeQuerkraft(value) && MyNichtVorhanden();
                    var statusZu = CheckChangeQuerkraftY(value) && !MyNichtVorhanden();
                    _itemLoadLf2Vy = value;
                    if (statusVorher || statusZu) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public double ItemLoadLf2Vz {
            get { return _itemLoadLf2Vz; }
            set {
                value = ValidiereEinwirkung(value);
                if (!KstMath.IstGleich(value, _itemLoadLf2Vz)) {
                    var statusVorher = CheckChangeQuerkraft(value) && MyNichtVorhanden();
                    _itemLoadLf2Vz = value;
                    if (statusVorher) {
                        OnEinwirkungsSituationGeändert();
                    } else {
                        OnEinwirkungGeändert();
                    }
                }
            }
        }

        public bool ItemLoadLf2MzEnable { get; private set; }

        public string ItemLoadLf1Name {
            get { return _itemLoadLf1Name; }
            set { _itemLoadLf1Name = value; }
        }

        public string ItemLoadLf2Name {
            get { return _itemLoadLf2Name; }
            set { _itemLoadLf2Name = value; }
        }

        /// <summary>
        /// Clamps to the range from -10000 to 10000. For example, 12500 becomes 10000, -20000
        /// becomes -10000 and 350 is returned unchanged. NaN fails both comparisons and is returned
        /// as is.
        /// </summary>
        private double ValidiereEinwirkung(double value) {
            if (value < -10000.0) {
                return -10000.0;
            }
            if (value > 10000.0) {
                return 10000.0;
            }

            return value;
        }

        /// <summary>
        /// Überprüfung ob es gleich NULL ist
        /// </summary>
        private bool KeineEinwirkung() {
            // True only when all ten clamped loads count as zero by KstMath.IstNull; Mx is not
            // part of this check.
            return KstMath.IstNull(_itemLoadLf1My) && KstMath.IstNull(_itemLoadLf2My) &&
                   KstMath.IstNull(_itemLoadLf1Mz) && KstMath.IstNull(_itemLoadLf2Mz) &&
                   KstMath.IstNull(_itemLoadLf1Vz) && KstMath.IstNull(_itemLoadLf2Vz) &&
                   KstMath.IstNull(_itemLoadLf1Vy) && KstMath.IstNull(_itemLoadLf2Vy) &&
                   KstMath.IstNull(_itemLoadLf1Nx) && KstMath.IstNull(_itemLoadLf2Nx);
        }

        /// <summary>
        /// For a nonzero new value, returns true when both stored My are zero, meaning the first My
        /// appears. For a zero value, returns true when exactly one stored My is zero. The setter
        /// only gets here when its own field is nonzero, so the zero one is the other field, and
        /// clearing this one leaves no My.
        /// </summary>
        private bool StatusMyGeändert(double value) {
            if (!KstMath.IstNull(value)) {
                return KstMath.IstNull(_itemLoadLf1My) && KstMath.IstNull(_itemLoadLf2My);
            } else {
                return KstMath.IstNull(_itemLoadLf1My) ^ KstMath.IstNull(_itemLoadLf2My);
            }
        }

        private bool MyNichtVorhanden() {
            return KstMath.IstNull(_itemLoadLf1My) && KstMath.IstNull(_itemLoadLf2My);
        }

        /// <summary>
        /// Writes the fields directly, so no Mz setter runs and no extra event is raised; the
        /// calling My setter raises its single event afterwards.
        /// </summary>
        private void SetzeMzNull() {
            _itemLoadLf1Mz = 0;
            _itemLoadLf2Mz = 0;
        }

        /// <summary>
        /// Public, so callers can also set the flags; it does not change the Mz values.
        /// </summary>
        public void DeaktiviereMzTextfeld(bool deaktivieren) {
            ItemLoadLf1MzEnable = !deaktivieren;
            ItemLoadLf2MzEnable = !deaktivieren;
        }

        /// <summary>
        /// The shear group is Vy and Vz of both load cases. A nonzero value with all four zero is
        /// the first shear value and returns true. For a zero value, it counts the stored zero
        /// entries; 3 or more means the field being cleared is the only nonzero one. Example: with
        /// Vy1 = 4 and the rest 0, setting Vy1 to 0 gives a count of 3 and true; with Vz2 = 2 as
        /// well, the count is 2 and the result is false.
        /// </summary>
        private bool CheckChangeQuerkraft(double value) {
            if (!KstMath.IstNull(value) && KstMath.IstNull(_itemLoadLf1Vy) && KstMath.IstNull(_itemLoadLf2Vy) &&
                KstMath.IstNull(_itemLoadLf1Vz) && KstMath.IstNull(_itemLoadLf2Vz)) {
                return true;
            }
            if (KstMath.IstNull(value)) {
                var changeCount = 0;
                if (KstMath.IstNull(_itemLoadLf1Vy)) {
                    changeCount = changeCount + 1;
                }
                if (KstMath.IstNull(_itemLoadLf2Vy)) {
                    changeCount = changeCount + 1;
                }
                if (KstMath.IstNull(_itemLoadLf1Vz)) {
                    changeCount = changeCount + 1;
                }
                if (KstMath.IstNull(_itemLoadLf2Vz)) {
                    changeCount = changeCount + 1;
                }
                return !(changeCount < 3);
            }
            return false;
        }

        /// <summary>
        /// Same pattern as StatusMyGeändert, applied to Mz of both load cases.
        /// </summary>
        private bool CheckChangeMomentZ(double value) {
            if (!KstMath.IstNull(value)) {
                return KstMath.IstNull(_itemLoadLf1Mz) && KstMath.IstNull(_itemLoadLf2Mz);
            } else {
                return KstMath.IstNull(_itemLoadLf1Mz) ^ KstMath.IstNull(_itemLoadLf2Mz);
            }
        }

        private bool KeinQuerkraftY() {
            return KstMath.IstNull(_itemLoadLf1Vy) && KstMath.IstNull(_itemLoadLf2Vy);
        }

        /// <summary>
        /// Same pattern restricted to Vy; the Vy setters use it while My is present.
        /// </summary>
        private bool CheckChangeQuerkraftY(double value) {
            if (!KstMath.IstNull(value)) {
                return KstMath.IstNull(_itemLoadLf1Vy) && KstMath.IstNull(_itemLoadLf2Vy);
            } else {
                return KstMath.IstNull(_itemLoadLf1Vy) ^ KstMath.IstNull(_itemLoadLf2Vy);
            }
        }

        /// <summary>
        /// Raised for a value change that keeps the load situation.
        /// </summary>
        public event EventHandler<GcEventArgs> EinwirkungGeändert;
        public void OnEinwirkungGeändert() {
            if (EinwirkungGeändert != null) {
                EinwirkungGeändert(this, new GcEventArgs("hello"));
            }
        }
        /// <summary>
        /// Raised when a load group appears or vanishes; both On methods are public and pass the
        /// same fixed GcEventArgs text.
        /// </summary>
        public event EventHandler<GcEventArgs> EinwirkungsSituationGeändert;
        public void OnEinwirkungsSituationGeändert() {
            EinwirkungsSituationGeändert?.Invoke(this, new GcEventArgs("hello"));
        }
    }
}
