/*
 * Exercises KstMain end to end. It covers a fresh position's defaults and automatic choice, how
 * the offered connection codes narrow with the loads, and how a manual code fills the 13-row by
 * 4-column module grid with positions and forces. It also covers the two Q-module checks and value
 * equality of Modulmaße.
 */
using System.Linq;
using Ixlavio.Calculation.Isokorb.KST.AnschlussDaten;
using Ixlavio.Calculation.Isokorb.KST.Main;
using Ixlavio.Calculation.Isokorb.KST.Main.KstBemessung;
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using Ixlavio.Common.Lokalisierung;
using Xunit;

// KstMain, its product data and the CAD stand-in are shared static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kst.Main.Tests
{
    public class AnschlussTests
    {
        [Fact]
        public void NeuePositionLädtProduktdatenUndAnschlussliste()
        {
            var kst = new KstMain();

            Assert.Equal(LandesCode.DACH, kst.KstProjekt.Land);
            Assert.Equal("Si", kst.ProjectEinheit);
            Assert.Equal(("I", "IPE", "IPE 200"), (kst.ItemTraegerForm, kst.ItemTraegerTyp, kst.ItemTraegerName));
            Assert.Equal("Automatik", kst.ItemAnschlussAuto);
            // Isokorbdaten is static; after this fresh position it must hold only DACH rows.
            Assert.Equal(4, KstMain.Isokorbdaten.Count);
            Assert.All(KstMain.Isokorbdaten, p => Assert.Equal(LandesCode.DACH, p.Land));
            Assert.Equal(new[] { "M16", "M22" }, kst.ItemAnschlussM16Oder22List);
            // Ohne Lasten passen alle Codes, die ein IPE 200 aufnimmt; der günstigste ist ein Z-Modul.
            Assert.Equal(34, kst.ItemAnschlussCodeList.Count);
            Assert.DoesNotContain("-|-QQQ-|-", kst.ItemAnschlussCodeList);
            Assert.Equal("-|-Z-|-", kst.ItemAnschlussCode);
            Assert.True(kst.NachweisOk);
            // AnschlussErgLf1 is indexed [row, column]. Row 6 is the middle of rows 0 to 12, where
            // the inner Z of -|-Z-|- sits.
            Assert.Equal("Z", kst.AnschlussErgLf1[6, 0].ModType);
            Assert.Equal(1, kst.AnzahlZ16Module);
            Assert.Equal((210, 180, 8), (kst.ItemStPlHoehe, kst.ItemStPlBreite, kst.ItemStPlDicke));
        }

        [Fact]
        public void AnschlusslisteFolgtDenEinwirkungen()
        {
            var kst = new KstMain { ItemLoadLf1My = 20, ItemLoadLf1Vz = 50 };
            Assert.NotEmpty(kst.ItemAnschlussCodeList);
            // With both My and Vz present, no offered type may have My0 or Qz0 set.
            Assert.All(kst.ItemAnschlussCodeList.Select(AnschlussTyp.GetAnschlussDaten), p => Assert.False(p.My0 || p.Qz0));

            var querkraft = new KstMain { ItemLoadLf1Vz = 30 };
            // Shear alone leaves only the Q codes, and the first of them is the one chosen.
            Assert.Equal(new[] { "-|-Q-|-", "-|-QQ-|-" }, querkraft.ItemAnschlussCodeList);
            Assert.Equal("-|-Q-|-", querkraft.ItemAnschlussCode);
        }

        [Fact]
        public void ManuellerAnschlussBelegtDieReihenUndSpaltenDesCodes()
        {
            var kst = new KstMain { ItemLoadLf1My = 10, ItemLoadLf1Vz = 20 };
            // Manual mode is set first; the asserts below check that the code and column count are
            // then used as given.
            kst.ItemAnschlussAuto = "Manuell";
            kst.ItemAnschlussCode = "Z|--|Q";
            kst.ItemAnschlussSpalte = 2;

            var module = kst.AnschlussErgLf1;
            for (var reihe = 0; reihe < 13; reihe++)
                for (var spalte = 0; spalte < 4; spalte++)
                {
                    // Read top to bottom, Z|--|Q puts Z in outer top row 2 and Q in outer bottom
                    // row 10. With two columns only columns 0 and 1 are filled, and every other
                    // cell stays null.
                    var typ = reihe == 2 ? "Z" : reihe == 10 ? "Q" : null;
                    Assert.Equal(spalte < 2 ? typ : null, module[reihe, spalte]?.ModType);
                }
            // Außen oben und unten (bout1 25 am IPE 200), die Spalten im Abstand a1 = 180.
            Assert.Equal((-125, 90), (module[2, 0].Mod_Z, module[2, 0].Mod_Y));
            // Mirror of the Z at row 2, with signs flipped: z = 200/2 + 25 = 125 and y = 180/2 =
            // 90.
            Assert.Equal((125, -90), (module[10, 1].Mod_Z, module[10, 1].Mod_Y));
            // The third argument is the precision in decimal places; 10 is Vz 20 over the two Q
            // modules.
            Assert.Equal(10, module[10, 0].Mod_Gew_N_Ed_li, 6);
            Assert.Equal(10, module[10, 0].Mod_V_Ed, 6);
            Assert.True(kst.NachweisOk);
            Assert.Equal((2, 2, 0, 0), (kst.AnzahlZ16Module, kst.AnzahlQ16Module, kst.AnzahlZ22Module, kst.AnzahlQ22Module));

            // Vy und Vz mit entgegengesetztem Vorzeichen: die z-Kraft behält das Vorzeichen von Vz.
            var schub = new KstMain { ItemLoadLf1My = 20, ItemLoadLf1Vz = 50, ItemLoadLf1Vy = -10 };
            // Both shear components are halved at row 3: 50/2 = 25 and -10/2 = -5.
            Assert.Equal(("-|QZ|-", 25, -5), (schub.ItemAnschlussCode, schub.AnschlussErgLf1[3, 0].Mod_V_z_Ed, schub.AnschlussErgLf1[3, 0].Mod_V_y_Ed));
        }

        [Fact]
        public void QModulNachweisePrüfenBeideStäbe()
        {
            // Discarded position: constructing it fills the static Isokorbdaten that KstQModul
            // reads.
            _ = new KstMain();
            KstModulData QModul(string appAnlage, double li, double re, double vz)
            {
                var modul = new KstQModul(16, appAnlage, KstMain.Isokorbdaten) { Mod_Gew_N_Ed_li = li, Mod_Gew_N_Ed_re = re, Mod_V_z_Ed = vz };
                modul.Mod_V_Rd = modul.Mod_C_V_Rd;
                return modul;
            }

            // Ein Stab auf Zug, einer auf Druck: vz zählt gegen V_Rd 35.
            var gemischt = QModul("10", 10, -10, 50);
            // Q1 check, chosen by appendix 10; both the shear flag and the overall flag must come
            // out false.
            new NachweisKstQ1Modul(gemischt).MachNachweisQ1();
            Assert.False(gemischt.NachweisMod_vRd_OK || gemischt.NachweisMod_OK);
            // Links ohne Kraft, rechts über N_Rd 50: der Grenzabschnitt versagt.
            var rechtsQ = QModul("1", 0, 80, 0);
            new NachweisKstQModul(rechtsQ).MachNachweisQ(0, 0, new[] { 200.0 }, 4);
            // NachweisGS 1.6 is 80 / N_Rd 50.
            Assert.Equal((1.6, false), (rechtsQ.NachweisGS, rechtsQ.NachweisGS_OK));
        }

        [Fact]
        public void ModulmaßeUnterscheidenSichInDerStützplattenbreite()
        {
            var schmal = new Modulmaße(180, 80, 150, 100, 60, 40, 60, 80, 60, 80);
            Assert.True(schmal.Equals(new Modulmaße(180, 80, 150, 100, 60, 40, 60, 80, 60, 80)));
            // Only the third argument differs, 150 against 160, and that alone breaks Equals.
            Assert.False(schmal.Equals(new Modulmaße(180, 80, 160, 100, 60, 40, 60, 80, 60, 80)));
        }
    }
}
