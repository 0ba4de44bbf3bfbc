/*
 * Drives the lobby through Game's helpers: each test resets the prefs file and the static state,
 * starts the first scene, presses objects by name, then checks the credit, the language, the scene
 * objects or the printed lines. Game.Output captures the console, so the ad stub's lines and the
 * addresses that OpenURL prints can be asserted. A second start uses Engine.Reset with the same
 * prefs file, which drops the cached prefs, so only saved values come back.
 */
using UnityEngine;
using Xunit;

// the start, the loading screen, the menu and the message box
public class LobbyTests
{
	/// <summary>
	/// The last two values are the expected LanguageMode and the number of times TM_Loading's
	/// renderer should flip before GameMenu appears, for that culture and interstitial state.
	/// </summary>
	[Theory]
	[InlineData("zh-TW", "Yes", 0, 6)]
	[InlineData("en-US", "No", 1, 16)]
	public void Start_SetsTheLanguage_AndLoadingBlinksUntilTheMenu(string culture, string interstitial, int mode, int blinks)
	{
		Game.Reset();
		AdmobInfo.IsAdInterstitial = interstitial;
		string output = Game.Output(() =>
		{
			// One frame only, so the loading screen exists and its renderer can then be watched
			// frame by frame.
			Game.Start(culture, 1);
			Renderer loading = Game.Find("TM_Loading").GetComponent<Renderer>();
			bool shown = loading.enabled;
			// Stops on the first frame that GameMenu exists, or after 200 frames; every change of
			// enabled counts blinks down, so 6 means six flips, such as three hides and three
			// shows.
			for (int i = 0; i < 200 && Game.Find("GameMenu") == null; i++)
			{
				Engine.Frame();
				if (loading.enabled != shown) blinks--;
				shown = loading.enabled;
			}
		});
		Assert.Equal(mode, GameData.LanguageMode);
		Assert.Equal(0, blinks);
		Assert.Null(Game.Find("Loading"));
		// The stub prints the interstitial line only when the ad is shown, which the test expects
		// only when it was reported loaded.
		Assert.Equal(interstitial == "Yes", output.Contains("interstitial"));
	}

	/// <summary>
	/// A saved long or a plain int is restored as it stands; a saved long of 999 and no saved value
	/// both give the starting 50000.
	/// </summary>
	[Theory]
	[InlineData("long", 123456, 123456)]
	[InlineData("int", 70000, 70000)]
	[InlineData("long", 999, 50000)]
	[InlineData("none", 0, 50000)]
	public void Menu_RestoresTheCredit_AndKeepsItForTheNextStart(string saved, int value, long credit)
	{
		Game.Reset();
		if (saved == "long") MyTools.SetLong("My5PK_Credit", value);
		if (saved == "int") PlayerPrefs.SetInt("My5PK_Credit", value);
		PlayerPrefs.Save();
		// Setting the credit to 1 after each start proves that the second start reads the value
		// from the file the first start saved, not from the static field.
		for (int start = 0; start < 2; start++)
		{
			Engine.Reset(Game.Prefs);
			Game.Start();
			Assert.Equal(credit, GameData.MyCredit);
			GameData.MyCredit = 1;
		}
	}

	[Theory]
	[InlineData("en-US", "BTN_Tw", "Play_5PK_Tw", "同花大順")]
	[InlineData("zh-TW", "BTN_En", "Play_5PK", "Royal Flush")]
	[InlineData("zh-TW", "BTN_Play5PK", "Play_5PK_Tw", "同花大順")]
	[InlineData("en-US", "BTN_Play5PK", "Play_5PK", "Royal Flush")]
	public void Menu_OpensTheTableInItsLanguage(string culture, string button, string table, string royalFlush)
	{
		Game.Reset();
		Game.Start(culture);
		Game.Press(button);
		Assert.Null(Game.Find("GameMenu"));
		Assert.NotNull(Game.Find(table));
		Assert.Equal(royalFlush, Game.Text("Txt_BaseName8"));
		Assert.Equal("x50", Game.Text("Txt_BaseRate8"));
		Assert.Equal("50,000", Game.Text("Txt_Credit"));
	}

