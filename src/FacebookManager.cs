/*
 * Keeps one FacebookManager, built on first access, that owns the friends cache loaded from local
 * data in its constructor, the game-requests controller and the sign-in flow. Friends and pending
 * request ids live in the cache object, so CacheAllFriendsData writes both back. Connect signs in
 * through FacebookLogin, stores the returned id in player progress and raises
 * OnConnectionStatusChange only when sign-in succeeds.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's Facebook connection, friends and life requests.
/// </summary>
public class FacebookManager
{
    private const string FRIENDS_CACHE_FILE = "FacebookFriendsCache";

    public delegate void ConnectionStatusChange(bool isConnected);
    public static event ConnectionStatusChange OnConnectionStatusChange;

    private static FacebookManager _instance;

    public static FacebookManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FacebookManager();
                _instance.GameRequests = new FacebookGameRequestsController();
            }
            return _instance;
        }
    }

    private FacebookFriendsCache _cache;

    public AnalyticsConstantEvents.Locations connectLocation;

    private FacebookManager()
    {
        string data = LocalDataManager.LoadData(FRIENDS_CACHE_FILE, true);
        // With no saved data a new cache is made and LoadedFromCache is false; saved data is
        // deserialized and marked true.
        _cache = data == null ? new FacebookFriendsCache() : LocalDataManager.Deserialize<FacebookFriendsCache>(data);
        _cache.LoadedFromCache = data != null;
    }

    public bool LoadedFromCache
    {
        get { return _cache.LoadedFromCache; }
    }

    /// <summary>
    /// The cached friends; off a mobile platform, with none cached, the simulated ones.
    /// </summary>
    public List<FacebookFriendData> facebookFriends
    {
        get
        {
            // The simulated friends are assigned into the cache itself, so a later
            // CacheAllFriendsData saves them too.
            if (_cache.friends.Count == 0 && !Application.isMobilePlatform)
                _cache.friends = FacebookFriendsSimulator.Instance.Friends;
            return _cache.friends;
        }
    }

    public List<string> currentRequestIds
    {
        get { return _cache.currentRequestIds; }
        set { _cache.currentRequestIds = value; }
    }

    public FacebookGameRequestsController GameRequests { get; private set; }

    public FacebookFriendData GetFriendData(string id)
    {
        return facebookFriends.Find(f => f.id == id);
    }

    public void CacheAllFriendsData()
    {
        // Writes the whole cache, the pending request ids included, not only the friends.
        LocalDataManager.SaveData(Path.Combine(Application.persistentDataPath, FRIENDS_CACHE_FILE), LocalDataManager.Serialize(_cache));
    }

    /// <summary>
    /// Signs in to Facebook from the given location and keeps the player's Facebook id.
    /// </summary>
    public void Connect(AnalyticsConstantEvents.Locations location)
    {
        connectLocation = location;
        AnalyticService.FacebookLoginStart();
        // On success the id is saved under the "fb" key of social before completion is reported
        // and listeners hear true; a refusal goes straight to FacebookLoginFail and the status
        // event is not raised.
        FacebookLogin.LogIn(id =>
        {
            PlayerProgressManager.Instance.progress.social["fb"] = id;
            PlayerProgressManager.Instance.SaveProgress();
            AnalyticService.FacebookLoginComplete();
            if (OnConnectionStatusChange != null)
                OnConnectionStatusChange(true);
        }, AnalyticService.FacebookLoginFail);
    }
}
