/*
 * Drives the season-choice menu. On load it plays either a zoom fade or a staggered button
 * entrance, chosen by the saved AnimationType, then reads saved level and gem progress to fill the
 * counters and unlock season buttons. Each season loader saves SeasonType, sets in index which
 * button leaves last, and starts UnLoadButtonByAnimations, which hides the buttons and loads the
 * scene named in LevelCandidateName. A second Escape press within three seconds takes the same
 * exit path to the user-selection scene. StartScene and EndScene share WithDegree and HeightDegree
 * with the fade coroutines that call them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SeasonSelection : MonoBehaviour {

    public GameObject ExitPanel;
    /// <summary>
    /// Filled by SetNumbers with total finished levels, total gems and coins, but only on runs
    /// after the first.
    /// </summary>
    public Text AllLevelIDTXT,AllGemeTXT,AllCoinTXT;
    /// <summary>
    /// IsFirstBack is 0 until the first Escape press, then 1 until ExitShowMessage resets it after
    /// 3 seconds; a second press inside that window leaves the scene and sets it to 2, so more presses
    /// in that window start no second leave.
    /// </summary>
    int AnimalLevelID, FoodLevelID,ObjectLevelID, CityLevelID,AllInOneLevelID,NotesLevelID,AllLevelID, IsFirstBack = 0;
    /// <summary>
    /// Per-level gem counts, one slot per level. The first-run sizes 100, 120, 240, 125 and 750
    /// match the unlock thresholds in SetNumbers.
    /// </summary>
    int[] AnimalAllGem, FoodAllGem, ObjectAllGem, CityAllGem,AllInOneAllGem, NotesAllGem;

    /// <summary>
    /// Sums of the matching gem arrays. They accumulate from zero in SetNumbers and are never
    /// reset, so SetNumbers relies on running once per instance.
    /// </summary>
    int AnimalComputedGem, FoodComputedGem, ObjectComputedGem, CityComputedGem, AllInOneComputedGem, NotesComputedGem;
    string SeasonType, SeasonCandidate, LevelCandidateName = "", IsFirstAllGem = "False", SoundState = "True", IsFirstcheck = "True", IsNewUser = "True";
    AudioClip Clip_Customer, Clip_FadeIn, Clip_FadeOut, Clip_ButtonOut, Clip_ButtonIn;
    AudioSource audioSource;
    public Animator BuyDilogAnimator;
    public Button FoodBTN, AnimalBTN, CityBTN, ObjectBTN,AllInOneBTN;
    public GameObject OnlockPanelOBJ;
    public Text TitleMessage, AllCoinMessage;
    /// <summary>
    /// Current x and y scale of FadeScreen. StartScene raises them and EndScene lowers them in
    /// steps of 0.5.
    /// </summary>
    float WithDegree = 1f, HeightDegree = 1f;
    public Transform FadeScreen,FadeScreen_black;
    /// <summary>
    /// Position in Buttons_Animator of the button that UnLoadButtonByAnimations hides last. Each
    /// season loader sets it before starting that coroutine.
    /// </summary>
    int index = 0;
    /// <summary>
    /// Season buttons in order. LoadButtonAnimations activates them in this order and
    /// UnLoadButtonByAnimations hides them in this order.
    /// </summary>
    public GameObject[] Buttons_Animator;

    void Awake()
    {
        Clip_Customer = Resources.Load("Sound/Customer_Out") as AudioClip;
        Clip_FadeIn = Resources.Load("Sound/window_fadein") as AudioClip;
        Clip_FadeOut = Resources.Load("Sound/window_fadeout") as AudioClip;
        Clip_ButtonOut = Resources.Load("Sound/ButtonOut") as AudioClip;
        Clip_ButtonIn = Resources.Load("Sound/ButtonIn") as AudioClip;
        audioSource = transform.GetComponent<AudioSource>();
        // Defaults to ScreenFade when the key was never written. UnLoadButtonByAnimations writes
        // ButtonsFade before leaving, and UiManager writes ScreenFade before its scene changes.
        string AnimationType = PlayerPrefs.GetString("AnimationType", "ScreenFade");

        if(AnimationType== "ScreenFade")
             StartCoroutine("FadinSceneInCoroutine");
        else
         StartCoroutine("LoadButtonAnimations");
     }
     // Use this for initialization
    void Start()
    {
        SetNumbers();
    }

    /// <summary>
    /// Totals finished levels across five seasons from PlayerPrefs, loads or creates the per-level
    /// gem arrays, fills the three counters and unlocks season buttons by the level total.
    /// </summary>
    void SetNumbers()
    {
        AnimalLevelID = PlayerPrefs.GetInt("Animals_Final_LevelNumber",0);
        CityLevelID = PlayerPrefs.GetInt("Cities_Final_LevelNumber",0);
        ObjectLevelID = PlayerPrefs.GetInt("Objects_Final_LevelNumber",0);
        FoodLevelID = PlayerPrefs.GetInt("Foods_Final_LevelNumber",0);
        AllInOneLevelID = PlayerPrefs.GetInt("AllInOne_Final_LevelNumber", 0);


        AllLevelID = AnimalLevelID + CityLevelID + ObjectLevelID + FoodLevelID+ AllInOneLevelID;

        IsFirstAllGem = PlayerPrefs.GetString("IsFirstAllGem", "True");

        // On the very first run the gem arrays start all-zero and only the flag is saved. The
        // counter texts are written only in the else branch, so they keep their scene values on
        // that run.
        if (IsFirstAllGem == "True")
        {
            AnimalAllGem = new int[100];
            FoodAllGem = new int[120];
            ObjectAllGem = new int[240];
            CityAllGem = new int[125];
            AllInOneAllGem = new int[750];
            PlayerPrefs.SetString("IsFirstAllGem", "False");
        }
        else
        {
            // Later runs read the saved arrays, passing the same sizes used on the first run.
            AnimalAllGem = PlayerPrefsX.GetIntArray("AnimalAllGem", 0, 100);
            CityAllGem = PlayerPrefsX.GetIntArray("CityAllGem", 0, 125);
            ObjectAllGem = PlayerPrefsX.GetIntArray("ObjectAllGem", 0, 240);
            FoodAllGem = PlayerPrefsX.GetIntArray("FoodAllGem", 0, 120);
            AllInOneAllGem = PlayerPrefsX.GetIntArray("AllInOneAllGem", 0, 750);

            // Each loop adds every slot, so a season's total is the sum of the gems stored for
            // each of its levels.
            for (int i = 0; i < AnimalAllGem.Length; i++)
            {
                AnimalComputedGem += AnimalAllGem[i];
            }

            for (int i = 0; i < CityAllGem.Length; i++)
            {
                CityComputedGem += CityAllGem[i];
            }
            for (int i = 0; i < ObjectAllGem.Length; i++)
            {
                ObjectComputedGem += ObjectAllGem[i];
            }
            for (int i = 0; i < FoodAllGem.Length; i++)
            {
                FoodComputedGem += FoodAllGem[i];
            }
            for (int i = 0; i < AllInOneAllGem.Length; i++)
            {
                AllInOneComputedGem += AllInOneAllGem[i];
            }

            AllLevelIDTXT.text = AllLevelID.ToString();
            AllGemeTXT.text = (AnimalComputedGem + FoodComputedGem + ObjectComputedGem + CityComputedGem + AllInOneComputedGem).ToString();
            // Coins default to 300 when never saved, the same default UiManager uses.
            int AllCoin = PlayerPrefs.GetInt("AllCoin", 300);
            AllCoinTXT.text = AllCoin.ToString();

        }

        // Each threshold is a running total of earlier season sizes: 100, 100+120=220, 220+240=460
        // and 460+125=585. For example, 100 Animals levels plus 1 Foods level gives 101, which
        // unlocks Foods but not Objects. Buttons are only enabled here, never disabled.
        if (AllLevelID > 100)
        {
            FoodBTN.interactable = true;
        }
        if (AllLevelID > 220)
        {
            ObjectBTN.interactable = true;
        }
        if (AllLevelID > 460)
        {
            CityBTN.interactable = true;
        }
        if (AllLevelID > 585)
        {
           AllInOneBTN.interactable = true;
        }


    }

    /// <summary>
    /// Every season loader follows one pattern: play the customer clip, pick the button that leaves
    /// last, save SeasonType, then start the exit animation. LevelCandidateName is assigned after
    /// StartCoroutine, which still works because the coroutine always yields before reading it.
    /// </summary>
    public void LoadLiteratureSeason()
    {
        if (SoundState == "True")
        {
            audioSource.clip = Clip_Customer;
            audioSource.Play();
        }
        index = 0;
        // UiManager enables the poem hint button only for this SeasonType value.
        PlayerPrefs.SetString("SeasonType", "1000notes");
        StartCoroutine("UnLoadButtonByAnimations");
        LevelCandidateName = "levelselection";
        SeasonCandidate = "ISOpenNotes";

    }

    public void LoadallInOneSeason()
    {
        if (SoundState == "True")
        {
            audioSource.clip = Clip_Customer;
            audioSource.Play();
        }
        // Keeps the second entry of Buttons_Animator up longest.
        index = 1;
        PlayerPrefs.SetString("SeasonType", "AllInOne");
        StartCoroutine("UnLoadButtonByAnimations");
        LevelCandidateName = "levelselection";
        

    }
    public void LoadObjectsSeason()
    {
        if (SoundState == "True")
        {
            audioSource.clip = Clip_Customer;
            audioSource.Play();
        }
        // Shares index 0 with LoadLiteratureSeason, so both keep the first button up longest.
        index = 0;
        PlayerPrefs.SetString("SeasonType", "Objects");
        StartCoroutine("UnLoadButtonByAnimations");
        LevelCandidateName = "levelselection";
    }

    public void LoadFoodsSeason()
    {

        if (SoundState == "True")
        {
            audioSource.clip = Clip_Customer;
            audioSource.Play();
        }
        // The Foods loader keeps the fourth button up longest.
        index = 3;
        PlayerPrefs.SetString("SeasonType", "Foods");
        StartCoroutine("UnLoadButtonByAnimations");
        LevelCandidateName = "levelselection";
    }

    public void LoadAnimalsSeason()
    {

        if (SoundState == "True")
        {
            audioSource.clip = Clip_Customer;
            audioSource.Play();
        }
        // The Animals loader keeps the third button up longest.
        index = 2;
        PlayerPrefs.SetString("SeasonType", "Animals");
        StartCoroutine("UnLoadButtonByAnimations");
        LevelCandidateName = "levelselection";
    }

    public void LoadCitiesSeason()
    {

        if (SoundState == "True")
        {
            audioSource.clip = Clip_Customer;
            audioSource.Play();
        }
        // The Cities loader keeps the fifth button up longest.
        index = 4;
        PlayerPrefs.SetString("SeasonType", "Cities");
        StartCoroutine("UnLoadButtonByAnimations");
        LevelCandidateName = "levelselection";
    }

    // Update is called once per frame
    void Update()
    {

        // The second press hides the prompt and reuses the season exit animation with the
        // user-selection scene as target. index keeps whatever the last season loader set, or 0 if
        // none ran.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsFirstBack == 0)
            {
                ExitPanel.SetActive(true);
                ExitPanel.GetComponent<Image>().CrossFadeAlpha(1, 1, true); ;
                StartCoroutine("ExitShowMessage");
                IsFirstBack = 1;

            }
            else if (IsFirstBack == 1)
            {
                IsFirstBack = 2;
                ExitPanel.SetActive(false);
                LevelCandidateName = "SingleUserSelection";
                StartCoroutine("UnLoadButtonByAnimations");
            }

        }

    }
    /// <summary>
    /// Started on the first Escape press. After three seconds it hides the prompt and re-arms
    /// Escape.
    /// </summary>
    IEnumerator ExitShowMessage()
    {
        yield return new WaitForSeconds(3);
        ExitPanel.GetComponent<Image>().CrossFadeAlpha(0, 2, false);
        ExitPanel.SetActive(false);
        IsFirstBack = 0;
    }

    /// <summary>
    /// One step of the opening zoom. From 1, the scale grows by 0.5 per call, so the 29th call
    /// reaches 15.5 and passes 15. That stops FadinSceneInCoroutine, hides FadeScreen and starts
    /// the button entrance, so the loop's remaining iterations never run.
    /// </summary>
    void StartScene()
    {
        WithDegree += .5f;
        HeightDegree += .5f;
        FadeScreen.localScale = new Vector3(WithDegree, HeightDegree, 1f);

        if (WithDegree > 15)
        {
            StopCoroutine("FadinSceneInCoroutine");
            FadeScreen.gameObject.SetActive(false);
            StartCoroutine("LoadButtonAnimations");
        }

    }
    /// <summary>
    /// One step of the closing zoom. Starting from 15, the 27th call gives 1.5, which is below 1.7,
    /// so it shows the black cover and loads the Puzzle scene.
    /// </summary>
    public void EndScene()
    {
        WithDegree -= .5f;
        HeightDegree -= .5f;
        FadeScreen.localScale = new Vector3(WithDegree, HeightDegree, 1f);

        if (WithDegree < 1.7)
        {
            StopCoroutine("FadinSceneOutCoroutine");
            FadeScreen_black.gameObject.SetActive(true);
            Application.LoadLevel("Puzzle");
        }

    }

    

    /// <summary>
    /// Calls StartScene every 0.01 s for up to 50 steps. StartScene stops this coroutine at step
    /// 29, so the line after the loop is normally not reached.
    /// </summary>
    IEnumerator FadinSceneInCoroutine()
    {

        FadeScreen.gameObject.SetActive(true);
        for (int i = 0; i < 50; i++)
        {
            StartScene();
            yield return new WaitForSeconds(.01f);

        }
        FadeScreen.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets the scale to 15 before stepping down, so EndScene reaches its 1.7 limit after 27
    /// steps whatever zoom state came before.
    /// </summary>
    IEnumerator FadinSceneOutCoroutine()
    {
        FadeScreen.gameObject.SetActive(true);
        WithDegree = 15;
        HeightDegree = 15;
        for (int i = 0; i < 50; i++)
        {
            EndScene();
            yield return new WaitForSeconds(.01f);

        }

    }

    /// <summary>
    /// Activates each button in turn, 0.2 s apart, playing the button-in clip for each one. The
    /// n-th button appears 0.2 × (n−1) s after the first.
    /// </summary>
    IEnumerator LoadButtonAnimations()
    {
        for (int i = 0; i < Buttons_Animator.Length; i++)
        {
            if (SoundState == "True")
            {
                audioSource.clip = Clip_ButtonIn;
                audioSource.Play();
            }
            Buttons_Animator[i].SetActive(true);
            yield return new WaitForSeconds(.2f);

        }


    }

    /// <summary>
    /// Slides out every button except index, waiting 0.2 s after each before deactivating it, then
    /// does the same for the selected button and loads LevelCandidateName. With n buttons the scene
    /// changes after n × 0.2 s, for example 1.2 s for six.
    /// </summary>
    IEnumerator UnLoadButtonByAnimations()
    {
        for (int i = 0; i < Buttons_Animator.Length; i++)
        {
            if (i != index)
            {
                if (SoundState == "True")
                {
                    audioSource.clip = Clip_ButtonOut;
                    audioSource.Play();
                }
                // Clearing In lets the Animator leave its shown state during the 0.2 s wait before
                // the object is turned off.
                Buttons_Animator[i].GetComponent<Animator>().SetBool("In", false);
                yield return new WaitForSeconds(.2f);
                Buttons_Animator[i].SetActive(false);
            }
        }

        Buttons_Animator[index].GetComponent<Animator>().SetBool("In", false);
        // Saved before leaving so that Awake picks the button entrance instead of the screen fade
        // the next time this menu loads.
        PlayerPrefs.SetString("AnimationType", "ButtonsFade");
        yield return new WaitForSeconds(.2f);
        Buttons_Animator[index].gameObject.SetActive(false);
        Application.LoadLevel(LevelCandidateName);

    }

    /// <summary>
    /// Opens the game's store page on Android. It builds an Intent with ACTION_EDIT and a parsed
    /// web address as its data, then starts it from Unity's current activity.
    /// </summary>
    public void GiveStarToGame()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_EDIT"));
        intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "https://cafebazaar.ir/app/com.example.wordgame/?l=fa"));

        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
