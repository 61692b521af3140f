using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// The puzzle: FirstPuzzleLoader (PuzzleMainMenue, PuzzleWordList) and Puzzle (PuzzleManager, UiManager).
public class PuzzleTests
{
    const float W = 0.625f, Left = -2.5f, Bottom = -3.125f; // a tile's size; the bottom-left tile's centre
    static readonly string[] Tags = "a b p t c3 j ch h kh d zal r zr zh sin sh sad zad ta za ein ghein f ghaf kaf gaf lam m n vav ha ya".Split();
    const string Abc = "ابپتثجچحخدذرزژسشصضطظعغفقکگلمنوهی";

    /// <summary>A new player with the given coins opening the loader and, when a mode is named, the puzzle in it.</summary>
    static void Open(string mode = null, int coins = 300)
    {
        Play.Fresh();
        PlayerPrefs.SetInt("AllCoin", coins);
        UnityEngine.Random.InitState(3);
        Engine.LoadScene("FirstPuzzleLoader");
        Engine.Run(1.5f);
        if (mode != null) Press(mode + "BTN", 1.5f);
    }

    static void Press(string button, float wait = 0.1f) => Play.Press(button, wait);
    static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    static int Coins => PlayerPrefs.GetInt("AllCoin");

    /// <summary>The letter tiles that can be tapped.</summary>
    static GameObject[] Tiles() => Engine.Objects.Where(g => g.activeInHierarchy && g.tag != "Untagged" && g.GetComponent<BoxCollider2D>()?.enabled == true).ToArray();
    /// <summary>The board cell a tile rests in, or (-1, -1) off the grid.</summary>
    static (int col, int row) Cell(GameObject t)
    {
        var p = t.transform.position;
        int col = (int)Math.Round((p.x - Left) / W), row = (int)Math.Round((p.y - Bottom) / W);
        return Vector3.Distance(p, new Vector3(Left + col * W, Bottom + row * W)) < 0.02f ? (col, row) : (-1, -1);
    }
    static int Filled() => Tiles().Select(Cell).Distinct().Count(c => c.col >= 0 && c.col < 9 && c.row >= 0 && c.row < 11);
    static GameObject At(int col, int row) => Tiles().Single(t => Cell(t) == (col, row));
    static bool White(GameObject t) => t.GetComponent<SpriteRenderer>().color == Color.white;
    static string Word(IEnumerable<GameObject> tiles) => string.Concat(tiles.Select(t => Abc[Array.IndexOf(Tags, t.tag)]));

    /// <summary>A chain of n neighbouring tiles that spells a dictionary word, or the word given.</summary>
    static GameObject[] Find(int n, string word = null)
    {
        var list = GameObject.Find("PuzzleWordList").GetComponent<PuzzleWordList>();
        var tiles = Tiles();
        IEnumerable<GameObject[]> Chains(GameObject[] c) => c.Length == n ? new[] { c } : tiles
            .Where(t => !c.Contains(t) && Vector3.Distance(t.transform.position, c[^1].transform.position) < 1f).SelectMany(t => Chains(c.Append(t).ToArray()));
        return tiles.SelectMany(t => Chains(new[] { t })).First(c => word == null ? list.IsWordExist(Word(c)) : Word(c) == word);
    }

    static void Tap(float x, float y) => Player.Tap(new Vector3(x, y));

    /// <summary>Taps each tile and the last again, which gives in the word.</summary>
    static void Give(params GameObject[] chain)
    {
        foreach (var t in chain.Append(chain[^1])) Player.Tap(t.transform.position);
        Engine.Run(0.1f);
    }

    /// <summary>Gives in the word of the tiles at xs on row y, then waits for the next tutorial step.</summary>
    static void Give(float y, float wait, params float[] xs)
    {
        foreach (var x in xs.Append(xs[^1])) Tap(x, y);
        Engine.Run(wait);
    }

