/*
 * Decides whether a connection code fits a given beam position. The constructor copies the beam
 * height, web thickness, web gap and form selector from ItemData, along with the distances bin1,
 * bout1 and a1 passed in. CheckVerfuegbarkeit passes only when both the vertical check (height
 * against distances plus module heights) and the horizontal check (web against the gap for the
 * chosen column) succeed. Any code that neither switch lists fails.
 */
using Ixlavio.Calculation.Isokorb.KST.Main.Position;

namespace Ixlavio.Calculation.Isokorb.KST.Main.Regeln
{
	internal class ValidateAnschlusseVerfuegbarkeit
	{
		/// <summary>
		/// Form selector: 0 and 1 choose different horizontal formulas. For any other value, the
		/// listed codes skip all horizontal tests and pass.
		/// </summary>
		private readonly int _aktTraegerFormToUse;
		private readonly double _tHoehe;
		private readonly double _tStegDicke;
		private readonly double _tAbstandUu;
		private readonly double _bin1;
		private readonly double _bout1;
		private readonly double _a1;

		/// <summary>
		/// The field initialisers run before the constructor body, so the constructor reads these
		/// defaults and may shrink them.
		/// </summary>
		private readonly double _zHöhe = KstModulParameter.Modulmaße.KstZHöhe;
		private readonly double _qHöhe = KstModulParameter.Modulmaße.KstQHöhe;

		private readonly double _objGewAbstand = AbstaendRegelnModule.ObjGewAbstand;
		private readonly double _aStegGew = AbstaendRegelnModule.AbstandStegGewMin;

		/// <summary>
		/// When OhneDaemmung is set, both module heights are reduced by 20 before any check uses
		/// them.
		/// </summary>
		public ValidateAnschlusseVerfuegbarkeit(double bin1, double bout1, double a1, ItemData aktPos)
		{
			_aktTraegerFormToUse = aktPos.ItemTraegerFormToUse;
			_tHoehe = aktPos.ItemTraegerHoehe;
			_tStegDicke = aktPos.ItemTraegerTsteg;
			_tAbstandUu = aktPos.ItemTraegerUu;
			_zHöhe = aktPos.OhneDaemmung ? _zHöhe - 20 : _zHöhe;
			_qHöhe = aktPos.OhneDaemmung ? _qHöhe - 20 : _qHöhe;

			_bin1 = bin1;
			_bout1 = bout1;
			_a1 = a1;
		}

		/// <summary>
		/// The &amp;&amp; short-circuits, so the horizontal check runs only after the vertical
		/// check has passed.
		/// </summary>
		public bool CheckVerfuegbarkeit(string anschlCode, int tempAnschlussSpalte)
		{
			return CheckVertikaleBeschraenkungen(anschlCode) &&
			       CheckHorizontaleBeschraenkungen(anschlCode, tempAnschlussSpalte);
		}

