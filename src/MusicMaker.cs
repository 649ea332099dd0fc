using UnityEngine;

/// <summary>
/// Plays the music. Muting is kept in PlayerPrefs "isMusicOn", which Settings also reads.
/// </summary>
public class MusicMaker : MonoBehaviour
{
    public static MusicMaker Instance;

    private AudioSource music;

    private void Awake()
    {
        Instance = this;
        music = GetComponent<AudioSource>();
        music.mute = IsMuted();
    }

    private void Start()
    {
        music.Play();
    }

    public void ToggleMute()
    {
        PlayerPrefs.SetInt("isMusicOn", IsMuted() ? 1 : 0);
        music.mute = IsMuted();
    }

    public bool IsMuted()
    {
        return PlayerPrefs.GetInt("isMusicOn", 1) == 0;
    }
}
