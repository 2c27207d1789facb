// One run of the game: starts a level, runs the frame loop and answers the player's commands (show, click, type, key, mouse, wait, quit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Program makes one Session, calls Start once, then passes it each stdin line through Run until
/// Ended is set.
/// </summary>
public class Session
{
	public TextWriter Out;
	/// <summary>
	/// Set by the quit command, or after any frame in which EngineHost reports a quit request.
	/// </summary>
	public bool Ended;

	public Session(TextWriter output, int seed = 0, bool debug = false)
	{
		Out = output;
		EngineHost.Reset(seed);
		PreviewLabs.PlayerPrefs.Reload();
		UnityEngine.Debug.isDebugBuild = debug;
		// Start's LoadLevel, and any level loaded later, builds its scene through Levels.Build.
		EngineHost.LevelBuilder = Levels.Build;
	}

	public void Start(string level)
	{
		EngineHost.LoadLevel(level);
		Frame();
	}

	public void Frame()
	{
		EngineHost.Frame();
		if (EngineHost.QuitRequested)
			Ended = true;
	}

	public void Wait(int frames)
	{
		// Stops early if a frame ends the session.
		for (int i = 0; i < frames && !Ended; i++)
			Frame();
	}

	public void Run(string line)
	{
		// Repeated spaces are dropped; a blank line does nothing and runs no frame.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// show, wait, quit, unknown commands and a complete key press return without the frame at
		// the end; every other case runs one frame after its input.
		switch (words[0])
		{
			case "show":
				Out.Write(Show());
				return;
			case "click":
				if (!Click(string.Join(" ", words.Skip(1))))
					Out.WriteLine("no button " + string.Join(" ", words.Skip(1)));
				break;
			case "type":
				if (words.Length < 2 || !Type(words[1], string.Join(" ", words.Skip(2))))
					Out.WriteLine("no text field " + (words.Length > 1 ? words[1] : ""));
				break;
			case "key":
				KeyCode key;
				if (words.Length < 2 || !Enum.TryParse(words[1], true, out key))
				{
					Out.WriteLine("no key " + (words.Length > 1 ? words[1] : ""));
					break;
				}
				// "key X" alone is a full press: down for one frame, then released. "key X up"
				// releases the key, and any other third word holds it down.
				if (words.Length > 2 && words[2] == "up")
					Input.KeyUp(key);
				else
				{
					Input.KeyDown(key);
					if (words.Length < 3)
					{
						Frame();
						Input.KeyUp(key);
						return;
					}
				}
				break;
			case "mouse":
				float x, y;
				if (words.Length < 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				{
					Out.WriteLine("no point " + string.Join(" ", words.Skip(1)));
					break;
				}
				// "down" presses, "move" keeps the current button state, and "up" or any other
				// word releases. With no fourth word the state is unchanged, so "mouse 500 340"
				// moves without changing what is held.
				Input.SetMouse(x, y, words.Length > 3 ? words[3] == "down" || (words[3] == "move" && Input.GetMouseButton(0)) : Input.GetMouseButton(0));
				break;
			case "wait":
				int frames;
				if (words.Length < 2 || !int.TryParse(words[1], out frames))
				{
					Out.WriteLine("no number " + (words.Length > 1 ? words[1] : ""));
					break;
				}
				Wait(frames);
				return;
			case "quit":
				Ended = true;
				return;
			default:
				Out.WriteLine("unknown command " + words[0]);
				return;
		}
		Frame();
	}

	/// <summary>
	/// Yields e.g. "Fuck/HUD/Retry".
	/// </summary>
	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (Transform t = go.transform.parent; t != null; t = t.parent)
			path = t.gameObject.name + "/" + path;
		return path;
	}

	public string Show()
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		sb.AppendLine("level " + Application.loadedLevelName);
		// Labels owned by controls are gathered first so the second pass does not list them again
		// as plain text.
		HashSet<SpriteText> labels = new HashSet<SpriteText>();
		List<GameObject> objects = EngineHost.Objects.Where(o => o.activeInHierarchy).ToList();
		foreach (GameObject go in objects)
			foreach (AutoSpriteControlBase control in go.GetComponents<AutoSpriteControlBase>())
			{
				if (control.spriteText != null)
					labels.Add(control.spriteText);
				foreach (SpriteText t in go.GetComponentsInChildren<SpriteText>())
					labels.Add(t);
			}
		foreach (GameObject go in objects)
		{
			foreach (AutoSpriteControlBase control in go.GetComponents<AutoSpriteControlBase>())
			{
				// A slider value shows at most two decimals, e.g. 0.5 as "0.5" and 1 as "1".
				string kind = control is UITextField ? "[field]" : control is UISlider ? "[slider " + ((UISlider)control).Value.ToString("0.##", CultureInfo.InvariantCulture) + "]" : control is UIProgressBar ? "[bar]" : "[button]";
				sb.AppendLine(PathOf(go) + ": " + control.Text + " " + kind + (control.controlIsEnabled ? "" : " [off]"));
			}
			foreach (SpriteText text in go.GetComponents<SpriteText>())
				if (!labels.Contains(text) && !string.IsNullOrEmpty(text.Text))
					sb.AppendLine(PathOf(go) + ": " + text.Text.Replace("\n", " | "));
		}
		return sb.ToString();
	}

	public T Find<T>(string name) where T : Component
	{
		foreach (GameObject go in EngineHost.Objects)
		{
			// Matches the exact name or a whole-segment path suffix: "HUD/Retry" matches
			// "Fuck/HUD/Retry", but "etry" does not. The first active object with a T wins.
			if (!go.activeInHierarchy || (go.name != name && !("/" + PathOf(go)).EndsWith("/" + name)))
				continue;
			T c = go.GetComponent<T>();
			if (c != null)
				return c;
		}
		return null;
	}

	public bool Click(string name)
	{
		AutoSpriteControlBase control = Find<AutoSpriteControlBase>(name);
		// else the active button with that label (clones of one prefab share their names)
		if (control == null)
			control = EngineHost.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<AutoSpriteControlBase>()).FirstOrDefault(c => c.Text == name);
		if (control == null)
			return false;
		control.Press();
		return true;
	}

	public bool Type(string name, string text)
	{
		// A text field is tried before a slider; for a slider the text is read as a number with a
		// dot decimal point.
		UITextField field = Find<UITextField>(name);
		if (field != null)
		{
			field.Text = text;
			return true;
		}
		UISlider slider = Find<UISlider>(name);
		if (slider == null)
			return false;
		slider.Value = float.Parse(text, CultureInfo.InvariantCulture);
		return true;
	}
}
