/*
 * Satisfies IFacebookEvents without sending anything: each method ignores its arguments and only
 * writes a fixed line to the Unity console, so callers can log events on platforms that have no
 * native bridge.
 */
using UnityEngine;

namespace Social
{
    public class EmptyFacebookEvents : IFacebookEvents
    {
        public EmptyFacebookEvents() { }

        /// <summary>
        /// The contentId and succeeded values appear nowhere in the logged message.
        /// </summary>
        public void LogCompletedTutorialEvent(int contentId, bool succeeded) { Debug.Log("FB Complete Tutorial Event"); }

        public void LogInitiatedCheckoutEvent(string contentId, string type, int items, bool infoAvailable,
            string currencies, double price)
        {
            Debug.Log("FB Checkout Event");
        }

        public void LogPurchasedEvent(int numItems, string type, string contentId, string currencies, double price,
            string result)
        {
            Debug.Log("FB Purchase Event");
        }

        public void LogInstallEvent()
        {
            Debug.Log("FB Install Event");
        }
    }
}
