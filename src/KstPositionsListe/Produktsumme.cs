/*
 * Holds one product total: an identifying key or order name, and its count.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.KstPositionsListe
{
    public class Produktsumme
    {
        public string Key = "";
        public string Bezeichnung = "";
        public int Anzahl;
    }
}
