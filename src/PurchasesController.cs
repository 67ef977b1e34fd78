using System.Collections.Generic;

/// <summary>
/// Pays what the player wins or buys into the progress, and knows the shop's prices.
/// </summary>
public class PurchasesController
{
    public delegate void UpdatePurchases();
    public static event UpdatePurchases OnUpdatePurchases;

    private static PurchasesController _instance;

    public static PurchasesController Instance
    {
        get { return _instance ?? (_instance = new PurchasesController()); }
    }

    private List<ShopItem> _shop;

    public AnalyticsConstantEvents.Locations lastPurchaseLocation;

    private PurchasesController()
    {
        _shop = LocalDataManager.Deserialize<List<ShopItem>>(LocalDataManager.LoadData("Shop", false));
    }

    public int ItemPrice(int id)
    {
        return _shop.Find(item => item.id == id).cost;
    }

    /// <summary>
    /// With isCollect, the coins are reported to Taxonomy as collected.
    /// </summary>
    public void AddCoins(int count, bool isCollect)
    {
        PlayerProgressManager.Instance.progress.coins += count;
        Paid(TaxonomyConsts.TYPE_PREMIUM, GeneralItemId.coin.ToString(), count, isCollect, true);
    }

    /// <summary>
    /// Adds lives, or five-move packs; isCollect reports it to Taxonomy, needSave saves the progress.
    /// </summary>
    public void WinItem(GeneralItemCategory category, int count, bool isCollect, bool needSave)
    {
        if (category == GeneralItemCategory.life)
            PlayerProgressManager.Instance.progress.lifesCount += count;
        else
            PlayerProgressManager.Instance.progress.steps5 += count;
        Paid(TaxonomyConsts.TYPE_POWERUP, category.ToString(), count, isCollect, needSave);
    }

    private void Paid(string type, string item, int count, bool isCollect, bool needSave)
    {
        if (isCollect)
            Taxonomy.SendEvent(TaxonomyEventData.EconomyEvent(type, false, count, item, PlayerProgressManager.Instance.progress.currentLevel));
        if (needSave)
            PlayerProgressManager.Instance.SaveProgress();
        if (OnUpdatePurchases != null)
            OnUpdatePurchases();
    }
}
