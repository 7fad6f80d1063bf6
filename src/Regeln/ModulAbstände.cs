/*
 * Turns a requested distance into an allowed one for a given connection code. Each method switches
 * on the code string and then does one of three things: returns a value fixed by the beam height
 * or module sizes, clamps the request between a lower and an upper bound, or returns 0. The module
 * heights come from KstModulParameter.Modulmaße and the limits come from AbstaendRegelnModule.
 * Every result is rounded up with Math.Ceiling before it is returned.
 */
using System;
using Math= System.Math;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Regeln
{
	internal class ModulAbstände
	{
		/// <summary>
		/// For the centred codes and the triple-module codes, the result depends only on tHoehe and
		/// the module heights, and x is not used. All other listed codes clamp x. Codes that are
		/// not listed give 0.
		/// </summary>
		public static double ValidiereAbstandBin1(string anschlussTyp, int anzSpalte, double tHoehe, double tFlange, double bout1, bool cut, double x)
	    {
		    // Lower bound for the plain codes: the single-row minimum plus the flange thickness,
		    // so the distance counts from the outer face of the flange.
		    var x25 = (AbstaendRegelnModule.Bin1SingleMin + tFlange);
			// Lower bound for the combination codes. It is never below x25 and grows to half of Q
			// height plus flange when that is larger.
			var x60 = Math.Max(x25, (KstModulParameter.Modulmaße.KstQHöhe + tFlange) / 2);
			// Cap that applies only when two columns are used (anzSpalte == 2).
			var x100 = (AbstaendRegelnModule.Bin1Max + tFlange);

			double r;
			switch (anschlussTyp)
		    {
			    #region Trägerfarten
				case "-|-Z-|-":
			    case "-|-Q-|-":
				    // One module centred in the height. For example, tHoehe 300 gives r = 150.
				    r = tHoehe / 2;
				    break;
			    case "-|-ZZ-|-":
				    // Two stacked Z modules centred in the height: half the height minus half a
				    // module.
				    r = tHoehe / 2 - KstModulParameter.Modulmaße.KstZHöhe / 2;
				    break;
			    case "-|-QQ-|-":
				    r = tHoehe / 2 - (KstModulParameter.Modulmaße.KstQHöhe) / 2;
				    break;
			    case "-|-ZZZ-|-":
				    r = tHoehe / 2 - KstModulParameter.Modulmaße.KstZHöhe;
				    break;
			    case "-|-QQQ-|-":
				    r = tHoehe / 2 - KstModulParameter.Modulmaße.KstQHöhe;
				    break;

				case "-|ZQ|-":
				case "-|QZ|-":
				    // Clamps x to the range from x25 up to half the height minus a quarter of the
				    // two module heights added together. Only this branch floors that upper bound,
				    // so the final Math.Ceiling leaves it unchanged.
				    if (x < x25)
					    r = x25;
				    else if (x > tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstZHöhe) / 4))
					    r = Math.Floor(tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstZHöhe) / 4));
				    else
					    r = x;
				    
				    // The two-column cap is applied after the clamp, so it overrides the
				    // height-based upper bound whenever x100 is lower.
				    if (anzSpalte == 2 && r > x100)
					    r = x100;
				    break;
			    case "-|QQ|-":
				    if (x < x25)
					    r = x25;
				    else if (x > tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstQHöhe) / 4))
					    r = tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstQHöhe) / 4);
				    else
					    r = x;

				    if (anzSpalte == 2 && r > x100)
					    r = x100;
				    break;

				case "Z|-Q|-":
				case "Q|-Z|-":
				case "Q|-Q|-":
				case "-|Z-|Q":
				case "-|Q-|Z":
				case "-|Q-|Q":
				    // For the second-plate codes, the upper bound is the height minus one Q module
				    // plus the outer distance bout1.
				    if (x < x25)
					    r = x25;
				    else if (x > tHoehe + -KstModulParameter.Modulmaße.KstQHöhe + bout1)
					    r = tHoehe - KstModulParameter.Modulmaße.KstQHöhe + bout1;
				    else
					    r = x;

				    if (anzSpalte == 2 && r > x100)
					    r = x100;
				    break;
			    #endregion

				#region Kombinationen
			     case "Z|--|Q":
                 case "Q|--|Z":
                 case "Q|--|Q":
					// These codes have no inner module row, so there is no bin1 distance.
					r = 0;
                    break;
				case "Z|ZQ|Q":
				case "Q|QZ|Z":
					if (x < x60)
						r = x60;
					else if (x > tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstZHöhe) / 4))
						r = tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstZHöhe) / 4);
					else
						r = x;

					if (anzSpalte == 2 && r > x100)
						r = x100;
					break;
				case "Q|QQ|Q":
					if (x < x60)
						r = x60;
					else if (x > tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstQHöhe) / 4))
						r = tHoehe / 2 - ((KstModulParameter.Modulmaße.KstQHöhe + KstModulParameter.Modulmaße.KstQHöhe) / 4);
					else
						r = x;

					if (anzSpalte == 2 && r > x100)
						r = x100;
					break;
				case "Z|-Q|Q":
				case "Q|-Q|Q":
				case "Q|Q-|Z":
				case "Q|Q-|Q":
					if (x < x60)
						r = x60;
					else if (x > tHoehe - KstModulParameter.Modulmaße.KstQHöhe + bout1)
						r = tHoehe - KstModulParameter.Modulmaße.KstQHöhe + bout1;
					else
						r = x;

					if (anzSpalte == 2 && r > x100)
						r = x100;
					break;
				case "Z|-QQ|Q":
				case "Q|-QQ|Q":
				case "Q|QQ-|Z":
				case "Q|QQ-|Q":
					if (x < x60)
						r = x60;
					else if (x > tHoehe - KstModulParameter.Modulmaße.KstQHöhe * 2 + bout1)
						r = tHoehe - KstModulParameter.Modulmaße.KstQHöhe * 2 + bout1;
					else
						r = x;
					break;
				case "Z|-Q-|Q":
				case "Q|-Q-|Z":
				case "Q|-Q-|Q":
					// A single Q module centred in the height, as in the -|-Q-|- case.
					r = tHoehe / 2;
					break;
				case "Z|-QQ-|Q":
				case "Q|-QQ-|Z":
				case "Q|-QQ-|Q":
					// Two Q modules centred: the space left after one module height, divided by
					// two.
					r = (tHoehe - KstModulParameter.Modulmaße.KstQHöhe) / 2;
					break;
				#endregion

				default:
					r = 0;
					break;
		    }
			// Rounds up to a whole value. For example, 147.2 becomes 148; 0 from the default case
			// stays 0.
			return Math.Ceiling(r);

		}


		/// <summary>
		/// Returns a fixed second inner distance for each code: one Z or Q module height for the
		/// triple and the two-Q-inside second-plate codes, and 0 for everything else.
		/// </summary>
		public static double ValidiereAbstandBin2(string anschlussTyp, int anzSpalte, double tHoehe, double tFlange, double x)
		{

			double r;
			switch (anschlussTyp)
			{
				#region Trägerfarten
				//Kopfplatte 1
				case "-|-Z-|-":
				case "-|-Q-|-":
				case "-|-ZZ-|-":
				case "-|-QQ-|-":
				case "-|ZQ|-":
				case "-|QZ|-":
				case "-|QQ|-":
				//Kopfplatte 2
				case "Z|-Q|-":
				case "Q|-Z|-":
				case "Q|-Q|-":
				case "-|Z-|Q":
				case "-|Q-|Z":
				case "-|Q-|Q":
				case "Z|--|Q":
				case "Q|--|Z":
				case "Q|--|Q":
				case "Z|ZQ|Q":
				case "Q|QZ|Z":
				case "Q|QQ|Q":
					r = 0;
					break;

				case "-|-ZZZ-|-":
					r = KstModulParameter.Modulmaße.KstZHöhe;
					break;
				case "-|-QQQ-|-":
					r = KstModulParameter.Modulmaße.KstQHöhe;
					break;

				//Kopfplatte 2
				case "Z|-Q|Q":
				case "Q|-Q|Q":
				case "Q|Q-|Z":
				case "Q|Q-|Q":
					r = 0;
					break;
				case "Z|-QQ|Q":
				case "Q|-QQ|Q":
				case "Q|QQ-|Z":
				case "Q|QQ-|Q":
					r = KstModulParameter.Modulmaße.KstQHöhe;
					break;
				case "Z|-Q-|Q":
				case "Q|-Q-|Z":
				case "Q|-Q-|Q":
				case "Z|-QQ-|Q":
				case "Q|-QQ-|Z":
				case "Q|-QQ-|Q":
					r = 0;
					break;
				#endregion
				default:
					r = 0;
					break;
			}
			return  Math.Ceiling(r);
		}

		/// <summary>
		/// Clamps the requested outer distance x. The single-plate codes and any unlisted code
		/// return 0. The second-plate codes and the codes in the -Q- and -QQ- group clamp x between
		/// Bout1SingleMin and Bout1Max. The combination codes use x25 as their lower bound.
		/// </summary>
		public static double ValidiereAbstandBout1(string anschlussTyp, int anzSpalte, double tHoehe, double tFlange, double x)
		{
			// The lower bound rises above Bout1SingleMin when half of Q height minus flange is
			// larger. For example, were Q height 100 and tFlange 20, the second term would be 40.
			var x25 = Math.Max(AbstaendRegelnModule.Bout1SingleMin,(KstModulParameter.Modulmaße.KstQHöhe - tFlange)/2);

			double r;
			switch (anschlussTyp)
			{
				#region Trägerfarten

				//Kopfplatte 1
				case "-|-Z-|-":
				case "-|-Q-|-":
				case "-|-ZZ-|-":
				case "-|-QQ-|-":
				case "-|-ZZZ-|-":
				case "-|-QQQ-|-":
				case "-|ZQ|-":
				case "-|QZ|-":
				case "-|QQ|-":
					r = 0;
					break;

				//Kopfplatte 2
				case "Z|-Q|-":
				case "Q|-Z|-":
				case "Q|-Q|-":
				case "-|Z-|Q":
				case "-|Q-|Z":
				case "-|Q-|Q":
				case "Z|--|Q":
				case "Q|--|Z":
				case "Q|--|Q":
					if (x < AbstaendRegelnModule.Bout1SingleMin)
						r = AbstaendRegelnModule.Bout1SingleMin;
					else if (x > AbstaendRegelnModule.Bout1Max)
						r = AbstaendRegelnModule.Bout1Max;
					else
						r = x;
					break;
				#endregion

				#region Kombinationen
				case "Z|ZQ|Q":
				case "Q|QZ|Z":
				case "Q|QQ|Q":
					if (x < x25)
						r = x25;
					else if (x > AbstaendRegelnModule.Bout1Max)
						r = AbstaendRegelnModule.Bout1Max;
					else
						r = x;
					break;

				case "Z|-Q|Q":
				case "Q|-Q|Q":
				case "Q|Q-|Z":
				case "Q|Q-|Q":
				case "Z|-QQ|Q":
				case "Q|-QQ|Q":
				case "Q|QQ-|Z":
				case "Q|QQ-|Q":
					if (x < x25)
						r = x25;
					else if (x > AbstaendRegelnModule.Bout1Max)
						r = AbstaendRegelnModule.Bout1Max;
					else
						r = x;
					break;
				case "Z|-Q-|Q":
				case "Q|-Q-|Z":
				case "Q|-Q-|Q":
				case "Z|-QQ-|Q":
				case "Q|-QQ-|Z":
				case "Q|-QQ-|Q":
					if (x < AbstaendRegelnModule.Bout1SingleMin)
						r = AbstaendRegelnModule.Bout1SingleMin;
					else if (x > AbstaendRegelnModule.Bout1Max)
						r = AbstaendRegelnModule.Bout1Max;
					else
						r = x;
					break;
				#endregion

				default:
					r = 0;
					break;
			}
			return Math.Ceiling(r);
		}

		/// <summary>
		/// Only two-column layouts have a distance a1; a single column returns 0. Otherwise x is
		/// clamped between a minimum and A1Max.
		/// </summary>
		public static double ValidiereAbstandA1(int anzSpalte, double tsteg, double x)
		{
			if (anzSpalte == 2)
			{
			     // The minimum is 150 when the Q module is shorter than 80, and A1Min otherwise.
			     double a1Min = KstModulParameter.Modulmaße.KstQHöhe < 80 ? 150 : AbstaendRegelnModule.A1Min;

				if (x < a1Min)
					return a1Min;
				if (x > AbstaendRegelnModule.A1Max) 
					return AbstaendRegelnModule.A1Max;
				return x;
			}
			return 0;
		}
	}
}
