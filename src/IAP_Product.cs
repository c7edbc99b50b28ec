/// <summary>
/// The store's diamond packs, in the order of Store.currenciesTexts.
/// </summary>
public enum IAP_Product
{
    SmallBox,
    MediumBox,
    BigBox
}

public static class IAP_ProductExtensions
{
    /// <summary>
    /// The product id without the store prefix, e.g. "small_box" for
    /// "com.rensavia.shibaforce.small_box".
    /// </summary>
    public static string ToFString(this IAP_Product me)
    {
        switch (me)
        {
            case IAP_Product.SmallBox: return "small_box";
            case IAP_Product.MediumBox: return "medium_box";
            case IAP_Product.BigBox: return "big_box";
            default: return "";
        }
    }
}
