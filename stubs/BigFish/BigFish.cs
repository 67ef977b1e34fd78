// Stand-in for the Big Fish SDK: Taxonomy's reporting (bfgGameReporting), placements, and the
// purchase data its billing hands to the game. It sends nothing: it keeps what it receives and logs it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class bfgGameReporting
{
    public class CustomEvent
    {
        public string action;
        public int value;
        public int level;
        public string category;
        public string type;
        public string name;
        public Dictionary<string, string> data;
    }

    public static readonly List<CustomEvent> Received = new List<CustomEvent>();

    public static void logCustomEvent(string action, int value, int level, string category, string type, string name, Dictionary<string, string> data)
    {
        Received.Add(new CustomEvent { action = action, value = value, level = level, category = category, type = type, name = name, data = data });
        Debug.Log("bfg event: " + string.Join(", ", category, type, action, name, value, level) + string.Concat(data.Select(d => ", " + d.Key + "=" + d.Value)));
    }
}

public static class BFGPlacements
{
    public static readonly List<string> Received = new List<string>();

    public static void LogPlacement(string placement)
    {
        Received.Add(placement);
        Debug.Log("bfg placement: " + placement);
    }
}

/// <summary>
/// What the store hands over for one purchase; the price is in cents.
/// </summary>
public class PurchaseData
{
    public class ProductInfo
    {
        public string productID;
        public string title;
        public string currency;
        public double price;
    }

    public class UserInfo
    {
        public string quantity;
        public string receiptType;
        public ProductInfo productInfo;
    }

    public UserInfo BFG_PURCHASE_OBJECT_USER_INFO_KEY;
}
