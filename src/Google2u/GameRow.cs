/*
 * Holds one text row in fourteen language columns, which the constructor fills and trims. A column
 * can be read back either by its position or by its code string. Both readers share one column
 * order and answer "" for anything they don't know.
 */
namespace Google2u
{
    using System;

    /// <summary>
    /// Marked Serializable, so its fourteen public string fields can be serialised, for instance by
    /// Unity.
    /// </summary>
    [Serializable]
    public class GameRow : IGoogle2uRow
    {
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

        public GameRow(string __ID, string __EN, string __SP, string __FR, string __pt_BR, string __RU, string __CN_Simplified, string __CN_Taiwan, string __JPN, string __GER, string __ITA, string __KOR, string __THAI, string __MY, string __CN_HongKong)
        {
            // Every language string is trimmed of leading and trailing white space before it is
            // stored, so "  Back " is kept as "Back". A null argument throws
            // NullReferenceException here.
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
        /// EN = 0 through CN_HongKong = 13, in the constructor's order; any other index gives "".
        /// </summary>
        public string GetStringDataByIndex(int index)
        {
            // Example: index 1 returns the Spanish text and index 13 returns _CN_HongKong. Both -1
            // and 14 fall to the default and give "".
            switch (index)
            {
                case 0: return _EN;
                case 1: return _SP;
                case 2: return _FR;
                case 3: return _pt_BR;
                case 4: return _RU;
                case 5: return _CN_Simplified;
                case 6: return _CN_Taiwan;
                case 7: return _JPN;
                case 8: return _GER;
                case 9: return _ITA;
                case 10: return _KOR;
                case 11: return _THAI;
                case 12: return _MY;
                case 13: return _CN_HongKong;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// The column's code without the underscore ("EN", "pt_BR"); an unknown code gives "".
        /// </summary>
        public string GetStringData(string colID)
        {
            // Matching is ordinal and case-sensitive, so "sp" or "_SP" gives "" while "SP" gives
            // the Spanish text. A null colID also falls to the default and gives "".
            switch (colID)
            {
                case "EN": return _EN;
                case "SP": return _SP;
                case "FR": return _FR;
                case "pt_BR": return _pt_BR;
                case "RU": return _RU;
                case "CN_Simplified": return _CN_Simplified;
                case "CN_Taiwan": return _CN_Taiwan;
                case "JPN": return _JPN;
                case "GER": return _GER;
                case "ITA": return _ITA;
                case "KOR": return _KOR;
                case "THAI": return _THAI;
                case "MY": return _MY;
                case "CN_HongKong": return _CN_HongKong;
                default: return string.Empty;
            }
        }
    }
}
