// Helpers the Player's scene builders use to lay out objects, as the engine's scene files would.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>A new object at (x, y), under parent when one is given.</summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> init = null) where T : Component
	{
		var c = go.AddComponent<T>();
		init?.Invoke(c);
		return c;
	}

	public static GameObject Camera()
	{
		var go = Obj("Main Camera", null, 0, 0, "MainCamera");
		go.transform.localPosition = new Vector3(0, 0, -10);
		Add<UnityEngine.Camera>(go);
		return go;
	}

	public static Text Text(string name, Transform parent, string text = "", bool active = true) =>
		Add<Text>(Obj(name, parent, active: active), t => t.text = text);

	public static Image Image(string name, Transform parent, bool active = true) => Add<Image>(Obj(name, parent, active: active));

	/// <summary>A canvas's fade screens and exit panel, hidden, as the scripts' fades and way out read them.</summary>
	public static GameObject Fades(Transform canvas, out Transform fade, out Transform black)
	{
		fade = Image("FadeScreen", canvas, false).transform;
		black = Image("FadeScreen_black", canvas, false).transform;
		var exit = Image("ExitPanel", canvas, false).gameObject;
		Text("ExitMessage", exit.transform);
		return exit;
	}

	/// <summary>A button wired to the handler the scene's script offers for it.</summary>
	public static Button Button(string name, Transform parent, Action onClick, bool active = true)
	{
		var b = Add<Button>(Obj(name, parent, active: active));
		Add<Image>(b.gameObject);
		if (onClick != null) b.onClick.AddListener(onClick);
		return b;
	}

	public static InputField Input(string name, Transform parent, Action<string> onChanged = null)
	{
		var f = Add<InputField>(Obj(name, parent));
		if (onChanged != null) f.onValueChanged.AddListener(onChanged);
		return f;
	}

	public static Dropdown Dropdown(string name, Transform parent, params string[] options)
	{
		var d = Add<Dropdown>(Obj(name, parent));
		d.captionText = Text(name + "Label", d.transform);
		foreach (var o in options) d.options.Add(new Dropdown.OptionData(o));
		d.value = 0;
		return d;
	}

	/// <summary>An animator on an object of its own, as the menus' animated buttons have.</summary>
	public static Animator Animated(string name, Transform parent, Action onClick, bool active = true)
	{
		var b = Button(name, parent, onClick, active);
		return Add<Animator>(b.gameObject);
	}
}
