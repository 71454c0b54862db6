/*
 * These tests cover the shop: the credit balance, the listed prices, and what a purchase grants
 * depending on whether Store accepts payment. The base constructor turns payments off, so
 * purchases are declined unless a test turns them on before Start.
 */
using Purchasing;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void TheShopShowsTheBalanceAndPricesAndAnUnpaidPurchaseGrantsNothing()
    {
        Start();
        string screen = Do("click Shop");
        Assert.Contains("Credits: Your credits: 100", screen);
        Assert.Contains("NoAdsPrice: $1.99", screen);
        Assert.Contains("Credits200Price: $0.99", screen);
        Assert.Contains("Credits800Price: $2.99", screen);

        // Payments are off, so each purchase is declined. Credits stay at 100 and ads stay on.
        screen = Do("click Buy 200 credits", "click Buy no ads", "click Restore purchases");
        Assert.Contains("[store] credits200: declined, unpaid", screen);
        Assert.Contains("Credits: Your credits: 100", screen);
        Assert.DoesNotContain("[ad] banner removed", screen);
        Assert.True(Data.showAds);

        // Escape closes the shop without quitting the game.
        screen = Do("key escape");
        Assert.DoesNotContain("Credits:", screen);
        Assert.DoesNotContain("[quit]", screen);
    }

    [Fact]
    public void PaidCreditsAndNoAdsAreGrantedAndSaved()
    {
        Store.AcceptPurchases(true);
        Start();
        Do("click Shop");

        Assert.Contains("Credits: Your credits: 300", Do("click Buy 200 credits"));
        // Purchases add to the balance: 100 + 200 = 300, then 300 + 800 = 1100. Restarting shows
        // that both credits and no-ads were saved.
        Assert.Contains("Credits: Your credits: 1100", Do("click Buy 800 credits"));
        Assert.Contains("[ad] banner removed", Do("click Buy no ads"));

        string screen = Start();
        Assert.DoesNotContain("[ad]", screen);
        Assert.Equal(1100, Data.credits);
    }

    [Fact]
    public void ARestoredNoAdsCountsAsBought()
    {
        Store.AcceptPurchases(true);
        Start();
        Do("click Shop", "click Buy no ads");
        // A new data folder brings the banner back. Restoring purchases then grants no-ads again,
        // from the store's record of the earlier purchase.
        NewDataFolder();
        Assert.Contains("[ad] banner", Start());

        Assert.Contains("[ad] banner removed", Do("click Shop", "click Restore purchases"));
        Assert.False(Data.showAds);
    }
}
