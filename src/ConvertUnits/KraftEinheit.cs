/*
 * Force units for values: kilonewton or kilopound, numbered from zero.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits
{
    public enum KraftEinheit
    {
        KiloNewton = 0,
        KiloPound = 1,
    }
}
