/*
 * Clamps beam section inputs to ranges that depend on the beam form. Each method finds the form by
 * comparing traegerForm with the entry of traegerFormList at the index of a Regeln.TraegerFormTyp
 * value. It returns the clamped value for a matching form and 0 for a form that does not match or
 * is not supported. The static fields supply the limits for the web gap Uu.
 */
using System.Collections.Generic;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Regeln
{
	internal class ValidateTraegerDaten
	{
		#region [Private Member]
		/// <summary>
		/// Static and overwritten by every ValidateTraegerAbstandUu call for form LW, so all
		/// callers share the same value.
		/// </summary>
		private static double _maxTraegerAbstandUu;
		/// <summary>
		/// Both limits are copied once, when the type is initialised.
		/// </summary>
		private static double _bin1Single = AbstaendRegelnModule.Bin1SingleMin;
		private static double _objGewAbstand = AbstaendRegelnModule.ObjGewAbstand;
		#endregion

		/// <summary>
		/// Allowed heights: 50 to 1500 for L, 50 to 500 for LW, and 50 to 1000 for LK and LWK. For
		/// example, x = 2000 with form L returns 1500.
		/// </summary>
		public static double ValidateTraegerHoehe(double x, string traegerForm, List<string> traegerFormList)
		{
			// The comparison is ordinal string equality. If the list is shorter than the enum
			// index, the indexer throws ArgumentOutOfRangeException.
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.L])
			{
				if (x < 50)
					return 50;
				if (x > 1500)
					return 1500;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LW])
			{
				if (x < 50)
					return 50;
				if (x > 500)
					return 500;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LK] ||
			    traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LWK])
			{
				if (x < 50)
					return 50;
				if (x > 1000)
					return 1000;
				return x;
			}
			return 0; // error
		}

		/// <summary>
		/// Allowed widths: 30 to 500 for L, 30 to 300 for LW, and 50 to 500 for LK. Form LWK gets
		/// 0, the same as an unmatched form.
		/// </summary>
		public static double ValidateTraegerBreite(double x, string traegerForm, List<string> traegerFormList)
		{
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.L])
			{
				if (x < 30)
					return 30;
				if (x > 500)
					return 500;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LW])
			{
				if (x < 30)
					return 30;
				if (x > 300)
					return 300;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LK])
			{
				if (x < 50)
					return 50;
				if (x > 500)
					return 500;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LWK]) return 0;
			return 0; // error
		}


		/// <summary>
		/// The lower bound is 5 for every supported form. The upper bound is 80 for L and 50 for
		/// the other forms.
		/// </summary>
		public static double ValidateTraegerFlanschDicke(double x, string traegerForm, List<string> traegerFormList)
		{
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.L])
			{
				if (x < 5)
					return 5;
				if (x > 80)
					return 80;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LW])
			{
				if (x < 5)
					return 5;
				if (x > 50)
					return 50;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LK] ||
			    traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LWK])
			{
				if (x < 5)
					return 5;
				if (x > 50)
					return 50;
				return x;
			}
			return 0; // error
		}

		/// <summary>
		/// Web thickness is clamped only for L (3 to 50) and LW (3 to 30). LK and LWK return 0.
		/// </summary>
		public static double ValidateTraegerStegDicke(double x, string traegerForm, List<string> traegerFormList)
		{
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.L])
			{
				if (x < 3)
					return 3;
				if (x > 50)
					return 50;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LW])
			{
				if (x < 3)
					return 3;
				if (x > 30)
					return 30;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LK]) return 0;
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LWK]) return 0;
			return 0; // error
		}

		/// <summary>
		/// The radius may be 0. It is capped at 30 for L, 20 for LW and 50 for LK; LWK returns 0.
		/// </summary>
		public static double ValidateTraegerRadius(double x, string traegerForm, List<string> traegerFormList)
		{
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.L])
			{
				if (x < 0)
					return 0;
				if (x > 30)
					return 30;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LW])
			{
				if (x < 0)
					return 0;
				if (x > 20)
					return 20;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LK])
			{
				if (x < 0)
					return 0;
				if (x > 50)
					return 50;
				return x;
			}
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LWK]) return 0;
			return 0; // error
		}


		/// <summary>
		/// Only LW has a gap Uu. Its maximum is the object gap minus two webs and two single bin1
		/// minimums. For example, were ObjGewAbstand 200, tSteg 10 and Bin1SingleMin 30, the
		/// maximum would be 200 − 80 = 120.
		/// </summary>
		public static double ValidateTraegerAbstandUu(double x, double tSteg, string traegerForm, List<string> traegerFormList)
		{
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LW])
			{
				_maxTraegerAbstandUu = _objGewAbstand - 2 * (tSteg + _bin1Single);
				if (x < 0)
					return 0;	// UntergneztWert
				if (x > _maxTraegerAbstandUu)
					return _maxTraegerAbstandUu;
				return x; // normal
			}
			return 0; // error
		}


		/// <summary>
		/// Clamps the second gap to the range 0 to 100 for LW; every other form returns 0.
		/// </summary>
		public static double ValidateTraegerAbstandUu1(double x, string traegerForm, List<string> traegerFormList)
		{
			if (traegerForm == traegerFormList[(int)Regeln.TraegerFormTyp.LW])
			{
				if (x < 0)
					return 0;
				if (x > 100)
					return 100;
				return x;
			}
			return 0; // error
		}
	}
}
