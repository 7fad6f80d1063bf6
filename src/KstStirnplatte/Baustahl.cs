/*
 * Plain data holder: a grade name and two integer strength values split at 40 mm.
 */
namespace Ixlavio.Calculation.Isokorb.KST.Main.KstStirnplatte
{
    public class Baustahl
    {
        public string Klasse { get; set; }
        public int FestigkeitBis40mm { get; set; }
        public int FestigkeitAb40mm { get; set; }
    }
}
