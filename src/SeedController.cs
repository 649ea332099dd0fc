/*
 * Whenever the object is enabled, its Text shows the current seed and the game version on two
 * lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeedController : MonoBehaviour
{
    private void OnEnable()
    {
        GetComponent<Text>().text = "Seed: " + LevelStateManager.Instance.seed + "\nVersion: " + GameManager.Version;
    }
}
