// The Player's LevelScenes: each builds its scene's objects, as the engine's scene file would.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class LevelScenes
{
	/// <summary>A season level: AutoArrange lays out the board of the saved season's level.</summary>
	public static void AutoLevelMain()
	{
		CameraAndWords();
		var manager = Manager();
		var arrange = Build.Add<AutoArrange>(manager.gameObject);
		var c = LevelUI();
		arrange.GearOBJ = Build.Image("Gear", c).gameObject;
		WinPanel(c, manager.NextLevel);
	}

	// Where the scene's author left the tiles before the reposition script snaps them, by grid
	// size 2, 3 or 4 (left to right, top to bottom), and their scale.
	static readonly float[][] RoughX = { new[] { -2f, 2.8f }, new[] { -3f, 0.3f, 3.6f }, new[] { -3.4f, -0.9f, 1.7f, 4.2f } };
	static readonly float[][] RoughY = { new[] { 3.5f, -1.3f }, new[] { 4.4f, 1.15f, -2.1f }, new[] { 5f, 2.5f, 0f, -2.5f } };
	static readonly float[] Scale = { 3f, 2f, 1.65f };

	/// <summary>A notes level: the tiles of DataBase/final row id, one word after another in a
	/// snake from the top right (so each word is a path of touching cells), on a grid of 4, 9 or
	/// 16 cells that the reposition script of that size snaps.</summary>
	public static void Notes(int id)
	{
		CameraAndWords();
		Build.Add<SimpleRead>(Build.Obj("SimpleRead"));
		Manager();
		var c = LevelUI();
		var next = WinPanel(c, null);
		next.onClick.AddListener(Build.Add<WinPanelScript>(next.gameObject).NextLevel);
		var row = MonsterContainer.Load("DataBase/final").Monsters.First(m => m.ID == id);
		string letters = string.Concat(new[] { row.Word1, row.Word2, row.Word3, row.Word4, row.Word5, row.Word6 }.Where(w => w != null));
		int size = letters.Length <= 4 ? 2 : letters.Length <= 9 ? 3 : 4, g = size - 2;
		for (int k = 0; k < letters.Length; k++)
		{
			int r = k / size, col = r % 2 == 0 ? size - 1 - k % size : k % size;
			var prefab = (GameObject)Resources.Load("Prefabs/Alphabet/Season_1/" + Prefabs.Letters[Prefabs.Persian.IndexOf(letters[k]), 0]);
			var tile = (GameObject)Object.Instantiate(prefab, new Vector3(RoughX[g][col], RoughY[g][r], 0), Quaternion.identity);
			tile.name = prefab.name;
			tile.transform.localScale = new Vector3(Scale[g], Scale[g], 1);
		}
		var reposition = Build.Obj("Reposition");
		LayerMask mask = 1 << Prefabs.LetterLayer;
		if (size == 2) Build.Add<Season_1_Reposition>(reposition, s => s.mask = mask);
		else if (size == 3) Build.Add<Season_2_Reposition>(reposition, s => s.mask = mask);
		else Build.Add<season_3_reposition>(reposition, s => s.mask = mask);
	}

	/// <summary>The camera and the word tables, first so that they load before the level reads them.
	/// Not named WordList: the first copy takes that name in Start, and later copies, finding it, go.</summary>
	public static void CameraAndWords()
	{
		Build.Camera();
		Build.Add<WordList>(Build.Obj("WordListOBJ", null, tag: "wordList"));
	}

	/// <summary>The level's LevelManager (tag LevelManager) with its sound, made before the level
	/// screen so that it has its words when UiManager asks for them.</summary>
	public static LevelManager Manager()
	{
		var go = Build.Obj("LevelManager", null, tag: "LevelManager");
		Build.Add<AudioSource>(go);
		return Build.Add<LevelManager>(go);
	}

	/// <summary>The level screen: the canvas (tag UI) with UiManager (tag UIManager), its counters,
	/// gems, typed word, hint, settings, about, sale and exit panels and fades; and the answer
	/// slots' pivot, Point. Gives the canvas.</summary>
	public static Transform LevelUI()
	{
		var c = Build.Obj("Canvas", null, tag: "UI").transform;
		var u = Build.Add<UiManager>(Build.Obj("UiManager", c, tag: "UIManager"));
		Build.Add<AudioSource>(u.gameObject);
		u.LevelNumberShow = Build.Text("LevelNumberTXT", c);
		u.AllCoinShow = Build.Text("AllCoinTXT", c);
		u.GemsIMG = new[] { Build.Image("Gem_1", c), Build.Image("Gem_2", c), Build.Image("Gem_3", c) };
		Build.Text("GuessedWord", c);
		Build.Button("HelpBTN", c, u.ActiveHelp);
		var help = u.HelpChoice = Build.Image("HelpChoice", c, false).gameObject;
		u.PoemHelpBTN = Build.Button("PoemHelpBTN", help.transform, u.PoemHelp);
		Build.Button("WordHelpBTN", help.transform, u.WordHelp);
		Build.Button("LetterHelpBTN", help.transform, u.LetterHelp);
		Build.Button("HelpCloseBTN", help.transform, u.DeactiveHelp);
		var poem = u.PoemPanel = Build.Image("PoemPanel", c, false).gameObject;
		Build.Text("Description", poem.transform);
		Build.Button("PoemCloseBTN", poem.transform, u.DeactivePoemHelp);
		Build.Button("SettingBTN", c, u.SettingPanelIn);
		var settings = Build.Image("SettingPanel", c).transform;
		Build.Add<Animator>(settings.gameObject, a => a.enabled = false);
		u.OnSoundSprite = new Sprite { name = "SoundOn" };
		u.OffSoundSprite = new Sprite { name = "SoundOff" };
		u.SoundIMG = Build.Button("SoundBTN", settings, u.SoundOnOff).GetComponent<Image>();
		u.SoundIMG.sprite = u.OnSoundSprite;
		Build.Button("AboutBTN", settings, u.AboutOn);
		Build.Button("ReloadBTN", settings, u.Reload);
		Build.Button("RecordsBTN", settings, u.SetRecordSceneLoad);
		Build.Button("ExitBTN", settings, u.ExitScene);
		var about = u.AboutPanel = Build.Image("AboutPanel", c, false).gameObject;
		Build.Button("AboutCloseBTN", about.transform, u.AboutOff);
		var sale = Build.Image("SellmentPanel", c, false).gameObject;
		Build.Add<Animator>(sale);
		Build.Text("SellmentText", sale.transform);
		u.ExitPanel = Build.Fades(c, out u.FadeScreen, out u.FadeScreen_black);
		Build.Obj("Point", null, 4.5f, -4f);
		return c;
	}

	/// <summary>The win panel (tag WinPanel), waiting off screen until its animator is enabled: the
	/// description first (a notes level writes into its first text), the coins, and the Next button.</summary>
	public static Button WinPanel(Transform c, Action next)
	{
		var w = Build.Image("WinPanel", c).gameObject;
		w.tag = "WinPanel";
		Build.Add<Animator>(w, a => a.enabled = false);
		Build.Text("Description", w.transform);
		Build.Text("CoinTXT", w.transform);
		return Build.Button("NextLevelBTN", w.transform, next);
	}
}