	[Fact]
	public void Menu_LinksOpenTheirStorePages_AndS31RollLoadsItsGame()
	{
		Game.Reset();
		Game.Start();
		string output = Game.Output(() =>
		{
			// One frame each is enough for a link button to print its address.
			foreach (string game in new string[]{"Fruit", "MJFruit", "BJ21", "105", "PinBall", "NiuNiu", "MoreGame"}) Game.Press("BTN_Play" + game, 1);
		});
		// The closing bracket that OpenURL prints after the address makes each check match the
		// whole id, not a longer one that starts the same.
		foreach (string page in new string[]{"Fruit)", "FruitMj)", "BJ21)", "BJ105)", "PinBallTW)", "Niuniu)"}) Assert.Contains("https://play.google.com/store/apps/details?id=com.MimeNix." + page, output);
		Assert.Contains("https://play.google.com/store/apps/developer?id=Sample+Studio)", output);
		Game.Press("BTN_PlayS31Roll");
		Assert.Null(Game.Find("GameMenu"));
		Assert.NotNull(Game.Find("Play_S31Roll"));
	}

	[Fact]
	public void Menu_FreeChip_AddsTheVideosReward_OnlyWhenAVideoIsLoaded()
	{
		Game.Reset();
		Game.Start();
		// With no video loaded, pressing must add nothing.
		AdmobInfo.IsVideoLoaded = "No";
		Game.Press("BTN_FreeChip");
		Assert.Equal(50000, GameData.MyCredit);
		AdmobInfo.IsVideoLoaded = "Yes";
		// The stub watches the video at once and reports its reward, which the test expects to add
		// 10000.
		Game.Press("BTN_FreeChip");
		Assert.Equal(60000, GameData.MyCredit);
		Assert.Equal("Get Free Chips !\n\n+ 10000 Points", Game.Text("TM_Text"));
		Assert.True(Game.Find("Tip").activeInHierarchy);
		// Drops the cached prefs, so the credit read next comes from the file and proves it was
		// saved.
		Engine.Reset(Game.Prefs);
		Assert.Equal(60000, MyTools.GetLong("My5PK_Credit"));
	}

	[Fact]
	public void Menu_Exit_EndsTheProgram()
	{
		Game.Reset();
		Game.Start();
		Game.Press("BTN_Exit", 0);
		Assert.True(Engine.Quitting);
	}

	/// <summary>
	/// Opens the message box directly, with its title, the three button texts and the goType, then
	/// runs a frame so its behaviours start.
	/// </summary>
	static Ani_MessageTip Tip(string goType, string no, string go, string ok)
	{
		Game.Reset();
		Game.Start();
		Ani_MessageTip tip = Game.Find("Tip").GetComponent<Ani_MessageTip>();
		tip.gameObject.SetActive(true);
		tip.SetText("Tip", no, go, ok, goType);
		Engine.Frame();
		return tip;
	}

	/// <summary>
	/// Only CloseApp on OK quits, and only AdsPoint on GO adds the video's 10000 (50000 to 60000);
	/// in those two rows the box stays open.
	/// </summary>
	[Theory]
	[InlineData("Nothing", "AllMessage_OK", false, false, 50000)]
	[InlineData("ShowAD", "AllMessage_OK", false, false, 50000)]
	[InlineData("CloseApp", "AllMessage_OK", true, true, 50000)]
	[InlineData("Nothing", "AllMessage_NO", false, false, 50000)]
	[InlineData("Nothing", "AllMessage_GO", false, false, 50000)]
	[InlineData("AdsPoint", "AllMessage_GO", true, false, 60000)]
	[InlineData("Nothing", "AllMessageCloseBTN", false, false, 50000)]
	public void MessageBox_DoesWhatItsButtonSays(string goType, string button, bool open, bool quits, long credit)
	{
		Ani_MessageTip tip = Tip(goType, "No", "Yes", "OK");
		// Two frames after the click let the box act on it.
		Game.Press(button, 2);
		Assert.Equal(open, tip.gameObject.activeSelf);
		Assert.Equal(quits, Engine.Quitting);
		Assert.Equal(credit, GameData.MyCredit);
	}

	[Fact]
	public void MessageBox_ShowsOnlyTheButtonsGiven_AndAPressedButtonTurnsYellowThenWhite()
	{
		Ani_MessageTip tip = Tip("Nothing", "", "", "OK");
		Assert.False(tip.obj_GO.activeSelf);
		Assert.False(tip.obj_NO.activeSelf);
		Assert.Equal("OK", tip.TM_TextOK.text);
		// A frame with the mouse down on OK's collider colours it; the frame with the button up
		// colours it back and closes the box.
		Engine.MouseDown(tip.obj_OK);
		Assert.Equal(Color.yellow, tip.obj_OK.GetComponent<Renderer>().material.color);
		Engine.MouseUp();
		Assert.Equal(Color.white, tip.obj_OK.GetComponent<Renderer>().material.color);
		Assert.False(tip.gameObject.activeSelf);
	}
}
