using System.Collections.Generic;
using System.Linq;
using TelreVex.MagicBakery.Extension;
using UnityEngine;

/// <summary>
/// Plays the game's sounds, one clip for each name in SoundConstants. No sound ships, so each
/// clip is a blank placeholder.
/// </summary>
public class SoundManager : MonoBehaviour
{
    static SoundManager _instance;
    public static SoundManager Instance
    {
        get { return _instance ?? (_instance = MonoBehaviourExtensions.FindOrCreate<SoundManager>()); }
    }

    private AudioSource _sfxSource;
    private Dictionary<string, AudioClip> _clips;

    private void Awake()
    {
        _sfxSource = gameObject.AddComponent<AudioSource>();
        _clips = typeof(SoundConstants).GetFields().Select(f => (string)f.GetValue(null)).Distinct()
            .ToDictionary(clip => clip, clip => AudioClip.Create(clip, 1, 1, 44100, false));
    }

    public void PlaySfxSound(string clipName)
    {
        if (!_clips.ContainsKey(clipName))
        {
            Debug.LogError("No sound " + clipName);
            return;
        }
        _sfxSource.PlayOneShot(_clips[clipName]);
    }
}
