/*
 * Runs a word-finding round on a grid of physics-driven letter tiles: the player clicks
 * neighbouring tiles to build a word, and clicking the last tile again submits it. Start reads the
 * level type, fits the board to the screen and prepares pools of connectors and sounds;
 * ManualStart or Reply charge 20 coins and lay out the grid. Raining mode adds coroutines that
 * drop new letters, watch for a full board and mark crowded columns. Update feeds clicks into
 * AddLetter, ReleaseKeys and Splitletter; CheckSuccess looks the word up in puzzleWordList and
 * FinalCheck scores it. TypedWordBeforeCovert, LettersRenderer, LetterID and CurrentKeyCollider
 * must stay in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PuzzleManager : MonoBehaviour
{

    /// <summary>
    /// Pool of up to 99 tile objects. Grid tiles sit at index row*9+column, so row 0 uses 0 to 8
    /// and an 11-row tower fills all 99; in Raining mode the slots past RowLimitation*9 start
    /// inactive, and RainingManager reuses whichever tiles are inactive, including those hidden
    /// after a word was accepted.
    /// </summary>
    GameObject[] Letters = new GameObject[99];

    public SpriteRenderer spriteRenderer;
    /// <summary>
    /// Indexed by SetLetterProperty at fixed positions 0 to 31, one per letter case, so the
    /// inspector order must match that switch.
    /// </summary>
    public Sprite[] AlghabetLetterSprites = new Sprite[32];
    /// <summary>
    /// Letter source for every random tile. Each tile takes a uniform random index into this
    /// string, so a character that appears several times here comes up proportionally more often.
    /// The tutorial picks characters by fixed index, so changing this string also changes its
    /// scripted words.
    /// </summary>
    string alghabetLetters = "بپلتثجچاوزژسیعدغوفقکلیگامنوهیابهورتحیدرشاصدضیطورظاسلهدویفحسخمداذرهریلمنسوهی";

    /// <summary>
    /// Eight border frames; HighlightLetters steps through them 0 to 7 and then back from 7 to 0.
    /// </summary>
    public Sprite[] LetterBorderSprites = new Sprite[8];

    public GameObject cylinder;
    /// <summary>
    /// Connector pool: AllCylinders[k] joins the k-th and (k+1)-th selected tiles, counting from 1,
    /// so a word of n letters shows n-1 connectors starting at index 1.
    /// </summary>
    GameObject[] AllCylinders = new GameObject[99];

    public GameObject BorderOBJ;
    GameObject RootCylinder;
    GameObject puzzleLetter;
    public GameObject ButtomBox;
    public GameObject TopBox;
    public GameObject MiddleBox;
    public GameObject StartPanel;
    /// <summary>
    /// Single border sprite placed over the last tile of a recognised word; CheckSuccess shows and
    /// moves it, ManualStopCorutine hides it.
    /// </summary>
    GameObject LetterBordered;
    SpriteRenderer LetterBorderSpriteRenderer;


    /// <summary>
    /// Renderers of the selected tiles in click order. AddLetter raises LetterID before storing, so
    /// entries run from index 1 to LetterID and index 0 stays null; loops that start at 0 rely on
    /// their null check.
    /// </summary>
    public SpriteRenderer[] LettersRenderer = new SpriteRenderer[120];

    /// <summary>
    /// The selected letters as plain characters, one per tile, so its length matches LetterID;
    /// Splitletter cuts it by the same count used for LettersRenderer.
    /// </summary>
    string TypedWordBeforeCovert = string.Empty;
    /// <summary>
    /// Words accepted this round. FinalCheck stores each accepted word in the first null or empty
    /// slot and refuses a word already present.
    /// </summary>
    string[] GuessedLastedWords = new string[50];

    public Text FadingTXT;
    public Text FadinRewardTXT;
    Transform FadingTXTTRS;
    Transform FadingRewardTXTTRS;
    public Text guessedWord;
    public Text BestRecordTXT;
    public Text CurrentRecordTXT;
    public Text AllCoinTXT;
    public Text PuzzleStartYourCoin;
    public Text PuzzleStartMessagen;

    /// <summary>
    /// Compared against "Raining", "Tower" and "Tutorial"; any other value runs neither generation
    /// branch in ManualStart.
    /// </summary>
    string LevelType = "Raining";
    bool IsMouseTrueDown = false;
    /// <summary>
    /// Tint of a selected tile that is not part of a recognised word.
    /// </summary>
    Color32 PressedColor = new Color32(120, 223, 107, 255);
    Color32 TrueHighlightedColor = new Color32(199, 118, 118, 255);
    bool WordIsHighlighted = false;
    /// <summary>
    /// While true, Update ignores clicks and the Raining coroutines skip dropping letters,
    /// game-over checks and border marking; the pause and finish panels and FinishLevel set it.
    /// </summary>
    bool PauseGame = false;
    /// <summary>
    /// Set by FinishLevel and cleared by Reply; SaveAllCoin pays out only while it is false, so a
    /// finished round is not paid a second time.
    /// </summary>
    bool FinishedGame = false;

    PuzzleWordList puzzleWordList;
    IEnumerator hilighCorutineRefrence;
    IEnumerator ShowFadingWordRefrence;
    IEnumerator ShowFadingRewardRefrence;
    IEnumerator TutorDelayRefrence;
    Vector3 dir;
    Vector3 MidPos;
    float angle;
    /// <summary>
    /// Force directions for thrown tiles: earlier letters of a word go up and to the right, the
    /// last letter up and to the left.
    /// </summary>
    Vector3 RotationVectorRight = new Vector3(50, 75, 0);
    Vector3 RotationVectorLeft = new Vector3(-50, 75, 0);

    int BestRecord;
    int CurrentRecord;
    int TrueGuesedCount;
    /// <summary>
    /// The next coin reward is due at RewardIndex*30 points and pays RewardIndex*10 coins;
    /// ManualStart derives the first value from the best record.
    /// </summary>
    int RewardIndex = 1;

    /// <summary>
    /// Write cursor for laying out tiles. ComputeScale sets it and BasePoint to the centre of the
    /// bottom-left column at the top edge of the bottom box, replacing these defaults.
    /// </summary>
    Vector3 StartPoint = new Vector3(-5.3f, -7.28f, 0);
    Vector3 BasePoint = new Vector3(-5.3f, -7.28f, 0);
    /// <summary>
    /// Spawn row for falling letters; RainingManager recomputes it as BasePoint mirrored to the top
    /// of the board.
    /// </summary>
    Vector3 RainingStartPoint = new Vector3(-5.3f, 7.28f, 0);


    /// <summary>
    /// Cell size in world units; ComputeScale sets both to the screen width divided by 9.
    /// </summary>
    float WithLenght = 1.28f;
    float HeighLenght = 1.1f;
    float TopBorder = -7f;
    RaycastHit2D[] borderResultHit2D;
    /// <summary>
    /// Number of 9-tile rows laid out: 11 in Tower, 4 in Raining.
    /// </summary>
    int RowLimitation = 11;
    /// <summary>
    /// Number of tiles in the current selection, which is also the last used index of
    /// LettersRenderer.
    /// </summary>
    int LetterID;
    /// <summary>
    /// Last tile added. Clicking it again submits the word, and the fading text and border are
    /// placed at it.
    /// </summary>
    Collider2D CurrentKeyCollider;
    /// <summary>
    /// Sounds play only when this is exactly "True".
    /// </summary>
    string SoundState = "True";

    int AllCoin;
    int AllEarnedCoinLevel;
    RaycastHit2D hit;
    RigidbodyConstraints2D FreeConstraint;
    RigidbodyConstraints2D LockedConstraint;
    /// <summary>
    /// Seconds between raining drops, starting at 7.
    /// </summary>
    float RainingTime = 7;

    GameObject RootLetter;
    AudioClip Clip_BTNs;
    AudioClip Clip_NotAllowed;
    AudioClip Clip_ItemFound;
    AudioClip Clip_CoinFound;
    AudioClip Clip_WrongSelection;
    AudioClip Clip_FreeWords;
    AudioClip Clip_FinishLevel;
    AudioClip Clip_StartLevel;
    AudioClip Clip_TutorNext;
    AudioSource audioSource;

    public Animator BuyDilogAnimator;

    public GameObject TutorialPanel;
    public GameObject SubmitPointer;
    public Text TutorMSG;
    /// <summary>
    /// Current tutorial step. TutorialStart shows the message and letters for it, and
    /// TutorDelayCorutine advances it after each accepted word.
    /// </summary>
    int TutorIndex;
    string FadingStr = string.Empty;
    Vector3 TutorStartPoint;
    /// <summary>
    /// Ten vertical bars on the column edges, created by RainingBorderHighlight; bar c is the left
    /// edge of column c and bar c+1 is its right edge.
    /// </summary>
    GameObject[] BordersOBJs;
    /// <summary>
    /// True while bars are lit, so they are hidden only once when the danger row clears.
    /// </summary>
    bool BorderHighlightingBool;

    public Text FinalTitleTXT;
    public Text FinalCurrentScoreTXt;
    public Text FinalBestScoreTXt;
    public Text FinalEarnedCoinTXT;
    public Text FinalAllCoinTXT;

    public GameObject FinishLevelMessagePanel;
    public GameObject PausePanel;
 

    /// <summary>
    /// Setup order matters. ComputeScale must run first because it loads the tile prefab and sets
    /// the cell size and BasePoint that all later placement uses, including the tutorial layout at
    /// the end.
    /// </summary>
    void Start()
    {
        ComputeScale();
        LevelType = PlayerPrefs.GetString("ArrangmentLevelType", "Raining");
        // The coroutine objects are created once here, so ManualStopCorutine and the StopCoroutine
        // calls have a valid enumerator even before anything has been started.
        hilighCorutineRefrence = HighlightLetters();
        ShowFadingWordRefrence = ShowFadingWord();
        ShowFadingRewardRefrence = ShowFadingReward();
        TutorDelayRefrence = TutorDelayCorutine();
        FadingTXTTRS = FadingTXT.transform;
        FadingRewardTXTTRS = FadinRewardTXT.transform;
        guessedWord = GameObject.Find("GuessedWord").GetComponent<Text>();

        // The word list is found by object name, so the scene must contain an object named
        // PuzzleWordList with that component.
        puzzleWordList = GameObject.Find("PuzzleWordList").GetComponent<PuzzleWordList>();



        // One border instance is created and reused for every recognised word.
        LetterBordered = Instantiate(Resources.Load("Prefabs/Puzzle/LetterBordered") as GameObject);
        LetterBorderSpriteRenderer = LetterBordered.GetComponent<SpriteRenderer>();

        LetterBordered.SetActive(false);

        LockedConstraint = RigidbodyConstraints2D.FreezeRotation;
        // Tiles in play are limited by FreezePositionX, so they can only fall within their column;
        // FreeConstraint is used when an accepted word's tiles are thrown.
        LockedConstraint = RigidbodyConstraints2D.FreezePositionX;
        FreeConstraint = RigidbodyConstraints2D.None;

        // The template is disabled first, so the 99 copies start hidden until AddLetter turns one
        // on.
        cylinder.SetActive(false);
        RootCylinder = new GameObject();
        RootCylinder.name = "RootCylinder";
        RootCylinder = Instantiate(RootCylinder);

        for (int i = 0; i < AllCylinders.Length; i++)
        {
            AllCylinders[i] = Instantiate(cylinder, transform.forward, transform.rotation) as GameObject;
            AllCylinders[i].transform.parent = RootCylinder.transform;
        }

        // A player with no saved coin count starts with 300.
        AllCoin = PlayerPrefs.GetInt("AllCoin", 300);

        // Both coin labels show the saved total before any round is paid for.
        PuzzleStartYourCoin.text = Fa.faConvert(" سکه های شما   " + AllCoin.ToString() + "   :");
        AllCoinTXT.text = Fa.faConvert(" سکه های شما   " + AllCoin.ToString() + "   :");



        Clip_BTNs = Resources.Load("Sound/ClickButton") as AudioClip;
        Clip_NotAllowed = Resources.Load("Sound/unsuccessful_click") as AudioClip;
        Clip_ItemFound = Resources.Load("Sound/ItemFound") as AudioClip;
        Clip_CoinFound = Resources.Load("Sound/CoinFound") as AudioClip;
        Clip_WrongSelection = Resources.Load("Sound/badMove") as AudioClip;
        Clip_FreeWords = Resources.Load("Sound/WrongSelection") as AudioClip;
        Clip_FinishLevel = Resources.Load("Sound/FinishLevel") as AudioClip;
        Clip_StartLevel = Resources.Load("Sound/StartLevel") as AudioClip;
        Clip_TutorNext = Resources.Load("Sound/LightOn") as AudioClip;
        // All sounds share this one source, so a new clip cuts off whatever was playing.
        audioSource = transform.GetComponent<AudioSource>();


        // Tutorial mode skips the start panel and builds its first scripted step at once instead
        // of waiting for ManualStart.
        if (LevelType == "Tutorial")
        {
            StartPanel.SetActive(false);
            TutorIndex = 1;
            TutorialPanel.SetActive(true);
            TutorialStart();
            GameObject.Find("ButtomPanel").SetActive(false);
        }
    }

    /// <summary>
    /// Builds the message and board for the current TutorIndex. Steps 1, 2, 3 and 5 place fixed
    /// letters by index into alghabetLetters; steps 4 and 6 place nothing, because steps 3 and 5
    /// each lay out two groups and the second group is found in the step after.
    /// </summary>
    void TutorialStart()
    {
        TutorStartPoint = StartPoint;

        switch (TutorIndex)
        {
            case 1:
                TutorMSG.text = Fa.faConvert("با کلیک بر روی حروف، یک کلمه ");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("سه حرفی را پیدا کن");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("زاغ  -  غاز");
       

                // Column 3, three rows up; the 0.9 offset matches the first-row offset used by
                // GenerateRandomLetterCorutine. Each following letter goes one cell to the right.
                TutorStartPoint = new Vector3(StartPoint.x + WithLenght * 3, StartPoint.y + 0.9f + 3 * HeighLenght, 0);
                GenerateTutorLetters(0, 9);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(1, 7);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(2, 15);
                break;

            case 2:
                // Slots from earlier steps are cleared so a word accepted in a previous step is
                // not refused as a repeat.
                for (int i = 0; i < 3; i++)
                {
                    GuessedLastedWords[i] = string.Empty;
                }
                TutorMSG.text = Fa.faConvert("حروف رو میتونی به صورت مورب هم ");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("انتخاب کنی. الان باز کلمه سه حرفی ");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("رو پیدا کن");
                TutorMSG.text += "\n";

                TutorStartPoint = new Vector3(StartPoint.x + WithLenght * 3, StartPoint.y + 0.9f + 3 * HeighLenght, 0);
                GenerateTutorLetters(0, 15);
                // The middle letter goes one row down and the last one back up, so the word has to
                // be joined diagonally.
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y - HeighLenght, 0);
                GenerateTutorLetters(1, 7);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y + HeighLenght, 0);
                GenerateTutorLetters(2, 9);
                audioSource.clip = Clip_TutorNext;
                audioSource.Play();
                break;
            case 3:
                TutorMSG.text = Fa.faConvert("کلمات رو به صورت برعکس هم ");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("میتونی وارد کنی");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert(")شاد(");
                TutorMSG.text += "\n";

                TutorStartPoint = new Vector3(StartPoint.x + WithLenght * 1, StartPoint.y + 0.9f + 3 * HeighLenght, 0);
                GenerateTutorLetters(0, 14);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(1, 7);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(2, 39);


                // A second group from column 5 holds the same three letters in reverse order, so
                // the word can be read from either end.
                TutorStartPoint = new Vector3(StartPoint.x + WithLenght * 5, StartPoint.y + 0.9f + 3 * HeighLenght, 0);
                GenerateTutorLetters(0, 39);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(1, 7);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(2, 14);
                audioSource.clip = Clip_TutorNext;
                audioSource.Play();
                break;
            case 4:
                // Reached once one of step 3's groups is accepted; clearing the list lets the
                // other group be accepted even if it spells the same string.
                for (int i = 0; i < 3; i++)
                {
                    GuessedLastedWords[i] = string.Empty;
                }
                break;
            case 5:
                TutorMSG.text = Fa.faConvert("این نکته خیلی مهمه. کلمات طولانی تر امتیاز خیلی");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("بیشتری دارن .مثلا کلمه دو حرفی برای هر حرف دو امتیاز ");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("بدست میاری اما کلمه پنج حرفی برای هر حرف پنج امتیاز");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("کلمات :در - رد   ،  آرامش");

                // A two-letter group from column 1 and a five-letter group from column 4 show the
                // scoring rule, where each word scores the square of its length.
                TutorStartPoint = new Vector3(StartPoint.x + WithLenght, StartPoint.y + 0.9f + 3 * HeighLenght, 0);
                GenerateTutorLetters(0, 14);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(1, 33);

                TutorStartPoint = new Vector3(StartPoint.x + WithLenght * 4, StartPoint.y + 0.9f + 3 * HeighLenght, 0);
                GenerateTutorLetters(0, 7);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(1, 33);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(2, 7);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(2, 24);
                TutorStartPoint = new Vector3(TutorStartPoint.x + WithLenght, TutorStartPoint.y, 0);
                GenerateTutorLetters(2, 39);
                audioSource.clip = Clip_TutorNext;
                audioSource.Play();
                break;

            // Reached after one of step 5's groups; nothing is built and the remaining group leads
            // to step 7.
            case 6:
                break;

            case 7:

                TutorMSG.text = Fa.faConvert("تبریک میگیم ،آموزش تمام شد");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("حالا میتونی برگردی به صفحه قبل و بازی");
                TutorMSG.text += "\n";
                TutorMSG.text += Fa.faConvert("رو شروع کنی");
                TutorMSG.text += "\n";

                audioSource.clip = Clip_TutorNext;
                audioSource.Play();
                break;

        }

    }

    /// <summary>
    /// Creates one tutorial tile at TutorStartPoint. Gravity is switched off so scripted tiles stay
    /// where they are placed instead of falling.
    /// </summary>
    void GenerateTutorLetters(int lettersID, int AlphabetID)
    {
        Letters[lettersID] = Instantiate(puzzleLetter, TutorStartPoint, puzzleLetter.transform.rotation) as GameObject;
        Letters[lettersID].GetComponent<Rigidbody2D>().gravityScale = 0;
        SetLetterProperty(alghabetLetters[AlphabetID].ToString(), Letters[lettersID]);
    }

    /// <summary>
    /// Advances the step at once, then waits 0.6 seconds so the thrown tiles of the accepted word
    /// are out of the way before the next layout appears.
    /// </summary>
    IEnumerator TutorDelayCorutine()
    {
        TutorIndex += 1;
        yield return new WaitForSeconds(0.6f);
        TutorialStart();
    }

    /// <summary>
    /// Starts a scored round for 20 coins; AllCoin &gt; 19 means at least 20. Tower fills 11 rows,
    /// all 99 tiles, while Raining fills 4 rows and starts its three coroutines. Without enough
    /// coins the buy dialog slides in and nothing is generated.
    /// </summary>
    public void ManualStart()
    {
        if (AllCoin > 19)
        {
            AllCoin -= 20;
            PlayerPrefs.SetInt("AllCoin", AllCoin);
            if (LevelType == "Tower")
            {
                GenerateLetters(11);
                BestRecord = PlayerPrefs.GetInt("TowerBestRecord", 0);
                BestRecordTXT.text = BestRecord.ToString();
            }
            else if (LevelType == "Raining")
            {
                GenerateLetters(4);
                BestRecord = PlayerPrefs.GetInt("RainingBestRecord", 0);
                BestRecordTXT.text = BestRecord.ToString();
                // Started by name so RainingGameOverCheck and FinishLevel can stop them with
                // StopCoroutine by the same name.
                StartCoroutine("RainingManager");
                StartCoroutine("RainingGameOverCheck");
                StartCoroutine("RainingBorderHighlight");
            }
            StartPanel.SetActive(false);
            AllCoinTXT.text = Fa.faConvert(" سکه های شما   " + AllCoin.ToString() + "   :");
            if (SoundState == "True")
            {
                audioSource.clip = Clip_StartLevel;
                audioSource.Play();
            }
        }
        else
        {
            PuzzleStartMessagen.text = Fa.faConvert("سکه شما کافی نمی باشد");
            BuyDilogAnimator.gameObject.SetActive(true);
            BuyDilogAnimator.SetBool("GoIn", true);
        }

        // A best record of 0 is raised to 1 before the reward index is derived.
        if (BestRecord == 0)
        {
            BestRecord = 1;
        }

        // Integer division puts the first reward at the next multiple of 30 above the best record.
        // Best 95 gives (95+30)/30 = 4, so the first reward comes at 120 points and pays 40 coins;
        // best 0 becomes 1, giving a reward at 30 points.
        RewardIndex = (BestRecord + 30) / 30;
    }

    /// <summary>
    /// Fits the board to the camera: 9 tiles span the screen width, the middle box is 11 cells
    /// tall, and the top and bottom boxes share the rest. Sprite sizes in world units are pixel
    /// size over pixels per unit. With orthographic size 5 on a 1080×1920 screen: height 10, width
    /// 5.625, cell 0.625, box height (10 − 6.875)/2 = 1.5625, and BasePoint (−2.5, −3.4375).
    /// </summary>
    void ComputeScale()
    {
        // The scale is written to the loaded prefab itself, so every later Instantiate of it gets
        // the fitted size.
        puzzleLetter = Resources.Load("Prefabs/Puzzle/PuzzleLetter") as GameObject;
        float screenHeight = Camera.main.orthographicSize * 2.0f;
        float screenWidth = screenHeight * Screen.width / Screen.height;
        Sprite PuzzlleLetterSprite = puzzleLetter.GetComponent<SpriteRenderer>().sprite;
        Sprite ButtomBoxSprite = ButtomBox.GetComponent<SpriteRenderer>().sprite;
        Sprite MiddleBoxSprite = MiddleBox.GetComponent<SpriteRenderer>().sprite;



        float puzzleLetter_width = PuzzlleLetterSprite.textureRect.width / PuzzlleLetterSprite.pixelsPerUnit;
        float puzzleLetter_Height = PuzzlleLetterSprite.textureRect.height / PuzzlleLetterSprite.pixelsPerUnit;
        float ButtomBox_Width = ButtomBoxSprite.textureRect.width / ButtomBoxSprite.pixelsPerUnit;
        float ButtomBox_Height = ButtomBoxSprite.textureRect.height / ButtomBoxSprite.pixelsPerUnit;
        float middlebox_width = MiddleBoxSprite.textureRect.width / MiddleBoxSprite.pixelsPerUnit;
        float middlebox_Height = MiddleBoxSprite.textureRect.height / MiddleBoxSprite.pixelsPerUnit;
        //Calculate Letters Scale
        puzzleLetter.transform.localScale = new Vector3(screenWidth / puzzleLetter_width / 9, screenWidth / puzzleLetter_width / 9);

        // Cells are square: the height step equals the width step.
        WithLenght = screenWidth / 9;
        HeighLenght = WithLenght;

        //Calculate Boxes Scale And Position
        float BoxHeight = (screenHeight - (11 * WithLenght)) / 2;

        ButtomBox.transform.localScale = new Vector3(screenWidth / ButtomBox_Width, (BoxHeight / ButtomBox_Height));
        TopBox.transform.localScale = new Vector3(screenWidth / ButtomBox_Width, (BoxHeight / ButtomBox_Height));
        MiddleBox.transform.localScale = new Vector3(screenWidth / middlebox_width, (11 * WithLenght / middlebox_Height));

        ButtomBox.transform.position = new Vector3(0, -(screenHeight / 2) + BoxHeight / 2, 0);
        TopBox.transform.position = new Vector3(0, screenHeight / 2 - BoxHeight / 2, 0);

        BasePoint = new Vector3(-1 * (screenWidth / 2) + WithLenght / 2, ButtomBox.transform.position.y + BoxHeight / 2, 0);
        StartPoint = BasePoint;




    }

    /// <summary>
    /// Drops four letters every RainingTime seconds after a 5-second lead. Each drop picks a start
    /// column from 0 to 5 (the upper bound is exclusive) and fills that column and the next three,
    /// so column 8 is the furthest used. For each column the first inactive pooled tile is reset
    /// and placed on the spawn row; if no tile is inactive, that column gets nothing.
    /// </summary>
    IEnumerator RainingManager()
    {
        int RainingStartIndex = 0;

        // The spawn height mirrors BasePoint.y across the centre, which is the lower edge of the
        // top box, since both boxes have the same height.
        RainingStartPoint = new Vector3(BasePoint.x, -BasePoint.y, 0);
        Quaternion Rotation = transform.rotation;
        Rotation.z = 0;
        int alghaLenght = alghabetLetters.Length;
        yield return new WaitForSeconds(5f);
        while (true)
        {
            if (!PauseGame)
            {
                // Example: start 2 gives columns 2, 3, 4 and 5.
                RainingStartIndex = Random.Range(0, 6);
                for (int i = RainingStartIndex; i < RainingStartIndex + 4; i++)
                {
                    for (int j = 0; j < Letters.Length; j++)
                    {
                        if (!Letters[j].activeSelf)
                        {
                            // The x is reset after each tile, so each column is offset from the
                            // left cell rather than adding up.
                            RainingStartPoint = new Vector3(RainingStartPoint.x + WithLenght * i, RainingStartPoint.y);
                            Letters[j].SetActive(true);
                            // Collider and constraint are restored because accepted tiles were
                            // hidden with their collider off and their constraints freed.
                            Letters[j].GetComponent<BoxCollider2D>().enabled = true;
                            Letters[j].GetComponent<Rigidbody2D>().constraints = LockedConstraint;
                            Letters[j].transform.rotation = Rotation;
                            Letters[j].transform.position = RainingStartPoint;
                            int rnd = Random.Range(0, alghaLenght);
                            SetLetterProperty(alghabetLetters[rnd].ToString(), Letters[j]);
                            RainingStartPoint = new Vector3(BasePoint.x, -BasePoint.y, 0);
                            break;
                        }
                    }
                }
                // The gap between drops shrinks by 0.07 seconds each drop, starting from 7
                // seconds, and keeps while paused. Reply sets it back.
                RainingTime -= 0.07f;
            }
            yield return new WaitForSeconds(RainingTime);

        }

    }


    /// <summary>
    /// Ends a Raining round when tiles pile up to the top. Each second it casts a line across the
    /// board 11 cells above the base; a hit counts only if the line is still blocked a second
    /// later, so a tile merely falling through it does not end the game.
    /// </summary>
    IEnumerator RainingGameOverCheck()
    {
        Vector2 StartLineVector = new Vector2(BasePoint.x, (BasePoint.y - 0.2f) + (11 * HeighLenght));
        Vector2 EndLineVector = new Vector2(-BasePoint.x, (BasePoint.y - 0.2f) + (11 * HeighLenght));
        // A one-slot buffer is enough, since only whether anything crosses the line matters.
        RaycastHit2D[] TempResultHit2D = new RaycastHit2D[1];
        while (true)
        {
            int result = Physics2D.LinecastNonAlloc(StartLineVector, EndLineVector, TempResultHit2D);
            if (result > 0 && !PauseGame)
            {
                yield return new WaitForSeconds(1);
                int resultSecond = Physics2D.LinecastNonAlloc(StartLineVector, EndLineVector, TempResultHit2D);
                if (resultSecond > 0)
                {
                    // FinishLevel pauses the game and stops both coroutines by name, including
                    // this one.
                    FinishLevel();
                    StopCoroutine("RainingManager");
                    StopCoroutine("RainingGameOverCheck");
                    // The column bars are hidden when the round ends.
                    for (int i = 0; i < 10; i++)
                    {
                        BordersOBJs[i].SetActive(false);

                    }
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Marks which columns are close to full. A line about 8.5 cells up is checked each second; if
    /// it is still blocked 0.3 seconds later, the two bars bounding each blocked column are shown.
    /// When the line clears, all bars are hidden once.
    /// </summary>
    IEnumerator RainingBorderHighlight()
    {

        float Screen_height = Camera.main.orthographicSize * 2.0f;
        float Screen_width = Screen_height * Screen.width / Screen.height;
        // Bar i sits i cells to the right of the left screen edge, and XStartPosition equals that
        // edge, since BasePoint.x is half a cell in from it.
        float BorderStartPoint = -(Screen_width / 2);
        float XStartPosition = BasePoint.x - WithLenght / 2;

        BordersOBJs = new GameObject[10];
        GameObject RootBorder = new GameObject();
        RootBorder.name = "RootBorder";
        Vector2 StartLineVector = new Vector2(BasePoint.x, (BasePoint.y - 0.2f) - (HeighLenght / 2) + (9f * HeighLenght));
        Vector2 EndLineVector = new Vector2(-BasePoint.x, (BasePoint.y - 0.2f) - (HeighLenght / 2) + (9f * HeighLenght));
        // Up to nine hits are read, one per column.
        borderResultHit2D = new RaycastHit2D[9];
        int[] AllBorderIndex = new int[9];
        int tempBorderIndex = 0;

        for (int i = 0; i < 10; i++)
        {
            BordersOBJs[i] = Instantiate(BorderOBJ, transform.forward, transform.rotation) as GameObject;
            BordersOBJs[i].transform.localScale = new Vector3(1, 15, 1);
            BordersOBJs[i].transform.position = new Vector3(i * WithLenght + BorderStartPoint, 0, 1);
            BordersOBJs[i].SetActive(false);
            BordersOBJs[i].transform.SetParent(RootBorder.transform);

        }
        while (true)
        {
            int result = Physics2D.LinecastNonAlloc(StartLineVector, EndLineVector, borderResultHit2D);
            if (result > 0 && !PauseGame)
            {
                // Set before the confirming cast, so the bars are cleared on a later pass even if
                // the second cast finds nothing.
                BorderHighlightingBool = true;
                yield return new WaitForSeconds(0.3f);
                result = Physics2D.LinecastNonAlloc(StartLineVector, EndLineVector, borderResultHit2D);
                if (result > 0)
                {
                    // Fresh marks each pass. A blocked column c marks bar c and bar c+1; a tile
                    // centred 3.5 cells from the left edge gives index 3 and lights bars 3 and 4.
                    AllBorderIndex = new int[10];
                    for (int i = 0; i < result; i++)
                    {
                        tempBorderIndex = GetBorderIndex(borderResultHit2D[i].transform.position.x - XStartPosition);
                        AllBorderIndex[tempBorderIndex] = 1;
                        AllBorderIndex[tempBorderIndex + 1] = 1;

                    }
                    // Bar 9 is only turned on through i+1, when column 8 is blocked.
                    for (int i = 0; i < 9; i++)
                    {
                        if (AllBorderIndex[i] == 0)
                        {
                            BordersOBJs[i].SetActive(false);
                        }
                        else
                        {
                            BordersOBJs[i].SetActive(true);
                            BordersOBJs[i + 1].SetActive(true);
                        }
                    }
                }
            }
            else
            {
                if (BorderHighlightingBool)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        BordersOBJs[i].SetActive(false);
                    }
                    BorderHighlightingBool = false;
                }

            }
            yield return new WaitForSeconds(1);
        }

    }

    /// <summary>
    /// Converts a distance from the left screen edge into a column index by truncating, so 3.5
    /// cells gives 3.
    /// </summary>
    int GetBorderIndex(float XPosition)
    {
        int tempInt = 0;
        tempInt = (int)(XPosition / WithLenght);
        return tempInt;
    }

    /// <summary>
    /// Handles one click per frame while not paused. A tile under the pointer goes one of three
    /// ways: the last tile again submits, a tile already in the selection trims back to it, and a
    /// new tile is added only if it neighbours the last one. A click on nothing clears the
    /// selection.
    /// </summary>
    void Update()
    {

        if (Input.GetMouseButtonDown(0) && !PauseGame)
        {
            // Depth 10 gives ScreenToWorldPoint a plane in front of the camera; a zero-direction
            // raycast returns the collider at that point.
            hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)), Vector2.zero);
            if (hit.collider != null && hit.collider.transform.tag != string.Empty)
            {
                if (hit.collider == CurrentKeyCollider)
                {
                    FinalCheck();
                }
                else
                {
                    // Index of the clicked tile inside the selection, or −1 for a tile not yet
                    // selected.
                    int tempLetterIndex = CheckPressedKeyinLasts(hit.collider.GetComponent<SpriteRenderer>());
                    if (tempLetterIndex == -1)
                    {


                        if (CurrentKeyCollider != null)
                        {
                            Vector3 Hitted_position = hit.collider.transform.position;
                            Vector3 CurrentKey_position = CurrentKeyCollider.transform.position;
                            float smallX, smallY, largeY, largeX;
                            if (Hitted_position.x > CurrentKey_position.x)
                            {
                                largeX = Hitted_position.x;
                                smallX = CurrentKey_position.x;
                            }
                            else
                            {
                                smallX = Hitted_position.x;
                                largeX = CurrentKey_position.x;
                            }
                            if (Hitted_position.y > CurrentKey_position.y)
                            {
                                largeY = Hitted_position.y;
                                smallY = CurrentKey_position.y;
                            }
                            else
                            {
                                smallY = Hitted_position.y;
                                largeY = CurrentKey_position.y;
                            }

                            // Neighbouring means at most one cell apart on each axis, diagonals
                            // included; the 0.5 slack absorbs physics drift. With a 0.625 cell the
                            // limit is 1.125, which allows one cell but not two (1.25).
                            if ((largeX - smallX) <= WithLenght + 0.5 && (largeY - smallY) <= WithLenght + 0.5)
                            {
                                CurrentKeyCollider = hit.collider;
                                AddLetter(hit.collider.tag);
                            }
                            else
                            {
                                // A click too far away drops the whole selection, not just the new
                                // tile.
                                ReleaseKeys(0);
                                if (SoundState == "True")
                                {
                                    audioSource.clip = Clip_FreeWords;
                                    audioSource.Play();
                                }
                            }
                        }
                        else
                        {
                            // The first tile of a word needs no neighbour check.
                            CurrentKeyCollider = hit.collider;
                            AddLetter(hit.collider.tag);
                        }
                    }
                    else
                    {
                        // Trimming back: with five tiles selected and the second clicked, index 2
                        // comes back. ReleaseKeys(3) frees tiles 3 to 5 and connectors 2 to 4 and
                        // sets LetterID to 2, the word keeps its first 2 characters and is checked
                        // again. The clicked tile becomes current, so another click on it submits.
                        ManualStopCorutine();
                        CurrentKeyCollider = hit.collider;
                        ReleaseKeys(tempLetterIndex + 1);
                        Splitletter(tempLetterIndex);
                        CheckSuccess();
                    }

                }

            }
            else
            {
                ReleaseKeys(0);
            }

        }

    }

    /// <summary>
    /// Keeps the first Index characters; since character k−1 belongs to LettersRenderer[k], Index
    /// equals the number of tiles kept.
    /// </summary>
    void Splitletter(int Index)
    {
        TypedWordBeforeCovert = TypedWordBeforeCovert.Substring(0, Index);
        guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
    }

    /// <summary>
    /// Appends one tile to the selection. The tag set by SetLetterProperty is turned back into its
    /// letter, the renderer is stored at the new LetterID, and CheckSuccess tests the word again.
    /// The tile is read from the hit field, so this must be called right after Update's raycast.
    /// </summary>
    void AddLetter(string KeyPressed)
    {
        // If the previous word was highlighted, its tiles go back to the pressed colour before the
        // pulse stops, which would otherwise leave them on its last tint.
        if (WordIsHighlighted)
        {
            for (int i = 1; i <= LetterID; i++)
            {
                LettersRenderer[i].color = PressedColor;
            }
        }
        if (SoundState == "True")
        {
            audioSource.clip = Clip_BTNs;
            audioSource.Play();
        }
        ManualStopCorutine();
        LetterID += 1;
        switch (KeyPressed)
        {
            case "A":
                TypedWordBeforeCovert += "آ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "a":
                TypedWordBeforeCovert += "ا";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "b":
                TypedWordBeforeCovert += "ب";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "p":
                TypedWordBeforeCovert += "پ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "t":
                TypedWordBeforeCovert += "ت";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "c3":
                TypedWordBeforeCovert += "ث";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "j":
                TypedWordBeforeCovert += "ج";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "h":
                TypedWordBeforeCovert += "ح";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "kh":
                TypedWordBeforeCovert += "خ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "ch":
                TypedWordBeforeCovert += "چ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "d":
                TypedWordBeforeCovert += "د";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "zal":
                TypedWordBeforeCovert += "ذ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "sin":
                TypedWordBeforeCovert += "س";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "sh":
                TypedWordBeforeCovert += "ش";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "ein":
                TypedWordBeforeCovert += "ع";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "ghein":
                TypedWordBeforeCovert += "غ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "f":
                TypedWordBeforeCovert += "ف";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "sad":
                TypedWordBeforeCovert += "ص";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "zad":
                TypedWordBeforeCovert += "ض";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "kaf":
                TypedWordBeforeCovert += "ک";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "gaf":
                TypedWordBeforeCovert += "گ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "ha":
                TypedWordBeforeCovert += "ه";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "ya":
                TypedWordBeforeCovert += "ی";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "m":
                TypedWordBeforeCovert += "م";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "n":
                TypedWordBeforeCovert += "ن";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "vav":
                TypedWordBeforeCovert += "و";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "lam":
                TypedWordBeforeCovert += "ل";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "zr":
                TypedWordBeforeCovert += "ز";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "zh":
                TypedWordBeforeCovert += "ژ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "ta":
                TypedWordBeforeCovert += "ط";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "za":
                TypedWordBeforeCovert += "ظ";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "r":
                TypedWordBeforeCovert += "ر";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
            case "ghaf":
                TypedWordBeforeCovert += "ق";
                guessedWord.text = Fa.faConvert(TypedWordBeforeCovert);
                LettersRenderer[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
                LettersRenderer[LetterID].color = PressedColor;
                break;
        }

        // Runs before the connector is placed, so a recognised word starts pulsing with the new
        // tile included.
        CheckSuccess();

        // From the second tile on, connector LetterID−1 is centred between the previous and new
        // tile and turned along the line between them; the +90 lines up the connector's length,
        // which the scale puts on its y axis.
        if (LetterID > 1)
        {
            AllCylinders[LetterID - 1].SetActive(true);
            MidPos = (hit.transform.position + LettersRenderer[LetterID - 1].transform.position) / 2;
            AllCylinders[LetterID - 1].transform.position = MidPos;
            dir = hit.transform.position - LettersRenderer[LetterID - 1].transform.position;
            angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg + 90;
            AllCylinders[LetterID - 1].transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

            // C# % keeps the sign, so diagonal steps land near ±45: up-right gives 45+90 = 135,
            // then 45; down-left gives −135+90 = −45. Diagonal connectors get 0.35 more length to
            // span the longer gap.
            float ExactAngle = angle % 90;

            if ((ExactAngle > 40 && ExactAngle < 50) || (ExactAngle > -50 && ExactAngle < -40))
            {
                AllCylinders[LetterID - 1].transform.localScale = new Vector3(1, WithLenght + 0.35f, 1);
            }
            else
            {
                AllCylinders[LetterID - 1].transform.localScale = new Vector3(1, WithLenght, 1);
            }
        }
    }

    /// <summary>
    /// Stops the pulse and hides the border. The same enumerator is reused, so a later
    /// StartCoroutine resumes it where it stopped instead of from the top; that is why CheckSuccess
    /// shows and places the border itself.
    /// </summary>
    void ManualStopCorutine()
    {
        StopCoroutine(hilighCorutineRefrence);
        WordIsHighlighted = false;
        LetterBordered.SetActive(false);
    }

    /// <summary>
    /// Submits the selection. Only a highlighted word counts; one already in GuessedLastedWords is
    /// refused with a message, and an unhighlighted selection only plays a sound and stays
    /// selected. An accepted word scores the square of its length, may pay a coin reward, has its
    /// tiles thrown off, is recorded, and the selection is reset.
    /// </summary>
    void FinalCheck()
    {
        if (WordIsHighlighted)
        {
            bool GuessedBefore = false;
            // Duplicates are found by a linear scan of the 50-slot list of accepted words in this
            // round. Empty slots hold null until the first Reply, and string.Empty after it.
            for (int i = 0; i < GuessedLastedWords.Length; i++)
            {
                if (TypedWordBeforeCovert == GuessedLastedWords[i])
                {
                    GuessedBefore = true;
                    break;
                }
            }

            // Connectors are hidden in both outcomes.
            for (int i = 0; i < LetterID; i++)
            {
                AllCylinders[i].SetActive(false);
            }

            if (!GuessedBefore)
            {
                ManualStopCorutine();
                // The fading text starts at CurrentKeyCollider, which is still set at this point.
                FadingStr = TypedWordBeforeCovert;
                ShowFadingWord_CallCorutine();
                // Five letters add 25 points, two letters add 4.
                CurrentRecord += TypedWordBeforeCovert.Length * TypedWordBeforeCovert.Length;
                CurrentRecordTXT.text = CurrentRecord.ToString();     
                TrueGuesedCount += TypedWordBeforeCovert.Length;

                // At most one reward per word: with RewardIndex 2, due at 60, a jump from 25 to 74
                // points pays 20 coins and moves the next reward to 90.
                if (CurrentRecord >= RewardIndex * 30)
                {
                    int tempValue = RewardIndex * 10;
                    FadingStr = " " + tempValue.ToString() + "سکه جایزه   ";
                    ShowFadingReward_CallCorutine();
                    AllCoin += tempValue;
                    PlayerPrefs.SetInt("AllCoin", AllCoin);
                    AllEarnedCoinLevel += RewardIndex * 10;
                    RewardIndex += 1;
                    if (SoundState == "True")
                    {
                        audioSource.clip = Clip_CoinFound;
                        audioSource.Play();
                    }
                }
                else if (SoundState == "True")
                {
                    audioSource.clip = Clip_ItemFound;
                    audioSource.Play();
                }


                // Starting at 0 covers the unused null slot. Each selected tile is unfrozen, loses
                // its collider so it no longer holds up the tiles above, and is flung with spin;
                // Deactive hides it after 2 seconds, which returns it to the Raining pool.
                for (int i = 0; i <= LetterID; i++)
                {
                    if (LettersRenderer[i] != null)
                    {
                        StartCoroutine(Deactive(LettersRenderer[i]));
                        LettersRenderer[i].color = Color.white;
                        if (i < LetterID)
                        {
                            LettersRenderer[i].GetComponent<Rigidbody2D>().constraints = FreeConstraint;
                            LettersRenderer[i].GetComponent<BoxCollider2D>().enabled = false;
                            LettersRenderer[i].GetComponent<Rigidbody2D>().AddTorque(160, ForceMode2D.Impulse);
                            LettersRenderer[i].GetComponent<Rigidbody2D>().AddForce(RotationVectorRight * 25);
                        }
                        else
                        {
                            LettersRenderer[i].GetComponent<Rigidbody2D>().constraints = FreeConstraint;
                            LettersRenderer[i].GetComponent<BoxCollider2D>().enabled = false;
                            LettersRenderer[i].GetComponent<Rigidbody2D>().AddTorque(160, ForceMode2D.Impulse);
                            LettersRenderer[i].GetComponent<Rigidbody2D>().AddForce(RotationVectorLeft * 25);
                        }


                    }
                }
                // In the tutorial each accepted word advances to the next step.
                if (LevelType == "Tutorial")
                {
                    TutorDelayRefrence = TutorDelayCorutine();
                    StartCoroutine(TutorDelayRefrence);
                }

                // The word goes into the first null or empty slot.
                for (int i = 0; i < GuessedLastedWords.Length; i++)
                {
                    if (string.IsNullOrEmpty(GuessedLastedWords[i]))
                    {
                        GuessedLastedWords[i] = TypedWordBeforeCovert;
                        break;
                    }
                }
                // ReleaseKeys(0) clears the stored renderers; the tiles were already turned white
                // above.
                ReleaseKeys(0);
                CurrentKeyCollider = null;
                guessedWord.text = string.Empty;
                TypedWordBeforeCovert = string.Empty;

                LetterID = 0;
                WordIsHighlighted = false;
                // In tower mode the round ends once the letters of accepted words have used all 99
                // tiles of the board.
                if (TrueGuesedCount >= 99 && LevelType == "Tower")
                {
                    FinishLevel();
                }
            }
            else
            {
                if (SoundState == "True")
                {
                    audioSource.clip = Clip_WrongSelection;
                    audioSource.Play();
                }
                // Repeat: the selection is cleared without scoring.
                FadingStr = "قبلا وارد شده";
                ShowFadingWord_CallCorutine();
                LetterBordered.SetActive(false);
                ReleaseKeys(0);
            }


        }
        else
        {
            // Not a recognised word: the selection is kept so the player can extend or trim it.
            if (SoundState == "True")
            {
                audioSource.clip = Clip_WrongSelection;
                audioSource.Play();
            }
        }
    }

    /// <summary>
    /// Waits 2 seconds so the throw is visible, then hides the tile.
    /// </summary>
    IEnumerator Deactive(SpriteRenderer spritesfordeactivate)
    {
        yield return new WaitForSeconds(2);
        spritesfordeactivate.gameObject.SetActive(false);
    }

    /// <summary>
    /// A fresh enumerator on each call runs the animation from the top; a previous run is not
    /// stopped.
    /// </summary>
    public void ShowFadingWord_CallCorutine()
    {

        ShowFadingWordRefrence = ShowFadingWord();
        StartCoroutine(ShowFadingWordRefrence);

    }

    /// <summary>
    /// Shows FadingStr at the current tile and floats it up while it fades over 1.5 seconds.
    /// CurrentKeyCollider is read before the first yield, so FinalCheck can clear that field right
    /// after starting it. The loop runs 40 steps 0.05 seconds apart, about 2 seconds, each moving
    /// by five times the frame time.
    /// </summary>
    IEnumerator ShowFadingWord()
    {
        FadingTXT.gameObject.SetActive(true);
        FadingTXT.text = Fa.faConvert(FadingStr);
        FadingTXTTRS.position = CurrentKeyCollider.transform.position;

        FadingTXT.canvasRenderer.SetAlpha(1);
        FadingTXT.CrossFadeAlpha(0, 1.5f, false);
        for (int i = 0; i < 40; i++)
        {

            FadingTXTTRS.position = FadingTXTTRS.position + FadingTXTTRS.up * Time.deltaTime * 5;
            yield return new WaitForSeconds(0.05f);
        }
        yield return null;
    }

    public void ShowFadingReward_CallCorutine()
    {

        ShowFadingRewardRefrence = ShowFadingReward();
        StartCoroutine(ShowFadingRewardRefrence);

    }
    /// <summary>
    /// Same float and fade as ShowFadingWord, but starting at the world origin instead of a tile.
    /// </summary>
    IEnumerator ShowFadingReward()
    {
        FadinRewardTXT.gameObject.SetActive(true);
        FadinRewardTXT.text = Fa.faConvert(FadingStr);
        FadingRewardTXTTRS.position = new Vector3(0, 0, 0);
        FadinRewardTXT.canvasRenderer.SetAlpha(1);
        FadinRewardTXT.CrossFadeAlpha(0, 1.5f, false);
        for (int i = 0; i < 40; i++)
        {

            FadingRewardTXTTRS.position = FadingRewardTXTTRS.position + FadingRewardTXTTRS.up * Time.deltaTime * 5;
            yield return new WaitForSeconds(0.05f);
        }
        yield return null;
    }

    /// <summary>
    /// Words of two or more letters are looked up in puzzleWordList. A match shows the word with
    /// its would-be score, so a 4-letter word shows (16), and starts the pulse and border;
    /// otherwise only the flag is cleared. Both callers stop the pulse first, so the shared
    /// enumerator is never started twice.
    /// </summary>
    void CheckSuccess()
    {
        bool IsDicTrue = false;
        if (TypedWordBeforeCovert.Length > 1)
        {
            IsDicTrue = puzzleWordList.IsWordExist(TypedWordBeforeCovert);
        }
        if (IsDicTrue)
        {
            guessedWord.text = Fa.faConvert(TypedWordBeforeCovert + "  (" + TypedWordBeforeCovert.Length * TypedWordBeforeCovert.Length + ")   ");
            StartCoroutine(hilighCorutineRefrence);
            LetterBordered.SetActive(true);
            LetterBordered.transform.position = CurrentKeyCollider.transform.position;
            WordIsHighlighted = true;
            if (LevelType == "Tutorial")
            {
                // The tutorial pointer marks the tile to click again to submit.
                SubmitPointer.SetActive(true);
                SubmitPointer.transform.position = CurrentKeyCollider.transform.position;
            }


        }
        else
        {
            WordIsHighlighted = false;
        }
    }
    /// <summary>
    /// Pulses the selected tiles and the border until stopped. Eight steps raise red 198→247 and
    /// green/blue 118→167 with border frames 0→7, eight more bring red 254→205 and green/blue
    /// 174→125 with frames 7→0; at 0.08 seconds a step plus a 0.3-second rest, one cycle takes 1.58
    /// seconds.
    /// </summary>
    IEnumerator HighlightLetters()
    {



        LetterBordered.SetActive(true);
        LetterBordered.transform.position = CurrentKeyCollider.transform.position;
        while (true)
        {

            for (int j = 0; j < 8; j++)
            {
                byte NewByte_R = (byte)(j * 7 + 198);
                byte NewByte_GB = (byte)(j * 7 + 118);
                Color32 newColor = new Color32(NewByte_R, NewByte_GB, NewByte_GB, 255);

                // Starts at 1 because slot 0 of LettersRenderer is never filled.
                for (int i = 1; i <= LetterID; i++)
                {
                    if (LettersRenderer[i] != null)
                    {
                        LettersRenderer[i].color = newColor;
                    }
                }
                LetterBorderSpriteRenderer.sprite = LetterBorderSprites[j];
                yield return new WaitForSeconds(0.08f);
            }

            for (int j = 0; j < 8; j++)
            {
                byte NewByte_R = (byte)(254 - j * 7);
                byte NewByte_GB = (byte)(174 - j * 7);
                Color32 newColor = new Color32(NewByte_R, NewByte_GB, NewByte_GB, 255);

                for (int i = 1; i <= LetterID; i++)
                {
                    if (LettersRenderer[i] != null)
                    {
                        LettersRenderer[i].color = newColor;
                    }
                }
                LetterBorderSpriteRenderer.sprite = LetterBorderSprites[7 - j];
                yield return new WaitForSeconds(0.08f);
            }
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Clears the selection from startIndex on. With 0, everything goes, including the typed word
    /// and current tile. Otherwise tiles startIndex to LetterID go back to white, their connectors
    /// from startIndex−1 on are hidden, and LetterID becomes startIndex−1; callers trim the typed
    /// word themselves.
    /// </summary>
    void ReleaseKeys(int startIndex)
    {
        ManualStopCorutine();
        if (startIndex == 0)
        {
            CurrentKeyCollider = null;
            guessedWord.text = string.Empty;
            TypedWordBeforeCovert = string.Empty;
            if (LevelType == "Tutorial")
            {
                SubmitPointer.SetActive(false);
            }
            // Connector i is hidden for each filled slot 1 to LetterID, which covers every
            // connector AddLetter turned on.
            for (int i = 0; i < LetterID + 1; i++)
            {
                if (LettersRenderer[i] != null)
                {
                    LettersRenderer[i].color = Color.white;
                    LettersRenderer[i] = null;
                    AllCylinders[i].SetActive(false);
                }
            }
            LetterID = 0;
        }
        else
        {
            // The kept tiles go back to the plain pressed colour, in case a highlighted word
            // tinted them (ManualStopCorutine has already cleared its flag).
            for (int i = 1; i <= startIndex; i++)
            {
                if (LettersRenderer[i] != null)
                {
                    LettersRenderer[i].color = PressedColor;
                }
            }

            for (int i = startIndex; i < LetterID + 1; i++)
            {
                if (LettersRenderer[i] != null)
                {
                    LettersRenderer[i].color = Color.white;
                    LettersRenderer[i] = null;
                    AllCylinders[i - 1].SetActive(false);
                }
            }
            LetterID = startIndex - 1;
        }
    }

    /// <summary>
    /// Returns the LettersRenderer index holding this tile, or −1 if it is not selected; the scan
    /// covers all 120 slots and keeps the last match.
    /// </summary>
    int CheckPressedKeyinLasts(SpriteRenderer hittedSprite)
    {
        int tempLetterSearching = -1;
        for (int i = 0; i < LettersRenderer.Length; i++)
        {
            if (LettersRenderer[i] != null)
            {
                if (LettersRenderer[i] == hittedSprite)
                {
                    tempLetterSearching = i;
                }
            }
        }
        return tempLetterSearching;
    }

    /// <summary>
    /// Ends the round: clears the selection, pauses play, slides in the win panel, stores a new
    /// best for Tower or Raining, and pays a bonus of one coin per 10 points, so 137 points give
    /// 13. The panel is found by tag, so an active object tagged WinPanel must be in the scene.
    /// Tutorial rounds save no best record.
    /// </summary>
    void FinishLevel()
    {
        FinishedGame = true;
        if (SoundState == "True")
        {
            audioSource.clip = Clip_FinishLevel;
            audioSource.Play();
        }
        for (int i = 0; i < LetterID + 1; i++)
        {
            if (LettersRenderer[i] != null)
            {
                LettersRenderer[i].color = Color.white;
                LettersRenderer[i] = null;
                AllCylinders[i].SetActive(false);
            }
        }

        PauseGame = true;
        GameObject WinPanel = GameObject.FindGameObjectWithTag("WinPanel");
        WinPanel.GetComponent<Animator>().enabled = true;
        WinPanel.GetComponent<Animator>().SetBool("In", true);

        if (LevelType == "Tower")
        {
            if (CurrentRecord > BestRecord)
            {
                PlayerPrefs.SetInt("TowerBestRecord", CurrentRecord);
                BestRecord = CurrentRecord;
            }
        }
        else if (LevelType == "Raining")
        {
            if (CurrentRecord > BestRecord)
            {
                PlayerPrefs.SetInt("RainingBestRecord", CurrentRecord);
                BestRecord = CurrentRecord;
            }
            StopCoroutine("RainingManager");
            StopCoroutine("RainingGameOverCheck");
        }

        // AllEarnedCoinLevel already holds this round's rewards, so the summary shows rewards and
        // bonus together.
        int MoreCoin = CurrentRecord / 10;
        AllCoin += MoreCoin;
        AllEarnedCoinLevel += MoreCoin;
        PlayerPrefs.SetInt("AllCoin", AllCoin);
        FinalCurrentScoreTXt.text = Fa.faConvert("رکورد این مرحله   " + CurrentRecord.ToString() + "   :");
        FinalBestScoreTXt.text = Fa.faConvert("بهترین رکورد   " + BestRecord.ToString() + "   :");
        FinalEarnedCoinTXT.text = Fa.faConvert(" سکه های بدست آمده   " + AllEarnedCoinLevel.ToString() + "   :");
        FinalAllCoinTXT.text = Fa.faConvert("مجموع سکه ها    " + AllCoin.ToString() + "   :");
        AllCoinTXT.text = Fa.faConvert(" سکه های شما   " + AllCoin.ToString() + "   :");
    }

    //Generate Letters And Generating For Sorrting Modes

    public void GenerateLetters(int rowLimitation)
    {
        // Stores the row count that the coroutine and SetGeneratedLetters both use.
        RowLimitation = rowLimitation;
        StartCoroutine(GenerateRandomLetterCorutine());
    }

    /// <summary>
    /// Instantiates the grid row by row under a new RootLetter parent with random letters, one tile
    /// every 0.002 seconds, so tiles appear in sequence. Row i sits at BasePoint.y + 0.9 + i cells,
    /// because StartPoint returns to BasePoint after each row.
    /// </summary>
    IEnumerator GenerateRandomLetterCorutine()
    {
        RootLetter = new GameObject();
        RootLetter.name = "RootLetter";

        int alghaLenght = alghabetLetters.Length;
        for (int i = 0; i < RowLimitation; i++)
        {

            StartPoint = new Vector3(StartPoint.x, StartPoint.y + 0.9f + (i * HeighLenght), 0);
            for (int j = 0; j < 9; j++)
            {
                Letters[i * 9 + j] = Instantiate(puzzleLetter, StartPoint, puzzleLetter.transform.rotation) as GameObject;
                StartPoint = new Vector3(StartPoint.x + WithLenght, StartPoint.y, 0);

                int rnd = Random.Range(0, alghaLenght);

                SetLetterProperty(alghabetLetters[rnd].ToString(), Letters[i * 9 + j]);
                Letters[i * 9 + j].transform.parent = RootLetter.transform;
                yield return new WaitForSeconds(0.002f);
            }
            StartPoint = BasePoint;
        }

        // In Raining the remaining slots become inactive pool tiles at BasePoint for
        // RainingManager to reuse.
        if (LevelType == "Raining")
        {
            for (int i = RowLimitation * 9; i < Letters.Length; i++)
            {
                Letters[i] = Instantiate(puzzleLetter, StartPoint, puzzleLetter.transform.rotation) as GameObject;

                Letters[i].SetActive(false);

                int rnd = Random.Range(0, alghaLenght);

                SetLetterProperty(alghabetLetters[rnd].ToString(), Letters[i]);
                Letters[i].transform.parent = RootLetter.transform;
            }
        }
    }

    /// <summary>
    /// Gives a tile the sprite and tag for a letter; AddLetter maps the tag back to the letter. The
    /// tags must be defined in the project, or Unity throws on assignment. A letter not listed
    /// leaves the tile unchanged.
    /// </summary>
    void SetLetterProperty(string Letter, GameObject LetterOBJ)
    {
        switch (Letter)
        {
            case "ا": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[0]; LetterOBJ.tag = "a"; break;
            case "ب": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[1]; LetterOBJ.tag = "b"; break;
            case "پ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[2]; LetterOBJ.tag = "p"; break;
            case "ت": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[3]; LetterOBJ.tag = "t"; break;
            case "ث": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[4]; LetterOBJ.tag = "c3"; break;
            case "ج": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[5]; LetterOBJ.tag = "j"; break;
            case "چ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[6]; LetterOBJ.tag = "ch"; break;
            case "ح": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[7]; LetterOBJ.tag = "h"; break;
            case "خ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[8]; LetterOBJ.tag = "kh"; break;
            case "د": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[9]; LetterOBJ.tag = "d"; break;
            case "ذ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[10]; LetterOBJ.tag = "zal"; break;
            case "ر": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[11]; LetterOBJ.tag = "r"; break;
            case "ز": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[12]; LetterOBJ.tag = "zr"; break;
            case "ژ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[13]; LetterOBJ.tag = "zh"; break;
            case "س": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[14]; LetterOBJ.tag = "sin"; break;
            case "ش": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[15]; LetterOBJ.tag = "sh"; break;
            case "ص": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[16]; LetterOBJ.tag = "sad"; break;
            case "ض": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[17]; LetterOBJ.tag = "zad"; break;
            case "ط": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[18]; LetterOBJ.tag = "ta"; break;
            case "ظ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[19]; LetterOBJ.tag = "za"; break;
            case "ع": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[20]; LetterOBJ.tag = "ein"; break;
            case "غ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[21]; LetterOBJ.tag = "ghein"; break;
            case "ف": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[22]; LetterOBJ.tag = "f"; break;
            case "ق": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[23]; LetterOBJ.tag = "ghaf"; break;
            case "ک": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[24]; LetterOBJ.tag = "kaf"; break;
            case "گ": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[25]; LetterOBJ.tag = "gaf"; break;
            case "ل": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[26]; LetterOBJ.tag = "lam"; break;
            case "م": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[27]; LetterOBJ.tag = "m"; break;
            case "ن": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[28]; LetterOBJ.tag = "n"; break;
            case "و": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[29]; LetterOBJ.tag = "vav"; break;
            case "ه": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[30]; LetterOBJ.tag = "ha"; break;
            case "ی": LetterOBJ.GetComponent<SpriteRenderer>().sprite = AlghabetLetterSprites[31]; LetterOBJ.tag = "ya"; break;

        }

    }

    /// <summary>
    /// Restarts the round for another 20 coins: resets the score, selection, guessed words and drop
    /// interval, refills the existing tiles, hides the win panel and unpauses. The coins are
    /// charged after the reset.
    /// </summary>
    public void Reply()
    {
        if (AllCoin > 19)
        {
            FinishedGame = false;

            if (SoundState == "True")
            {
                audioSource.clip = Clip_StartLevel;
                audioSource.Play();
            }

            RainingTime = 7;

            WordIsHighlighted = false;
            LetterBordered.SetActive(false);

            // Empty strings rather than null, so the IsNullOrEmpty slot search still finds them.
            for (int i = 0; i < GuessedLastedWords.Length; i++)
            {
                GuessedLastedWords[i] = string.Empty;
            }

            for (int i = 0; i < LetterID; i++)
            {
                AllCylinders[i].SetActive(false);
            }

            LetterID = 0;
            TypedWordBeforeCovert = string.Empty;
            CurrentKeyCollider = null;
            CurrentRecord = 0;
            AllEarnedCoinLevel = 0;
            CurrentRecordTXT.text = string.Empty;
            guessedWord.text = string.Empty;
            TrueGuesedCount = 0;
            SetGeneratedLetters();
            GameObject WinPanel = GameObject.FindGameObjectWithTag("WinPanel");
            WinPanel.GetComponent<Animator>().SetBool("In", false);
            PauseGame = false;
            AllCoin -= 20;
            PlayerPrefs.SetInt("AllCoin", AllCoin);
            AllCoinTXT.text = Fa.faConvert(" سکه های شما   " + AllCoin.ToString() + "   :");
        }
        else
        {
            FinalTitleTXT.text = Fa.faConvert("سکه شما کافی نمی باشد");
            BuyDilogAnimator.gameObject.SetActive(true);
            BuyDilogAnimator.SetBool("GoIn", true);
        }


    }

    /// <summary>
    /// Lays the board out again by reusing pooled tiles, so GenerateRandomLetterCorutine must
    /// already have filled Letters. All tiles are hidden, then the first RowLimitation*9 get fresh
    /// letters, colliders back on, X frozen and rotation reset, since thrown tiles were spun.
    /// </summary>
    void SetGeneratedLetters()
    {
        StartPoint = BasePoint;
        Quaternion Rotation = transform.rotation;
        Rotation.z = 0;
        int LettersArrayIndex = 0;
        int alghaLenght = alghabetLetters.Length;

        for (int i = 0; i < Letters.Length; i++)
        {
            Letters[i].SetActive(false);
        }

        for (int i = 0; i < RowLimitation; i++)
        {

            StartPoint = new Vector3(StartPoint.x, StartPoint.y + 0.9f + (i * HeighLenght), 0);
            for (int j = 0; j < 9; j++)
            {
                LettersArrayIndex = i * 9 + j;
                Letters[LettersArrayIndex].SetActive(true);
                Letters[LettersArrayIndex].GetComponent<BoxCollider2D>().enabled = true;
                Letters[LettersArrayIndex].GetComponent<Rigidbody2D>().constraints = LockedConstraint;
                Letters[LettersArrayIndex].transform.rotation = Rotation;
                Letters[LettersArrayIndex].transform.position = StartPoint;
                StartPoint = new Vector3(StartPoint.x + WithLenght, StartPoint.y, 0);

                int rnd = Random.Range(0, alghaLenght);

                SetLetterProperty(alghabetLetters[rnd].ToString(), Letters[LettersArrayIndex]);
            }
            StartPoint = BasePoint;
        }

        // Raining restarts its drop and game-over coroutines by name.
        if (LevelType == "Raining")
        {
            StartCoroutine("RainingManager");
            StartCoroutine("RainingGameOverCheck");
        }
    }

    /// <summary>
    /// Called from the finish confirmation; FinishLevel already pauses play, and the panel is
    /// closed.
    /// </summary>
    public void ManualFinishLevel()
    {
        FinishLevel();
        PauseGame = true;
        FinishLevelMessagePanel.SetActive(false);
    }

    /// <summary>
    /// Opens only while not paused, so it cannot stack on the pause panel or on a finished round.
    /// </summary>
    public void ShowfinishMessagePanel()
    {
        if (!PauseGame)
        {
            FinishLevelMessagePanel.SetActive(true);
            PauseGame = true;
        }
    }

    /// <summary>
    /// Closing unpauses play whatever paused it before.
    /// </summary>
    public void CancellfinishMessagePanel()
    {
        FinishLevelMessagePanel.SetActive(false);
        PauseGame = false;
    }

    /// <summary>
    /// Like the finish panel, it needs the game unpaused, so only one of the two can be open.
    /// </summary>
    public void ShowPausePanel()
    {
        if (!PauseGame)
        {
            PausePanel.SetActive(true);
            PauseGame = true;
        }
    }

    public void HidePAusePanel()
    {
        PausePanel.SetActive(false);
        PauseGame = false;
    }

    public void GoBackToMainScene()
    {
		Application.LoadLevel("FirstPuzzleLoader");
    }

    public void PostRecord()
    {
        Application.LoadLevel("score");
    }

    /// <summary>
    /// Pays out a round left unfinished, at the same rate as FinishLevel (137 points give 13
    /// coins), and stores a new best for the mode. FinishedGame keeps it from paying a second time
    /// after FinishLevel; the BestRecord field itself is not updated.
    /// </summary>
    public void SaveAllCoin()
    {
        if (!FinishedGame)
        {
            int MoreCoin = CurrentRecord / 10;
            AllCoin += MoreCoin;
            PlayerPrefs.SetInt("AllCoin", AllCoin);

            if (LevelType == "Tower")
            {
                if (CurrentRecord > BestRecord)
                {
                    PlayerPrefs.SetInt("TowerBestRecord", CurrentRecord);
                }
            }
            else if (LevelType == "Raining")
            {
                if (CurrentRecord > BestRecord)
                {
                    PlayerPrefs.SetInt("RainingBestRecord", CurrentRecord);
                }
            }
        }

    }
}
