/*
 * Plays the poker table and the double-up game from Game.Table, which opens the English table with
 * its deck shuffled. Game.Stack reorders that shuffled deck so a round deals known cards, and the
 * frame counts after each press let dealing, drawing and counting up finish before the credit,
 * texts, sprites and WinType_Cnt are checked. Credit flows from GameData.MyCredit into the total
 * bet, back as a win through Score or the double-up's Close, and into the prefs file when saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// the poker table and the double-up game
public class TableTests
{
	/// <summary>
	/// True only for an active object not covered by a panel that is a collider or an interactable
	/// button.
	/// </summary>
	static bool Pressable(string name)
	{
		return Engine.Pressable().Any(go => go.name == name);
	}

	// deals this hand on top of the deck, holds all five and draws: every hand gets the same five cards
	static void Round(Play_5PK p, params string[] hand)
	{
		Game.Stack(p.AllPa, hand);
		// Thirty frames let the five cards be dealt before the holds, which need no frames.
		Game.Press("Btn_DEAL", 30);
		for (int i = 0; i < 5; i++) Game.Press("Btn_Hold" + i, 0);
		Game.Press("Btn_CHANGE_DEAL", 30);
	}

	// a table where a bet of 1000 won 1000 with a pair of aces
	static Play_5PK Won()
	{
		Play_5PK p = Game.Table();
		// One BetAdd bets 1000 on the single hand; a pair of aces wins 1000, leaving the credit at
		// 49000 until the win is counted in.
		Game.Press("Btn_BetAdd", 1);
		Round(p, "♠A", "♥A", "♦5", "♣9", "♠K");
		return p;
	}

	[Fact]
	public void Bet_MovesCreditToTheTotalBetAndBack_AHandAtATime()
	{
		Game.Table();
		// The payout rate of each winning rank, lowest first.
		Assert.Equal("x1 x2 x3 x4 x5 x7 x10 x20 x50", string.Join(" ", Enumerable.Range(0, 9).Select(i => Game.Text("Txt_BaseRate" + i))));
		Assert.False(Pressable("Btn_DEAL"));
		// Two BetAdds make 2000 a hand and CardAdd0 adds a second hand at that bet: 2 × 2000 =
		// 4000 taken from 50000 leaves 46000.
		Game.Press("Btn_BetAdd", 1);
		Game.Press("Btn_BetAdd", 1);
		Game.Press("Btn_CardAdd0", 1);
		Assert.Equal(46000, GameData.MyCredit);
		Assert.Equal("4,000", Game.Text("Txt_TotalBet"));
		// BetSub lowers each of the two hands by 1000: the total drops to 2000 and 2000 comes
		// back.
		Game.Press("Btn_BetSub", 1);
		Assert.Equal(48000, GameData.MyCredit);
		Assert.Equal("2,000", Game.Text("Txt_TotalBet"));
		Assert.True(Pressable("Btn_DEAL"));
		Game.Press("Btn_ReBet", 1);
		Assert.Equal(50000, GameData.MyCredit);
		Assert.Equal("0", Game.Text("Txt_TotalBet"));
		Assert.False(Pressable("Btn_DEAL"));
		// With 1500 left and no bet, the test expects BetAdd to take nothing.
		GameData.MyCredit = 1500;
		Game.Press("Btn_BetAdd", 1);
		Assert.Equal(1500, GameData.MyCredit);
	}

	[Fact]
	public void ExtraHands_AreAddedAndTakenAwayAtTheBet_OnlyWhileBetting()
	{
		Play_5PK p = Game.Table();
		Game.Press("Btn_BetAdd", 1);
		// Each extra hand costs the current bet: three hands of 1000 leave 47000; CardAdd3 shows
		// hand 4, not the next one.
		Game.Press("Btn_CardAdd0", 1);
		Game.Press("Btn_CardAdd3", 1);
		Assert.Equal(47000, GameData.MyCredit);
		Assert.True(p.CardObj[1].activeSelf && p.CardObj[4].activeSelf && !p.CardObj[2].activeSelf);
		Assert.False(Pressable("Btn_CardAdd0"));
		// Taking hand 1 away gives its 1000 back.
		Game.Press("Btn_CardSub0", 1);
		Assert.Equal(48000, GameData.MyCredit);
		Assert.False(p.CardObj[1].activeSelf);
		Game.Press("Btn_DEAL", 1);
		Assert.False(Pressable("Btn_CardAdd1") || Pressable("Btn_CardSub3"));
	}

	/// <summary>
	/// With a video loaded the box offers it and GO watches it, adding 50000 to 500; without one,
	/// 5000 is added straight away; the extra hand stays off either way.
	/// </summary>
	[Theory]
	[InlineData("Yes", 50500, "Tips！Look Ad Video. \n\nGet Free Chips？")]
	[InlineData("No", 5500, "Get Free Chips !\n\n+ 5000 Points")]
	public void ExtraHand_ShortOfCredit_OffersFreeChips(string video, long credit, string message)
	{
		Game.Table();
		Game.Press("Btn_BetAdd", 1);
		GameData.MyCredit = 500;
		AdmobInfo.IsVideoLoaded = video;
		Game.Press("Btn_CardAdd0", 1);
		Assert.Equal(message, Game.Text("TM_Text"));
		if (video == "Yes") Game.Press("AllMessage_GO", 1);
		Assert.Equal(credit, GameData.MyCredit);
		Assert.False(Game.Find("CardObj1").activeSelf);
	}

	[Fact]
	public void Deal_DealsOneByOne_HeldCardsGoToEveryHand_DrawReplacesTheRest()
	{
		Play_5PK p = Game.Table();
		Game.Press("Btn_BetAdd", 1);
		Game.Press("Btn_CardAdd0", 1);
		// Dealt in this order, hand 0 gets the first five; the draw then takes the next cards
		// alternately, hand 0 first.
		Game.Stack(p.AllPa, "♠A", "♥K", "♦Q", "♣J", "♠9", "♥2", "♥3", "♥4", "♥5", "♥6", "♥7", "♥8", "♥9");
		Game.Press("Btn_DEAL", 1);
		Assert.Equal("♠A", Game.Sprite("PlayerPa0"));
		Assert.StartsWith("Back", Game.Sprite("PlayerPa1"));
		Engine.Frames(20);
		Game.Press("Btn_Hold0", 0);
		Game.Press("Btn_Hold2", 0);
		// Pressed twice, Hold2 is held and released, so only the ace is held.
		Game.Press("Btn_Hold2", 0);
		// A held card shows in the second hand (PlayerPa5 to 9) at once; an unheld one stays face
		// down until the draw.
		Assert.Equal("♠A", Game.Sprite("PlayerPa5"));
		Assert.StartsWith("Back", Game.Sprite("PlayerPa7"));
		Game.Press("Btn_CHANGE_DEAL", 50);
		// The four unheld first cards are replaced: ♥2, ♥4, ♥6, ♥8 go to hand 0 and ♥3, ♥5, ♥7, ♥9
		// to hand 1.
		Assert.Equal("♠A ♥2 ♥4 ♥6 ♥8 ♠A ♥3 ♥5 ♥7 ♥9", string.Join(" ", Enumerable.Range(0, 10).Select(i => Game.Sprite("PlayerPa" + i))));
	}

	[Fact]
	public void WinCheck_PaysEachHandByItsRank_AndTheNextTableReadsTheStatistics()
	{
		Play_5PK p = Game.Table();
		Game.Press("Btn_BetAdd", 1);
		Game.Press("Btn_BetAdd", 1);
		Game.Press("Btn_CardAdd0", 1);
		// Holding the first four spades, the draw skips ♥3 and gives ♠A to hand 0 (royal flush)
		// and ♠9 to hand 1 (straight flush).
		Game.Stack(p.AllPa, "♠10", "♠J", "♠Q", "♠K", "♥3", "♠A", "♠9");
		Game.Press("Btn_DEAL", 30);
		for (int i = 0; i < 4; i++) Game.Press("Btn_Hold" + i, 0);
		Game.Press("Btn_CHANGE_DEAL", 30);
		// 2000 × 50 = 100000 and 2000 × 20 = 40000; nothing is paid into the credit yet.
		Assert.Equal("Royal Flush +100000", Game.Text("Txt_WinType0"));
		Assert.Equal("Straight Flush +40000", Game.Text("Txt_WinType1"));
		Assert.Equal("Win 140000", Game.Text("Txt_WinScore"));
		Assert.Equal(46000, GameData.MyCredit);
		int[] counts = {0, 1, 1, 1, 1, 1, 1, 1, 0, 1};
		Assert.Equal(counts, PK5_Data.WinType_Cnt);
		PK5_Data.WinType_Cnt = new int[10];
		// A restart and a new table must read the statistics back from the file.
		Engine.Reset(Game.Prefs);
		Game.Start();
		Game.Press("BTN_En", 1);
		Assert.Equal(counts, PK5_Data.WinType_Cnt);
	}

	[Fact]
	public void Score_CountsTheWinUpIntoTheCredit_AndSavesIt()
	{
		Won();
		Assert.Equal(49000, GameData.MyCredit);
		// Twenty frames count only part of the 1000 in; fifty more finish it.
		Game.Press("Btn_SCORE", 20);
		Assert.InRange(GameData.MyCredit, 49001, 49999);
		Engine.Frames(50);
		Assert.Equal(50000, GameData.MyCredit);
		Assert.True(Pressable("Btn_OK"));
		Engine.Reset(Game.Prefs);
		Assert.Equal(50000, MyTools.GetLong("My5PK_Credit"));
	}

	// the double-up game opened on a win of 1000, with these cards on top of its deck: five shown, then
	// the card of each level
	static Ani_CompareUI DoubleUp(params string[] cards)
	{
		Play_5PK p = Won();
		Game.Press("Btn_Compare", 1);
		Ani_CompareUI c = p.CompareUI.GetComponentInChildren<Ani_CompareUI>();
		// The first five are shown; each card after them is the one a level compares against.
		Game.Stack(c.AllPa, new string[]{"♣2", "♣3", "♣4", "♣5", "♣6"}.Concat(cards).ToArray());
		Engine.Frames(20);
		return c;
	}

	/// <summary>
	/// Payouts on the 1000 win: ×4, ×3 or ×2 when the bet matches the card shown, else 0.
	/// </summary>
	[Theory]
	[InlineData("Btn_CmpType1", "♥2", "4000")]
	[InlineData("Btn_CmpType0", "♥2", "0")]
	[InlineData("Btn_CmpType4", "♣7", "3000")]
	[InlineData("Btn_CmpType5", "♣7", "3000")]
	[InlineData("Btn_CmpType5", "♦6", "0")]
	[InlineData("Btn_CmpType6", "♦K", "2000")]
	[InlineData("Btn_CmpType7", "♦K", "0")]
	public void DoubleUp_PaysEachBetOnTheCardShown(string bet, string card, string win)
	{
		Ani_CompareUI c = DoubleUp(card);
		Assert.Equal("♣2 ♣3 ♣4 ♣5 ♣6", string.Join(" ", c.Img_Card.Select(i => i.sprite.name)));
		Game.Press(bet, 1);
		Game.Press("Btn_Compare", 2);
		Assert.Equal(card, c.Img_BigCard.sprite.name);
		Assert.Equal(win, c.Txt_WinScore.text);
	}

	[Fact]
	public void DoubleUp_FiveLevelsWonAdd50000_AndCloseAddsTheResultToTheCredit()
	{
		// Each level doubles: 1000, 2000, 4000, 8000, 16000, 32000, and passing level 5 adds
		// 50000, making 82000.
		Ani_CompareUI c = DoubleUp("♥2", "♦3", "♥4", "♦5", "♥6");
		for (int level = 1; level <= 5; level++)
		{
			Assert.Equal("Level 0" + level, c.Txt_Level.text);
			Game.Press("Btn_CmpType6", 1);
			Game.Press("Btn_Compare", 2);
			Game.Press("Btn_Score", 100);
		}
		Assert.Equal(82000, PK5_Data.CompareScore);
		Assert.Equal("Level 5 Pass !\n\n+ 50000 Points\n\nWin：82000", Game.Text("TM_Text"));
		Game.Press("Btn_Close", 200);
		// Close adds the 82000 to the 49000 left after the bet.
		Assert.Equal(131000, GameData.MyCredit);
		Assert.True(Pressable("Btn_OK"));
	}

	[Fact]
	public void DoubleUp_ALossMakesItZero_AndTheTableSaysSo()
	{
		Ani_CompareUI c = DoubleUp("♥2");
		Game.Press("Btn_CmpType0", 1);
		Game.Press("Btn_Compare", 2);
		// A loss leaves nothing to score, and the credit stays at 49000.
		Assert.Equal("0", c.Txt_Bet.text);
		Assert.False(Pressable("Btn_Score"));
		Game.Press("Btn_Close", 2);
		Assert.Equal("Big/Small Lose!!", Game.Text("Txt_WinScore"));
		Assert.Equal(49000, GameData.MyCredit);
		Assert.True(Pressable("Btn_OK"));
	}

	[Fact]
	public void NextRound_ChargesTheSameBet_WithAnInterstitialEveryAdsNeedCntRounds()
	{
		Play_5PK p = Game.Table();
		Game.Press("Btn_BetAdd", 1);
		Game.Press("Btn_CardAdd0", 1);
		// Two hands of 1000 lose; OK then charges the same 2000 again: 48000 becomes 46000.
		Round(p, "♠2", "♥5", "♦9", "♣J", "♠K");
		Assert.Equal("Ads: 1", Game.Text("Txt_AdsCnt"));
		Assert.False(Pressable("Btn_SCORE"));
		Game.Press("Btn_OK", 30);
		Assert.Equal(46000, GameData.MyCredit);
		Assert.StartsWith("Back", Game.Sprite("PlayerPa6"));
		Assert.True(Pressable("Btn_DEAL"));
		// The second round's interstitial is printed by the ad stub, and the round count is kept
		// in the prefs.
		string output = Game.Output(() => Round(p, "♠2", "♥5", "♦9", "♣J", "♠K"));
		Assert.Contains("interstitial", output);
		Assert.Equal(2, PlayerPrefs.GetInt("Ads_cnt"));
		// Too little credit for 2000: nothing is charged and the message box opens.
		GameData.MyCredit = 1500;
		Game.Press("Btn_OK", 1);
		Assert.Equal(1500, GameData.MyCredit);
		Assert.True(Game.Find("Tip").activeSelf);
	}

	[Fact]
	public void SoundButton_TurnsTheSoundOffAndOn()
	{
		Play_5PK p = Game.Table();
		Game.Press("MyBTN_SoundOff", 1);
		Assert.Equal("SoundOff", p.MyBTN_SoundOff.image.sprite.name);
		// Muting sets every audio source on the table to 0; unmuting puts the table's own source
		// back to 0.6.
		Assert.All(p.gameObject.GetComponentsInChildren<AudioSource>(), a => Assert.Equal(0, a.volume));
		Game.Press("MyBTN_SoundOff", 1);
		Assert.Equal("SoundOn", p.MyBTN_SoundOff.image.sprite.name);
		Assert.Equal(0.6f, p.GetComponent<AudioSource>().volume);
	}

	[Fact]
	public void GameExit_PaysBackABetNotDealt_AndTheMenuKeepsTheCredit()
	{
		Game.Table();
		Game.Press("Btn_BetAdd", 1);
		Game.Press("Btn_CardAdd0", 1);
		// Leaving before dealing returns the 2000 bet, so the menu and the next table show 50,000.
		Game.Press("Btn_GameExit", 100);
		Assert.Null(Game.Find("Play_5PK"));
		Assert.NotNull(Game.Find("GameMenu"));
		Game.Press("BTN_En", 1);
		Assert.Equal("50,000", Game.Text("Txt_Credit"));
	}

	[Fact]
	public void TopLights_BlinkWhileTheTableIsShown()
	{
		Game.Table();
		string lights = "";
		// Ten frames must show both light sprites.
		for (int i = 0; i < 10; i++)
		{
			Engine.Frame();
			lights += Game.Sprite("Img_Light");
		}
		Assert.Contains("Light1", lights);
		Assert.Contains("Light2", lights);
	}
}
