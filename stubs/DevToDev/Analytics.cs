// Stand-in for the devtodev analytics SDK. It sends nothing: it keeps each call it receives, with
// its parameters, in Received and logs it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DevToDev
{
    public enum AccrualType
    {
        Earned,
        Purchased
    }

    public enum ReferralProperty
    {
        Source,
        Campaign
    }

    public class CustomEventParams
    {
        public readonly Dictionary<string, object> Params = new Dictionary<string, object>();

        public void AddParam(string key, int value) { Params[key] = value; }
        public void AddParam(string key, long value) { Params[key] = value; }
        public void AddParam(string key, double value) { Params[key] = value; }
        public void AddParam(string key, string value) { Params[key] = value; }

        public override string ToString()
        {
            return string.Join(", ", Params.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class LocationEventParams
    {
        public bool? SuccessfulCompletion;
        public long Duration;
        public Dictionary<string, int> Spent;
        public Dictionary<string, int> Earned;

        public void SetSuccessfulCompletion(bool isCompleted) { SuccessfulCompletion = isCompleted; }
        public void SetDuration(long duration) { Duration = duration; }
        public void SetSpent(Dictionary<string, int> resources) { Spent = resources; }
        public void SetEarned(Dictionary<string, int> resources) { Earned = resources; }

        public override string ToString()
        {
            return "completed=" + SuccessfulCompletion + ", duration=" + Duration +
                   ", spent={" + Spent?.Aggregate("", (s, p) => s + p.Key + ":" + p.Value + " ") +
                   "}, earned={" + Earned?.Aggregate("", (s, p) => s + p.Key + ":" + p.Value + " ") + "}";
        }
    }

    public static class Analytics
    {
        /// <summary>
        /// Every call in the order received: its name and what came with it.
        /// </summary>
        public static readonly List<KeyValuePair<string, object>> Received = new List<KeyValuePair<string, object>>();

        public static string UserId { get; set; }
        public static string ApplicationVersion { get; set; }
        public static string AppId { get; private set; }

        /// <summary>
        /// Ignored here, and every call is logged through Debug.Log whatever is passed; the
        /// devtodev SDK uses this switch to turn its own logging on or off.
        /// </summary>
        public static void SetActiveLog(bool isActive) { }

        /// <summary>
        /// The secret key is dropped here; the devtodev SDK needs both keys to identify the app to
        /// its service.
        /// </summary>
        public static void Initialize(string appId, string secretKey) { AppId = appId; Receive("Initialize", "user=" + UserId + ", version=" + ApplicationVersion); }
        public static void CustomEvent(string eventName, CustomEventParams eventParams) { Receive(eventName, eventParams); }
        public static void StartSession() { Receive("StartSession", ""); }
        public static void EndSession() { Receive("EndSession", ""); }
        public static void Tutorial(int step) { Receive("Tutorial", step); }
        public static void Referral(Dictionary<ReferralProperty, string> referral) { Receive("Referral", string.Join(", ", referral)); }
        public static void CurrencyAccrual(int amount, string currencyName, AccrualType accrualType) { Receive("CurrencyAccrual", amount + " " + currencyName + " " + accrualType); }
        public static void LevelUp(int level, Dictionary<string, int> resources) { Receive("LevelUp", level + " " + string.Join(", ", resources)); }
        public static void InAppPurchase(string purchaseId, string purchaseType, int purchaseAmount, int purchasePrice, string purchaseCurrency) { Receive("InAppPurchase", string.Join(" ", purchaseId, purchaseType, purchaseAmount, purchasePrice, purchaseCurrency)); }
        public static void StartProgressionEvent(string locationName, LocationEventParams eventParams) { Receive("StartProgressionEvent:" + locationName, eventParams); }
        public static void EndProgressionEvent(string locationName, LocationEventParams eventParams) { Receive("EndProgressionEvent:" + locationName, eventParams); }

        public static class ActiveUser
        {
            public static void SetUserData(string key, string value) { Receive("SetUserData", key + "=" + value); }
        }

        private static void Receive(string name, object data)
        {
            Received.Add(new KeyValuePair<string, object>(name, data));
            Debug.Log("devtodev " + name + ": " + data);
        }
    }
}
