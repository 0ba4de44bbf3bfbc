/*
 * Holds the shared five-card game state as statics: the current score, hand-rank labels, and a
 * per-rank tally kept in PlayerPrefs. It also provides helpers that build, shuffle and judge the
 * deck. Each FindPa check reads the five cards pa[p1p2*5] to pa[p1p2*5+4]. RandomCard shuffles and
 * then, once a tally reaches its Next_Pa threshold, moves a flush, a straight or a high pair to
 * the front. InitCard must fill the deck before any of these run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PK5_Data : MonoBehaviour
{
	//得分
	public static long CompareScore = 100;
	
	//統計
	public static string[] WinType_C = new string[]{"輸!!","大一對(7↑)","兩 對","三 條","順 子","同 花","葫 蘆","四 梅","同花順","同花大順"};
	/// <summary>
	/// Index 0 is a loss, and indexes 1 to 9 match FindPaType results.
	/// </summary>
	public static string[] WinType_E = new string[]{"Lose!!","7Pair or Better","Two Pair","Three of a kind","Straight","Flush","Full House","Four of a kind","Straight Flush","Royal Flush"};
	/// <summary>
	/// One count per result index, saved and loaded as comma-separated text.
	/// </summary>
	public static int[] WinType_Cnt = new int[10];
	
	//給AI 牌組用
	public static int[][] Pa5 = new int[][]{new int[]{0, 1, 2, 3, 4},new int[]{2, 3, 4, 5, 6},new int[]{3, 4, 5, 6, 7},new int[]{4, 5, 6, 7, 8},new int[]{5, 6, 7, 8, 9},new int[]{6, 7, 8, 9, 10},new int[]{7, 8, 9, 10, 11},new int[]{8, 9, 10, 11, 12},new int[]{0, 9, 10, 11, 12},new int[]{1, 2, 3, 4, 5}};
	/// <summary>
	/// Pa5length is the row count of Pa5. Each Pa5 row is a straight written as zero-based values
	/// in ascending order; row {0,9,10,11,12} is 10 to ace, so an ace counts high there and low in
	/// {0,1,2,3,4}.
	/// </summary>
	public static int Pa5length = 10;
	/// <summary>
	/// RandomCard forces a hand once the matching tally reaches these levels, and the Get_RandomPa
	/// methods then draw new random levels.
	/// </summary>
	public static int Next_Pa1 = 5;
	public static int Next_Pa4 = 10;
	public static int Next_Pa5 = 20;
	
	public static GameObject Tip;
	/// <summary>
	/// Read by Ani_TopLight: 0 holds the light steady and 1 makes it blink.
	/// </summary>
	public static int ShowMode;
	
	// Use this for initialization
	public void Start()
	{
	}
	
	/// <summary>
	/// Writes all ten counts in index order under the key "My5PK_Type".
	/// </summary>
	public static void SaveMy5PK_Type()
	{
		string strPa = WinType_Cnt[0].ToString();
		for (int i = 1; i < WinType_Cnt.Length; i++) strPa = strPa + "," + WinType_Cnt[i].ToString();
		PlayerPrefs.SetString("My5PK_Type", strPa);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// When the key is absent, it stores the current counts so the key exists on the next load.
	/// </summary>
	public static void LoadMy5PK_Type()
	{
		if (PlayerPrefs.HasKey("My5PK_Type"))
		{
			string strPa = PlayerPrefs.GetString("My5PK_Type");
			Debug.Log("My5PK_Type:" + strPa);
			string[] numbers = strPa.Split(',');
			for (int i = 0; i < numbers.Length; i++) WinType_Cnt[i] = int.Parse(numbers[i]);
		}
		else
		{
			SaveMy5PK_Type();
		}
	}
	
	// Update is called once per frame
	public void Update()
	{
	}
	
	//驗證輸贏牌型
	public static int FindPaType(int p1p2, CARDINFO[] pa)
	{
		// Checks from strongest to weakest and returns the first match, so the result indexes
		// WinType_C, WinType_E and WinType_Cnt.
		if (FindPa9(p1p2,pa)) return 9;
		if (FindPa8(p1p2,pa)) return 8;
		if (FindPa7(p1p2,pa)) return 7;
		if (FindPa6(p1p2,pa)) return 6;
		if (FindPa5(p1p2,pa)) return 5;
		if (FindPa4(p1p2,pa)) return 4;
		if (FindPa3(p1p2,pa)) return 3;
		if (FindPa2(p1p2,pa)) return 2;
		if (FindPa1(p1p2,pa)) return 1;
		return 0;
	}
	
	//皇家同花順
	public static bool FindPa9(int p1p2, CARDINFO[] pa)
	{
		int i;
		int inx;
		CARDINFO cc = null;
		List<int> temp_Pa = new List<int>();
		
		// A hand is royal only if it is a straight flush whose sorted values run from 1 to 13,
		// which only the 10-to-ace straight does.
		if (FindPa8(p1p2,pa))
		{
			for (i=0; i<5; i++)
			{
				inx = p1p2 * 5 + i;
				cc = pa[inx];
				temp_Pa.Add(cc.cValue);
			}
			
			temp_Pa.Sort();
			if (temp_Pa[0] == 1 && temp_Pa[4] == 13)
			{
				return true;
			}
		}
		
		return false;
	}
	
	//同花順
	public static bool FindPa8(int p1p2, CARDINFO[] pa)
	{
		CARDINFO cc = null;
		int i;
		int flag;
		int cPa;
		
		// A straight whose four later cards share the first card's suit.
		if (FindPa4(p1p2,pa))
		{
			int tempnum = 0;
			cPa = p1p2 * 5;
			cc = pa[cPa];
			flag = cc.cType;
			for (i=1; i<5; i++)
			{
				cc = pa[cPa+i];
				if (flag == cc.cType) tempnum++;
			}
			
			if (tempnum == 4) return true;
		}
		
		return false;
	}
	
	//四梅
	public static bool FindPa7(int p1p2, CARDINFO[] pa)
	{
		int[] tempPa = new int[18];
		int i;
		int val;
		int cPa;
		CARDINFO cc = null;
		
		// Counts cards per value at index value-1 (0 to 12) and looks for a count of four; slots
		// past 12 are never read.
		for (i=0; i<5; i++)
		{
			cPa = p1p2 * 5 + i;
			cc = pa[cPa];
			val = cc.cValue - 1;
			tempPa[val]++;
		}
		
		for (i=0; i<13; i++)
		{
			if (tempPa[i] == 4) return true;
		}
		
		return false;
	}
	
	//葫蘆
	public static bool FindPa6(int p1p2, CARDINFO[] pa)
	{
		int[] tempPa = new int[18];
		int i;
		int val;
		int cPa;
		CARDINFO cc = null;
		
		for (i=0; i<5; i++)
		{
			cPa = p1p2 * 5 + i;
			cc = pa[cPa];
			val = cc.cValue - 1;
			tempPa[val]++;
		}
		
		// Needs one value counted twice and another counted three times.
		for (i=0; i<13; i++)
		{
			if (tempPa[i] == 2)
			{
				for (val=0; val<13; val++)
				{
					if (tempPa[val] == 3) return true;
				}
			}
		}
		return false;
	}
	
	//同花
	public static bool FindPa5(int p1p2, CARDINFO[] pa)
	{
		CARDINFO cc = null;
		int i;
		int flag;
		int cPa;
		int tempnum = 0;
		cPa = p1p2 * 5;
		cc = pa[cPa];
		flag = cc.cType;
		for (i=1; i<5; i++)
		{
			cc = pa[cPa+i];
			if (flag == cc.cType) tempnum++;
		}
		
		return (tempnum == 4 ? true : false);
	}
	
	//順子
	public static bool FindPa4(int p1p2, CARDINFO[] pa)
	{
		CARDINFO cc = null;
		int i;
		int flag;
		int cPa;
		int a;
		int ccc;
		List<int> temp_Pa = new List<int>();
		
		for (i=0; i<5; i++)
		{
			cPa = p1p2 * 5 + i;
			cc = pa[cPa];
			temp_Pa.Add(cc.cValue);
		}
		
		// Sorting first lets each Pa5 row be matched position by position. For example, values
		// 12,10,1,13,11 sort to 1,10,11,12,13, which matches row {0,9,10,11,12}.
		temp_Pa.Sort();
		for (i=0; i<Pa5length; i++)
		{
			ccc = 0;
			for (a=0; a<5; a++)
			{
				flag = temp_Pa[a];
				if (flag == Pa5[i][a] + 1) ccc++;
			}
			
			if (ccc == 5) return true;
		}
		
		return false;
	}
	
	//三條
	public static bool FindPa3(int p1p2, CARDINFO[] pa)
	{
		int[] tempPa = new int[18];
		int i;
		int val;
		int cPa;
		CARDINFO cc = null;
		
		for (i=0; i<5; i++)
		{
			cPa = p1p2 * 5 + i;
			cc = pa[cPa];
			val = cc.cValue - 1;
			tempPa[val]++;
		}
		
		for (i=0; i<13; i++)
		{
			if (tempPa[i] == 3) return true;
		}
		
		return false;
	}
	
	//兩對
	public static bool FindPa2(int p1p2, CARDINFO[] pa)
	{
		int[] tempPa = new int[18];
		int i;
		int val;
		int cPa;
		CARDINFO cc = null;
		
		for (i=0; i<5; i++)
		{
			cPa = p1p2 * 5 + i;
			cc = pa[cPa];
			val = cc.cValue - 1;
			tempPa[val]++;
		}
		
		for (i=0; i<13; i++)
		{
			if (tempPa[i] == 2)
			{
				// The second search starts after i, so it needs two different values each counted
				// twice.
				val = i + 1;
				for (; val<13; val++)
				{
					if (tempPa[val] == 2) return true;
				}
			}
		}
		
		return false;
	}
	
	//大一對
	public static bool FindPa1(int p1p2, CARDINFO[] pa)
	{
		int[] tempPa = new int[18];
		int i;
		int val;
		int cPa;
		CARDINFO cc = null;
		
		for (i=0; i<5; i++)
		{
			cPa = p1p2 * 5 + i;
			cc = pa[cPa];
			val = cc.cValue - 1;
			tempPa[val]++;
		}
		
		for (i=0; i<13; i++)
		{
			if (tempPa[i] == 2)
			{
				// Accepts a pair of aces (index 0) or of value 7 and up (index above 5). For
				// example, a pair of 7s sits at index 6 and counts, while a pair of 6s at index 5
				// does not.
				if (i == 0 || i > 5)
				{
					return true;
				}
			}
		}
		
		return false;
	}
	
	//AI_1 出 大一對
	public static void Get_RandomPa1(CARDINFO[] AllPa)
	{
		// Picks a value from 1 or 7 to 13, finds two cards of it by scanning circularly from a
		// random start, and swaps them into deck positions g and g+1, with g from 0 to 5.
		int[] cp1v = new int[]{1,7,8,9,10,11,12,13};
		int cp1 = cp1v[UnityEngine.Random.Range(0,8)];

		Debug.Log("AI Pa1:" + cp1);

		int k;
		int g=0;
		int cPa = UnityEngine.Random.Range(0,52);
		CARDINFO cc = null;
		int[] tempPa = new int[2];
		
		for (k=0; k<52; k++)
		{
			cc = AllPa[cPa];
			if (cc.cValue == cp1)
			{
				tempPa[g] = cPa;
				g++;
			}
			
			if (g == 2)
			{
				break;
			}
			
			cPa++;
			if(cPa > 51) cPa = 0;
		}
		
		g = UnityEngine.Random.Range(0,6);
		int ii = 0;
		CARDINFO cc1 = null;
		CARDINFO cc2 = null;
		for (k=g; k<g+2; k++)
		{
			cc1 = AllPa[k];
			cc2 = AllPa[tempPa[ii]];
			AllPa[k] = cc2;
			AllPa[tempPa[ii]] = cc1;
			for (int e = ii + 1; e < 2; e++) if (tempPa[e] == k) tempPa[e] = tempPa[ii];	//待放的牌被換走，記下它的新位置
			ii++;
		}
		
		// Random.Range with int bounds excludes the upper bound, so this gives 4 or 5.
		Next_Pa1 = UnityEngine.Random.Range(4,6);
	}
	
	//AI_2 出 順子
	public static void Get_RandomPa4(CARDINFO[] AllPa)
	{
		// Picks one Pa5 straight and finds a card of each value, with each scan continuing from
		// where the last one stopped. It shuffles the five found positions with random swaps, then
		// swaps those cards into deck positions tr to tr+4, with tr being 0 or 1.
		int pIndex = UnityEngine.Random.Range(0,Pa5length);
		int i;
		int cp1;
		int cPa = UnityEngine.Random.Range(0,52);
		CARDINFO cc = null;
		int chk;
		int[] tempPa = new int[5];

		for (i=0; i<5; i++)
		{
			cp1 = Pa5[pIndex][i] + 1;
			
			for (chk=0; chk<52; chk++)
			{
				cc = AllPa[cPa];
				if (cc.cValue == cp1)
				{
					tempPa[i] = cPa;
					break;
				}
				cPa++;
				if (cPa > 51) cPa = 0;
			}
			Debug.Log(i.ToString() + " cPa:" + cp1);
		}

		for (i=0; i<5; i++)
		{
			int temp = tempPa[i];
			int j = UnityEngine.Random.Range(0,5);
			if (i == j) continue;
			int temp1 = tempPa[j];
			tempPa[i] = temp1;
			tempPa[j] = temp;
			Debug.Log(tempPa[i] + "," + tempPa[j]);
		}
		
		int tr = UnityEngine.Random.Range(0,2);
		CARDINFO cc1;
		CARDINFO cc2;
		int d = 0;
		for (i = tr; i < tr + 5; i++)
		{
			cc1 = AllPa[i];
			cc2 = AllPa[tempPa[d]];
			AllPa[i] = cc2;
			AllPa[tempPa[d]] = cc1;
			for (int e = d + 1; e < 5; e++) if (tempPa[e] == i) tempPa[e] = tempPa[d];	//待放的牌被換走，記下它的新位置
			d++;
		}
		
		// The next threshold is from 15 to 24.
		Next_Pa4 = UnityEngine.Random.Range(15,25);
	}
	
	//AI_3 出 同花
	public static void Get_RandomPa5(CARDINFO[] AllPa)
	{
		// Picks a suit from 1 to 4 and takes five cards of it, each search starting just after the
		// previous find. Placement then works as in Get_RandomPa4.
		int cp1 = UnityEngine.Random.Range(1,5);
		int i;
		int cPa = UnityEngine.Random.Range(0,52);
		int chk;
		CARDINFO cc = null;
		
		int[] tempPa = new int[5];

		for (i=0; i<5; i++)
		{
			for (chk = 0; chk<52; chk++)
			{
				cPa++;
				if (cPa > 51) cPa = 0;
				
				cc = AllPa[cPa];
				if (cc.cType == cp1)
				{
					tempPa[i] = cPa;
					break;
				}
			}
		}

		for (i=0; i<5; i++)
		{
			int temp = tempPa[i];
			int j = UnityEngine.Random.Range(0,5);
			if (i == j) continue;
			int temp1 = tempPa[j];
			tempPa[i] = temp1;
			tempPa[j] = temp;
			Debug.Log(tempPa[i] + "," + tempPa[j]);
		}
		
		int tr = UnityEngine.Random.Range(0,2);
		CARDINFO cc1;
		CARDINFO cc2;
		int d = 0;
		for (i = tr; i < tr + 5; i++)
		{
			cc1 = AllPa[i];
			cc2 = AllPa[tempPa[d]];
			AllPa[i] = cc2;
			AllPa[tempPa[d]] = cc1;
			for (int e = d + 1; e < 5; e++) if (tempPa[e] == i) tempPa[e] = tempPa[d];	//待放的牌被換走，記下它的新位置
			d++;
		}
		
		// The next threshold is from 20 to 29.
		Next_Pa5 = UnityEngine.Random.Range(20,30);
	}
	
	//亂數覷牌
	public static void RandomCard(CARDINFO[] AllPa)
	{
		int i;
		
		// Swaps each position with a random one. Afterwards it forces at most one hand, checking
		// the flush tally first, then straights, then losses.
		for (i = 0; i < 52; i++)
		{
			CARDINFO cc1 = AllPa[i];
			int j = UnityEngine.Random.Range(0,52);
			if (i == j) continue;
			
			CARDINFO cc2 = AllPa[j];
			AllPa[i] = cc2;
			AllPa[j] = cc1;
		}

		if (WinType_Cnt[5] >= Next_Pa5)
		{
			Debug.Log("AI Pa5 !!");
			Get_RandomPa5(AllPa);
		}
		else
		if (WinType_Cnt[4] >= Next_Pa4)
		{
			Debug.Log("AI Pa4 !!");
			Get_RandomPa4(AllPa);
		}
		else
		if (WinType_Cnt[0] >= Next_Pa1) Get_RandomPa1(AllPa);
	}
	
	//初始化
	public static void InitCard(CARDINFO[] AllPa)
	{
		int i;
		int j;
		int k;
		int val;
		int cPa = 0;

		for (i = 0; i < 1; i++)
		{
			j = 0;
			// Fills suits 1 to 4 with values 1 to 13 in order, so Num = (suit-1)*13 + value, and
			// ccValue caps values 11 to 13 at 10. For example, suit 2 with value 12 gets Num 25
			// and ccValue 10.
			for (k = 0; k < 4; k++)
			{
				for (val = 0; val < 13; val++)
				{
					AllPa[cPa].cType = k + 1;
					AllPa[cPa].cValue = val + 1;
					if (val < 10) AllPa[cPa].ccValue = val + 1;
					else AllPa[cPa].ccValue = 10;
					AllPa[cPa].cSw = 1;
					AllPa[cPa].Num = j + 1;
					cPa++;
					j++;
				}
			}
		}
	}
}
