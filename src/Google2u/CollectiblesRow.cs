/*
 * A serializable row of fourteen text values, each trimmed on construction and stored in its own
 * field. A value can be read by position through the indexer or GetStringDataByIndex, by column
 * key through GetStringData, or all at once through ToString. Both lookups return an empty string
 * when nothing matches, so callers never get an exception for a bad index or key.
 */
namespace Google2u {
    using System; 

    [Serializable()]
    public class CollectiblesRow : IGoogle2uRow {

        /// <summary>
        /// The constructor fills each of the fourteen fields below from the argument of the same
        /// suffix. They are public, so later writes bypass the trimming.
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

        /// <summary>
        /// Every argument except __ID has Trim called on it, so each must be non-null or
        /// construction throws a NullReferenceException.
        /// </summary>
        public CollectiblesRow(string __ID, string __EN, string __SP, string __FR, string __pt_BR, string __RU, string __CN_Simplified, string __CN_Taiwan, string __JPN, string __GER, string __ITA, string __KOR, string __THAI, string __MY, string __CN_HongKong) {
            this._EN = __EN.Trim();
            this._SP = __SP.Trim();
            this._FR = __FR.Trim();
            this._pt_BR = __pt_BR.Trim();
            this._RU = __RU.Trim();
            this._CN_Simplified = __CN_Simplified.Trim();
            this._CN_Taiwan = __CN_Taiwan.Trim();
            this._JPN = __JPN.Trim();
            this._GER = __GER.Trim();
            this._ITA = __ITA.Trim();
            this._KOR = __KOR.Trim();
            this._THAI = __THAI.Trim();
            this._MY = __MY.Trim();
            this._CN_HongKong = __CN_HongKong.Trim();
        }


        /// <summary>
        /// Fixed at 14, the number of stored fields, so valid positions are 0 through 13.
        /// </summary>
        public int Length {
            get {
                return 14;
            }
        }
        /// <summary>
        /// Delegates to GetStringDataByIndex, so an out-of-range index yields an empty string
        /// rather than throwing.
        /// </summary>
        public string this[int i] {
            get {
                return GetStringDataByIndex(i);
            }
        }
        /// <summary>
        /// Positions follow the constructor's parameter order after __ID; for example, index 3
        /// returns _pt_BR. Any index outside 0–13, such as -1 or 14, matches no case and returns
        /// string.Empty.
        /// </summary>
        public string GetStringDataByIndex(int index) {
            var tmp__ = string.Empty;
            switch (index) {
                case 0: tmp__ = this._EN.ToString(); break;
                case 1: tmp__ = this._SP.ToString(); break;
                case 2: tmp__ = this._FR.ToString(); break;
                case 3: tmp__ = this._pt_BR.ToString(); break;
                case 4: tmp__ = this._RU.ToString(); break;
                case 5: tmp__ = this._CN_Simplified.ToString(); break;
                case 6: tmp__ = this._CN_Taiwan.ToString(); break;
                case 7: tmp__ = this._JPN.ToString(); break;
                case 8: tmp__ = this._GER.ToString(); break;
                case 9: tmp__ = this._ITA.ToString(); break;
                case 10: tmp__ = this._KOR.ToString(); break;
                case 11: tmp__ = this._THAI.ToString(); break;
                case 12: tmp__ = this._MY.ToString(); break;
                case 13: tmp__ = this._CN_HongKong.ToString(); break;
            }
            return tmp__;
        }
        /// <summary>
        /// Keys are the field names without the leading underscore, compared exactly and
        /// case-sensitively, so "en" or a null key returns string.Empty.
        /// </summary>
        public string GetStringData(string colID) {
            var tmp__ = string.Empty;
            switch (colID) {
                case "EN": tmp__ = this._EN.ToString(); break;
                case "SP": tmp__ = this._SP.ToString(); break;
                case "FR": tmp__ = this._FR.ToString(); break;
                case "pt_BR": tmp__ = this._pt_BR.ToString(); break;
                case "RU": tmp__ = this._RU.ToString(); break;
                case "CN_Simplified": tmp__ = this._CN_Simplified.ToString(); break;
                case "CN_Taiwan": tmp__ = this._CN_Taiwan.ToString(); break;
                case "JPN": tmp__ = this._JPN.ToString(); break;
                case "GER": tmp__ = this._GER.ToString(); break;
                case "ITA": tmp__ = this._ITA.ToString(); break;
                case "KOR": tmp__ = this._KOR.ToString(); break;
                case "THAI": tmp__ = this._THAI.ToString(); break;
                case "MY": tmp__ = this._MY.ToString(); break;
                case "CN_HongKong": tmp__ = this._CN_HongKong.ToString(); break;
            }
            return tmp__;
        }
        /// <summary>
        /// Produces one "{KEY : value} " segment per field in index order, leaving a trailing
        /// space; for example, the output starts with "{EN : " followed by the _EN value.
        /// </summary>
        public override string ToString() {
            var tmp__ = string.Empty + "{" + "EN : " + this._EN.ToString() + "} " + "{" + "SP : " + this._SP.ToString() + "} " + "{" + "FR : " + this._FR.ToString() + "} " + "{" + "pt_BR : " + this._pt_BR.ToString() + "} " + "{" + "RU : " + this._RU.ToString() + "} " + "{" + "CN_Simplified : " + this._CN_Simplified.ToString() + "} " + "{" + "CN_Taiwan : " + this._CN_Taiwan.ToString() + "} " + "{" + "JPN : " + this._JPN.ToString() + "} " + "{" + "GER : " + this._GER.ToString() + "} " + "{" + "ITA : " + this._ITA.ToString() + "} " + "{" + "KOR : " + this._KOR.ToString() + "} " + "{" + "THAI : " + this._THAI.ToString() + "} " + "{" + "MY : " + this._MY.ToString() + "} " + "{" + "CN_HongKong : " + this._CN_HongKong.ToString() + "} ";
            return tmp__;
        }
    }
}