		private bool CheckVertikaleBeschraenkungen(string anschlCode)
		{
			var r = true;
			var bin1 = _bin1;
			switch (anschlCode)
			{
				#region PX anschlüsse

				case "-|-Z-|-":
				case "-|-Q-|-":
					// This case takes half the height as bin1, so the following comparison always
					// holds and these codes always pass vertically.
					bin1 = _tHoehe / 2;
					if (_tHoehe < 2 * bin1)
						r = false;
					break;
				case "-|-ZZ-|-":
					// bin1 is recomputed here, without changing the stored one, so the two edge
					// distances plus one module fill the height exactly, which makes the check pass.
					bin1 = (_tHoehe - _zHöhe) / 2;
					if (_tHoehe < 2 * bin1 + _zHöhe)
						r = false;
					break;
				case "-|-QQ-|-":
					// bin1 is recomputed as half the height minus one module; the check then needs
					// tHoehe >= tHoehe - _qHöhe, which holds for any non-negative module height.
					bin1 = _tHoehe / 2 - _qHöhe;
					if (_tHoehe < (2 * bin1) + _qHöhe)
						r = false;
					break;
				case "-|-ZZZ-|-":
					// Needs two edge distances plus two Z modules. For example, with bin1 50 and a
					// Z height of 100 the beam needs at least 300, so 290 fails.
					if (_tHoehe < (2 * _bin1) + 2 * _zHöhe)
						r = false;
					break;
				case "-|-QQQ-|-":
					if (_tHoehe < (2 * _bin1) + 2 * _qHöhe)
						r = false;
					break;
				case "-|ZQ|-":
				case "-|QZ|-":
					// The middle term is the average of the two module heights.
					if (_tHoehe < (2 * _bin1) + (_qHöhe + _zHöhe) / 2)
						r = false;
					break;
				case "-|QQ|-":
					if (_tHoehe < (2 * _bin1) + (_qHöhe + _qHöhe) / 2)
						r = false;
					break;
				case "Z|-Q|-":
				case "Q|-Z|-":
				case "Q|-Q|-":
				case "-|Z-|Q":
				case "-|Q-|Z":
				case "-|Q-|Q":
					// One edge distance plus a Q module. The outer distance bout1 extends past the
					// beam, so it is subtracted from the height that is needed.
					if (_tHoehe < _bin1 + _qHöhe - _bout1)
						r = false;
					break;
				#endregion

				#region LX anschlüsse

				case "Z|ZQ|Q":
				case "Q|QZ|Z":
					if (_tHoehe < 2 * _bin1 + (_qHöhe + _zHöhe) / 2)
						r = false;
					break;
				case "Q|QQ|Q":
					if (_tHoehe < 2 * _bin1 + (_qHöhe + _qHöhe) / 2)
						r = false;
					break;
				case "Z|-Q|Q":
				case "Q|-Q|Q":
				case "Q|Q-|Z":
				case "Q|Q-|Q":
					if (_tHoehe < _bin1 + _qHöhe - _bout1)
						r = false;
					break;
				case "Z|-QQ|Q":
				case "Q|-QQ|Q":
				case "Q|QQ-|Z":
				case "Q|QQ-|Q":
					if (_tHoehe < _bin1 + _qHöhe * 2 - _bout1)
						r = false;
					break;
				#endregion

				#region LY anschlüsse

				case "Z|-Q-|Q":
				case "Q|-Q-|Z":
				case "Q|-Q-|Q":
					// Compares half the beam against one Q height less bout1, written as two half
					// heights.
					if (_tHoehe / 2 < (_qHöhe / 2) + (_qHöhe / 2) - _bout1)
						r = false;
					break;
				case "Z|-QQ-|Q":
				case "Q|-QQ-|Z":
				case "Q|-QQ-|Q":
					if (_tHoehe / 2 < _qHöhe + (_qHöhe / 2) - _bout1)
						r = false;
					break;
				#endregion

				// These codes have no vertical restriction and always pass this check.
				case "Z|--|Q":
				case "Q|--|Z":
				case "Q|--|Q":
					break;
				// An unknown code fails, which makes CheckVerfuegbarkeit false.
				default:
					r = false;
					break;
			}
			return r;
		}

