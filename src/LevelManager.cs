/*
 * Runs one spelling level of a word game. Outside the MultiPlayer scene, Start reads the set and
 * level from PlayerPrefs, takes up to six words from a WordList component, lays out a slot row per
 * word and shows the level's gem state; M_LevelInitializeAndStart instead takes its words as
 * arguments. While the mouse is held, a coroutine raycasts every 0.1 seconds and appends each new
 * tile's letter to TypedWordBeforeCovert; an exact match moves the pressed tiles into that word's
 * slots. With no words left, the win panel is filled, coins are paid and the unlocked level is
 * advanced, or a StopAll RPC is sent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The methods look up several scene objects at run time and fail without them: objects tagged
/// UIManager, wordList, WinPanel and LevelManager (the last carrying an AutoArrange component),
/// objects named GuessedWord and Point, and an AudioSource on this same object.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public Vector3[] WordShowPositions;
	/// <summary>
	/// Set from the level's node in SetWords only when the node's value is non-null, so otherwise
	/// the serialized value stays. GetNode returns it, and the 1000notes win panel shows it below
	/// point.
	/// </summary>
	public string poem;
	/// <summary>
	/// Like poem, it is taken from the node only when present. GetNode returns it last, and the
	/// 1000notes win panel shows it first.
	/// </summary>
	public string point;

	//Private
	private int wordCount = 0;
	private GameObject WordShow_PFB;
	private GameObject UI;
	/// <summary>
	/// Shared between StartRaycasting and CheckLetter. CheckLetter reads the renderer from the most
	/// recent raycast, so it has to run right after the raycast that accepted the tile.
	/// </summary>
	private RaycastHit2D hit;
	/// <summary>
	/// UI text found by name in Start. It shows the converted form of the typed letters and is
	/// emptied whenever the typing is reset.
	/// </summary>
	private Text guessedWord;
	/// <summary>
	/// Index of the last stored tile in LetterGameObjects. It is raised before each store, so the
	/// first tile of a drag lands at index 1 and index 0 stays empty, which is why the settle loops
	/// start at 1. success and ReleaseKeys set it back to 0.
	/// </summary>
	private int LetterID = 0;
	/// <summary>
	/// True only when the press began over a collider. This way a release stops the coroutine and
	/// clears the typed letters only for drags that actually started one.
	/// </summary>
	private bool IsMouseTrueDown = false;
	/// <summary>
	/// Collider accepted last. The raycast loop ignores it, so resting on one tile across several
	/// polls adds its letter once; success and ReleaseKeys clear it.
	/// </summary>
	private Collider2D CurrentKeyCollider;
	public Text TestText;
	/// <summary>
	/// One flag per word: 0 while the word is open, 1 once it is found by typing or filled by a
	/// hint. WordHelp and LetterHelp pick the first 0 entry; CheckSuccess does not read it.
	/// </summary>
	private int[] TrueGuessedList;
	//public API
	public string TypedWordBeforeCovert = string.Empty;
	/// <summary>
	/// Words of the current level. A found word is set to the empty string rather than removed, so
	/// indexes stay tied to the slot arrays and TrueGuessedList, and Words.Length keeps the
	/// original count.
	/// </summary>
	public string[] Words;
	/// <summary>
	/// Unblanked copy made in SetWords. The win panel lists every word from it after the Words
	/// entries have been emptied. M_LevelInitializeAndStart does not refresh it.
	/// </summary>
	public string[] Words_Backup;
	/// <summary>
	/// Tint for tiles pressed in the current drag; ReleaseKeys turns them back to white.
	/// </summary>
	Color32 PressedColor = new Color32(199, 118, 118, 255);
	/// <summary>
	/// Renderers of tiles pressed in the current drag, stored from index 1 in press order.
	/// CheckPressedKey scans it to refuse a tile already used, and the settle methods read it in
	/// the same order to fill a word's slots from index 0.
	/// </summary>
	public SpriteRenderer[] LetterGameObjects = new SpriteRenderer[20];

	//Sound
	AudioSource audioSource;
	/// <summary>
	/// Loaded in Start from Resources/Sound. The three clips share one AudioSource, so starting one
	/// replaces whichever clip was playing.
	/// </summary>
	AudioClip Clip_KeyPress;
	AudioClip Clip_WordSuccess;
	AudioClip Clip_LevelSuccess;

	//LevelStorage
	int allCoin;
	/// <summary>
	/// Name of the chosen set. It picks the PlayerPrefs keys, the gem array and the WordList
	/// getter, and NextLevel may change it to begin the next set.
	/// </summary>
	private string SeasonType;
	/// <summary>
	/// Per-level gem values for each set, indexed by CurrentLevelID - 1. Start loads only the array
	/// of the current set, and SetLevelGemShow writes back into that same array.
	/// </summary>
	public int[] AnimalAllGem;
	private int[] FoodAllGem;
	private int[] ObjectAllGem;
	private int[] CityAllGem;
	private int[] AllInOneAllGem;
	private int[] NotesAllGem;
	/// <summary>
	/// Value SetLevelGemShow saves for the current level when that level is the last unlocked one.
	/// </summary>
	private int CurrentLevelGem;
	/// <summary>
	/// One-based level number. For 1000notes it is the scene's build index; for the other sets it
	/// comes from PlayerPrefs with default 1.
	/// </summary>
	private int CurrentLevelID;

	//private Resources
	private GameObject UnderGuestIMG;

	/// <summary>
	/// Transform of the object named Point. The first word's slot row grows leftwards from its x,
	/// and the other rows are placed relative to it.
	/// </summary>
	private Transform PivoePoint;
	/// <summary>
	/// Scratch reference to the most recently created object. The slot arrays hold the lasting
	/// references.
	/// </summary>
	private GameObject tempOBJ;
	/// <summary>
	/// Slot transforms for word 0, one per character. Index 0 is the slot nearest the row anchor,
	/// and each next index lies one slot width further left. Arrays _2 to _6 hold words 1 to 5 the
	/// same way.
	/// </summary>
	public Transform[] UnderGuessedPlace_1;
	private Transform[] UnderGuessedPlace_2;
	private Transform[] UnderGuessedPlace_3;
	private Transform[] UnderGuessedPlace_4;
	private Transform[] UnderGuessedPlace_5;
	private Transform[] UnderGuessedPlace_6;

	/// <summary>
	/// Index of the word LetterHelp is revealing, or -1 when no word is chosen.
	/// </summary>
	private int CurrentLetterCandidate = -1;

	/// <summary>
	/// Position within that word of the next letter LetterHelp shows. It goes back to 0 when the
	/// word is finished or replaced.
	/// </summary>
	private int CurrentLetterCandidateIndex;
	/// <summary>
	/// Sounds play only while this equals "True". SoundOnOff may store any string, and any other
	/// value mutes all three clips.
	/// </summary>
	private string SoundState = "True";

	// Use this for initialization
	void Start()
	{

		// In the MultiPlayer scene no words are loaded here. CurrentLevelID then stays 0 for the
		// level number shown below, and Words is set only by M_LevelInitializeAndStart.
		if (Application.loadedLevelName != "MultiPlayer")
		{
			// Highest unlocked level of the set, read with default 1. SetLevelGemShow compares it
			// with CurrentLevelID.
			int FinalLevel = 0;
			// A missing key starts the Animals set.
			SeasonType = PlayerPrefs.GetString("SeasonType", "Animals");
			if (SeasonType == "1000notes")
			{
				// 1000notes levels are separate scenes, so the level number is the scene's build
				// index; NextLevel loads the next build index.
				CurrentLevelID = Application.loadedLevel;
				FinalLevel = PlayerPrefs.GetInt("1000notes_Final_LevelNumber", 1);
				// The set's gem array is read under the same key that SetLevelGemShow writes back
				// to.
				NotesAllGem=PlayerPrefsX.GetIntArray("NotesAllGem", 0, 500);
				// The gem value is read at CurrentLevelID - 1, so level 1 uses entry 0. The gem
				// state is settled before SetWords builds the word list.
				SetLevelGemShow(NotesAllGem[CurrentLevelID - 1], FinalLevel);
				SetWords();
			}
			else if (SeasonType == "Animals")
			{
				// Each themed set runs the same three steps as 1000notes, with its own keys. Its
				// level number comes from a per-set PlayerPrefs key, which NextLevel writes.
				CurrentLevelID = PlayerPrefs.GetInt("Current_LevelID_Animals", 1);
				FinalLevel = PlayerPrefs.GetInt("Animals_Final_LevelNumber", 1);
				AnimalAllGem = PlayerPrefsX.GetIntArray("AnimalAllGem", 0, 500);
				SetLevelGemShow(AnimalAllGem[CurrentLevelID - 1], FinalLevel);
				SetWords();

			}
			else if (SeasonType == "AllInOne")
			{
				CurrentLevelID = PlayerPrefs.GetInt("Current_LevelID_AllInOne", 1);
				FinalLevel = PlayerPrefs.GetInt("AllInOne_Final_LevelNumber", 1);
				// The AllInOne gem array is read with size 750, where the other sets use 500.
				AllInOneAllGem = PlayerPrefsX.GetIntArray("AllInOneAllGem", 0, 750);
				SetLevelGemShow(AllInOneAllGem[CurrentLevelID - 1], FinalLevel);
				SetWords();
			}
			else if (SeasonType == "Objects")
			{
				CurrentLevelID = PlayerPrefs.GetInt("Current_LevelID_Objects", 1);
				FinalLevel = PlayerPrefs.GetInt("Objects_Final_LevelNumber", 1);
				ObjectAllGem = PlayerPrefsX.GetIntArray("ObjectAllGem", 0, 500);
				SetLevelGemShow(ObjectAllGem[CurrentLevelID - 1], FinalLevel);
				SetWords();
			}
			else if (SeasonType == "Cities")
			{
				CurrentLevelID = PlayerPrefs.GetInt("Current_LevelID_Cities", 1);
				FinalLevel = PlayerPrefs.GetInt("Cities_Final_LevelNumber", 1);
				CityAllGem = PlayerPrefsX.GetIntArray("CityAllGem", 0, 500);
				SetLevelGemShow(CityAllGem[CurrentLevelID - 1], FinalLevel);
				SetWords();
			}
			else if (SeasonType == "Foods")
			{
				CurrentLevelID = PlayerPrefs.GetInt("Current_LevelID_Foods", 1);
				FinalLevel = PlayerPrefs.GetInt("Foods_Final_LevelNumber", 1);
				FoodAllGem = PlayerPrefsX.GetIntArray("FoodAllGem", 0, 500);
				SetLevelGemShow(FoodAllGem[CurrentLevelID - 1], FinalLevel);
				SetWords();
			}
			// Has to follow SetWords, which creates Words. success counts this down and ends the
			// level when it reaches 0.
			wordCount = Words.Length;
			// The slot layout reads the lengths in Words, so it also needs SetWords to have run
			// first.
			SetGuessedWordPlaces();

			Debug.Log("Season Type:   " + SeasonType);
			Debug.Log("current level ID:   " + CurrentLevelID);
		}
		GameObject.FindGameObjectWithTag("UIManager").GetComponent<UiManager>().SetLevelNumberShow(CurrentLevelID);
		// The guessed-word text, audio source and clips are looked up only after the level setup.
		// They are first needed in CheckLetter and success.
		guessedWord = GameObject.Find("GuessedWord").GetComponent<Text>();
		audioSource = transform.GetComponent<AudioSource>();
		Clip_KeyPress = Resources.Load("Sound/ClickButton") as AudioClip;
		Clip_WordSuccess = Resources.Load("Sound/battle_lucky7") as AudioClip;
		Clip_LevelSuccess = Resources.Load("Sound/j_right") as AudioClip;

	}

	IEnumerator TestHelp()
	{
		// Waits 0.3 seconds, then calls WordHelp once per word. Each call fills the first word
		// still flagged 0, so Words.Length calls cover every open word, and later calls would
		// return false.
		yield return new WaitForSeconds(0.3f);
		for (int i = 0; i < Words.Length; i++)
		{
			bool result = WordHelp();
		}

	}

	/*
	* **************************
	* LevelInitializeAndStart
	* **************************
	*/
	public void M_LevelInitializeAndStart(string[] M_Words, int LevelDimention)
	{

		// The previous round is cleared first. Every object whose enabled 2D collider lies within
		// 100 units of the origin is destroyed, which removes the letter tiles still on the board.
		// Settled tiles have their colliders disabled, so they are removed further down by tag
		// instead.
		Collider2D[] collidersInCircle = Physics2D.OverlapCircleAll(new Vector2(0f, 0f), 100f);
		foreach (Collider2D thisCollider in collidersInCircle)
		{
			Destroy(thisCollider.gameObject);
		}
		// Each slot array is destroyed and replaced by an empty array. SetGuessedWordPlaces
		// reassigns only as many arrays as the new level has words, so without this reset a level
		// with fewer words would keep references to destroyed slots.
		if (UnderGuessedPlace_1 != null)
		{
			for (int i = 0; i < UnderGuessedPlace_1.Length; i++)
			{
				Destroy(UnderGuessedPlace_1[i].gameObject);
			}
			UnderGuessedPlace_1 = new Transform[0];
		}
		if (UnderGuessedPlace_2 != null)
		{
			for (int i = 0; i < UnderGuessedPlace_2.Length; i++)
			{
				Destroy(UnderGuessedPlace_2[i].gameObject);
			}
			UnderGuessedPlace_2 = new Transform[0];
		}
		if (UnderGuessedPlace_3 != null)
		{
			for (int i = 0; i < UnderGuessedPlace_3.Length; i++)
			{
				Destroy(UnderGuessedPlace_3[i].gameObject);
			}
			UnderGuessedPlace_3 = new Transform[0];
		}
		if (UnderGuessedPlace_4 != null)
		{
			for (int i = 0; i < UnderGuessedPlace_4.Length; i++)
			{
				Destroy(UnderGuessedPlace_4[i].gameObject);
			}
			UnderGuessedPlace_4 = new Transform[0];
		}
		if (UnderGuessedPlace_5 != null)
		{
			for (int i = 0; i < UnderGuessedPlace_5.Length; i++)
			{
				Destroy(UnderGuessedPlace_5[i].gameObject);
			}
			UnderGuessedPlace_5 = new Transform[0];
		}
		if (UnderGuessedPlace_6 != null)
		{
			for (int i = 0; i < UnderGuessedPlace_6.Length; i++)
			{
				Destroy(UnderGuessedPlace_6[i].gameObject);
			}
			UnderGuessedPlace_6 = new Transform[0];
		}

		GameObject[] recyclables;
		// Junk is the tag the settle methods give to tiles they move into slots.
		recyclables = GameObject.FindGameObjectsWithTag("Junk");
		for (int i = 0; i < recyclables.Length; i++)
		{
			Destroy(recyclables[i]);
		}
		// The new words replace the old list, and TrueGuessedList is rebuilt with all zeros, so
		// every word counts as open. Words_Backup is not touched here.
		Words = M_Words;
		wordCount = Words.Length;
		TrueGuessedList = new int[wordCount];
		// Slots are laid out before AutoArrange places the tiles; both work from the new Words.
		SetGuessedWordPlaces();
		// LevelDimention is passed on unchanged to AutoArrange.
		GameObject.FindGameObjectWithTag("LevelManager").GetComponent<AutoArrange>().M_StartArrange(Words,LevelDimention);
	}

	void SetLevelGemShow(int currentLevelGemIn, int finalLevelID)
	{
		// On the last unlocked level, the stored value is stepped and saved on every start: 0
		// becomes 3 with no SetGems call, 3 becomes 2 with SetGems(2), and 2 or 1 become 1 with
		// SetGems(1). A first visit therefore stores 3, the next start stores 2, and after that
		// the value stays at 1. Any other stored value leaves CurrentLevelGem as it was, and that
		// value is what gets saved.
		if (finalLevelID == CurrentLevelID)
		{
			if (currentLevelGemIn == 0)
			{
				CurrentLevelGem = 3;
			}
			// The test is a separate if rather than an else, but a stored 0 matches neither
			// branch, so the 3 set above is kept.
			if (currentLevelGemIn == 2 || currentLevelGemIn == 1)
			{
				GameObject.FindGameObjectWithTag("UIManager").GetComponent<UiManager>().SetGems(1);
				CurrentLevelGem = 1;
			}
			else
				if (currentLevelGemIn == 3)
				{
					GameObject.FindGameObjectWithTag("UIManager").GetComponent<UiManager>().SetGems(2);
					CurrentLevelGem = 2;

				}
			// Written back under the key Start read from, so the next load of this level sees the
			// stepped value.
			if (SeasonType == "1000notes")
			{
				NotesAllGem[CurrentLevelID - 1] = CurrentLevelGem;
				PlayerPrefsX.SetIntArray("NotesAllGem", NotesAllGem);
			}
			else if (SeasonType == "Animals" )
			{
				AnimalAllGem[CurrentLevelID - 1] = CurrentLevelGem;
				PlayerPrefsX.SetIntArray("AnimalAllGem", AnimalAllGem);
			}
			else if (SeasonType == "AllInOne")
			{
				AllInOneAllGem[CurrentLevelID - 1] = CurrentLevelGem;
				PlayerPrefsX.SetIntArray("AllInOneAllGem", AllInOneAllGem);
			}
			else if (SeasonType == "Objects")
			{
				ObjectAllGem[CurrentLevelID - 1] = CurrentLevelGem;
				PlayerPrefsX.SetIntArray("ObjectAllGem", ObjectAllGem);
			}
			else if (SeasonType == "Cities")
			{
				CityAllGem[CurrentLevelID - 1] = CurrentLevelGem;
				PlayerPrefsX.SetIntArray("CityAllGem", CityAllGem);
			}
			else if (SeasonType == "Foods")
			{
				FoodAllGem[CurrentLevelID - 1] = CurrentLevelGem;
				PlayerPrefsX.SetIntArray("FoodAllGem", FoodAllGem);
			}

		}
		else
			if (currentLevelGemIn == 2)
			{
				GameObject.FindGameObjectWithTag("UIManager").GetComponent<UiManager>().SetGems(2);
			}
			else if (currentLevelGemIn == 1)
			{
				GameObject.FindGameObjectWithTag("UIManager").GetComponent<UiManager>().SetGems(1);
			}
	}

	void SetWords()
	{

		// Room for six entries, the number of Word fields a node has.
		string[] words = new string[6];
		// If SeasonType matches no case, this freshly built Monster is read as it is.
		Monster Node = new Monster();
		switch (SeasonType)
		{
			case "1000notes":
				// 1000notes uses GetNode and each themed set uses its own getter. Every getter
				// receives the one-based level number.
				Node = GameObject.FindGameObjectWithTag("wordList").GetComponent<WordList>().GetNode(CurrentLevelID);
				break;
			case "Animals":
				Node = GameObject.FindGameObjectWithTag("wordList").GetComponent<WordList>().GetAnimals(CurrentLevelID);
				break;
			case "AllInOne":
				Node = GameObject.FindGameObjectWithTag("wordList").GetComponent<WordList>().GetAllInOne(CurrentLevelID);
				break;
			case "Foods":
				Node = GameObject.FindGameObjectWithTag("wordList").GetComponent<WordList>().GetFoods(CurrentLevelID);
				break;
			case "Objects":
				Node = GameObject.FindGameObjectWithTag("wordList").GetComponent<WordList>().GetObjects(CurrentLevelID);
				break;
			case "Cities":
				Node = GameObject.FindGameObjectWithTag("wordList").GetComponent<WordList>().GetCities(CurrentLevelID);
				break;
		}

		// Packs the non-null Word fields in order and skips the gaps. For example, a node with
		// only Word1 and Word3 set gives words[0] = Word1, words[1] = Word3 and a count of 2.
		int wordCountTemp = 0;
		if (Node.Word1 != null)
		{
			words[wordCountTemp] = Node.Word1;
			wordCountTemp++;
		}
		if (Node.Word2 != null)
		{
			words[wordCountTemp] = Node.Word2;
			wordCountTemp++;
		}
		if (Node.Word3 != null)
		{
			words[wordCountTemp] = Node.Word3;
			wordCountTemp++;
		}
		if (Node.Word4 != null)
		{
			words[wordCountTemp] = Node.Word4;
			wordCountTemp++;
		}
		if (Node.Word5 != null)
		{
			words[wordCountTemp] = Node.Word5;
			wordCountTemp++;
		}
		if (Node.Word6 != null)
		{
			words[wordCountTemp] = Node.Word6;
			wordCountTemp++;
		}
		// The arrays are sized to the real count, so Words.Length is the number of words used for
		// layout, win checks and hints. TrueGuessedList starts with all zeros.
		Words = new string[wordCountTemp];
		Words_Backup = new string[wordCountTemp];
		TrueGuessedList = new int[wordCountTemp];
		for (int i = 0; i < wordCountTemp; i++)
		{
			Words[i] = words[i];
			Words_Backup[i] = words[i];
		}
		// A null poem or point leaves the earlier value in place.
		if (Node.Poem != null)
		{
			poem = Node.Poem;
		}
		if (Node.Point != null)
		{
			point = Node.Point;
		}
		// For the themed sets, AutoArrange arranges the tiles here; for 1000notes this method
		// makes no call to it.
		if (SeasonType != "1000notes")
		{
			GameObject.FindGameObjectWithTag("LevelManager").GetComponent<AutoArrange>().StartArrange(Words, CurrentLevelID);
		}
	}
	public string[] GetNode()
	{
		// Returns the words followed by poem and point. With three words the array has five
		// entries: Words[0..2], then poem, then point. Found words come back as empty strings,
		// because success blanks them in Words.
		string[] Node = new string[Words.Length + 2];
		for (int j = 0; j < Words.Length; j++)
		{
			Node[j] = Words[j];
		}
		Node[Node.Length - 2] = poem;
		Node[Node.Length - 1] = point;
		return Node;
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A raycast with a zero direction tests only the point under the cursor. The z value
			// of 10 is the distance from the camera that ScreenToWorldPoint uses.
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)), Vector2.zero);
			if (hit.collider != null)
			{
				IsMouseTrueDown = true;
				// Started by name so that StopCoroutine can stop it by the same name on release.
				StartCoroutine("StartRaycasting");
			}
		}
		else
			if (Input.GetMouseButtonUp(0))
			{
				// A release that follows a press which hit nothing is ignored.
				if (IsMouseTrueDown == true)
				{
					StopCoroutine("StartRaycasting");
					IsMouseTrueDown = false;
					// Letting go without a match discards the partial word and untints its tiles.
					ReleaseKeys();
				}
			}
	}

	IEnumerator StartRaycasting()
	{
		// Polls every 0.1 seconds while the button is held, so a tile crossed entirely between two
		// polls is never picked up.
		while (true)
		{
			hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10)), Vector2.zero);
			// A tile is accepted only if it differs from the last accepted collider, has a
			// non-empty tag and is not already in LetterGameObjects. Each tile therefore adds at
			// most one letter per drag.
			if (hit.collider != null && hit.collider != CurrentKeyCollider && hit.transform.tag != string.Empty && CheckPressedKey(hit.collider.GetComponent<SpriteRenderer>()))
			{
				// Recorded before CheckLetter runs, because success, called from there, may clear
				// it again.
				CurrentKeyCollider = hit.collider;
				CheckLetter(hit.collider.tag);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	void CheckLetter(string KeyPressed)
	{
		// Raised before the switch, so it counts every accepted tile, even one whose tag matches
		// no case. Such a tile adds no letter and leaves its index empty, but it still plays the
		// click and runs the check.
		LetterID++;
		switch (KeyPressed)
		{
			// Each case appends one letter to the raw string, shows the converted string, stores
			// the tile's renderer at LetterID and tints it. The tag names are the keys here, and
			// LoadLetter maps the same letters back to prefabs.
			case "A":
				{
					TypedWordBeforeCovert += "آ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "a":
				{
					TypedWordBeforeCovert += "ا";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "b":
				{
					TypedWordBeforeCovert += "ب";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "p":
				{
					TypedWordBeforeCovert += "پ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "t":
				{
					TypedWordBeforeCovert += "ت";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "c3":
				{
					TypedWordBeforeCovert += "ث";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "j":
				{
					TypedWordBeforeCovert += "ج";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "h":
				{
					TypedWordBeforeCovert += "ح";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "kh":
				{
					TypedWordBeforeCovert += "خ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "ch":
				{
					TypedWordBeforeCovert += "چ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "d":
				{
					TypedWordBeforeCovert += "د";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "zal":
				{
					TypedWordBeforeCovert += "ذ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "sin":
				{
					TypedWordBeforeCovert += "س";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "sh":
				{
					TypedWordBeforeCovert += "ش";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "ein":
				{
					TypedWordBeforeCovert += "ع";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "ghein":
				{
					TypedWordBeforeCovert += "غ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "f":
				{
					TypedWordBeforeCovert += "ف";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "sad":
				{
					TypedWordBeforeCovert += "ص";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "zad":
				{
					TypedWordBeforeCovert += "ض";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "kaf":
				{
					TypedWordBeforeCovert += "ک";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "gaf":
				{
					TypedWordBeforeCovert += "گ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "ha":
				{
					TypedWordBeforeCovert += "ه";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "ya":
				{
					TypedWordBeforeCovert += "ی";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "m":
				{
					TypedWordBeforeCovert += "م";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "n":
				{
					TypedWordBeforeCovert += "ن";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "vav":
				{
					TypedWordBeforeCovert += "و";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "lam":
				{
					TypedWordBeforeCovert += "ل";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "zr":
				{
					TypedWordBeforeCovert += "ز";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "zh":
				{
					TypedWordBeforeCovert += "ژ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "ta":
				{
					TypedWordBeforeCovert += "ط";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "za":
				{
					TypedWordBeforeCovert += "ظ";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "r":
				{
					TypedWordBeforeCovert += "ر";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
			case "ghaf":
				{
					TypedWordBeforeCovert += "ق";
					guessedWord.text = System.Collections.Fa.faConvert(TypedWordBeforeCovert);
					LetterGameObjects[LetterID] = hit.collider.GetComponent<SpriteRenderer>();
					LetterGameObjects[LetterID].color = PressedColor;
				}
				break;
		}
		// The click is played before CheckSuccess, so on a completing letter the success clip
		// takes over the same AudioSource.
		if (SoundState == "True")
		{
			audioSource.clip = Clip_KeyPress;
			audioSource.Play();
		}

		// Checked after every letter, so a word is taken as soon as its last letter arrives. If
		// one word is the start of another, spelling the longer one completes the shorter one
		// first and clears the typing.
		CheckSuccess();

	}
	/// <summary>
	/// A word counts only on an exact match with the raw typed string. Found words are blanked to
	/// empty in success and skipped here, so no typed string, not even an empty one, matches the
	/// same word twice.
	/// </summary>
	void CheckSuccess()
	{
		// Stops at the first match. With two equal words, the lower index is taken first and the
		// other stays open for a later drag.
		for (int i = 0; i < Words.Length; i++)
		{
			if (Words[i] != string.Empty && TypedWordBeforeCovert == Words[i])
			{
				success(i);
				break;
			}
		}
	}
	void success(int CurrectWordID)
	{
		if (SoundState == "True")
		{
			audioSource.clip = Clip_WordSuccess;
			audioSource.Play();
		}
		// Number of open words; reaching 0 below ends the level.
		wordCount--;
		// Blanked and flagged, so CheckSuccess skips this word and the hint methods pass over it.
		Words[CurrectWordID] = string.Empty;
		TrueGuessedList[CurrectWordID] = 1;
		// Typing state is cleared here, before the settle call, but LetterGameObjects is kept,
		// because the settle method still needs the pressed tiles; they are let go after it, so a
		// drag that goes on spells its next word from an empty list.
		CurrentKeyCollider = null;
		guessedWord.text = string.Empty;
		TypedWordBeforeCovert = string.Empty;
		LetterID = 0;
		// The word index picks the slot row: index 0 uses UnderGuessedPlace_1, and so on up to
		// index 5.
		if (CurrectWordID == 0)
		{
			SettleWordsOnButtom_1();
		}
		else if (CurrectWordID == 1)
		{
			SettleWordsOnButtom_2();
		}
		else if (CurrectWordID == 2)
		{
			SettleWordsOnButtom_3();
		}
		else if (CurrectWordID == 3)
		{
			SettleWordsOnButtom_4();
		}
		else if (CurrectWordID == 4)
		{
			SettleWordsOnButtom_5();
		}
		else if (CurrectWordID == 5)
		{
			SettleWordsOnButtom_6();
		}
		ReleaseKeys();
		if (wordCount == 0)
		{
			// Single-player end of the level; MultiPlayer sends StopAll instead, below.
			if (Application.loadedLevelName != "MultiPlayer")
			{
				GameObject WinPanel = GameObject.FindGameObjectWithTag("WinPanel");
				// The win panel is found by tag, and its Animator is switched on here.
				WinPanel.GetComponent<Animator>().enabled = true;
				if (SoundState == "True")
				{
					audioSource.clip = Clip_LevelSuccess;
					audioSource.Play();
				}
				// The coin total starts at 300 when no value is saved.
				allCoin = PlayerPrefs.GetInt("AllCoin", 300);
				// The default of 1 is kept if SeasonType matches none of the blocks below.
				int FinalLevel = 1;
				if (SeasonType == "1000notes")
				{
					// 1000notes shows point, a blank line, then poem, both passed through
					// Fa.faConvert.
					WinPanel.GetComponentInChildren<Text>().text = System.Collections.Fa.faConvert(point) + "\n\n" + System.Collections.Fa.faConvert(poem);
					FinalLevel = PlayerPrefs.GetInt("1000notes_Final_LevelNumber", 1);
					int[] Node = PlayerPrefsX.GetIntArray("NotesAllGem", 0, 500);
				}
				else if (SeasonType == "Animals")
				{
					FinalLevel = PlayerPrefs.GetInt("Animals_Final_LevelNumber", 1);
					int[] Node = PlayerPrefsX.GetIntArray("AnimalAllGem", 0, 500);
					// The themed sets reset the Description text to a heading line and then add
					// one line per word from Words_Backup, which still holds the words that Words
					// has blanked.
					WinPanel.transform.FindChild("Description").GetComponent<Text>().text = System.Collections.Fa.faConvert("کلمات مرحله:")+"\n";
					for (int i = 0; i < Words_Backup.Length; i++)
					{
						WinPanel.transform.FindChild("Description").GetComponent<Text>().text += System.Collections.Fa.faConvert(Words_Backup[i]) + "\n";
					}

				}
				else if (SeasonType == "AllInOne")
				{
					FinalLevel = PlayerPrefs.GetInt("AllInOne_Final_LevelNumber", 1);
					int[] Node = PlayerPrefsX.GetIntArray("AllInOneAllGem", 0, 750);
					WinPanel.transform.FindChild("Description").GetComponent<Text>().text = System.Collections.Fa.faConvert("کلمات مرحله:") + "\n";
					for (int i = 0; i < Words_Backup.Length; i++)
					{
						WinPanel.transform.FindChild("Description").GetComponent<Text>().text += System.Collections.Fa.faConvert(Words_Backup[i]) + "\n";
					}
				}
				else if (SeasonType == "Objects")
				{
					FinalLevel = PlayerPrefs.GetInt("Objects_Final_LevelNumber", 1);
					int[] Node = PlayerPrefsX.GetIntArray("ObjectAllGem", 0, 500);
					WinPanel.transform.FindChild("Description").GetComponent<Text>().text = System.Collections.Fa.faConvert("کلمات مرحله:") + "\n";
					for (int i = 0; i < Words_Backup.Length; i++)
					{
						WinPanel.transform.FindChild("Description").GetComponent<Text>().text += System.Collections.Fa.faConvert(Words_Backup[i]) + "\n";
					}
				}
				else if (SeasonType == "Cities")
				{
					FinalLevel = PlayerPrefs.GetInt("Cities_Final_LevelNumber", 1);
					int[] Node = PlayerPrefsX.GetIntArray("CityAllGem", 0, 500);
					WinPanel.transform.FindChild("Description").GetComponent<Text>().text = System.Collections.Fa.faConvert("کلمات مرحله:") + "\n";
					for (int i = 0; i < Words_Backup.Length; i++)
					{
						WinPanel.transform.FindChild("Description").GetComponent<Text>().text += System.Collections.Fa.faConvert(Words_Backup[i]) + "\n";
					}
				}
				else if (SeasonType == "Foods")
				{
					FinalLevel = PlayerPrefs.GetInt("Foods_Final_LevelNumber", 1);
					int[] Node = PlayerPrefsX.GetIntArray("FoodAllGem", 0, 500);
					WinPanel.transform.FindChild("Description").GetComponent<Text>().text = System.Collections.Fa.faConvert("کلمات مرحله:") + "\n";
					for (int i = 0; i < Words_Backup.Length; i++)
					{
						WinPanel.transform.FindChild("Description").GetComponent<Text>().text += System.Collections.Fa.faConvert(Words_Backup[i]) + "\n";
					}
				}



				// Coins and progress change only when the won level is the last unlocked one;
				// replaying an earlier level changes neither.
				if (FinalLevel == CurrentLevelID)
				{
					// The reward starts at 20 for levels 1 to 10 and grows by 1 for each further
					// block of ten, up to 37 for levels 171 to 180. For example, level 35 falls in
					// the up-to-40 block and adds 23. Above 180 nothing is added, but the total
					// and the progress are still saved.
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
					// Written back under AllCoin, the same key read above.
					PlayerPrefs.SetInt("AllCoin", allCoin);
					// The next level becomes the last unlocked one, so SetLevelGemShow treats it
					// as new on its first start.
					if (SeasonType == "1000notes")
					{
						PlayerPrefs.SetInt("1000notes_Final_LevelNumber", CurrentLevelID + 1);
					}
					else if (SeasonType == "Animals" )
					{
						PlayerPrefs.SetInt("Animals_Final_LevelNumber", CurrentLevelID + 1);
					}
					else if (SeasonType == "AllInOne")
					{
						PlayerPrefs.SetInt("AllInOne_Final_LevelNumber", CurrentLevelID + 1);
					}
					else if (SeasonType == "Objects")
					{
						PlayerPrefs.SetInt("Objects_Final_LevelNumber", CurrentLevelID + 1);
					}
					else if (SeasonType == "Cities")
					{
						PlayerPrefs.SetInt("Cities_Final_LevelNumber", CurrentLevelID + 1);
					}
					else if (SeasonType == "Foods")
					{
						PlayerPrefs.SetInt("Foods_Final_LevelNumber", CurrentLevelID + 1);
					}
					// The panel's CoinTXT shows the new total only on this path.
					WinPanel.transform.FindChild("CoinTXT").GetComponent<Text>().text = allCoin.ToString();
				}

			}
			else
			{
				// In MultiPlayer the finish is sent to all peers through the NetworkView on the
				// DistributerOBJ object, with no win panel or reward.
				GameObject.FindGameObjectWithTag("DistributerOBJ").GetComponent<NetworkView>().RPC("StopAll", RPCMode.All, "nothing");
			}
		}
	}
	void ReleaseKeys()
	{
		// Ends a drag, and lets go of a found word's tiles. Every pressed tile gets its normal
		// colour back and the drag state is cleared for the next press or letter.
		CurrentKeyCollider = null;
		guessedWord.text = string.Empty;
		TypedWordBeforeCovert = string.Empty;
		LetterID = 0;
		// Walks all 20 entries, index 0 included. Nulling an entry lets CheckPressedKey accept
		// that tile again in the next drag. Settled tiles keep their slot position and scale; only
		// the tint and the list entry are undone.
		for (int i = 0; i < 20; i++)
		{
			if (LetterGameObjects[i] != null)
			{
				LetterGameObjects[i].color = Color.white;
				LetterGameObjects[i] = null;
			}
		}
	}

	bool CheckPressedKey(SpriteRenderer hittedSprite)
	{
		// Returns false when the renderer is already stored for this drag and true otherwise. The
		// scan goes through all 20 entries without stopping early.
		bool result = true;
		for (int i = 0; i < 20; i++)
		{
			if (LetterGameObjects[i] != null && LetterGameObjects[i] == hittedSprite)
			{
				result = false;
			}
		}
		return result;
	}

	void SetGuessedWordPlaces()
	{

		PivoePoint = GameObject.Find("Point").transform;
		// One probe slot is created only to read the prefab's width from its RectTransform, and it
		// is then deactivated. The prefab needs a RectTransform, or the cast throws.
		UnderGuestIMG = Resources.Load("Prefabs/UnderGuessedIMG") as GameObject;
		tempOBJ = Instantiate(UnderGuestIMG, PivoePoint.position, UnderGuestIMG.transform.rotation) as GameObject;
		RectTransform pivoRectTran = (RectTransform)tempOBJ.transform;
		float underWidth = pivoRectTran.rect.width;
		tempOBJ.SetActive(false);

		// All six row anchors start at the pivot. first never moves; the others are changed below
		// according to the word count.
		Vector3 first = new Vector3(PivoePoint.position.x, PivoePoint.position.y, PivoePoint.position.z);
		Vector3 second = new Vector3(PivoePoint.position.x, PivoePoint.position.y, PivoePoint.position.z);
		Vector3 third = new Vector3(PivoePoint.position.x, PivoePoint.position.y, PivoePoint.position.z);
		Vector3 fourth = new Vector3(PivoePoint.position.x, PivoePoint.position.y, PivoePoint.position.z);
		Vector3 fifth = new Vector3(PivoePoint.position.x, PivoePoint.position.y, PivoePoint.position.z);
		Vector3 sixth = new Vector3(PivoePoint.position.x, PivoePoint.position.y, PivoePoint.position.z);

		// The first two words share row one when together they have fewer than 13 letters; word 1
		// then starts one empty slot width left of word 0's end. Otherwise word 1 starts a new row
		// 1.5 slot widths lower. For example, with a 4-letter word 0 and width w, second.x =
		// first.x - 5w: word 0 fills -w to -4w and word 1 starts at -6w.
		if (Words.Length == 2)
		{
			if (Words[0].Length + Words[1].Length < 13)
			{
				second = new Vector3(first.x - ((Words[0].Length + 1) * underWidth), first.y, -5);
			}
			else
			{
				second = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
			}

		}
		else
			if (Words.Length == 3)
			{
				// Only the lengths of the first two words decide the layout. With a pair on row
				// one, word 2 starts row two; without it, words 1 and 2 share row two whatever
				// their lengths.
				if (Words[0].Length + Words[1].Length < 13)
				{
					second = new Vector3(first.x - ((Words[0].Length + 1) * underWidth), first.y, -5);
					third = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
				}
				else
				{
					second = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
					third = new Vector3(first.x - ((Words[1].Length + 1) * underWidth), first.y - (underWidth * 1.5f), -5);
				}


			}
			else
			if (Words.Length == 4)
			{
				// With four words, a paired layout gives rows [0,1] and [2,3]. An unpaired layout
				// gives [0], [1,2], and [3] at 2.5 widths down.
				if (Words[0].Length + Words[1].Length < 13)
				{
					second = new Vector3(first.x - ((Words[0].Length + 1) * underWidth), first.y, -5);
					third = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
					fourth = new Vector3(first.x - ((Words[2].Length + 1) * underWidth), first.y - (underWidth * 1.5f), -5);
				}
				else
				{
					second = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
					third = new Vector3(first.x - ((Words[1].Length + 1) * underWidth), first.y - (underWidth * 1.5f), -5);
					fourth = new Vector3(first.x, first.y - (underWidth * 2.5f), -5);
				}


			}
			else
			if (Words.Length == 5)
			{
				// Five and six words extend the same pattern: row two sits 1.5 widths down and row
				// three 2.5. A row four at 3.5 exists only for six words without the first pair.
				if (Words[0].Length + Words[1].Length < 13)
				{
					second = new Vector3(first.x - ((Words[0].Length + 1) * underWidth), first.y, -5);
					third = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
					fourth = new Vector3(first.x - ((Words[2].Length + 1) * underWidth), first.y - (underWidth * 1.5f), -5);
					fifth = new Vector3(first.x, first.y - (underWidth * 2.5f), -5);
				}
				else
				{
					second = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
					third = new Vector3(first.x - ((Words[1].Length + 1) * underWidth), first.y - (underWidth * 1.5f), -5);
					fourth = new Vector3(first.x, first.y - (underWidth * 2.5f), -5);
					fifth = new Vector3(first.x - ((Words[3].Length + 1) * underWidth), first.y - (underWidth * 2.5f), -5);
				}
			}
			else
			if (Words.Length == 6)
			{
				if (Words[0].Length + Words[1].Length < 13)
				{
					second = new Vector3(first.x - ((Words[0].Length + 1) * underWidth), first.y, -5);
					third = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
					fourth = new Vector3(first.x - ((Words[2].Length + 1) * underWidth), first.y - (underWidth * 1.5f), -5);
					fifth = new Vector3(first.x, first.y - (underWidth * 2.5f), -5);
					sixth = new Vector3(first.x - ((Words[4].Length + 1) * underWidth), first.y - (underWidth * 2.5f), -5);
				}
				else
				{
					second = new Vector3(first.x, first.y - (underWidth * 1.5f), -5);
					third = new Vector3(first.x - ((Words[1].Length + 1) * underWidth), first.y - (underWidth * 1.5f), -5);
					fourth = new Vector3(first.x, first.y - (underWidth * 2.5f), -5);
					fifth = new Vector3(first.x - ((Words[3].Length + 1) * underWidth), first.y - (underWidth * 2.5f), -5);
					sixth = new Vector3(first.x, first.y - (underWidth * 3.5f), -5);
				}
			}
		// Creates one slot per character: slot i - 1 sits i widths left of the row anchor, so
		// index 0 is the right end of the row. Only as many arrays as there are words are rebuilt,
		// and a count of 0 or above 6 creates no slots.
		if (Words.Length == 1)
		{
			UnderGuessedPlace_1 = new Transform[Words[0].Length];
			for (int i = 1; i <= Words[0].Length; i++)
			{

				// Slots get z -5 whatever the pivot's z is.
				Vector3 pos = new Vector3(first.x - (i * underWidth), first.y, -5);
				tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
				UnderGuessedPlace_1.SetValue(tempOBJ.transform, i - 1);
			}
		}
		else
			if (Words.Length == 2)
			{
				UnderGuessedPlace_1 = new Transform[Words[0].Length];
				UnderGuessedPlace_2 = new Transform[Words[1].Length];

				for (int i = 1; i <= Words[0].Length; i++)
				{

					Vector3 pos = new Vector3(first.x - (i * underWidth), first.y, -5);
					tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
					UnderGuessedPlace_1.SetValue(tempOBJ.transform, i - 1);
				}
				// Word 1 hangs off the second anchor the same way, so that anchor decides whether
				// the word shares row one or starts row two.
				for (int j = 1; j <= Words[1].Length; j++)
				{
					Vector3 pos = new Vector3(second.x - (j * underWidth), second.y, -5);
					tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
					UnderGuessedPlace_2.SetValue(tempOBJ.transform, j - 1);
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
						Vector3 pos = new Vector3(first.x - (i * underWidth), first.y, -5);
						tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
						UnderGuessedPlace_1.SetValue(tempOBJ.transform, i - 1);
					}
					for (int j = 1; j <= Words[1].Length; j++)
					{
						Vector3 pos = new Vector3(second.x - (j * underWidth), second.y, -5);
						tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
						UnderGuessedPlace_2.SetValue(tempOBJ.transform, j - 1);
					}
					for (int k = 1; k <= Words[2].Length; k++)
					{

						Vector3 pos = new Vector3(third.x - (k * underWidth), third.y, -5);
						tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
						UnderGuessedPlace_3.SetValue(tempOBJ.transform, k - 1);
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

							Vector3 pos = new Vector3(first.x - (i * underWidth), first.y, -5);
							tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
							UnderGuessedPlace_1.SetValue(tempOBJ.transform, i - 1);
						}
						for (int j = 1; j <= Words[1].Length; j++)
						{
							Vector3 pos = new Vector3(second.x - (j * underWidth), second.y, -5);
							tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
							UnderGuessedPlace_2.SetValue(tempOBJ.transform, j - 1);
						}
						for (int k = 1; k <= Words[2].Length; k++)
						{

							Vector3 pos = new Vector3(third.x - (k * underWidth), third.y, -5);
							tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
							UnderGuessedPlace_3.SetValue(tempOBJ.transform, k - 1);
						}



						for (int l = 1; l <= Words[3].Length; l++)
						{
							Vector3 pos = new Vector3(fourth.x - (l * underWidth), fourth.y, -5);
							tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
							UnderGuessedPlace_4.SetValue(tempOBJ.transform, l - 1);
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

								Vector3 pos = new Vector3(first.x - (i * underWidth), first.y, -5);
								tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
								UnderGuessedPlace_1.SetValue(tempOBJ.transform, i - 1);
							}
							for (int j = 1; j <= Words[1].Length; j++)
							{
								Vector3 pos = new Vector3(second.x - (j * underWidth), second.y, -5);
								tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
								UnderGuessedPlace_2.SetValue(tempOBJ.transform, j - 1);
							}
							for (int k = 1; k <= Words[2].Length; k++)
							{

								Vector3 pos = new Vector3(third.x - (k * underWidth), third.y, -5);
								tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
								UnderGuessedPlace_3.SetValue(tempOBJ.transform, k - 1);
							}



							for (int l = 1; l <= Words[3].Length; l++)
							{
								Vector3 pos = new Vector3(fourth.x - (l * underWidth), fourth.y, -5);
								tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
								UnderGuessedPlace_4.SetValue(tempOBJ.transform, l - 1);
							}
							for (int m = 1; m <= Words[4].Length; m++)
							{
								Vector3 pos = new Vector3(fifth.x - (m * underWidth), fifth.y, -5);
								tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
								UnderGuessedPlace_5.SetValue(tempOBJ.transform, m - 1);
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

									Vector3 pos = new Vector3(first.x - (i * underWidth), first.y, -5);
									tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
									UnderGuessedPlace_1.SetValue(tempOBJ.transform, i - 1);
								}
								for (int j = 1; j <= Words[1].Length; j++)
								{
									Vector3 pos = new Vector3(second.x - (j * underWidth), second.y, -5);
									tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
									UnderGuessedPlace_2.SetValue(tempOBJ.transform, j - 1);
								}
								for (int k = 1; k <= Words[2].Length; k++)
								{

									Vector3 pos = new Vector3(third.x - (k * underWidth), third.y, -5);
									tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
									UnderGuessedPlace_3.SetValue(tempOBJ.transform, k - 1);
								}



								for (int l = 1; l <= Words[3].Length; l++)
								{
									Vector3 pos = new Vector3(fourth.x - (l * underWidth), fourth.y, -5);
									tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
									UnderGuessedPlace_4.SetValue(tempOBJ.transform, l - 1);
								}
								for (int m = 1; m <= Words[4].Length; m++)
								{
									Vector3 pos = new Vector3(fifth.x - (m * underWidth), fifth.y, -5);
									tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
									UnderGuessedPlace_5.SetValue(tempOBJ.transform, m - 1);
								}
								for (int q = 1; q <= Words[5].Length; q++)
								{
									Vector3 pos = new Vector3(sixth.x - (q * underWidth), sixth.y, -5);
									tempOBJ = Instantiate(UnderGuestIMG, pos, UnderGuestIMG.transform.rotation) as GameObject;
									UnderGuessedPlace_6.SetValue(tempOBJ.transform, q - 1);
								}


							}
	}

	void SettleWordsOnButtom_1()
	{
		// Moves the pressed tiles into word 0's slots in press order, so the k-th stored tile goes
		// to slot k. Each tile is shrunk to half, retagged Junk and loses its collider, so
		// raycasts skip it and M_LevelInitializeAndStart removes it by tag. The slot image under
		// it is hidden.
		int wordID = 0;
		// Starts at 1 because CheckLetter stores the first tile there. Entries left null by tags
		// without a case are skipped, so the slot numbering stays continuous.
		for (int i = 1; i < 20; i++)
		{
			if (LetterGameObjects[i] != null)
			{
				LetterGameObjects[i].tag = "Junk";
				LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
				LetterGameObjects[i].transform.position = UnderGuessedPlace_1[wordID].position;
				UnderGuessedPlace_1[wordID].gameObject.SetActive(false);
				LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
				wordID++;
			}

		}
	}

	void SettleWordsOnButtom_2()
	{
		// Same steps as SettleWordsOnButtom_1, for word 1 and UnderGuessedPlace_2.
		int wordID = 0;
		for (int i = 1; i < 20; i++)
		{
			if (LetterGameObjects[i] != null)
			{
				LetterGameObjects[i].tag = "Junk";
				LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
				LetterGameObjects[i].transform.position = UnderGuessedPlace_2[wordID].position;
				UnderGuessedPlace_2[wordID].gameObject.SetActive(false);
				LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
				wordID++;
			}

		}
	}

	void SettleWordsOnButtom_3()
	{
		// Same steps as SettleWordsOnButtom_1, for word 2 and UnderGuessedPlace_3.
		int wordID = 0;
		for (int i = 1; i < 20; i++)
		{
			if (LetterGameObjects[i] != null)
			{
				LetterGameObjects[i].tag = "Junk";
				LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
				LetterGameObjects[i].transform.position = UnderGuessedPlace_3[wordID].position;
				UnderGuessedPlace_3[wordID].gameObject.SetActive(false);
				LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
				wordID++;
			}

		}
	}

	void SettleWordsOnButtom_4()
	{
		// Same steps as SettleWordsOnButtom_1, for word 3 and UnderGuessedPlace_4.
		int wordID = 0;
		for (int i = 1; i < 20; i++)
		{
			if (LetterGameObjects[i] != null)
			{
				LetterGameObjects[i].tag = "Junk";
				LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
				LetterGameObjects[i].transform.position = UnderGuessedPlace_4[wordID].position;
				UnderGuessedPlace_4[wordID].gameObject.SetActive(false);
				LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
				wordID++;
			}

		}
	}

	void SettleWordsOnButtom_5()
	{
		// Same steps as SettleWordsOnButtom_1, for word 4 and UnderGuessedPlace_5.
		int wordID = 0;
		for (int i = 1; i < 20; i++)
		{
			if (LetterGameObjects[i] != null)
			{
				LetterGameObjects[i].tag = "Junk";
				LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
				LetterGameObjects[i].transform.position = UnderGuessedPlace_5[wordID].position;
				UnderGuessedPlace_5[wordID].gameObject.SetActive(false);
				LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
				wordID++;
			}

		}
	}

	void SettleWordsOnButtom_6()
	{
		// Same steps as SettleWordsOnButtom_1, for word 5 and UnderGuessedPlace_6.
		int wordID = 0;
		for (int i = 1; i < 20; i++)
		{
			if (LetterGameObjects[i] != null)
			{
				LetterGameObjects[i].tag = "Junk";
				LetterGameObjects[i].GetComponent<BoxCollider2D>().enabled = false;
				LetterGameObjects[i].transform.position = UnderGuessedPlace_6[wordID].position;
				UnderGuessedPlace_6[wordID].gameObject.SetActive(false);
				LetterGameObjects[i].transform.localScale = new Vector3(0.5f, 0.5f, 1);
				wordID++;
			}

		}
	}

	/// <summary>
	/// Fills every slot of the first open word at once and flags it. Returns true when a word was
	/// filled.
	/// </summary>
	public bool WordHelp()
	{
		// Stays -1 when every word is flagged; the method then returns false and changes nothing.
		int HelpID = -1;
		string UnderWordString = string.Empty;
		// This placeholder is replaced by the chosen slot array in the switch.
		Transform[] UnderGuessedPlaceHelper = new Transform[5];
		for (int i = 0; i < TrueGuessedList.Length; i++)
		{
			if (TrueGuessedList[i] == 0)
			{
				HelpID = i;
				break;
			}
		}
		if (HelpID != -1)
		{
			// An open word is never blanked in Words, because only success blanks and it also
			// flags, so its letters are still there to read.
			UnderWordString = Words[HelpID];
			switch (HelpID)
			{
				case 0:
					UnderGuessedPlaceHelper = UnderGuessedPlace_1;
					break;
				case 1:
					UnderGuessedPlaceHelper = UnderGuessedPlace_2;
					break;
				case 2:
					UnderGuessedPlaceHelper = UnderGuessedPlace_3;
					break;
				case 3:
					UnderGuessedPlaceHelper = UnderGuessedPlace_4;
					break;
				case 4:
					UnderGuessedPlaceHelper = UnderGuessedPlace_5;
					break;
				case 5:
					UnderGuessedPlaceHelper = UnderGuessedPlace_6;
					break;
			}
			// Places a letter prefab on every slot of the word. The slot count comes from
			// SetGuessedWordPlaces and equals the word's length. The flag only steers the hints:
			// the word stays in Words, so CheckSuccess can still match it if it is spelled.
			for (int i = 0; i < UnderGuessedPlaceHelper.Length; i++)
			{

				LoadLetter(UnderWordString[i].ToString(), UnderGuessedPlaceHelper[i]);
				TrueGuessedList[HelpID] = 1;
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Reveals one letter per call. The target word and the letter position are kept between calls
	/// in CurrentLetterCandidate and CurrentLetterCandidateIndex, and the target is chosen again, from
	/// its first letter, if that word gets marked in the meantime. When the last letter is shown, the
	/// word is marked and the position goes back to 0.
	/// </summary>
	public bool LetterHelp()
	{
		string UnderWordString = string.Empty;
		Transform UnderGuessedPlaceHelper = null;

		// On the first call, or after the last word was finished, the first open word is picked.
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

		// No open word is left when this is still -1, and the method returns false.
		if (CurrentLetterCandidate != -1)
		{
			// Takes the single letter at the current position and the slot with the same index.
			UnderWordString = Words[CurrentLetterCandidate].Substring(CurrentLetterCandidateIndex, 1);
			switch (CurrentLetterCandidate)
			{
				case 0:
					UnderGuessedPlaceHelper = UnderGuessedPlace_1[CurrentLetterCandidateIndex];
					break;
				case 1:
					UnderGuessedPlaceHelper = UnderGuessedPlace_2[CurrentLetterCandidateIndex];
					break;
				case 2:
					UnderGuessedPlaceHelper = UnderGuessedPlace_3[CurrentLetterCandidateIndex];
					break;
				case 3:
					UnderGuessedPlaceHelper = UnderGuessedPlace_4[CurrentLetterCandidateIndex];
					break;
				case 4:
					UnderGuessedPlaceHelper = UnderGuessedPlace_5[CurrentLetterCandidateIndex];
					break;
				case 5:
					UnderGuessedPlaceHelper = UnderGuessedPlace_6[CurrentLetterCandidateIndex];
					break;

			}

			LoadLetter(UnderWordString, UnderGuessedPlaceHelper);
			CurrentLetterCandidateIndex++;
			// For a three-letter word, three calls show positions 0, 1 and 2. After the third call
			// the position reaches 3, which equals the length, so the word is flagged and the
			// state resets.
			if (CurrentLetterCandidateIndex == Words[CurrentLetterCandidate].Length)
			{
				TrueGuessedList[CurrentLetterCandidate] = 1;
				CurrentLetterCandidate = -1;
				CurrentLetterCandidateIndex = 0;
			}
			return true;
		}
		else
		{
			return false;
		}



	}

	void LoadLetter(string InputLetter, Transform UnderLetterTransform)
	{
		// Maps one letter to an alphabet prefab under Resources/Prefabs/Alphabet/Season_1 and
		// places a copy on the slot, with its collider off and at half scale to match the settled
		// tiles. A letter with no case creates nothing. Unlike the settle methods, this leaves the
		// slot active, and the copy keeps the prefab's tag.
		switch (InputLetter)
		{
			// The cases differ only in the prefab path.
			case "آ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/A") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ا":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/a 1") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ب":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/b") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "پ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/p") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ت":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/t") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ث":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/c 3point") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ج":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/j") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ح":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/h") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "خ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/kh") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "چ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/ch") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "د":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/d") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ذ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/zal") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "س":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/sin") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ش":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/sh") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ع":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/ein") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "غ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/ghein") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ف":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/f") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ص":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/sad") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ض":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/zad") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ک":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/kaf") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "گ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/gaf") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ه":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/ha") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ی":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/ya") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "م":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/m") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ن":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/n") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "و":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/vav") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ل":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/lam") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ز":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/z r") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ژ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/zh") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ط":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/ta") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ظ":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/za") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ر":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/r") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
			case "ق":
				{
					GameObject tempLetterOBJ;
					GameObject myPrefab = Resources.Load("Prefabs/Alphabet/Season_1/ghaf") as GameObject;
					tempLetterOBJ = Instantiate(myPrefab, UnderLetterTransform.position, UnderLetterTransform.rotation) as GameObject;
					tempLetterOBJ.GetComponent<BoxCollider2D>().enabled = false;
					tempLetterOBJ.transform.localScale = new Vector3(0.5f, 0.5f, 1);
				}
				break;
		}
	}

	/// <summary>
	/// Stores the string as given; only the exact value "True" turns the sounds on.
	/// </summary>
	public void SoundOnOff(string Sstate)
	{
		SoundState = Sstate;
	}

	/// <summary>
	/// Moves on to the next level. In the themed sets, when a set runs out, SeasonType and
	/// CurrentLevelID are changed in place, so the next if block runs in the same call and begins
	/// the next set. The order is Animals, Foods, Objects, Cities, then AllInOne. CurrentLevelID is
	/// set to 0 there, so the next block saves and loads level 1 of the new set.
	/// </summary>
	public void NextLevel()
	{
		// LoadLevel does not end this method. The blocks below test SeasonType, which stays
		// 1000notes, so none of them run.
		if (SeasonType == "1000notes")
		{
			Application.LoadLevel(CurrentLevelID + 1);
		}
		if (SeasonType == "Animals")
		{
			// Level caps per set are Animals 100, Foods 120, Objects 240, Cities 125 and AllInOne
			// 715. Below the cap, the set and the next level number are saved and the current
			// scene reloads, so Start picks them up.
			if (CurrentLevelID < 100)
			{
				PlayerPrefs.SetString("SeasonType", "Animals");
				PlayerPrefs.SetInt("Current_LevelID_Animals", CurrentLevelID + 1);
				Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
				// For example, after Animals level 100 the set becomes Foods with level 0. The
				// Foods block then saves level 1 and reloads the scene.
				PlayerPrefs.SetString("SeasonType", "Foods");
				SeasonType = "Foods";
				CurrentLevelID = 0;
			}
		}
		if (SeasonType == "Foods")
		{
			if (CurrentLevelID < 120)
			{
				PlayerPrefs.SetString("SeasonType", "Foods");
				PlayerPrefs.SetInt("Current_LevelID_Foods", CurrentLevelID + 1);
				Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
				PlayerPrefs.SetString("SeasonType", "Objects");
				SeasonType = "Objects";
				CurrentLevelID = 0;
			}
		}
		if (SeasonType == "Objects")
		{
			if (CurrentLevelID < 240)
			{
				PlayerPrefs.SetString("SeasonType", "Objects");
				PlayerPrefs.SetInt("Current_LevelID_Objects", CurrentLevelID + 1);
				Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
				PlayerPrefs.SetString("SeasonType", "Cities");
				SeasonType = "Cities";
				CurrentLevelID = 0;
			}
		}
		if (SeasonType == "Cities")
		{
			if (CurrentLevelID < 125)
			{
				PlayerPrefs.SetString("SeasonType", "Cities");
				PlayerPrefs.SetInt("Current_LevelID_Cities", CurrentLevelID + 1);
				Application.LoadLevel(Application.loadedLevel);
			}
			else
			{
				PlayerPrefs.SetString("SeasonType", "AllInOne");
				SeasonType = "AllInOne";
				CurrentLevelID = 0;
			}
		}
		if (SeasonType == "AllInOne")
		{
			// Past AllInOne level 715 nothing is saved or loaded.
			if (CurrentLevelID < 715)
			{
				PlayerPrefs.SetString("SeasonType", "AllInOne");
				PlayerPrefs.SetInt("Current_LevelID_AllInOne", CurrentLevelID + 1);
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}

	public int GetWordCount()
	{
		// Counts letters, not words, by adding the lengths of entries that are not yet blanked.
		// With open words of 3 and 5 letters and a found 4-letter word, it returns 8.
		int i = 0;
		for (int j = 0; j < Words.Length; j++)
		{
			if (Words[j] != string.Empty)
				i += Words[j].Length;
		}
		return i;
	}
}
