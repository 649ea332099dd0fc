/*
 * On enable, shows the next unlock message from Achievements; Okay hides the dialog and hands
 * control back to the player controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockClassDialog : MonoBehaviour
{
    public GameObject UnlockText;

    private void OnEnable()
    {
        UnlockText.GetComponent<Text>().text = Achievements.Instance().NextUnlockMessage();
    }

    public void OkayButtonPressed()
    {
        gameObject.SetActive(false);
        PlayerCharacterController.SwitchBack();
    }
}
