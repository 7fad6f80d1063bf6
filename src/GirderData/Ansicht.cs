namespace Ixlavio.Calculation.Isokorb.KST.GirderData
{
    /// <summary>
    /// Ansicht der CAD-Zeichnung; 0 bedeutet, dass keine Ansicht angegeben wurde.
    /// </summary>
    public enum Ansicht
    {
        Frontansicht = 1,
        Seitenansicht = 2,
        Draufsicht = 3,
    }
}
