// Stand-in for the TapResearch survey SDK's reward (TRReward; the SDK is not here).
public class TRReward
{
    public TRReward(string transactionIdentifier, string currencyName, int rewardAmount)
    {
        TransactionIdentifier = transactionIdentifier;
        CurrencyName = currencyName;
        RewardAmount = rewardAmount;
    }

    public string TransactionIdentifier { get; private set; }

    public string CurrencyName { get; private set; }

    public int RewardAmount { get; private set; }
}
