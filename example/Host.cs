using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The engine host's part and no more: starts the game at scene 0, runs frames, hands over from the
/// intro camera when a level has loaded, and turns typed commands into input.
/// </summary>
public static class Host
{
	public const string Commands = "Commands: press NAME, doubletap, key NAME, wait SECONDS, text PATH, drag X1 Y1 X2 Y2, where PATH, quit";

	public static void Start()
	{
		Scenes.Register();
		Engine.Reset();
		Engine.LoadLevel(0);
	}

	public static void Frame()
	{
		Engine.Frame();
		// The intro's animation event at its end, once the level's scripts have started.
		if (Engine.framesSinceLoad == 1 && Application.loadedLevelName.StartsWith("level"))
			UnityEngine.Object.FindObjectOfType<cameraAction>().startGame();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quitRequested; i++)
			Frame();
	}

	/// <summary>
	/// Presses the active object named name at its point on the screen of a camera that sees it: the
	/// mouse button and a touch there for one frame, then the release, and a frame for what it opened.
	/// </summary>
	public static bool Press(string name)
	{
		if (Engine.framesSinceLoad == 0)
			Frame();
		foreach (BoxCollider box in UnityEngine.Object.FindObjectsOfType<BoxCollider>())
			foreach (Camera cam in UnityEngine.Object.FindObjectsOfType<Camera>())
			{
				Vector3 p = cam.WorldToScreenPoint(box.transform.position);
				RaycastHit hit;
				if (box.name != name || !cam.enabled || p.z <= 0 || p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height
					|| !Physics.Raycast(cam.ScreenPointToRay(p), out hit) || hit.transform != box.transform)
					continue;
				Input.SetMouse(p, true);
				Input.SetTouches(new Touch { position = p, tapCount = 1 });
				Frame();
				Input.SetMouse(p, false);
				Input.SetTouches();
				Frame();
				Frame();
				return true;
			}
		Console.WriteLine("Nothing named " + name + " to press");
		return false;
	}

	/// <summary>A touch with tap count 2 for one frame, where no button is, then a frame without.</summary>
	public static void DoubleTap()
	{
		Input.SetTouches(new Touch { position = new Vector2(Screen.width / 2, Screen.height / 2), tapCount = 2 });
		Frame();
		Input.SetTouches();
		Frame();
	}

	public static void Key(KeyCode key)
	{
		Input.SetKey(key, true);
		Frame();
		Input.SetKey(key, false);
		Frame();
	}

	/// <summary>Mouse button 0 down at (x1, y1) for one frame, held at (x2, y2) for half a second, then released.</summary>
	public static void Drag(float x1, float y1, float x2, float y2)
	{
		Input.SetMouse(new Vector3(x1, y1, 0), true);
		Frame();
		Input.SetMouse(new Vector3(x2, y2, 0), true);
		Wait(0.5f);
		Input.SetMouse(new Vector3(x2, y2, 0), false);
		Frame();
	}

	public static string Where(string path)
	{
		GameObject g = GameObject.Find(path);
		return g ? "position " + g.transform.position + " scale " + g.transform.localScale : null;
	}

	public static string Text(string path)
	{
		GameObject g = GameObject.Find(path);
		TextMesh t = g ? g.GetComponent<TextMesh>() : null;
		return t == null ? null : t.text;
	}

	/// <summary>Carries out one typed command; false once the game is to end.</summary>
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		KeyCode key;
		float seconds;
		float[] p = Array.ConvertAll(arg.Split(' ', StringSplitOptions.RemoveEmptyEntries), a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN);
		if (w[0] == "press" && arg != "")
			Press(arg);
		else if (w[0] == "doubletap")
			DoubleTap();
		else if (w[0] == "key" && Enum.TryParse(arg, out key))
			Key(key);
		else if (w[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Wait(seconds);
		else if (w[0] == "text" && arg != "")
			Console.WriteLine(Text(arg) ?? "No text at " + arg);
		else if (w[0] == "drag" && p.Length == 4 && !Array.Exists(p, float.IsNaN))
			Drag(p[0], p[1], p[2], p[3]);
		else if (w[0] == "where" && arg != "")
			Console.WriteLine(Where(arg) ?? "Nothing at " + arg);
		else if (w[0] == "quit")
			return false;
		else if (w[0] != "")
			Console.WriteLine(Commands);
		return !Engine.quitRequested;
	}
}
