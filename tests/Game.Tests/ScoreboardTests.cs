/*
 * Drives the scoreboard screen against the score server. IClassFixture creates one ScoreServer for
 * the whole class and passes it to the constructor. Open picks a class and pumps frames until
 * loading ends. The tests then check the rendered scores, the way back to the menu, and the
 * messages for an empty or unreachable board.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using Xunit;

public class ScoreboardTests : TestBase, IClassFixture<ScoreServer>
{
    readonly ScoreServer server;

    public ScoreboardTests(ScoreServer server)
    {
        this.server = server;
    }

    static ScoreboardManagerV2 Open(string address, int characterClass)
    {
        ScoreboardManagerV2 board = Scenes.Scoreboard(address);
        board.CharacterClassClicked(characterClass);
        Text loading = board.loadingText.GetComponent<Text>();
        Assert.Equal("loading...", loading.text);
        // Polls up to 400 times, 25 ms apart, and stops once the loading text changes or hides.
        for (int i = 0; i < 400 && loading.text == "loading..." && loading.gameObject.activeSelf; i++)
        {
            EngineLoop.RunFrames(1);
            Thread.Sleep(25);
        }
        return board;
    }

    [Fact]
    public void ScoresFromServerAddressThenBackToPickerThenMenu()
    {
        ScoreboardManagerV2 board = Open(server.Address, 0);
        Assert.False(board.ClassScreen.activeSelf);
        Assert.False(board.loadingText.activeSelf);
        Assert.True(board.resetText.activeSelf && board.scoresTMP.activeSelf);
        Assert.Equal("Aldric\n            <sprite=264><sprite=0> 1840\nBrenna\n            <sprite=400><sprite=9> 960\n",
            board.scoresTMP.GetComponent<TextMeshProUGUI>().text);
        // The scroll content is sized to 340 for these two entries.
        Assert.Equal(340f, board.ScoresContent.GetComponent<RectTransform>().sizeDelta.y);

        board.BackButtonTapped();
        EngineLoop.RunFor(1f);
        Assert.True(board.ClassScreen.activeSelf);
        Assert.False(board.ScoresScreen.activeSelf);
        // The first back returns to the class picker without leaving the scene, and the second
        // loads the main menu.
        Assert.Equal("", SceneManager.activeSceneName);
        board.BackButtonTapped();
        EngineLoop.RunFor(1f);
        Assert.Equal("NewMenu", SceneManager.activeSceneName);
    }

    [Theory]
    [InlineData(2, true, "Be the first to submit a high score as the Sorcerer!")]
    [InlineData(0, false, "The scores could not be loaded. Make sure you are connected to the internet.")]
    public void EmptyOrUnreachableBoardSaysWhy(int characterClass, bool serverUp, string message)
    {
        // A freshly freed port has nothing listening, so the request fails.
        string address = serverUp ? server.Address : "http://127.0.0.1:" + ScoreServer.FreePort();
        ScoreboardManagerV2 board = Open(address, characterClass);
        Assert.True(board.loadingText.activeSelf);
        Assert.Equal(message, board.loadingText.GetComponent<Text>().text);
        Assert.False(board.scoresTMP.activeSelf);
    }
}