    [Fact]
    public void LoaderOffersThreeModesAndKeepsOneDictionary()
    {
        Open();
        Assert.True(Shown("TowerBTN") && Shown("RainingBTN") && Shown("TutorialBTN"));
        Press("RainingBTN", 1.5f);
        Assert.Equal("Puzzle", Application.loadedLevelName);
        Assert.Equal("Raining", PlayerPrefs.GetString("ArrangmentLevelType"));
        Press("StartBackBTN", 1.5f);
        Assert.Equal("FirstPuzzleLoader", Application.loadedLevelName);
        Assert.Single(Engine.Objects, g => g.GetComponent<PuzzleWordList>() != null);
        Escape();
        Assert.True(Shown("ExitPanel"));
        Escape();
        Engine.Run(1.5f);
        Assert.Equal("SingleUserSelection", Application.loadedLevelName);
    }

    [Fact]
    public void IndexFindsEveryDictionaryWordAndNoOther()
    {
        Open();
        var list = GameObject.Find("PuzzleWordList").GetComponent<PuzzleWordList>();
        var words = PuzzleWordContainer.Load("DataBase/Puzzle").puzles.Select(w => w.Word1).ToList();
        Assert.All(words, w => Assert.True(list.IsWordExist(w), w));
        // Every letter alone and in every length slot, with a string that is not a word unless the dictionary has it.
        foreach (var s in Abc.SelectMany(c => Enumerable.Range(1, 11).Select(n => new string(c, n))))
            Assert.Equal(words.Contains(s), list.IsWordExist(s));
    }

    [Fact]
    public void StartWithTooFewCoinsOpensTheBuyDialog()
    {
        Open("Tower", 19);
        Press("StartBTN", 1f);
        Assert.True(Shown("BuyDialog"));
        Assert.Equal("سکه شما کافی نمی باشد".faConvert(), Text("PuzzleStartMessagen"));
        Assert.Equal(19, Coins);
        Assert.Empty(Tiles());
    }

    // Three-letter words score 9: the fourth passes 30 and pays 10 coins, the fifth (5 letters) passes 60 and pays 20.
    [Fact]
    public void TutorialWalksItsSevenSteps()
    {
        Open("Tutorial");
        Assert.False(Shown("ButtomPanel"));
        const float y = -0.66f; // the tutorial's row
        Tap(0.63f, y);
        Tap(0, y);
        Tap(-0.63f, y);
        Assert.Contains(")9(", Text("GuessedWord")); // the score beside a dictionary word
        Assert.DoesNotContain(Tiles(), White);
        Give(y, 0.8f, -0.63f);
        Assert.Equal("9", Text("CurrentRecordTXT"));
        Tap(0.63f, y);
        Tap(0, y - W); // step 2: the middle letter is a row lower
        Give(y, 0.8f, -0.63f);
        Give(y, 0, -0.63f, -1.25f, -1.88f); // step 3: the word twice, the second read the other way
        Give(y, 0.8f, 0.63f, 1.25f, 1.88f);
        Assert.Equal("قبلا وارد شده".faConvert(), Text("FadingTXT"));
        Assert.Equal("27", Text("CurrentRecordTXT"));
        Give(y, 0.8f, 0.63f, 1.25f, 1.88f); // step 4 has cleared the given words
        Assert.Equal(310, Coins);
        Give(y, 0.8f, -1.88f, -1.25f); // step 5: a two-letter and a five-letter word
        Give(y, 0.8f, 0, 0.63f, 1.25f, 1.88f, 2.5f);
        Assert.Equal("65", Text("CurrentRecordTXT"));
        Assert.Equal(330, Coins);
        Assert.StartsWith("تبریک میگیم ،آموزش تمام شد".faConvert() + "\n", Text("TutorMSG"));
    }

