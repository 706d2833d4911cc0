// The start: plays the Unity engine's and the scene's part. It builds the scene "Game" that the
// editor would hold, with the inspector's values and the buttons' OnClick lists, then reads one
// button name a line, clicks it where a player could, runs a frame and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set anew by each build of the scene, so after a restart they refer to the new cards, not to
    /// objects of the dropped scene.
    /// </summary>
    public static LeftCard leftCard;
    public static cardsript middleCard;
    public static RightCard rightCard;
    /// <summary>
    /// Keys are the names in layers and match in any case, so "deal" finds the Deal button.
    /// </summary>
    private static Dictionary<string, Button> buttons;
    private static GameObject intro, help, gameOver;
    private static TextMeshProUGUI warning, result;
    /// <summary>
    /// From the top: a button is clicked only where its panel is shown and no panel above it is.
    /// </summary>
    private static (GameObject panel, string[] names)[] layers;

    /// <summary>
    /// Prints the first screen, then one screen for each input line until input ends.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Load());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line.Trim()));
        }
    }

    public static string Load()
    {
        // LoadScene clears every object and then calls this builder, so the builder must be set
        // before the first load.
        SceneManager.sceneBuilder = BuildGame;
        SceneManager.LoadScene("Game");
        // The first frame runs Start on each active behaviour before the player can click
        // anything.
        GameObject.RunFrame();
        return Screen();
    }

    /// <summary>
    /// Clicks the named button where a player could, then runs a frame and shows the screen.
    /// </summary>
    public static string Play(string name)
    {
        // An unknown or blocked name still runs a frame below, so Update runs on every input line.
        string said = "";
        if (!buttons.ContainsKey(name))
        {
            said = "There is no button " + name + ".\n";
        }
        else if (!CanClick(name))
        {
            said = name + " can't be clicked now.\n";
        }
        else
        {
            // Listeners run in the order BuildGame added them.
            buttons[name].onClick.Invoke();
        }
        GameObject.RunFrame();
        return said + Screen();
    }

    /// <summary>
    /// Walks layers from the top. A null panel counts as always shown but never blocks the layers
    /// below it. With only the intro shown, Deal fails at the intro layer, while Help and Play
    /// pass.
    /// </summary>
    private static bool CanClick(string name)
    {
        foreach ((GameObject panel, string[] names) in layers)
        {
            bool shown = panel == null || panel.activeSelf;
            if (names.Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                // Even in its own layer, a hidden or non-interactable button, such as Tie at the
                // start, can't be clicked.
                return shown && buttons[name].gameObject.activeSelf && buttons[name].interactable;
            }
            if (panel != null && shown)
            {
                return false;
            }
        }
        // Reached only for a name that no layer holds.
        return false;
    }

    private static string Screen()
    {
        // The highest shown panel names the screen: Game Over, then Help, then Intro. With none
        // shown it is Table.
        string top = gameOver.activeSelf ? "Game Over" : help.activeSelf ? "Help" : intro.activeSelf ? "Intro" : "Table";
        string screen = "[" + top + "] Left Card: " + leftCard.GetComponent<SpriteRenderer>().sprite.name +
            ", Middle Card: " + middleCard.GetComponent<SpriteRenderer>().sprite.name +
            ", Right Card: " + rightCard.GetComponent<SpriteRenderer>().sprite.name;
        // An active warning with empty text prints nothing.
        if (warning.gameObject.activeSelf && warning.text != "")
        {
            screen += "\nWarning: " + warning.text;
        }
        if (gameOver.activeSelf)
        {
            screen += "\nResult: " + result.text;
        }
        // Lists only the buttons that CanClick allows now.
        return screen + "\nButtons: " + string.Join(", ", buttons.Keys.Where(CanClick));
    }

    /// <summary>
    /// The scene "Game"; LoadScene calls it again on restart.
    /// </summary>
    private static void BuildGame()
    {
        // Starts on the intro, with help, game over and the warning hidden.
        intro = new GameObject("Intro");
        help = new GameObject("Help");
        help.SetActive(false);
        gameOver = new GameObject("Game Over");
        gameOver.SetActive(false);
        warning = new GameObject("Warning").AddComponent<TextMeshProUGUI>();
        warning.gameObject.SetActive(false);
        result = new GameObject("Result").AddComponent<TextMeshProUGUI>();
        // Order is from the top. Game over covers everything, help covers all but itself, and the
        // intro covers the table.
        layers = new (GameObject, string[])[]
        {
            (gameOver, new[] { "Restart" }), (help, new[] { "Back" }), (null, new[] { "Help" }),
            (intro, new[] { "Play" }), (null, new[] { "Deal", "High", "Mids", "Low", "Tie" })
        };
        buttons = new Dictionary<string, Button>(StringComparer.OrdinalIgnoreCase);
        foreach (string name in layers.SelectMany(layer => layer.names))
        {
            buttons[name] = new GameObject(name).AddComponent<Button>();
        }
        // Tie starts hidden, so it can't be clicked until something shows it.
        buttons["Tie"].gameObject.SetActive(false);

        // A single back sprite is shared by all three cards.
        Sprite back = new Sprite("back");
        leftCard = Card<LeftCard>("Left Card", back);
        // Fourteen faces named "1" to "14". The middle card gets fifteen.
        leftCard.LeftcardSprites = Faces(14);
        middleCard = Card<cardsript>("Middle Card", back);
        middleCard.cardSprites = Faces(15);
        rightCard = Card<RightCard>("Right Card", back);
        rightCard.RightcardSprites = Faces(14);

        gamemanager manager = new GameObject("Game Manager").AddComponent<gamemanager>();
        HelpScreen helpScreen = new GameObject("Help Screen").AddComponent<HelpScreen>();
        helpScreen.intro = manager.starting = intro;
        helpScreen.help = help;
        helpScreen.warning = warning.gameObject;
        manager.warning = warning;
        manager.textMeshPro = result;
        manager.gameOver = gameOver;
        manager.Tie = buttons["Tie"];
        // Left and right cards share the one Deal button with the middle card's Flip listener.
        leftCard.Deal = rightCard.Deal = buttons["Deal"];
        leftCard.HighButton = rightCard.HighButton = manager.HighButton = buttons["High"];
        leftCard.MidsButton = rightCard.MidsButton = manager.MidsButton = buttons["Mids"];
        leftCard.LowButton = rightCard.LowButton = manager.LowButton = buttons["Low"];
        buttons["Play"].onClick.AddListener(manager.start);
        buttons["Restart"].onClick.AddListener(manager.restartGame);
        buttons["Help"].onClick.AddListener(helpScreen.helping);
        buttons["Back"].onClick.AddListener(helpScreen.backing);
        buttons["Deal"].onClick.AddListener(middleCard.Flip);
    }

    /// <summary>
    /// Each card gets its own object, whose renderer starts on the back sprite, with the card
    /// script added after it.
    /// </summary>
    private static T Card<T>(string name, Sprite back) where T : Component, new()
    {
        GameObject card = new GameObject(name);
        card.AddComponent<SpriteRenderer>().sprite = back;
        return card.AddComponent<T>();
    }

    /// <summary>
    /// Blank placeholders, each named for its rank, in rank order.
    /// </summary>
    private static List<Sprite> Faces(int count)
    {
        // Faces(3) gives sprites named "1", "2" and "3".
        return Enumerable.Range(1, count).Select(rank => new Sprite(rank.ToString())).ToList();
    }
}
