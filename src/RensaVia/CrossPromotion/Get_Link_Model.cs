/*
 * Serializable data shapes for a list of promoted games. The field names serve as the keys that
 * Unity's JSON mapping matches. ColorFG and ColorBG turn the stored colour strings into Color
 * values.
 */
using RensaVia.Http;
using UnityEngine;

namespace RensaVia.CrossPromotion
{
    [System.Serializable]
    public class HyperGames
    {
        public HyperGame[] games;
    }
    
    [System.Serializable]
    public class HyperGame
    {
        public int pk;
        public int order;
        public int cross_promotion;
        public string name;
        public string slug;
        public string colorBG;
        public string colorFG;
        public string logo;
        public string storeIcon;
        public string socialImage;
        public string crossPromo;
        public string intersitial;
        public string description;
        public string androidLink;
        public string iOSLink;

        public Color ColorFG()
        {
            // The out argument always overwrites this black starting value, and the parse result
            // is ignored. The value returned is whatever TryParseHtmlString writes, even when
            // parsing fails.
            Color _color = Color.black;
            ColorUtility.TryParseHtmlString(colorFG, out _color);
            return (_color);
        }

        public Color ColorBG()
        {
            Color _color = Color.black;
            ColorUtility.TryParseHtmlString(colorBG, out _color);
            return (_color);
        }
    }
}
