// Stand-in for the host: what a Unity player does around the game. It makes the object that the scene holds
// (Driver), hands over what the launcher would (Global.Dic), runs frames, and reads typed lines as the player's
// fingers and eyes:
//   click PATH        a pointer click on the active object at PATH (names from the root, joined by '/')
//   type PATH TEXT    the input field at PATH gets TEXT, and its editing ends
//   guiclick CAPTION  a click on the immediate-mode (OnGUI) button or toggle with that caption ("\n" for a new line)
//   guitype N TEXT    TEXT typed into the Nth immediate-mode text field (counted from 0 as screen lists them)
//   screen            prints the active UI tree, with each Text's content, then what the last OnGUI pass drew
//   wait SECONDS      lets the game run that long
//   quit              ends the player
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
	public static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		string log = Environment.GetEnvironmentVariable("PLAYER_LOG");
		UnityEngine.Debug.Output = string.IsNullOrEmpty(log) ? null : new StreamWriter(log, true) { AutoFlush = true };
		Start();

		BlockingCollection<string> lines = new BlockingCollection<string>();
		new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
		float until = 0f;
		while (!Application.isQuitting)
		{
			Frame();
			if (Time.realtimeSinceStartup < until) continue;
			if (!lines.TryTake(out string line)) { if (lines.IsCompleted) break; continue; }
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			string[] p = line.Split(new[] { ' ' }, 3);
			switch (p[0])
			{
				case "quit": return 0;
				case "screen": Console.Write(Screen()); break;
				case "wait": until = Time.realtimeSinceStartup + float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture); break;
				case "click": Console.WriteLine(Click(line.Substring(6).Trim()) ? "ok" : "no such active object"); break;
				case "type": Console.WriteLine(p.Length > 1 && Type(p[1], p.Length > 2 ? p[2] : "") ? "ok" : "no such input field"); until = Time.realtimeSinceStartup + 0.5f; break;
				case "guiclick": Console.WriteLine(GuiClick(line.Substring(9).Trim()) ? "ok" : "no such button"); break;
				case "guitype": Console.WriteLine(p.Length > 1 && GuiType(int.TryParse(p[1], out int n) ? n : -1, p.Length > 2 ? p[2] : "") ? "ok" : "no such text field"); break;
				default: Console.WriteLine("commands: click PATH, type PATH TEXT, guiclick CAPTION, guitype N TEXT, screen, wait SECONDS, quit"); break;
			}
		}
		return 0;
	}

	/// What the scene and the launcher do: the Driver object, and the launcher's dictionary.
	public static void Start()
	{
		new GameObject("Driver").AddComponent<Driver>();
	}

	/// One frame, at about 30 frames a second.
	public static void Frame()
	{
		EngineLoop.Tick();
		Thread.Sleep(Math.Max(1, (int)(EngineLoop.FrameTime * 1000)));
	}

	public static GameObject Find(string path)
	{
		string[] parts = path.Trim('/').Split('/');
		foreach (GameObject root in EngineLoop.Roots())
		{
			if (root.name != parts[0] || !root.activeInHierarchy) continue;
			Transform t = root.transform;
			for (int i = 1; t != null && i < parts.Length; i++) t = ActiveChild(t, parts[i]);
			if (t != null) return t.gameObject;
		}
		return null;
	}

	/// The active child of that name; "Item[1]" is the second active child named Item (list items share a name).
	static Transform ActiveChild(Transform t, string part)
	{
		int n = 0, open = part.IndexOf('[');
		if (open > 0 && part.EndsWith("]")) { n = int.Parse(part.Substring(open + 1, part.Length - open - 2)); part = part.Substring(0, open); }
		foreach (Transform c in t)
			if (c.name == part && c.gameObject.activeInHierarchy && n-- == 0) return c;
		return null;
	}

	public static bool Click(string path) { return ExecuteEvents.Click(Find(path)); }

	public static bool Type(string path, string text)
	{
		GameObject go = Find(path);
		InputField field = go != null ? go.GetComponent<InputField>() : null;
		if (field == null || !field.IsInteractable()) return false;
		field.Type(text);
		return true;
	}

	/// A click on the OnGUI button or toggle with that caption, taken in the next OnGUI pass; false if the last pass drew none.
	public static bool GuiClick(string caption)
	{
		caption = caption.Replace("\\n", "\n");
		if (!GUI.drawn.Any(d => (d.StartsWith("button ") || d.StartsWith("toggle ")) && d.EndsWith(" \"" + caption + "\""))) return false;
		GUI.clickCaption = caption;
		return true;
	}

	/// Text typed into the Nth OnGUI text field, taken in the next OnGUI pass; false if the last pass drew no such field.
	public static bool GuiType(int n, string text)
	{
		if (!GUI.drawn.Any(d => d.StartsWith("field " + n + " "))) return false;
		GUI.typedField = n;
		GUI.typedText = text;
		return true;
	}

	/// The active UI tree: one line an object, with its Text, input, toggle, fill state and named sprite;
	/// then what the last OnGUI pass drew, in its order.
	public static string Screen()
	{
		StringBuilder b = new StringBuilder();
		foreach (Transform root in EngineLoop.Roots().Where(g => g.activeInHierarchy && g.transform is RectTransform).Select(g => g.transform))
			Print(root, 0, b);
		if (GUI.drawn.Count > 0) b.Append("OnGUI\n");
		foreach (string d in GUI.drawn) b.Append("  ").Append(d.Replace("\n", "\\n")).Append('\n');
		return b.ToString();
	}

	static void Print(Transform t, int depth, StringBuilder b)
	{
		b.Append(' ', depth * 2).Append(t.name);
		Text text = t.GetComponent<Text>();
		if (text != null && text.isActiveAndEnabled && text.text.Length > 0) b.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
		InputField input = t.GetComponent<InputField>();
		if (input != null) b.Append(" [input \"").Append(input.text).Append("\"]");
		Toggle toggle = t.GetComponent<Toggle>();
		if (toggle != null) b.Append(toggle.isOn ? " [on]" : " [off]");
		Image image = t.GetComponent<Image>();
		if (image != null && image.type == Image.Type.Filled) b.Append(" [fill ").Append(image.fillAmount.ToString("0.00")).Append(']');
		if (image != null && image.isActiveAndEnabled && image.sprite != null && image.sprite.name.Length > 0) b.Append(" [").Append(image.sprite.name).Append(']');
		if (t.GetComponent<Button>() != null) b.Append(" [button]");
		b.Append('\n');
		foreach (Transform c in t) if (c.gameObject.activeInHierarchy) Print(c, depth + 1, b);
	}
}
