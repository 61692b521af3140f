using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The level scenes: AutoLevelMain (season levels) and the notes levels 1 to 3, with their screen.
public class LevelTests
{
    /// <summary>A player with these coins opening the season's level (also the furthest reached, unless final says otherwise).</summary>
    static void Open(string season, int level, int coins = 300, int final = 0)
    {
        Play.Fresh();
        Random.InitState(level);
        PlayerPrefs.SetString("SeasonType", season);
        PlayerPrefs.SetInt("AllCoin", coins);
        PlayerPrefs.SetInt(season + "_Final_LevelNumber", final == 0 ? level : final);
        if (season == "1000notes") Engine.LoadScene(level.ToString());
        else
        {
            PlayerPrefs.SetInt("Current_LevelID_" + season, level);
            Engine.LoadScene("AutoLevelMain");
        }
        Engine.Run(0.1f);
        // The board is laid out when the loading gear goes (never, for a level with no words).
        for (int i = 0; i < 3000 && Shown("Gear") && Level.Words.Length > 0; i++) Engine.Step();
        Engine.Run(1f);
    }

    static LevelManager Level => GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>();
    static string Txt(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static GameObject[] Tiles(bool live = true) => Engine.Objects.Where(g => g.layer == Prefabs.LetterLayer && g.activeInHierarchy
        && g.GetComponent<BoxCollider2D>().enabled == live).ToArray();
    /// <summary>The words' slots, in word order.</summary>
    static GameObject[] Slots() => Engine.Objects.Where(g => g.name == "UnderGuessedIMG(Clone)").Skip(1).ToArray();

    /// <summary>Each word's tiles, where a user sees them: the board holds the words' letters in order.</summary>
    static Vector3[][] Words()
    {
        var tiles = Tiles();
        int used = 0;
        return Level.Words_Backup.Select(w => tiles.Skip((used += w.Length) - w.Length).Take(w.Length).Select(t => t.transform.position).ToArray()).ToArray();
    }

    static void Press(string button, float wait = 0.1f) => Play.Press(button, wait);
    static Animator WinPanel => GameObject.FindGameObjectWithTag("WinPanel").GetComponent<Animator>();

    // A level of each board size played to its end: the board, the slots, each word into its
    // slots, the win panel with the words and the pay for a first win, the progress and gems.
    [Theory]
    [InlineData("Animals", 1, 4, 20)]
    [InlineData("Animals", 21, 9, 22)]
    [InlineData("Foods", 51, 16, 25)]
    [InlineData("Objects", 82, 25, 28)]
    public void LevelOfEachBoardSizePlaysToItsEnd(string season, int level, int cells, int pay)
    {
        Open(season, level);
        var words = Words();
        var board = Tiles().Select(t => t.transform.position).ToArray();
        Assert.InRange(board.Length, 1, cells);
        Assert.Equal(cells == 4 ? 4 : Level.Words_Backup.Sum(w => w.Length), board.Length);
        Assert.Equal(board.Length, board.Distinct().Count());
        var slots = Slots();
        Assert.Equal(Level.Words_Backup.Sum(w => w.Length), slots.Count(s => s.activeSelf));
        Assert.Equal(level.ToString(), Txt("LevelNumberTXT"));

        for (int i = 0; i < words.Length; i++)
        {
            Assert.False(WinPanel.enabled);
            Player.Drag(words[i]);
        }
        Assert.Empty(Tiles());
        Assert.All(Tiles(false), t => Assert.Equal("Junk", t.tag));
        Assert.All(Tiles(false), t => Assert.Contains(t.transform.position, slots.Select(s => s.transform.position)));
        Assert.All(slots, s => Assert.False(s.activeSelf));
        Assert.True(WinPanel.enabled);
        Assert.Equal(("کلمات مرحله:".faConvert() + "\n" + string.Concat(Level.Words_Backup.Select(w => w.faConvert() + "\n"))), Txt("WinPanel/Description"));
        Assert.Equal((300 + pay).ToString(), Txt("CoinTXT"));
        Assert.Equal(300 + pay, PlayerPrefs.GetInt("AllCoin"));
        Assert.Equal(level + 1, PlayerPrefs.GetInt(season + "_Final_LevelNumber"));
        var gems = PlayerPrefsX.GetIntArray(season == "Animals" ? "AnimalAllGem" : season == "Foods" ? "FoodAllGem" : "ObjectAllGem", 0, 500);
        Assert.Equal(3, gems[level - 1]);

        Press("NextLevelBTN", 1f);
        Assert.Equal((level + 1).ToString(), Txt("LevelNumberTXT"));
        Assert.Equal(level + 1, PlayerPrefs.GetInt("Current_LevelID_" + season));
    }

    // While a drag goes on its tiles are coloured and the word shows; a drag that spells nothing
    // lets them go; a found word stays found; a replayed level pays and unlocks nothing.
    [Fact]
    public void DragColoursTilesAndLetsGoOfNonWords()
    {
        Open("Foods", 1, final: 30);
        var words = Words();
        string first = Level.Words_Backup[0];
        int letters = Tiles().Length;
        string typed = null;
        Color32 pressed = new Color32(199, 118, 118, 255);
        bool coloured = false;
        Player.Drag(words[0].Take(2).ToArray(), t =>
        {
            Engine.Run(t);
            if (Input.GetMouseButton(0)) { typed = Txt("GuessedWord"); coloured = Tiles().Count(g => g.GetComponent<SpriteRenderer>().color == pressed) == 2; }
        });
        Assert.Equal(first.Substring(0, 2).faConvert(), typed);
        Assert.True(coloured);
        Assert.Equal("", Txt("GuessedWord"));
        Assert.All(Tiles(), g => Assert.Equal(Color.white, g.GetComponent<SpriteRenderer>().color));
        Assert.Equal(letters, Tiles().Length);

        Player.Drag(words[0]);
        Player.Drag(words[0]);
        Assert.Equal(letters - first.Length, Tiles().Length);
        Assert.Equal("", Level.Words[0]);
        foreach (var word in words.Skip(1)) Player.Drag(word);
        Assert.True(WinPanel.enabled);
        Assert.Equal("", Txt("CoinTXT"));
        Assert.Equal(300, PlayerPrefs.GetInt("AllCoin", 300));
        Assert.Equal(30, PlayerPrefs.GetInt("Foods_Final_LevelNumber"));

        // One drag that goes on from a found word through a shorter one finds that one too.
        Open("Foods", 51);
        words = Words();
        Player.Drag(words[0].Concat(words[1]).ToArray());
        Assert.True(WinPanel.enabled);
        Assert.All(Tiles(false), g => Assert.Equal(Color.white, g.GetComponent<SpriteRenderer>().color));
    }

    // On the furthest level the saved gems step 0 -> 3, 3 -> 2 (third gem hidden), 1 or 2 -> 1
    // (second and third hidden); an earlier level only shows what it has.
    [Fact]
    public void GemsFollowTheSavedRecord()
    {
        foreach (var (saved, final, stored, shown) in new[] { (3, 1, 2, 2), (2, 1, 1, 1), (2, 5, 2, 2), (3, 5, 3, 3) })
        {
            Play.Fresh();
            PlayerPrefsX.SetIntArray("AnimalAllGem", new[] { saved });
            PlayerPrefs.SetInt("Animals_Final_LevelNumber", final);
            Engine.LoadScene("AutoLevelMain");
            Engine.Run(0.1f);
            Assert.Equal(stored, PlayerPrefsX.GetIntArray("AnimalAllGem", 0, 500)[0]);
            Assert.Equal(shown, new[] { "Gem_1", "Gem_2", "Gem_3" }.Count(g => GameObject.Find(g).GetComponent<Image>().enabled));
        }
    }

    // A notes level: its letters snapped into the grid for their count, played to the end, the
    // win panel with the point and the poem, and Next to the following scene.
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void NotesLevelIsWon(int id)
    {
        Open("1000notes", id);
        var row = MonsterContainer.Load("DataBase/final").Monsters.First(m => m.ID == id);
        var board = Tiles().Select(t => t.transform.position).ToArray();
        float[][] xs = { new[] { -2.3f, 2.5f }, new[] { -3.3f, 0f, 3.3f }, new[] { -3.7f, -1.17f, 1.36f, 3.9f } };
        float[][] ys = { new[] { 3.7f, -1.1f }, new[] { 4.6f, 1.35f, -1.9f }, new[] { 5.2f, 2.7f, 0.2f, -2.3f } };
        int g = board.Length <= 4 ? 0 : board.Length <= 9 ? 1 : 2;
        Assert.All(board, p => Assert.True(xs[g].Contains(p.x) && ys[g].Contains(p.y) && p.z == -5, p.ToString()));
        Assert.Equal(board.Length, board.Distinct().Count());

        foreach (var word in Words()) Player.Drag(word);
        Assert.True(WinPanel.enabled);
        Assert.Equal(row.Point.faConvert() + "\n\n" + row.Poem.faConvert(), Txt("WinPanel/Description"));
        Assert.Equal(320, PlayerPrefs.GetInt("AllCoin"));
        Assert.Equal(id + 1, PlayerPrefs.GetInt("1000notes_Final_LevelNumber"));
        Press("NextLevelBTN", 0.1f);
        Assert.Equal(id + 1, Application.loadedLevel);
    }

    // The hints: paid when they show something, once per scene for the poem, nothing when they
    // have nothing more to show.
    [Fact]
    public void HintsArePaidWhenTheyShowSomething()
    {
        Open("1000notes", 1, 1000);
        Press("HelpBTN");
        Assert.True(Shown("HelpChoice"));
        Press("PoemHelpBTN");
        Assert.Equal(Level.poem.faConvert(), Txt("PoemPanel/Description"));
        Press("PoemCloseBTN");
        Assert.False(Shown("PoemPanel"));
        Press("PoemHelpBTN");
        Assert.True(Shown("PoemPanel"));
        Assert.Equal("800", Txt("AllCoinTXT"));

        // A letter of the first word, then that whole word.
        Press("LetterHelpBTN");
        Assert.Equal(700, PlayerPrefs.GetInt("AllCoin"));
        Assert.Single(Tiles(false));
        Press("WordHelpBTN");
        Assert.Equal("400", Txt("AllCoinTXT"));
        Assert.Equal(1 + Level.Words_Backup[0].Length, Tiles(false).Length);
        Assert.False(Shown("SellmentPanel"));

        // A season level: no poem hint; once every word is shown the word and letter hints cost nothing.
        Open("Animals", 1, 1000);
        Press("HelpBTN");
        Assert.False(GameObject.Find("PoemHelpBTN").GetComponent<Button>().interactable);
        Press("WordHelpBTN");
        Press("WordHelpBTN");
        Press("LetterHelpBTN");
        Assert.Equal(700, PlayerPrefs.GetInt("AllCoin"));
        Assert.Equal(4, Tiles(false).Length);
        Press("HelpCloseBTN");
        Assert.False(Shown("HelpChoice"));

        // Once the hinted word is dragged, the letter hint starts the next word at its first letter.
        Open("Foods", 1, 1000);
        Press("HelpBTN");
        Press("LetterHelpBTN");
        Player.Drag(Words()[0]);
        Press("LetterHelpBTN");
        Assert.Contains(Tiles(false), t => t.transform.position == Slots()[Level.Words_Backup[0].Length].transform.position);

        // The poem paid with the last coins above its price opens again for nothing.
        Open("1000notes", 1, 300);
        Press("HelpBTN");
        Press("PoemHelpBTN");
        Press("PoemCloseBTN");
        Press("PoemHelpBTN");
        Assert.True(Shown("PoemPanel"));
        Assert.False(Shown("SellmentPanel"));
        Assert.Equal(100, PlayerPrefs.GetInt("AllCoin"));
    }

    // Each hint with too few coins (its price or less) opens the sale panel and shows nothing.
    [Theory]
    [InlineData("PoemHelpBTN", 200)]
    [InlineData("WordHelpBTN", 300)]
    [InlineData("LetterHelpBTN", 100)]
    public void HintWithTooFewCoinsOpensTheSalePanel(string hint, int coins)
    {
        Open("1000notes", 1, coins);
        Press("HelpBTN");
        Press(hint);
        Assert.True(Shown("SellmentPanel"));
        Assert.True(GameObject.Find("SellmentPanel").GetComponent<Animator>().GetBool("GoIn"));
        Assert.False(Shown("PoemPanel"));
        Assert.Empty(Tiles(false));
        Assert.Equal(coins, PlayerPrefs.GetInt("AllCoin"));
    }

    // Next at the last level of a season goes to level 1 of the next season.
    [Theory]
    [InlineData("Animals", 100, "Foods")]
    [InlineData("Foods", 120, "Objects")]
    [InlineData("Objects", 240, "Cities")]
    [InlineData("Cities", 125, "AllInOne")]
    public void NextAtASeasonsEndStartsTheNextSeason(string season, int last, string next)
    {
        Open(season, last);
        Press("NextLevelBTN", 1f);
        Assert.Equal(next, PlayerPrefs.GetString("SeasonType"));
        Assert.Equal(1, PlayerPrefs.GetInt("Current_LevelID_" + next));
        Assert.Equal("AutoLevelMain", Application.loadedLevelName);
        Assert.Equal("1", Txt("LevelNumberTXT"));
    }

    // The level screen: sound off remembered across a reload, the settings, help and about
    // panels, and Escape twice back to SingleUserSelection.
    [Fact]
    public void ScreenPanelsSoundReloadAndEscape()
    {
        Open("Animals", 1);
        var settings = GameObject.Find("SettingPanel").GetComponent<Animator>();
        Press("SettingBTN");
        Assert.True(settings.enabled && settings.GetBool("GoIn"));
        Press("SettingBTN");
        Assert.False(settings.GetBool("GoIn"));
        Press("SoundBTN");
        Assert.Equal("False", PlayerPrefs.GetString("SoundState"));
        Press("AboutBTN");
        Assert.True(Shown("AboutPanel"));
        Press("AboutCloseBTN");
        Assert.False(Shown("AboutPanel"));
        Press("HelpBTN");
        Press("HelpBTN");
        Assert.False(Shown("HelpChoice"));

        var level = Level;
        Press("ReloadBTN", 1.5f);
        Assert.NotSame(level, Level);
        Assert.Equal("SoundOff", GameObject.Find("SoundBTN").GetComponent<Image>().sprite.name);
        Press("SoundBTN");
        Assert.Equal("True", PlayerPrefs.GetString("SoundState"));

        Escape();
        Assert.True(Shown("ExitPanel"));
        Engine.Run(3.1f);
        Assert.False(Shown("ExitPanel"));
        Escape();
        Escape();
        Engine.Run(1.5f);
        Assert.Equal("SingleUserSelection", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("RecordsBTN", "score")]
    [InlineData("ExitBTN", "SingleUserSelection")]
    public void RecordsAndExitLeaveTheLevel(string button, string scene)
    {
        Open("Animals", 1);
        Press(button, 1.5f);
        Assert.Equal(scene, Application.loadedLevelName);
    }
}
