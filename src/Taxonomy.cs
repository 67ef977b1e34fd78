/*
 * Sends analytics events through a static reporting call, gated by a session flag that only this
 * class changes. StartSession raises the flag and sends a session-start event. StopSession sends
 * the end event and then lowers the flag, and SendEvent drops events while no session is active.
 * Events go out at once or through a coroutine on StateManager that waits two frames; with debug
 * on, events and status messages also go to the Unity log.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using TelreVex.MagicBakery;

public class Taxonomy : TaxonomyConsts
{
    /// <summary>
    /// Only stored and returned here, and nothing else in this class reads it.
    /// </summary>
    private static string _currentEventName = string.Empty;

    private static bool debugEnabled = false;
    private static bool _sessionInProgress = false;

    public static void EnableDebug()
    {
        debugEnabled = true;
    }
    public static void DisableDebug()
    {
        debugEnabled = false;
    }

    static public string CurrentEventName {
        get {
            return _currentEventName;
        }
        set {
            _currentEventName = value;
        }
    }

    //START SESSION
    public static void StartSession(bool enableDebug = false)
    {
        // Passing true switches debug on for good, while passing false leaves any earlier setting
        // as it was.
        if (enableDebug)
        {
            EnableDebug();
        }
        PrintDebugMessage("Starting session");

        if (UsingSupportedPlatform())
        {
            if (!_sessionInProgress)
            {
                // The flag is raised before the start event is sent, because SendEvent drops every
                // event while no session is active.
                _sessionInProgress = true;
                SendEvent(TaxonomyEventData.SessionStatusChange(true));
            }
            else
            {
                PrintDebugMessage("Session start failed. Session already active");
            }
        }
    }

    //STOP SESSION
    public static void StopSession()
    {
        PrintDebugMessage("Stopping session");

        if (UsingSupportedPlatform())
        {
            if (_sessionInProgress)
            {
                // Sent at once and before the flag is cleared, so the end event passes the session
                // check and is not left to a coroutine.
                SendEvent(TaxonomyEventData.SessionStatusChange(false), true);
                _sessionInProgress = false;
            }
            else
            {
                PrintDebugMessage("Session stop failed. Session is not active");
            }
        }
    }

    //SEND EVENT
    public static void SendEvent(TaxonomyEventData eventData, bool sendImmedietly = false)
    {
        if (!_sessionInProgress)
        {
            PrintDebugMessage("Event sending failed. No active session");
            return;
        }
        if (debugEnabled)
            LogEvent(eventData);

        if (sendImmedietly)
        {
            LogCustomEvent(eventData);
        }
        else
        {
            // The session check happens only here, so an event queued during a session is still
            // sent if the session ends within the next two frames.
            StateManager.Instance.StartCoroutine(LogCustomEventCoroutine(eventData));
        }
    }
    /// <summary>
    /// Вызывал перед конец уровня все добытые призы и записывал в аналитику
    /// </summary>
    /// <param name="currReward"></param>
    public static void SendTaxonomyReward(List<RewardItem> currReward)
    {
        // Each reward becomes one economy event carrying its quantity and its id's name. Coins are
        // typed premium and every other id is typed powerup.
        foreach (RewardItem rItem in currReward)
        {

            string typeOf = rItem.id.ToString();
            if (rItem.id.Equals(GeneralItemId.coin))
            {
                SendEvent(TaxonomyEventData.EconomyEvent(TaxonomyConsts.TYPE_PREMIUM, false, rItem.quantity, typeOf, 0));
            }
            else
            {
                SendEvent(TaxonomyEventData.EconomyEvent(TaxonomyConsts.TYPE_POWERUP, false, rItem.quantity, typeOf, 0));
            }
        }
    }

    //LOG EVENT
    private static void LogEvent(TaxonomyEventData eventData)
    {
        //Debug
        string logMessage = "SENDING BFG Analytics \n";
        logMessage += "Action: " + eventData.eventAction + "\n";
        logMessage += "Category: " + eventData.eventCategory + "\n";
        logMessage += "Level: " + eventData.eventLevel + "\n";
        logMessage += "Name: " + eventData.eventName + "\n";
        logMessage += "Type: " + eventData.eventType + "\n";
        logMessage += "Value: " + eventData.eventValue + "\n";
        logMessage += " -> Data: \n";
        foreach (KeyValuePair<string, string> dataEntry in eventData.eventData)
        {
            logMessage += "Key: " + dataEntry.Key + "; Value: " + dataEntry.Value + "\n";
        }
        logMessage += "Data <-";
        Debug.Log(logMessage);
    }

    private static IEnumerator LogCustomEventCoroutine(TaxonomyEventData eventData)
    {
        // Two frames pass before the event is reported.
        yield return null;
        yield return null;
        bfgGameReporting.logCustomEvent(
            eventData.eventAction,
            eventData.eventValue,
            eventData.eventLevel,
            eventData.eventCategory,
            eventData.eventType,
            eventData.eventName,
            eventData.eventData
        );
    }

    private static void LogCustomEvent(TaxonomyEventData eventData)
    {
        bfgGameReporting.logCustomEvent(
        eventData.eventAction,
        eventData.eventValue,
        eventData.eventLevel,
        eventData.eventCategory,
        eventData.eventType,
        eventData.eventName,
        eventData.eventData
        );
    }

    //USING SUPPORTED PLATFORM
    private static bool UsingSupportedPlatform()
    {
        // Always true, so the platform test never blocks a session change.
        return true;
    }

    private static void PrintDebugMessage(string message)
    {
        if (debugEnabled)
            Debug.Log(message);
    }
}
