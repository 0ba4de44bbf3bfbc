/*
 * Runs a five-level guessing side game: it deals five cards face up from a freshly built and
 * shuffled deck, lets the player bet on a property of the next card, reveals that card, and then
 * either grows PK5_Data.CompareScore or sets it to zero. Update is a state machine keyed on the
 * static string PlayFlow_A. ChangePlayFlow sets that string, and the button handlers also read it.
 * A level runs Ini_5Card, PA_SltCompare and PA_CkCompare, then PA_ShowAdd, PA_DoAdd and PA_Delay
 * on a win, or PA_ShowOver on a loss. Every timed step waits through DelayTime_Chk on the shared
 * NowTimer, so each step must call DelayTime_Zero before the next wait.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Ani_CompareUI : MonoBehaviour
{
	/// <summary>
	/// Deck in dealing order. InitCard only assigns fields, so all 52 entries must already exist
	/// before Start runs.
	/// </summary>
	public CARDINFO[] AllPa = new CARDINFO[52];
	public Sprite[] Sprite_Card;
	public Sprite[] Sprite_Card_Bk;
	/// <summary>
	/// The five face-up slots; c_inx1 picks the slot being filled during Ini_5Card.
	/// </summary>
	public Image[] Img_Card = new Image[5];
	public Image Img_BigCard;
	public Image Img_SltTip;
	public Sprite[] Sprite_Btn;
	public Text Txt_Level;
	public Text Txt_Bet;
	public Text Txt_WinScore;
	public Button[] Btn_CmpType;
	public Button Btn_Compare;
	public Button Btn_Score;
	public Button Btn_Close;
	public GameObject Tip;
	public Ani_MessageTip Js_Tip;
	private AudioSource Music_Audio;
	private AudioSource Sound_Audio;
	private AudioSource Sound_Audio1;
	public AudioClip PlayMusic;
	public AudioClip Audio_Btn01;
	public AudioClip Audio_Btn02;
	public AudioClip Audio_Btn03;
	public AudioClip Audio_Win;
	public AudioClip Audio_Lose;
	public AudioClip AddCoin;
	public AudioClip OutCard;
	
	/// <summary>
	/// Current level, 1 to 5; passing level 5 pays the 50000 bonus.
	/// </summary>
	private int Lv = 1;
	/// <summary>
	/// Deck position of the next card. After a deal it points at the card to be guessed, and
	/// PA_Delay moves it back four so each level reuses four cards.
	/// </summary>
	private int c_inx;
	private int c_inx1;
	/// <summary>
	/// Chosen bet from 1 to 8, with 0 meaning none. Fun_CheckWin maps it to a rule, and
	/// Btn_CmpType[c_type-1] is its button.
	/// </summary>
	private int c_type;
	/// <summary>
	/// Alternates 0 and 1 to pick between a button's two sprites while it blinks.
	/// </summary>
	private int _frame;
	/// <summary>
	/// Total a win pays, stake included. After BTN_Score it holds the amount still to add, which
	/// lets AddScore detect its first call.
	/// </summary>
	private long Cmp_WinScore;
	/// <summary>
	/// Points still to move into CompareScore; AddScore moves them a few at a time, once per frame.
	/// </summary>
	private int NeedAddScore;
	private float NowTimer;
	
	public void Awake()
	{
		// Copies the shared static, so PK5_Data.Tip must be assigned before Awake for the level-5
		// popup to work.
		Tip = PK5_Data.Tip;

		// Three separate sources let the deal, win/lose and coin clips play without cutting each
		// other off; Sound_Audio1 carries only the coin clip.
		Music_Audio = gameObject.AddComponent<AudioSource>();
		Music_Audio.rolloffMode = AudioRolloffMode.Linear;

		Sound_Audio = gameObject.AddComponent<AudioSource>();
		Sound_Audio.rolloffMode = AudioRolloffMode.Linear;

		Sound_Audio1 = gameObject.AddComponent<AudioSource>();
		Sound_Audio1.rolloffMode = AudioRolloffMode.Linear;
	}
	
	// Use this for initialization
	public void Start()
	{
		// Sprite_Card is indexed by CARDINFO.Num - 1, so its order must match InitCard's
		// numbering.
		Sprite_Card = Resources.LoadAll<Sprite>("5PK/Sprite/52張牌_1");
		Sprite_Card_Bk = Resources.LoadAll<Sprite>("5PK/Sprite/牌背");

		// InitCard must run before RandomCard, which shuffles and may also move a forced hand to
		// the front of the deck.
		PK5_Data.InitCard(AllPa);
		PK5_Data.RandomCard(AllPa);

		for(int i=0; i<5; i++) Img_Card[i].sprite = Sprite_Card_Bk[0];
		Img_BigCard.sprite = Sprite_Card_Bk[0];

		Btn_Compare.interactable = false;
		Set_BtnText_a(Btn_Compare,false);
		
		Btn_Score.interactable = false;
		Set_BtnText_a(Btn_Score,false);

		// 99 applies the flag to all eight bet buttons; here they stay locked until the deal
		// finishes.
		Set_Btn_Com(99,false);
		
		Txt_WinScore.text = "0";
		Txt_Bet.text = PK5_Data.CompareScore.ToString();

		DelayTime_Zero();
		// Resetting both counters makes level 1 deal cards 0 to 4 and guess card 5.
		c_inx = 0;
		c_inx1 = 0;
		Txt_Level.text = ("Level " + Lv.ToString("D2"));
		ChangePlayFlow("Ini_5Card");
	}
	
	// Update is called once per frame
	public void Update()
	{
		switch (PlayFlow_A)
		{
		case "Ini_5Card":
			// Deals one card every 0.2 s. After the fifth card, c_inx already points at the sixth
			// card, which becomes the hidden card.
			if (DelayTime_Chk(0.2f))
			{
				Sound_Audio.clip = OutCard;
				Sound_Audio.Play();
				DelayTime_Zero();
				
				CARDINFO cc = AllPa[c_inx];
				Img_Card[c_inx1].sprite = Sprite_Card[cc.Num - 1];
				c_inx++;
				c_inx1++;
				if (c_inx1 >= 5)
				{
					c_inx1 = 0;
					ChangePlayFlow("PA_SltCompare");
					Set_Btn_Com(99,true);
					DelayTime_Zero();
					Img_SltTip.gameObject.SetActive(true);
				}
			}
		break;
		
		case "PA_SltCompare":
			// Blinks the chosen bet button and the compare button every 0.15 s. For example,
			// c_type 3 alternates sprites 4 and 5, while compare alternates 16 and 17.
			if (c_type > 0)
			{
				if (DelayTime_Chk(0.15f))
				{
					Btn_CmpType[c_type-1].image.sprite = Sprite_Btn[(c_type - 1) * 2 + _frame];
					Btn_Compare.image.sprite = Sprite_Btn[16 + _frame];
					_frame++;
					if (_frame > 1) _frame = 0;
					DelayTime_Zero();
				}
			}
		break;

		// Runs for a single frame, because Fun_CheckWin changes the flow on both of its paths.
		case "PA_CkCompare":
			Fun_CheckWin();
		break;

		case "PA_ShowAdd":
			if (c_type > 0)
			{
				if (DelayTime_Chk(0.15f))
				{
					Btn_Score.image.sprite = Sprite_Btn[18 + _frame];
					_frame++;
					if (_frame > 1) _frame = 0;
					DelayTime_Zero();
				}
			}
		break;
		
		case "PA_DoAdd":
			// AddScore returns true only once nothing is left to add.
			if (AddScore())
			{
				DelayTime_Zero();
				ChangePlayFlow("PA_Delay");
			}
		break;
		
		case "PA_Delay":
			if (DelayTime_Chk(1.5f))
			{
				Img_BigCard.sprite = Sprite_Card_Bk[0];
				c_type = 0;
				// Moving back four makes the next level deal this level's last four cards plus the
				// revealed card. For example, level 1 deals 0-4 and guesses 5, then level 2 deals
				// 1-5 and guesses 6.
				c_inx -= 4;
				Lv++;
				
				if (Lv <= 5)
				{
					Txt_Level.text = ("Level " + Lv.ToString("D2"));
					Btn_Close.interactable = true;
					Set_BtnText_a(Btn_Close,true);
					ChangePlayFlow("Ini_5Card");
				}
				else
				{
					// The bonus is added to the accumulated score before the popup shows the
					// total.
					PK5_Data.CompareScore = PK5_Data.CompareScore + 50000;
					Tip.SetActive(true);
					Js_Tip = (Ani_MessageTip)Tip.GetComponent("Ani_MessageTip");
					if (GameData.LanguageMode == 0) Js_Tip.SetText("恭喜過5關成功!\n\n+ 50000 點\n\n合計：" + PK5_Data.CompareScore, "", "", "確認", "Nothing");
					else Js_Tip.SetText("Level 5 Pass !\n\n+ 50000 Points\n\nWin：" + PK5_Data.CompareScore, "", "", "OK", "Nothing");
					
					Txt_Bet.text = PK5_Data.CompareScore.ToString();
					ChangePlayFlow("PA_ShowOver");
					Btn_Close.interactable = true;
					Set_BtnText_a(Btn_Close,true);
				}
			}
		break;

		case "PA_ShowOver":
			// Blinks the close button with sprites 18 and 19 until the player closes.
			if (DelayTime_Chk(0.15f))
			{
				Btn_Close.image.sprite = Sprite_Btn[18 + _frame];
				_frame++;
				if (_frame > 1) _frame = 0;
				DelayTime_Zero();
			}
		break;
		}
	}
	
	/// <summary>
	/// Each threshold block runs in order against the already reduced value, so one frame can take
	/// several steps. For example, 300 becomes 280 (&gt;100), then 270 (&gt;10), then 269 (&gt;0),
	/// so it drops 31 per frame; at 5 or below it drops by 1 per frame. The coin sound starts only
	/// while NeedAddScore still equals Cmp_WinScore.
	/// </summary>
	public virtual bool AddScore()
	{
		if (NeedAddScore == Cmp_WinScore)
		{
			Sound_Audio1.clip = AddCoin;
			Sound_Audio1.loop = false;
			Sound_Audio1.Play();
		}
		
		if (NeedAddScore > 1000000)
		{
			NeedAddScore = NeedAddScore - 100000;
			PK5_Data.CompareScore = PK5_Data.CompareScore + 100000;
		}
		
		if (NeedAddScore > 100000)
		{
			NeedAddScore = NeedAddScore - 20000;
			PK5_Data.CompareScore = PK5_Data.CompareScore + 20000;
		}
		
		if (NeedAddScore > 10000)
		{
			NeedAddScore = NeedAddScore - 2000;
			PK5_Data.CompareScore = PK5_Data.CompareScore + 2000;
		}
		
		if (NeedAddScore > 1000)
		{
			NeedAddScore = NeedAddScore - 200;
			PK5_Data.CompareScore = PK5_Data.CompareScore + 200;
		}
		
		if (NeedAddScore > 100)
		{
			NeedAddScore = NeedAddScore - 20;
			PK5_Data.CompareScore = PK5_Data.CompareScore + 20;
		}
		
		if (NeedAddScore > 10)
		{
			NeedAddScore = NeedAddScore - 10;
			PK5_Data.CompareScore = PK5_Data.CompareScore + 10;
		}
		
		if (NeedAddScore > 0)
		{
			NeedAddScore = NeedAddScore - 1;
			PK5_Data.CompareScore = PK5_Data.CompareScore + 1;
		}
		
		Txt_WinScore.text = NeedAddScore.ToString();
		Txt_Bet.text = PK5_Data.CompareScore.ToString();

		// Zero or below ends the count, and the label is forced to "0".
		if (NeedAddScore <= 0)
		{
			Sound_Audio1.Stop();
			Txt_WinScore.text = "0";
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Judges the card at c_inx. Bets 1-4 need that exact suit and pay x4. Bet 5 needs a point
	/// value of 7 or less and bet 6 needs 7 or more, both paying x3, so a 7 wins either. Bet 7
	/// needs suit 2 or 3 and bet 8 needs suit 1 or 4, both paying x2. For example, a stake of 100
	/// on bet 6 with a card of ccValue 10 gives 300. A win waits for BTN_Score; a loss zeroes the
	/// score.
	/// </summary>
	public virtual void Fun_CheckWin()
	{
		CARDINFO cc = AllPa[c_inx];
		Cmp_WinScore = 0;
		
		switch(c_type)
		{
		case 1:
		case 2:
		case 3:
		case 4:
			if (cc.cType == c_type) Cmp_WinScore = PK5_Data.CompareScore * 4;
		break;

		case 5:
			if (cc.ccValue <= 7) Cmp_WinScore = PK5_Data.CompareScore * 3;
		break;

		case 6:
			if (cc.ccValue >= 7) Cmp_WinScore = PK5_Data.CompareScore * 3;
		break;

		case 7:
			if (cc.cType == 2 || cc.cType == 3) Cmp_WinScore = PK5_Data.CompareScore * 2;
		break;

		case 8:
			if (cc.cType == 1 || cc.cType == 4) Cmp_WinScore = PK5_Data.CompareScore * 2;
		break;
		}
		
		Txt_WinScore.text = Cmp_WinScore.ToString();

		if (Cmp_WinScore > 0)
		{
			ChangePlayFlow("PA_ShowAdd");
			Btn_Score.interactable = true;
			Set_BtnText_a(Btn_Score,true);
			Sound_Audio.clip = Audio_Win;
		}
		else
		{
			ChangePlayFlow("PA_ShowOver");
			Btn_Close.interactable = true;
			Set_BtnText_a(Btn_Close,true);
			PK5_Data.CompareScore = 0;
			Txt_Bet.text = PK5_Data.CompareScore.ToString();
			Btn_Score.interactable = false;
			Set_BtnText_a(Btn_Score,false);
			Sound_Audio.clip = Audio_Lose;
		}
		
		Sound_Audio.Play();
	}
	
	/// <summary>
	/// Sets the button's child Text to alpha 0.3 when sw is false and to full alpha when it is
	/// true. The button must have a Text child.
	/// </summary>
	public virtual void Set_BtnText_a(Button obj, bool sw)
	{
		Color newColor;
		Text btnText = obj.gameObject.GetComponentInChildren<Text>();
		
		if (sw == false)
		{
			newColor = btnText.color;
			newColor.a = 0.3f;
			btnText.color = newColor;
		}
		else
		{
			newColor = btnText.color;
			newColor.a = 1f;
			btnText.color = newColor;
		}
	}
	
	/// <summary>
	/// Sets Play_5PK's state to PA_Compare_OK and destroys this whole object.
	/// </summary>
	public virtual void Fun_BTN_Close()
	{
		Play_5PK.PlayFlow_A = "PA_Compare_OK";
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Cmp_WinScore already includes the current stake, so only the difference is added. For
	/// example, a stake of 100 won at x4 gives 400, so 300 is counted up and the score ends at 400.
	/// </summary>
	public virtual void BTN_Score()
	{
		NeedAddScore = (int)(Cmp_WinScore - PK5_Data.CompareScore);
		// Making the two equal lets AddScore recognise its first call and start the coin sound.
		Cmp_WinScore = NeedAddScore;
		Btn_Score.image.sprite = Sprite_Btn[18];
		Btn_Score.interactable = false;
		Set_BtnText_a(Btn_Score,false);
		ChangePlayFlow("PA_DoAdd");
	}
	
	/// <summary>
	/// Does nothing until a bet is chosen. It reveals the hidden card, freezes the chosen button on
	/// its second sprite, and locks compare and close until the result is shown.
	/// </summary>
	public virtual void BTN_DoCompare()
	{
		if (c_type > 0)
		{
			Img_SltTip.gameObject.SetActive(false);
			
			CARDINFO cc = AllPa[c_inx];
			Img_BigCard.sprite = Sprite_Card[cc.Num - 1];
			
			Btn_Compare.image.sprite = Sprite_Btn[16];
			Btn_Compare.interactable = false;
			Set_BtnText_a(Btn_Compare,false);
			Btn_CmpType[c_type-1].image.sprite = Sprite_Btn[((c_type - 1) * 2) + 1];
			
			ChangePlayFlow("PA_CkCompare");
			Btn_Close.interactable = false;
			Set_BtnText_a(Btn_Close,false);
		}
	}
	
	/// <summary>
	/// Acts only while waiting for a bet. Set_Btn_Com restores all eight first sprites, so a
	/// previous choice stops blinking, and the new choice then blinks from frame 0.
	/// </summary>
	public virtual void BTN_SltCmpare(int i)
	{
		if (Ani_CompareUI.PlayFlow_A == "PA_SltCompare")
		{
			Set_Btn_Com(99,true);
			_frame = 0;
			c_type = i;
			DelayTime_Zero();
			Btn_Compare.interactable = true;
			Set_BtnText_a(Btn_Compare,true);
		}
	}
	
	public virtual void BTN_Cmpare01()
	{
		BTN_SltCmpare(1);
	}
	
	public virtual void BTN_Cmpare02()
	{
		BTN_SltCmpare(2);
	}
	
	public virtual void BTN_Cmpare03()
	{
		BTN_SltCmpare(3);
	}
	
	public virtual void BTN_Cmpare04()
	{
		BTN_SltCmpare(4);
	}
	
	public virtual void BTN_Cmpare05()
	{
		BTN_SltCmpare(5);
	}
	
	public virtual void BTN_Cmpare06()
	{
		BTN_SltCmpare(6);
	}
	
	public virtual void BTN_Cmpare07()
	{
		BTN_SltCmpare(7);
	}
	
	public virtual void BTN_Cmpare08()
	{
		BTN_SltCmpare(8);
	}
	
	/// <summary>
	/// Each call first disables and resets all eight bet buttons. Then inx 99 applies sw to every
	/// button, while 0 to 7 applies it to that one button only (0-based, unlike c_type).
	/// </summary>
	public virtual void Set_Btn_Com(int inx, bool sw)
	{
		for (int i=0; i<8; i++)
		{
			Btn_CmpType[i].interactable = false;
			Set_BtnText_a(Btn_CmpType[i],false);
			
			Btn_CmpType[i].image.sprite = Sprite_Btn[i * 2 + 0];
			if (inx == 99)
			{
				Btn_CmpType[i].interactable = sw;
				Set_BtnText_a(Btn_CmpType[i],sw);
			}
			
			if (inx == i)
			{
				Btn_CmpType[i].interactable = sw;
				Set_BtnText_a(Btn_CmpType[i],sw);
			}
		}
	}
	
	//現在時間 vs 時間內
	public virtual bool DelayTime_Chk(float _time)
	{
		// Requires strictly more than _time of game time since the last DelayTime_Zero, so waits
		// do not depend on frame rate.
		return Time.time > NowTimer + _time;
	}
	
	//設定時間
	public virtual void DelayTime_Zero()
	{
		NowTimer = Time.time;
	}
	
	/// <summary>
	/// Static, so every instance shares it and it keeps its value after Destroy; Start sets it back
	/// to Ini_5Card.
	/// </summary>
	public static string PlayFlow_A = "Nothing";
	
	public virtual void ChangePlayFlow(string Go)
	{
		Debug.Log("Cmp:" + PlayFlow_A + "-->" + Go);
		PlayFlow_A = Go;
	}
}
