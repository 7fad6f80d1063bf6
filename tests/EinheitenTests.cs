/*
 * Checks the unit conversion factors and the project's design basis switch. The metric index gives
 * factor 1 for length, force, moment and stiffness, and inch_kip gives the imperial factors.
 * Assigning a design basis to Projektdaten sets its country and culture, and an unknown text falls
 * back to the first entry (DACH).
 */
using Ixlavio.Calculation.Isokorb.KST.Main.ConvertUnits;
using Ixlavio.Calculation.Isokorb.KST.Main.Projekt;
using Ixlavio.Common.Lokalisierung;
using Xunit;

namespace Kst.Main.Tests
{
    public class EinheitenTests
    {
        [Fact]
        public void MetrischIstEinsImperialRechnetInchKipUm()
        {
            // The enum values are cast to int because the factor methods take the index of the
            // unit system.
            var si = (int)Einheitensystem.metric;
            var imperial = (int)Einheitensystem.inch_kip;
            Assert.Equal(1.0, EinheitenUmrechnung.Längenfaktor(si));
            Assert.Equal(1.0, EinheitenUmrechnung.KraftFaktor(si));
            Assert.Equal(1.0, EinheitenUmrechnung.MomentenFaktor(si));
            Assert.Equal(1.0, EinheitenUmrechnung.Steifigkeitsfaktor(si));

            // 25.4 is millimetres per inch. The last argument is the number of decimal places
            // xUnit compares.
            Assert.Equal(25.4, EinheitenUmrechnung.Längenfaktor(imperial), 10);
            // 4.4482216 is kN per kip; the moment factor 1.3558180 is kNm per kip·ft.
            Assert.Equal(4.4482216, EinheitenUmrechnung.KraftFaktor(imperial), 6);
            Assert.Equal(1.3558180, EinheitenUmrechnung.MomentenFaktor(imperial), 6);
            // Traced: 4.4482216 · 2.54 / 25.4 = 0.44482216, one tenth of the force factor.
            Assert.Equal(4.4482216 * 2.54 / 25.4, EinheitenUmrechnung.Steifigkeitsfaktor(imperial), 6);
            // Der Index kommt aus der Liste der Einheitensysteme des Projekts.
            Assert.Equal(imperial, new Projektdaten().Einheitensysteme.IndexOf("Imperial"));
        }

        [Fact]
        public void BemessungsgrundlageWechseltDasLandUnbekannteFälltAufDach()
        {
            var projekt = new Projektdaten();
            Assert.Equal(LandesCode.DACH, projekt.Land);
            // The design bases are indexed by LandesCode, so the US entry is picked by casting the
            // code.
            Assert.Equal(4, projekt.Bemessungsgrundlagen.Count);

            var us = projekt.Bemessungsgrundlagen[(int)LandesCode.US];
            projekt.Bemessungsgrundlage = us;
            Assert.Equal(LandesCode.US, projekt.Land);
            Assert.Equal(us, projekt.Bemessungsgrundlage);
            Assert.Equal("en-US", projekt.LandesEinstellungen.Culture.Name);

            // Text that is not in the list does not throw: the country returns to DACH, and the
            // getter returns the first list entry instead of the assigned string.
            projekt.Bemessungsgrundlage = "keine Norm";
            Assert.Equal(LandesCode.DACH, projekt.Land);
            Assert.Equal(projekt.Bemessungsgrundlagen[0], projekt.Bemessungsgrundlage);
        }
    }
}
