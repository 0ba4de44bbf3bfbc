using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game started as the example starts it, with empty prefs, and a player's hands on it.
static class Game
{
	public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "5PK-tests-PlayerPrefs.txt");

	// empty prefs and the game's first state
	public static void Reset()
	{
		// The file goes before Engine.Reset, so the engine starts with empty prefs.
		File.Delete(Prefs);
		Engine.Reset(Prefs);
		// Statics outlive a test. These go back to their first values so an earlier test can't
		// change credit, planted hands or ads.
		GameData.MyCredit = 50000;
		PK5_Data.WinType_Cnt = new int[10];
		AdmobInfo.IsVideoLoaded = "Yes";
		AdmobInfo.IsAdInterstitial = "Yes";
		AdmobInfo.IsVideoShowed = "";
	}

	// the first scene, run for that many frames (the menu shows after 25 to 65)
	public static void Start(string culture = "en-US", int frames = 100)
	{
		CultureInfo.CurrentUICulture = new CultureInfo(culture);
		UnityEngine.Object.Instantiate(new GameObject("Main Camera").AddComponent<Camera>().gameObject);
		UnityEngine.Object.Instantiate(new GameObject("GsMain").AddComponent<GsMain>().gameObject);
		UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Lobby/Loading"));
		Engine.Frames(frames);
	}

	// what the game prints while it does that
	public static string Output(Action action)
	{
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// stdout is put back even when the action throws.
		try { action(); }
		finally { Console.SetOut(stdout); }
		return output.ToString();
	}

	// the poker table in English, after its first frame (the deck shuffled)
	public static Play_5PK Table()
	{
		Reset();
		Start();
		Press("BTN_En", 1);
		return Find("Play_5PK").GetComponent<Play_5PK>();
	}

	public static void Press(string name, int frames = 100)
	{
		Assert.True(Engine.Press(name), name + " can't be pressed");
		Engine.Frames(frames);
	}

	public static GameObject Find(string name)
	{
		// Depth-first through every root's tree; returns the first object with that name, or null.
		return Engine.Scene.SelectMany(go => go.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
	}

	public static string Text(string name)
	{
		GameObject go = Find(name);
		return go.GetComponent<Text>() != null ? go.GetComponent<Text>().text : go.GetComponent<TextMesh>().text;
	}

	public static string Sprite(string name)
	{
		return Find(name).GetComponent<Image>().sprite.name;
	}

	// a card such as "♠A" or "♦10", by the face that the table shows for it
	public static CARDINFO Card(string card)
	{
		CARDINFO[] deck = new CARDINFO[52];
		for (int i = 0; i < 52; i++) deck[i] = new CARDINFO();
		PK5_Data.InitCard(deck);
		Sprite[] faces = Resources.LoadAll<Sprite>("5PK/Sprite/52張牌_1");
		// A fresh ordered deck is built because Num picks the face. First throws for a name that
		// no face has.
		return deck.First(c => faces[c.Num - 1].name == card);
	}

	// puts these cards on top of the deck, in this order
	public static void Stack(CARDINFO[] deck, params string[] cards)
	{
		for (int i = 0; i < cards.Length; i++)
		{
			CARDINFO c = Card(cards[i]);
			// Swapping keeps all 52 cards. A card named twice is pulled out of its earlier slot.
			int j = Array.FindIndex(deck, d => d.Num == c.Num);
			CARDINFO top = deck[i];
			deck[i] = deck[j];
			deck[j] = top;
		}
	}
}
