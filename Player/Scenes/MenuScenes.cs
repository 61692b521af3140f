// The Player's MenuScenes: each builds its scene's objects, as the engine's scene file would.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class MenuScenes
{
	/// <summary>The camera and the canvas with the two fade screens and the exit panel, all hidden.</summary>
	static Transform Canvas(out Transform fade, out Transform black, out GameObject exit)
	{
		Build.Camera();
		var c = Build.Obj("Canvas").transform;
		exit = Build.Fades(c, out fade, out black);
		return c;
	}

	/// <summary>A menu item that the intro shows and the way out hides.</summary>
	static Animator Item(Component c)
	{
		c.gameObject.SetActive(false);
		return Build.Add<Animator>(c.gameObject);
	}

	static Animator Btn(string name, Transform parent, Action onClick) => Build.Animated(name, parent, onClick, false);

	/// <summary>MainMenu's script with its sound, fades and exit panel; each scene adds its buttons.</summary>
	static MainMenu Menu(out Transform c)
	{
		c = Canvas(out var fade, out var black, out var exit);
		var m = Build.Add<MainMenu>(Build.Obj("MainMenu", c));
		Build.Add<AudioSource>(m.gameObject);
		m.FadeScreen = fade;
		m.FadeScreen_black = black;
		m.ExitPanel = exit;
		return m;
	}

	// Each handler's index in ButtonsAnimator names its own button: LoadSingleUserSelection 1 and
	// AboutPnlIn 4 here; LoadTower(0), GoToLoadLevel 1, LoadPreNotes 2 in SingleUserSelection;
	// PostcommandBTN 4 in About; LoadNotes 0 in PreNotes.
	public static void MainMenu()
	{
		var m = Menu(out var c);
		m.ButtonsAnimator = new[] { Btn("RecordsBTN", c, m.LoadSetRecordScene), Btn("SingleUserBTN", c, m.LoadSingleUserSelection),
			Btn("MultiPlayerBTN", c, m.LoadMultiPlayerScene), Btn("StarBTN", c, m.GiveStarToGame), Btn("AboutBTN", c, m.AboutPnlIn) };
		var guide = Build.Add<Guide>(Build.Obj("Guide", c));
		var panel = Build.Image("GuidePannel", guide.transform).transform;
		guide.GuidePannel = panel.gameObject;
		guide.Part_1 = Build.Text("Part_1", panel, "1/3").gameObject;
		guide.Part_2 = Build.Text("Part_2", panel, "2/3", false).gameObject;
		guide.Part_3 = Build.Text("Part_3", panel, "3/3", false).gameObject;
		Build.Button("GuideBTN_1", panel, guide.Load_Part_1);
		Build.Button("GuideBTN_2", panel, guide.Load_Part_2);
		Build.Button("GuideBTN_3", panel, guide.Load_Part_3);
		Build.Button("GuideCloseBTN", panel, guide.CloseGuidePanel);
		// Not named WordList: the first copy takes that name in Start, and later copies, finding it, go.
		Build.Add<WordList>(Build.Obj("WordListOBJ", null, tag: "wordList"));
	}

	public static void SingleUserSelection()
	{
		var m = Menu(out var c);
		m.LoadSceneOBJ = Build.Image("LoadSceneOBJ", c, false).gameObject;
		Build.Text("LoadingTXT", m.LoadSceneOBJ.transform);
		m.progressBar = Build.Add<Slider>(Build.Obj("ProgressBar", m.LoadSceneOBJ.transform));
		m.ButtonsAnimator = new[] { Btn("TowerBTN", c, () => m.LoadTower(0)), Btn("SeasonsBTN", c, m.GoToLoadLevel), Btn("NotesBTN", c, m.LoadPreNotes) };
	}

	public static void About()
	{
		var m = Menu(out var c);
		m.ButtonsAnimator = new[] { Item(Build.Image("Logo", c)), Item(Build.Text("AboutTitle", c)),
			Item(Build.Text("AboutText", c)), Btn("StarBTN", c, m.GiveStarToGame), Btn("SupportBTN", c, m.PostcommandBTN) };
	}

	public static void PreNotes()
	{
		var m = Menu(out var c);
		m.ButtonsAnimator = new[] { Btn("NotesStartBTN", c, m.LoadNotes) };
	}

	public static void SeasonSelection()
	{
		var c = Canvas(out var fade, out var black, out var exit);
		var s = Build.Add<SeasonSelection>(Build.Obj("SeasonSelection", c));
		Build.Add<AudioSource>(s.gameObject);
		s.FadeScreen = fade;
		s.FadeScreen_black = black;
		s.ExitPanel = exit;
		// What a new player sees: SetNumbers writes these only from the second visit on.
		s.AllLevelIDTXT = Build.Text("AllLevelIDTXT", c, "0");
		s.AllGemeTXT = Build.Text("AllGemeTXT", c, "0");
		s.AllCoinTXT = Build.Text("AllCoinTXT", c, "300");
		Button Season(string name, Action onClick, bool open)
		{
			var b = Btn(name, c, onClick).GetComponent<Button>();
			b.interactable = open;
			return b;
		}
		var notes = Season("NotesBTN", s.LoadLiteratureSeason, true);
		s.AllInOneBTN = Season("AllInOneBTN", s.LoadallInOneSeason, false);
		s.AnimalBTN = Season("AnimalBTN", s.LoadAnimalsSeason, true);
		s.FoodBTN = Season("FoodBTN", s.LoadFoodsSeason, false);
		s.CityBTN = Season("CityBTN", s.LoadCitiesSeason, false);
		s.ObjectBTN = Season("ObjectBTN", s.LoadObjectsSeason, false);
		// In the order of the handlers' indices: notes 0, AllInOne 1, Animals 2, Foods 3, Cities 4 (Objects also says 0).
		s.Buttons_Animator = new[] { notes, s.AllInOneBTN, s.AnimalBTN, s.FoodBTN, s.CityBTN, s.ObjectBTN }.Select(b => b.gameObject).ToArray();
		Build.Button("StarBTN", c, s.GiveStarToGame);
	}

	public static void LevelSelection()
	{
		var c = Canvas(out var fade, out var black, out var exit);
		var l = Build.Add<LoaderManager>(Build.Obj("LoaderManager", c));
		Build.Add<AudioSource>(l.gameObject);
		l.FadeScreen = fade;
		l.FadeScreen_black = black;
		l.ExitPanel = exit;
		l.numbers = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
		Image Digit(int n)
		{
			var image = Build.Image("ShowNumber_" + n, c);
			image.sprite = l.numbers[0];
			return image;
		}
		l.ShowNumber_4 = Digit(4);
		l.ShowNumber_3 = Digit(3);
		l.ShowNumber_2 = Digit(2);
		l.ShowNumber_1 = Digit(1);
		l.Cycle_1 = Build.Image("Cycle_1", c);
		l.Cycle_2 = Build.Image("Cycle_2", c);
		l.Cycle_3 = Build.Image("Cycle_3", c);
		l.PrevBTN = Build.Button("PrevBTN", c, l.DecCounter);
		l.StartBTN = Build.Button("StartBTN", c, l.LoadLevel);
		l.NextBTN = Build.Button("NextBTN", c, l.IncCounter);
		Build.Button("StarBTN", c, l.GiveStarToGame);
	}
}
