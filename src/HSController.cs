/*
 * Runs an online high-score screen for three game modes. Start reads the player's name, best
 * records and per-category gem arrays from PlayerPrefs, totals the gems into the guess-mode score,
 * and opens either the name panel or the guess table. UI buttons call the public methods, which
 * start coroutines that either post forms signed with Md5Sum or fetch a table and split it into
 * rank, name and score columns. userName is shared state: it is loaded in Start and replaced only
 * on a matching register or rename reply, and each send method refuses to post while it is empty.
 * Awake and Escape drive a scale-based fade in and out.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using System.Text;

public class HSController : MonoBehaviour
{
    /// <summary>
    /// Source of the typed name; RegisterName reads it and UpdateInputName mirrors it into
    /// ShowInputTXT.
    /// </summary>
    public InputField InputTXT;
    /// <summary>
    /// The Show*Panel methods switch these four panels so that exactly one of register, guess,
    /// tower and raining is active after each call.
    /// </summary>
    public GameObject registerNamePanel;
    public GameObject ScoreTablePanel;
    public GameObject TowerScorePanel;
    public GameObject RainingScorePanel;
    /// <summary>
    /// Shown on the first Escape press and hidden again by ExitShowMessage.
    /// </summary>
    public GameObject ExitPanel;
    //Guess
    public Text SNMessageTXT;
    /// <summary>
    /// Status lines per mode, set to progress, success or error text by the fetch and send
    /// coroutines; SNMessageTXT serves the name panel.
    /// </summary>
    public Text ShowScoreMessageTXT;
    public Text ShowScoreMessage_Tower_TXT;
    public Text ShowScoreMessage_Raining_TXT;
    public Text ShowedName;
    /// <summary>
    /// Guess table columns: NumColumn gets generated rank numbers, and NameColumn and ScoreColumn
    /// get slices of the server reply.
    /// </summary>
    public Text ScoreColumn;
    public Text NameColumn;
    public Text NumColumn;
    public Text ShowInputTXT;
    /// <summary>
    /// Shows the gem total computed in Start.
    /// </summary>
    public Text GradeShowTXT;
    //Tower 
    public Text Tower_ScoreColumn;
    public Text Tower_NameColumn;
    public Text Tower_NumColumn;
    public Text Tower_GradeShowTXT;
    public Text Raining_ScoreColumn;
    public Text Raining_NameColumn;
    public Text Raining_NumColumn;
    public Text Raining_GradeShowTXT;
    private int userScore;
    /// <summary>
    /// Best records read from PlayerPrefs in Start; they are sent as the tower and raining scores
    /// and also go along in the register, rename and guess-score forms.
    /// </summary>
    private int TowerScore;
    private int RainingScore;
    public string userName;
    /// <summary>
    /// Per-category gem arrays loaded in Start; the sum of each array's elements goes into the
    /// matching *ComputedGem field.
    /// </summary>
    int[] AnimalAllGem;
    int[] FoodAllGem;
    int[] ObjectAllGem;
    int[] CityAllGem;
    int[] AllInOneAllGem;
    int[] NotesAllGem;

    int AnimalComputedGem;
    int FoodComputedGem;
    int ObjectComputedGem;
    int CityComputedGem;
    int AllInOneComputedGem;
    int NotesComputedGem;
    /// <summary>
    /// Sum of the six category totals; it is posted as the score by SendScore, PostNewUser and
    /// UpdateUsername.
    /// </summary>
    int AllGemeComputed;

    /// <summary>
    /// Appended after name and score in every hash, so the server must hold the same value to
    /// verify a request.
    /// </summary>
    string secretKey = Environment.GetEnvironmentVariable("WORDGAME_SCORE_KEY"); // The key stored on the server, set on the device and kept out of the code
    /// <summary>
    /// One endpoint per request: the Get_*_Scores coroutines read the three Display endpoints with
    /// a plain GET, and the rest receive posted forms.
    /// </summary>
    string addScoreURL = "http://scores.example/Dikte/RegisterNewUser.php";
    string highscore_Guess_URL = "http://scores.example/Dikte/Display.php";
    string highscore_Tower_URL = "http://scores.example/Dikte/DisplayTower.php";
    string highscore_Raining_URL = "http://scores.example/Dikte/DisplayRaining.php";
    string UpdateUserNameURL = "http://scores.example/Dikte/UpdateUserName.php";
    string UpdateScore_Guess_URL = "http://scores.example/Dikte/UpdateScore.php";
    string UpdateScore_Tower_URL = "http://scores.example/Dikte/UpdateScoreTower.php";
    string UpdateScore_Raining_URL = "http://scores.example/Dikte/UpdateScoreRaining.php";

    /// <summary>
    /// Each button is moved to last sibling together with its panel, so it draws above it.
    /// </summary>
    public Transform ShowNamePanelBTN;
    public Transform ShowGuessScoreTableBTN;
    public Transform ShowTowerScoreTableBTN;
    public Transform ShowRainingScoreTableBTN;


    /// <summary>
    /// FadeScreen is scaled up on scene entry and down on exit; FadeScreen_black is switched on
    /// only just before MainMenu loads.
    /// </summary>
    public Transform FadeScreen;
    public Transform FadeScreen_black;
    /// <summary>
    /// True while no Escape press is pending; the first press clears it and ExitShowMessage sets it
    /// back after three seconds.
    /// </summary>
    bool IsFirstBack = true;
    /// <summary>
    /// Current scale of FadeScreen, shared by StartScene and EndScene, so the exit fade starts from
    /// wherever the entry fade stopped.
    /// </summary>
    float WithDegree = 1;
    float HeightDegree = 1;


    // Use this for initialization
    void Start()
    {
        //Load from statem
        userName = PlayerPrefs.GetString("UserName", "");
        // Missing keys give 0, so a fresh install shows zero for the gem-free records.
        userScore = PlayerPrefs.GetInt("UserScore", 0);
        TowerScore = PlayerPrefs.GetInt("TowerBestRecord", 0);
        RainingScore = PlayerPrefs.GetInt("RainingBestRecord", 0);

        // An empty userName is the signal, used below and in every send method, that no name has
        // been registered yet.
        ShowedName.text = userName.faConvert(); 

        //Set UI on runtime
        if (userName == "")
        {
            // With no stored name, registration opens first; otherwise the guess table opens and
            // starts its fetch.
            ShowRegisterNamePanel();
        }
        else
        {

            ShowGuessScorePanel();
        }

        // The six category arrays are loaded with identical arguments and summed one at a time;
        // for example, an array [3, 0, 5] adds 8 to its category total.
        NotesAllGem = PlayerPrefsX.GetIntArray("NotesAllGem", 0, 500);
        AnimalAllGem = PlayerPrefsX.GetIntArray("AnimalAllGem", 0, 500);
        CityAllGem = PlayerPrefsX.GetIntArray("CityAllGem", 0, 500);
        ObjectAllGem = PlayerPrefsX.GetIntArray("ObjectAllGem", 0, 500);
        FoodAllGem = PlayerPrefsX.GetIntArray("FoodAllGem", 0, 500);
        AllInOneAllGem = PlayerPrefsX.GetIntArray("AllInOneAllGem", 0, 500);



        for (int i = 0; i < NotesAllGem.Length; i++)
        {
            NotesComputedGem = NotesComputedGem + NotesAllGem[i];
        }
        for (int i = 0; i < AnimalAllGem.Length; i++)
        {
            AnimalComputedGem = AnimalComputedGem + AnimalAllGem[i];
        }
        for (int i = 0; i < CityAllGem.Length; i++)
        {
            CityComputedGem = CityComputedGem + CityAllGem[i];
        }
        for (int i = 0; i < ObjectAllGem.Length; i++)
        {
            ObjectComputedGem = ObjectComputedGem + ObjectAllGem[i];
        }
        for (int i = 0; i < FoodAllGem.Length; i++)
        {
            FoodComputedGem = FoodComputedGem + FoodAllGem[i];
        }
        for (int i = 0; i < AllInOneAllGem.Length; i++)
        {
            AllInOneComputedGem = AllInOneComputedGem + AllInOneAllGem[i];
        }

        // Example: category totals 8, 2, 0, 0, 5 and 1 give 16, which becomes the guess-mode
        // score.
        AllGemeComputed = (NotesComputedGem) + (AnimalComputedGem) + (CityComputedGem) + (ObjectComputedGem) + (FoodComputedGem) + (AllInOneComputedGem);
        // Number first, then two spaces, then the converted label.
        GradeShowTXT.text = AllGemeComputed.ToString()+ "  " + "تعداد الماس های شما:".faConvert();
        Raining_GradeShowTXT.text = RainingScore.ToString() + "  " + "بهترین رکورد شما:".faConvert();
        Tower_GradeShowTXT.text = TowerScore.ToString() + "  " + "بهترین رکورد  شما:".faConvert();
    }
    // remember to use StartCoroutine when calling this function!
    IEnumerator PostNewUser(string name, int score)
    {
        //Create a form containing the players scoreNumInMass
        WWWForm UserData = new WWWForm();
        // The signature is the hex MD5 of name, score and secretKey concatenated; name abc with
        // score 16 hashes the string abc16 followed by the key, so the server must rebuild it in
        // that order.
        string hash = Md5Sum(name + score + secretKey);
        UserData.AddField("name", name);
        UserData.AddField("score", score);
        // The best records travel with the registration but are not part of the hash.
        UserData.AddField("Rainingscore", RainingScore);
        UserData.AddField("Towerscore", TowerScore);
        UserData.AddField("hash", hash);

        WWW hs_post = new WWW(addScoreURL, UserData);
        yield return hs_post; // Wait until the download is done

        // The reply must match exactly, including the trailing space; any other reply falls
        // through to the error message.
        switch (hs_post.text)
        {
            case "UserExist ":
                SNMessageTXT.text = "نام تکراری است لطفا نام دیگری انتخاب کنید".faConvert();
                break;
            case "UserAdded ":
                SNMessageTXT.text = "نام با موفقیت ثبت شد ".faConvert();

                // Only a confirmed registration stores the name, so after a rejected or failed
                // attempt userName stays empty and RegisterName calls PostNewUser again.
                PlayerPrefs.SetString("UserName", name);
                userName = name;
                ShowedName.text = userName.faConvert();
                break;
            default:
                SNMessageTXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();
                print("خطا در اتصال به سایت، لطفا مجددا تلاش کنید");
                break;
        }
    }

    // Get the scores from the server to display in the score table.
    // remember to use StartCoroutine when calling this function!
    IEnumerator Get_Guess_Scores()
    {
        ShowScoreMessageTXT.text = "در حال دریافت".faConvert();

        // Plain GET with no form or hash.
        WWW hs_get = new WWW(highscore_Guess_URL);
        yield return hs_get;

        // Both markers must be present before parsing; otherwise the table columns keep their
        // previous text.
        if (hs_get.error != null || !hs_get.text.Contains("NumBreak") || !hs_get.text.Contains("NameBreak"))
        {
            ShowScoreMessageTXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            //Begining to count_________
            int BreakNumIdex = hs_get.text.IndexOf("NumBreak");
            // Reply layout is count, NumBreak, names, NameBreak, scores. For
            // 3NumBreakA\nB\nCNameBreak9\n7\n4 the prefix parses to 3 and the rank column becomes
            // 1 to 3, each on its own line. A non-numeric prefix makes int.Parse throw.
            int AllCount = int.Parse(hs_get.text.Substring(0, BreakNumIdex));
            string NumColumnString = "";
            for (int i = 1; i <= AllCount; i++)
            {
                NumColumnString = NumColumnString + i + "\n";
            }
            NumColumn.text = NumColumnString;
            //End Count__________
            int BreakNameIdex = hs_get.text.IndexOf("NameBreak");
            // 8 and 9 are the lengths of NumBreak and NameBreak: names are everything between the
            // markers, and scores are everything after NameBreak. In the example the names start
            // at index 1 + 8 = 9.
            NameColumn.text = hs_get.text.Substring(BreakNumIdex + 8, (BreakNameIdex - (BreakNumIdex + 8))).faConvert();
            ScoreColumn.text = hs_get.text.Substring(BreakNameIdex + 9, hs_get.text.Length - (BreakNameIdex + 9)).faConvert();
            ShowScoreMessageTXT.text = "با موفقیت اطلاعات دریافت شد".faConvert();

        }
    }
    /// <summary>
    /// Same fetch and parsing as Get_Guess_Scores, writing to the raining table and status line.
    /// </summary>
    IEnumerator Get_Raining_Scores()
    {
        ShowScoreMessage_Raining_TXT.text = "در حال دریافت".faConvert();

        WWW hs_get = new WWW(highscore_Raining_URL);
        yield return hs_get;

        if (hs_get.error != null || !hs_get.text.Contains("NumBreak") || !hs_get.text.Contains("NameBreak"))
        {
            ShowScoreMessage_Raining_TXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            //Begining to count_________
            int BreakNumIdex = hs_get.text.IndexOf("NumBreak");
            int AllCount = int.Parse(hs_get.text.Substring(0, BreakNumIdex));
            string NumColumnString = "";
            for (int i = 1; i <= AllCount; i++)
            {
                NumColumnString = NumColumnString + i + "\n";
            }
            Raining_NumColumn.text = NumColumnString;
            //End Count__________
            int BreakNameIdex = hs_get.text.IndexOf("NameBreak");
            Raining_NameColumn.text = hs_get.text.Substring(BreakNumIdex + 8, (BreakNameIdex - (BreakNumIdex + 8))).faConvert();
            Raining_ScoreColumn.text = hs_get.text.Substring(BreakNameIdex + 9, hs_get.text.Length - (BreakNameIdex + 9)).faConvert();
            ShowScoreMessage_Raining_TXT.text = "با موفقیت اطلاعات دریافت شد".faConvert();

        }
    }
    /// <summary>
    /// Same fetch and parsing again, writing to the tower table.
    /// </summary>
    IEnumerator Get_Tower_Scores()
    {
        ShowScoreMessage_Tower_TXT.text = "در حال دریافت".faConvert();

        WWW hs_get = new WWW(highscore_Tower_URL);
        yield return hs_get;

        if (hs_get.error != null || !hs_get.text.Contains("NumBreak") || !hs_get.text.Contains("NameBreak"))
        {
            ShowScoreMessage_Tower_TXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            //Begining to count_________
            int BreakNumIdex = hs_get.text.IndexOf("NumBreak");
            int AllCount = int.Parse(hs_get.text.Substring(0, BreakNumIdex));
            string NumColumnString = "";
            for (int i = 1; i <= AllCount; i++)
            {
                NumColumnString = NumColumnString + i + "\n";
            }
            Tower_NumColumn.text = NumColumnString;
            //End Count__________
            int BreakNameIdex = hs_get.text.IndexOf("NameBreak");
            Tower_NameColumn.text = hs_get.text.Substring(BreakNumIdex + 8, (BreakNameIdex - (BreakNumIdex + 8))).faConvert();
            Tower_ScoreColumn.text = hs_get.text.Substring(BreakNameIdex + 9, hs_get.text.Length - (BreakNameIdex + 9)).faConvert();
            ShowScoreMessage_Tower_TXT.text = "با موفقیت اطلاعات دریافت شد".faConvert();

        }
    }
    /// <summary>
    /// Rename request: sends the stored oldname and the new one, and the hash is built from newname
    /// and score only.
    /// </summary>
    IEnumerator UpdateUsername(string newname, string oldname, int score)
    {
        //Create a form containing the players scoreNumInMass
        WWWForm UserData = new WWWForm();
        string hash = Md5Sum(newname + score + secretKey);
        UserData.AddField("oldname", oldname);
        UserData.AddField("newname", newname);
        UserData.AddField("score", score);
        UserData.AddField("Rainingscore", RainingScore);
        UserData.AddField("Towerscore", TowerScore);
        UserData.AddField("hash", hash);

        WWW hs_post = new WWW(UpdateUserNameURL, UserData);
        yield return hs_post; // Wait until the download is done

        switch (hs_post.text)
        {
            case "UserExist ":
                SNMessageTXT.text = "نام تکراری است لطفا نام دیگری انتخاب کنید".faConvert();
                break;
            // On success the new name replaces the stored one in PlayerPrefs, in the field and on
            // the label; on a duplicate or an error the old name stays.
            case "UsernameUpdated ":
                SNMessageTXT.text = "نام با موفقیت ثبت شد ".faConvert();

                PlayerPrefs.SetString("UserName", newname);
                userName = newname;
                ShowedName.text = userName.faConvert();
                break;
            case "Error ":
            default:
                SNMessageTXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();
                break;
        }
    }
    /// <summary>
    /// Posts the gem total as the guess score plus both best records; success is signalled by the
    /// reply UsernameUpdated with a trailing space.
    /// </summary>
    IEnumerator UpdateUserscore(string name, int score)
    {
        ShowScoreMessageTXT.text = "در حال ارسال اطلاعات".faConvert();

        WWWForm UserData = new WWWForm();
        string hash = Md5Sum(name + score + secretKey);
        UserData.AddField("name", name);
        UserData.AddField("score", score);
        UserData.AddField("Rainingscore", RainingScore);
        UserData.AddField("Towerscore", TowerScore);
        UserData.AddField("hash", hash);

        WWW hs_post = new WWW(UpdateScore_Guess_URL, UserData);
        yield return hs_post; // Wait until the download is done

        switch (hs_post.text)
        {
            case "UsernameUpdated ":
                ShowScoreMessageTXT.text = "امتیاز با موفقیت ثبت شد ".faConvert();

                break;
            case "Error ":
            default:
                ShowScoreMessageTXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();

                break;
        }
    }
    /// <summary>
    /// Unlike UpdateUserscore, this form carries only name, score and hash, and it reports to the
    /// raining status line.
    /// </summary>
    IEnumerator UpdateUserscore_Raining(string name, int score)
    {
        ShowScoreMessage_Raining_TXT.text = "در حال ارسال اطلاعات".faConvert();
        WWWForm UserData = new WWWForm();
        string hash = Md5Sum(name + score + secretKey);
        UserData.AddField("name", name);
        UserData.AddField("score", score);
        UserData.AddField("hash", hash);

        WWW hs_post = new WWW(UpdateScore_Raining_URL, UserData);
        yield return hs_post; // Wait until the download is done

        switch (hs_post.text)
        {
            case "UsernameUpdated ":
                ShowScoreMessage_Raining_TXT.text = "امتیاز با موفقیت ثبت شد ".faConvert();

                break;
            case "Error ":
            default:
                ShowScoreMessage_Raining_TXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();

                break;
        }
    }
    /// <summary>
    /// Same as UpdateUserscore_Raining, for the tower endpoint and status line.
    /// </summary>
    IEnumerator UpdateUserscore_Tower(string name, int score)
    {
        ShowScoreMessage_Tower_TXT.text = "در حال ارسال اطلاعات".faConvert();
        WWWForm UserData = new WWWForm();
        string hash = Md5Sum(name + score + secretKey);
        UserData.AddField("name", name);
        UserData.AddField("score", score);
        UserData.AddField("hash", hash);

        WWW hs_post = new WWW(UpdateScore_Tower_URL, UserData);
        yield return hs_post; // Wait until the download is done

        switch (hs_post.text)
        {
            case "UsernameUpdated ":
                ShowScoreMessage_Tower_TXT.text = "امتیاز با موفقیت ثبت شد ".faConvert();

                break;
            case "Error ":
            default:
                ShowScoreMessage_Tower_TXT.text = "خطا در اتصال به سایت، لطفا مجددا تلاش کنید".faConvert();

                break;
        }
    }

    //ScoreController 
    public void GetScore_Guess_BTN()
    {
        // Button entry points: each only starts the matching fetch coroutine and leaves panel
        // visibility unchanged.
        StartCoroutine("Get_Guess_Scores");
    }
    public void GetScore_Raining_BTN()
    {
        StartCoroutine("Get_Raining_Scores");
    }
    public void GetScore_Tower_BTN()
    {
        StartCoroutine("Get_Tower_Scores");
    }


    /// <summary>
    /// Refuses to post until a name is registered; the score sent is the gem total from Start.
    /// </summary>
    public void SendScore()
    {
        if (userName != "")
        {
            StartCoroutine(UpdateUserscore(userName, AllGemeComputed));
        }
        else
        {
            ShowScoreMessageTXT.text = "ابتدا یک نام برای خود انتخاب کنید".faConvert();
        }
    }
    /// <summary>
    /// Sends TowerScore as loaded in Start.
    /// </summary>
    public void Send_Tower_Score()
    {

        if (userName != "")
        {
            ShowScoreMessage_Tower_TXT.text = "در حال ارسال اطلاعات".faConvert();

            StartCoroutine(UpdateUserscore_Tower(userName, TowerScore));
        }
        else
        {
            ShowScoreMessage_Tower_TXT.text = "ابتدا یک نام برای خود انتخاب کنید".faConvert();
        }
    }
    public void Send_Raining_Score()
    {

        if (userName != "")
        {
            ShowScoreMessage_Raining_TXT.text = "در حال ارسال اطلاعات".faConvert();

            StartCoroutine(UpdateUserscore_Raining(userName, RainingScore));
        }
        else
        {
            ShowScoreMessage_Raining_TXT.text = "ابتدا یک نام برای خود انتخاب کنید".faConvert();
        }
    }
    /// <summary>
    /// Empty input is rejected. Otherwise a first-time player is registered and an existing one is
    /// renamed, both with the gem total as score.
    /// </summary>
    public void RegisterName()
    {
        if (InputTXT.text != "")
        {
            if (userName == "")
            {
                SNMessageTXT.text = "در حال ارسال نام".faConvert();

                StartCoroutine(PostNewUser(InputTXT.text, AllGemeComputed));
            }
            else
            {
                SNMessageTXT.text = "در حال ارسال نام".faConvert();

                StartCoroutine(UpdateUsername(InputTXT.text, userName, AllGemeComputed));
            }
        }
        else
        {
            SNMessageTXT.text = "لطفا نام را وارد کنید".faConvert();
        }

    }

    /// <summary>
    /// Encodes the text as UTF-8, hashes it with MD5 and writes each of the 16 bytes as two
    /// lowercase hex digits, so byte 10 becomes 0a and the result has 32 characters.
    /// </summary>
    public string Md5Sum(string strToEncrypt)
    {
        UTF8Encoding ue = new System.Text.UTF8Encoding();
        byte[] bytes = ue.GetBytes(strToEncrypt);

        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] hashBytes = md5.ComputeHash(bytes);

        // Convert the hash bytes to a string (base 16)
        string hashString = "";

        for (int i = 0; i < hashBytes.Length; i++)
        {
            hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }
    /// <summary>
    /// Copies the input through faConvert into ShowInputTXT; it must run after every edit for the
    /// display to follow the typed text.
    /// </summary>
    public void UpdateInputName()
    {
        ShowInputTXT.text = InputTXT.text.faConvert();
    }



    /// <summary>
    /// Each Show method starts its table fetch (registration has none) and activates exactly one
    /// panel. It then moves the panel and its button to the end of their parents' child lists,
    /// which draws them above their siblings; the button goes second, so it lands above the panel
    /// if they share a parent.
    /// </summary>
    public void ShowGuessScorePanel()
    {
        StartCoroutine("Get_Guess_Scores");

        registerNamePanel.SetActive(false);
        TowerScorePanel.SetActive(false);
        RainingScorePanel.SetActive(false);

        ScoreTablePanel.SetActive(true);
        ScoreTablePanel.transform.SetAsLastSibling();
        ShowGuessScoreTableBTN.SetAsLastSibling();
    }
    public void ShowRainingScorePanel()
    {
        StartCoroutine("Get_Raining_Scores");
        TowerScorePanel.SetActive(false);
        RainingScorePanel.SetActive(true);

        registerNamePanel.SetActive(false);
        ScoreTablePanel.SetActive(false);

        RainingScorePanel.transform.SetAsLastSibling();
        ShowRainingScoreTableBTN.SetAsLastSibling();
    }
    public void ShowTowerScorePanel()
    {
        StartCoroutine("Get_Tower_Scores");

        TowerScorePanel.SetActive(true);
        RainingScorePanel.SetActive(false);

        registerNamePanel.SetActive(false);
        ScoreTablePanel.SetActive(false);

        TowerScorePanel.transform.SetAsLastSibling();
        ShowTowerScoreTableBTN.SetAsLastSibling();
    }
    public void ShowRegisterNamePanel()
    {
        TowerScorePanel.SetActive(false);
        RainingScorePanel.SetActive(false);

        registerNamePanel.SetActive(true);
        registerNamePanel.transform.SetAsLastSibling();
        ShowNamePanelBTN.SetAsLastSibling();

        ScoreTablePanel.SetActive(false);
    }
    /// <summary>
    /// Two-press exit: the first Escape shows ExitPanel for three seconds, and a second press
    /// before ExitShowMessage resets IsFirstBack starts the fade-out and scene change.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {           
            if (IsFirstBack)
            {
                ExitPanel.SetActive(true);
                ExitPanel.GetComponent<Image>().CrossFadeAlpha(1, 1, true);
                StartCoroutine("ExitShowMessage");
                IsFirstBack = false;
            }
            else
            {
                StartCoroutine("FadinSceneOutCoroutine");
            }
        }
    }
    /// <summary>
    /// Waits out the three-second window, then fades the panel's alpha, hides it and re-arms the
    /// first-press state.
    /// </summary>
    IEnumerator ExitShowMessage()
    {
        yield return new WaitForSeconds(3);
        ExitPanel.GetComponent<Image>().CrossFadeAlpha(0, 2, false);
        ExitPanel.SetActive(false);
        IsFirstBack = true;
    }

    /// <summary>
    /// Awake runs before Start, so the entry fade begins before the score data is loaded.
    /// </summary>
    private void Awake()
    {
        StartCoroutine("FadinSceneInCoroutine");
    }
    /// <summary>
    /// Grows FadeScreen by 0.5 on both axes per call. Starting from 1, the 23rd call reaches 12.5,
    /// which is above 12, so it asks Unity to stop the entry coroutine by name and hides the
    /// screen.
    /// </summary>
    void StartScene()
    {   
            WithDegree = WithDegree + 0.5f;
            HeightDegree = HeightDegree + 0.5f;
            FadeScreen.localScale = new Vector3(WithDegree, HeightDegree, 1f);
            if (WithDegree > 12)
            {
                StopCoroutine("FadinSceneInCoroutine");
                FadeScreen.gameObject.SetActive(false);
            }
        
    }
    /// <summary>
    /// Shrinks the shared scale by 0.5 per call. From 12.5 the 22nd call gives 1.5, below 1.7, so
    /// the black screen is shown, AnimationType is saved for the next scene and MainMenu loads.
    /// </summary>
    public void EndScene()
    {
            WithDegree = WithDegree - 0.5f;
            HeightDegree = HeightDegree - 0.5f;
            FadeScreen.localScale = new Vector3(WithDegree, HeightDegree, 1f);
            if (WithDegree < 1.7)
            {
            StopCoroutine("FadinSceneOutCoroutine");
            FadeScreen_black.gameObject.SetActive(true);
            PlayerPrefs.SetString("AnimationType", "ScreenFade");
            Application.LoadLevel("MainMenu");
            }
    }
    /// <summary>
    /// Up to fifty steps about 0.01 seconds apart, ending with the screen hidden.
    /// </summary>
    IEnumerator FadinSceneInCoroutine()
    {
        FadeScreen.gameObject.SetActive(true);

        for (int i = 0; i < 50; i++)
        {
            StartScene();
            yield return new WaitForSeconds(0.01f);
        }
        FadeScreen.gameObject.SetActive(false);
    }
    /// <summary>
    /// There is no hide step at the end; the scene change inside EndScene is what ends the
    /// fade-out.
    /// </summary>
    IEnumerator FadinSceneOutCoroutine()
    {
        FadeScreen.gameObject.SetActive(true);

        for (int i = 0; i < 50; i++)
        {
            EndScene();
            yield return new WaitForSeconds(0.01f);
        }
    }
}
