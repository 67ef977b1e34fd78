/*
 * Plain data classes the game stores with Newtonsoft.Json: open pictures, paint and episode
 * progress, slot-machine odds, Facebook requests and palettes with their colours.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class OpenPicture
{
    public string paintId;
    public bool isBought;
    public bool isPublished;
    public int starsCount;
}

public class PublishedPictureData
{
}

public class BestDealItem
{
}

public class BankItem
{
}

public class PaintSettings
{
    public string paintId;
}

public class EpisodeProgress
{
    public int level;
    public LocationNames artId;
}

public class SlotMachineProbabilitySet
{
    public int spinsToUse;
    public SlotMachine.SpinType spinType;
    /// <summary>
    /// Stays 1 when the JSON leaves it out, since the field initializer runs before
    /// deserialization.
    /// </summary>
    public int repeat = 1;
    public Dictionary<SlotMachineChoises, float> probabilitySet = new Dictionary<SlotMachineChoises, float>();
    public Dictionary<SlotMachineChoises, int> rewardSize = new Dictionary<SlotMachineChoises, int>();
}

public class FacebookRequestData
{
    public RequestType requestType;
    public string receiverId;
    public string senderId;
    public string requestId;
}

public class PaletteNames
{
    public string namePalette;
    public int colorId;
    public int mainColorIndex;
    public List<NuanceColor> colors;
}

public class NuanceColor
{
    public int nuancesID;
    public string hexColor;
    /// <summary>
    /// Left out of JSON, so a deserialized NuanceColor has a null material until code sets it.
    /// </summary>
    [JsonIgnore] public Material material;
}
