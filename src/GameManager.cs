using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TelreVex.MagicBakery.Extension;

/// <summary>
/// Starts the game: signs the player in to Rave and loads the episodes and their art.
/// </summary>
public class GameManager : MonoBehaviour
{
    static GameManager _instance;
    public static GameManager Instance
    {
        get { return _instance ?? (_instance = MonoBehaviourExtensions.FindOrCreate<GameManager>()); }
    }

    public ProgressArt progressArt;
    public EpisodeProgressData episodeProgress;

    private void Awake()
    {
        // The episodes file says at which level each episode's art begins. No art ships, so each
        // background is a blank sprite named after its location.
        episodeProgress = new EpisodeProgressData { levels = LocalDataManager.Deserialize<List<EpisodeProgress>>(LocalDataManager.LoadData("Episodes", false)) };
        progressArt = new ProgressArt
        {
            content = Enum.GetValues(typeof(LocationNames)).Cast<LocationNames>()
                .Select(id =>
                {
                    Sprite background = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
                    background.name = id.ToString();
                    return new ProgressArt.Art { id = id, background = background };
                }).ToList()
        };
        RaveInitialize.Initialize();
    }
}

public class ProgressArt
{
    public List<Art> content;

    public class Art
    {
        public LocationNames id;
        public Sprite background;
    }
}

public class EpisodeProgressData
{
    public List<EpisodeProgress> levels;
}
