/*
 * Forwards each IFacebookEvents call to a Java class whose name is the app identifier followed by
 * ".FCFacebookEvents". Every call builds a fresh AndroidJavaObject, invokes one Java method by
 * name with the arguments in order, and disposes the object. Any exception is caught and logged,
 * so a missing Java class or method does not reach the caller.
 */
using System;
using UnityEngine;

namespace Social
{
    public class FacebookEventsAndroid : IFacebookEvents
    {
        /// <summary>
        /// Application.identifier is read once, when the instance is created, so the class name
        /// stays fixed for this object's life.
        /// </summary>
        private string androidActivityPackageName = Application.identifier + ".FCFacebookEvents";

        public FacebookEventsAndroid() { }

        public void LogCompletedTutorialEvent(int contentId, bool succeeded)
        {
            try
            {
                // The Java method name and the argument order must match the Java side exactly, or
                // Call throws and the exception is only logged.
                using (var androidActivity = new AndroidJavaObject(androidActivityPackageName))
                    androidActivity.Call("logCompletedTutorialEvent", contentId, succeeded);
            }
            catch (Exception exc) { Debug.LogError("LogCompletedTutorialEvent EXCEPTION " + exc.Message); }
        }

        public void LogInitiatedCheckoutEvent(string contentId, string type, int items, bool infoAvailable,
            string currencies, double price)
        {
            try
            {
                using (var androidActivity = new AndroidJavaObject(androidActivityPackageName))
                    androidActivity.Call("logInitiatedCheckoutEvent", contentId, type, items, infoAvailable, currencies,
                        price);
            }
            catch (Exception exc) { Debug.LogError("LogInitiatedCheckoutEvent EXCEPTION " + exc.Message); }
        }

        public void LogPurchasedEvent(int numItems, string type, string contentId, string currencies, double price,
            string result)
        {
            try
            {
                using (var androidActivity = new AndroidJavaObject(androidActivityPackageName))
                    androidActivity.Call("logPurchasedEvent", numItems, type, contentId, currencies, price, result);
            }
            catch (Exception exc) { Debug.LogError("LogPurchasedEvent EXCEPTION " + exc.Message); }
        }

        public void LogInstallEvent()
        {
            try
            {
                // The log text here says "InstallEvent" rather than the method name, unlike the
                // other three methods.
                using (var androidActivity = new AndroidJavaObject(androidActivityPackageName))
                    androidActivity.Call("logInstallEvent");
            }
            catch (Exception exc) { Debug.LogError("InstallEvent EXCEPTION " + exc.Message); }
        }
    }
}
