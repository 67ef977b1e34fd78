// Stand-in for the game's server. It keeps each request it receives, with its JSON body, in
// memory and logs it; it answers nothing.
using System.Collections.Generic;
using UnityEngine;

public static class GameServer
{
    public static readonly List<KeyValuePair<string, string>> Received = new List<KeyValuePair<string, string>>();

    public static void Receive(string request, string json)
    {
        Received.Add(new KeyValuePair<string, string>(request, json));
        Debug.Log("server " + request + ": " + json);
    }
}
