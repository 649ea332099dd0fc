using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level label. StatsController copies its text.
/// </summary>
public class LevelController : MonoBehaviour
{
    public static LevelController Instance;

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        Refresh();
    }

    public void Refresh()
    {
        GetComponent<Text>().text = "level: " + Player.GetInstance().level;
    }
}
