/*
 * Runs a multi-hand five-card draw card game. The player bets and is dealt five cards into hand 0,
 * then chooses which to hold. Every enabled hand, up to five, keeps those held cards and draws its
 * own replacements from the same shuffled deck. A string state machine in Update, kept in the
 * static PlayFlow_A, steps through betting, timed dealing, timed flipping and drawing, scoring, an
 * optional double-up step and a coin-counting payout, and button handlers move it on through
 * ChangePlayFlow. Card slots are flat 25-element arrays addressed as hand * 5 + column, with
 * Card_Sw marking the hands in play and CardObj_Cnt counting them. Credit in GameData.MyCredit is
 * charged up front as TotalBet times the hand count, refunded while still betting, and saved
 * through MyTools.SetLong and PlayerPrefs, while scoring statistics go through PK5_Data and
 * AdmobInfo flags drive interstitials and reward-video chips.
 */
using UnityEngine ;
using System.Security.Cryptography ;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class Play_5PK : MonoBehaviour
{


	/// <summary>
	/// Current game state, read by the switch in Update. It is static, so its value is shared by
	/// every instance and outlives this object, and Start resets it to "Init".
	/// </summary>
	public static string PlayFlow_A = "Nothing";
	public static string PlayFlow_B = "Nothing";

	/// <summary>
	/// Shuffled 52-card deck. Cards are read from it in order at index Send_inx and are never
	/// removed.
	/// </summary>
	public CARDINFO[] AllPa = new CARDINFO[52];
	/// <summary>
	/// Dealt cards for up to five hands, where slot = hand * 5 + column. PlayerPa and Img_Hold use
	/// the same layout.
	/// </summary>
	public CARDINFO[] PlayerCi = new CARDINFO[25];
	//玩家牌
	public Image[] PlayerPa = new Image[25];
	public GameObject[] CardObj;
	public Button[] Btn_Hold;
	public Image[] Img_Hold = new Image[25];
	public Image[] Img_WinType = new Image[5];
	public GameObject CompareUI ;

	public Button Btn_Compare ;	//玩比倍按鈕
	public Button Btn_SCORE ;	//不玩比倍按鈕
	public Button Btn_OK ;	//再來一局按鈕 DEAL
	public Button Btn_DEAL ;	//再來一局按鈕 DEAL
	public Button Btn_CHANGE_DEAL ;	//換牌 按鈕
	public Button Btn_BetAdd ;	//下注+ 按鈕
	public Button Btn_BetSub ;	//下注- 按鈕
	public Button Btn_ReBet ;	//重置下注 按鈕
	public Button[] Btn_CardAdd ;	//增加發牌
	public Button[] Btn_CardSub ;	//減少發牌
	public Button MyBTN_SoundOff ;
	public Sprite[] Sound_Tx ;

	public Text[] Txt_BaseRate ;
	public Text[] Txt_BaseName ;

	/// <summary>
	/// Payout multipliers for win types 1 to 9, read as BaseRate[type - 1]. The same list also
	/// feeds the paytable labels.
	/// </summary>
	private int[] BaseRate = new int[]{1 ,2 ,3 ,4 ,5 ,7 , 10, 20 ,50 };
	/// <summary>
	/// Amount added or removed per press of the bet buttons, charged once for each enabled hand.
	/// </summary>
	private int BaseBet = 1000;

	/// <summary>
	/// Bet for one hand. The stake actually taken from credit is TotalBet * CardObj_Cnt.
	/// </summary>
	private int TotalBet = 0 ;	//全部下注
	public Text Txt_Credit ;	//玩家點數
	public Text Txt_BaseBet ;	//下注倍數
	public Text Txt_TotalBet ;	//全部下注
	public Text[] Txt_WinType ;
	public Text Txt_WinScore ;
	private long WinScore = 0 ;

	//發牌用
	private bool[] Card_Sw = new bool[5] ;
	/// <summary>
	/// Hold flag per slot, in the same layout as PlayerCi. The hold buttons only set hand 0's
	/// flags, and SetOtherHold copies them to the other enabled hands.
	/// </summary>
	private bool[] IsCardHold	= new bool[5 * 5] ;

	private AudioSource Music_Audio;
	private AudioSource Sound_Audio;
	private AudioSource Sound_Audio1;
	public AudioClip PlayMusic ;
	public AudioClip Audio_Btn01 ;
	public AudioClip Audio_Btn02 ;
	public AudioClip Audio_Btn03 ;
	public AudioClip Audio_Win ;
	public AudioClip Audio_Lose ;
	public AudioClip AddCoin ;
	public AudioClip OutCard ;

	public GameObject Tip;
	public Ani_MessageTip Js_Tip;
	public Text Txt_AdsCnt;
	/// <summary>
	/// Rounds left before the next interstitial request. It is counted down once per finished round
	/// and stored under "Ads_cnt".
	/// </summary>
	public int Ads_cnt = 0 ;
	public int Ads_NeedCnt = 2 ;
	public int Ads_mode = 0 ;	

	//Play_5PK 專用
	private int[]	WinType = new int[5 ] ;	//牌型
	/// <summary>
	/// Number of enabled hands. It starts at 1 to match Card_Sw[0], and must change in step with
	/// Card_Sw so that stakes and refunds stay equal.
	/// </summary>
	int CardObj_Cnt = 1 ;

	//=====================
	//非做不可的兩段
	//=====================

	public virtual void Awake()
	{
		// Prepares data and hides or locks the deal controls, so the player has to bet before DEAL
		// becomes interactable.
		PK5_Data.LoadMy5PK_Type();

		PK5_Data.Tip 		= Tip ;
		// Random.Range with int arguments excludes the upper bound, so bk_inx is 0 to 3. One back
		// is used for the whole scene.
		bk_inx	=	UnityEngine.Random.Range(0 ,4 );	//卡背，換牌用

		ReSet_BaseName() ; 

		//初始化
		PK5_Data.InitCard(AllPa );

		Sprite_Card 	= Resources.LoadAll<Sprite>("5PK/Sprite/52張牌_1");
		Sprite_Card_Bk 	= Resources.LoadAll<Sprite>("5PK/Sprite/牌背" );

		// Hand 0 is always in play. Hands 1 to 4 start disabled and are switched on by
		// Fun_Btn_CardAdd.
		Card_Sw[0 ] = true ;
		for ( int i = 1 ; i < 5 ; i ++ ) 	Card_Sw[i ] = false ;

		Btn_SCORE.gameObject.SetActive(false );	//隱藏不玩比倍按鈕
		Btn_OK.gameObject.SetActive(false );	//隱藏再來一局
		Btn_CHANGE_DEAL.gameObject.SetActive(false );	
		Btn_DEAL.gameObject.SetActive(true );	

		Btn_DEAL.interactable 		= false;	
		Set_BtnText_a(Btn_DEAL ,false );	
		Btn_BetAdd.interactable 	= true ;	
		Set_BtnText_a(Btn_BetAdd ,true );	
		Btn_BetSub.interactable 	= false ;	
		Set_BtnText_a(Btn_BetSub ,false );	
		Btn_ReBet.interactable 		= false ;	
		Set_BtnText_a(Btn_ReBet ,false );	
		Btn_Compare.interactable 	= false ;	
		Set_BtnText_a(Btn_Compare ,false );	

		CompareUI.SetActive(false ); 

		// The ad countdown is restored from PlayerPrefs so it carries across sessions. On first
		// launch it starts at Ads_NeedCnt and is written back at once.
		Ads_cnt = Ads_NeedCnt;
		if( PlayerPrefs.HasKey("Ads_cnt") == true )
		{
			Ads_cnt = PlayerPrefs.GetInt("Ads_cnt");
			Debug.Log ("Ads_cnt:"+Ads_cnt );
		}
		else
		{	
			PlayerPrefs.SetInt("Ads_cnt" ,Ads_cnt  );
			PlayerPrefs.Save();
		}

	}

	//=====================
	public virtual void Start()
	{
		//新增Music屬性
		Music_Audio = gameObject.AddComponent<AudioSource>();   //腳本中添加scrpit里語言
		// Sound_Audio1 is used only for the payout coin sound, so it can keep playing while
		// Sound_Audio plays button and card sounds.
		Music_Audio.rolloffMode = AudioRolloffMode.Linear;   //設定聲音衰減曲線
		
		Sound_Audio = gameObject.AddComponent<AudioSource>();   //腳本中添加scrpit里語言
		Sound_Audio.rolloffMode = AudioRolloffMode.Linear;   //設定聲音衰減曲線

		Sound_Audio1 = gameObject.AddComponent<AudioSource>();   //腳本中添加scrpit里語言
		Sound_Audio1.rolloffMode = AudioRolloffMode.Linear;   //設定聲音衰減曲線

		ReShow_MyCredit() ;
		ReShow_Bet() ;
		ReSet_BaseRate();	
		// Setting "Init" makes the first Update shuffle the deck, whatever state the static flow
		// kept from an earlier scene.
		ChangePlayFlow("Init" );

		ReSet_CardObj();	//將不玩的牌隱藏

		PK5_Data.ShowMode = 1 ;

		Set_Btn_CardAdd(false );
		Txt_AdsCnt.text = "Ads: "+Ads_cnt;
	}

	//=====================
	public virtual void Update()
	{
		// Each case runs once per frame. Timed cases pair DelayTime_Chk with DelayTime_Zero to act
		// at most once per 0.2 s, so cards are dealt and flipped one step at a time.
		switch(PlayFlow_A )
		{
		//-----------------
		//初始化
		//-----------------
		case "Init":

			Set_Btn_Hold(99 ,false);
			// Re-initialising before shuffling gives a full fresh deck every round, which lets
			// Send_inx start again at 0.
			PK5_Data.InitCard(AllPa );
			PK5_Data.RandomCard(AllPa );
	
			ChangePlayFlow("PA_Bet" );
			WinScore = 0 ;
			Txt_WinScore.text = string.Empty ;

			break;

		case "PA_Bet":	//待機
			break ;

		case "PA_SendCard":	//發牌

			// Deals one card per 0.2 s. Once Send_inx reaches 5, the hold buttons and the draw
			// button are enabled.
			if( DelayTime_Chk(0.2f ) )
			{
				DelayTime_Zero() ;
				if( SendFirst5Card() == true )	//前五張
				{
					Set_Btn_Hold(99 ,true);

					Btn_DEAL.gameObject.SetActive(false );	
					Btn_CHANGE_DEAL.gameObject.SetActive(true );
					Btn_CHANGE_DEAL.interactable = true ;	
					Set_BtnText_a(Btn_CHANGE_DEAL ,true);

					ChangePlayFlow("PA_SltHold" );
					
				}	
			}

			break;

		case "PA_SltHold":
			break;
		//換牌先秀出卡背

		case "PA_CHANGE01":
			// First draw phase: turns non-held cards face down, one column per tick across all
			// enabled hands. Change_inx is reset so the second phase walks the same columns.
			if( DelayTime_Chk(0.2f ) )
			{
				DelayTime_Zero() ;
				if( ChangeCard01() == true )	
				{
					Change_inx = 0 ;
					ChangePlayFlow("PA_CHANGE02" );
				}
			}
		break;

		//換牌再換牌
		case "PA_CHANGE02":

			if( DelayTime_Chk(0.2f ) )
			{
				DelayTime_Zero() ;
				// ChangeCard02 deals a fresh deck card into each non-held slot. The collect button
				// is shown before scoring so that Show_Result can hide it again when nothing is
				// won.
				if( ChangeCard02() == true )
				{
					ChangePlayFlow("PA_CheckWin" );
					Btn_SCORE.gameObject.SetActive(true );	
					Btn_SCORE.interactable = true ;	
					Set_BtnText_a(Btn_SCORE ,true );	
					Btn_CHANGE_DEAL.gameObject.SetActive(false );	
				}
			}
			
		break;

		//判斷牌型
		case "PA_CheckWin":
			// Runs only once, because Show_Result always leaves this state for PA_WaitShowWin or
			// PA_WaitNext. NeedAddScore is seeded here for AddScore's count-up.
			Get_WinType() ;
			Show_Result();
			NeedAddScore = WinScore ;
			DelayTime_Zero();
		break;
		
		//等候玩比倍或是「OK」
		case "PA_WaitShowWin":
		break;

		// Result of the double-up step. This class never switches to this state itself; it is
		// entered by code that sets the public static PlayFlow_A. A CompareScore of 0 means the
		// double-up was lost.
		case "PA_Compare_OK":

			WinScore = PK5_Data.CompareScore ;
			if( GameData.LanguageMode == 0 )	Txt_WinScore.text = "好棒哦！比倍贏" + WinScore;
			else	Txt_WinScore.text = "Big/Small Win " + WinScore;
			
			if( WinScore > 0 )
			{
					NeedAddScore = WinScore ;
					DelayTime_Zero() ;
					FlyCoin = (GameObject)Instantiate(Resources.Load("5PK/Prefabs/PK5_CoinFly" ));
						ChangePlayFlow("PA_ShowWin" );			//比倍贏，加分
			}
			else	//比倍輸了
			{
					if( GameData.LanguageMode ==0 )	Txt_WinScore.text = "真可惜！比倍輸!!";
					else	Txt_WinScore.text = "Big/Small Lose!!";
				ChangePlayFlow("PA_WaitNext" );
			}
		break;

		case "PA_ShowWin":		//不玩比倍
				// The 1.2 s wait counts from the last DelayTime_Zero. AddScore does not reset the
				// timer, so after the first wait AddScore runs every frame until the whole win is
				// added.
				if( DelayTime_Chk(1.2f) == true  )
				{	
					if( AddScore() == true  )
					{
						ChangePlayFlow("PA_WaitNext" );	//等再重玩
					}
				}

		break;

		case "PA_WaitNext":	//等下一局	
			// Runs once per finished round, because it moves on to PA_WaitNext01 at once. With
			// Ads_NeedCnt = 2 the counter goes 2, 1, 0, so every second round flags an
			// interstitial if one is ready.
			Ads_cnt--;
				if( Ads_cnt == 0 )
				{
					Ads_cnt = Ads_NeedCnt;					
					if( AdmobInfo.IsAdInterstitial == "Yes" ) 	AdmobInfo.IsAdInterstitial = "Show" ;
				}
				Txt_AdsCnt.text = "Ads: "+Ads_cnt;
				PlayerPrefs.SetInt("Ads_cnt" ,Ads_cnt  );
				PlayerPrefs.Save();

			Btn_OK.gameObject.SetActive(true);	
			Btn_OK.interactable = true;	

			ChangePlayFlow("PA_WaitNext01" );

		break;
		case "PA_WaitNext01":
		break;

		case "PA_IniAgain":

			// Fun_Btn_OK has already cleared all holds, so ChangeCard01 turns every column face
			// down, one per 0.2 s. After the fifth column the betting buttons are restored and
			// Init reshuffles.
			if( DelayTime_Chk(0.2f ) )
			{
				DelayTime_Zero() ;
				if( ChangeCard01() == true )	//蓋回卡背
				{
					Btn_OK.gameObject.SetActive(false );
					Btn_CHANGE_DEAL.gameObject.SetActive(false );
					Btn_DEAL.gameObject.SetActive(true );

					Set_BtnText_a(Btn_DEAL ,true );
					Btn_DEAL.interactable = true ;		
					Set_BtnText_a(Btn_DEAL ,true );
					Btn_BetAdd.interactable = true ;		
					Set_BtnText_a(Btn_BetAdd ,true );
					Btn_BetSub.interactable = true ;		
					Set_BtnText_a(Btn_BetSub ,true );
					Btn_ReBet.interactable = true ;		
					Set_BtnText_a(Btn_ReBet ,true );
					Btn_Compare.interactable = false;	
					Set_BtnText_a(Btn_Compare ,false);
					ChangePlayFlow("Init");
				}
			}
		break;
		}

		// Checked every frame in any state. A finished reward video grants 50000 credit only once,
		// because the flag is cleared before paying.
		if( AdmobInfo.IsVideoShowed == "Show_Ok" )
		{
			AdmobInfo.IsVideoShowed = string.Empty ;
			GameData.MyCredit += 50000 ;
			Txt_Credit.text = "$" + GameData.MyCredit;
			MyTools.SetLong("My5PK_Credit" ,GameData.MyCredit );
			PlayerPrefs.Save();

			Tip.SetActive(true) ;
			Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip" );
			if( GameData.LanguageMode == 0 )	Js_Tip.SetText("補點成功!\n\n+ 50000 點\n\n現有：" + GameData.MyCredit ,"","","確認","Nothing");
			else	Js_Tip.SetText("Get Free Chips !\n\n+ 50000 Points","","" ,"OK","Nothing" );
		}

	}

	//=====================
	//比倍贏了先收下，再來比倍給WinScore ，在PA_ShowWin 加WinScore 一次
	public virtual bool AddScore()
	{
		// Moves NeedAddScore into credit a slice per call, so the total visibly counts up. The
		// tests run in turn, so several slices can be taken in one call. Example: 6000 fails the
		// first three tests, then loses 200, 20, 10 and 1, leaving 5769 with 231 added. Each step
		// subtracts less than its threshold, so the remainder never drops below zero and credit
		// grows by exactly the starting amount.
		bool rtn = false ;

		// NeedAddScore equals WinScore only before the first slice, so the coin sound starts once
		// per payout.
		if( NeedAddScore == WinScore ) 
		{
			Sound_Audio1.clip = AddCoin;	
			Sound_Audio1.loop = false ;	
			Sound_Audio1.Play(); 
		}

		if( NeedAddScore > 1000000 )
		{
			NeedAddScore-= 100000;
			GameData.MyCredit += 100000;
		}

		if( NeedAddScore > 100000 )
		{
			NeedAddScore-= 20000;
			GameData.MyCredit += 20000;
		}
		
		if( NeedAddScore > 10000 )
		{
			NeedAddScore-= 2000;
			GameData.MyCredit += 2000;
		}
		
		if( NeedAddScore > 1000 )
		{
			NeedAddScore-= 200;
			GameData.MyCredit += 200;
		}
		
		if( NeedAddScore > 100 )
		{
			NeedAddScore-= 20;
			GameData.MyCredit += 20;
		}

		
		if( NeedAddScore > 10 )
		{
			NeedAddScore-= 10;
			GameData.MyCredit += 10;
		}

		if( NeedAddScore > 0 )
		{
			NeedAddScore-= 1;
			GameData.MyCredit += 1;
		}
		Txt_WinScore.text = "Win " + NeedAddScore ;
		Txt_Credit.text = GameData.MyCredit.ToString();

		// Returns true only when the whole amount has been added. Credit is saved at that point,
		// not after every slice.
		if( NeedAddScore <= 0 )
		{
				Destroy( FlyCoin );
				Sound_Audio1.Stop();	
				Txt_WinScore.text = string.Empty ;
				MyTools.SetLong("My5PK_Credit" ,GameData.MyCredit );
				PlayerPrefs.Save();
			rtn = true ;
		}

		return rtn ;
	}



	//=====================
	public virtual void Show_Result()	//結果訊息
	{
		// Adds up the win of every enabled hand from WinType. A hand pays BaseRate[type - 1] *
		// TotalBet; for example, type 3 with TotalBet 2000 pays 3 * 2000 = 6000. Disabled hands
		// are marked 99 and skipped, and type 0 pays nothing.
		int i = 0 ;
		for(i = 0 ; i < 5 ; i ++ )
		{
			if( WinType[i] == 99 ) continue ;
		
			if( WinType[i] > 0 )
			{
				int newWinScore = ( BaseRate[WinType[i ] -1 ] ) * TotalBet ;
				WinScore += newWinScore ;
				Img_WinType[i ].gameObject.SetActive(true);
				if( GameData.LanguageMode ==0 )	Txt_WinType[i ].text = PK5_Data.WinType_C[WinType[i]] + " +" + newWinScore ;
				else	Txt_WinType[i ].text = PK5_Data.WinType_E[WinType[i]] + " +" + newWinScore ;
			}
		}

		// Any win offers double-up or collect through PA_WaitShowWin, and CompareScore hands the
		// amount to PK5_Data. With no win, the round ends at once.
		if( WinScore > 0 )
		{
			Sound_Audio.clip = Audio_Win;
			Txt_WinScore.text = "Win " + WinScore ;
			PK5_Data.CompareScore = WinScore ;
			ChangePlayFlow("PA_WaitShowWin" );			//等玩比倍
			Btn_Compare.interactable = true ;
			Set_BtnText_a(Btn_Compare ,true );
			FlyCoin = (GameObject)Instantiate(Resources.Load("5PK/Prefabs/PK5_CoinFly" ));
		}
		else 
		{
			Sound_Audio.clip = Audio_Lose;
			Txt_WinScore.text = string.Empty ;
			Btn_SCORE.gameObject.SetActive(false );	//沒有贏分，隱藏不玩比倍按鈕
			ChangePlayFlow("PA_WaitNext" );		//結果訊息完成，等下一局
		}

		Sound_Audio.Play();

	}

	//=====================
	public virtual void Get_WinType()	
	{
		// Grades each enabled hand with PK5_Data.FindPaType and updates the saved counters.
		// Entries 0 to 8 grow by one each round, and the entry for each type found is reset to 0.
		// Entry 0 is reset when any hand wins, and entry 9 grows every round.
		int i = 0 ;
		int j = 0 ;

		//--記錄數據--
		for(i = 0 ; i < 9 ; i++ )	PK5_Data.WinType_Cnt[i] += 1 ;

		for( i = 0 ; i < 5 ; i++ )
		{
			if( CardObj[i].active == true )
			{
				int newCardValue = PK5_Data.FindPaType(i,PlayerCi );
				j += newCardValue ;
				if( newCardValue > 0 )	
					PK5_Data.WinType_Cnt[newCardValue ] = 0 ;	
				WinType[i] = newCardValue ;
			}
			else
			{
				WinType[i] = 99 ;
			}
			Debug.Log("C" + i + " WinType:" + WinType[i] );
		}
		
		if( j > 0 )	PK5_Data.WinType_Cnt[0 ] = 0 ;	//沒有牌型次數

		PK5_Data.WinType_Cnt[9] += 1 ;	
		PK5_Data.SaveMy5PK_Type();
	}

	//=====================
	public virtual bool SendFirst5Card()	//發前５張
	{
		// Deals deck card Send_inx into column Send_inx of hand 0, so the first five deck cards
		// form hand 0. Returns true after the fifth. It relies on Fun_Btn_DEAL setting Send_inx to
		// 0.
		SendOneCard(0,Send_inx );

		return (Send_inx == 5 ) ? true:false ;
	}

	//=====================
	public virtual void SendOneCard(int p1p2, int inx)
	{
		// Every call takes the next deck card, whichever slot it fills, so all hands draw from one
		// sequence. The sprite index Num - 1 means Num counts from 1. With five hands and nothing
		// held, at most 5 + 25 = 30 of the 52 cards are used.
		int i =  p1p2 * 5 + inx;

				PlayerCi[i] = AllPa[Send_inx] ;	//發牌
				CARDINFO ci = PlayerCi[i];
				PlayerPa[i].sprite = Sprite_Card[ci.Num-1 ];
		Debug.Log("Send_inx:" + Send_inx + " p1p2:" + p1p2 + " inx:" + inx + " ci.Num:" + ci.Num );
		Send_inx++ ;

		Sound_Audio.clip = OutCard;
		Sound_Audio.Play();
	}

	//=====================
	public virtual bool ChangeCard02()	//換牌
	{
		// For each enabled hand, scans columns from Change_inx, skips held slots and deals into
		// the first free one, so each call gives one card per hand. Change_inx then moves past the
		// column reached in the last enabled hand; holds are mirrored, so all hands share that
		// column. Example: with holds on columns 0 and 1, three calls deal columns 2, 3 and 4, and
		// the third returns true. If all five are held, the first call returns true.
		int j = 0 ;
		int k = 0 ;
		int inx = 0 ;
		
		for( j = 0 ; j < 5 ; j ++)
			if( Card_Sw[j] == true )
				for( k = Change_inx ; k < 5 ; k ++ )
		{
				inx = j * 5 + k ;			
				if( IsCardHold[inx] == true ) 
					continue;
	
				SendOneCard(j, k );

			break ;
		}
		
		Change_inx = k + 1 ;

		return (Change_inx >= 5 ) ? true:false;
	}	
	
	//=====================
	public virtual bool ChangeCard01()	//換牌
	{
		// Same scan as ChangeCard02, but it only shows the card back in each free slot. PlayerCi
		// keeps the old cards until ChangeCard02 overwrites them.
		int j = 0 ;
		int k = 0 ;
		int inx = 0 ;
		
		for( j = 0 ; j < 5 ; j ++)
			if( Card_Sw[j] == true )
				for( k = Change_inx ; k < 5 ; k ++ ) 
		{
			inx = j * 5 + k ;
			
			if( IsCardHold[inx] == true ) 
				continue;
			
				PlayerPa[inx].sprite = Sprite_Card_Bk[bk_inx ];

			break ;
		}
		
		Change_inx = k + 1 ;
		
		return (Change_inx >= 5 ) ? true:false;
	}	

	//=====================
	//錢不夠的補點
	public virtual void Get_FreeChip_Tip()
	{
		// If a reward video is loaded, asks the player through the tip panel with the action
		// "AdsPoint". Otherwise it grants 5000 credit at once and saves it.
		Tip.SetActive(true ); 
		Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip" );
		if( AdmobInfo.IsVideoLoaded == "Yes" )
		{
			if( GameData.LanguageMode ==0 )	Js_Tip.SetText("小提示！點數不足了！\n\n是否接受影片任務補點？","否","是" ,"","AdsPoint");
			else	Js_Tip.SetText("Tips！Look Ad Video. \n\nGet Free Chips？","No","Yes" ,"","AdsPoint");
		}
		else
		{
			GameData.MyCredit += 5000 ;
			Txt_Credit.text = "$" + GameData.MyCredit;
			MyTools.SetLong("My5PK_Credit" ,GameData.MyCredit );
			PlayerPrefs.Save();

			Tip.SetActive(true) ;
			Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip" );
			if( GameData.LanguageMode == 0 )	Js_Tip.SetText("點數不足了！補點成功!\n\n+ 5000 點\n\n現有：" + GameData.MyCredit ,"","","確認","Nothing");
			else	Js_Tip.SetText("Get Free Chips !\n\n+ 5000 Points","","" ,"OK","Nothing" );
		}
	}

	//=====================
	//不玩比倍
	public virtual void Fun_Btn_SCORE()	
	{
		// Collects the win without double-up. AddScore's count-up starts once the PA_ShowWin delay
		// passes.
		Btn_Compare.interactable = false ;
		Set_BtnText_a(Btn_Compare ,false );
		Btn_SCORE.interactable = false ;
		Set_BtnText_a(Btn_SCORE ,false );
		ChangePlayFlow("PA_ShowWin" );	//同時開始
	}

	//=====================
	//玩比倍
	public virtual void Fun_Btn_Compare()	
	{
		// Builds the double-up panel under CompareUI, choosing the Chinese or English prefab by
		// GameData.LanguageMode, and places it at world x 320, y 480. The collect button and coin
		// effect are removed, so the payout now comes from PK5_Data.CompareScore in PA_Compare_OK.
		CompareUI.SetActive(true );
		GameObject newGameObj = null ;	
		if( GameData.LanguageMode ==0 )	newGameObj = (GameObject)Instantiate(Resources.Load("5PK/Prefabs/CompareUI_Tw" )); 	//比倍UI
		else	newGameObj = (GameObject)Instantiate(Resources.Load("5PK/Prefabs/CompareUI" )); 	//比倍UI
		newGameObj.transform.parent = CompareUI.transform;

		Vector3 newPos = newGameObj.transform.position ;
		newPos.x = 320 ;
		newGameObj.transform.position = newPos ;
		newPos = newGameObj.transform.position ;
		newPos.y = 480 ;
		newGameObj.transform.position = newPos ;

		Btn_Compare.interactable = false ;
		Set_BtnText_a(Btn_Compare ,false );
		Destroy( FlyCoin );
		Btn_SCORE.gameObject.SetActive(false );	
		Btn_OK.gameObject.SetActive(true );	
		Btn_OK.interactable = true ;	
	}

	//=====================
	public virtual void  Clear_Btn_CardSub(bool sw )
	{
		// Shows or hides the remove buttons of enabled hands 1 to 4. Btn_CardSub[i] belongs to
		// hand i + 1.
		for( int i = 0 ; i < 4 ; i ++ )	
			if( Card_Sw[i+1] == true ) 	Btn_CardSub[i].gameObject.SetActive(sw);	
	}

	//=====================
	public virtual void  Fun_Btn_CardSub(int inx )	
	{
		// Only acts while betting. It refunds one hand's stake (TotalBet) and disables hand inx,
		// so the stake stays TotalBet * CardObj_Cnt. inx is 1 to 4, and the button arrays are
		// indexed inx - 1.
		if( PlayFlow_A != "PA_Bet") return ;
		GameData.MyCredit += TotalBet ;
		MyTools.SetLong("My5PK_Credit" ,GameData.MyCredit );
		PlayerPrefs.Save();
		CardObj_Cnt--;
		ReShow_MyCredit() ;
		ReShow_Bet() ;
		
		Btn_CardSub[inx -1 ].gameObject.SetActive(false);	
		Btn_CardAdd[inx -1 ].gameObject.SetActive(true);	

		Card_Sw[inx ] = false ;
		
		ReSet_CardObj();

		Sound_Audio.clip = Audio_Btn02;
		Sound_Audio.Play();
	}

	public virtual void  Fun_Btn_CardSub01(){ Fun_Btn_CardSub(1);}
	public virtual void  Fun_Btn_CardSub02(){ Fun_Btn_CardSub(2);}
	public virtual void  Fun_Btn_CardSub03(){ Fun_Btn_CardSub(3);}
	public virtual void  Fun_Btn_CardSub04(){ Fun_Btn_CardSub(4);}

	//=====================
	public virtual void  Fun_Btn_CardAdd(int inx)	//增加發牌數
	{
		// Only acts while betting. It adds a hand by charging one more TotalBet, which matches the
		// refund in Fun_Btn_CardSub.
		if( PlayFlow_A != "PA_Bet") return ;
		
		if( GameData.MyCredit < TotalBet ) Get_FreeChip_Tip() ;	//點數不足
		else
		{
			//加減要一致
			GameData.MyCredit -= TotalBet ;
			MyTools.SetLong("My5PK_Credit" ,GameData.MyCredit );
			PlayerPrefs.Save();
			CardObj_Cnt++;
			
			ReShow_MyCredit() ;
			ReShow_Bet() ;

			Btn_CardSub[inx -1 ].gameObject.SetActive(true);	
			Btn_CardAdd[inx -1 ].gameObject.SetActive(false);	

			Card_Sw[inx] = true ;

			ReSet_CardObj();
			
			Sound_Audio.clip = Audio_Btn02;
			Sound_Audio.Play();
		}
	}

	public virtual void  Fun_Btn_CardAdd01(){ Fun_Btn_CardAdd(1);}
	public virtual void  Fun_Btn_CardAdd02(){ Fun_Btn_CardAdd(2);}
	public virtual void  Fun_Btn_CardAdd03(){ Fun_Btn_CardAdd(3);}
	public virtual void  Fun_Btn_CardAdd04(){ Fun_Btn_CardAdd(4);}
	
	//=====================
	public virtual void  Fun_Btn_SoundOff()
	{
		// Mutes and unmutes by volume; unmuting sets music to 0.6 and effects to 1. Sound_Tx[1] is
		// the muted icon and Sound_Tx[0] the normal one.
		Debug.Log("Hit Down BTN_SoundOff" );
		IsSoundOff = !IsSoundOff;

		if(IsSoundOff )
		{
			MyBTN_SoundOff.image.sprite = Sound_Tx[1];

			Music_Audio.volume = 0;
			Sound_Audio.volume = 0;
			Sound_Audio1.volume = 0;
		}
		else
		{
			MyBTN_SoundOff.image.sprite = Sound_Tx[0];

			Music_Audio.volume = 0.6f;
			Sound_Audio.volume = 1;
			Sound_Audio1.volume = 1;
		}

	}

	//=====================
	public virtual void  Fun_Btn_GameExit()
	{
		Sound_Audio.clip = Audio_Btn02;
		Sound_Audio.Play();
		// The stake is refunded only while still betting; once cards are dealt, it is kept.
		if( PlayFlow_A == "PA_Bet" )
		{
			GameData.MyCredit += TotalBet * CardObj_Cnt;
			TotalBet = 0 ;
			MyTools.SetLong("My5PK_Credit" ,GameData.MyCredit );
			PlayerPrefs.Save();
		}


		Instantiate(Resources.Load("Prefabs/Lobby/Loading" ) );
		Destroy( GetComponent<Renderer>().material ) ;
		Destroy(gameObject);
	}


	//=====================
	//再一次,玩比倍不中
	public virtual void  Fun_Btn_OK()
	{
		// Starts the next round with the same bet and hand count, taking the stake now, before
		// PA_IniAgain and Init run. If credit is short, the free-chip tip appears instead and the
		// round does not restart.
		if( GameData.MyCredit >= TotalBet * CardObj_Cnt )
		{
			int i = 0 ;
		
			for( i = 0 ; i < 25 ; i ++ )
			{
				IsCardHold[i ] = false;
				Img_Hold[i ].gameObject.SetActive(IsCardHold[i ]);
			}

			for( i = 0 ; i < 5 ; i++ )	Img_WinType[i ].gameObject.SetActive(false);

			Change_inx = 0 ;
			ChangePlayFlow("PA_IniAgain" );	

			GameData.MyCredit -= TotalBet * CardObj_Cnt ;
			MyTools.SetLong("My5PK_Credit" ,GameData.MyCredit );
			PlayerPrefs.Save();
			ReShow_MyCredit() ;
			ReShow_Bet() ;
			Btn_OK.interactable = false ;
			Clear_Btn_CardSub(true);
		}
		else Get_FreeChip_Tip() ;

		Set_Btn_CardAdd(true);

		Sound_Audio.clip = Audio_Btn02;
		Sound_Audio.Play();
	}

	//=====================
	public virtual void  Fun_Btn_CHANGE_DEAL()	
	{
		// Locks the holds and starts the two-phase draw. Change_inx must be 0 before PA_CHANGE01
		// runs.
		Set_Btn_Hold(99 ,false );
		ChangePlayFlow("PA_CHANGE01" );
		Change_inx = 0;
		Btn_CHANGE_DEAL.interactable = false ;	
		Set_BtnText_a(Btn_CHANGE_DEAL ,true);

		Sound_Audio.clip = Audio_Btn02;
		Sound_Audio.Play();
	}

	//=====================
	public virtual void  SetOtherHold(int inx)	
	{
		// Mirrors hold column inx of hand 0 to every enabled hand 1 to 4. Holding copies the card
		// and shows its face, and releasing shows the card back. These copies let each extra hand
		// draw around the same held cards.
		if( IsCardHold[inx] == true )
		for( int y = 1 ; y < 5 ; y++ )
		{
			int x = y * 5 + inx ;
			if( Card_Sw[y] == true )
			{
				PlayerCi[x]  			 = PlayerCi[inx] ;
				CARDINFO ci = PlayerCi[x];
				PlayerPa[x].sprite = Sprite_Card[ci.Num-1 ];
				
				IsCardHold[x]  		 = true ;
			}
		}

		if( IsCardHold[inx] == false )
		for( int y = 1 ; y < 5 ; y++ )
		{
			int x = y * 5 + inx ;
			if( Card_Sw[y] == true )
			{
				PlayerPa[x].sprite = Sprite_Card_Bk[bk_inx ];
				IsCardHold[x]  		 = false ;
			}
		}
	}
	
	//=====================
	public virtual void  Fun_Btn_Hold(int inx)
	{
		// inx is a column, 0 to 4, of hand 0. The other hands follow through SetOtherHold.
		IsCardHold[inx] = ! IsCardHold[inx] ;
		Img_Hold[inx].gameObject.SetActive(IsCardHold[inx]);
				
		Sound_Audio.clip = Audio_Btn02;
		Sound_Audio.Play();

		SetOtherHold(inx );
	}
	
	public virtual void  Fun_Btn_Hold01(){Fun_Btn_Hold(0);}
	public virtual void  Fun_Btn_Hold02(){Fun_Btn_Hold(1);	}	
	public virtual void  Fun_Btn_Hold03(){Fun_Btn_Hold(2);	}	
	public virtual void  Fun_Btn_Hold04(){Fun_Btn_Hold(3);	}	
	public virtual void  Fun_Btn_Hold05(){Fun_Btn_Hold(4);	}	

	//=====================
	//五張牌forDEAL
	public virtual void  Fun_Btn_DEAL()
	{
		// Locks every betting and hand control and resets Send_inx, so dealing starts at the top
		// of the freshly shuffled deck.
		Send_inx = 0 ;
		
		Btn_DEAL.interactable = false ;	
		Btn_BetSub.interactable = false ;	
		Btn_ReBet.interactable = false ;	
		Btn_BetAdd.interactable = false ;	
		Set_BtnText_a(Btn_DEAL ,false );
		Set_BtnText_a(Btn_BetSub ,false );
		Set_BtnText_a(Btn_ReBet ,false);
		Set_BtnText_a(Btn_BetAdd ,false);
		
		Clear_Btn_CardSub(false);
		Set_Btn_CardAdd(false);
		ChangePlayFlow("PA_SendCard");
	}
			
	//=====================
	//下注＋
	public virtual void  Fun_Btn_BetAdd()	
	{
		// Raises the per-hand bet only when credit covers it for every enabled hand. For example,
		// three hands with BaseBet 1000 take 3000 from credit and raise TotalBet by 1000.
		if( GameData.MyCredit >= BaseBet * CardObj_Cnt )	//確認有夠住可以下注
		{	
			GameData.MyCredit -= BaseBet * CardObj_Cnt;
			TotalBet += BaseBet;
			ReShow_MyCredit();
			ReShow_Bet();
			
			Btn_ReBet.interactable = true ;	
			Set_BtnText_a(Btn_ReBet ,true );
			Btn_BetSub.interactable = true ;	
			Set_BtnText_a(Btn_BetSub ,true );
			
			Sound_Audio.clip = Audio_Btn01;
			Sound_Audio.Play();
			
			Btn_DEAL.interactable = true ;	
			Set_BtnText_a(Btn_DEAL ,true );

			Set_Btn_CardAdd(true);
		}
	}
		
	//=====================
	//下注－
	public virtual void  Fun_Btn_BetSub()	
	{
		// Refunds BaseBet for each enabled hand. At 0, the deal, decrease and reset buttons are
		// locked, because a round needs a bet.
		if( TotalBet > 0 )
		{
			GameData.MyCredit += BaseBet * CardObj_Cnt;
			TotalBet -= BaseBet;
			ReShow_MyCredit();
			ReShow_Bet();
		}	
		
		if( TotalBet == 0 )
		{
			Btn_BetSub.interactable = false ;	
			Btn_ReBet.interactable = false ;	
			Btn_DEAL.interactable = false ;	
			Set_BtnText_a(Btn_DEAL ,false );
			Set_BtnText_a(Btn_BetSub ,false );
			Set_BtnText_a(Btn_ReBet ,false);

			Set_Btn_CardAdd(false);
		}
		
		Sound_Audio.clip = Audio_Btn02;
		Sound_Audio.Play();
	}
	
	//=====================
	//重置下注
	public virtual void  Fun_Btn_ReBet()	
	{	
		// Returns the whole stake, TotalBet for each enabled hand.
		GameData.MyCredit += TotalBet * CardObj_Cnt;
		TotalBet = 0 ;
		ReShow_MyCredit();
		ReShow_Bet();
		
		Btn_DEAL.interactable = false ;	
		Btn_BetSub.interactable = false ;	
		Btn_ReBet.interactable = false ;	
		Set_BtnText_a(Btn_DEAL ,false );
		Set_BtnText_a(Btn_BetSub ,false );
		Set_BtnText_a(Btn_ReBet ,false);	

		Sound_Audio.clip = Audio_Btn03;
		Sound_Audio.Play();
	}	
//	------------------
//	增加、減少

	public virtual void ReSet_CardObj()	
	{
		// Shows enabled hands face down with hold marks and results cleared, and hides the others.
		// Hand 0 must stay enabled, because a disabled hand i hides Btn_CardSub[i - 1].
		for( int i = 0 ; i < 5 ; i ++)
		{
			if( Card_Sw[i] == true ) 
			{
				CardObj[i]	.SetActive(true);	
				Img_WinType[i] .gameObject.SetActive(false) ;
			
				for( int j = 0 ; j < 5 ; j ++ )
				{
					int inx = i*5 + j ;
					PlayerPa[inx].sprite 	= Sprite_Card_Bk[bk_inx];
					Img_Hold[inx].gameObject.SetActive(false);
				}
			}
			else
			{
				CardObj[i]	.SetActive(false);	
				Btn_CardSub[i - 1].gameObject.SetActive(false);
			}
		}
	}

	public virtual void Set_Btn_CardAdd(bool sw )
	{
		// Changes only add buttons that are currently visible, so buttons already swapped out for
		// enabled hands are left alone.
		for(int i = 0 ; i < 4 ; i ++ )
			if(Btn_CardAdd[i].gameObject.active == true )
		{
			Btn_CardAdd[i] .interactable = sw ;	
			Set_BtnText_a(Btn_CardAdd[i] ,sw );
		}
	}

	//=====================
	public virtual void Set_BtnText_a(Button obj ,bool sw )
	{
		// Shows the enabled state through the alpha of the button's child Text: 0.3 when off, 1
		// when on. The button must have a Text child.
		Text txt_a = obj.gameObject.GetComponentInChildren<Text>() ;

		if( sw == false )
		{
			float newa = 0.3f ;
			Color colorValue = txt_a.color ;
			colorValue.a = newa ;
			txt_a.color = colorValue ;
		}
		else
		{
			float newa = 1.0f ;
			Color colorValue = txt_a.color ;
			colorValue.a = newa ;
			txt_a.color = colorValue ;
		}
	}

	//=====================
	public virtual void Set_Btn_Hold(int inx ,bool sw )
	{
		// 99 means all five hold buttons, with their text dimmed as well. Any other index changes
		// only that button's interactable state.
		if( inx == 99 )
		{
			for( int i = 0 ; i < 5 ; i++ )
			{
				 Btn_Hold[i].interactable = sw ;
				Set_BtnText_a(Btn_Hold[i] ,sw );
			}
		}
		else
			Btn_Hold[inx].interactable = sw ;
	}


	//=====================
	//	重新顯示
	//=====================
public virtual	void ReShow_MyCredit()
	{
		// The "0,0" format groups thousands but also forces at least two digits, so values under
		// 1000 use plain ToString; otherwise 5 would show as "05".
		if( GameData.MyCredit < 1000 )
			Txt_Credit.text = GameData.MyCredit.ToString();
		else
			Txt_Credit.text = GameData.MyCredit.ToString("0,0");
	}

/// <summary>
/// Shows the full stake, TotalBet * CardObj_Cnt; for example, 2000 on three hands shows 6,000.
/// </summary>
public virtual	void ReShow_Bet()
	{
		if( TotalBet * CardObj_Cnt < 1000 )
			Txt_TotalBet.text = (TotalBet * CardObj_Cnt).ToString();
		else	
			Txt_TotalBet.text = (TotalBet * CardObj_Cnt).ToString("0,0");
	}

/// <summary>
/// Paytable names come from PK5_Data entries 1 to 9, which line up with BaseRate's win types.
/// </summary>
public virtual	void ReSet_BaseName()
	{
		for(int i = 0 ; i < 9 ; i ++ )
			if( GameData.LanguageMode ==0 )	Txt_BaseName[i].text = PK5_Data.WinType_C[i + 1] ;
			else	Txt_BaseName[i].text = PK5_Data.WinType_E[i + 1] ;
	}

/// <summary>
/// BaseBet / 1000 is integer division. With BaseBet 1000 the factor is 1, so labels run from x1 to
/// x50 and the bet label reads 1K.
/// </summary>
public virtual	void ReSet_BaseRate()
	{
		for(int i = 0 ; i < 9 ; i ++)
			Txt_BaseRate[i].text = "x" + (BaseRate[i ] * (BaseBet / 1000) );

		Txt_BaseBet.text =  (BaseBet / 1000) + "K";

	}
	
	//=================================
	//等待:	if( DelayTime_Chk(x) == true )
	//=================================
	private float NowTimer = 0f;	//等待的計數器
/// <summary>
/// True once more than _time seconds have passed since the last DelayTime_Zero. Callers reset the
/// timer after acting, which spaces their steps.
/// </summary>
public virtual bool DelayTime_Chk(float _time)	//等待
	{
		return (Time.time > NowTimer + _time ) ? true : false;
	}
	
public virtual void DelayTime_Zero(){	NowTimer = Time.time; }	//重設計時器
	
	//=================================
	//切換PlayFlow
	//=================================
public virtual void ChangePlayFlow(string Go)	
	{ 
		// Update reads the new state on its next pass through the switch.
		Debug.Log(PlayFlow_A +"-->" + Go);
		PlayFlow_A = Go;
	}	



	//--------------------
	private int bk_inx = 0 ;	//卡背
	/// <summary>
	/// Index of the next deck card to deal, shared by the first deal and the draw.
	/// </summary>
	private int Send_inx = 0  ;	//已發出幾張
	/// <summary>
	/// Next column the draw phases look at; a value above 4 ends a phase.
	/// </summary>
	private int Change_inx = 0 ;	//換牌位置

	private bool IsSoundOff = false ;
	private GameObject  FlyCoin;	//飛出的金幣
	/// <summary>
	/// Win still to be moved into credit by AddScore.
	/// </summary>
	private long NeedAddScore = 0 ;

	/// <summary>
	/// Face sprites indexed by card Num - 1. Sprite_Card_Bk holds the backs, and bk_inx picks one
	/// of them.
	/// </summary>
	public Sprite[] Sprite_Card ;
	public Sprite[] Sprite_Card_Bk ;

}
