/*
 * Turns one item's connection code and dimensions into a list of five-integer rows, one row for
 * each element the code places in each column. GetModPosArr first derives the lateral offsets of
 * the columns from Spalten and the A1/A2 spacings. It then loops over those columns and, for each
 * one, switches on ItemAnschlussCode to append rows whose vertical offset comes from
 * ItemTraegerHoehe, ItemTraegerTflange, ItemAnschlussBin1, ItemAnschlussBout1 or the fixed 60 and
 * 80 allowances. The class keeps no state between calls, and an unrecognised code makes the result
 * a single row of -1 values.
 */
using System;
using System.Collections.Generic;

using Ixlavio.Calculation.Isokorb.KST.Main.Position;


namespace Ixlavio.Calculation.Isokorb.KST.Main.Calc
{
	/// <summary>
	/// Stateless helper: GetModPosArr reads only its argument and builds a fresh list on every
	/// call, so one instance can be reused for any number of items.
	/// </summary>
	class ModulPos
	{
		/// <summary>
		/// Returns rows of the form {first value 2..10, column index, y offset, vertical offset,
		/// flag}, grouped by column and, within a column, in the left-to-right order of the letters
		/// in the code. The row count is columns times the letters the code places, e.g. "Z|ZQ|Q"
		/// with Spalten 3 gives 3 × 4 = 12 rows.
		/// </summary>
		public List<int[]> GetModPosArr(ItemData modPos2Item)
		{
			// The four dimensions are read once into locals; every vertical offset below is built
			// from them plus the two fixed allowances.
			double itemTraegerHoehe = modPos2Item.ItemTraegerHoehe;
			double itemTraegerTflange = modPos2Item.ItemTraegerTflange;
			double itemAnschlussBin1 = modPos2Item.ItemAnschlussBin1;
			double itemAnschlussBout1 = modPos2Item.ItemAnschlussBout1;

			// Half of each allowance is used as the symmetric offset of the outer rows in the
			// plate codes: 60/2 = 30 for Z codes and 80/2 = 40 for Q codes; the full 80 also
			// shifts rows 4 and 8 away from rows 3 and 9.
			double dicht_X = 60.0;    // Dicht_X: Zusatzlänge Zuggurt mit Faser
			double dicht_Q = 80.0;    // Dicht_Q: Zusatzlänge Zuggurt mit Fuge

			// ------------------------------------
			// y-Abstände
			// ------------------------------------
			double[] yDistances = { 0 };
						
			// Spalten values other than 2, 3 or 4 keep the default {0}, so the loop below runs
			// once with a centred column at y = 0.
			if(modPos2Item.Spalten == 2)
			{
				// Two columns sit symmetrically at ±A1, e.g. A1 = 100 gives {-100, 100}.
				yDistances = new double[] { -modPos2Item.ItemAnschlussA1, modPos2Item.ItemAnschlussA1};
			}
			if(modPos2Item.Spalten == 3)
			{
				// Three columns add a centre column at 0 between the two ±A1 columns, e.g. A1 =
				// 100 gives {-100, 0, 100}.
				yDistances = new double[] {-modPos2Item.ItemAnschlussA1, 0, modPos2Item.ItemAnschlussA1};
			}
			if(modPos2Item.Spalten == 4)
			{
				// Four columns are listed outside-in from the negative side, so column index 0 is
				// at -A2 and index 3 at +A2, e.g. A1 = 50 and A2 = 150 give {-150, -50, 50, 150}.
				yDistances = new double[] {-modPos2Item.ItemAnschlussA2, -modPos2Item.ItemAnschlussA1, modPos2Item.ItemAnschlussA1, modPos2Item.ItemAnschlussA2};
			}			

			// Each row gets its own new array before it is added, so the list never holds two
			// references to the same array.
			int[] tmpModPos2Arr;  
			List<int[]> modPosList = new List<int[]>(); 

			// The loop index i becomes the column index stored in each row, while yDistances[i] is
			// cast with (Int32), which truncates toward zero: 62.5 becomes 62 and -62.5 becomes
			// -62.
			for (int i = 0; i < yDistances.GetLength(0); i++)
            {
				// The letter in each position of the code decides the last value of its row: 0
				// where the letter is Z and 1 where it is Q, checked for every case below.
				switch (modPos2Item.ItemAnschlussCode)
				{
					// --------------------
					// Platten
					// --------------------
					case "-|-Z-|-":
						  // A single Z between the bars gives one row with first value 6, centred
						  // at vertical offset 0.
						  tmpModPos2Arr = new int[] {6, i, (Int32)yDistances[i], 0, 0 };
						  modPosList.Add(tmpModPos2Arr);
						  break;
					
					case "-|-ZZ-|-":
						// Two letters place rows 5 and 7 at -30 and +30, from (Int32)(60 / 2.0)
						// with the minus applied after the cast.
						tmpModPos2Arr = new int[] { 5, i, (Int32)yDistances[i], 0-(Int32)(dicht_X/2.0), 0 };
						modPosList.Add(tmpModPos2Arr);

						tmpModPos2Arr = new int[] { 7, i, (Int32)yDistances[i], (Int32)(dicht_X / 2.0), 0};
						modPosList.Add(tmpModPos2Arr);
						break;

					case "-|-ZZZ-|-":
						// Three letters combine the two outer rows at ±30 with row 6 at 0, giving
						// three rows per column in the order 5, 6, 7.
						tmpModPos2Arr = new int[] { 5, i, (Int32)yDistances[i], 0 - (Int32)(dicht_X / 2.0), 0};
						modPosList.Add(tmpModPos2Arr);

						tmpModPos2Arr = new int[] { 6, i, (Int32)yDistances[i], 0, 0};
						modPosList.Add(tmpModPos2Arr);

						tmpModPos2Arr = new int[] { 7, i, (Int32)yDistances[i], (Int32)(dicht_X/2.0), 0};
						modPosList.Add(tmpModPos2Arr);								
						break;

					case "-|-Q-|-":
						  // Same layout as the Z plate codes, but the flag is 1 and the Q
						  // allowance is used when spacing is needed.
						  tmpModPos2Arr = new int[] {6, i, (Int32)yDistances[i], 0, 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;
					
					case "-|-QQ-|-":
						// With the Q allowance the outer rows sit at -40 and +40 (80 / 2).
						tmpModPos2Arr = new int[] { 5, i, (Int32)yDistances[i], 0-(Int32)(dicht_Q/2.0), 1 };
						modPosList.Add(tmpModPos2Arr);

						tmpModPos2Arr = new int[] { 7, i, (Int32)yDistances[i], (Int32)(dicht_Q / 2.0), 1};
						modPosList.Add(tmpModPos2Arr);
						break;

					case "-|-QQQ-|-":
						tmpModPos2Arr = new int[] { 5, i, (Int32)yDistances[i], 0 - (Int32)(dicht_Q / 2.0), 1};
						modPosList.Add(tmpModPos2Arr);

						tmpModPos2Arr = new int[] { 6, i, (Int32)yDistances[i], 0, 1};
						modPosList.Add(tmpModPos2Arr);

						tmpModPos2Arr = new int[] { 7, i, (Int32)yDistances[i], (Int32)(dicht_Q/2.0), 1};
						modPosList.Add(tmpModPos2Arr);								
						break;

					// --------------------
					// Träger
					// --------------------
					case "-|ZQ|-":
						  // Row 3 sits at half of ItemTraegerHoehe minus ItemTraegerTflange and
						  // ItemAnschlussBin1. Example: 300 / 2 - 15 - 40 = 95.
						  tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 0 };
						  modPosList.Add(tmpModPos2Arr);

						  // Row 9 mirrors row 3 about zero: with the same numbers, -150 + 15 + 40
						  // = -95. Because each side is truncated separately, a fractional result
						  // such as 95.5 becomes 95 and -95.5 becomes -95, so the pair stays
						  // symmetric.
						  tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "-|QZ|-":
						  tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 0 };
						  modPosList.Add(tmpModPos2Arr);
						  break;
					case "-|QQ|-":
						  // Both inner letters are Q, so both rows carry flag 1; the offsets are
						  // those of the "-|ZQ|-" case.
						  tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "Z|-Q|-":
						  // A letter left of the first bar gives row 2, placed outside half of
						  // ItemTraegerHoehe by ItemAnschlussBout1. Example: 300 / 2 + 50 = 200.
						  tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 0 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "Q|-Z|-":
						  tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 0 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "Q|-Q|-":
						  tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					// --------------------
					// Stahlstützen
					// --------------------
					case "-|Z-|Q":
						  tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 0 };
						  modPosList.Add(tmpModPos2Arr);

						  // A letter right of the second bar gives row 10, the mirror of row 2:
						  // -300 / 2 - 50 = -200.
						  tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "-|Q-|Z":
						  tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 0 };
						  modPosList.Add(tmpModPos2Arr);
						  break;
					case "-|Q-|Q":
						  tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "Z|--|Q":
						  tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 0 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "Q|--|Z":
						  tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 0 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "Q|--|Q":
						  tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);

