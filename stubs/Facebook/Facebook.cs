// Stand-in for Facebook: its game-request service, kept in memory, and its sign-in. A request is
// stored for each receiver; the player receives those addressed to the account signed in.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum RequestState
{
    SUCCEEDED,
    FAILED
}

public class From
{
    public string id;
    public string name;
}

public class RequestData
{
    public From from;
    public string data;
    public string id;
}

public class ReceiveRequestData
{
    public RequestState requestState;
    public List<RequestData> data;
}

public class SendRequestData
{
    public string request;
    public RequestState requestState;
    public string requestType;
    public List<string> to;
}

public class DeleteRequestData
{
    public string requestId;
}

public static class FacebookRequestsManager
{
    /// <summary>
    /// Each stored request with the id of its receiver.
    /// </summary>
    public static readonly List<KeyValuePair<string, RequestData>> Requests = new List<KeyValuePair<string, RequestData>>();
    public static readonly List<string> Invited = new List<string>();
    private static int _lastId;

    public static event Action<SendRequestData> RequestSended;
    public static event Action<DeleteRequestData> RequestDeleted;
    public static event Action<ReceiveRequestData> RequestReceived;

    public static void SendRequest(string requestType, string[] to, int count)
    {
        var request = "request" + ++_lastId;
        var receivers = to.Take(count).ToList();
        foreach (var receiver in receivers)
        {
            var data = new RequestData { from = new From { id = FacebookLogin.UserId, name = FacebookLogin.UserId }, data = requestType, id = request + "_" + receiver };
            Requests.Add(new KeyValuePair<string, RequestData>(receiver, data));
        }
        Debug.Log("Facebook request " + requestType + " sent to " + string.Join(", ", receivers));
        RequestSended?.Invoke(new SendRequestData { request = request, requestState = RequestState.SUCCEEDED, requestType = requestType, to = receivers });
    }

    public static void UpdateReceivedRequests()
    {
        var received = Requests.Where(r => r.Key == FacebookLogin.UserId).Select(r => r.Value).ToList();
        Debug.Log("Facebook requests received: " + received.Count);
        RequestReceived?.Invoke(new ReceiveRequestData { requestState = RequestState.SUCCEEDED, data = received });
    }

    public static void DeleteRequests(string requestId)
    {
        Requests.RemoveAll(r => r.Value.id == requestId);
        Debug.Log("Facebook request deleted: " + requestId);
        RequestDeleted?.Invoke(new DeleteRequestData { requestId = requestId });
    }

    public static void InviteFriends(List<string> receivers)
    {
        Invited.AddRange(receivers);
        Debug.Log("Facebook invitation to " + string.Join(", ", receivers));
    }
}

public static class FacebookLogin
{
    /// <summary>
    /// The Facebook account on this device; without one, signing in is refused.
    /// </summary>
    public static string Account { get; set; }
    public static string UserId { get; private set; }

    public static void LogIn(Action<string> onLoggedIn, Action onRefused)
    {
        // Both callbacks run before LogIn returns, while a real Facebook sign-in finishes later,
        // after its dialog.
        if (string.IsNullOrEmpty(Account))
        {
            Debug.Log("Facebook sign-in refused");
            onRefused();
            return;
        }
        UserId = Account;
        Debug.Log("Facebook signed in: " + UserId);
        onLoggedIn(UserId);
    }
}
