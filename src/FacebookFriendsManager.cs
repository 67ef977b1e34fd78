/*
 * Plain data classes for friend records and for the cached friend list with its pending request
 * ids. Fields marked JsonIgnore hold runtime-only state that Newtonsoft.Json leaves out when
 * serializing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class FacebookFriendData
{
	public string id;
	public string name;
	public string iconLink;
	public string currentEpisode;
	public int currentLevel;
	public int levelInGame;
	public long sendRequestTime;
	public long askRequestTime;

	[JsonIgnore]
	public bool wantToInvite;

	[JsonIgnore]
	public Sprite iconCache { get; set; }
}


public class FacebookFriendsCache
{
	public List<FacebookFriendData> friends = new List<FacebookFriendData>();
	public List<string> currentRequestIds = new List<string>();
	public bool LoadedFromCache { get; set; }
}
