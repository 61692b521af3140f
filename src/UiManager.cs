/*
 * Runs the in-level interface: a zoom fade in on load, a zoom fade out before every scene change,
 * coin-priced hints, help and settings toggles, and sound switching. Hint purchases read the coin
 * total from PlayerPrefs, ask the LevelManager component on the LevelManager-tagged object to
 * apply word or letter hints, and save the reduced total. When coins run short, the SellmentPanel
 * under the UI-tagged object slides in instead. The Reloading and LoadScoreScene flags, set before
 * FadinSceneOutCoroutine starts, decide in EndScene which scene loads next.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{

    public GameObject PoemPanel, HelpChoice, AboutPanel, ExitPanel;
    Animator SettingPanelAnimator;
    /// <summary>
    /// FirstPoemHelp is true while the poem hint is still unpaid in this scene instance.
    /// IsFirstBack is true while the next Escape press should only show the exit prompt.
    /// </summary>
    bool HelpChoiceISActive, SettingPanelIsActive, FirstPoemHelp = true, IsFirstBack = true;
    public Text LevelNumberShow;
    /// <summary>
    /// Filled in Start from LevelManager.GetNode(). PoemHelp shows its second-to-last entry.
    /// </summary>
    public string[] LevelNode;
    public GameObject[] WordShowed;
    public Button PoemHelpBTN;
    Text helpDescription;
    public Text AllCoinShow;
    int allCoin;
    AudioSource audioSource;
    AudioClip Clip_UIPress, Clip_StartLevel, Clip_FadeIn, Clip_FadeOut;
    /// <summary>
    /// Sound flag kept as the string True or False, matching the SoundState PlayerPrefs key.
    /// </summary>
    string SoundState;
    public Sprite OffSoundSprite, OnSoundSprite;
    public Image SoundIMG;
    /// <summary>
    /// Gem icons, of which SetGems touches the first three, hiding them from the highest index
    /// down.
    /// </summary>
    public Image[] GemsIMG;
    /// <summary>
    /// Current FadeScreen scale shared by StartScene and EndScene. The fade-out starts from
    /// wherever the fade-in left it.
    /// </summary>
    float WithDegree = 1, HeightDegree = 1;
    public Transform FadeScreen,FadeScreen_black;
    /// <summary>
    /// Set just before a fade-out. EndScene checks Reloading first, then LoadScoreScene, to pick
    /// the next scene.
    /// </summary>
    bool Reloading, LoadScoreScene;

    /// <summary>
    /// Reads the saved sound setting before the fade-in starts, so the fade-in clip obeys it.
    /// </summary>
    void Awake()
    {
       
        SoundState = PlayerPrefs.GetString("SoundState", "True");
        if (SoundState == "False")
            SoundIMG.sprite = OffSoundSprite;
        Clip_FadeIn = Resources.Load("Sound/window_fadein") as AudioClip;
        Clip_FadeOut = Resources.Load("Sound/window_fadeout") as AudioClip;
        audioSource = transform.GetComponent<AudioSource>();
        StartCoroutine("FadinSceneInCoroutine");
    }

    void Start()
    {
        // The Puzzle scene skips this setup, so helpDescription, SettingPanelAnimator, LevelNode,
        // Clip_UIPress and the coin text are set only in other scenes.
        if (Application.loadedLevelName != "Puzzle")
        {
            GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().SoundOnOff(SoundState);
            allCoin = PlayerPrefs.GetInt("AllCoin", 300);
            AllCoinShow.text = allCoin.ToString();
            LevelNode = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().GetNode();
            helpDescription = PoemPanel.transform.FindChild("Description").GetComponent<Text>();
            SettingPanelAnimator = GameObject.Find("SettingPanel").GetComponent<Animator>();
            Clip_UIPress = Resources.Load("Sound/btn_clk") as AudioClip;
            Clip_StartLevel = Resources.Load("Sound/tutorial_2") as AudioClip;
            if (SoundState == "True")
            {
                audioSource.clip = Clip_StartLevel;
                audioSource.Play();
            }
            string SeasonType = PlayerPrefs.GetString("SeasonType", "Animals");
            // The poem hint stays usable only in the 1000notes season. SeasonType defaults to
            // Animals when unset.
            if (SeasonType != "1000notes")
                PoemHelpBTN.interactable = false;
        }
    }



    /// <summary>
    /// GemCount 2 hides the third icon, and 1 hides the second and third. Any other value,
    /// including 0 and 3, leaves the icons as they are.
    /// </summary>
    public void SetGems(int GemCount)
    {
        if (GemCount == 2)
        {
            GemsIMG[2].enabled = false;
        }
        else if (GemCount == 1)
        {
            GemsIMG[2].enabled = false;
            GemsIMG[1].enabled = false;
        }
    }
    public void SetLevelNumberShow(int LevelNumberID)
    {
        LevelNumberShow.text = LevelNumberID.ToString();
    }
    /// <summary>
    /// Charges 200 coins only on the first open in this scene instance; later opens show the paid
    /// hint free. FirstPoemHelp is an instance field, so a reload creates a new UiManager and the
    /// poem must be bought again.
    /// </summary>
    public void PoemHelp()
    {

        allCoin = PlayerPrefs.GetInt("AllCoin", 300);
        // A hint needs strictly more coins than its price, so exactly 200 coins is not enough;
        // below that the purchase panel opens, unless the poem is already paid for.
        if (allCoin > 200 || !FirstPoemHelp)
        {

            if (FirstPoemHelp)
            {
                FirstPoemHelp = false;
                allCoin -= 200;
                PlayerPrefs.SetInt("AllCoin", allCoin);
                AllCoinShow.text = allCoin.ToString();
            }
            // For example, with five LevelNode entries the text comes from LevelNode[3], passed
            // through Fa.faConvert before display.
            helpDescription.text = Fa.faConvert(LevelNode[LevelNode.Length - 2]);
            PoemPanel.SetActive(true);
            PoemPanel.transform.SetAsLastSibling();
        }
        else
        {

            // The panel is looked up by name under the UI-tagged object each time, then shown with
            // its GoIn animation.
            GameObject.FindGameObjectWithTag("UI").transform.FindChild("SellmentPanel").gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("UI").transform.FindChild("SellmentPanel").GetComponent<Animator>().SetBool("GoIn", true);
        }

        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }
    }
    public void DeactivePoemHelp()
    {

        PoemPanel.SetActive(false);
        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Needs more than 300 coins: 350 coins and a successful WordHelp leave 50. Coins are deducted
    /// only when LevelManager.WordHelp returns true, so a hint it does not apply costs nothing.
    /// </summary>
    public void WordHelp()
    {

        allCoin = PlayerPrefs.GetInt("AllCoin", 300);
        if (allCoin > 300)
        {
            bool Puchased = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().WordHelp();
            if (Puchased)
            {
                allCoin -= 300;
                PlayerPrefs.SetInt("AllCoin", allCoin);
                AllCoinShow.text = allCoin.ToString();

            }
        }
        else
        {
            GameObject.FindGameObjectWithTag("UI").transform.FindChild("SellmentPanel").gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("UI").transform.FindChild("SellmentPanel").GetComponent<Animator>().SetBool("GoIn", true);
        }
        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }

    }

    /// <summary>
    /// Same flow as WordHelp with a price of 100 that needs more than 100 coins, so exactly 100
    /// opens the purchase panel.
    /// </summary>
    public void LetterHelp()
    {

        allCoin = PlayerPrefs.GetInt("AllCoin", 300);
        if (allCoin > 100)
        {
            bool Puchased = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().LetterHelp();
            if (Puchased)
            {
                allCoin -= 100;
                PlayerPrefs.SetInt("AllCoin", allCoin);
                AllCoinShow.text = allCoin.ToString();

            }
        }
        else
        {
            GameObject.FindGameObjectWithTag("UI").transform.FindChild("SellmentPanel").gameObject.SetActive(true);
            GameObject.FindGameObjectWithTag("UI").transform.FindChild("SellmentPanel").GetComponent<Animator>().SetBool("GoIn", true);
        }
        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }
    }




    /// <summary>
    /// The first Escape press shows the exit prompt for three seconds, and a second press within
    /// that time leaves. In the Puzzle scene, coins are saved through PuzzleManager on the
    /// LevelManager-tagged object before the fade-out begins.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsFirstBack)
            {
                ExitPanel.SetActive(true);
                ExitPanel.GetComponent<Image>().CrossFadeAlpha(1, 1, true); ;
                StartCoroutine("ExitShowMessage");
                IsFirstBack = false;

            }
            else
            {
                if (Application.loadedLevelName == "Puzzle")
                {
                    GameObject.FindGameObjectWithTag("LevelManager").GetComponent<PuzzleManager>().SaveAllCoin();
                }
                StartCoroutine("FadinSceneOutCoroutine");
            }
        }
    }
    /// <summary>
    /// Re-arms the single-press prompt after three seconds.
    /// </summary>
    IEnumerator ExitShowMessage()
    {
        yield return new WaitForSeconds(3);
        ExitPanel.GetComponent<Image>().CrossFadeAlpha(0, 2, false);
        ExitPanel.SetActive(false);
        IsFirstBack = true;
    }

    /// <summary>
    /// Starting from scale 1, the 23rd call reaches 12.5 and passes 12, ending the fade-in with
    /// FadeScreen hidden.
    /// </summary>
    void StartScene()
    {
        WithDegree += .5f;
        HeightDegree += .5f;
        FadeScreen.localScale = new Vector3(WithDegree, HeightDegree, 1f);

        if (WithDegree > 12)
        {
            StopCoroutine("FadinSceneInCoroutine");
            FadeScreen.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Each call shrinks the scale by 0.5 from where it stands. After a full fade-in at 12.5, the
    /// 22nd call gives 1.5 and triggers the scene change.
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
            // Makes SeasonSelection use the screen fade the next time it opens.
            PlayerPrefs.SetString("AnimationType", "ScreenFade");
            // Destination order is a reload of the current scene, then the score scene, then by
            // current scene name: MultiPlayer goes to MainMenu, Puzzle to FirstPuzzleLoader, and
            // any other to SingleUserSelection.
            if (Reloading)
            {
                Reloading = false;
                Application.LoadLevel(Application.loadedLevel);
            }
            else if (LoadScoreScene)
            {
                Application.LoadLevel("score");
            }
            else if (Application.loadedLevelName == "MultiPlayer")
            {
                Application.LoadLevel("MainMenu");
            }
            else if (Application.loadedLevelName == "Puzzle")
            {
                Application.LoadLevel("FirstPuzzleLoader");
            }
            else
                Application.LoadLevel("SingleUserSelection");

        }

    }

    /// <summary>
    /// Plays the fade-in clip once, then steps StartScene every 0.01 s. StartScene stops the loop
    /// before its 50 steps end.
    /// </summary>
    IEnumerator FadinSceneInCoroutine()
    {
        if (SoundState == "True")
        {
            audioSource.clip = Clip_FadeIn;
            audioSource.Play();
        }
        FadeScreen.gameObject.SetActive(true);
        for (int i = 0; i < 50; i++)
        {
            StartScene();
            yield return new WaitForSeconds(.01f);

        }
        FadeScreen.gameObject.SetActive(false);
    }

    /// <summary>
    /// The scale is not reset here, so the number of EndScene steps depends on the scale the
    /// fade-in left.
    /// </summary>
    IEnumerator FadinSceneOutCoroutine()
    {
        if (SoundState == "True")
        {
            audioSource.clip = Clip_FadeOut;
            audioSource.Play();
        }
        FadeScreen.gameObject.SetActive(true);
        for (int i = 0; i < 50; i++)
        {
            EndScene();
            yield return new WaitForSeconds(.01f);

        }

    }

    /// <summary>
    /// Loads the next scene by build index, with no fade.
    /// </summary>
    public void NextLevel()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    /// <summary>
    /// Sets Reloading so EndScene reloads the current scene. EndScene clears the flag before
    /// loading.
    /// </summary>
    public void Reload()
    {
        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }

        Reloading = true;
        StartCoroutine("FadinSceneOutCoroutine");
    }

    /// <summary>
    /// Toggles the help choice panel and brings it to the front when opening. HelpChoiceISActive
    /// records which state was last set here.
    /// </summary>
    public void ActiveHelp()
    {
        if (!HelpChoiceISActive)
        {
            HelpChoice.SetActive(true);
            HelpChoiceISActive = true;
            HelpChoice.transform.SetAsLastSibling();
        }
        else
        {
            HelpChoice.SetActive(false);
            HelpChoiceISActive = false;
        }
        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }
    }

    public void DeactiveHelp()
    {
        HelpChoice.SetActive(false);
        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Enables the Animator before toggling GoIn, so the panel animates from the first press.
    /// </summary>
    public void SettingPanelIn()
    {
        SettingPanelAnimator.enabled = true;
        if (!SettingPanelIsActive)
        {
            SettingPanelAnimator.SetBool("GoIn", true);
            SettingPanelIsActive = true;
        }
        else
        {
            SettingPanelAnimator.SetBool("GoIn", false);
            SettingPanelIsActive = false;
        }
        if (SoundState == "True")
        {
            audioSource.clip = Clip_UIPress;
            audioSource.Play();
        }
    }

    /// <summary>
    /// Flips the stored sound flag, saves it, tells LevelManager and swaps the icon. A flag holding
    /// any value other than True or False is left unchanged.
    /// </summary>
    public void SoundOnOff()
    {

        if (SoundState == "False")
        {
            SoundState = "True";
            PlayerPrefs.SetString("SoundState", "True");
            GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().SoundOnOff(SoundState);
            SoundIMG.sprite = OnSoundSprite;

        }
        else if (SoundState == "True")
        {
            SoundState = "False";
            PlayerPrefs.SetString("SoundState", "False");
            GameObject.FindGameObjectWithTag("LevelManager").GetComponent<LevelManager>().SoundOnOff(SoundState);
            SoundIMG.sprite = OffSoundSprite;
        }


    }

    public void AboutOn()
    {
        AboutPanel.SetActive(true);
    }

    public void AboutOff()
    {
        AboutPanel.SetActive(false);
    }

    /// <summary>
    /// Routes the next fade-out to the score scene.
    /// </summary>
    public void SetRecordSceneLoad()
    {
        LoadScoreScene = true;
        StartCoroutine("FadinSceneOutCoroutine");
    }

    /// <summary>
    /// Fades out with no flag set, so EndScene picks the destination from the current scene name.
    /// </summary>
    public void ExitScene()
    {
        StartCoroutine("FadinSceneOutCoroutine");
    }

}
