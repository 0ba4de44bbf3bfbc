using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]	// the game's state is static

public class PK5_DataTests
{
	// a hand of five cards such as "♠10 ♠J ♠Q ♠K ♠A", in row 0
	static int Rank(string hand)
	{
		CARDINFO[] pa = new CARDINFO[5];
		string[] cards = hand.Split(' ');
		for (int i = 0; i < 5; i++) pa[i] = Game.Card(cards[i]);
		return PK5_Data.FindPaType(0, pa);
	}

	/// <summary>
	/// A pair of sixes ranks 0 like no hand, a pair of sevens or aces ranks 1, and an ace counts
	/// both low (A to 5) and high (10 to A) in a straight.
	/// </summary>
	[Theory]
	[InlineData("♠6 ♥6 ♦9 ♣J ♠K", 0)]
	[InlineData("♠7 ♥7 ♦9 ♣J ♠K", 1)]
	[InlineData("♠A ♥A ♦9 ♣J ♠K", 1)]
	[InlineData("♠2 ♥2 ♦9 ♣9 ♠K", 2)]
	[InlineData("♠2 ♥2 ♦2 ♣9 ♠K", 3)]
	[InlineData("♠A ♥2 ♦3 ♣4 ♠5", 4)]
	[InlineData("♠9 ♥10 ♦J ♣Q ♠K", 4)]
	[InlineData("♠10 ♥J ♦Q ♣K ♠A", 4)]
	[InlineData("♥2 ♥5 ♥9 ♥J ♥K", 5)]
	[InlineData("♠2 ♥2 ♦2 ♣9 ♠9", 6)]
	[InlineData("♠9 ♥9 ♦9 ♣9 ♠K", 7)]
	[InlineData("♦9 ♦10 ♦J ♦Q ♦K", 8)]
	[InlineData("♣10 ♣J ♣Q ♣K ♣A", 9)]
	public void FindPaType_RanksEachKindOfHand(string hand, int rank)
	{
		Assert.Equal(rank, Rank(hand));
	}

	[Fact]
	public void WinType_Cnt_ComesBackFromThePrefsFile()
	{
		Game.Reset();
		// All values differ, so a shifted or swapped slot fails.
		PK5_Data.WinType_Cnt = new int[]{3, 0, 1, 2, 4, 5, 6, 7, 8, 42};
		PK5_Data.SaveMy5PK_Type();
		// Cleared so the assert can pass only through the load.
		PK5_Data.WinType_Cnt = new int[10];
		Engine.Reset(Game.Prefs);
		PK5_Data.LoadMy5PK_Type();
		Assert.Equal(new int[]{3, 0, 1, 2, 4, 5, 6, 7, 8, 42}, PK5_Data.WinType_Cnt);
	}

	// WinType_Cnt counts the rounds since each rank was last won (0: since any win); when one is
	// overdue, RandomCard puts that rank into the top slots of the shuffled deck (a pair: two slots
	// from 0 to 6; a straight or a flush: slots 0 to 4 or 1 to 5), every time
	[Theory]
	[InlineData(5)]
	[InlineData(4)]
	[InlineData(0)]
	public void RandomCard_DealsAnOverdueRankOnTop(int rank)
	{
		CARDINFO[] deck = new CARDINFO[52];
		for (int i = 0; i < 52; i++) deck[i] = new CARDINFO();
		// The shuffle is random, so all 200 deals must show the rank.
		for (int n = 0; n < 200; n++)
		{
			PK5_Data.InitCard(deck);
			PK5_Data.WinType_Cnt = new int[10];
			PK5_Data.WinType_Cnt[rank] = 99;
			PK5_Data.RandomCard(deck);
			bool dealt = false;
			for (int tr = 0; tr < (rank == 0 ? 6 : 2); tr++)
			{
				CARDINFO[] top = new CARDINFO[5];
				System.Array.Copy(deck, tr, top, 0, 5);
				// For rank 0, an adjacent pair at slots tr and tr+1 counts.
				if (rank == 5 ? PK5_Data.FindPa5(0, top) : rank == 4 ? PK5_Data.FindPa4(0, top) : top[0].cValue == top[1].cValue) dealt = true;
			}
			// The message lists the first seven cards of a failing deal.
			Assert.True(dealt, string.Join(" ", System.Array.ConvertAll(deck, c => c.cType + ":" + c.cValue), 0, 7));
		}
	}
}
