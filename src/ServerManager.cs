using System;
using UnityEngine;

/// <summary>
/// Talks to the game's server.
/// </summary>
public class ServerManager
{
    private static ServerManager _instance;

    public static ServerManager Instance
    {
        get { return _instance ?? (_instance = new ServerManager()); }
    }

    public GeneralRequests GeneralRequests = new GeneralRequests();

    /// <summary>
    /// Whether the device is online; with showMessage, being offline is logged for the player.
    /// </summary>
    public bool IsActiveInternetConnection(bool showMessage)
    {
        bool isConnected = Application.internetReachability != NetworkReachability.NotReachable;
        if (!isConnected && showMessage)
            Debug.Log("No internet connection");
        return isConnected;
    }
}

public class GeneralRequests
{
    /// <summary>
    /// Sends the player's free and paid spin counts.
    /// </summary>
    public void SendSlotMachineSpin(bool isFree)
    {
        var progress = PlayerProgressManager.Instance.progress;
        var request = new ServerJsonModels.ServerSlotMachine
        {
            raveId = RaveUsersManager.Current.raveId,
            time = (int)DateOptions.ConvertToTimestamp(DateTime.UtcNow),
            slotMachineData = new ServerJsonModels.ServerSlotMachineData { freeSpin = progress.slotMachineUses, payedSpin = progress.premiumSlotMachineUses }
        };
        GameServer.Receive(isFree ? "slotMachine/free" : "slotMachine/paid", LocalDataManager.Serialize(request));
    }
}
