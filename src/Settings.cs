/*
 * Runs the in-game settings panel. Enabling it marks a menu as showing and labels the exit button
 * for tutorial or normal play. A press outside the panel's collider closes it, and OnDisable then
 * switches the player controller back and clears the flag. Save and exit saves the game, or in the
 * tutorial records that it was played, then loads the menu after half a second. An IOException
 * puts the buttons back instead.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public GameObject saveExitButton;
    public GameObject toggleSoundButton;
    public GameObject toggleMusicButton;
    public GameObject savingText;
    public GameObject buttonsGroup;

    private BoxCollider2D settingsMenuCollider;

    private void Start()
    {
        settingsMenuCollider = GetComponent<BoxCollider2D>();

        // The labels read the mute state once here; after that, only the toggle handlers refresh
        // them.
        UpdateToggleSoundButtonText();
        UpdateToggleMusicButtonText();
    }

    private void OnEnable()
    {
        PlayerCharacterController.isMenuShowing = true;
        buttonsGroup.SetActive(true);
        savingText.SetActive(false);

        if (GameManager.isTutorial)
        {
            saveExitButton.GetComponentInChildren<Text>().text = "Main Menu";
        }
        else
        {
            saveExitButton.GetComponentInChildren<Text>().text = "Save and Exit";
        }
    }

    private void OnDisable()
    {
        PlayerCharacterController.SwitchBack();
        PlayerCharacterController.isMenuShowing = false;
    }

    void Update()
    {
        // GetMouseButton is true on every frame the button is held, so Click runs each frame, and
        // the mouse takes precedence over touch.
        if (Input.GetMouseButton(0))
        {
            Click(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
        else if (Input.touchCount > 0)
        {
            Click(Camera.main.ScreenToWorldPoint(Input.touches[0].position));
        }
    }

    public void SaveExitClicked()
    {
        try
        {
            if (!GameManager.isTutorial)
            {
                savingText.GetComponent<Text>().text = "saving...";
                // Status text is shown only after the save returns. If SaveToFile throws an
                // IOException, the lines below are skipped and the catch restores the buttons.
                // Other exception types are not caught.
                GameManager.Instance.SaveToFile();
            }
            else
            {
                PlayerPrefs.SetString("hasPlayedTutorial", "true");
                savingText.GetComponent<Text>().text = "please wait...";
            }
                
            buttonsGroup.SetActive(false);
            savingText.SetActive(true);
            Invoke("SwitchToMenu", 0.5f);
        }
        catch (System.IO.IOException ex)
        {
            Debug.LogError(ex);

            buttonsGroup.SetActive(true);
            savingText.SetActive(false);
        }
    }

    public void ToggleSoundClicked()
    {
        NoiseMaker.Instance.ToggleMute();
        UpdateToggleSoundButtonText();
    }

    public void ToggleMusicClicked()
    {
        MusicMaker.Instance.ToggleMute();
        UpdateToggleMusicButtonText();
    }

    private void Click(Vector3 position)
    {
        // Copying the collider's z means only x and y decide the hit, since the converted screen
        // point carries the camera's depth.
        position.z = settingsMenuCollider.bounds.center.z;
        if (!settingsMenuCollider.bounds.Contains(position))
        {
            NoiseMaker.Instance.Play("Button");
            // Deactivating runs OnDisable, which hands control back to the player controller.
            gameObject.SetActive(false);
        }
    }

    private void SwitchToMenu()
    {
        // The game manager is cleared before the menu scene loads.
        GameManager.Instance.Clear();
        SceneManager.LoadScene("NewMenu");
    }

    private void UpdateToggleSoundButtonText()
    {
        string soundButtonNewText = "Sound: On";

        if (NoiseMaker.Instance.IsMuted())
        {
            soundButtonNewText = "Sound: Off";
        }

        toggleSoundButton.GetComponentInChildren<Text>().text = soundButtonNewText;
    }

    private void UpdateToggleMusicButtonText()
    {
        string newText = "Music: On";

        if(MusicMaker.Instance.IsMuted())
        {
            newText = "Music: Off";
        }

        toggleMusicButton.GetComponentInChildren<Text>().text = newText;
    }
}
