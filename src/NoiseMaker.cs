using UnityEngine;

/// <summary>
/// Plays sound effects by name from Resources/Sounds. Muting is kept in PlayerPrefs "isSoundOn".
/// </summary>
public class NoiseMaker : MonoBehaviour
{
    public static NoiseMaker Instance;

    private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void Play(string name)
    {
        if (!IsMuted())
        {
            audioSource.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + name));
        }
    }

    public void ToggleMute()
    {
        PlayerPrefs.SetInt("isSoundOn", IsMuted() ? 1 : 0);
    }

    public bool IsMuted()
    {
        return PlayerPrefs.GetInt("isSoundOn", 1) == 0;
    }
}
