using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Reads and writes the game's JSON data files: the shipped ones, and the player's own in
/// persistent data.
/// </summary>
public class LocalDataManager
{
    public static string Serialize(object data)
    {
        return JsonConvert.SerializeObject(data, Formatting.Indented);
    }

    public static T Deserialize<T>(string data)
    {
        return JsonConvert.DeserializeObject<T>(data);
    }

    /// <summary>
    /// Writes the data into the file at path, with the .json ending that LoadData reads.
    /// </summary>
    public static void SaveData(string path, string data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path + ".json", data);
    }

    /// <summary>
    /// Reads the named file from persistent data, or else from the shipped folder; null when there
    /// is no such file.
    /// </summary>
    public static string LoadData(string name, bool fromPersistentData)
    {
        string path = Path.Combine(fromPersistentData ? Application.persistentDataPath : ConstPath.JSON_STREAMING_ASSETS, name + ".json");
        return File.Exists(path) ? File.ReadAllText(path) : null;
    }
}

public class ConstPath
{
    public static string JSON_STREAMING_ASSETS
    {
        get { return Path.Combine(Application.streamingAssetsPath, "Json"); }
    }
}
