namespace Ixlavio.Calculation.Isokorb.KST.Main.Regeln
{
    /// <summary>
    /// Trägergrundform; der Wert ist der Index in der Profiltypliste: I, ][, [], O.
    /// </summary>
    public enum TraegerFormTyp
    {
        L = 0,
        LW = 1,
        LK = 2,
        LWK = 3,
    }
}
