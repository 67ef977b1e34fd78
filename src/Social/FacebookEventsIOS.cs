/*
 * Passes event calls straight to native functions linked into the app binary. No exceptions are
 * caught here, so a failed native lookup reaches the caller. Install events are not forwarded.
 */
using System.Runtime.InteropServices;

namespace Social
{
    public class FacebookEventsIOS : IFacebookEvents
    {
        /// <summary>
        /// "__Internal" makes these functions resolve against symbols compiled into the app itself,
        /// not against a separate library.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void __logCompletedTutorialEvent(string contentId, bool succeeded);

        [DllImport("__Internal")]
        private static extern void __logInitiatedCheckoutEvent(string contentId, string type, int items,
            bool infoAvailable, string currencies, double price);

        [DllImport("__Internal")]
        private static extern void __logPurchasedEvent(int numItems, string type, string contentId, string currencies,
            double price, string result);

        public FacebookEventsIOS() { }

        public void LogCompletedTutorialEvent(int contentId, bool succeeded)
        {
            // The native function takes the content id as a string, so the int is converted here.
            __logCompletedTutorialEvent(contentId.ToString(), succeeded);
        }

        public void LogInitiatedCheckoutEvent(string contentId, string type, int items, bool infoAvailable,
            string currencies, double price)
        {
            __logInitiatedCheckoutEvent(contentId, type, items, infoAvailable, currencies, price);
        }

        public void LogPurchasedEvent(int numItems, string type, string contentId, string currencies, double price,
            string result)
        {
            __logPurchasedEvent(numItems, type, contentId, currencies, price, result);
        }

        /// <summary>
        /// The body is empty, so install events are dropped on this path.
        /// </summary>
        public void LogInstallEvent() { }
    }
}
