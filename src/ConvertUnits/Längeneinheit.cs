/*
 * Length units, from millimetre to metre plus inch and feet, numbered from zero.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits
{
    public enum Längeneinheit
    {
        Millimeter = 0,
        Zentimeter = 1,
        Meter = 2,
        Inch = 3,
        Feet = 4,
    }
}