						  tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						  modPosList.Add(tmpModPos2Arr);
						  break;

					case "Z|ZQ|Q":
						 // A code with all four positions filled adds rows 2, 3, 9 and 10 in that
						 // order, from the top offset (+200 in the example numbers) down to the
						 // bottom one (-200).
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 0 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|QZ|Z":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 0 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|QQ|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 
						 tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;
						
						
					case "Z|-Q|Q":
						 // With the left inner position empty ("-Q"), row 3 is left out and only
						 // rows 2, 9 and 10 are added.
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|-Q|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|Q-|Z":
						 // With the right inner position empty ("Q-"), row 9 is left out and rows
						 // 2, 3 and 10 remain.
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|Q-|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;


					case "Z|-QQ|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);

						 // Row 8 sits the full Q allowance above row 9: -150 + 15 + 40 + 80 = -15
						 // in the example. It is added before row 9 to keep the order of the
						 // letters in the code.
						 tmpModPos2Arr = new int[] {8, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1+dicht_Q), 1 };
						 modPosList.Add(tmpModPos2Arr);
						

						 tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|-QQ|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {8, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1+dicht_Q), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {9, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0+itemTraegerTflange+itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;


					case "Q|QQ-|Z":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 // Row 4 sits the full Q allowance below row 3: 150 - 15 - 40 - 80 = 15 in
						 // the example, added after row 3 to follow the letter order.
						 tmpModPos2Arr = new int[] {4, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1-dicht_Q), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|QQ-|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {3, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {4, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0-itemTraegerTflange-itemAnschlussBin1-dicht_Q), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;


					case "Z|-Q-|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);

						 // A letter with empty places on both sides of it between the bars ("-Q-")
						 // uses the centred row 6 at offset 0 instead of the rows tied to
						 // ItemTraegerTflange.
						 tmpModPos2Arr = new int[] {6, i, (Int32)yDistances[i], 0, 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);	
						 break;

					case "Q|-Q-|Z":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {6, i, (Int32)yDistances[i], 0, 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);
						 break;

					case "Q|-Q-|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {6, i, (Int32)yDistances[i], 0, 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);
						 break;


					case "Z|-QQ-|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);

						 // "-QQ-" between the bars reuses the plate layout, rows 5 and 7 at ±40,
						 // between the outer rows 2 and 10.
						 tmpModPos2Arr = new int[] {5, i, (Int32)yDistances[i], 0-(Int32)(dicht_Q/2.0), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {7, i, (Int32)yDistances[i], (Int32)(dicht_Q/2.0), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);	
						 break;

					case "Q|-QQ-|Z":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {5, i, (Int32)yDistances[i], 0-(Int32)(dicht_Q/2.0), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {7, i, (Int32)yDistances[i], (Int32)(dicht_Q/2.0), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 0 };
						 modPosList.Add(tmpModPos2Arr);	
						 break;

					case "Q|-QQ-|Q":
						 tmpModPos2Arr = new int[] {2, i, (Int32)yDistances[i], (Int32)(itemTraegerHoehe/2.0+itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {5, i, (Int32)yDistances[i], 0-(Int32)(dicht_Q/2.0), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {7, i, (Int32)yDistances[i], (Int32)(dicht_Q/2.0), 1 };
						 modPosList.Add(tmpModPos2Arr);

						 tmpModPos2Arr = new int[] {10, i, (Int32)yDistances[i], (Int32)(-itemTraegerHoehe/2.0-itemAnschlussBout1), 1 };
						 modPosList.Add(tmpModPos2Arr);	
						 break;



					// -----------
					// Error
					// -----------
					default:
						 // An unrecognised code discards every row built so far and replaces the
						 // list with a new one. Because this happens on each pass of the loop, the
						 // result is one sentinel row however many columns there are.
						 modPosList = new List<int[]>(); 
						  
						 // All five values are -1. Vertical offsets for real codes can be -1, but
						 // the first value of a real row is always 2 to 10, so a caller can detect
						 // the error case from that first value.
						 tmpModPos2Arr = new int[] {-1, -1, -1, -1, -1 };
						 modPosList.Add(tmpModPos2Arr);				
						break;
				}			
			}



			// Returns the list built in this call; its rows are new arrays and it holds no
			// reference to the item passed in.
			return modPosList;
		}
    }
}
