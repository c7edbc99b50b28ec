/*
 * Holds one row of localized text, one trimmed string per language column, and exposes it by
 * position, by column name, or as a single debug string. The constructor fills every field once,
 * and the index lookup, the indexer and the name lookup all read those same fields, returning an
 * empty string for any key they do not recognize.
 */
namespace Google2u
{
	using System;
	using UnityEngine;

	/// <summary>
	/// The attribute lets Unity serialize the public fields below.
	/// </summary>
	[Serializable]
	public class DogsRow : IGoogle2uRow {
		/// <summary>
		/// Field order here matches the index order 0 to 13 used by GetStringDataByIndex, with EN
		/// at 0 and CN_HongKong at 13.
		/// </summary>
		public string _EN;
		public string _SP;
		public string _FR;
		public string _pt_BR;
		public string _RU;
		public string _CN_Simplified;
		public string _CN_Taiwan;
		public string _JPN;
		public string _GER;
		public string _ITA;
		public string _KOR;
		public string _THAI;
		public string _MY;
		public string _CN_HongKong;

		public DogsRow(string __ID,
			string __EN,
			string __SP,
			string __FR,
			string __pt_BR,
			string __RU,
			string __CN_Simplified,
			string __CN_Taiwan,
			string __JPN,
			string __GER,
			string __ITA,
			string __KOR,
			string __THAI,
			string __MY,
			string __CN_HongKong)
		{
			// Every language argument must be non-null, because Trim is called on it directly.
			_EN = __EN.Trim();
			_SP = __SP.Trim();
			_FR = __FR.Trim();
			_pt_BR = __pt_BR.Trim();
			_RU = __RU.Trim();
			_CN_Simplified = __CN_Simplified.Trim();
			_CN_Taiwan = __CN_Taiwan.Trim();
			_JPN = __JPN.Trim();
			_GER = __GER.Trim();
			_ITA = __ITA.Trim();
			_KOR = __KOR.Trim();
			_THAI = __THAI.Trim();
			_MY = __MY.Trim();
			_CN_HongKong = __CN_HongKong.Trim();
		}

		/// <summary>
		/// Reports 14 because indices 0 through 13 are the only ones mapped to columns.
		/// </summary>
		public int Length { get { return 14; } }

		/// <summary>
		/// Delegates to GetStringDataByIndex, so row[7] returns the JPN text.
		/// </summary>
		public string this[int i]{ get { return this.GetStringDataByIndex(i); } }

		public string GetStringDataByIndex(int index)
        {
			// Stays empty when index is negative or above 13, so out-of-range reads return an
			// empty string rather than throwing.
			string result = string.Empty;

			switch(index)
            {
				case 0: result = _EN.ToString(); break;
				case 1: result = _SP.ToString(); break;
				case 2: result = _FR.ToString(); break;
				case 3: result = _pt_BR.ToString(); break;
				case 4: result = _RU.ToString(); break;
				case 5: result = _CN_Simplified.ToString(); break;
				case 6: result = _CN_Taiwan.ToString(); break;
				case 7: result = _JPN.ToString(); break;
				case 8: result = _GER.ToString(); break;
				case 9: result = _ITA.ToString(); break;
				case 10: result = _KOR.ToString(); break;
				case 11: result = _THAI.ToString(); break;
				case 12: result = _MY.ToString(); break;
				case 13: result = _CN_HongKong.ToString(); break;
			}
			return result;
		}
			

		public string GetStringData(string colID)
		{
			// Column names match case-sensitively and without the leading underscore: "pt_BR"
			// works, but "PT_BR" or "_pt_BR" falls through and returns the empty string.
			string result = string.Empty;

			switch(colID)
			{
				case "EN": result = _EN.ToString(); break;
				case "SP": result = _SP.ToString(); break;
				case "FR": result = _FR.ToString(); break;
				case "pt_BR": result = _pt_BR.ToString(); break;
				case "RU": result = _RU.ToString(); break;
				case "CN_Simplified": result = _CN_Simplified.ToString(); break;
				case "CN_Taiwan": result = _CN_Taiwan.ToString(); break;
				case "JPN": result = _JPN.ToString(); break;
				case "GER": result = _GER.ToString(); break;
				case "ITA": result = _ITA.ToString(); break;
				case "KOR": result = _KOR.ToString(); break;
				case "THAI": result = _THAI.ToString(); break;
				case "MY": result = _MY.ToString(); break;
				case "CN_HongKong": result = _CN_HongKong.ToString(); break;
			}
			return result;
		}
	

		public override string ToString()
		{
			// Builds pairs like "{EN : Dog} {SP : Perro} ", each followed by a space, the last one
			// included.
			string rowData = string.Empty +
					"{EN : " + _EN.ToString() + "} " +
					"{SP : " + _SP.ToString() + "} " +
					"{FR : " + _FR.ToString() + "} " +
					"{pt_BR : " + _pt_BR.ToString() + "} " +
					"{RU : " + _RU.ToString() + "} " +
					"{CN_Simplified : " + _CN_Simplified.ToString() + "} " +
					"{CN_Taiwan : " + _CN_Taiwan.ToString() + "} " +
					"{JPN : " + _JPN.ToString() + "} " +
					"{GER : " + _GER.ToString() + "} " +
					"{ITA : " + _ITA.ToString() + "} " +
					"{KOR : " + _KOR.ToString() + "} " +
					"{THAI : " + _THAI.ToString() + "} " +
					"{MY : " + _MY.ToString() + "} " +
					"{CN_HongKong : " + _CN_HongKong.ToString() + "} " +
		"";

			return rowData;
		}
	}
}
