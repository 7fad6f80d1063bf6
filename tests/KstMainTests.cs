/*
 * Exercises KstMain, a position whose property setters clamp input and, as the assertions show,
 * recompute the connection choice, checks, end plate and quantities. The areas covered are girder
 * selection, load cases, manual and automatic connection codes, end plate design, unit and country
 * switching, order quantities, the position list, reading an old file, CAD views and copying. Each
 * test builds a position with initializers and reads properties back, so the results depend on the
 * recalculation inside the setters. KstMain.Isokorbdaten and Zeichnung.Einträge are static and
 * shared across positions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Cadida.CAD.EngineDWG.Elemente;
using Ixlavio.Calculation.Isokorb.KST.GirderData;
using Ixlavio.Calculation.Isokorb.KST.Main;
using Ixlavio.Calculation.Isokorb.KST.Main.KSTDateiEinlesen;
using Ixlavio.Calculation.Isokorb.KST.Main.KstPositionsListe;
using Ixlavio.Common.Lokalisierung;
using Xunit;

namespace Kst.Main.Tests
{
    public class KstMainTests
    {
        /// <summary>HEA 240 unter My 25 kNm und Vz 35 kN, wie im Beispiel.</summary>
        private static KstMain Vordach()
        {
            // The type is set before the name because setting a type selects that type's first
            // section, as the HEB case below shows.
            var kst = new KstMain { ItemTraegerTyp = "HEA", ItemPosNo = 4 };
            kst.ItemTraegerName = "HEA 240";
            kst.ItemLoadLf1My = 25;
            kst.ItemLoadLf1Vz = 35;
            return kst;
        }

        [Fact]
        public void TrägerAusDerListeOderFreiEingegeben()
        {
            var kst = new KstMain();
            // ItemTraegerFormToUse indexes this form list; index 1 is ][ and index 2 produces tube
            // names built from dimensions.
            Assert.Equal(new[] { "I", "][", "[]", "O" }, kst.ItemTraegerFormList);
            Assert.Equal(new[] { "IPE", "HEA", "HEB", "HEM" }, kst.ItemTraegerTypList);
            kst.ItemTraegerTyp = "HEB";
            Assert.Equal("HEB 160", kst.ItemTraegerName);
            Assert.Contains("HEB 300", kst.ItemTraegerNameList);
            kst.ItemTraegerName = "HEB 300";
            // Choosing a listed name fills height, width, flange, web and radius from the table.
            Assert.Equal((300, 300, 19, 11, 27), (kst.ItemTraegerHoehe, kst.ItemTraegerBreite, kst.ItemTraegerTflange, kst.ItemTraegerTsteg, kst.ItemTraegerR));

            kst.ItemTraegerFormToUse = 1;
            // Switching to form 1 changes the type to U, selects U 80 and sets ItemTraegerUu to
            // 10.
            Assert.Equal(("][", "U", "U 80", 10), (kst.ItemTraegerForm, kst.ItemTraegerTyp, kst.ItemTraegerName, kst.ItemTraegerUu));
            kst.ItemTraegerUu = 150;
            // 150 is above the allowed range and is clamped to 100.
            Assert.Equal(100, kst.ItemTraegerUu);

            kst.ItemTraegerFormToUse = 0;
            kst.ItemTraegerListBenutzt = false;
            kst.ItemTraegerHoehe = 2000;
            kst.ItemTraegerBreite = 10;
            kst.ItemTraegerTflange = 100;
            kst.ItemTraegerTsteg = 1;
            kst.ItemTraegerR = 99;
            // With the list off, free input is clamped: 2000 → 1500, 10 → 30, 100 → 80, 1 → 3, 99
            // → 30.
            Assert.Equal((1500, 30, 80, 3, 30), (kst.ItemTraegerHoehe, kst.ItemTraegerBreite, kst.ItemTraegerTflange, kst.ItemTraegerTsteg, kst.ItemTraegerR));

            // Ein freies Rechteckrohr bekommt seinen Namen aus den Maßen, der Steg folgt der Wand.
            kst.ItemTraegerFormToUse = 2;
            kst.ItemTraegerHoehe = 150;
            kst.ItemTraegerBreite = 100;
            kst.ItemTraegerTflange = 6;
            Assert.Equal(("150 x 100 x 6", 6), (kst.ItemTraegerName, kst.ItemTraegerTsteg));
            Assert.Equal("Z|--|Q", kst.ItemAnschlussCode);
        }

        [Fact]
        public void LastenWählenDenGünstigstenAnschlussFürBeideLastfälle()
        {
            var kst = new KstMain { ItemLoadLf1My = 20, ItemLoadLf1Vz = 50, ItemLoadLf2My = -15, ItemLoadLf2Vz = 30 };

            // The two load cases have opposite moment signs; the chosen code with two columns and
            // M16 has to satisfy both.
            Assert.Equal(("Q|-Z|-", 2, "M16"), (kst.ItemAnschlussCode, kst.ItemAnschlussSpalte, kst.ItemAnschlussM16Oder22));
            Assert.True(kst.NachweisLf1OK && kst.NachweisLf2OK);
            // Overall utilisation per load case is the largest NachweisMod over all module
            // results, as the next lines check.
            Assert.Equal((0.62, 0.5), (kst.GesamtAusnutzungLf1, kst.GesamtAusnutzungLf2));
            var reihen = kst.GetAnschlussErgLf1Liste();
            // The first entry of each row names its module type, and every row holds two entries,
            // matching the two columns.
            Assert.Equal(new[] { "Q", "Z" }, reihen.Select(p => p[0].ModType));
            Assert.All(reihen, p => Assert.Equal(2, p.Count));
            Assert.Equal(kst.GesamtAusnutzungLf1, reihen.SelectMany(p => p).Max(p => p.NachweisMod));
            Assert.Equal(kst.GetAnschlussErgLf2Liste().SelectMany(p => p).Max(p => p.NachweisMod), kst.GesamtAusnutzungLf2);
            // KstModulParameter lists the same modules in the same order as the Lf1 results.
            Assert.Equal(reihen.SelectMany(p => p).Select(p => p.ModId), kst.KstModulParameter().SelectMany(p => p).Select(p => p.ModId));
            // Oben Druck, unten Zug aus My = 20 kNm, der Hebelarm geht über Flansch und Modul.
            Assert.True(kst.AnschlussErgLf1[2, 0].Mod_Gew_N_Ed_li < 0 && kst.AnschlussErgLf1[9, 0].Mod_Gew_N_Ed_li > 0);
            Assert.Equal(new[] { "HinweisAussteifung", "HinweisMomentenAnschluss" }, kst.AusdruckHinweise);
            Assert.False(kst.HinweisNurQuerkraft);
        }

        [Fact]
        public void WennKeinAnschlussReichtBleibtDerErsteCodeUndDieHinweiseZeigenDasVersagen()
        {
            var kst = new KstMain { ItemLoadLf1My = 500, ItemLoadLf1Vz = 900 };

            // When no code passes, the first code in the list is kept with one column and M16. The
            // failure shows in NachweisLf1OK and the hints, not as an exception.
            Assert.Equal((kst.ItemAnschlussCodeList[0], 1, "M16"), (kst.ItemAnschlussCode, kst.ItemAnschlussSpalte, kst.ItemAnschlussM16Oder22));
            Assert.False(kst.NachweisLf1OK);
            Assert.True(kst.NachweisLf2OK);
            Assert.Equal(new[] { "HinweisLf1Versagt", "HinweisStirnplatte" }, kst.AusdruckHinweise);
            // A failed position reports no module counts and an empty module string.
            Assert.Equal((0, 0, ""), (kst.AnzahlZ16Module, kst.AnzahlQ16Module, kst.StrAnzahlModule));

            // A shear force of 300 kN alone fails and sets HinweisNurQuerkraft.
            var querkraft = new KstMain { ItemLoadLf1Vz = 300 };
            Assert.False(querkraft.NachweisOk);
            Assert.True(querkraft.HinweisNurQuerkraft);
        }

        [Fact]
        public void ManuellerCodeOhneAngebotSchaltetAufAutomatik()
        {
            var kst = new KstMain { ItemAnschlussAuto = "Manuell" };
            // With no load, manual mode starts from the code -|-Z-|-.
            Assert.Equal("-|-Z-|-", kst.ItemAnschlussCode);

            kst.ItemLoadLf1My = 10;
            // Once a moment is applied and that manual code no longer works, the position switches
            // back to Automatik and picks -|ZQ|-.
            Assert.Equal("Automatik", kst.ItemAnschlussAuto);
            Assert.Equal("-|ZQ|-", kst.ItemAnschlussCode);
            Assert.True(kst.NachweisOk);
        }

        [Fact]
        public void ManuelleAbständeWerdenNachDenRegelnBegrenzt()
        {
            var kst = new KstMain { ItemTraegerName = "IPE 400", ItemLoadLf1My = 30 };
            Assert.Equal("-|ZQ|-", kst.ItemAnschlussCode);
            // Bin2 folgt der Regel für Bin2: bei -|ZQ|- gibt es kein zweites inneres Modul.
            kst.ItemAnschlussBin2 = 5;
            Assert.Equal(0, kst.ItemAnschlussBin2);
            kst.ItemAnschlussAuto = "Manuell";
            kst.ItemAnschlussCode = "Q|-QQ|Q";
            // Setting the manual code Q|-QQ|Q fills the three distances with 50, 80 and 35.
            Assert.Equal((50, 80, 35), (kst.ItemAnschlussBin1, kst.ItemAnschlussBin2, kst.ItemAnschlussBout1));
            Assert.True(kst.NachweisOk);

            kst.ItemAnschlussBin1 = 10;
            // Bin1 is clamped to 47 at the low end and 275 at the high end, and the too-long value
            // makes the check fail.
            Assert.Equal(47, kst.ItemAnschlussBin1);
            kst.ItemAnschlussBin1 = 1000;
            Assert.Equal(275, kst.ItemAnschlussBin1);
            Assert.False(kst.NachweisOk);
            // Bin2 ist bei diesem Code eine Q-Modulhöhe, unabhängig von der Eingabe.
            kst.ItemAnschlussBin2 = 5;
            Assert.Equal(80, kst.ItemAnschlussBin2);
            kst.ItemAnschlussBout1 = 1;
            // The upper limit of Bin1 follows Bout1: Bout1 going from 35 to 34 lowers Bin1 from
            // 275 to 274, so one setter rechecks the other distance.
            Assert.Equal((34, 274), (kst.ItemAnschlussBout1, kst.ItemAnschlussBin1));

            kst.ItemAnschlussCode = "-|ZQ|-";
            kst.ItemAnschlussSpalte = 2;
            kst.ItemAnschlussM16Oder22 = "M22";
            // Switching to M22 with two columns resets Bin1 to 40 and A1 to 180.
            Assert.Equal((40, 180), (kst.ItemAnschlussBin1, kst.ItemAnschlussA1));
            kst.ItemAnschlussA1 = 900;
            Assert.Equal(230, kst.ItemAnschlussA1);
            // Mod_Y 115 equals the clamped A1 of 230 halved.
            Assert.Equal(115, kst.AnschlussErgLf1[3, 0].Mod_Y);
            // Two columns of Z and Q give two M22 modules of each kind.
            Assert.Equal((2, 2), (kst.AnzahlZ22Module, kst.AnzahlQ22Module));

            // Zwei Spalten an ][ U 200: Stege 2 · 8.5 und Abstand 10 passen in a1 − 150 = 30.
            var u = new KstMain { ItemTraegerFormToUse = 1, ItemLoadLf1My = 10 };
            u.ItemTraegerName = "U 200";
            u.ItemAnschlussAuto = "Manuell";
            u.ItemAnschlussCode = "-|ZQ|-";
            u.ItemAnschlussSpalte = 2;
            // All three manual settings survive the later setters.
            Assert.Equal(("Manuell", "-|ZQ|-", 2), (u.ItemAnschlussAuto, u.ItemAnschlussCode, u.ItemAnschlussSpalte));
        }

        [Fact]
        public void StirnplatteWirdBemessenUndManuellInDenGrenzenGehalten()
        {
            var kst = Vordach();
            Assert.Equal(new[] { "S235", "S275", "S355", "S450" }, kst.ItemPlMatIdList);
            // Automatic design of the Vordach position gives a 350 × 240 × 17 plate in S355.
            Assert.Equal((350, 240, 17, "S355"), (kst.ItemStPlHoehe, kst.ItemStPlBreite, kst.ItemStPlDicke, kst.ItemPlMatId));
            Assert.True(kst.ItemStPlNachweisSTPLOK);
            Assert.True(kst.ItemStPlMEd <= kst.ItemStPlMRd && kst.ItemStPlMEd > 0);

            kst.ItemAnschlussAuto = "Manuell";
            kst.ItemStPlDicke = 300;
            // In manual mode the thickness is clamped at 40.
            Assert.Equal(40, kst.ItemStPlDicke);
            kst.ItemPlMatId = "S235";
            // The material setter also changes the thickness: S235 brings it to 20.
            Assert.Equal(("S235", 20), (kst.ItemPlMatId, kst.ItemStPlDicke));
            kst.ItemStPlHoehe = 5000;
            kst.ItemStPlBreite = 10;
            // Height is clamped at 1500, and width is raised to 180.
            Assert.Equal((1500, 180), (kst.ItemStPlHoehe, kst.ItemStPlBreite));
            kst.ItemStPlHt = 451;
            kst.ItemPlHb = 451;
            // ItemStPlHt and ItemPlHb both clamp at 450.
            Assert.Equal((450, 450), (kst.ItemStPlHt, kst.ItemPlHb));
            Assert.True(kst.ItemStPlNachweisSTPLOK);
        }

        [Fact]
        public void ImperialeEinheitenZeigenUndNehmenInchKipUndKipFt()
        {
            var kst = new KstMain { ItemLoadLf1My = 20, ItemLoadLf1Vz = 50 };
            kst.ProjectEinheit = "Imperial";
            // Displayed values are converted and rounded to two places: 200 / 25.4 = 7.87, 20 /
            // 1.355818 = 14.75, 50 / 4.4482216 = 11.24.
            Assert.Equal((7.87, 14.75, 11.24), (kst.ItemTraegerHoehe, kst.ItemLoadLf1My, kst.ItemLoadLf1Vz));
            // A module width of 180 shows as 180 / 25.4 = 7.09.
            Assert.Equal(7.09, kst.ModulBreite);

            kst.ItemLoadLf1Vz = 10;
            kst.ProjectEinheit = "Si";
            // The value typed in imperial is stored in SI, so 10 becomes 10 · 4.4482216 = 44.48 kN
            // after switching back to Si.
            Assert.Equal((200, 20, 44.48), (kst.ItemTraegerHoehe, kst.ItemLoadLf1My, kst.ItemLoadLf1Vz));
        }

        [Fact]
        public void LandwechselLädtProdukteReihenUndEinstellungen()
        {
            var kst = new KstMain();
            // ProjektortListe is indexed by LandesCode.
            kst.Projektort = kst.ProjektortListe[(int)LandesCode.US];

            Assert.Equal("US EC3/AbZ Z-14.4-518/Reviewed under ANSI/AISC 360-16", kst.ProjectNorm);
            // The static product data are reloaded for the new country, and every position sees
            // them.
            Assert.All(KstMain.Isokorbdaten, p => Assert.Equal(LandesCode.US, p.Land));
            Assert.Equal(("W", "W 10x22"), (kst.ItemTraegerTyp, kst.ItemTraegerName));
            Assert.Equal(("en-US", "kst-us@example.com"), (kst.Kultur, kst.Email));
            Assert.All(new[] { kst.UrlGarmelix, kst.PdfZulassung, kst.UrlTi }, p => Assert.Contains("/us/", p));
            // StplStatus is false for US, and the end plate hint appears; for UK it is true.
            Assert.False(kst.StplStatus);
            Assert.Contains("HinweisStirnplatte", kst.AusdruckHinweise);

            // Picking a norm switches the country the same way picking a location does.
            kst.ProjectNorm = kst.ProjectNormList[(int)LandesCode.UK];
            Assert.Equal(new[] { "UB", "UC" }, kst.ItemTraegerTypList);
            Assert.Equal("en-GB", kst.Kultur);
            Assert.True(kst.StplStatus);
            // Setting the location back to the first entry matters because Isokorbdaten is static
            // and would carry US data into other tests.
            kst.Projektort = kst.ProjektortListe[0];
        }

        [Fact]
        public void BestellangabenZählenModuleUndDämmzwischenstücke()
        {
            var kst = Vordach();
            Assert.Equal("Q|--|Z", kst.ItemAnschlussCode);
            Assert.Equal((1, 1, 0, 0), (kst.AnzahlZ16Module, kst.AnzahlQ16Module, kst.AnzahlZ22Module, kst.AnzahlQ22Module));
            // Von der Q-Modulkante oben bis zur Z-Modulkante unten: 230 + 2 · 25 − 40 − 30 = 210 mm = 7 · 30 mm.
            Assert.Equal((0, 7), (kst.Anzahl20erDZST, kst.Anzahl30erDZST));
            Assert.Equal("1 x KST Z16 (KZ16) | 1 x KST Q16 (KQ16)", kst.StrAnzahlModule);
            Assert.Equal(("KST Z16 Modul", "KST Q16 Modul"), (kst.BestellbezeichnungSn, kst.BestellbezeichnungSv));
            Assert.Equal(("60 | 80", 180, 80, 100), (kst.StrModulhöhe, kst.ModulBreite, kst.ModulTiefe, kst.GSAbstand));
        }

        [Fact]
        public void PositionslisteSummiertDieTeileMalDerStückzahl()
        {
            var querkraft = new KstMain { ItemLoadLf1Vz = 30, ItemPosNo = 2 };
            // getProduktSummen multiplies each position's parts by ItemPosNo. Vordach (4 pieces, 1
            // Z, 1 Q, 7 spacers) plus the shear position (2 pieces, 1 Q) give Z 4, Q 4 + 2 = 6 and
            // spacers 4 · 7 = 28.
            var summen = new Positionsliste().getProduktSummen(new[] { Vordach(), querkraft }.ToList());

            // Module entries have an empty key, and spacer entries have an empty Bezeichnung.
            Assert.Equal(new[] { ("", "KST Z16 Modul", 4), ("", "KST Q16 Modul", 6), ("Dzwst30mm", "", 28) },
                summen.Select(p => (p.Key, p.Bezeichnung, p.Anzahl)));
        }

        [Fact]
        public void AlteDateiWirdInPositionenEingelesen()
        {
            var kultur = CultureInfo.CurrentCulture;
            // The reader must leave the current culture as it found it; the previous culture is
            // restored afterwards so other tests are unaffected.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var positionen = DateiEinlesen.HoleKstMainObjekteausAlterDatei(Path.Combine(AppContext.BaseDirectory, "Daten", "Beispiel.KST3"));
            Assert.Equal("de-DE", CultureInfo.CurrentCulture.Name);
            CultureInfo.CurrentCulture = kultur;

            Assert.Equal(3, positionen.Count);
            var eins = positionen[0];
            Assert.Equal(("Pos 1", "Vordach", 3, "HEA 300"), (eins.ItemPosName, eins.ItemPosBem, eins.ItemPosNo, eins.ItemTraegerName));
            Assert.Equal((-30.5, 40), (eins.ItemLoadLf1My, eins.ItemLoadLf1Vz));
            // bin 40 ab Flansch-Innenkante plus Flansch 14, auf ganze mm aufgerundet.
            Assert.Equal(("Manuell", "-|ZQ|-", "M22", 54), (eins.ItemAnschlussAuto, eins.ItemAnschlussCode, eins.ItemAnschlussM16Oder22, eins.ItemAnschlussBin1));
            Assert.True(eins.NachweisOk);
            Assert.Equal((1, 1, 25), (eins.AnzahlZ22Module, eins.AnzahlQ22Module, eins.ItemStPlDicke));
            // Der alte Typ -|Z|Z|- ist der zentrische Doppel-Z-Anschluss.
            var zwei = positionen[1];
            // Nx and the end plate thickness are taken from the file.
            Assert.Equal(("-|-ZZ-|-", 20, 15), (zwei.ItemAnschlussCode, zwei.ItemLoadLf1Nx, zwei.ItemStPlDicke));
            Assert.True(zwei.NachweisOk);
            Assert.Equal(2, zwei.AnzahlZ16Module);
            // Kennung 0 ist die automatische Anschlusswahl.
            Assert.Equal("Automatik", positionen[2].ItemAnschlussAuto);

            // Beispiel.xml yields null rather than an exception.
            Assert.Null(DateiEinlesen.HoleKstMainObjekteausAlterDatei("Beispiel.xml"));
        }

        [Fact]
        public void AnsichtenZeichnenWasDiePositionHält()
        {
            var kst = Vordach();
            // Each drawing call appends to the static Zeichnung.Einträge, and the helper returns
            // the newest entry.
            Eintrag Zeichne(Action zeichnen)
            {
                zeichnen();
                return Zeichnung.Einträge.Last();
            }

            var front = Zeichne(() => kst.ZeichneCAD("Anschluss", Ansicht.Frontansicht));
            // The front view arrives as one block entry that holds its parts.
            Assert.Equal("Block", front.Art);
            // Platte und Trägerumriss, vier Löcher der zwei Module, Maße, Modulnummern.
            Assert.Contains(front.Inhalt, p => p.Art == "Polylinie" && p.Punkte.Max(q => q.X) == 120 && p.Punkte.Max(q => q.Y) == 115 + kst.ItemStPlHt);
            Assert.Equal(4, front.Inhalt.Count(p => p.Art == "Kreis"));
            Assert.Contains(front.Inhalt, p => p.Art == "Bemaßung" && p.Text == "25");
            Assert.Equal(new[] { "1/1", "2/1" }, front.Inhalt.Where(p => p.Art == "Text").Select(p => p.Text));
            // Only one entry exists at this point, so the first view added a single block.
            Assert.Single(Zeichnung.Einträge);

            foreach (var ansicht in new[] { Ansicht.Seitenansicht, Ansicht.Draufsicht })
                Assert.Contains(Zeichne(() => kst.ZeichneCAD("Anschluss", ansicht)).Inhalt, p => p.Art == "Linie");
            // Der Ausdruck ist die Frontansicht ohne Maße.
            var ausdruck = Zeichne(() => kst.ZeichneCAD("Ausdruck")).Inhalt;
            Assert.Equal(2, ausdruck.Count(p => p.Art == "Polylinie"));
            Assert.DoesNotContain(ausdruck, p => p.Art == "Bemaßung");

            kst.ZeichneCAD("Einwirkungen");
            // Einwirkungen writes the Vz 35 and My 25 texts as separate top-level entries.
            Assert.Equal(new[] { "35", "25" }, Zeichnung.Einträge.Where(p => p.Art == "Text").Select(p => p.Text));
            var anzahl = Zeichnung.Einträge.Count;
            // Passing 0 as the view adds no entry.
            kst.ZeichneCAD("Anschluss", 0);
            Assert.Equal(anzahl, Zeichnung.Einträge.Count);
        }

        [Fact]
        public void KopieIstEineUnabhängigePositionMitDenselbenWerten()
        {
            var original = Vordach();
            // The constructor taking a KstMain produces a copy with the same inputs and results.
            var kopie = new KstMain(original);

            Assert.Equal(original.ItemTraegerName, kopie.ItemTraegerName);
            Assert.Equal(original.ItemTraegerTypList, kopie.ItemTraegerTypList);
            Assert.Equal((25, 35), (kopie.ItemLoadLf1My, kopie.ItemLoadLf1Vz));
            Assert.Equal((original.ItemAnschlussCode, original.GesamtAusnutzungLf1, original.StrAnzahlModule), (kopie.ItemAnschlussCode, kopie.GesamtAusnutzungLf1, kopie.StrAnzahlModule));

            kopie.ItemLoadLf1Vz = 80;
            // Changing the copy leaves the original's load and code untouched, while the copy
            // recomputes its own utilisation.
            Assert.Equal(35, original.ItemLoadLf1Vz);
            Assert.Equal("Q|--|Z", original.ItemAnschlussCode);
            Assert.NotEqual(original.GesamtAusnutzungLf1, kopie.GesamtAusnutzungLf1);

            // Die Kopie behält das Land ihrer Profilreihen.
            var us = new KstMain();
            us.Projektort = us.ProjektortListe[(int)LandesCode.US];
            var usKopie = new KstMain(us) { ItemTraegerFormToUse = 2 };
            // The copy keeps the US profile series, so form 2 offers only HSS.
            Assert.Equal(new[] { "HSS" }, usKopie.ItemTraegerTypList);
        }

        [Fact]
        public void LastenWerdenBegrenztUndMzGiltNurMitMy()
        {
            var kst = new KstMain { ItemLoadLf1Nx = 20000, ItemLoadLf1Mz = 5 };
            // Nx is clamped at 10000, and Mz is forced to 0 while My is 0.
            Assert.Equal((10000, 0), (kst.ItemLoadLf1Nx, kst.ItemLoadLf1Mz));

            kst.ItemLoadLf1My = 10;
            kst.ItemLoadLf1Mz = 5;
            Assert.Equal(5, kst.ItemLoadLf1Mz);
            kst.ItemLoadLf1My = 0;
            // Setting My back to 0 also clears an Mz that was already accepted.
            Assert.Equal(0, kst.ItemLoadLf1Mz);

            // Das konstruktive Moment folgt dem Betrag der Querkraft.
            kst.ItemLoadLf1Vz = -50;
            Assert.Equal(7.5, kst.KonstrMomentLf1, 6);
        }
    }
}
