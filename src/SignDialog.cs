/*
 * Holds a Text that other code can fill and hides the dialog when Okay is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignDialog : MonoBehaviour
{
    public Text ContentText;

    public void OkayButtonPressed()
    {
        gameObject.SetActive(false);
    }
}
