using System.Linq;
using UnityEngine;
using Xunit;

public class FacebookEventsTests : Game
{
    private static PurchaseData Purchase()
    {
        return new PurchaseData
        {
            BFG_PURCHASE_OBJECT_USER_INFO_KEY = new PurchaseData.UserInfo
            {
                quantity = "3", receiptType = "inapp",
                productInfo = new PurchaseData.ProductInfo { productID = "coins_500", title = "500 coins", currency = "USD", price = 199 }
            }
        };
    }

    [Fact]
    public void PaymentsAndTheInstallReachTheAndroidBridge()
    {
        Host.Load<GameManager>("GameManager", null);
        AnalyticService.RealPaymentSuccessful(Purchase());
        AnalyticService.RealPaymentCanceled(Purchase());
        AnalyticService.RealPaymentFailed(Purchase());
        AnalyticService.Install();

        Assert.All(AndroidJavaObject.Created, o => Assert.EndsWith(".FCFacebookEvents", o.ClassName));
        var calls = AndroidJavaObject.Created.Select(o => Assert.Single(o.Calls)).ToList();
        Assert.Equal(new[] { "logPurchasedEvent", "logPurchasedEvent", "logPurchasedEvent", "logInstallEvent" }, calls.Select(c => c.Key));
        Assert.Equal(new object[] { 3, "inapp", "500 coins", "USD", 1.99, "successful" }, calls[0].Value);
        Assert.Equal(new[] { "successful", "canceled", "failed" }, calls.Take(3).Select(c => c.Value[5]));
    }

    [Fact]
    public void NothingIsSentFromATelrevexBuild()
    {
        Application.identifier = "com.telrevex.magicbakery";
        AnalyticService.RealPaymentCanceled(Purchase());
        AnalyticService.Install();

        Assert.Empty(AndroidJavaObject.Created);
    }
}
