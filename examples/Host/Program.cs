/*
 * Runs one job of the game outside its scenes, chosen by the first argument: the job builds its
 * objects through Scenes, calls the game's handlers directly as clicks would, advances the engine
 * with EngineLoop and prints the texts on screen to the console. Battle is the only job that reads
 * commands from standard input, one per line, until the battle ends or input runs out. Each job
 * returns exit code 0, and any bad or missing arguments print the usage and return 2.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for each job: builds the job's scene, calls the lifecycle and the button
/// handlers as clicks would, runs frames and prints what the screen shows.
/// </summary>
public static class Program
{
    /// <summary>
    /// Printed after any argument error, so it must list every job that the switch in Main accepts.
    /// </summary>
    private const string Usage = "usage: Host newrun <Class> [avatar] | battle <Class> <floor> [deck: card,card,...] | treasure <Class> <gold> first|second|skip"
        + " | settings [--tutorial] <sound|music|inside|outside|save>... | continue | runs | scores <class#> <server address> [back]... | asteroid";

    public static int Main(string[] args)
    {
        try
        {
            // With no arguments the empty string falls to the default case, which prints the usage
            // and exits with 2.
            switch (args.Length > 0 ? args[0] : string.Empty)
            {
                // An omitted avatar defaults to 0.
                case "newrun": NewRun(ParseClass(args[1]), args.Length > 2 ? int.Parse(args[2]) : 0); break;
                // Without a deck argument, deck is null and the run keeps the starting deck made
                // by Scenes.NewRun.
                case "battle": Battle(ParseClass(args[1]), int.Parse(args[2]), args.Length > 3 ? args[3].Split(',') : null); break;
                case "treasure": Treasure(ParseClass(args[1]), int.Parse(args[2]), args[3]); break;
                case "settings": SettingsOverlay(args.Skip(1).ToArray()); break;
                case "continue": Continue(); break;
                case "runs": Runs(); break;
                case "scores": Scores(int.Parse(args[1]), args[2], args.Skip(3).ToArray()); break;
                case "asteroid": Asteroid(); break;
                default: Console.WriteLine(Usage); return 2;
            }
            return 0;
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is System.Collections.Generic.KeyNotFoundException)
        {
            // A missing argument throws IndexOutOfRangeException, a non-number throws
            // FormatException and an unknown class throws ArgumentException from Enum.Parse; any
            // other exception is not caught here.
            Console.WriteLine(e.Message);
            Console.WriteLine(Usage);
            return 2;
        }
    }

    private static CharacterClass ParseClass(string name)
    {
        // Matching ignores case, so "viking" gives Viking, and Enum.Parse also takes a number, so
        // "2" gives Sorcerer.
        return (CharacterClass)Enum.Parse(typeof(CharacterClass), name, true);
    }

    private static void NewRun(CharacterClass characterClass, int avatar)
    {
        Scenes.NewRun(characterClass, avatar);
        // The stats panel is built after the run starts, so its texts show the new player.
        PrintTexts(Scenes.StatsPanel());
        Console.WriteLine(Scenes.SeedLabel().text);
        Console.WriteLine("deck:");
        PrintCards(Player.GetInstance().deck.originalCards);
        Console.WriteLine("library:");
        PrintCards(Player.GetInstance().deck.library.Values);
    }

    private static void Battle(CharacterClass characterClass, int floor, string[] deck)
    {
        Scenes.NewRun(characterClass, 0);
        if (deck != null)
        {
            // The deck that the run has built so far.
            Player.GetInstance().ResetHand(deck);
        }
        CardManager manager = Scenes.Battle(floor);
        PrintBattle(manager);
        string line;
        // The loop stops when the battle ends or when standard input reaches its end, whichever
        // comes first.
        while (manager.BattleMode && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Console.WriteLine("> " + line);
            if (words.Length >= 2 && words[0] == "play")
            {
                // Hand and creature numbers are 1-based, as PrintBattle prints them: "play 2 1"
                // plays hand[1] on creatureCards[0].
                int card = int.Parse(words[1]) - 1;
                int creature = words.Length > 2 ? int.Parse(words[2]) - 1 : -1;
                // A card number outside the hand is rejected before any frame runs.
                if (card < 0 || card >= manager.hand.Count)
                {
                    Console.WriteLine("There is no card " + words[1] + " in the hand.");
                    continue;
                }
                // A missing or out-of-range creature number passes null, so "play 1" and "play 1
                // 9" against three creatures both target nothing.
                manager.PlayCard(manager.hand[card], creature >= 0 && creature < manager.creatureCards.Count ? manager.creatureCards[creature] : null);
            }
            else if (words.Length == 1 && words[0] == "end")
            {
                manager.EndTurn();
            }
            else if (words.Length != 1 || words[0] != "info")
            {
                Console.WriteLine("commands: play <hand#> [<creature#>], end, info");
                continue;
            }
            // Every accepted command runs one frame before printing, including "info", which
            // changes nothing and only reprints the state.
            EngineLoop.RunFrames(1);
            PrintBattle(manager);
        }
        // If input ran out while the battle was still on, the outcome and the screens after it are
        // not printed.
        if (!manager.BattleMode)
        {
            // The outcome is judged by the player's health alone.
            Console.WriteLine(Player.GetInstance().health > 0 ? "VICTORY" : "DEFEAT");
            PrintTexts(manager.TreasureCanvas);
            PrintTexts(PlayerCharacterController.Instance.LevelUpDialog.gameObject);
            PrintTexts(Scenes.StatsPanel());
            PrintPastRuns();
        }
    }

    private static void Treasure(CharacterClass characterClass, int gold, string choice)
    {
        Scenes.NewRun(characterClass, 0);
        TreasureMenu menu = Scenes.TreasureChest(gold);
        PrintTexts(menu.gameObject);
        // A click beside both cards changes nothing; then the chosen card is clicked.
        Scenes.Click(menu.transform.position + new Vector3(0, 150, 0));
        if (choice != "skip")
        {
            // The frame moved behind the two thumbnails, so they are children 6 and 7.
            Transform card = menu.transform.GetChild(choice == "first" ? 6 : 7);
            Scenes.Click(card.position);
            Console.WriteLine("clicked " + card.name);
            menu.ConfirmButtonPressed();
        }
        else
        {
            // Skipping never clicks a card, so the chosen-card step above is left out.
            menu.SkipButtonPressed();
        }
        // Half a second of frames runs before the menu state, gold and deck are printed.
        EngineLoop.RunFor(0.5f);
        Console.WriteLine("menu showing: " + menu.gameObject.activeSelf + ", gold: " + Player.GetInstance().gold);
        Console.WriteLine("deck:");
        PrintCards(Player.GetInstance().deck.originalCards);
    }

    private static void SettingsOverlay(string[] clicks)
    {
        // "--tutorial" may stand anywhere among the arguments; the loop below skips it, so it is
        // never handled as a click.
        GameManager.isTutorial = clicks.Contains("--tutorial");
        Scenes.NewRun(CharacterClass.Crusader, 0);
        Settings settings = Scenes.SettingsOverlay();
        PrintTexts(settings.gameObject);
        foreach (string click in clicks.Where(c => c != "--tutorial"))
        {
            Console.WriteLine("> " + click);
            switch (click)
            {
                case "sound": settings.ToggleSoundClicked(); break;
                case "music": settings.ToggleMusicClicked(); break;
                // The overlay's collider is 400 by 300 around its centre, reaching 200 either side
                // and 150 up or down, so an offset of (100, 50) lands inside it.
                case "inside": Scenes.Click(settings.transform.position + new Vector3(100, 50, 0)); break;
                // An offset of 300 is past the 200 half-width, so this click lands outside the
                // overlay.
                case "outside": Scenes.Click(settings.transform.position + new Vector3(300, 0, 0)); break;
                // The texts are printed once after a single frame and once more after a further
                // second, so both moments of the save show.
                case "save": settings.SaveExitClicked(); EngineLoop.RunFrames(1); PrintTexts(settings.gameObject); EngineLoop.RunFor(1f); break;
                default: Console.WriteLine("clicks: sound, music, inside, outside, save"); break;
            }
            EngineLoop.RunFrames(1);
            Console.WriteLine("overlay showing: " + settings.gameObject.activeSelf + ", scene: " + SceneManager.activeSceneName);
            PrintTexts(settings.gameObject);
        }
    }

    private static void Continue()
    {
        Scenes.Common();
        try
        {
            // A missing save file throws FileNotFoundException, which is an IOException and is
            // reported as having no saved run.
            GameManager.Instance.LoadFromFile();
        }
        catch (IOException e)
        {
            Console.WriteLine("No saved run to continue: " + e.Message);
            return;
        }
        // The level label took its text from the old player when it was enabled in Scenes.Common,
        // so it is refreshed after the load replaces the player.
        LevelController.Instance.Refresh();
        // The saved floor counts from 0 and is printed counting from 1, the same way Battle takes
        // its floor.
        Console.WriteLine("class: " + GameManager.characterClass + ", avatar " + GameManager.characterAvatar + ", floor " + (GameManager.Instance.CurrentGameState.CurrentFloor + 1));
        PrintTexts(Scenes.StatsPanel());
        Console.WriteLine("encounters: " + Tracker.GetInstance().Encounters + ", tiles walked: " + Tracker.GetInstance().TilesWalked);
        Console.WriteLine("deck:");
        PrintCards(Player.GetInstance().deck.originalCards);
    }

    private static void Runs()
    {
        Scenes.Common();
        PrintPastRuns();
        UnlockClassDialog dialog = Scenes.UnlockDialog();
        PrintTexts(dialog.gameObject);
        // Pressing okay should hide the dialog, and the next line prints whether it is still
        // active.
        dialog.OkayButtonPressed();
        Console.WriteLine("dialog showing: " + dialog.gameObject.activeSelf);
    }

    private static void Scores(int characterClass, string serverAddress, string[] clicks)
    {
        ScoreboardManagerV2 scoreboard = Scenes.Scoreboard(serverAddress);
        scoreboard.CharacterClassClicked(characterClass);
        Console.WriteLine(scoreboard.loadingText.GetComponent<Text>().text);
        // The board is polled for at most 100 frames with 50 ms of sleep each, about five seconds,
        // while the label still reads exactly "loading...".
        for (int i = 0; i < 100 && scoreboard.loadingText.GetComponent<Text>().text == "loading..."; i++)
        {
            EngineLoop.RunFrames(1);
            System.Threading.Thread.Sleep(50);
        }
        PrintScoreboard(scoreboard);
        foreach (string click in clicks)
        {
            Console.WriteLine("> " + click);
            // Each extra argument is one back tap, whatever its text.
            scoreboard.BackButtonTapped();
            EngineLoop.RunFor(1f);
            PrintScoreboard(scoreboard);
        }
    }

    private static void Asteroid()
    {
        GameObject asteroid = Scenes.Make("Asteroid");
        asteroid.AddComponent<DigitalRubyShared.AsteroidScript>();
        EngineLoop.RunFrames(1);
        // The same membership check is printed before and after the message, so the two lines show
        // whether the asteroid left the scene.
        Console.WriteLine("asteroid in the scene: " + EngineLoop.SceneObjects.Contains(asteroid));
        // The last camera stops rendering it.
        asteroid.SendMessage("OnBecameInvisible");
        EngineLoop.RunFrames(1);
        Console.WriteLine("asteroid in the scene: " + EngineLoop.SceneObjects.Contains(asteroid));
    }

    private static void PrintBattle(CardManager manager)
    {
        Player player = Player.GetInstance();
        // Block is read from the manager's label text, not from a creature's effect.
        Console.WriteLine("health " + player.health + "/" + player.maxHealth + "  block " + manager.DefenseText.text + "  energy " + manager.EnergyLeft + "/" + player.maxEnergy + "  gold " + player.gold);
        Console.WriteLine("hand:");
        PrintCards(manager.hand);
        Console.WriteLine("creatures:");
        int number = 1;
        foreach (CreatureCard creature in manager.creatureCards)
        {
            Console.WriteLine("  " + number++ + ". " + creature.name + " (level " + creature.level + ") " + creature.currentHealth + "/" + creature.maxHealth
                + " " + string.Join(", ", creature.currentEffects.Select(e => e.name + " " + e.magnitude)));
        }
        Console.WriteLine("log:\n" + manager.BattleLog.text);
    }

    private static void PrintCards(System.Collections.Generic.IEnumerable<PlayerCard> cards)
    {
        // Numbering starts at 1, the same numbers that "play" takes.
        int number = 1;
        foreach (PlayerCard card in cards)
        {
            Console.WriteLine("  " + number++ + ". " + card.name + " [" + card.EnergyCostStr + "] " + card.GetDescription());
        }
    }

    private static void PrintPastRuns()
    {
        Console.WriteLine("past runs by date:");
        foreach (PastRun run in PastRun.LoadAllByDate())
        {
            // PastRun stores the class as a number, which the cast turns back into a name by
            // CharacterClass order.
            Console.WriteLine("  " + (CharacterClass)run.characterClass + " level " + run.level + " floor " + run.floor + " score " + run.score + ": " + run.deathText);
        }
        Console.WriteLine("past runs by score:");
        foreach (PastRun run in PastRun.LoadAllByScore())
        {
            Console.WriteLine("  " + run.score + " " + (CharacterClass)run.characterClass + " " + (run.didWin ? "won" : "lost"));
        }
    }

    private static void PrintScoreboard(ScoreboardManagerV2 scoreboard)
    {
        Console.WriteLine("class picker showing: " + scoreboard.ClassScreen.activeSelf + ", scores showing: " + scoreboard.ScoresScreen.activeSelf + ", scene: " + SceneManager.activeSceneName);
        PrintTexts(scoreboard.ScoresScreen);
    }

    /// <summary>
    /// Prints the texts that are showing under an object.
    /// </summary>
    private static void PrintTexts(GameObject root)
    {
        // A root that is inactive, or that sits under an inactive parent, is skipped with its
        // whole subtree, because its children are inactive in the hierarchy too.
        if (!root.activeInHierarchy)
        {
            return;
        }
        Text text = root.GetComponent<Text>();
        // An empty Text label is skipped, but a TextMeshProUGUI text is printed even when it is
        // empty.
        if (text != null && !string.IsNullOrEmpty(text.text))
        {
            Console.WriteLine("[" + root.name + "] " + text.text);
        }
        TextMeshProUGUI richText = root.GetComponent<TextMeshProUGUI>();
        if (richText != null)
        {
            Console.WriteLine("[" + root.name + "]\n" + richText.text);
        }
        // Children are visited depth first in sibling order, so the printed lines follow the order
        // in which Scenes built the objects.
        foreach (Transform child in root.transform)
        {
            PrintTexts(child.gameObject);
        }
    }
}
