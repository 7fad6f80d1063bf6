namespace Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits
{
    /// <summary>
    /// Unit factors that convert imperial input to the metric values used internally; the metric
    /// system always uses 1.
    /// </summary>
    public static class EinheitenUmrechnung
    {
        #region internal fields
        private static readonly double _längenFaktorInchNachMillimeter = LängenUmrechnung.RechneUm(Längeneinheit.Inch, Längeneinheit.Millimeter);
        private static readonly double _längenFaktorkiPNachkN = KraftUmrechnung.RechneUm(KraftEinheit.KiloPound, KraftEinheit.KiloNewton);
        /// <summary>
        /// The moment factor is the force factor times the length factor: 4.4482 * 0.3048 ≈ 1.3558
        /// kNm per kip·ft.
        /// </summary>
        private static readonly double _momentenFaktorKipftNachKNm = KraftUmrechnung.RechneUm(KraftEinheit.KiloPound, KraftEinheit.KiloNewton) * LängenUmrechnung.RechneUm(Längeneinheit.Feet, Längeneinheit.Meter);
        /// <summary>
        /// kip·inch per inch to kN·cm per mm: kip-to-kN times inch-to-cm, per inch-to-mm:
        /// 4.4482 * 2.54 / 25.4 ≈ 0.445.
        /// </summary>
        private static readonly double _steifigkeitsFaktorKiPInchNachkNZentimeter = KraftUmrechnung.RechneUm(KraftEinheit.KiloPound, KraftEinheit.KiloNewton) * LängenUmrechnung.RechneUm(Längeneinheit.Inch, Längeneinheit.Zentimeter) / LängenUmrechnung.RechneUm(Längeneinheit.Inch, Längeneinheit.Millimeter);


        #endregion
        #region Öffentliche Methoden

        /// <summary>
        /// Retourniert den Einheitenfaktor bezüglich Länge zur Umrechnung von inch zu mm.
        /// </summary>
        /// <param name="einheitenSystem">Einheitensystem 0 = mm / kN / mm/m² / m ; 1 = inch / kip / kip/inch² / inch</param>
        /// <returns></returns>
        public static double Längenfaktor(int einheitenSystem)
        {
            // Any value other than inch_kip, including unknown ones, is treated as metric and
            // returns 1.
            if (einheitenSystem == (int) Einheitensystem.inch_kip)
            {
                return EinheitenUmrechnung._längenFaktorInchNachMillimeter;
            }

            return 1.0;
        }

        /// <summary>
        /// Retourniert den Einheitenfaktor bezüglich Kraft zur Umrechnung von kip nach kN.
        /// </summary>
        /// <param name="einheitenSystem">Einheitensystem 0 = mm / kN / mm/m² / m ; 1 = inch / kip / kip/inch² / inch</param>
        /// <returns></returns>
        public static double KraftFaktor(int einheitenSystem)
        {
            if (einheitenSystem == (int) Einheitensystem.inch_kip)
            {
                return EinheitenUmrechnung._längenFaktorkiPNachkN;
            }

            return 1.0;
        }

        /// <summary>
        /// Retourniert Einheitenfaktor bezüglich Moment zur Umrechnung von kipft nach kNm.
        /// </summary>
        /// <param name="einheitenSystem">Einheitensystem 0 = mm / kN / mm/m² / m ; 1 = inch / kip / kip/inch² / inch</param>
        /// <returns></returns>
        public static double MomentenFaktor(int einheitenSystem)
        {
            if (einheitenSystem == (int) Einheitensystem.inch_kip)
            {
                return EinheitenUmrechnung._momentenFaktorKipftNachKNm;
            }

            return 1.0;
        }

        /// <summary>
        /// Retourniert Faktor bezüglich Steifigkeit zur Umrechnung von kip*inch pro inch nach kN*cm pro mm.
        /// </summary>
        /// <param name="einheitenSystem">Einheitensystem 0 = mm / kN / mm/m² / m ; 1 = inch / kip / kip/inch² / inch</param>
        /// <returns></returns>
        public static double Steifigkeitsfaktor(int einheitenSystem)
        {
            if (einheitenSystem == (int) Einheitensystem.inch_kip)
            {
                return EinheitenUmrechnung._steifigkeitsFaktorKiPInchNachkNZentimeter;
            }

            return 1.0;
        }

        #endregion
    }
}
