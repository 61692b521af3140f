/*
 * Runs a level picker that shows a level number as four digit sprites, lets the player step it
 * within their saved progress, and starts the chosen level. Start turns the saved season type and
 * per-season progress from PlayerPrefs into one global counter, and SetNumBTNs counts the digits
 * up before enabling the buttons. IncCounter and DecCounter move the counter. LoadLevel plays a
 * rotation sequence in RotateCycles, which maps the counter back to a season and level id, writes
 * them to PlayerPrefs and starts the fade-out. EndScene, driven by FadinSceneOutCoroutine, shrinks
 * the overlay and loads the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoaderManager : MonoBehaviour {
	int CounterNumber;
	public Text NumberTXT;
	AudioSource audioSource;
	AudioClip Clip_BTNs;
	AudioClip Clip_NotAllowed;
	AudioClip Clip_Rotate_1;
	AudioClip Clip_Rotate_2;
	AudioClip Clip_OpenBox;
	AudioClip Clip_FadeIn;
	AudioClip Clip_FadeOut;
	/// <summary>
	/// Starts at 65, but Start overwrites it twice: first with the season position that is copied
	/// into CounterNumber, then with the summed progress that IncCounter uses as its ceiling.
	/// </summary>
	int levelnumber=65;
	/// <summary>
	/// Digit sprites are indexed by digit value, so the array needs at least ten entries for the
	/// digits 0 to 9.
	/// </summary>
	public Sprite[] numbers;
	public Image ShowNumber_1;
	public Image ShowNumber_2;
	public Image ShowNumber_3;
	public Image ShowNumber_4;

	public Image Cycle_1;
	public Image Cycle_2;
	public Image Cycle_3;

	int NumBTN_1_Value;
	int NumBTN_2_Value;
	int NumBTN_3_Value;
	int NumBTN_4_Value;
	
	public Button StartBTN;
	public Button NextBTN;
	public Button PrevBTN;
	string SeasonType;
	
	int AnimalLevelID;
	int FoodLevelID;
	int ObjectLevelID;
	int CityLevelID;
	int AllInOneLevelID;
	int NotesLevelID;
	int AllLevelID;
	
	public GameObject ExitPanel;
	bool IsFirstBack=true;
	public Transform FadeScreen;
	public Transform FadeScreen_black;
	
	/// <summary>
	/// Current scale of FadeScreen on both axes, shared by StartScene and EndScene;
	/// FadinSceneOutCoroutine resets it to 15 before shrinking.
	/// </summary>
	float WithDegree=1.0f;
	float HeightDegree=1.0f;
	string LevelCandidateName=string.Empty;
	string SoundState="True";

	void Start(){
		SeasonType =PlayerPrefs.GetString("SeasonType","Animals");

		// Seasons share one global numbering through fixed offsets: Animals from 0, Foods from
		// 100, Objects from 220, Cities from 460 and AllInOne from 585. 1000notes uses its stored
		// value as is. Each season branch clamps a value one past the season's end back to its
		// last position.
		if (SeasonType=="1000notes")
		{
			levelnumber=PlayerPrefs.GetInt("1000notes_Final_LevelNumber",1);
		} 
		else if (SeasonType=="Animals")
		{
			levelnumber=PlayerPrefs.GetInt("Animals_Final_LevelNumber",1);
			if (levelnumber==101)
			{
				levelnumber=100;
			}
		}
		else if(SeasonType=="Cities")
		{
			levelnumber=460+PlayerPrefs.GetInt("Cities_Final_LevelNumber",1);
			if (levelnumber==586)
			{
				levelnumber=585;
			}
		}
		else if(SeasonType=="Objects")
		{
			levelnumber=220+PlayerPrefs.GetInt("Objects_Final_LevelNumber",1);
			if (levelnumber==461){
				levelnumber=460;
			}
		}
		else if(SeasonType=="Foods")
		{
			// Example: a stored Foods value of 121 gives 100 + 121 = 221, which is clamped to 220,
			// the last Foods position.
			levelnumber=100+PlayerPrefs.GetInt("Foods_Final_LevelNumber",1);
			if (levelnumber==221)
			{
				levelnumber=220;
			}
		}
		else if(SeasonType=="AllInOne"){
			levelnumber=585+PlayerPrefs.GetInt("AllInOne_Final_LevelNumber",1);
			if (levelnumber==1301){
				levelnumber=1300;
			}
		}
		CounterNumber=levelnumber;
		
		// These reads default to 0, unlike the 1 used above, so a season never played adds nothing
		// to the sum.
		AnimalLevelID=PlayerPrefs.GetInt("Animals_Final_LevelNumber",0);
		CityLevelID=PlayerPrefs.GetInt("Cities_Final_LevelNumber",0);
		ObjectLevelID=PlayerPrefs.GetInt("Objects_Final_LevelNumber",0);
		FoodLevelID=PlayerPrefs.GetInt("Foods_Final_LevelNumber",0);
		AllInOneLevelID=PlayerPrefs.GetInt("AllInOne_Final_LevelNumber",0);
		
		// The sum of all stored progress becomes the upper limit checked by IncCounter, while
		// CounterNumber keeps the season position computed above. Example: 30 Animals and 10 Foods
		// give a limit of 40.
		AllLevelID=AnimalLevelID+CityLevelID+ObjectLevelID+FoodLevelID+AllInOneLevelID;
		levelnumber=AllLevelID;
		// The buttons stay disabled until SetNumBTNs finishes its count-up, so the counter cannot
		// change while the digits are still animating.
		StartBTN.interactable=false;
		NextBTN.interactable=false;
		PrevBTN.interactable=false;
		audioSource=GetComponent<AudioSource>();
		Clip_BTNs =(Resources.Load("Sound/LightOn")) as AudioClip;
		Clip_NotAllowed=(Resources.Load("Sound/unsuccessful_click")) as AudioClip;
		Clip_Rotate_1=(Resources.Load("Sound/rotate (1)")) as AudioClip;
		Clip_Rotate_2=(Resources.Load("Sound/rotate (2)")) as AudioClip;
		Clip_FadeIn=(Resources.Load("Sound/window_fadein")) as AudioClip;
		Clip_FadeOut=(Resources.Load("Sound/window_fadeout")) as AudioClip;
		
		StartCoroutine("SetNumBTNs");
	}


	/// <summary>
	/// Waits 1.5 s, splits CounterNumber into digits, then steps each digit sprite from 1 up to its
	/// value, one click every 0.2 s, from the thousands digit down to the units. The digits stay
	/// within 0 to 9 only while CounterNumber is below 2000.
	/// </summary>
	IEnumerator SetNumBTNs(){
		yield return new WaitForSeconds(1.5f);
		// Example: 347 gives units 7, tens 4 and hundreds 3; 1205 subtracts 1000 first and gives
		// units 5, tens 0, hundreds 2 and a thousands digit of 1.
		if (CounterNumber<1000)
		{
			NumBTN_1_Value=CounterNumber%10;
			NumBTN_2_Value=(CounterNumber%100)/10;
			NumBTN_3_Value=CounterNumber/100;
		}
		else{
			NumBTN_1_Value=(CounterNumber-1000)%10;
			NumBTN_2_Value=((CounterNumber-1000)%100)/10;
			NumBTN_3_Value=(CounterNumber-1000)/100;
			NumBTN_4_Value=1;
		}
		audioSource.clip=Clip_BTNs;
		
		// The loops start at 1, so a zero digit gets no steps and its sprite is left as it was.
		for (int i = 1; i <= NumBTN_4_Value; i++) {
			ShowNumber_4.sprite=numbers[i];
			audioSource.Play();
			yield return new WaitForSeconds(0.2f);
		}
		
		for (int i = 1; i <= NumBTN_3_Value; i++) {
			ShowNumber_3.sprite=numbers[i];
			audioSource.Play();
			yield return new WaitForSeconds(0.2f);
		}
		
		// A 0.7 s pause follows a non-zero hundreds or tens count before the next digit begins;
		// zero digits add no delay.
		if (NumBTN_3_Value!=0)
		{
			yield return new WaitForSeconds(0.7f);
		}
		
		for (int i = 1; i <= NumBTN_2_Value; i++) {
			ShowNumber_2.sprite=numbers[i];
			audioSource.Play();
			yield return new WaitForSeconds(0.2f);
		}
		if (NumBTN_2_Value!=0)
		{
			yield return new WaitForSeconds(0.7f);
		}
		for (int i = 1; i <= NumBTN_1_Value; i++) {
			ShowNumber_1.sprite=numbers[i];
			audioSource.Play();
			yield return new WaitForSeconds(0.2f);
		}
		
		StartBTN.interactable=true;
		NextBTN.interactable=true;
		PrevBTN.interactable=true;
	}
	
	public void LoadLevel(){
		// StartBTN is disabled so that a second press cannot start RotateCycles again.
		StartBTN.interactable=false;
		StartCoroutine("RotateCycles");
	}
	
	/// <summary>
	/// Turns the three cycle images in sequence, with a sound for each step and about 3 s in all,
	/// then decides where to go from SeasonType and CounterNumber.
	/// </summary>
	IEnumerator RotateCycles(){
		audioSource.clip=Clip_Rotate_1;
		Cycle_1.transform.Rotate (0,0,Cycle_1.transform.rotation.z+20f);
		audioSource.Play ();
		yield return new WaitForSeconds(0.3f);
		Cycle_1.transform.Rotate (0,0,Cycle_1.transform.rotation.z+20f);
		audioSource.Play ();
		yield return new WaitForSeconds(0.3f);
		
		audioSource.clip=Clip_Rotate_2;
		Cycle_2.transform.Rotate (0,0,Cycle_2.transform.rotation.z-20f);
		audioSource.Play ();
		yield return new WaitForSeconds(0.3f);
		Cycle_2.transform.Rotate (0,0,Cycle_2.transform.rotation.z-20f);
		audioSource.Play ();
		yield return new WaitForSeconds(0.3f);
		Cycle_2.transform.Rotate (0,0,Cycle_2.transform.rotation.z-20f);
		audioSource.Play ();
		yield return new WaitForSeconds(0.3f);
		
		audioSource.clip=Clip_Rotate_1;
		Cycle_3.transform.Rotate (0,0,Cycle_3.transform.rotation.z-20f);
		audioSource.Play ();
		yield return new WaitForSeconds(0.3f);
		Cycle_3.transform.Rotate (0,0,Cycle_3.transform.rotation.z-20f);
		audioSource.Play ();
		yield return new WaitForSeconds(0.4f);
		audioSource.clip=Clip_OpenBox;
		audioSource.Play ();
		
		yield return new WaitForSeconds(0.8f);
		// For 1000notes no level id is stored, and EndScene loads the scene whose build index
		// equals CounterNumber. Otherwise the counter is mapped back with the offsets used in
		// Start. Example: 300 is not below 221 but is below 461, so it becomes Objects level 300 -
		// 220 = 80.
		if (SeasonType=="1000notes")
		{
			StartCoroutine("FadinSceneOutCoroutine");
		}
		else if(CounterNumber<101){
			SeasonType="Animals";
			PlayerPrefs.SetInt("Current_LevelID_Animals",CounterNumber);
			LevelCandidateName="AutoLevelMain";
			StartCoroutine("FadinSceneOutCoroutine");
		}
		else if(CounterNumber<221){
			SeasonType="Foods";
			PlayerPrefs.SetInt("Current_LevelID_Foods",CounterNumber-100);
			LevelCandidateName="AutoLevelMain";
			StartCoroutine("FadinSceneOutCoroutine");
		}
		else if(CounterNumber<461){
			SeasonType="Objects";
			PlayerPrefs.SetInt("Current_LevelID_Objects",CounterNumber-220);
			LevelCandidateName="AutoLevelMain";
			StartCoroutine("FadinSceneOutCoroutine");
		}
		else if(CounterNumber<586){
			SeasonType="Cities";
			PlayerPrefs.SetInt("Current_LevelID_Cities",CounterNumber-460);
			LevelCandidateName="AutoLevelMain";
			StartCoroutine("FadinSceneOutCoroutine");
		}
		else if(CounterNumber<1301){
			SeasonType="AllInOne";
			PlayerPrefs.SetInt("Current_LevelID_AllInOne",CounterNumber-585);
			LevelCandidateName="AutoLevelMain";
			StartCoroutine("FadinSceneOutCoroutine");
		}
		// Runs after every branch, so the next Start reads the season picked here. A counter of
		// 1301 or more matches no branch, in which case no fade starts and only SeasonType is
		// saved.
		PlayerPrefs.SetString("SeasonType",SeasonType);
	}
	
	public void IncCounter() {
		// The upper bound is the summed progress from Start, not the range of the season. At the
		// bound the refusal clip plays and nothing changes.
		if (CounterNumber<levelnumber)
		{
			CounterNumber++;
			// Unlike SetNumBTNs, this sets all four sprites at once and resets the thousands digit
			// to 0 below 1000. Example: stepping from 999 to 1000 gives the digits 0, 0, 0 and 1.
			if (CounterNumber<1000)
			{
				NumBTN_1_Value=CounterNumber%10;
				NumBTN_2_Value=(CounterNumber%100)/10;
				NumBTN_3_Value=CounterNumber/100;
				NumBTN_4_Value=0;
			}
			else{
				NumBTN_1_Value=(CounterNumber-1000)%10;
				NumBTN_2_Value=((CounterNumber-1000)%100)/10;
				NumBTN_3_Value=(CounterNumber-1000)/100;
				NumBTN_4_Value=1;
			}
			ShowNumber_1.sprite=numbers[NumBTN_1_Value];
			ShowNumber_2.sprite=numbers[NumBTN_2_Value];
			ShowNumber_3.sprite=numbers[NumBTN_3_Value];
			ShowNumber_4.sprite=numbers[NumBTN_4_Value];
			
			audioSource.clip=Clip_BTNs;
			audioSource.Play();
		}
		else
		{
			audioSource.clip=Clip_NotAllowed;
			audioSource.Play();
		}
		
	}
	
	public void DecCounter() {
		
		// The lower bound is 1; at 1 the refusal clip plays instead.
		if (CounterNumber>1)
		{
			CounterNumber--;
			if (CounterNumber<1000)
			{
				NumBTN_1_Value=CounterNumber%10;
				NumBTN_2_Value=(CounterNumber%100)/10;
				NumBTN_3_Value=CounterNumber/100;
				NumBTN_4_Value=0;
			}
			else{
				NumBTN_1_Value=(CounterNumber-1000)%10;
				NumBTN_2_Value=((CounterNumber-1000)%100)/10;
				NumBTN_3_Value=(CounterNumber-1000)/100;
				NumBTN_4_Value=1;
			}
			ShowNumber_1.sprite=numbers[NumBTN_1_Value];
			ShowNumber_2.sprite=numbers[NumBTN_2_Value];
			ShowNumber_3.sprite=numbers[NumBTN_3_Value];
			ShowNumber_4.sprite=numbers[NumBTN_4_Value];
			
			audioSource.clip=Clip_BTNs;
			audioSource.Play();
		}
		else
		{
			audioSource.clip=Clip_NotAllowed;
			audioSource.Play();
		}
	}
	
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// The first Escape shows the exit panel and arms a second press. A second press within
			// 3 s, before ExitShowMessage resets IsFirstBack, leaves for SingleUserSelection.
			if (IsFirstBack)
			{
				ExitPanel.SetActive(true);
				ExitPanel.GetComponent<Image>().CrossFadeAlpha(1.0f,1.0f,true);
				StartCoroutine("ExitShowMessage");
				IsFirstBack=false;
			}
			else
			{
				Application.LoadLevel("SingleUserSelection");
			}

		}
		
	}
	
	/// <summary>
	/// After 3 s it requests a 2 s fade-out, deactivates the panel at once and rearms the
	/// first-press behaviour.
	/// </summary>
	IEnumerator ExitShowMessage(){
		yield return new WaitForSeconds(3.0f);
		ExitPanel.GetComponent<Image>().CrossFadeAlpha(0f, 2f,false);
		ExitPanel.SetActive(false);
		IsFirstBack=true;
	}
	
	/// <summary>
	/// Grows the overlay by 0.5 per call. Starting from 1, it passes 15 on the 29th call (15.5),
	/// which stops the fade-in and hides the overlay.
	/// </summary>
	void StartScene() {
		WithDegree+=0.5f;
		HeightDegree+=0.5f;
		FadeScreen.localScale=new Vector3(WithDegree,HeightDegree,1f);
		if (WithDegree>15f)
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
		// Starting from 15 and falling by 0.5 per call, the width drops below 1.7 on the 27th call
		// (1.5), well inside the 50 steps of FadinSceneOutCoroutine. Stopping that coroutine by
		// name keeps its later steps from calling the load again.
		if (WithDegree <1.7)
		{
			StopCoroutine("FadinSceneOutCoroutine");
			FadeScreen_black.gameObject.SetActive(true);
			if (SeasonType=="1000notes")
			{
				// Here CounterNumber is used as a build index, not as a scene name.
				Application.LoadLevel(CounterNumber);
			}
			else{
				Application.LoadLevel(LevelCandidateName);
			}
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
		
		FadeScreen.gameObject.SetActive(true);
		// Starts from 15 so that EndScene shrinks the overlay whatever its previous scale was.
		WithDegree=15.0f;
		HeightDegree=15.0f;
		for (int i = 0; i < 50; i++) {
			EndScene();
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Builds an Android intent with ACTION_EDIT and a store page URI and starts it from Unity's
	/// current activity, so it only has an effect in an Android player.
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
