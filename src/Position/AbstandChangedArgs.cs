/*
 * EventArgs types that carry event payloads in public fields: one for spacing changes with three
 * constructor forms, one for a single value, and one for a profile selection. A field that a
 * constructor does not assign keeps its default: null, 0 or false.
 */
using System;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Position {
    #region int bout1
    public class AbstandChangedArgs : EventArgs {
        #region Constructor
        /// <summary>
        /// Sets every field except trSteg, which stays 0.
        /// </summary>
        public AbstandChangedArgs(string code, int spalten, double trHöhe, double trFlansch, double bout1, bool cut, double value) {
            this.code = code;
            this.spalten = spalten;
            this.trHöhe = trHöhe;
            this.trFlansch = trFlansch;
            this.bout1 = bout1;
            this.cut = cut;
            this.value = value;
        }
        //TR-Winkel
        public AbstandChangedArgs(string code, int spalten, double trHöhe, double trFlansch, bool cut, double value) {
            // Same as the full form, except that bout1 is not assigned and stays 0; trSteg also
            // stays 0.
            this.code = code;
            this.spalten = spalten;
            this.trHöhe = trHöhe;
            this.trFlansch = trFlansch;
            this.cut = cut;
            this.value = value;
        }

        /// <summary>
        /// Only spalten, trSteg and value are set; code stays null, cut stays false and the other
        /// doubles stay 0.
        /// </summary>
        public AbstandChangedArgs(int spalten, double trSteg, double value) {
            this.spalten = spalten;
            this.trSteg = trSteg;
            this.value = value;
        }
        #endregion

        #region Felder
        public string code;
        public int spalten;
        public double trHöhe;
        public double trSteg;
        public double trFlansch;
        public double bout1;
        public bool cut;
        public double value;
        #endregion
    }
    #endregion

    #region STPL
    public class StplEventArgs : EventArgs {
        #region Constructor
        public StplEventArgs(Double value) {
            this.value = value;
        }
        #endregion

        #region Felder
        public double value;
        #endregion
    }
    #endregion

    #region Profil laden
    public class ProfilArgs : EventArgs {
        #region Constructor

        public ProfilArgs(string profiltyp, System.Collections.Generic.List<string> profiltypListe, double value) {
            this.profiltyp = profiltyp;
            this.profiltypListe = profiltypListe;
            this.value = value;
        }

        /// <summary>
        /// Leaves profiltypListe null and value 0, so a handler reading the list gets null from
        /// this form.
        /// </summary>
        public ProfilArgs(string profiltyp) {
            this.profiltyp = profiltyp;
        }
        #endregion

        #region Felder
        public string profiltyp;
        public System.Collections.Generic.List<string> profiltypListe;
        public double value;
        /// <summary>
        /// No constructor assigns ean; it starts false and changes only through direct field
        /// access.
        /// </summary>
        public Boolean ean;
        #endregion
    }
    #endregion
}
