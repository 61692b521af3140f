/*
 * Runs one level of a word-finding game in which the player drags across letter tiles to spell the
 * level's Persian words. Start pulls up to six words, a poem and a point text for the current
 * scene index, then lays out a row of slot images for each word. While the mouse button is held, a
 * coroutine polls what is under the pointer, appends each new tile's letter to a typed string,
 * tints the tile red and checks the string against the words after every letter. A match moves
 * that drag's tiles into the word's slots and disables them, while releasing the button whitens
 * and forgets the selection. When the last word is found the win panel shows the texts, and on the
 * furthest unlocked level coins and progress are saved; WordHelp and LetterHelp spawn hint tiles
 * into the slots.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
public class Auto_LevelManager : MonoBehaviour
{
    /// <summary>
    /// Raw letters picked during the current drag, kept unconverted so CheckSuccess can compare it
    /// directly with the entries of Words; only the on-screen copy passes through Fa.faConvert. It
    /// is reset to empty on release and after each found word.
    /// </summary>
    public string TypedWordBeforeCovert = string.Empty;
    public Vector3[] WordShowPositions;
    /// <summary>
    /// Poem and point texts of the level, filled by SetWords, shown on the win panel and returned
    /// last by GetNode.
    /// </summary>
    public string poem;
    public string point;
    /// <summary>
    /// Replaced in Start by SetWords, so a value set in the inspector only feeds the first count of
    /// wordCount, which is overwritten right after. Found entries become empty strings. Index i of
    /// this array, of TrueGuessedList and of UnderGuessedPlace_(i+1) all refer to the same word.
    /// </summary>
    public string[] Words;
    /// <summary>
    /// Number of words not yet found by dragging; success decrements it, and a value of 0 opens the
    /// win panel.
    /// </summary>
    private int wordCount;
    private GameObject WordShow_PFB;
    private GameObject UI;
    /// <summary>
    /// Last raycast result, shared between methods: the coroutine sets it just before calling
    /// CheckLetter, which reads hit.collider again to fetch the tile's sprite, so the two must stay
    /// in that order.
    /// </summary>
    private RaycastHit2D hit;
    private Text guessedWord;
    /// <summary>
    /// Index of the most recently stored tile in LetterGameObjects. CheckLetter increments it
    /// before storing, so 0 means nothing has been picked yet and the first tile of a drag lands at
    /// index 1.
    /// </summary>
    private int LetterID;
    /// <summary>
    /// Tiles picked in the current drag, in pick order starting at index 1; index 0 is never
    /// written by CheckLetter. The settle methods read them in this order, and ReleaseKeys whitens
    /// and clears all 20 entries.
    /// </summary>
    public SpriteRenderer[] LetterGameObjects=new SpriteRenderer[20];
    /// <summary>
    /// Set only when a press lands on a collider, so a release after a press on empty space does
    /// not call ReleaseKeys.
    /// </summary>
    private bool IsMouseTrueDown;
    /// <summary>
    /// Collider accepted on the previous poll; skipping it keeps a tile from being read again every
    /// tenth of a second while the pointer rests on it. Cleared on release and after each found
    /// word.
    /// </summary>
    private Collider2D CurrentKeyCollider;
    public Text TestText;
    /// <summary>
    /// Per-word flag parallel to Words: 0 while the word is open, 1 once it is found by dragging or
    /// revealed by a hint. Sized in SetWords, all zero at start.
    /// </summary>
    private int[] TrueGuessedList;
    /// <summary>
    /// Word index LetterHelp is revealing letter by letter; -1 means no word is in progress and the
    /// next call searches for one.
    /// </summary>
    private int CurrentLetterCandidate = -1;
    /// <summary>
    /// Sound plays only while this holds exactly the string True; SoundOnOff changes it.
    /// </summary>
    private string SoundState = "True";
    /// <summary>
    /// One shared AudioSource for all three sounds: each sound assigns its clip and calls Play, so
    /// a new sound replaces one that is still playing.
    /// </summary>
    private AudioSource audioSource;
    private AudioClip Clip_KeyPress;
    private AudioClip Clip_WordSuccess;
    private AudioClip Clip_LevelSuccess;
    /// <summary>
    /// Coin total read from PlayerPrefs under AllCoin on a win and written back only when the win
    /// pays.
    /// </summary>
    private int allCoin;
    /// <summary>
    /// Scene index of this level, compared with the saved LevelNumber to decide whether a win pays
    /// coins and advances progress.
    /// </summary>
    private int CurrentLevelID;

    /// <summary>
    /// Order matters here: SetWords must replace Words before SetGuessedWordPlaces, which sizes and
    /// positions the slots from the word lengths, and the GuessedWord Text must be found before any
    /// drag tries to update it.
    /// </summary>
    void Start()
    {
        CurrentLevelID = Application.loadedLevel;
         guessedWord= GameObject.Find("GuessedWord").GetComponent<Text>();
         // This first count reads the inspector value and is overwritten two steps later, once
         // SetWords has replaced Words.
         wordCount = Words.Length;
        SetWords();
        wordCount = Words.Length;
        SetGuessedWordPlaces();
        audioSource = transform.GetComponent<AudioSource>();
        // The three clips are loaded once here by Resources path and swapped into the AudioSource
        // before each Play.
        Clip_KeyPress = Resources.Load("Sound/ClickButton") as AudioClip;
        Clip_WordSuccess = Resources.Load("Sound/battle_lucky7") as AudioClip;
        Clip_LevelSuccess = Resources.Load("Sound/j_right") as AudioClip;
    }
    /// <summary>
    /// Reads the level record for the current scene index from the WordList on the object tagged
    /// wordList and compacts its six word fields: empty ones are dropped and the rest keep their
    /// order. Example: Word1 "x", Word2 empty, Word3 "y" and the rest empty give tempcount 2 and
    /// Words {"x", "y"}. TrueGuessedList is sized to the same count, with every flag at 0.
    /// </summary>
    void SetWords()
    {
        // Six slots match the six word fields, so tempcount can never run past the end of this
        // array.
        string[] Word_temp = new string[6];
        Monster CurrentMonster = new Monster();
        CurrentMonster = GameObject.FindGameObjectWithTag("wordList").GetComponent<WordList>().GetNode(Application.loadedLevel);
        int tempcount = 0;
        if (CurrentMonster.Word1 != string.Empty) {Word_temp[tempcount]= CurrentMonster.Word1;tempcount++; }
        if (CurrentMonster.Word2 != string.Empty) { Word_temp[tempcount] = CurrentMonster.Word2; tempcount++; }
        if (CurrentMonster.Word3 != string.Empty) { Word_temp[tempcount] = CurrentMonster.Word3; tempcount++; }
        if (CurrentMonster.Word4 != string.Empty) { Word_temp[tempcount] = CurrentMonster.Word4; tempcount++; }
        if (CurrentMonster.Word5 != string.Empty) { Word_temp[tempcount] = CurrentMonster.Word5; tempcount++; }
        if (CurrentMonster.Word6 != string.Empty) { Word_temp[tempcount] = CurrentMonster.Word6; tempcount++; }
        // Words is rebuilt at the exact count so its Length is the number of non-empty fields,
        // which SetGuessedWordPlaces uses to pick a layout.
        Words = new string[tempcount];
        TrueGuessedList = new int[tempcount];
        for (int i = 0; i < tempcount; i++)
        {
            Words[i] = Word_temp[i];
        }
        poem = CurrentMonster.Poem;
        point = CurrentMonster.Point;
        
    }
    /// <summary>
    /// Returns the words followed by poem and then point, so callers find poem at Length-2 and
    /// point at Length-1. Example: three words give a five-entry array with poem at 3 and point at
    /// 4. Because success blanks found words, entries for words already found come back as empty
    /// strings.
    /// </summary>
    public string[] GetNode()
    {
        string[] StringNodeArrays = new string[Words.Length + 2];

        for (int i = 0; i < Words.Length; i++)
        {
            StringNodeArrays[i] = Words[i];
        }
        StringNodeArrays[StringNodeArrays.Length-2] = poem;
        StringNodeArrays[StringNodeArrays.Length-1] = point;
        return StringNodeArrays;
    }
    /// <summary>
    /// The press is tested once here with a zero-direction ray, which acts as a point test at the
    /// pointer; only a press that lands on a collider starts the polling coroutine.
    /// </summary>
    void Update() {
        if (Input.GetMouseButtonDown(0))
        {
            // The z of 10 is the distance from the camera that ScreenToWorldPoint uses when
            // converting the pointer to world space.
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)), Vector2.zero);
            if (hit.collider != null)
            {
                IsMouseTrueDown = true;
                // Started by name so that the string form of StopCoroutine on release can stop it;
                // Unity's string StopCoroutine only stops coroutines started with the same string.
                StartCoroutine("StartRaycasting");
            }
        }
        else if (Input.GetMouseButtonUp(0) && IsMouseTrueDown == true)
        {
            StopCoroutine("StartRaycasting");
            IsMouseTrueDown = false;
            // Release ends the drag whether or not a word was matched: any tiles still selected
            // turn white, the typed text clears and the next press starts a new word.
            ReleaseKeys();

        }


    }
    /// <summary>
    /// Polls the pointer ten times a second rather than every frame, for as long as the button is
    /// held. A hit counts as a new letter only if it differs from the last accepted collider,
    /// carries a non-empty tag and its sprite is not already among this drag's tiles; the tag then
    /// picks the letter in CheckLetter. The loop never ends by itself and relies on Update stopping
    /// it on release.
    /// </summary>
    IEnumerator StartRaycasting()
    {

        while (true)
        {
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)), Vector2.zero);
            // The conditions run left to right, so CheckPressedKey is only called for a new
            // collider that has a tag.
            if (hit.collider != null && hit.collider != CurrentKeyCollider && hit.collider.transform.tag != string.Empty && CheckPressedKey(hit.collider.GetComponent<SpriteRenderer>()))
            {
                CurrentKeyCollider = hit.collider;
                CheckLetter(hit.collider.tag);

            }
            // This wait sets the sampling rate; a tile the pointer crosses entirely between two
            // samples is not read.
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Maps a tile's tag to one Persian letter, appends it to the raw typed string, refreshes the
    /// on-screen text through Fa.faConvert, and records and reddens the tile at the next
    /// LetterGameObjects index. A tag with no case adds no letter and stores no tile, yet LetterID
    /// still advances, the click sound still plays and CheckSuccess still runs. Each case appends
    /// exactly one character and stores one tile, so the typed string's length equals the number of
    /// tiles written in this drag.
    /// </summary>
    void CheckLetter(string KeyPressed)
    {

        // Advanced before the switch, so the first tile goes to index 1 and a tag with no case
        // leaves a null gap at its index, which the settle loops skip.
        LetterID++;
        switch (KeyPressed)
        {
            case "A":
                TypedWordBeforeCovert += "آ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                // The sprite stored here is the one CheckPressedKey later compares against, which
                // blocks picking this tile a second time in the same drag.
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "a":
                TypedWordBeforeCovert += "ا";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "b":
                TypedWordBeforeCovert += "ب";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "p":
                TypedWordBeforeCovert += "پ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "t":
                TypedWordBeforeCovert += "ت";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "c3":
                TypedWordBeforeCovert += "ث";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;

            case "j":
                TypedWordBeforeCovert += "ج";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "h":
                TypedWordBeforeCovert += "ح";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "kh":
                TypedWordBeforeCovert += "خ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "ch":
                TypedWordBeforeCovert += "چ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "d":
                TypedWordBeforeCovert += "د";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "zal":
                TypedWordBeforeCovert += "ذ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;


            case "sin":
                TypedWordBeforeCovert += "س";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "sh":
                TypedWordBeforeCovert += "ش";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "ein":
                TypedWordBeforeCovert += "ع";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "ghein":
                TypedWordBeforeCovert += "غ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "f":
                TypedWordBeforeCovert += "ف";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "sad":
                TypedWordBeforeCovert += "ص";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "zad":
                TypedWordBeforeCovert += "ض";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "kaf":
                TypedWordBeforeCovert += "ک";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "gaf":
                TypedWordBeforeCovert += "گ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "ha":
                TypedWordBeforeCovert += "ه";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "ya":
                TypedWordBeforeCovert += "ی";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "m":
                TypedWordBeforeCovert += "م";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "n":
                TypedWordBeforeCovert += "ن";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "vav":
                TypedWordBeforeCovert += "و";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "lam":
                TypedWordBeforeCovert += "ل";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;


            case "zr":
                TypedWordBeforeCovert += "ز";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "zh":
                TypedWordBeforeCovert += "ژ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "ta":
                TypedWordBeforeCovert += "ط";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "za":
                TypedWordBeforeCovert += "ظ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;
            case "r":
                TypedWordBeforeCovert += "ر";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;

                case "ghaf":
                TypedWordBeforeCovert += "ق";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LetterGameObjects[LetterID].color = Color.red;
                break;

        }
        // The click sound plays for every accepted tile, including one whose tag added no letter.
        if (SoundState == "True")
        {
            audioSource.clip = Clip_KeyPress;
            audioSource.Play();

        }
        // Checked after every tile, so a word is matched the moment its last letter is added,
        // without waiting for the release.
        CheckSuccess();
    }
    /// <summary>
    /// Compares the raw typed string with each word. A found word is replaced by an empty string,
    /// which is skipped, so a found word cannot match again, even when a tag with no letter left
    /// the typed string empty.
    /// </summary>
    void CheckSuccess()
    {
        for (int i = 0; i < Words.Length; i++)
        {
            if (Words[i] != string.Empty && TypedWordBeforeCovert == Words[i])
            {
                success(i);
                // Only the first matching word is taken; if two entries hold the same text, the
                // later one stays open until the same letters are dragged again.
                break;

            }
        }
    }
    /// <summary>
    /// Marks a word as found and moves the dragged tiles into that word's slots. The drag state is
    /// reset here, but LetterGameObjects is left filled because the settle step below reads it. A
    /// release after the settle whitens and clears those entries.
    /// </summary>
    void success(int CurrectWordID)
    {
        if (SoundState == "True")
        {
            audioSource.clip = Clip_WordSuccess;
            audioSource.Play();

        }
        // wordCount changes only here, and the win test below reads it right after.
        wordCount--;
        // Blanking the entry and setting the flag together keep Words and TrueGuessedList in step:
        // a flag of 0 always means the word text is still intact, which the hint methods rely on
        // when they read Words.
        Words[CurrectWordID] = string.Empty;
        TrueGuessedList[CurrectWordID] = 1;
        // Drag state resets here so tiles picked later in the same held drag start a fresh word at
        // index 1; the coroutine keeps running while the button is held.
        CurrentKeyCollider = null;
        guessedWord.text = string.Empty;
        TypedWordBeforeCovert = string.Empty;
        LetterID = 0;


        // Index 0 to 5 picks the slot row of that word; SetWords yields at most six words, so
        // every possible index has a branch.
        if (CurrectWordID == 0)
        {
            SettleWordsOnButtom_1();
        }
        else
            if (CurrectWordID == 1)
        {
            SettleWordsOnButtom_2();
        }
        else
             if (CurrectWordID == 2)
        {
            SettleWordsOnButtom_3();
        }
        else
            if (CurrectWordID == 3)
        {
            SettleWordsOnButtom_4();
        }
        else
            if (CurrectWordID == 4)
        {
            SettleWordsOnButtom_5();
        }
        else
            if (CurrectWordID == 5)
        {
            SettleWordsOnButtom_6();
        }
        ReleaseKeys();
        // The win test sits after the settle, so the last word's tiles are already in their slots
        // when the panel opens.
        if (wordCount == 0)
        {
            GameObject WinPanel = GameObject.FindGameObjectWithTag("WinPanel");
            WinPanel.GetComponent<Animator>().enabled = true;
            // The panel's first child Text gets the point text, a blank line, then the poem, each
            // passed through Fa.faConvert.
            WinPanel.GetComponentInChildren<Text>().text = Fa.faConvert(point) + "\n\n" + Fa.faConvert( poem);
            if (SoundState == "True")
            {
                audioSource.clip = Clip_LevelSuccess;
                audioSource.Play();

            }
            // Saved coins default to 300 and the unlocked level to 1 when nothing is stored yet.
            allCoin = PlayerPrefs.GetInt("AllCoin", 300);
            int FinalLevel = PlayerPrefs.GetInt("LevelNumber", 1);
            // Coins and progress change only when this is the furthest unlocked level; replaying
            // an earlier level shows the stored total without adding to it or moving LevelNumber.
            if (FinalLevel == CurrentLevelID)
            {
                // The reward is 20 for levels up to 10 and one more for each further band of ten,
                // reaching 37 for levels 171 to 180; above 180 no band matches and nothing is
                // added, though LevelNumber still advances. Example: level 25 fails the first two
                // tests and passes the third, so a stored 300 becomes 322.
                if (CurrentLevelID <= 10)
                {
                    allCoin += 20;
                }
                else if (CurrentLevelID <= 20)
                {
                    allCoin += 21;
                }
                else if (CurrentLevelID <= 30)
                {
                    allCoin += 22;
                }
                else if (CurrentLevelID <= 40)
                {
                    allCoin += 23;
                }
                else if (CurrentLevelID <= 50)
                {
                    allCoin += 24;
                }
                else if (CurrentLevelID <= 60)
                {
                    allCoin += 25;
                }
                else if (CurrentLevelID <= 70)
                {
                    allCoin += 26;
                }
                else if (CurrentLevelID <= 80)
                {
                    allCoin += 27;
                }
                else if (CurrentLevelID <= 90)
                {
                    allCoin += 28;
                }
                else if (CurrentLevelID <= 100)
                {
                    allCoin += 29;
                }
                else if (CurrentLevelID <= 110)
                {
                    allCoin += 30;
                }
                else if (CurrentLevelID <= 120)
                {
                    allCoin += 31;
                }
                else if (CurrentLevelID <= 130)
                {
                    allCoin += 32;
                }
                else if (CurrentLevelID <= 140)
                {
                    allCoin += 33;
                }
                else if (CurrentLevelID <= 150)
                {
                    allCoin += 34;
                }
                else if (CurrentLevelID <= 160)
                {
                    allCoin += 35;
                }
                else if (CurrentLevelID <= 170)
                {
                    allCoin += 36;
                }
                else if (CurrentLevelID <= 180)
                {
                    allCoin += 37;
                }

                PlayerPrefs.SetInt("AllCoin", allCoin);
                // Saving the next scene index makes that level the one that pays on its first win.
                PlayerPrefs.SetInt("LevelNumber", CurrentLevelID + 1);

            }
            // Shown in both cases, since allCoin was read from PlayerPrefs just above whether or
            // not the win paid.
            WinPanel.transform.FindChild("CoinTXT").GetComponent<Text>().text = allCoin.ToString();
        }

    }
    /// <summary>
    /// Ends a drag, and lets go of a found word's tiles: clears the typed text and restores every
    /// selected tile to white. Tiles already moved into slots get this too, but their colliders stay off.
    /// </summary>
    void ReleaseKeys()
    {
        CurrentKeyCollider = null;
        guessedWord.text = string.Empty;
        TypedWordBeforeCovert = string.Empty;
        LetterID = 0;
        // Nulling each entry is what lets CheckPressedKey accept these tiles again in a later
        // drag; all 20 entries are visited, index 0 included.
        for (int i = 0; i < 20; i++)
        {
            if (LetterGameObjects[i] != null)
            {
                LetterGameObjects[i].color = Color.white;
                LetterGameObjects[i] = null;
            }
        }
    }
    /// <summary>
    /// Returns false when the sprite is already one of this drag's tiles, so a tile can be used
    /// once per drag even if the pointer leaves it and comes back. Every entry is scanned without
    /// stopping early, which gives the same result as stopping at the first match.
    /// </summary>
    bool CheckPressedKey(SpriteRenderer hittedSprite)
    {
        bool CheckResult = true;
        for (int i = 0; i < 20; i++)
        {

            if (LetterGameObjects[i] != null && LetterGameObjects[i] == hittedSprite)
            {
                CheckResult = false;
            }
        }
        return CheckResult;
    }
    /// <summary>
    /// World anchor of the first slot row, taken from the scene object named Point.
    /// </summary>
    Transform PivoePoint;
    /// <summary>
    /// Slot image prefab loaded from Resources; every slot is an instance of it.
    /// </summary>
    GameObject UnderGuestIMG;
    GameObject tempOBJ;
    /// <summary>
    /// Slot transforms, one array per word index; element j is the slot for that word's letter j,
    /// sized to the word's length in SetGuessedWordPlaces.
    /// </summary>
    public Transform[] UnderGuessedPlace_1;
    Transform[] UnderGuessedPlace_2;
    Transform[] UnderGuessedPlace_3;
    Transform[] UnderGuessedPlace_4;
    Transform[] UnderGuessedPlace_5;
    Transform[] UnderGuessedPlace_6;
    /// <summary>
    /// Next letter position LetterHelp reveals in its current word; it is 0 whenever
    /// CurrentLetterCandidate is -1, because every reset of the candidate resets it too.
    /// </summary>
    int CurrentLetterCandidateIndex;
    
    /// <summary>
    /// Lays out one slot image per letter of each word. Each word has a start point, and its letter
    /// j, counted from 0, sits at start.x minus (j+1) slot widths, so rows run leftward with the
    /// first letter rightmost. Word 1 starts at the Point anchor; later words go beside it or on
    /// rows below, decided only by whether the first two words together have fewer than 13 letters.
    /// Every slot is placed at z -5.
    /// </summary>
    void SetGuessedWordPlaces()
    {
        PivoePoint = GameObject.Find("Point").transform;
        UnderGuestIMG = (GameObject)Resources.Load("Prefabs/UnderGuessedIMG");
        // One slot is spawned only to read its RectTransform width, which becomes the spacing for
        // both columns and rows, and is then hidden.
        tempOBJ = (GameObject)Instantiate(UnderGuestIMG, PivoePoint.position, UnderGuestIMG.transform.rotation);
        RectTransform RT = (RectTransform)tempOBJ.transform;
        float DefaultHightValue = RT.rect.width;

        tempOBJ.SetActive(false);
        Vector3 PositionzeroOfWord_1 = PivoePoint.position;
        Vector3 PositionzeroOfWord_2 = PivoePoint.position;
        Vector3 PositionzeroOfWord_3 = PivoePoint.position;
        Vector3 PositionzeroOfWord_4 = PivoePoint.position;
        Vector3 PositionzeroOfWord_5 = PivoePoint.position;
        Vector3 PositionzeroOfWord_6 = PivoePoint.position;
        // Short case, first two words under 13 letters: rows hold words 1 and 2, then 3 and 4 at
        // 1.5 widths down, then 5 and 6 at 2.5. Long case: word 1 alone, then 2 and 3, then 4 and
        // 5, then 6 at 3.5 widths down. A second word on a row starts one slot past the first
        // word's end, leaving a one-slot gap.
        if (Words.Length == 2)
        {
            if ((Words[0].Length + Words[1].Length) < 13)
            {
                // Example: with a width of 1, Point at x 0 and a five-letter first word, word 2
                // starts at x -6; word 1's slots sit at -1 to -5 and word 2's from -7 leftward,
                // leaving -6 empty as the gap.
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x - (Words[0].Length + 1) * DefaultHightValue, PivoePoint.position.y, -5);
            }
            else
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);

            }
        }
        else
            if (Words.Length == 3)
        {

            // Lengths of the words that share the lower rows are not tested; only the first pair
            // decides the arrangement.
            if ((Words[0].Length + Words[1].Length) < 13)
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x - (Words[0].Length + 1) * DefaultHightValue, PivoePoint.position.y, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
            }
            else
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x - (Words[1].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);


            }

        }
        else
            if (Words.Length == 4)
        {
            if ((Words[0].Length + Words[1].Length) < 13)
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x - (Words[0].Length + 1) * DefaultHightValue, PivoePoint.position.y, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_4 = new Vector3(PivoePoint.position.x - (Words[2].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
            }
            else
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x - (Words[1].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                // The fourth word opens a third row, one width below the second row and 2.5 widths
                // below the anchor.
                PositionzeroOfWord_4 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);
            }

        }
        else
            if (Words.Length == 5)
        {
            if ((Words[0].Length + Words[1].Length) < 13)
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x - (Words[0].Length + 1) * DefaultHightValue, PivoePoint.position.y, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_4 = new Vector3(PivoePoint.position.x - (Words[2].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_5 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);

            }
            else
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x - (Words[1].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_4 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);
                PositionzeroOfWord_5 = new Vector3(PivoePoint.position.x - (Words[3].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);

            }

        }
        else
            if (Words.Length == 6)
        {
            if ((Words[0].Length + Words[1].Length) < 13)
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x - (Words[0].Length + 1) * DefaultHightValue, PivoePoint.position.y, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_4 = new Vector3(PivoePoint.position.x - (Words[2].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_5 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);
                PositionzeroOfWord_6 = new Vector3(PivoePoint.position.x - (Words[4].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);

            }
            else
            {
                PositionzeroOfWord_2 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_3 = new Vector3(PivoePoint.position.x - (Words[1].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 1.5f, -5);
                PositionzeroOfWord_4 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);
                PositionzeroOfWord_5 = new Vector3(PivoePoint.position.x - (Words[3].Length + 1) * DefaultHightValue, PivoePoint.position.y - DefaultHightValue * 2.5f, -5);
                PositionzeroOfWord_6 = new Vector3(PivoePoint.position.x, PivoePoint.position.y - DefaultHightValue * 3.5f, -5);



            }


        }


        // Each branch sizes the slot arrays to the word lengths and fills them from the start
        // points chosen above; with an empty Words no slots are made.
        if (Words.Length == 1)
        {
            // The single-word case places slots from the anchor directly, the same point that
            // serves as the first word's start in the other cases.
            UnderGuessedPlace_1 = new Transform[Words[0].Length];
            for (int i = 1; i <= Words[0].Length; i++)
            {
                Vector3 UnderGPS = new Vector3(PivoePoint.position.x - (i) * DefaultHightValue, PivoePoint.position.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_1[i - 1] = tempOBJ.transform;
            }
        }
        else
            if (Words.Length == 2)
        {
            UnderGuessedPlace_1 = new Transform[Words[0].Length];
            UnderGuessedPlace_2 = new Transform[Words[1].Length];
            for (int i = 1; i <= Words[0].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_1.x - (i) * DefaultHightValue), PositionzeroOfWord_1.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_1[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[1].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_2.x - (i) * DefaultHightValue), PositionzeroOfWord_2.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_2[i - 1] = tempOBJ.transform;
            }

        }
        else
            if (Words.Length == 3)
        {
            UnderGuessedPlace_1 = new Transform[Words[0].Length];
            UnderGuessedPlace_2 = new Transform[Words[1].Length];
            UnderGuessedPlace_3 = new Transform[Words[2].Length];
            for (int i = 1; i <= Words[0].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_1.x - (i) * DefaultHightValue), PositionzeroOfWord_1.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_1[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[1].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_2.x - (i) * DefaultHightValue), PositionzeroOfWord_2.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_2[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[2].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_3.x - (i) * DefaultHightValue), PositionzeroOfWord_3.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_3[i - 1] = tempOBJ.transform;
            }

        }
        else
            if (Words.Length == 4)
        {
            UnderGuessedPlace_1 = new Transform[Words[0].Length];
            UnderGuessedPlace_2 = new Transform[Words[1].Length];
            UnderGuessedPlace_3 = new Transform[Words[2].Length];
            UnderGuessedPlace_4 = new Transform[Words[3].Length];
            for (int i = 1; i <= Words[0].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_1.x - (i) * DefaultHightValue), PositionzeroOfWord_1.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_1[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[1].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_2.x - (i) * DefaultHightValue), PositionzeroOfWord_2.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_2[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[2].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_3.x - (i) * DefaultHightValue), PositionzeroOfWord_3.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_3[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[3].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_4.x - (i) * DefaultHightValue), PositionzeroOfWord_4.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_4[i - 1] = tempOBJ.transform;
            }

        }
        else
            if (Words.Length == 5)
        {
            UnderGuessedPlace_1 = new Transform[Words[0].Length];
            UnderGuessedPlace_2 = new Transform[Words[1].Length];
            UnderGuessedPlace_3 = new Transform[Words[2].Length];
            UnderGuessedPlace_4 = new Transform[Words[3].Length];
            UnderGuessedPlace_5 = new Transform[Words[4].Length];
            for (int i = 1; i <= Words[0].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_1.x - (i) * DefaultHightValue), PositionzeroOfWord_1.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_1[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[1].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_2.x - (i) * DefaultHightValue), PositionzeroOfWord_2.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_2[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[2].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_3.x - (i) * DefaultHightValue), PositionzeroOfWord_3.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_3[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[3].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_4.x - (i) * DefaultHightValue), PositionzeroOfWord_4.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_4[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[4].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_5.x - (i) * DefaultHightValue), PositionzeroOfWord_5.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_5[i - 1] = tempOBJ.transform;
            }

        }
        else
            if (Words.Length == 6)
        {
            UnderGuessedPlace_1 = new Transform[Words[0].Length];
            UnderGuessedPlace_2 = new Transform[Words[1].Length];
            UnderGuessedPlace_3 = new Transform[Words[2].Length];
            UnderGuessedPlace_4 = new Transform[Words[3].Length];
            UnderGuessedPlace_5 = new Transform[Words[4].Length];
            UnderGuessedPlace_6 = new Transform[Words[5].Length];
            for (int i = 1; i <= Words[0].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_1.x - (i) * DefaultHightValue), PositionzeroOfWord_1.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_1[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[1].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_2.x - (i) * DefaultHightValue), PositionzeroOfWord_2.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_2[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[2].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_3.x - (i) * DefaultHightValue), PositionzeroOfWord_3.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_3[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[3].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_4.x - (i) * DefaultHightValue), PositionzeroOfWord_4.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_4[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[4].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_5.x - (i) * DefaultHightValue), PositionzeroOfWord_5.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_5[i - 1] = tempOBJ.transform;
            }
            for (int i = 1; i <= Words[5].Length; i++)
            {
                Vector3 UnderGPS = new Vector3((PositionzeroOfWord_6.x - (i) * DefaultHightValue), PositionzeroOfWord_6.y, -5);
                tempOBJ = (GameObject)Instantiate(UnderGuestIMG, UnderGPS, UnderGuestIMG.transform.rotation);
                UnderGuessedPlace_6[i - 1] = tempOBJ.transform;
            }

        }


    }

    /// <summary>
    /// Moves this drag's tiles, in pick order from index 1, into word 1's slots: each tile loses
    /// its collider so later raycasts pass over it, takes the slot's position, hides the slot image
    /// and shrinks to half scale. Null gaps are skipped without advancing counter. Since each
    /// letter of the matched text came with one stored tile, the tile count equals the word's
    /// length and counter stays within the slot array.
    /// </summary>
    void SettleWordsOnButtom_1()
    {
        int counter = 0;
        for (int i = 1; i < 20; i++)
        {

            if (LetterGameObjects[i] != null)
            {
                LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
                LetterGameObjects[i].transform.position = UnderGuessedPlace_1[counter].position;
                UnderGuessedPlace_1[counter].gameObject.SetActive(false);
                LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);

                counter++;
            }

        }
    }
    /// <summary>
    /// Same steps as the first word's settle, filling word 2's slots in pick order.
    /// </summary>
    void SettleWordsOnButtom_2()
    {
        int counter = 0;
        for (int i = 1; i < 20; i++)
        {

            if (LetterGameObjects[i] != null)
            {
                LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
                LetterGameObjects[i].transform.position = UnderGuessedPlace_2[counter].position;
                UnderGuessedPlace_2[counter].gameObject.SetActive(false);
                LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);

                counter++;
            }

        }
    }
    /// <summary>
    /// Same steps, filling word 3's slots; the first tile picked goes to the rightmost slot.
    /// </summary>
    void SettleWordsOnButtom_3()
    {
        int counter = 0;
        for (int i = 1; i < 20; i++)
        {

            if (LetterGameObjects[i] != null)
            {
                LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
                LetterGameObjects[i].transform.position = UnderGuessedPlace_3[counter].position;
                UnderGuessedPlace_3[counter].gameObject.SetActive(false);
                LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);

                counter++;
            }

        }
    }
    /// <summary>
    /// Same steps, filling word 4's slots.
    /// </summary>
    void SettleWordsOnButtom_4()
    {
        int counter = 0;
        for (int i = 1; i < 20; i++)
        {

            if (LetterGameObjects[i] != null)
            {
                LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
                LetterGameObjects[i].transform.position = UnderGuessedPlace_4[counter].position;
                UnderGuessedPlace_4[counter].gameObject.SetActive(false);
                LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
                counter++;
            }

        }
    }
    /// <summary>
    /// Same steps, filling word 5's slots.
    /// </summary>
    void SettleWordsOnButtom_5()
    {
        int counter = 0;
        for (int i = 1; i < 20; i++)
        {

            if (LetterGameObjects[i] != null)
            {
                LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
                LetterGameObjects[i].transform.position = UnderGuessedPlace_5[counter].position;
                UnderGuessedPlace_5[counter].gameObject.SetActive(false);
                LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
                counter++;
            }

        }
    }
    /// <summary>
    /// Same steps, filling word 6's slots.
    /// </summary>
    void SettleWordsOnButtom_6()
    {
        int counter = 0;
        for (int i = 1; i < 20; i++)
        {

            if (LetterGameObjects[i] != null)
            {
                LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
                LetterGameObjects[i].transform.position = UnderGuessedPlace_6[counter].position;
                UnderGuessedPlace_6[counter].gameObject.SetActive(false);
                LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
                counter++;
            }

        }
    }
    /// <summary>
    /// Reveals the whole first word still flagged 0: spawns a letter tile into each of its slots
    /// through LoadLetter and flags it 1. Returns true when a word was revealed and false when
    /// every word is already flagged. The slot array was sized from the word's length, so indexing
    /// the word by slot position stays within the string.
    /// </summary>
    public bool WordHelp()
    {
        int NotFindedWordID = -1;
        string CurrentWord = string.Empty;
        Transform[] CurrentUnderGuessedPlace = new Transform[5];
        for (int i = 0; i < TrueGuessedList.Length; i++)
        {
            if (TrueGuessedList[i] == 0)
            {
                NotFindedWordID = i;
                break;
            }
        }
        if (NotFindedWordID != -1)
        {
            CurrentWord = Words[NotFindedWordID];
            // Word index 0 to 5 selects the matching slot array, mirroring the branch in success.
            switch (NotFindedWordID)
            {
                case 0: CurrentUnderGuessedPlace = UnderGuessedPlace_1; break;
                case 1: CurrentUnderGuessedPlace = UnderGuessedPlace_2; break;
                case 2: CurrentUnderGuessedPlace = UnderGuessedPlace_3; break;
                case 3: CurrentUnderGuessedPlace = UnderGuessedPlace_4; break;
                case 4: CurrentUnderGuessedPlace = UnderGuessedPlace_5; break;
                case 5: CurrentUnderGuessedPlace = UnderGuessedPlace_6; break;
            }
            for (int i = 0; i < CurrentUnderGuessedPlace.Length; i++)
            {
                LoadLetter(CurrentWord[i].ToString(), CurrentUnderGuessedPlace[i]);
                TrueGuessedList[NotFindedWordID] = 1;
            }
            return true;
        }
        return false;

    }
    /// <summary>
    /// Reveals one letter per call, in slot order, from the first unfinished word. Once a word is
    /// fully revealed it is marked found and the next call moves on. If the current word gets found
    /// another way, the search restarts from the first letter of the next unfinished word.
    /// </summary>
    public bool LetterHelp()
    {
        string CurrentLetter = string.Empty;
        Transform CurrentUnderGuessedPlace = null;
        // With no word in progress, pick the first open word; its letter index is already 0 here,
        // so revealing starts at that word's first slot.
        if (CurrentLetterCandidate == -1)
        {
            for (int i = 0; i < TrueGuessedList.Length; i++)
            {
                if (TrueGuessedList[i] == 0)
                {
                    CurrentLetterCandidate = i;
                    break;
                }
            }


        }
        else
        if (TrueGuessedList[CurrentLetterCandidate] == 1)
        {
            CurrentLetterCandidate = -1;
            CurrentLetterCandidateIndex = 0;
            for (int i = 0; i < TrueGuessedList.Length; i++)
            {
                if (TrueGuessedList[i] == 0)
                {
                    CurrentLetterCandidate = i;
                    break;
                }
            }
        }
        // Still -1 at this point only when every word is flagged, in which case the call returns
        // false.
        if (CurrentLetterCandidate != -1)
        {
            // One character at the current index, paired with the slot of the same index. Example:
            // a three-letter word reveals index 0, 1 and 2 on three calls; after the third the
            // index equals the length, so the word is flagged 1 and both trackers reset.
            CurrentLetter = Words[CurrentLetterCandidate].Substring(CurrentLetterCandidateIndex, 1);
            switch (CurrentLetterCandidate)
            {
                case 0: CurrentUnderGuessedPlace = UnderGuessedPlace_1[CurrentLetterCandidateIndex]; break;
                case 1: CurrentUnderGuessedPlace = UnderGuessedPlace_2[CurrentLetterCandidateIndex]; break;
                case 2: CurrentUnderGuessedPlace = UnderGuessedPlace_3[CurrentLetterCandidateIndex]; break;
                case 3: CurrentUnderGuessedPlace = UnderGuessedPlace_4[CurrentLetterCandidateIndex]; break;
                case 4: CurrentUnderGuessedPlace = UnderGuessedPlace_5[CurrentLetterCandidateIndex]; break;
                case 5: CurrentUnderGuessedPlace = UnderGuessedPlace_6[CurrentLetterCandidateIndex]; break;
            }

            LoadLetter(CurrentLetter, CurrentUnderGuessedPlace);
            CurrentLetterCandidateIndex++;
            if (CurrentLetterCandidateIndex == Words[CurrentLetterCandidate].Length)
            {
                TrueGuessedList[CurrentLetterCandidate] = 1;
                CurrentLetterCandidate = -1;
                CurrentLetterCandidateIndex = 0;
            }
            return true;
        }
        return false;


    }
    /// <summary>
    /// Spawns the letter tile prefab for one Persian letter at a slot's position and rotation,
    /// loaded from Resources under the Season_1 alphabet folder. The tile's collider is turned off
    /// so drag raycasts never pick it, and it is halved in scale to match tiles settled by a found
    /// word. A letter with no case spawns nothing, and the slot image under the new tile is left
    /// active.
    /// </summary>
    void LoadLetter(string InputLetter, Transform UnderLetterTransform)
    {
        switch (InputLetter)
        {
            case "آ":
                // Locals declared in this first case are scoped to the whole switch block, so
                // later cases assign them without declaring; this local also hides the tempOBJ
                // field, which stays untouched.
                GameObject tempOBJ;
                GameObject myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/A");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ا":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/a 1");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;

            case "ب":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/b");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "پ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/p");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ت":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/t");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ث":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/c 3point");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;
            case "ج":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/j");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ح":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/h");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "خ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/kh");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "چ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/ch");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;

            case "د":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/d");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ذ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/zal");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "س":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/sin");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;

            case "ش":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/sh");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ع":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/ein");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "غ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/ghein");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ف":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/f");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ص":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/sad");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ض":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/zad");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ک":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/kaf");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "گ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/gaf");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ه":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/ha");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ی":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/ya");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "م":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/m");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;

            case "ن":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/n");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;

            case "و":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/vav");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;
            case "ل":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/lam");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;

            case "ز":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/z r");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;
            case "ژ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/zh");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;

            case "ط":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/ta");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;
            case "ظ":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/za");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;
            case "ر":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/r");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                break;
            case "ق":
                myPrefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/ghaf");
                tempOBJ = (GameObject)Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation);
                tempOBJ.GetComponent<BoxCollider2D>().enabled = false;
                tempOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                break;

        }

    }
    /// <summary>
    /// Stores the state string as given; only an exact, case-sensitive True enables the key, word
    /// and level sounds, so for example true or False silences all three.
    /// </summary>
    public void SoundOnOff(string Sstate)
    {
        SoundState = Sstate;
    }
}
