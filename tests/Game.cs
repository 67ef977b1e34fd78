using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game: the scene unloaded, the game's singletons, events and flags
/// cleared, what the stand-ins received forgotten, and an empty persistent data folder.
/// </summary>
public abstract class Game
{
    /// <summary>
    /// AnalyticService is left alone: touching its fields would run its static constructor.
    /// </summary>
    protected Game()
    {
        Host.Reset();
        foreach (var field in typeof(GameManager).Assembly.GetTypes().Where(t => !t.Name.Contains('<') && t != typeof(AnalyticService))
                     .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                     .Where(f => !f.IsInitOnly && !f.IsLiteral && (f.Name == "_instance" || f.FieldType.IsValueType || typeof(Delegate).IsAssignableFrom(f.FieldType))))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        foreach (var field in typeof(Host).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                     .Where(f => typeof(IList).IsAssignableFrom(f.FieldType) || typeof(Delegate).IsAssignableFrom(f.FieldType)))
        {
            if (field.IsInitOnly)
                ((IList)field.GetValue(null)).Clear();
            else
                field.SetValue(null, null);
        }
        Application.persistentDataPath = Directory.CreateTempSubdirectory("MagicBakery").FullName;
        Application.identifier = "com.example.game";
        Application.isMobilePlatform = false;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        FacebookLogin.Account = null;
    }

    /// <summary>
    /// Drops a singleton, so that its next use loads it again as a new start would.
    /// </summary>
    protected static void Forget<T>()
    {
        typeof(T).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }

    protected static PlayerProgress Progress
    {
        get { return PlayerProgressManager.Instance.progress; }
    }
}
