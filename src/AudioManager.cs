using UnityEngine;

/// <summary>
/// Plays the AudioPackClip assets by clip name; the first instance survives scene changes. Volumes
/// are 1 or 0 and saved.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private static AudioManager Instance;
    [SerializeField]
    private AudioPackClip[] audioPackClips;
    [SerializeField]
    private AudioSource soundSource;
    [SerializeField]
    private AudioSource musicSource;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else Destroy(gameObject);
    }

    public static float VolumeSound
    {
        get { return SavePrefs.GetFloat("VolumeSound", 1); }
        set { SavePrefs.SetFloat("VolumeSound", value); }
    }

    public static float VolumeMusic
    {
        get { return SavePrefs.GetFloat("VolumeMusic", 1); }
        set
        {
            SavePrefs.SetFloat("VolumeMusic", value);
            if (Instance) Instance.musicSource.volume = value;
        }
    }

    /// <summary>
    /// An empty or unknown name plays nothing.
    /// </summary>
    public static void PlaySoundStatic(string clipName)
    {
        AudioPackClip pack = Find(clipName);
        if (pack != null) Instance.soundSource.PlayOneShot(pack.audioClip, VolumeSound);
    }

    /// <summary>
    /// The same music already playing goes on without restarting.
    /// </summary>
    public static void PlayMusicStatic(string clipName)
    {
        AudioPackClip pack = Find(clipName);
        if (pack == null || (Instance.musicSource.clip == pack.audioClip && Instance.musicSource.isPlaying)) return;
        Instance.musicSource.volume = VolumeMusic;
        Instance.musicSource.clip = pack.audioClip;
        Instance.musicSource.loop = pack.loop;
        Instance.musicSource.Play();
    }

    private static AudioPackClip Find(string clipName)
    {
        if (!Instance || string.IsNullOrEmpty(clipName)) return null;
        foreach (AudioPackClip pack in Instance.audioPackClips)
        {
            if (pack.audioClip.name == clipName) return pack;
        }
        return null;
    }
}
