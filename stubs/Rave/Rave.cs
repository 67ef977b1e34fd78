// Stand-in for Rave sign-in. Initialize signs the player in as a new Rave user and raises
// RaveInitialized; there is no Rave service behind it.
using System;
using UnityEngine;

public static class RaveInitialize
{
    public static bool isInitRave { get; private set; }

    public static event Action RaveInitialized;

    public static void Initialize()
    {
        RaveUsersManager.Current = new RaveUsersManager.RaveUser { raveId = Guid.NewGuid().ToString("N") };
        isInitRave = true;
        Debug.Log("Rave signed in: " + RaveUsersManager.Current.raveId);
        RaveInitialized?.Invoke();
    }
}

public static class RaveUsersManager
{
    public class RaveUser
    {
        public string raveId;
    }

    public static RaveUser Current { get; internal set; } = new RaveUser();
}
