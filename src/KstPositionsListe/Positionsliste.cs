/*
 * Keeps the KstMain positions of a job together with per-type counts and a parts list, and turns a
 * list of positions into product totals. getProduktSummen works on the list it is given rather
 * than on PositionsListe. For each product kind it adds one Produktsumme only when some position
 * has a nonzero count. The totals come out in a fixed order: Z16, Q16, Z22, Q22, then the two
 * spacer sizes.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstPositionsListe
{
    public class Positionsliste
    {

        #region Eigenschaften

        /// <summary>
        /// Starts as an empty list, so reading PositionsListe before any assignment gives an empty
        /// list, not null.
        /// </summary>
        private List<KstMain> _positionsListe = new List<KstMain>();
        public List<KstMain> PositionsListe
        {
            get
            {
                return _positionsListe;
            }
            set
            {
                _positionsListe = value;
            }
        }

        public int IkTypKst16Anzahl { get; set; }
        public int IkTypKst22Anzahl { get; set; }
        public List<List<string>> StueckListe { get; set; } = new List<List<string>>();

        #endregion

        public Positionsliste()
        {
        }

        /// <summary>
        /// An empty input list gives an empty result.
        /// </summary>
        public List<Produktsumme> getProduktSummen(List<KstMain> kstMainListe)
        {

            var prodSumList =new List<Produktsumme>();

            // The Exists check guarantees that First below finds an element, since First throws
            // when nothing matches.
            if (kstMainListe.Exists(p => p.AnzahlZ16Module != 0))
            {
                // Every position's count is weighted by its ItemPosNo, e.g. counts 2 and 1 with
                // ItemPosNo 3 and 4 give 2*3 + 1*4 = 10; the name comes only from the first
                // position with a nonzero count.
                prodSumList.Add(new Produktsumme()
                {
                    Bezeichnung = kstMainListe.First(p => p.AnzahlZ16Module != 0).BestellbezeichnungSn,
                    Anzahl = kstMainListe.Sum(p => p.AnzahlZ16Module*p.ItemPosNo)
                });
            }

            // Q module entries take their name from BestellbezeichnungSv, Z module entries from
            // BestellbezeichnungSn.
            if (kstMainListe.Exists(p => p.AnzahlQ16Module != 0))
            {
                prodSumList.Add(new Produktsumme()
                {
                    Bezeichnung = kstMainListe.First(p => p.AnzahlQ16Module != 0).BestellbezeichnungSv,
                    Anzahl = kstMainListe.Sum(p => p.AnzahlQ16Module*p.ItemPosNo)
                });
            }

            if (kstMainListe.Exists(p => p.AnzahlZ22Module != 0))
            {
                prodSumList.Add(new Produktsumme()
                {
                    Bezeichnung = kstMainListe.First(p => p.AnzahlZ22Module != 0).BestellbezeichnungSn,
                    Anzahl = kstMainListe.Sum(p => p.AnzahlZ22Module*p.ItemPosNo)
                });
            }

            if (kstMainListe.Exists(p => p.AnzahlQ22Module != 0))
            {
                prodSumList.Add(new Produktsumme()
                {
                    Bezeichnung = kstMainListe.First(p => p.AnzahlQ22Module != 0).BestellbezeichnungSv,
                    Anzahl = kstMainListe.Sum(p => p.AnzahlQ22Module*p.ItemPosNo)
                });
            }

            // Spacer entries are identified by Key and leave Bezeichnung at its default empty
            // string.
            if (kstMainListe.Exists(p => p.Anzahl20erDZST != 0))
            {
                prodSumList.Add(new Produktsumme()
                {
                    Key = "Dzwst20mm",
                    Anzahl = kstMainListe.Sum(p => p.Anzahl20erDZST*p.ItemPosNo)
                });
            }

            if (kstMainListe.Exists(p => p.Anzahl30erDZST != 0))
            {
                prodSumList.Add(new Produktsumme()
                {
                    Key = "Dzwst30mm",
                    Anzahl = kstMainListe.Sum(p => p.Anzahl30erDZST*p.ItemPosNo)
                });
            }

            return prodSumList;
        }
    }
}
