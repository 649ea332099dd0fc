using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects that each job's scene holds, with the child order and inspector fields that
/// the scripts read. The scenes themselves are not in the repository.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent, false);
        }
        return gameObject;
    }

    public static Text Label(string name, Transform parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// A button with its label as its child.
    /// </summary>
    private static GameObject Button(string name, Transform parent)
    {
        GameObject button = Make(name, parent);
        Label("Text", button.transform);
        return button;
    }

    /// <summary>
    /// What every scene of a run holds: the game manager, sound, music, the level label and the
    /// player with the level-up dialog.
    /// </summary>
    public static void Common()
    {
        Make("GameManager").AddComponent<GameManager>();
        GameObject sounds = Make("NoiseMaker");
        sounds.AddComponent<AudioSource>();
        sounds.AddComponent<NoiseMaker>();
        GameObject music = Make("MusicMaker");
        music.AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Music/Dungeon");
        music.AddComponent<MusicMaker>();
        Label("LevelText").gameObject.AddComponent<LevelController>();

        GameObject dialog = Make("LevelUpDialog");
        SignDialog sign = dialog.AddComponent<SignDialog>();
        sign.ContentText = Label("Content", dialog.transform);
        dialog.SetActive(false);
        Make("Player").AddComponent<PlayerCharacterController>().LevelUpDialog = sign;
    }

    /// <summary>
    /// The class picker's start of a new run.
    /// </summary>
    public static void NewRun(CharacterClass characterClass, int avatar)
    {
        Common();
        GameManager.characterClass = characterClass;
        GameManager.characterAvatar = avatar;
        Player.ResetInstance();
        LevelController.Instance.Refresh();
    }

    /// <summary>
    /// The stats panel: children 2 to 5 are the level, health, experience and gold texts.
    /// </summary>
    public static GameObject StatsPanel()
    {
        GameObject panel = Make("StatsPanel");
        Make("Title", panel.transform);
        Make("Avatar", panel.transform);
        foreach (string name in new[] { "Level", "Health", "Experience", "Gold" })
        {
            Label(name, panel.transform);
        }
        panel.AddComponent<StatsController>();
        return panel;
    }

    public static Text SeedLabel()
    {
        Text seed = Label("SeedText");
        seed.gameObject.AddComponent<SeedController>();
        return seed;
    }

    /// <summary>
    /// The battle scene on a floor counted from 1. Its first frame starts the battle.
    /// </summary>
    public static CardManager Battle(int floor)
    {
        GameManager.Instance.CurrentGameState.CurrentFloor = floor - 1;

        GameObject canvas = Make("TreasureCanvas");
        Make("Background", canvas.transform);
        Make("Title", canvas.transform);
        Label("Gold", canvas.transform);
        Label("Experience", canvas.transform);
        canvas.SetActive(false);
        canvas.AddComponent<TreasureCanvasController>();

        GameObject board = Make("Battle");
        CardManager manager = board.AddComponent<CardManager>();
        manager.DefenseText = Label("Block", board.transform);
        manager.BattleLog = Label("Log", board.transform);
        manager.TreasureCanvas = canvas;
        EngineLoop.RunFrames(1);
        return manager;
    }

    /// <summary>
    /// The treasure chest menu: child 2 is the gold text and child 6 the selection frame.
    /// </summary>
    public static TreasureMenu TreasureChest(int gold)
    {
        GameObject menu = Make("TreasureMenu");
        menu.AddComponent<BoxCollider2D>().size = new Vector2(500, 400);
        foreach (string name in new[] { "Title", "Chest" })
        {
            Make(name, menu.transform);
        }
        Label("Gold", menu.transform);
        foreach (string name in new[] { "Confirm", "Skip", "Subtitle", "Frame" })
        {
            Make(name, menu.transform);
        }
        menu.SetActive(false);
        TreasureMenu treasureMenu = menu.AddComponent<TreasureMenu>();
        treasureMenu.treasure = new Treasure(gold);
        menu.SetActive(true);
        return treasureMenu;
    }

    public static Settings SettingsOverlay()
    {
        GameObject overlay = Make("Settings");
        overlay.AddComponent<BoxCollider2D>().size = new Vector2(400, 300);
        GameObject buttons = Make("Buttons", overlay.transform);
        overlay.SetActive(false);
        Settings settings = overlay.AddComponent<Settings>();
        settings.buttonsGroup = buttons;
        settings.saveExitButton = Button("SaveExit", buttons.transform);
        settings.toggleSoundButton = Button("ToggleSound", buttons.transform);
        settings.toggleMusicButton = Button("ToggleMusic", buttons.transform);
        settings.savingText = Label("SavingText", overlay.transform).gameObject;
        overlay.SetActive(true);
        EngineLoop.RunFrames(1);
        return settings;
    }

    public static UnlockClassDialog UnlockDialog()
    {
        GameObject dialog = Make("UnlockClassDialog");
        dialog.SetActive(false);
        UnlockClassDialog unlock = dialog.AddComponent<UnlockClassDialog>();
        unlock.UnlockText = Label("UnlockText", dialog.transform).gameObject;
        dialog.SetActive(true);
        return unlock;
    }

    public static ScoreboardManagerV2 Scoreboard(string serverAddress)
    {
        GameObject board = Make("Scoreboard");
        ScoreboardManagerV2 scoreboard = board.AddComponent<ScoreboardManagerV2>();
        scoreboard.serverAddress = serverAddress;
        scoreboard.ClassScreen = Make("ClassScreen", board.transform);
        scoreboard.ScoresScreen = Make("ScoresScreen", board.transform);
        scoreboard.ScoresContent = Make("Content", scoreboard.ScoresScreen.transform);
        scoreboard.ScoresContent.AddComponent<RectTransform>();
        scoreboard.resetText = Make("ResetText", scoreboard.ScoresScreen.transform);
        scoreboard.loadingText = Label("LoadingText", scoreboard.ScoresScreen.transform).gameObject;
        scoreboard.scoresTMP = Make("ScoresText", scoreboard.ScoresContent.transform);
        scoreboard.scoresTMP.AddComponent<RectTransform>();
        scoreboard.scoresTMP.AddComponent<TextMeshProUGUI>();
        scoreboard.scoresNumbers = Make("Numbers", scoreboard.ScoresContent.transform);
        scoreboard.ScoresScreen.SetActive(false);
        return scoreboard;
    }

    /// <summary>
    /// A mouse click at a world point, held for one frame.
    /// </summary>
    public static void Click(Vector3 position)
    {
        Input.mousePosition = position;
        Input.mouseButtons[0] = true;
        EngineLoop.RunFrames(1);
        Input.mouseButtons[0] = false;
    }
}
