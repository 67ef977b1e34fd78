namespace Social
{
    /// <summary>
    /// Facebook's app events, sent through the platform's native plugin.
    /// </summary>
    public interface IFacebookEvents
    {
        void LogCompletedTutorialEvent(int contentId, bool succeeded);

        void LogInitiatedCheckoutEvent(string contentId, string type, int items, bool infoAvailable, string currencies,
            double price);

        void LogPurchasedEvent(int numItems, string type, string contentId, string currencies, double price,
            string result);

        void LogInstallEvent();
    }
}
