/*
 * Supplies default offsets and spacing for a connection code, each through a switch over exact
 * code strings that falls back to 0 for unlisted codes. Bin1 comes from the girder height for
 * centred stacks and from the flange thickness otherwise, and is rounded up to a multiple of 5.
 * Bin2 is nonzero only for the two three-module centred codes and the four codes of the Z|-QQ|Q
 * family. Bout1 is 0, a fixed 25, or half of KstQHöhe minus the flange. The A1 default depends
 * only on the column count.
 */
using Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter;
using Ixlavio.Calculation.Isokorb.KST.Main.KstSearch;
using System;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Regeln
{
    /// <summary>
    /// Holds only static helpers and no state, so results depend only on the arguments and the
    /// KstModulParameter module sizes.
    /// </summary>
    public class DefaultValueBundA
    {
        //######################## START Standard Empfehlungs Modul Position ########################################


        public static double GetDefaultBin1(string anschlussTyp, double tHoehe, double tFlange)
        {
            double result;
            // The larger of the two offset rules SearchKst uses: 25 + flange for one side and
            // (KstQHöhe + flange) / 2 for both. Example: flange 10 gives max(35, (KstQHöhe + 10) /
            // 2), so 35 wins only when KstQHöhe is at most 60.
            double FlangeMaximum = Math.Max(25 + tFlange, (KstModulParameter.Modulmaße.KstQHöhe + tFlange)/2);
            switch (anschlussTyp)
            {

                // Centred codes place the stack around mid-height. Example: height 300 gives 150
                // for one module and 150 - KstZHöhe / 2 for two Z modules.
                case "-|-Z-|-":
                    result = tHoehe / 2;
                    break;
                case "-|-Q-|-":
                    result = tHoehe / 2;
                    break;
                case "-|-ZZ-|-":
                    result = tHoehe/2 - KstModulParameter.Modulmaße.KstZHöhe /2;
                    break;
                case "-|-QQ-|-":
                    result = tHoehe / 2 - KstModulParameter.Modulmaße.KstQHöhe / 2;
                    break;
                // Three modules shift by a whole module height, for example 150 - KstZHöhe at
                // height 300.
                case "-|-ZZZ-|-":
                    result = tHoehe / 2 - KstModulParameter.Modulmaße.KstZHöhe;
                    break;
                case "-|-QQQ-|-":
                    result = tHoehe / 2 - KstModulParameter.Modulmaße.KstQHöhe;
                    break;

                // These single-sided codes use the flange rule alone: flange 10 gives 35.
                case "-|ZQ|-":
                    result = 25 + tFlange;
                    break;
                case "-|QZ|-":
                    result = 25 + tFlange;
                    break;
                case "-|QQ|-":
                    result = 25 + tFlange;
                    break;
                case "Z|-Q|-":
                    result = 25 + tFlange;
                    break;
                case "Q|-Z|-":
                    result = 25 + tFlange;
                    break;
                case "Q|-Q|-":
                    result = 25 + tFlange;
                    break;

                case "-|Z-|Q":
                    result = 25 + tFlange;
                    break;
                case "-|Q-|Z":
                    result = 25 + tFlange;
                    break;
                case "-|Q-|Q":
                    result = 25 + tFlange;
                    break;
                // Codes with nothing in the middle get 0.
                case "Z|--|Q":
                    result = 0;
                    break;
                case "Q|--|Z":
                    result = 0;
                    break;
                case "Q|--|Q":
                    result = 0;
                    break;

                // Double-sided codes take FlangeMaximum.
                case "Z|ZQ|Q":
                    result = FlangeMaximum;
                    break;
                case "Q|QZ|Z":
                    result = FlangeMaximum;
                    break;
                case "Q|QQ|Q":
                    result = FlangeMaximum;
                    break;

                case "Z|-Q|Q":
                    result = FlangeMaximum;
                    break;
                case "Q|-Q|Q":
                    result = FlangeMaximum;
                    break;
                case "Q|Q-|Z":
                    result = FlangeMaximum;
                    break;
                case "Q|Q-|Q":
                    result = FlangeMaximum;
                    break;


                case "Z|-QQ|Q":
                    result = FlangeMaximum;
                    break;
                case "Q|-QQ|Q":
                    result = FlangeMaximum;
                    break;
                case "Q|QQ-|Z":
                    result = FlangeMaximum;
                    break;
                case "Q|QQ-|Q":
                    result = FlangeMaximum;
                    break;

                // Centred double-sided codes return to mid-height, for example 150 at height 300.
                case "Z|-Q-|Q":
                    result = tHoehe / 2;
                    break;
                case "Q|-Q-|Z":
                    result = tHoehe / 2;
                    break;
                case "Q|-Q-|Q":
                    result = tHoehe / 2;
                    break;
                // With two Q modules in the middle, the offset drops by half a Q height: (300 -
                // KstQHöhe) / 2 at height 300.
                case "Z|-QQ-|Q":
                    result = (tHoehe - KstModulParameter.Modulmaße.KstQHöhe) /2;
                    break;
                case "Q|-QQ-|Z":
                    result = (tHoehe - KstModulParameter.Modulmaße.KstQHöhe) / 2;
                    break;
                case "Q|-QQ-|Q":
                    result = (tHoehe - KstModulParameter.Modulmaße.KstQHöhe) / 2;
                    break;
                // Unknown codes give 0, which the rounding keeps at 0.
                default:
                    result = 0;
                    break;
            }
            // Rounds up to the next multiple of 5: 37.2 becomes 3.72, doubled 7.44, ceiling 8,
            // halved 4, times 10 gives 40. A negative result, which a centred stack taller than
            // the girder produces, rounds toward zero, so -12 becomes -10.
            result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;

            return result;
        }

        /// <summary>
        /// The result is 0 except for the cases below that return one module height, and unlike
        /// Bin1 it is not rounded.
        /// </summary>
        public static double GetDefaultBin2(string anschlussTyp, double tHoehe, double tFlange)
        {
            double result;
            
            switch (anschlussTyp)
            {

                case "-|-Z-|-":
                    result = 0;
                    break;
                case "-|-Q-|-":
                    result = 0;
                    break;
                case "-|-ZZ-|-":
                    result = 0;
                    break;
                case "-|-QQ-|-":
                    result = 0;
                    break;
                // Three-module centred codes use one module height of their own type.
                case "-|-ZZZ-|-":
                    result = KstModulParameter.Modulmaße.KstZHöhe;
                    break;
                case "-|-QQQ-|-":
                    result = KstModulParameter.Modulmaße.KstQHöhe;
                    break;

                case "-|ZQ|-":
                    result = 0;
                    break;
                case "-|QZ|-":
                    result = 0;
                    break;
                case "-|QQ|-":
                    result = 0;
                    break;
                case "Z|-Q|-":
                    result = 0;
                    break;
                case "Q|-Z|-":
                    result = 0;
                    break;
                case "Q|-Q|-":
                    result = 0;
                    break;

                case "-|Z-|Q":
                    result = 0;
                    break;
                case "-|Q-|Z":
                    result = 0;
                    break;
                case "-|Q-|Q":
                    result = 0;
                    break;
                case "Z|--|Q":
                    result = 0;
                    break;
                case "Q|--|Z":
                    result = 0;
                    break;
                case "Q|--|Q":
                    result = 0;
                    break;

                case "Z|ZQ|Q":
                    result = 0;
                    break;
                case "Q|QZ|Z":
                    result = 0;
                    break;
                case "Q|QQ|Q":
                    result = 0;
                    break;

                case "Z|-Q|Q":
                    result = 0;
                    break;
                case "Q|-Q|Q":
                    result = 0;
                    break;
                case "Q|Q-|Z":
                    result = 0;
                    break;
                case "Q|Q-|Q":
                    result = 0;
                    break;


                // The four codes with a QQ pair next to a single outer module use one Q height.
                case "Z|-QQ|Q":
                    result = KstModulParameter.Modulmaße.KstQHöhe;
                    break;
                case "Q|-QQ|Q":
                    result = KstModulParameter.Modulmaße.KstQHöhe;
                    break;
                case "Q|QQ-|Z":
                    result = KstModulParameter.Modulmaße.KstQHöhe;
                    break;
                case "Q|QQ-|Q":
                    result = KstModulParameter.Modulmaße.KstQHöhe;
                    break;

                case "Z|-Q-|Q":
                    result = 0;
                    break;
                case "Q|-Q-|Z":
                    result = 0;
                    break;
                case "Q|-Q-|Q":
                    result = 0;
                    break;
                case "Z|-QQ-|Q":
                    result = 0;
                    break;
                case "Q|-QQ-|Z":
                    result = 0;
                    break;
                case "Q|-QQ-|Q":
                    result = 0;
                    break;
                default:
                    result = 0;
                    break;
            }


            return result;
        }

        /// <summary>
        /// Returns 0 for centred codes and for the codes with modules only in the middle.
        /// Single-sided and centred double-sided codes get a fixed 25. The remaining double-sided
        /// codes get half of KstQHöhe minus the flange, rounded up to a multiple of 5.
        /// </summary>
        public static double GetDefaultBout1(string anschlussTyp, double tHoehe, double tFlange)
        {
            double result;
            // Example: flange 10 gives (KstQHöhe - 10) / 2 before rounding; only the cases that
            // use this value round it.
            double halbeQHöheOhneFlansch = (KstModulParameter.Modulmaße.KstQHöhe - tFlange) / 2;
            switch (anschlussTyp)
            {

                case "-|-Z-|-":
                    result = 0;
                    break;
                case "-|-Q-|-":
                    result = 0;
                    break;
                case "-|-ZZ-|-":
                    result = 0;
                    break;
                case "-|-QQ-|-":
                    result = 0;
                    break;
                case "-|-ZZZ-|-":
                    result = 0;
                    break;
                case "-|-QQQ-|-":
                    result = 0;
                    break;

                case "-|ZQ|-":
                    result = 0;
                    break;
                case "-|QZ|-":
                    result = 0;
                    break;
                case "-|QQ|-":
                    result = 0;
                    break;
                // The fixed 25 matches _bout1SingleDef in SearchKst's height checks.
                case "Z|-Q|-":
                    result = 25;
                    break;
                case "Q|-Z|-":
                    result = 25;
                    break;
                case "Q|-Q|-":
                    result = 25;
                    break;

                case "-|Z-|Q":
                    result = 25;
                    break;
                case "-|Q-|Z":
                    result = 25;
                    break;
                case "-|Q-|Q":
                    result = 25;
                    break;
                case "Z|--|Q":
                    result = 25;
                    break;
                case "Q|--|Z":
                    result = 25;
                    break;
                case "Q|--|Q":
                    result = 25;
                    break;

                case "Z|ZQ|Q":
                    result = halbeQHöheOhneFlansch;
                    // Same round-up to a multiple of 5 as in GetDefaultBin1, so 37.2 becomes 40.
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|QZ|Z":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|QQ|Q":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;

                case "Z|-Q|Q":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|-Q|Q":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|Q-|Z":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|Q-|Q":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;


                case "Z|-QQ|Q":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|-QQ|Q":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|QQ-|Z":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;
                case "Q|QQ-|Q":
                    result = halbeQHöheOhneFlansch;
                    result = Math.Ceiling(result * 0.1 * 2) / 2 * 10;
                    break;

                // Centred double-sided codes keep the fixed 25.
                case "Z|-Q-|Q":
                    result = 25;
                    break;
                case "Q|-Q-|Z":
                    result = 25;
                    break;
                case "Q|-Q-|Q":
                    result = 25;
                    break;
                case "Z|-QQ-|Q":
                    result = 25;
                    break;
                case "Q|-QQ-|Z":
                    result = 25;
                    break;
                case "Q|-QQ-|Q":
                    result = 25;
                    break;
                default:
                    result = 0;
                    break;
            }


            return result;
        }

        /// <summary>
        /// Two columns get A1Min, which is 180; any other count, including 1, gets 0.
        /// </summary>
        public static double GetDefaultAbstandA1(int anzSpalte, double tsteg)
        {
            if (anzSpalte == 2)
            {
                return AbstaendRegelnModule.A1Min;
            }
            return 0;
        }
    }
}
