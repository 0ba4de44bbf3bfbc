// The start: the host's part, which Unity's player does for the game. It builds the first scene (a main
// camera, GsMain, the Loading prefab), then runs frames, prints the screen, reads the name of what to
// press and presses it, until Application.Quit or the end of input.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		// Card faces and texts hold characters outside ASCII, so the console has to write UTF-8.
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		// a new GameObject stands outside the scene, as a prefab does, until Instantiate puts that same object in (no copy)
		UnityEngine.Object.Instantiate(new GameObject("Main Camera").AddComponent<Camera>().gameObject);
		UnityEngine.Object.Instantiate(new GameObject("GsMain").AddComponent<GsMain>().gameObject);
		UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Lobby/Loading"));
		while (true)
		{
			Engine.Frames(600);	// 60 s of game time: what the last press started has played out
			if (Engine.Quitting) return;
			List<GameObject> press = Engine.Pressable();
			Console.WriteLine("----------------------------------------");
			List<string> screen = new List<string>();
			foreach (GameObject go in Engine.Scene) Show(go, screen);
			screen.ForEach(Console.WriteLine);
			Console.WriteLine("press: " + string.Join("  ", press.ConvertAll(Label)));
			string name = Console.ReadLine();
			// ReadLine gives null only at the end of input, which ends the run as Quit does.
			if (name == null) return;
			if (!Engine.Press(name.Trim())) Console.WriteLine("(nothing called \"" + name.Trim() + "\" can be pressed now)");
		}
	}

	// a line for each object's visible texts and pictures; a panel covers what is drawn before it
	static void Show(GameObject go, List<string> screen)
	{
		// A hidden object hides its whole subtree. A control is left out here because the press
		// line lists it instead.
		if (!go.activeSelf || Control(go)) return;
		if (go.GetComponent<Image>() != null && go.GetComponent<Image>().raycastTarget) screen.Clear();
		List<string> items = new List<string>();
		foreach (Transform t in go.transform)
		{
			// A child's text or picture goes on its parent's line. The child is still visited
			// below, so its own children get lines of their own.
			string s = t.gameObject.activeSelf && !Control(t.gameObject) ? Content(t.gameObject) : "";
			if (s != "") items.Add(t.name + ": " + s);
		}
		if (items.Count > 0) screen.Add(string.Join("   ", items));
		foreach (Transform t in go.transform) Show(t.gameObject, screen);
	}

	// a button or a part of the message box: shown in the press line when it can be pressed
	static bool Control(GameObject go)
	{
		return go.GetComponent<Button>() != null || go.GetComponent<Collider>() != null;
	}

	static string Content(GameObject go)
	{
		Text text = go.GetComponent<Text>();
		TextMesh mesh = go.GetComponent<TextMesh>();
		Image image = go.GetComponent<Image>();
		if (text != null) return text.text.Replace("\n", " ");
		// A TextMesh whose renderer is off counts as empty, so a blinking label shows only while
		// it is visible.
		if (mesh != null) return mesh.GetComponent<Renderer>().enabled ? mesh.text.Replace("\n", " ") : "";
		return image != null && image.sprite ? image.sprite.name : "";
	}

	static string Label(GameObject go)
	{
		string s = "";
		foreach (Transform t in go.transform) s += Content(t.gameObject);
		if (s == "") s = Content(go);	// a button without a label: its picture
		return s == "" ? go.name : go.name + " (" + s + ")";
	}
}
