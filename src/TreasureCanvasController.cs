/*
 * On each enable, computes the treasure gold, shows gold and experience on children 2 and 3, adds
 * only the gold to the player and plays a coin sound. Each enable adds the gold again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreasureCanvasController : MonoBehaviour
{
    void OnEnable()
    {
        int gold = GameManager.Instance.CalculateGold();
        transform.GetChild(2).GetComponent<Text>().text = gold + " gold";
        transform.GetChild(3).GetComponent<Text>().text = GameManager.Instance.CalculateExperience() + " xp";

        Player.GetInstance().gold += gold;

        NoiseMaker.Instance.Play("Coins");
    }
}
