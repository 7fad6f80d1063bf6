/*
 * Compares doubles with a fixed tolerance of 0.001, treating smaller differences as zero or
 * equality.
 */
using System;

namespace Ixlavio.Calculation.Isokorb.KST.Main {
    class KstMath {
        public static bool IstNull (Double wert) {
            Double e = 0.001;

            // Both bounds are exclusive, so 0.001 itself is not zero.
            return wert > (-e) && wert <e;
        }//IstNull

        public static bool IstGleich (Double wert1, Double wert2) {
            Double e = 0.001;

            return Math.Abs(wert1-wert2)<e;
        }//IstGleich
    }//Methods
}//Namespace
