/*
 * Gives the factor that converts a length between inch, feet, millimetre, centimetre and metre: a
 * value times the result is the value in the target unit. RechneUm checks the unit pairs one after
 * another and returns at the first match. Inch and feet factors are exact constants, reverse
 * directions are their reciprocals, and metric pairs are powers of ten. The four short methods
 * return the fixed inch factors directly, without the pair search.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits
{
  internal class LängenUmrechnung
    {
        /// <summary>
        /// Sizes of one inch and one foot in other units; a foot is 12 inches, so each feet
        /// constant is twelve times its inch counterpart (12 * 25.4 = 304.8).
        /// </summary>
        private const double in_to_mm = 25.4;
        private const double in_to_cm = 2.54;
        private const double in_to_m = 0.0254;
        private const double feet_to_mm = 304.8;
        private const double feet_to_cm = 30.48;
        private const double feet_to_m = 0.3048;
        private const double feet_to_inch = 12.0;

        /// <summary>
        /// Each check returns at once when it fits. Example: Feet to Meter passes the inch block
        /// without a match and returns 0.3048 from the feet block, so 10 ft times the result is
        /// 3.048 m.
        /// </summary>
        public static double RechneUm(Längeneinheit startEinheit, Längeneinheit zielEinheit)
        {
            if (startEinheit == Längeneinheit.Inch)
            {
                if (zielEinheit == Längeneinheit.Millimeter) return (LängenUmrechnung.in_to_mm);
                if (zielEinheit == Längeneinheit.Zentimeter) return (LängenUmrechnung.in_to_cm);
                if (zielEinheit == Längeneinheit.Meter) return (LängenUmrechnung.in_to_m);
            }
            if (startEinheit == Längeneinheit.Feet)
            {
                if (zielEinheit == Längeneinheit.Millimeter) return (LängenUmrechnung.feet_to_mm);
                if (zielEinheit == Längeneinheit.Zentimeter) return (LängenUmrechnung.feet_to_cm);
                if (zielEinheit == Längeneinheit.Meter) return (LängenUmrechnung.feet_to_m);
            }
            if (startEinheit == Längeneinheit.Millimeter)
            {
                // Reverse directions use the reciprocal of the forward constant, so millimetre to
                // inch is 1 / 25.4 ≈ 0.03937.
                if (zielEinheit == Längeneinheit.Inch) return (1.0 /LängenUmrechnung.in_to_mm);
            }
            if (startEinheit == Längeneinheit.Zentimeter)
            {
                if (zielEinheit == Längeneinheit.Inch) return (1.0 /LängenUmrechnung.in_to_cm);
            }
            if (startEinheit == Längeneinheit.Meter)
            {
                if (zielEinheit == Längeneinheit.Inch) return (1.0 / LängenUmrechnung.in_to_m);
            }
            if (startEinheit == Längeneinheit.Millimeter)
            {
                if (zielEinheit == Längeneinheit.Feet) return (1.0 /LängenUmrechnung.feet_to_mm);
            }
            if (startEinheit == Längeneinheit.Zentimeter)
            {
                if (zielEinheit == Längeneinheit.Feet) return (1.0 /LängenUmrechnung.feet_to_cm);
            }
            if (startEinheit == Längeneinheit.Meter)
            {
                if (zielEinheit == Längeneinheit.Feet) return (1.0 /LängenUmrechnung.feet_to_m);
            }
            // Inch to feet is 1 / 12 ≈ 0.0833; feet to inch, just below, is 12.
            if (startEinheit == Längeneinheit.Inch)
            {
                if (zielEinheit == Längeneinheit.Feet) return (1.0 /LängenUmrechnung.feet_to_inch);
            }
            if (startEinheit == Längeneinheit.Feet)
            {
                if (zielEinheit == Längeneinheit.Inch) return (LängenUmrechnung.feet_to_inch);
            }
            if (startEinheit == Längeneinheit.Millimeter)
            {
                if (zielEinheit == Längeneinheit.Zentimeter) return (1.0 /10.0);
            }
            if (startEinheit == Längeneinheit.Zentimeter)
            {
                if (zielEinheit == Längeneinheit.Millimeter) return (10.0);
            }
            if (startEinheit == Längeneinheit.Millimeter)
            {
                if (zielEinheit == Längeneinheit.Meter) return (1.0 / 1000.0);
            }
            if (startEinheit == Längeneinheit.Meter)
            {
                if (zielEinheit == Längeneinheit.Millimeter) return (1000.0);
            }
            if (startEinheit == Längeneinheit.Zentimeter)
            {
                if (zielEinheit == Längeneinheit.Meter) return (1.0 /100.0);
            }
            if (startEinheit == Längeneinheit.Meter)
            {
                if (zielEinheit == Längeneinheit.Zentimeter) return (100.0);
            }
            // Every ordered pair of two different units among these five is handled above. Only
            // equal units reach 1.0, and 0.0 can only come from a unit outside these five.
            if (startEinheit == zielEinheit) return (1.0);
            return (0.0);
        }

        /// <summary>
        /// These give the same values as RechneUm(Inch, Millimeter) and RechneUm(Inch, Zentimeter)
        /// and their reverses.
        /// </summary>
        public static double InchNachMillimeter() => LängenUmrechnung.in_to_mm;

        public static double MillimeterNachInch() => 1.0 / LängenUmrechnung.in_to_mm;

        public static double InchNachZentimeter() => LängenUmrechnung.in_to_cm;

        public static double ZentimeterNachInch() => 1.0 / LängenUmrechnung.in_to_cm;
    }
}
