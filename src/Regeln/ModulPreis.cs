/*
 * Four public double constants, one each for Z16, Z22, Q16 and Q22; nothing here computes with
 * them.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.Regeln
{
    public class ModulPreis
    {
        public const double Z16Wert = 54.3;

        public const double Z22Wert = 62.8;

        public const double Q16Wert = 134.9;

        public const double Q22Wert = 157.6;

    }
}
