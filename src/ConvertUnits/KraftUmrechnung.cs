/*
 * Gives the factor that converts a force from one unit to another: kip to kN is the constant, kN
 * to kip its reciprocal, equal units give 1.0, and any other pair gives 0.0.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits
{
    internal class KraftUmrechnung
    {
        private const double kiP_to_kN = 4.448221615260500;

        public static double RechneUm(KraftEinheit startEinheit, KraftEinheit zielEinheit)
        {
            if (startEinheit == KraftEinheit.KiloPound)
            {
                if (zielEinheit == KraftEinheit.KiloNewton) return KraftUmrechnung.kiP_to_kN;
            }
            else if (startEinheit == KraftEinheit.KiloNewton)
            {
                if (zielEinheit == KraftEinheit.KiloPound) return (1.0/ KraftUmrechnung.kiP_to_kN);
            }
            if (startEinheit == zielEinheit) return (1.0);
            return (0.0);
        }
    }
}
