/*
 * Runs a high-score board in two screens: a class picker and a scrollable score list. Picking a
 * class swaps screens, shows loading text and starts a web fetch for that class. The JSON reply is
 * parsed into rows and drawn as one TextMeshPro string with inline sprites, and the scroll area
 * grows with the row count. requestCount lets only the newest fetch update the screen. Back
 * returns from the scores to the picker, or from the picker loads the menu scene.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;

public class ScoreboardManagerV2 : MonoBehaviour
{
    public GameObject ClassScreen;
    public GameObject ScoresScreen;
    public GameObject ScoresContent;
    public GameObject resetText;
    public GameObject loadingText;
    public GameObject scoresTMP;
    public GameObject scoresNumbers;
    /// <summary>
    /// Base address of the high-score server, without a trailing slash.
    /// </summary>
    public string serverAddress = "http://scores.example:5000";

    private ScoreDataRowV2[] scores;
    /// <summary>
    /// Counts the fetches started, so that only the latest one fills the board.
    /// </summary>
    private int requestCount;
    /// <summary>
    /// The lookup index is characterClass * 2 + avatar, so it must fall in 0 to 15. For example,
    /// class 2 with avatar 1 gives index 5, which is sprite 15.
    /// </summary>
    private int[] spriteIndices = new int[] { 0, 9, 6, 15, 3, 12, 4, 13, 5, 14, 1, 10, 2, 11, 44, 45 };

    public void BackButtonTapped()
    {
        // Invoke calls the method by its name string, so renaming BackToMenu breaks this call
        // without any compile error.
        Invoke("BackToMenu", .1f);
    }

    public void CharacterClassClicked(int characterClass)
    {
        // The coroutine runs up to its first yield, the network send, so the text set below is
        // always in place before any reply can be handled.
        StartCoroutine(LoadHighScores(characterClass));

        ClassScreen.SetActive(false);
        ScoresScreen.SetActive(true);

        loadingText.GetComponent<Text>().text = "loading...";

        loadingText.SetActive(true);
        resetText.SetActive(false);
        scoresTMP.SetActive(false);
    }

    private void LoadScoresContent(int characterClass)
    {
        // With no rows, the loading text stays visible and shows an invitation. Class -1 gets the
        // message without a class name.
        if (scores.Length == 0)
        {
            if (characterClass != -1)
            {
                string charClass = ((CharacterClass)characterClass).ToString();
                loadingText.GetComponent<Text>().text = "Be the first to submit a high score as the " + charClass + "!";
            }
            else
            {
                loadingText.GetComponent<Text>().text = "Be the first to submit a high score!";
            }
        }
        else
        {
            loadingText.SetActive(false);
            resetText.SetActive(true);
            scoresTMP.SetActive(true);

            string content = string.Empty;
            string defaultName = "            ";
            int spriteIndexSkullSymbol = 400;

            foreach (ScoreDataRowV2 score in scores)
            {
                // Each score takes two lines: the name, then a line padded with twelve spaces that
                // holds two sprites and the score.
                string row = score.name + '\n' + defaultName;

                // didWin equal to 1 picks sprite 264; any other value picks the skull sprite.
                int spriteIndexVictory = score.didWin == 1 ? 264: spriteIndexSkullSymbol;
                int spriteIndexClassAvatar = spriteIndices[(score.characterClass * 2) + score.avatar];

                row += $"<sprite={spriteIndexVictory}><sprite={spriteIndexClassAvatar}> {score.score}\n";
                content += row;
            }

            scoresTMP.GetComponent<TextMeshProUGUI>().text = content;

            // Each row adds 120 units of height on top of 100. For example, 5 rows give a height
            // of 700, and the text is anchored at y = 30 - 350 = -320.
            float height = 100 + 120 * scores.Length;
            RectTransform scrollArea = ScoresContent.GetComponent<RectTransform>();
            scrollArea.sizeDelta = new Vector2(1, height);

            scrollArea = scoresTMP.GetComponent<RectTransform>();
            scrollArea.anchoredPosition = new Vector2(15, 30 - height / 2);
        }
    }

    private void BackToMenu()
    {
        if (ClassScreen.activeSelf)
        {
            StartCoroutine(LoadAsyncScene("NewMenu"));
        }
        else
        {
            ScoresScreen.SetActive(false);
            ClassScreen.SetActive(true);
        }
    }

    private IEnumerator LoadAsyncScene(string scene)
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(scene);

        while (!asyncLoad.isDone)
        {
            yield return new WaitForSeconds(0.5f);
        }
    }

    private IEnumerator LoadHighScores(int characterClass)
    {
        // The number is taken before the yield, so after the reply it can be compared with
        // whatever the counter has become by then.
        int request = ++requestCount;
        string url = serverAddress + "/cardcrusade/v2/highscores?characterClass=" + characterClass;
        using (UnityWebRequest www = UnityWebRequest.Get(url))
        {
            // The timeout is in seconds, and a request that times out is reported as a network
            // error in the check below.
            www.timeout = 5;
            yield return www.SendWebRequest();

            // A class picked after this one has its own fetch; this older answer is dropped.
            if (request != requestCount)
            {
                yield break;
            }

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.LogError("Error getting scores! Response code: " + www.responseCode + ", body: " + www.downloadHandler.text);
                Debug.Log(www.error);
                // On failure, scores keeps whatever an earlier fetch stored, and only the message
                // changes.
                loadingText.GetComponent<Text>().text = "The scores could not be loaded. Make sure you are connected to the internet.";
            }
            else
            {
                string jsonResponse = www.downloadHandler.text;
                ScoreDataV2 highscore_data = JsonUtility.FromJson<ScoreDataV2>(jsonResponse);
                scores = highscore_data.scores;
                LoadScoresContent(characterClass);
            }
        }
    }
}
