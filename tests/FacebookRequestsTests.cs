using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class FacebookRequestsTests : Game
{
    private static readonly RequestType[] Both = { RequestType.SendLife, RequestType.AskForLife };

    private static void Waiting(string receiver, string sender, string type, string id)
    {
        FacebookRequestsManager.Requests.Add(new KeyValuePair<string, RequestData>(receiver, new RequestData { from = new From { id = sender }, data = type, id = id }));
    }

    private static void SignedIn()
    {
        Progress.social["fb"] = FacebookLogin.Account = "player";
        FacebookLogin.LogIn(id => { }, () => { });
    }

    [Fact]
    public void AConnectedPlayerReceivesSendsAndWaitsADay()
    {
        var friends = FacebookManager.Instance.facebookFriends;
        var controller = FacebookManager.Instance.GameRequests;
        Waiting("player", friends[0].id, "AskForLife", "r1");
        FacebookLogin.Account = "player";
        FacebookManager.Instance.Connect(AnalyticsConstantEvents.Locations.Main);

        Assert.Equal("player", Progress.social["fb"]);
        Assert.Equal(new[] { "FacebookLoginStart", "FacebookLoginComplete" }, DevToDev.Analytics.Received.Select(e => e.Key).Where(k => k.StartsWith("Facebook")));
        Assert.Equal(friends[0].id, Assert.Single(controller.GetReceivedRequests(new[] { RequestType.AskForLife })).senderId);
        Assert.Empty(controller.GetReceivedRequests(new[] { RequestType.SendLife }));

        controller.SendRequest(new List<string> { friends[0].id }, RequestType.SendLife);
        Assert.False(controller.CanSendRequestTo(RequestType.SendLife, friends[0].id));
        Assert.True(controller.CanSendRequestTo(RequestType.AskForLife, friends[0].id));
        Assert.Contains("\"sendRequestTime\": " + friends[0].sendRequestTime, LocalDataManager.LoadData("FacebookFriendsCache", true));

        Application.isMobilePlatform = true;
        controller.SendRequest(new List<string> { friends[1].id }, RequestType.AskForLife);
        Assert.Contains(FacebookRequestsManager.Requests, r => r.Key == friends[1].id && r.Value.data == "AskForLife");
        Assert.False(controller.CanSendRequestTo(RequestType.AskForLife, friends[1].id));

        FacebookFriendsSimulator.Instance.LogFriends(friends);
        Assert.Equal(2, Debug.Logs.Last().Split('\n').Count(l => l.Contains(") Level: ")));
        Assert.Equal("player", FacebookFriendsSimulator.Instance.UserData.id);
    }

    [Fact]
    public void OffMobileEachFriendSendsOneAndRepeatsAndUnknownTypesAreDeleted()
    {
        SignedIn();
        var controller = FacebookManager.Instance.GameRequests;
        Assert.Equal(FacebookManager.Instance.facebookFriends.Select(f => f.id), controller.GetReceivedRequests(Both).Select(r => r.senderId).Reverse());

        Waiting("player", "a", "SendLife", "old");
        Waiting("player", "a", "SendLife", "new");
        Waiting("player", "b", "Cake", "unknown");
        FacebookRequestsManager.UpdateReceivedRequests();

        Assert.Equal("new", Assert.Single(controller.GetReceivedRequests(Both)).requestId);
        Assert.Equal("new", Assert.Single(FacebookRequestsManager.Requests).Value.id);
    }

    [Fact]
    public void OffMobileASendAfterEveryRequestIsCollectedRecordsTheTime()
    {
        SignedIn();
        var controller = FacebookManager.Instance.GameRequests;
        var friend = FacebookManager.Instance.facebookFriends[0];
        controller.GetReceivedRequests(Both).ForEach(r => controller.DeleteRequest(r.requestId));
        Assert.Empty(controller.GetReceivedRequests(Both));

        controller.SendRequest(new List<string> { friend.id }, RequestType.AskForLife);

        Assert.False(controller.CanSendRequestTo(RequestType.AskForLife, friend.id));
    }

    [Fact]
    public void EachRequestTypeWaitsADayPerFriend()
    {
        SignedIn();
        var controller = FacebookManager.Instance.GameRequests;
        var friends = FacebookManager.Instance.facebookFriends;
        long now = DateOptions.ConvertToTimestamp(DateTime.UtcNow);
        friends.ForEach(f => f.askRequestTime = f.sendRequestTime = now - 23 * 3600);
        friends[1].sendRequestTime = now - 25 * 3600;

        Assert.False(controller.CanSendRequestTo(RequestType.AskForLife, friends[1].id));
        Assert.True(controller.CanSendRequestTo(RequestType.SendLife, friends[1].id));
        Assert.False(controller.CanSendRequestTo(RequestType.SendLife, friends[0].id));
        Assert.False(controller.CanSendRequestTo(RequestType.SendLife, "stranger"));
        Assert.False(controller.CanSendAnyRequest(RequestType.AskForLife));
        Assert.True(controller.CanSendAnyRequest(RequestType.SendLife));
    }

    [Fact]
    public void NothingIsSentOfflineOrWithoutAFacebookId()
    {
        Application.isMobilePlatform = true;
        var controller = FacebookManager.Instance.GameRequests;
        controller.SendRequest(new List<string> { "friend" }, RequestType.SendLife);

        SignedIn();
        Application.internetReachability = NetworkReachability.NotReachable;
        controller.SendRequest(new List<string> { "friend" }, RequestType.SendLife);

        Assert.Empty(FacebookRequestsManager.Requests);
    }

    [Fact]
    public void TheFriendsCacheReadsBackAfterASend()
    {
        SignedIn();
        var controller = FacebookManager.Instance.GameRequests;
        var friend = FacebookManager.Instance.facebookFriends[1];
        controller.SendRequest(new List<string> { friend.id }, RequestType.SendLife);
        var requestIds = FacebookManager.Instance.currentRequestIds.ToList();
        Assert.False(FacebookManager.Instance.LoadedFromCache);

        Forget<FacebookManager>();

        Assert.True(FacebookManager.Instance.LoadedFromCache);
        Assert.Equal(friend.sendRequestTime, FacebookManager.Instance.GetFriendData(friend.id).sendRequestTime);
        Assert.Equal(requestIds, FacebookManager.Instance.currentRequestIds.Take(requestIds.Count));
        Assert.Null(FacebookManager.Instance.GetFriendData("stranger"));
    }
}