		/// <summary>
		/// Column 1 checks the web against the central gap between objects. Column 2 checks it
		/// against half of a1 minus half that gap. For example, with form 0, column 1, tStegDicke
		/// 10 and AbstandStegGewMin 20, the value 25 must not exceed half of ObjGewAbstand.
		/// </summary>
		private bool CheckHorizontaleBeschraenkungen(string anschlCode, int anschlSpalte)
		{
			var r = true;
			switch (anschlCode)
			{
				#region X anschlüsse

				case "-|-Z-|-":
				case "-|-Q-|-":
				case "-|-ZZ-|-":
				case "-|-QQ-|-":
				case "-|-ZZZ-|-":
				case "-|-QQQ-|-":
				case "-|ZQ|-":
				case "-|QZ|-":
				case "-|QQ|-":
					if (_aktTraegerFormToUse == 0)
					{
						if (anschlSpalte == 1 && (_tStegDicke / 2) + _aStegGew > _objGewAbstand / 2)
							r = false;
						if (anschlSpalte == 2 && _tStegDicke / 2 + _aStegGew > _a1 / 2 - _objGewAbstand / 2)
							r = false;
					}
					else if (_aktTraegerFormToUse == 1)
					{
						// Form 1 adds half the web gap Uu plus a full web thickness in place of
						// half a web.
						if (anschlSpalte == 1 && _tAbstandUu / 2 + _tStegDicke + _aStegGew > _objGewAbstand / 2)
							r = false;
						if (anschlSpalte == 2 && _tAbstandUu / 2 + _tStegDicke + _aStegGew > _a1 / 2 - _objGewAbstand / 2)
							r = false;
					}
					break;
				// For these codes, form 0 has no horizontal limit. Form 1 tests only the gap Uu.
				case "Z|--|Q":
				case "Q|--|Z":
				case "Q|--|Q":
					if (_aktTraegerFormToUse == 1)
					{
						if (anschlSpalte == 1 && _tAbstandUu > _objGewAbstand)
							r = false;
						if (anschlSpalte == 2 && _tAbstandUu / 2 > _a1 / 2 - _objGewAbstand / 2)
							r = false;
					}
					break;
				#endregion

				#region L anschlüsse

				case "Z|-Q|-":
				case "Q|-Z|-":
				case "Q|-Q|-":
				case "-|Z-|Q":
				case "-|Q-|Z":
				case "-|Q-|Q":
				case "Z|ZQ|Q":
				case "Q|QZ|Z":
				case "Q|QQ|Q":
					if (_aktTraegerFormToUse == 0)
					{
						if (anschlSpalte == 1 && _tStegDicke / 2 + _aStegGew > _objGewAbstand / 2)
							r = false;

						if (anschlSpalte == 2 && _tStegDicke / 2 + _aStegGew > _a1 / 2 - _objGewAbstand / 2)
							r = false;
					}
					else if (_aktTraegerFormToUse == 1)
					{
						if (anschlSpalte == 1 && (_tAbstandUu / 2) + _tStegDicke + _aStegGew > _objGewAbstand / 2)
							r = false;

						if (anschlSpalte == 2 && _tStegDicke + _tAbstandUu / 2 + _aStegGew > _a1 / 2 - _objGewAbstand / 2)
							r = false;

						// Form 1 also tests the gap Uu on its own, without web or spacing, against
						// the same limits.
						if (anschlSpalte == 1 && _tAbstandUu / 2 > _objGewAbstand / 2)
							r = false;

						if (anschlSpalte == 2 && _tAbstandUu / 2 > _a1 / 2 - _objGewAbstand / 2)
							r = false;
					}
					break;
				#endregion

				#region LX und LY Anschlüssen

				case "Z|-Q|Q":
				case "Q|-Q|Q":
				case "Q|Q-|Z":
				case "Q|Q-|Q":
				case "Z|-QQ|Q":
				case "Q|-QQ|Q":
				case "Q|QQ-|Z":
				case "Q|QQ-|Q":
				case "Z|-Q-|Q":
				case "Q|-Q-|Z":
				case "Q|-Q-|Q":
				case "Z|-QQ-|Q":
				case "Q|-QQ-|Z":
				case "Q|-QQ-|Q":
					if (_aktTraegerFormToUse == 0)
					{
						// Full web plus two spacings against the full gap. This is the same
						// condition as the halved form used by the X codes.
						if (anschlSpalte == 1 && _tStegDicke + _aStegGew * 2 > _objGewAbstand)
							r = false;

						if (anschlSpalte == 2 && _tStegDicke / 2 + _aStegGew > _a1 / 2 - _objGewAbstand / 2)
							r = false;
					}
					else if (_aktTraegerFormToUse == 1)
					{
						if (anschlSpalte == 1 && _tAbstandUu + _tStegDicke * 2 + _aStegGew * 2 > _objGewAbstand)
							r = false;

						if (anschlSpalte == 2 && (_tStegDicke + _tAbstandUu / 2 + _aStegGew > _a1 / 2 - _objGewAbstand / 2))
							r = false;

						if (anschlSpalte == 1 && _tAbstandUu > _objGewAbstand)
							r = false;

						if (anschlSpalte == 2 && _tAbstandUu / 2 > _a1 / 2 - _objGewAbstand / 2)
							r = false;
					}
					break;
				#endregion

				// An unknown code fails here too.
				default:
					r = false;
					break;
			}
			return r;
		}
	}
}
