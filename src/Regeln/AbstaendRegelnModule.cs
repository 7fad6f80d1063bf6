/*
 * Distance limits as public constants: minimum and maximum offsets for Bin1 and Bout1, the
 * AbstandStegGewMin and A1 bounds, and ObjGewAbstand.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.Regeln
{
    public class AbstaendRegelnModule
    {
        //#####################   Minimum and Maximum Berandung Abstaende nach innen / IBs  ###########################################################
        public const double Bin1SingleMin = 25;
        public const double Bin1Max = 100;
        public const double Bout1SingleMin = 25;
        public const double Bout1Max = 100;
        //#####################   Minimum and Maximum überschneidungsfreiheit Abstaende       #############################################################
        public const double AbstandStegGewMin = 25;
        /// <summary>
        /// GetDefaultAbstandA1 returns A1Min for two columns, and it equals the fixed 180 that
        /// SearchKst uses in its two-column check.
        /// </summary>
        public const double A1Min = 180;
        public const double A1Max = 230;
        //###################   Minimaler Objektgewindeabstand   ##############################################################################################
        public const double ObjGewAbstand = 100;

    }
}
