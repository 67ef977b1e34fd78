/*
 * Keeps the in-memory list of received game requests and enforces timing limits on fetching and
 * sending them. The constructor subscribes to static request and connection events. Fetched
 * requests pass through OnRequestsReceived and AddRequest, which replace the active list, delete
 * unparseable or duplicate entries on the server and raise AddedRequest. Deletions and sends
 * report back through OnRequestDeleted and OnRequestSended. These update the friend records and
 * request ids held by FacebookManager and persist them with CacheAllFriendsData. A send queued in
 * toSendAfterDeleteIDS runs only after the next successful deletion of an active request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Social;
using UnityEngine;

public class FacebookGameRequestsController
{
    /// <summary>
    /// Per-friend cooldown in seconds: 24 * 60 * 60 = 86400, so a friend can receive the same type
    /// of request again only once a day.
    /// </summary>
    private const int _sendRequestsTimeout = 24 * 60 * 60;
    /// <summary>
    /// Minimum number of seconds between fetches of received requests, compared against
    /// _lastUpdatedTime in CanUpdateRequests.
    /// </summary>
    private const int _updateRequestsTimeout = 60;

    /// <summary>
    /// Reset on each successful fetch and raised only for request ids not already in
    /// FacebookManager's cached id list.
    /// </summary>
    private int _newReceivedLivesCount;
    private List<FacebookRequestData> _activeRequests = new List<FacebookRequestData>();
    /// <summary>
    /// Starts at DateTime.MinValue, so the first fetch is never throttled; it is set only after a
    /// successful, non-empty fetch.
    /// </summary>
    private DateTime _lastUpdatedTime;
    /// <summary>
    /// Pending send that OnRequestDeleted performs and then clears after the next active request is
    /// deleted. The list must be non-empty and the type must not be None.
    /// </summary>
    public List<string> toSendAfterDeleteIDS;
    public RequestType toSendAfterDeleteTYPE;

    /// Occurs when the element is added.
    public event Action<FacebookRequestData> AddedRequest = a => { };

    /// Occurs when the element is removed.
    public event Action<FacebookRequestData> RemovedRequest = a => { };

    /// <summary>
    /// Subscribes to static events of FacebookRequestsManager and FacebookManager, so the handlers
    /// below run on this instance for every later send, delete, fetch and connect.
    /// </summary>
    public FacebookGameRequestsController()
    {
        FacebookRequestsManager.RequestSended += OnRequestSended;
        FacebookRequestsManager.RequestDeleted += OnRequestDeleted;
        FacebookRequestsManager.RequestReceived += OnRequestsReceived;
        FacebookManager.OnConnectionStatusChange += OnFBConnectionStatusChanged;

        /// For test
        if (!Application.isMobilePlatform && User.HasFacebookId())
        {
            // Builds a fake successful fetch with one request per known friend, so the receive
            // flow can be exercised off mobile.
            ReceiveRequestData testModel = new ReceiveRequestData();
            testModel.requestState = RequestState.SUCCEEDED;
            testModel.data = new List<RequestData>();

            for (int i = 0; i < FacebookManager.Instance.facebookFriends.Count; i++)
            {
                // Range(0, 11) returns an int from 0 to 10, so the six even values give SendLife
                // and the five odd ones give AskForLife.
                RequestType requestType = UnityEngine.Random.Range(0, 11) % 2 == 0 ? RequestType.SendLife : RequestType.AskForLife;

                RequestData data = new RequestData();
                data.from = new From() { id = FacebookManager.Instance.facebookFriends[i].id, name = FacebookManager.Instance.facebookFriends[i].name };
                data.data = requestType.ToString();
                data.id = UnityEngine.Random.Range(0f, 200f) + "requstid";

                testModel.data.Add(data);
            }

            // Fed straight into the handler, so this replaces any active requests exactly as a
            // real fetch would.
            OnRequestsReceived(testModel);
        }
    }

    ~FacebookGameRequestsController ()
    {
        FacebookRequestsManager.RequestSended -= OnRequestSended;
        FacebookRequestsManager.RequestDeleted -= OnRequestDeleted;
        FacebookRequestsManager.RequestReceived -= OnRequestsReceived;
        FacebookManager.OnConnectionStatusChange -= OnFBConnectionStatusChanged;
    }


    public void UpdateReceivedRequests()
    {
        // Both gates must pass: at least 60 seconds since the last successful fetch, plus an
        // internet connection and a stored Facebook id. The result arrives later through
        // RequestReceived.
        if (!CanUpdateRequests() || !CanSendRequest())
            return;

        FacebookRequestsManager.UpdateReceivedRequests();
    }

    public List<FacebookRequestData> GetReceivedRequests(RequestType[] types)
    {
        List<FacebookRequestData> requests = new List<FacebookRequestData> ();
        // Returns a new list that keeps the order of _activeRequests; a null types array makes
        // Contains throw.
        for (int i = 0; i < _activeRequests.Count; i++) 
        {
            if (types.Contains (_activeRequests [i].requestType)) 
            {
                requests.Add (_activeRequests [i]);
            }
        }
        return requests;
    }

    public void DeleteRequest(string requestId)
    {
        if (string.IsNullOrEmpty(requestId))
            return;
                Debug.Log("***** Start delete request "+requestId);
        // Only asks for the deletion. The local list changes later in OnRequestDeleted, and only
        // if the id is among the active requests.
        FacebookRequestsManager.DeleteRequests(requestId);
    }

    public void SendRequest(List<string> receiverId, RequestType requestType)
    {
        if (!CanSendRequest())
            return;
        
        if (receiverId == null || receiverId.Count == 0)
        {
            Debug.Log("Request was no sent because the list of receiver is null or empty!");
            return;
        }

        // On mobile the result comes back via RequestSended. Off mobile a successful result is
        // built here and handled synchronously, which stamps the send times at once.
        if (Application.isMobilePlatform)
        {
            FacebookRequestsManager.SendRequest(requestType.ToString(), receiverId.ToArray(), receiverId.Count);
        }
        else
        {
            SendRequestData sendData = new SendRequestData();
            // Off mobile, the send is simulated and reuses the first active request id, or none
            // when there are no active requests.
            sendData.request = _activeRequests.Count > 0 ? _activeRequests.First().requestId : null;
            sendData.requestState = RequestState.SUCCEEDED;
            sendData.requestType = requestType.ToString();
            sendData.to = receiverId;
            OnRequestSended(sendData);
        }
    }
    public void InviteFriends(List<string> receiverId)
    {
        FacebookRequestsManager.InviteFriends(receiverId);
    }

    private bool CanUpdateRequests()
    {
        // Example: after a fetch at 12:00:00 UTC, a call at 12:00:59 gives 59 seconds and is
        // refused; from 12:01:00 it is allowed.
        TimeSpan diff = DateTime.UtcNow.Subtract(_lastUpdatedTime);
        return diff.TotalSeconds >= _updateRequestsTimeout;
    }

    public bool CanSendRequest()
    {
        return ServerManager.Instance.IsActiveInternetConnection(false) && User.HasFacebookId();
    }

    public bool CanSendAnyRequest(RequestType type)
    {
        // Returns true as soon as one friend's stamp for this type is more than 86400 seconds old,
        // and false when there are no friends. For a type other than AskForLife or SendLife the
        // time stays MinValue, so any friend qualifies.
        for (int i = 0; i < FacebookManager.Instance.facebookFriends.Count; i++)
        {
            DateTime time = DateTime.MinValue;
            if (type == RequestType.AskForLife)
                time = DateOptions.UnixTimeStampToDateTimeSeconds(FacebookManager.Instance.facebookFriends[i].askRequestTime);
            else if (type == RequestType.SendLife)
                time = DateOptions.UnixTimeStampToDateTimeSeconds(FacebookManager.Instance.facebookFriends[i].sendRequestTime);
            
            TimeSpan diff = DateTime.UtcNow.Subtract(time);
            if (diff.TotalSeconds > _sendRequestsTimeout)
            {
                return true;
            }
        }
        return false;
    }

    public void RemoveNitifications()
    {
        for (int i = 0; i < _activeRequests.Count; i++)
        {
        }
    }

    public bool CanSendRequestTo(RequestType requestType, string fbId)
    {
        if(string.IsNullOrEmpty(fbId))
            return false;

        FacebookFriendData data = FacebookManager.Instance.GetFriendData(fbId);
        if(data == null)
            return false;

        // Same rule as CanSendAnyRequest but for one friend. A stamp set at 10:00 allows a new
        // request only after 10:00 the next day, since the difference must be strictly more than
        // 86400 seconds.
        DateTime time = DateTime.MinValue;
        if (requestType == RequestType.AskForLife)
            time = DateOptions.UnixTimeStampToDateTimeSeconds(data.askRequestTime);
        else if (requestType == RequestType.SendLife)
            time = DateOptions.UnixTimeStampToDateTimeSeconds(data.sendRequestTime);
        
        TimeSpan diff = DateTime.UtcNow.Subtract(time);
        if (diff.TotalSeconds > _sendRequestsTimeout)
        {
            return true;
        }
        return false;
    }

    #region Private Methods

    private void OnRequestsReceived(ReceiveRequestData receiveRequestData)
    {
        if (receiveRequestData == null)
            return;

        // Empty or failed results leave the current list and _lastUpdatedTime untouched, so the
        // next update is not throttled.
        if (receiveRequestData.data == null || receiveRequestData.data.Count == 0)
            return;
        
        if (receiveRequestData.requestState == RequestState.SUCCEEDED)
        {
            // A successful fetch replaces the whole list, and the cleared requests do not raise
            // RemovedRequest.
            _activeRequests.Clear();
            _newReceivedLivesCount = 0;

            // Walking from back to front adds later entries first. With entries A, B, C where A
            // and C share sender and type, C is kept and A is deleted as a duplicate.
            for (int i = receiveRequestData.data.Count - 1; i >= 0; i--) // Decrement for new requests from back
            {
                RequestType recivedType = ParseRequestType(receiveRequestData.data[i].data);

                FacebookRequestData requestData = new FacebookRequestData();
                requestData.requestType = recivedType;
                // The receiver is the player's own Facebook id from saved progress, so every
                // active request carries the same receiverId.
                requestData.receiverId = PlayerProgressManager.Instance.progress.social["fb"];
                requestData.senderId = receiveRequestData.data[i].from.id;
                requestData.requestId = receiveRequestData.data[i].id;

                AddRequest(requestData);
            }

            _lastUpdatedTime = DateTime.UtcNow;
        }
    }
    private void OnRequestDeleted(DeleteRequestData requestData)
    {
        // Deletions of ids not in the active list are ignored entirely, and the cached id list is
        // left unchanged for them.
        FacebookRequestData requestToRemove = _activeRequests.Find(r => r.requestId.Equals(requestData.requestId));
        if (requestToRemove != null)
        {

            // The id leaves the cached list and the friend data is saved before the request is
            // removed and listeners are notified.
            FacebookManager.Instance.currentRequestIds.Remove(requestData.requestId);
            FacebookManager.Instance.CacheAllFriendsData();
                
            _activeRequests.Remove(requestToRemove);
            RemovedRequest(requestToRemove);

            // The pending send is cleared after this call even when SendRequest returns early for
            // lack of a connection or Facebook id.
            if(toSendAfterDeleteIDS != null && toSendAfterDeleteIDS.Count > 0 && toSendAfterDeleteTYPE != RequestType.None){
                SendRequest(toSendAfterDeleteIDS, toSendAfterDeleteTYPE);
                toSendAfterDeleteIDS = new List<string>();
                toSendAfterDeleteTYPE = RequestType.None;
            }

        }
    }
    private void OnRequestSended(SendRequestData sendRequestData)
    {
        if (sendRequestData == null)
            return;

        if (sendRequestData.to == null || sendRequestData.to.Count == 0)
            return;

        if (sendRequestData.requestState != RequestState.SUCCEEDED)
            return;

        RequestType requestType = ListOptions.ToEnum<RequestType>(sendRequestData.requestType);

        for (int i = 0; i < sendRequestData.to.Count; i++)
        {
            // Recipients missing from the friend list are skipped. Each known recipient gets the
            // current UTC timestamp for the sent type, which CanSendRequestTo later compares
            // against the 24-hour cooldown.
            int friendIndex = FacebookManager.Instance.facebookFriends.FindIndex(f => f.id.Equals(sendRequestData.to[i]));
            if (friendIndex < 0)
                continue;

            if (requestType == RequestType.AskForLife)
                FacebookManager.Instance.facebookFriends[friendIndex].askRequestTime = DateOptions.ConvertToTimestamp(DateTime.UtcNow);
            else if (requestType == RequestType.SendLife)
                FacebookManager.Instance.facebookFriends[friendIndex].sendRequestTime = DateOptions.ConvertToTimestamp(DateTime.UtcNow);

            Debug.Log(FacebookManager.Instance.facebookFriends[friendIndex].id + "; sendRequestTime: " + FacebookManager.Instance.facebookFriends[friendIndex].sendRequestTime + "; askRequestTime: " + FacebookManager.Instance.facebookFriends[friendIndex].askRequestTime);
        }
        // Saved once after the loop, covering every friend updated above.
        FacebookManager.Instance.CacheAllFriendsData();
    }
    private void OnFBConnectionStatusChanged(bool isConnected)
    {
        if (!isConnected)
            return;

        // Reconnecting triggers a fetch, which is still subject to both gates in
        // UpdateReceivedRequests.
        UpdateReceivedRequests();
    }

    private RequestType ParseRequestType(string type)
    {
        // Empty or unparseable strings become None, and AddRequest answers None by deleting the
        // request on the server.
        if (string.IsNullOrEmpty(type))
            return RequestType.None;

        try
        {
            return ListOptions.ToEnum<RequestType>(type);
        }
        catch (Exception)
        {
            return RequestType.None;
        }
    }

    private void AddRequest(FacebookRequestData requestData)
    {
        // Creates the cached id list when it is missing, so the Contains and Add calls below can
        // run.
        if (FacebookManager.Instance.currentRequestIds == null)
            FacebookManager.Instance.currentRequestIds = new List<string>();

        Debug.Log ("***** add request "+requestData.requestId+"; contains in cache: "+FacebookManager.Instance.currentRequestIds.Contains(requestData.requestId)+"; contains in local: "+ContainsRequest(requestData));
        // Duplicates are matched by receiver, sender and type, not by id, so a second request of
        // the same type from the same friend is deleted instead of listed.
        if (requestData.requestType == RequestType.None || ContainsRequest(requestData))
        {
            DeleteRequest(requestData.requestId);
            return;
        }
        // Ids already cached were seen in an earlier fetch, so they are listed again but neither
        // counted as new nor saved again.
        if (!FacebookManager.Instance.currentRequestIds.Contains (requestData.requestId)) {
            FacebookManager.Instance.currentRequestIds.Add (requestData.requestId);
            FacebookManager.Instance.CacheAllFriendsData();
            _newReceivedLivesCount++;
        }
            
        Debug.Log("***** Added request "+requestData.requestId);
        _activeRequests.Add(requestData);
        AddedRequest(requestData);
    }

    private bool ContainsRequest(FacebookRequestData requestData)
    {
        return _activeRequests.Exists(other => other.receiverId.Equals(requestData.receiverId) &&
                                               other.requestType == requestData.requestType &&
                                               other.senderId.Equals(requestData.senderId));
    }
    #endregion
}
