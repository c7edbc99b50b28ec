/*
 * Checks the store's prices, its diamond exchanges, paid and unpaid purchases, and that it stays
 * shut during the tutorial. OpenStore starts past the tutorial and asserts that the store button
 * took the tap.
 */
using Example;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>Jobs 14 and 21: the store and the in-app purchase framework under it.</summary>
    [Collection("Game")]
    public class StoreTests
    {
        static void OpenStore()
        {
            TestGame.StartAfterTutorial();
            TestGame.WaitForBarracks();
            Assert.StartsWith("tapped", Commands.Run("tap StoreButton"));
        }

        [Fact]
        public void StoreShowsPricesExchangesDiamondsAndAnUnpaidPackGrantsNothing()
        {
            OpenStore();
            Currency wallet = GameAssets.Currency;
            // The shown price must equal the localized price string of the medium box product.
            string price = HyperStore.HyperStoreManager.m_StoreController.products.WithID("com.rensavia.shibaforce." + IAP_Product.MediumBox.ToFString()).metadata.localizedPriceString;
            Assert.Equal(price, TestGame.Find("BuyMediumBoxPrice").GetComponent<TMPro.TMP_Text>().text);

            // 30 diamonds: 10 and 20 are exchanged, then too few are left for another 20.
            Commands.Run("tap ExchangeMedium");
            Commands.Run("tap ExchangeBig");
            Commands.Run("tap ExchangeBig");
            // The failed third exchange leaves 300 + 3300 + 7000 coins and no diamonds.
            Assert.Equal(300 + 3300 + 7000, wallet.ReturnCoins());
            Assert.Equal(0, wallet.ReturnPremiumCoins());

            // Without a paid purchase, buying a pack adds no diamonds.
            TestGame.Tap("BuyBigBox");
            Commands.Wait(0.3f);
            Assert.Equal(0, wallet.ReturnPremiumCoins());

            Commands.Run("key escape");
            TestGame.WaitFor(() => !UIManager.Instance.storePop.gameObject.activeSelf, 3);
            Assert.True(UIManager.Instance.menuGeneral.gameObject.activeSelf);
            Assert.DoesNotContain("[Exception]", TestGame.Log);
        }

        [Fact]
        public void PaidPurchaseGrantsItsPackOnceAfterTheIapManagerIsReEnabled()
        {
            OpenStore();
            Assert.True(Hyper.IAP.IsInitialized());
            // OnEnable after Init must not attach the purchase handlers a second time.
            Hyper.IAP.enabled = false;
            Hyper.IAP.enabled = true;
            // Paid is on only around the tap and is reset in finally, so no other test in the
            // collection sees it on.
            UnityPurchasing.Paid = true;
            try
            {
                Commands.Run("tap BuyMediumBox");
                TestGame.WaitFor(() => GameAssets.Currency.ReturnPremiumCoins() != 30, 3);
            }
            finally
            {
                UnityPurchasing.Paid = false;
            }
            // The pack's 120 diamonds are added to the 30 start exactly once.
            Assert.Equal(30 + 120, GameAssets.Currency.ReturnPremiumCoins());
        }

        [Fact]
        public void StoreStaysClosedDuringTheTutorial()
        {
            TestGame.Start();
            TestGame.WaitForBarracks();
            // Neither the store button nor the terminal opens the store during a first run.
            TestGame.Tap("StoreButton");
            TestGame.Tap("StoreTerminal");
            Commands.Wait(0.2f);
            Assert.False(UIManager.Instance.storePop.gameObject.activeSelf);
        }
    }
}
