// The Player's MultiPlayerScene: each builds its scene's objects, as the engine's scene file would.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static class MultiPlayerScene
{
	/// <summary>The word kinds as StartPlaying's cases spell them (display forms of AllInOne, Objects,
	/// Animals, Foods, Cities and countries, 1000 notes).</summary>
	public static readonly string[] Kinds = { "ﻪﻗﺮﻔﺘﻣ", "ﺀﺎﯿﺷﺍ", "ﺕﺎﻧﺍﻮﯿﺣ", "ﺎﻫ ﯽﮐﺍﺭﻮﺧ", "ﺎﻫﺭﻮﺸﮐ ﻭ ﺎﻫﺮﻬﺷ", "ﻪﺘﮑﻧ ﮏﯾ ﻭ ﺭﺍﺰﻫ" };

	/// <summary>The board and level screen, the host and join panels and the round's panel.</summary>
	public static void MultiPlayer()
	{
		// The board and the level screen, as a season level has them: LevelManager lays out the
		// round's words (AutoArrange) and their slots from Point.
		LevelScenes.CameraAndWords();
		var lm = LevelScenes.Manager();
		var c = LevelScenes.LevelUI();
		Build.Add<AutoArrange>(lm.gameObject, a => a.GearOBJ = Build.Image("Gear", c, false).gameObject);

		var m = Build.Add<MultiPlayerManager>(Build.Obj("MultiPlayerManager"));
		var select = Build.Image("SelectionTypePanel", c).transform;
		m.SelectionTypeAnimator = Build.Add<Animator>(select.gameObject, a => a.SetBool("In", true));
		m.TypeSelectionMessage = Build.Text("TypeSelectionMessage", select);
		m.StartServerBTN = Build.Button("StartServerBTN", select, m.StartServer);
		m.StartClientBTN = Build.Button("StartClientBTN", select, m.StartClient);
		m.ScanShowList = Build.Dropdown("ScanShowList", select);
		m.ScanShowList.gameObject.SetActive(false);
		m.ConnectToNetworkBTN = Build.Button("ConnectToNetworkBTN", select, m.connect, false);
		m.SetNamePanel = Build.Image("SetNamePanel", select, false).gameObject;
		m.InputName = Build.Input("InputName", m.SetNamePanel.transform, _ => m.InputNameChanged());
		m.ShowInputNameTXT = Build.Text("ShowInputNameTXT", m.SetNamePanel.transform);
		Build.Button("SetNameBTN", m.SetNamePanel.transform, m.SetName);
		Build.Button("TestServerBTN", select, m.testSetver);
		Build.Button("TestClientBTN", select, m.testclint);

		// The round's panel comes in once a name is set (SetName enables its animator).
		var manage = Build.Image("MultiPlayerManagePanel", c).transform;
		m.MultiPlayerManagePanelAnimator = Build.Add<Animator>(manage.gameObject, a => a.enabled = false);
		m.MultiManageDimentionDD = Build.Dropdown("MultiManageDimentionDD", manage, "3x3", "4x4", "5x5");
		m.MultiManageWordDD = Build.Dropdown("MultiManageWordDD", manage, Kinds);
		m.MultiManageStartBTN = Build.Button("MultiManageStartBTN", manage, m.StartPlaying);
		m.MultiStartPlayingBTN = Build.Button("MultiStartPlayingBTN", manage, m.StartPlaying);
		m.StopBTN = Build.Button("StopBTN", manage, m.StopGame);
		m.CloseMultiPanelBTN = Build.Button("CloseMultiPanelBTN", manage, m.CloseMultiManagerPanel);
		m.MultiPlayerManagerDescriptionTXT = Build.Text("MultiPlayerManagerDescriptionTXT", manage);
	}

	public static void RegisterPrefabs()
	{
		Engine.AddPrefab("Prefabs/MultiPlayer/distributer", go => go.tag = "DistributerOBJ", typeof(Distributer), typeof(NetworkView));
	}
}
