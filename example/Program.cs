/*
 * Sets up one KstMain design position (beam type and name, moments and shear forces for two load
 * cases) and prints the values the position derives from them: beam size, chosen connection,
 * module counts, utilisations, end plate and order texts. It then draws the front view into the
 * in-memory drawing and counts that view's entities by kind.
 */
using System;
using System.Globalization;
using System.Linq;
using Cadida.CAD.EngineDWG.Elemente;
using Ixlavio.Calculation.Isokorb.KST.GirderData;
using Ixlavio.Calculation.Isokorb.KST.Main;

// One design position: an HEA 240 beam under two load cases, connection chosen automatically.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var position = new KstMain { ItemPosName = "Canopy beam", ItemPosNo = 4 };
position.ItemTraegerTyp = "HEA";
position.ItemTraegerName = "HEA 240";
position.ItemLoadLf1My = 25;
position.ItemLoadLf1Vz = 35;
position.ItemLoadLf2My = -10;
position.ItemLoadLf2Vz = 15;

Console.WriteLine($"Beam:        {position.ItemTraegerName} ({position.ItemTraegerHoehe} x {position.ItemTraegerBreite} mm)");
Console.WriteLine($"Connection:  {position.ItemAnschlussCode}, {position.ItemAnschlussSpalte} column(s), {position.ItemAnschlussM16Oder22}");
Console.WriteLine($"Modules:     Z16 {position.AnzahlZ16Module}, Z22 {position.AnzahlZ22Module}, Q16 {position.AnzahlQ16Module}, Q22 {position.AnzahlQ22Module}; spacers 20 mm {position.Anzahl20erDZST}, 30 mm {position.Anzahl30erDZST}");
Console.WriteLine($"Utilisation: LC1 {position.GesamtAusnutzungLf1} ({(position.NachweisLf1OK ? "ok" : "fails")}), LC2 {position.GesamtAusnutzungLf2} ({(position.NachweisLf2OK ? "ok" : "fails")})");
Console.WriteLine($"End plate:   {position.ItemStPlHoehe} x {position.ItemStPlBreite} x {position.ItemStPlDicke} mm {position.ItemPlMatId}, MEd {position.ItemStPlMEd} / MRd {position.ItemStPlMRd} kNm ({(position.ItemStPlNachweisSTPLOK ? "ok" : "fails")})");
Console.WriteLine($"Order:       {position.StrAnzahlModule}; {position.BestellbezeichnungSn} | {position.BestellbezeichnungSv}");

position.ZeichneCAD("Anschluss", Ansicht.Frontansicht);
// Relies on ZeichneCAD inserting the view last, as a block. Here only block entries carry an
// Inhalt list; other kinds leave it null, and the count below would then throw.
var ansicht = Zeichnung.Einträge.Last();
Console.WriteLine($"Front view:  {ansicht.Inhalt.Count} entities (" + string.Join(", ", ansicht.Inhalt.GroupBy(p => p.Art).Select(p => $"{p.Count()} {p.Key}")) + ")");
