/*
 * Builds a fixed-size list of fake friends with random ids, avatar links, episodes and levels,
 * plus the current user's record, behind a lazily created shared instance. The first read of
 * Friends builds the list and also requests the user's image. The user record is set only inside
 * that image callback, so UserData may still return null if the callback has not run yet.
 * LogFriends prints a numbered summary of any list to the Unity console.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FacebookFriendsSimulator
{
    private const int FRIENDS_COUNT = 2;

    private List<FacebookFriendData> _friends;
    private FacebookFriendData _userData;

    private static FacebookFriendsSimulator _instance;

    /// <summary>
    /// Each friend picks a random entry here; the single entry yields "Episode_1" with levels 6 to
    /// 13.
    /// </summary>
    private EpisodeData[] EPISODES_DATA = {        
        new EpisodeData(0, 6, 14)                                      
    };

    public struct EpisodeData
    {
        public string EpisodeString;
        public int EpisodeNumber;
        public int MinLevel;
        public int MaxLevel;

        public EpisodeData(string episode, int minLevel, int maxLevel)
        {
            EpisodeString = episode;
            EpisodeNumber = 0;
            MinLevel = minLevel;
            MaxLevel = maxLevel;
        }

        public EpisodeData(int zeroBasedEpisodeNumber, int minLevel, int maxLevel)
        {
            // The label is one-based, so a zero-based number of 0 gives "Episode_1".
            EpisodeString = "Episode_" + (zeroBasedEpisodeNumber + 1);
            EpisodeNumber = zeroBasedEpisodeNumber;
            MinLevel = minLevel;
            MaxLevel = maxLevel;
        }
    }

    public List<FacebookFriendData> Friends
    {
        get
        {
            if (_friends == null)
            {
                _friends = SimulateFriends();
                LoadUserData();
            }

            return _friends;
        }
    }

    public FacebookFriendData UserData
    {
        get
        {
            // A null or empty id also triggers a reload, so reads keep retrying until an "fb" id
            // is found.
            if (_userData == null || string.IsNullOrEmpty(_userData.id))
            {
                LoadUserData();
            }

            return _userData;
        }
    }

    public static FacebookFriendsSimulator Instance
    {
        get { return _instance ?? (_instance = new FacebookFriendsSimulator()); }
    }

    List<FacebookFriendData> SimulateFriends()
    {
        List<FacebookFriendData> simulatedList = new List<FacebookFriendData>();

        for (int i = 0; i < FRIENDS_COUNT; i++)
        {
            EpisodeData episodeData = EPISODES_DATA[UnityEngine.Random.Range(0, EPISODES_DATA.Length)];

            FacebookFriendData friendData = new FacebookFriendData();
            friendData.id = UnityEngine.Random.Range(0f, 500f).ToString();
            // The integer overload of Random.Range excludes its upper bound, so the avatar number
            // is 1 or 2.
            friendData.iconLink = "https%3A%2F%2Favatars.example%2F" +
                                  "fakeavatar" + UnityEngine.Random.Range(1, 3) + ".png";
            friendData.currentEpisode = episodeData.EpisodeString;
            // The upper bound is exclusive, so MaxLevel itself is never assigned.
            friendData.currentLevel = UnityEngine.Random.Range(episodeData.MinLevel, episodeData.MaxLevel);
            friendData.name = "SuperUser_" + i;
            simulatedList.Add(friendData);
        }

        return simulatedList;
    }

    public void LogFriends(List<FacebookFriendData> friends)
    {
        string text = (friends == null ? "NULL" : friends.Count.ToString() ) + " FRIENDS LOG: \n";

        if (friends != null)
        {
            for (int i = 0; i < friends.Count; i++)
            {
                // The one-based index is the last argument ({4}) but is printed first on each
                // line.
                text += String.Format("{4}) Level: {0}, Episode: {1}, Name: {2}, Level in game: {3} \n",
                    friends[i].currentLevel, friends[i].currentEpisode, friends[i].name, friends[i].levelInGame, i + 1);
            }
        }

        Debug.Log(text);
    }

    void LoadUserData()
    {
        Social.User.GetUserImage(OnPlayerIconLoaded);
    }

    void OnPlayerIconLoaded(Sprite icon)
    {
        string id;
        // When there is no "fb" entry, TryGetValue leaves id null.
        PlayerProgressManager.Instance.progress.social.TryGetValue("fb", out id);
        _userData = new FacebookFriendData { id = id, iconCache = icon };
    }
}
