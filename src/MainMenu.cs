/*
 * Drives the main menu's navigation: each button handler plays a sound and leaves the scene either
 * by animating the other menu buttons out or by shrinking a fade overlay. The intro on arrival is
 * passed between scenes in the PlayerPrefs key AnimationType. A button exit stores ButtonsFade, a
 * fade exit stores ScreenFade, and Awake reads the value back. Escape first shows an exit panel; a
 * second press goes back or quits, depending on the loaded scene. Puzzle levels may load
 * asynchronously behind a progress bar, and the notes entries store a SeasonType that
 * LoaderManager reads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	string LevelNameCandidate;
	public GameObject ExitPanel;
	AudioClip Clip_UIPress, Clip_StartLevel, Clip_FadeIn,Clip_FadeOut, Clip_ButtonOut, Clip_Customer;
	AudioSource audioSource;
	public Transform FadeScreen;
	public Transform FadeScreen_black;
	public GameObject LoadSceneOBJ;
	public Slider progressBar;
	bool PuzzleLoading;
	bool IsFirstBack = true;
	float WithDegree=1.0f;
	float HeightDegree=1.0f;
	string SoundState="True";
	/// <summary>
	/// These buttons animate in on arrival and out on departure; the index passed to
	/// LoadLevelAfterAnimation picks the one that is kept until last.
	/// </summary>
	public  Animator[] ButtonsAnimator=new Animator[6];
	void Awake(){
		Clip_Customer=(Resources.Load("Sound/Customer_Out")) as AudioClip;
		Clip_UIPress=(Resources.Load("Sound/btn_clk")) as AudioClip;
		Clip_StartLevel=(Resources.Load("Sound/tutorial_2")) as AudioClip;
		Clip_FadeIn=(Resources.Load("Sound/window_fadein")) as AudioClip;
		Clip_FadeOut=(Resources.Load("Sound/window_fadeout")) as AudioClip;
		Clip_ButtonOut=(Resources.Load("Sound/ButtonOut")) as AudioClip;

		// Defaults to ScreenFade, so a first launch with nothing stored plays the overlay fade-in.
		string AnimationTypeSTR=PlayerPrefs.GetString("AnimationType","ScreenFade");
		audioSource=GetComponent<AudioSource>();
		if (AnimationTypeSTR=="ScreenFade")
		{
			StartCoroutine("FadinSceneInCoroutine");
		}
		else
		{
			// Any other stored value is rewritten as ButtonsFade before the buttons animate in.
			PlayerPrefs.SetString("AnimationType","ButtonsFade");
			StartCoroutine("LoadButtonAnimations");
		}
	}
	
	public void GoToLoadLevel(){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		StartCoroutine (LoadLevelAfterAnimation("SeasonSelection",1));
	}

	public void AboutPnlIn(){
		if(SoundState=="True"){
			audioSource.clip=Clip_UIPress;
			audioSource.Play ();
		}
		StartCoroutine (LoadLevelAfterAnimation("About",4));
		
	}

	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (IsFirstBack)
			{
				ExitPanel.SetActive(true);
				ExitPanel.GetComponent<Image>().CrossFadeAlpha(1.0f,1.0f,true);
				StartCoroutine("ExitShowMessage");
				IsFirstBack=false;
			}
			else if(Application.loadedLevelName=="SingleUserSelection" ||Application.loadedLevelName=="About"){
				if(SoundState=="True"){
					audioSource.clip=Clip_Customer;
					audioSource.Play ();
				}
				LevelNameCandidate="MainMenu";
				StartCoroutine (LoadLevelAfterAnimation("MainMenu",1));
				ExitPanel.SetActive(false);
			}
			else if(Application.loadedLevelName=="PreNotes")
			{
				if(SoundState=="True"){
					audioSource.clip=Clip_Customer;
					audioSource.Play ();
				}
				LevelNameCandidate="SingleUserSelection";
				StartCoroutine (LoadLevelAfterAnimation("SingleUserSelection",0));
				ExitPanel.SetActive(false);
			}
			else
			{
				Application.Quit();
			}
		}
		
	}
	
	IEnumerator ExitShowMessage(){
		yield return new WaitForSeconds(3.0f);
		ExitPanel.GetComponent<Image>().CrossFadeAlpha(0f, 2f,false);
		ExitPanel.SetActive(false);
		IsFirstBack=true;
		
	}
	
	void StartScene() {
		WithDegree+=0.5f;
		HeightDegree+=0.5f;
		FadeScreen.localScale=new Vector3(WithDegree,HeightDegree,1f);
		// The threshold is 12: starting from 1 at 0.5 per call, it is passed on the 23rd call
		// (12.5). The fade-in then stops and the buttons animate in.
		if (WithDegree>12f)
		{
			StopCoroutine("FadinSceneInCoroutine");
			FadeScreen.gameObject.SetActive(false);
			StartCoroutine("LoadButtonAnimations");

		}
	}
	
	public void EndScene() {
		WithDegree-=0.5f;
		HeightDegree-=0.5f;
		FadeScreen.localScale=new Vector3(WithDegree,HeightDegree,1f);
		// Dropping below 1.7 takes 27 calls from 15. The key is set to ScreenFade so that the next
		// scene opens with the overlay fade.
		if (WithDegree <1.7)
		{
			StopCoroutine("FadinSceneOutCoroutine");
			FadeScreen_black.gameObject.SetActive(true);
			PlayerPrefs.SetString("AnimationType","ScreenFade");
			Application.LoadLevel(LevelNameCandidate);
		}
	}
	
	IEnumerator FadinSceneInCoroutine() {
		if (SoundState=="True") {
			audioSource.clip=Clip_FadeIn;
			audioSource.Play();
		}
		FadeScreen.gameObject.SetActive(true);
		for (int i = 0; i < 50; i++) {
			StartScene();
			yield return new WaitForSeconds(0.01f);
		}
		FadeScreen.gameObject.SetActive(false);
	}
	
	IEnumerator FadinSceneOutCoroutine() {
		if (SoundState=="True") {
			audioSource.clip=Clip_FadeOut;
			audioSource.Play();
		}
		WithDegree=15f;
		HeightDegree=15f;
		FadeScreen.gameObject.SetActive(true);
		for (int i = 0; i < 50; i++) {
			EndScene();
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	public void LoadSetRecordScene(){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		// This exit and LoadMultiPlayerScene use the overlay fade, and EndScene loads
		// LevelNameCandidate once the overlay has shrunk.
		LevelNameCandidate="score";
		StartCoroutine("FadinSceneOutCoroutine");
		
	}
	
	public void LoadMultiPlayerScene(){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		LevelNameCandidate="MultiPlayer";
		StartCoroutine("FadinSceneOutCoroutine");
	}
	
	public void PostcommandBTN(){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		StartCoroutine (LoadLevelAfterAnimation("Support",4));
	}
	
	public void LoadTower(int index){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		// Sets a flag that makes LoadLevelAfterAnimation ignore its level name and load
		// FirstPuzzleLoader; index picks the button that is kept.
		PuzzleLoading=true;
		StartCoroutine (LoadLevelAfterAnimation("FirstPuzzleLoader",index));
	}

	public void LoadSingleUserSelection(){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		StartCoroutine (LoadLevelAfterAnimation("SingleUserSelection",1));
	}
	
	/// <summary>
	/// Every button except index is animated out, 0.2 s each, and then the chosen one is hidden.
	/// The index must be within ButtonsAnimator, or enabling the chosen one throws.
	/// </summary>
	IEnumerator LoadLevelAfterAnimation(string levelname,int index){
		for (int i=0; i<ButtonsAnimator.Length; i++) {
			if(i!=index){
				if(SoundState=="True"){
					audioSource.clip=Clip_ButtonOut;
					audioSource.Play ();
				}
				ButtonsAnimator[i].SetBool("In",false);
				yield return new WaitForSeconds(0.2f);
				ButtonsAnimator[i].gameObject.SetActive(false);
			}

		}
			ButtonsAnimator[index].enabled=true;
			ButtonsAnimator[index].gameObject.SetActive(false);
			yield return new WaitForSeconds(0.2f);
			PlayerPrefs.SetString("AnimationType","ButtonsFade");
		// When no PuzzleWordList object exists yet, the load runs asynchronously behind the
		// progress bar; otherwise the scene switches at once.
		if(PuzzleLoading){
			if (GameObject.Find("PuzzleWordList")==null)
			{
				StartCoroutine("LoadNewScene");
			}
			else
			{
				Application.LoadLevel("FirstPuzzleLoader");
			}
		}
		else
			Application.LoadLevel(levelname);
	}
	
	/// <summary>
	/// Activates each button in array order, one every 0.1 s, each with a sound.
	/// </summary>
	IEnumerator LoadButtonAnimations(){
		for (int i=0; i<ButtonsAnimator.Length; i++) {
			if(SoundState=="True"){
				audioSource.clip=Clip_ButtonOut;
				audioSource.Play ();
			}
			ButtonsAnimator [i].gameObject.SetActive (true);
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	IEnumerator LoadNewScene() {
		LoadSceneOBJ.SetActive(true);
		// Activation is held back, and while it is held Unity reports progress up to 0.9, so the
		// loop below ends once progress reaches that value.
		AsyncOperation async = Application.LoadLevelAsync("FirstPuzzleLoader");
		
		// While the asynchronous operation to load the new scene is not yet complete, continue waiting until it's done.
		async.allowSceneActivation=false;
		while(async.progress<0.89f){
			// Loading fills only a quarter of the bar, at most about 0.225. Three timed steps then
			// add 0.3 over 0.9 s before the bar jumps to 1 and the scene is activated.
			progressBar.value=async.progress/4f;
			yield return new WaitForSeconds(0.1f);
		}
		for (int i = 0; i < 3; i++) {
			progressBar.value+=0.1f;
			yield return new WaitForSeconds(0.3f);
		}
		progressBar.value=1f;

		async.allowSceneActivation=true;
		
		
	}

	public void LoadNotes(){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		// LoaderManager.Start reads this key to choose the 1000notes numbering.
		PlayerPrefs.SetString("SeasonType","1000notes");
		StartCoroutine (LoadLevelAfterAnimation("levelselection",0));
	}

	public void LoadPreNotes(){
		if(SoundState=="True"){
			audioSource.clip=Clip_Customer;
			audioSource.Play ();
		}
		PlayerPrefs.SetString("SeasonType","1000notes");
		StartCoroutine (LoadLevelAfterAnimation("PreNotes",2));
	}

	/// <summary>
	/// Sends the same Android store intent as LoaderManager does, and likewise only has an effect
	/// in an Android player.
	/// </summary>
	public void GiveStarToGame(){
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_EDIT"));
		intentObject.Call<AndroidJavaObject>("setData", uriClass.CallStatic<AndroidJavaObject>("parse", "https://cafebazaar.ir/app/com.SolneRel.Dikte/?l=fa"));
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
	}


}
