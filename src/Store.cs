/*
 * Store panel with real-money packs that add premium coins and exchanges that turn premium coins
 * into ordinary coins. Each enable plays the store sound and fills every price label from the
 * store controller's product list. Each balance change is followed by a currency UI refresh.
 * Escape closes the store and reopens the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Store : MonoBehaviour
{

    [SerializeField] bool test;

    UIManager uimanager;
    private void Start()
    {
        // Found among the parents in Start; the buy, exchange and Escape paths rely on it being
        // set.
        uimanager = GetComponentInParent<UIManager>();
    }

    /// <summary>
    /// Exchanges spend 1, 10 or 20 premium coins for 300, 3300 or 7000 coins, so the larger trades
    /// give more coins per premium coin. Purchases add 10, 120 or 500 premium coins.
    /// </summary>
    const int SMALL_COINS = 300;
    const int MEDIUM_COINS = 3300;
    const int BIG_COINS = 7000;
    const int C_SMALL_DIAMONDS = 1;
    const int C_MEDIUM_DIAMONDS = 10;
    const int C_BIG_DIAMONDS = 20;
    const int BUY_SMALL_DIAMONDS = 10;
    const int BUY_MEDIUM_DIAMONDS = 120;
    const int BUY_BIG_DIAMONDS = 500;

    [SerializeField] Currency currency;
    [SerializeField] TextMeshProUGUI[] currenciesTexts;
    [SerializeField] PopUp mypop;

    void SetupStrings()
    {
        for (int i = 0; i < currenciesTexts.Length; i++)
        {
            // Label i shows the localized price of product i, whose ID is built from the
            // IAP_Product name, so the labels must follow that enum's order.
            string storeName = "com.rensavia.shibaforce." + ((IAP_Product)i).ToFString();
            print(HyperStore.HyperStoreManager.m_StoreController.products.WithID(storeName));
            currenciesTexts[i].text = HyperStore.HyperStoreManager.m_StoreController.products.WithID(storeName).metadata.localizedPriceString;

        }

    }

    /// <summary>
    /// Pack buttons, in IAP_Product order: a completed purchase grants its pack, a failed one nothing.
    /// </summary>
    public void BuyPack(int pack)
    {
        System.Action[] grants = { BuySmallBox, BuyMediumBox, BuyBigBox };
        Hyper.IAP.PurchaseProduct((IAP_Product)pack, product => grants[pack](), null);
    }

    /// <summary>
    /// Adds the small pack's premium coins without a purchase, but only while the test flag is set.
    /// </summary>
    public void BuySmallBox_Test()
    {
        if (test)
        {
            currency.AddPremiumCoins(BUY_SMALL_DIAMONDS);
            uimanager.UpdateCurrencyUI();
        }
    }

    public void BuySmallBox()
    {
        currency.AddPremiumCoins(BUY_SMALL_DIAMONDS);
        uimanager.UpdateCurrencyUI();
    }

    public void BuyMediumBox_Test()
    {
        if (test)
        {
            currency.AddPremiumCoins(BUY_MEDIUM_DIAMONDS);
            uimanager.UpdateCurrencyUI();
        }
    }

    public void BuyMediumBox()
    {
        currency.AddPremiumCoins(BUY_MEDIUM_DIAMONDS);
        uimanager.UpdateCurrencyUI();
    }

    public void BuyBigBox_Test()
    {
        if (test)
        {
            currency.AddPremiumCoins(BUY_BIG_DIAMONDS);
            uimanager.UpdateCurrencyUI();
        }
    }

    public void BuyBigBox()
    {
        currency.AddPremiumCoins(BUY_BIG_DIAMONDS);
        uimanager.UpdateCurrencyUI();
    }

    public void ChangeSmallDiamonds()
    {
        // A short balance does nothing. Otherwise ordinary coins are added before the premium
        // coins are removed.
        if (currency.HasPremiumCoinsToSpend(C_SMALL_DIAMONDS))
        {
            currency.AddCoins(SMALL_COINS);
            currency.RemovePremiumCoins(C_SMALL_DIAMONDS);
            uimanager.UpdateCurrencyUI();
        }
    }

    public void ChangeMediumDiamonds()
    {
        if (currency.HasPremiumCoinsToSpend(C_MEDIUM_DIAMONDS))
        {
            currency.AddCoins(MEDIUM_COINS);
            currency.RemovePremiumCoins(C_MEDIUM_DIAMONDS);
            uimanager.UpdateCurrencyUI();
        }
    }

    public void ChangeBigDiamonds()
    {
        if (currency.HasPremiumCoinsToSpend(C_BIG_DIAMONDS))
        {
            currency.AddCoins(BIG_COINS);
            currency.RemovePremiumCoins(C_BIG_DIAMONDS);
            uimanager.UpdateCurrencyUI();
        }
    }

    void OnEnable()
    {
        MusicManager.Instance.PlayOpenStore();
        SetupStrings();
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            uimanager.ToggleStore(false);
            uimanager.ForceOpenMenu();
        }
    }
}