    // Tower fills 11 rows of 9 for 20 coins; words score their length squared and the tiles above fall
    // into the gaps; Escape twice saves the end-of-round coins (one per 10 points) and the record.
    [Fact]
    public void TowerScoresWordsAndEscapeSavesTheCoins()
    {
        Open("Tower");
        Press("StartBTN", 3f);
        Assert.Equal(280, Coins);
        Assert.Equal(99, Filled());
        Give(Find(3));
        Assert.Equal("9", Text("CurrentRecordTXT"));
        Give(Find(2));
        Assert.Equal("13", Text("CurrentRecordTXT"));
        Engine.Run(1f);
        Assert.Equal(94, Tiles().Length);
        Assert.All(Tiles().GroupBy(t => Cell(t).col), column => Assert.Equal(Enumerable.Range(0, column.Count()), column.Select(t => Cell(t).row).OrderBy(r => r)));
        Escape();
        Escape();
        Engine.Run(1.5f);
        Assert.Equal("FirstPuzzleLoader", Application.loadedLevelName);
        Assert.Equal(281, Coins);
        Assert.Equal(13, PlayerPrefs.GetInt("TowerBestRecord"));
    }

    [Fact]
    public void FarTapDropsTheChainAndTappingAChainedTileCutsItBack()
    {
        Open("Tower");
        Press("StartBTN", 3f);
        var (a, b, c) = (At(0, 0), At(1, 0), At(1, 1));
        Player.Tap(a.transform.position);
        Player.Tap(b.transform.position);
        Player.Tap(c.transform.position);
        Assert.False(White(a) || White(b) || White(c));
        Player.Tap(a.transform.position);
        Assert.Equal(Word(new[] { a }).faConvert(), Text("GuessedWord"));
        Assert.True(!White(a) && White(b) && White(c));
        Player.Tap(At(3, 0).transform.position);
        Assert.Equal("", Text("GuessedWord"));
        Assert.All(Tiles(), t => Assert.True(White(t)));
    }

    // The finish dialog and the pause panel stop play; the end shows the round's and the best record and
    // the coins; Reply pays again and refills the board; a lower round keeps the best record.
    [Fact]
    public void EndShowsRecordsAndReplyStartsAgain()
    {
        Open("Tower");
        Press("StartBTN", 3f);
        var chain = Find(2);
        Give(chain);
        Give(Find(2, Word(chain))); // the same word again, from other tiles, is refused
        Assert.Equal("4", Text("CurrentRecordTXT"));
        Engine.Run(2f); // the given tiles hide 2 s later, even once Reply has put them back
        Press("PauseBTN");
        Assert.True(Shown("PausePanel"));
        Player.Tap(At(0, 0).transform.position);
        Assert.True(White(At(0, 0)));
        Press("ResumeBTN");
        Press("FinishBTN");
        Press("FinishNoBTN");
        Assert.False(Shown("FinishLevelMessagePanel"));
        Press("FinishBTN");
        Press("FinishYesBTN");
        Assert.Contains("   4   ", Text("FinalCurrentScoreTXt"));
        Assert.Contains("   4   ", Text("FinalBestScoreTXt"));
        Assert.Contains("   280   ", Text("FinalAllCoinTXT"));
        Assert.Equal(4, PlayerPrefs.GetInt("TowerBestRecord"));
        Press("ReplyBTN", 3f);
        Assert.Equal(260, Coins);
        Assert.Equal(99, Filled());
        Press("FinishBTN");
        Press("FinishYesBTN");
        Assert.Contains("   0   ", Text("FinalCurrentScoreTXt"));
        Assert.Contains("   4   ", Text("FinalBestScoreTXt"));
        Assert.Equal(4, PlayerPrefs.GetInt("TowerBestRecord"));
    }

    // The first four letters drop 5 s after the start; the round ends once a column reaches the 11th row.
    [Fact]
    public void RainingDropsLettersUntilTheStackReachesTheLine()
    {
        Open("Raining");
        Press("StartBTN", 3f);
        Assert.Equal(36, Tiles().Length);
        Engine.Run(2.5f);
        Assert.Equal(40, Tiles().Length);
        for (int s = 0; s < 90 && Text("FinalCurrentScoreTXt") == ""; s++) Engine.Run(1f);
        Assert.Contains(Tiles(), t => Cell(t).row == 10);
        int count = Tiles().Length;
        Engine.Run(15f);
        Assert.Equal(count, Tiles().Length);
        Assert.Equal(280, Coins);
    }
}
