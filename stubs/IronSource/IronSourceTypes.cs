// Stand-in for the ironSource ads SDK's small types (IronSourceAdUnits, IronSourceConfig,
// IronSourcePlacement, IronSourceError; the SDK is not here).
using UnityEngine;

public static class IronSourceAdUnits
{
    public const string REWARDED_VIDEO = "rewardedvideo";
    public const string INTERSTITIAL = "interstitial";
    public const string OFFERWALL = "offerwall";
}

public class IronSourceConfig
{
    private static readonly IronSourceConfig instance = new IronSourceConfig();

    public static IronSourceConfig Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// The flag is only written to the log and nothing reads it, whereas the SDK passes it on to
    /// its native layer.
    /// </summary>
    public void setClientSideCallbacks(bool status)
    {
        Debug.Log("[ironSource] client side callbacks " + status);
    }
}

public class IronSourcePlacement
{
    private readonly string placementName;
    private readonly string rewardName;
    private readonly int rewardAmount;

    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }

    public override string ToString()
    {
        return placementName + " : " + rewardAmount + " " + rewardName;
    }
}

public class IronSourceError
{
    private readonly int code;
    private readonly string description;

    public IronSourceError(int code, string description)
    {
        this.code = code;
        this.description = description;
    }

    public override string ToString()
    {
        return code + " : " + description;
    }
}
