using UnityEngine;

/// <summary>
/// The player's control of the scene. isMenuShowing is set while a menu or dialog has control.
/// </summary>
public class PlayerCharacterController : MonoBehaviour
{
    public static PlayerCharacterController Instance;
    public static bool isMenuShowing;

    public SignDialog LevelUpDialog;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Control returns from a menu.
    /// </summary>
    public static void SwitchBack()
    {
        isMenuShowing = false;
    }

    public void ShowLevelUpDialog(bool leveledUpEnergy)
    {
        string content = "You reached level " + Player.GetInstance().level + "!";
        if (leveledUpEnergy)
        {
            content += "\nYou gained 1 energy.";
        }
        LevelUpDialog.ContentText.text = content;
        LevelUpDialog.gameObject.SetActive(true);
        isMenuShowing = true;
    }
}
