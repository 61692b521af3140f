// The Player's PuzzleScenes: each builds its scene's objects, as the engine's scene file would.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class PuzzleScenes
{
	/// <summary>The three modes (buttons that the intro shows) and the dictionary that stays for the puzzle.</summary>
	public static void FirstPuzzleLoader()
	{
		Build.Camera();
		var c = Build.Obj("Canvas").transform;
		var m = Build.Add<PuzzleMainMenue>(Build.Obj("PuzzleMainMenue", c));
		Build.Add<AudioSource>(m.gameObject);
		m.ExitPanel = Build.Fades(c, out m.FadeScreen, out m.FadeScreen_black);
		GameObject Mode(string name, Action onClick) => Build.Animated(name, c, onClick, false).gameObject;
		m.Buttons_Animator = new[] { Mode("TowerBTN", m.LoadPuzzle_Tower), Mode("RainingBTN", m.LoadPuzzle_Raining), Mode("TutorialBTN", m.LoadPuzzle_Tutorial) };
		Build.Button("StarBTN", c, m.GiveStarToGame);
		// Not named PuzzleWordList: the first copy takes that name in Start and is kept, and later copies, finding it, go.
		Build.Add<PuzzleWordList>(Build.Obj("PuzzleWordListOBJ"));
	}

	static GameObject Shape(string name, bool active = true) =>
		Build.Add<SpriteRenderer>(Build.Obj(name, active: active), r => r.sprite = new Sprite()).gameObject;

	static Text[] Texts(Transform parent, params string[] names) => names.Select(n => Build.Text(n, parent)).ToArray();

	/// <summary>The board (PuzzleManager sizes the boxes and lays the tiles on the bottom one), its panels, and UiManager's fades.</summary>
	public static void Puzzle()
	{
		Build.Camera();
		var p = Build.Add<PuzzleManager>(Build.Obj("PuzzleManager", tag: "LevelManager"));
		Build.Add<AudioSource>(p.gameObject);
		p.AlghabetLetterSprites = Enumerable.Range(0, 32).Select(_ => new Sprite()).ToArray();
		p.LetterBorderSprites = Enumerable.Range(0, 8).Select(_ => new Sprite()).ToArray();
		p.ButtomBox = Shape("ButtomBox");
		Build.Add<BoxCollider2D>(p.ButtomBox); // the floor the tiles fall onto, which taps pass through
		p.ButtomBox.layer = Physics2D.IgnoreRaycastLayer;
		p.TopBox = Shape("TopBox");
		p.MiddleBox = Shape("MiddleBox");
		p.cylinder = Shape("Cylinder"); // the link drawn between two chained letters
		p.BorderOBJ = Shape("BorderOBJ", false); // the column edge lit when raining stacks near the top
		p.SubmitPointer = Shape("SubmitPointer", false);

		var c = Build.Obj("Canvas").transform;
		var top = Texts(c, "BestRecordTXT", "CurrentRecordTXT", "AllCoinTXT", "GuessedWord");
		(p.BestRecordTXT, p.CurrentRecordTXT, p.AllCoinTXT) = (top[0], top[1], top[2]);
		p.FadingTXT = Build.Text("FadingTXT", c, active: false);
		p.FadinRewardTXT = Build.Text("FadinRewardTXT", c, active: false);
		var bottom = Build.Obj("ButtomPanel", c).transform;
		Build.Button("PauseBTN", bottom, p.ShowPausePanel);
		Build.Button("FinishBTN", bottom, p.ShowfinishMessagePanel);

		var start = Build.Image("StartPanel", c).transform;
		p.StartPanel = start.gameObject;
		p.PuzzleStartYourCoin = Build.Text("PuzzleStartYourCoin", start);
		p.PuzzleStartMessagen = Build.Text("PuzzleStartMessagen", start);
		Build.Button("StartBTN", start, p.ManualStart);
		Build.Button("StartBackBTN", start, p.GoBackToMainScene);
		p.BuyDilogAnimator = Build.Add<Animator>(Build.Image("BuyDialog", c, false).gameObject);
		Build.Text("BuyMessage", p.BuyDilogAnimator.transform);

		p.PausePanel = Build.Image("PausePanel", c, false).gameObject;
		Build.Button("ResumeBTN", p.PausePanel.transform, p.HidePAusePanel);
		Build.Button("PauseBackBTN", p.PausePanel.transform, p.GoBackToMainScene);
		p.FinishLevelMessagePanel = Build.Image("FinishLevelMessagePanel", c, false).gameObject;
		Build.Text("FinishQuestion", p.FinishLevelMessagePanel.transform);
		Build.Button("FinishYesBTN", p.FinishLevelMessagePanel.transform, p.ManualFinishLevel);
		Build.Button("FinishNoBTN", p.FinishLevelMessagePanel.transform, p.CancellfinishMessagePanel);

		// The result panel waits off screen; FinishLevel enables its animator and slides it in.
		var win = Build.Image("WinPanel", c).transform;
		win.tag = "WinPanel";
		Build.Add<Animator>(win.gameObject, a => a.enabled = false);
		var final = Texts(win, "FinalTitleTXT", "FinalCurrentScoreTXt", "FinalBestScoreTXt", "FinalEarnedCoinTXT", "FinalAllCoinTXT");
		(p.FinalTitleTXT, p.FinalCurrentScoreTXt, p.FinalBestScoreTXt, p.FinalEarnedCoinTXT, p.FinalAllCoinTXT) = (final[0], final[1], final[2], final[3], final[4]);
		Build.Button("ReplyBTN", win, p.Reply);
		Build.Button("PostRecordBTN", win, p.PostRecord);
		Build.Button("WinBackBTN", win, p.GoBackToMainScene);

		p.TutorialPanel = Build.Image("TutorialPanel", c, false).gameObject;
		p.TutorMSG = Build.Text("TutorMSG", p.TutorialPanel.transform);
		Build.Button("TutorialBackBTN", p.TutorialPanel.transform, p.GoBackToMainScene);

		var ui = Build.Add<UiManager>(Build.Obj("UiManager", c, tag: "UIManager"));
		Build.Add<AudioSource>(ui.gameObject);
		ui.ExitPanel = Build.Fades(c, out ui.FadeScreen, out ui.FadeScreen_black);
		ui.SoundIMG = Build.Image("SoundIMG", c, false);
	}

	public static void RegisterPrefabs()
	{
		// A letter tile: a blank one-unit sprite that falls in its column onto whatever is below it.
		Engine.AddPrefab("Prefabs/Puzzle/PuzzleLetter", go =>
		{
			Build.Add<SpriteRenderer>(go, r => r.sprite = new Sprite());
			Build.Add<BoxCollider2D>(go);
			Build.Add<Rigidbody2D>(go, b => b.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation);
		});
		// The frame over a highlighted word's last letter; it has no collider, so a tap there reaches the tile.
		Engine.AddPrefab("Prefabs/Puzzle/LetterBordered", go => Build.Add<SpriteRenderer>(go, r => r.sprite = new Sprite()));
	}
}
