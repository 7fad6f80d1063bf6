namespace Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits
{
    /// <summary>
    /// Einheitensystem; der Wert ist der Index in Projektdaten.Einheitensysteme ("Si", "Imperial").
    /// </summary>
    public enum Einheitensystem
    {
        metric = 0,
        inch_kip = 1,
    }
}
