using System;
using System.Collections.Generic;
using System.Linq;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter
{
    /// <summary>
    /// <para> Element ModulMaße </para>
    /// <para> Breite des Moduls (= Pixel), in mm </para>
    /// <para> Tiefe des Moduls, in mm </para>
    /// <para> Abstand der Gewindestangen zum Modulrand, in mm </para>
    /// <para> Höhe des Z-Korbes, in mm </para>
    /// <para> Höhe des Q-Korbes, in mm (Produktbedingt: 80 mm) </para>
    /// </summary>
    public class Modulmaße
    {
        /// <summary>
        /// Support plate height of the Z basket, in mm. It is set once per instance, for example 20
        /// mm less than the Z product height.
        /// </summary>
        public double KstZStplHöhe { get; }

        /// <summary>
        /// Support plate height of the Q basket, in mm. It is set once per instance, for example 20
        /// mm less than the Q product height.
        /// </summary>
        public double KstQStplHöhe { get; }

        /// <summary>
        /// Static, so it is shared by every instance. Constructing any Modulmaße overwrites it for
        /// all others.
        /// </summary>
        public static double ModulBreite { get; set; } = 180;

        public static double ModulTiefe { get; set; } = 80;

        public static double ModulAbstandGew { get; set; } = 100;

        public static double KstZProduktHöhe { get; set; } = 60;

        /// <summary>
        /// This is a public static field, not a property, but it is overwritten by both
        /// constructors like the properties around it.
        /// </summary>
        public static double KstZHöhe = 60;

        public static double KstQProduktHöhe { get; set; } = 80;
        public static double KstQHöhe { get; set; } = 80;

        /// <summary>
        /// Instance value. The first constructor keeps the default of 150 mm, and only the second
        /// one sets it.
        /// </summary>
        public double ModulStplBreite { get; } = 150;

        /// <summary>
        /// Anlegen der IsokorbModulmaße
        /// </summary>

        public Modulmaße(List<IsokorbDaten> isokorbDaten)
        {
            // All product data must agree on each dimension, otherwise this throws. An empty list
            // passes the check but then throws at index 0.
            if (UeberpruefeObAlleWerteGleich(isokorbDaten.Select(p => p.IKElemLaenge)))
                ModulBreite = isokorbDaten[0].IKElemLaenge;
            else throw new Exception("Modulbreite ist unterschiedlich!");

            if (UeberpruefeObAlleWerteGleich(isokorbDaten.Select(p => p.IKBreite)))
                ModulTiefe = isokorbDaten[0].IKBreite;
            else throw new Exception("Modultiefe ist unterschiedlich!");

            if (UeberpruefeObAlleWerteGleich(isokorbDaten.Select(p => p.AbstandGewinde)))
                ModulAbstandGew = isokorbDaten[0].AbstandGewinde;
            else throw new Exception("Gewindeabstand ist unterschiedlich!");

            // Only variant "N" entries count as Z baskets. If there are none, First() throws
            // InvalidOperationException.
            if (UeberpruefeObAlleWerteGleich(isokorbDaten.FindAll(p => p.IkStatischeVariante == "N")
                .Select(p => p.IKHoehe)))
                KstZProduktHöhe = isokorbDaten.FindAll(p => p.IkStatischeVariante == "N").First().IKHoehe;
            else throw new Exception("Produkthöhe der Z-Körbe ist unterschiedlich!");

            // Only variant "V" entries count as Q baskets. A list with only Z baskets therefore
            // throws here.
            if (UeberpruefeObAlleWerteGleich(isokorbDaten.FindAll(p => p.IkStatischeVariante == "V")
                .Select(p => p.IKHoehe)))
                KstQProduktHöhe = isokorbDaten.FindAll(p => p.IkStatischeVariante == "V").First().IKHoehe;
            else throw new Exception("Produkthöhe der Q - Körbe ist unterschiedlich!");

            // The static heights must be copied only after both product heights are validated, so
            // a failed check leaves them unchanged from this step on.
            KstZHöhe = KstZProduktHöhe;
            // For example, a product height of 60 mm gives a support plate height of 40 mm.
            KstZStplHöhe = KstZProduktHöhe - 20;


            KstQHöhe = KstQProduktHöhe;

            KstQStplHöhe = KstQProduktHöhe - 20;
        }

        /// <summary>
        /// Anlegen der IsokorbModulmaße
        /// </summary>
        /// <param name="modulBreite">Breite</param>
        /// <param name="modulTiefe">Tiefe</param>
        /// <param name="modulStplBreite">Stützplattenbreite</param>
        /// <param name="modulAbstand">Abstand</param>
        /// <param name="kstZProduktHöhe">Produkthöhe Z</param>
        /// <param name="kstZStplHöhe">Stützplattenhöhe Z</param>
        /// <param name="kstZHöhe">Höhe Z</param>
        /// <param name="kstQProduktHöhe">Produkthöhe Q</param>
        /// <param name="kstQStplHöhe">Stützplattenhöhe Q</param>
        /// <param name="kstQHöhe">Höhe Q</param>
        public Modulmaße(double modulBreite, double modulTiefe, double modulStplBreite, double modulAbstand,
            double kstZProduktHöhe, double kstZStplHöhe, double kstZHöhe, double kstQProduktHöhe, double kstQStplHöhe,
            double kstQHöhe)
        {
            // The instance values are set alongside the static ones, so this instance also
            // overwrites the dimensions every other instance reads.
            ModulBreite = modulBreite;
            ModulTiefe = modulTiefe;
            ModulStplBreite = modulStplBreite;
            ModulAbstandGew = modulAbstand;
            KstZProduktHöhe = kstZProduktHöhe;
            KstZStplHöhe = kstZStplHöhe;
            KstZHöhe = kstZHöhe;
            KstQHöhe = kstQHöhe;
            KstQStplHöhe = kstQStplHöhe;
            KstQProduktHöhe = kstQProduktHöhe;
        }

        /// <summary>
        /// Gibt zurück ob alle Werte gleich sind
        /// </summary>
        /// <param name="listeMitWerten"> Parameter die überprüft werden müssen </param>
        /// <returns></returns>
        public static bool UeberpruefeObAlleWerteGleich(IEnumerable<double> listeMitWerten)
        {
            // Values count as equal within an absolute tolerance of 1e-10. An empty sequence
            // returns true. First() is evaluated again for each element, so a lazy source is
            // enumerated repeatedly.
            return listeMitWerten.All(p => Math.Abs(p - listeMitWerten.First()) < 1e-10);
        }

        /// <summary>
        /// Vergleicht die Modulmaße
        /// </summary>
        /// <param name="modul"></param>
        /// <returns></returns>
        public bool Equals(Modulmaße modul)
        {
            return Math.Abs(ModulBreite - ModulBreite) < 1e-10 &&
                   ModulTiefe - ModulTiefe < 1e-10 &&
                   Math.Abs(ModulStplBreite - modul.ModulStplBreite) < 1e-10 &&
                   ModulAbstandGew - ModulAbstandGew < 1e-10 &&
                   KstZProduktHöhe - KstZProduktHöhe < 1e-10 &&
                   Math.Abs(KstZStplHöhe - modul.KstZStplHöhe) < 1e-10 &&
                   Math.Abs(KstQStplHöhe - modul.KstQStplHöhe) < 1e-10 &&
                   KstQProduktHöhe - KstQProduktHöhe < 1e-10;
        }
    }
}
