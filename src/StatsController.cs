/*
 * Caches four Text children at fixed child indexes 2 to 5, then refreshes them on each enable from
 * the level controller's text and the player's stats.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsController : MonoBehaviour
{
    private Text LevelText;
    private Text HealthText;
    private Text ExpText;
    private Text GoldText;

    private void Awake()
    {
        // The hierarchy's child order must not change, because these indexes are hard-coded.
        LevelText = transform.GetChild(2).gameObject.GetComponent<Text>();
        HealthText = transform.GetChild(3).gameObject.GetComponent<Text>();
        ExpText = transform.GetChild(4).gameObject.GetComponent<Text>();
        GoldText = transform.GetChild(5).gameObject.GetComponent<Text>();
    }

    private void OnEnable()
    {
        LevelText.text = LevelController.Instance.GetComponent<Text>().text;
        // Shows lines such as "health: 7/10".
        HealthText.text = "health: " + Player.GetInstance().health + "/" + Player.GetInstance().maxHealth;
        ExpText.text = "experience: " + Player.GetInstance().experience + "/" + Player.GetInstance().experienceUntilNextLevel;
        GoldText.text = "gold: " + Player.GetInstance().gold;
    }
}
