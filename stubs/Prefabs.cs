// Stand-in for the project's Unity assets (the prefabs and sprite sheets under Resources/), which are not
// here: one builder a path that the code loads. Each object is named after the field that holds it (an
// index after the name for array fields); each button has a child Text and is wired to the method that the
// code names for it. The art is blank placeholder sprites, named after what they show.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
	/// <summary>
	/// Each call builds a new object tree, unlike Unity's Resources.Load, which returns the one
	/// loaded asset; because the stub's Instantiate adds that tree itself to the scene, each load
	/// gives its own instance.
	/// </summary>
	public static UnityEngine.Object Load(string path)
	{
		switch (path)
		{
		case "Prefabs/Lobby/Loading": return Loading();
		case "Prefabs/Lobby/GameMenu": return GameMenu();
		case "5PK/Prefabs/Play_5PK": return Play5PK("Play_5PK");
		case "5PK/Prefabs/Play_5PK_Tw": return Play5PK("Play_5PK_Tw");
		case "5PK/Prefabs/CompareUI": return CompareUI("CompareUI", new string[]{"♠ x4", "♥ x4", "♦ x4", "♣ x4", "Small x3", "Big x3", "Red x2", "Black x2"});
		case "5PK/Prefabs/CompareUI_Tw": return CompareUI("CompareUI_Tw", new string[]{"黑桃 x4", "紅心 x4", "方塊 x4", "梅花 x4", "小 x3", "大 x3", "紅 x2", "黑 x2"});
		case "5PK/Prefabs/PK5_CoinFly": return new GameObject("PK5_CoinFly");
		case "S31Roll/Prefabs/Play_S31Roll": return new GameObject("Play_S31Roll");	// another game, not part of this project
		}
		return null;
	}

	public static Sprite[] LoadAll(string path)
	{
		if (path == "5PK/Sprite/牌背") return Sprites("Back", 4);
		if (path != "5PK/Sprite/52張牌_1") return new Sprite[0];
		// in PK5_Data.InitCard's order: (cType-1)*13 + cValue-1
		Sprite[] cards = new Sprite[52];
		for (int i = 0; i < 52; i++) cards[i] = new Sprite { name = "♠♥♦♣"[i / 13] + new string[]{"A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K"}[i % 13] };
		return cards;
	}

	//=====================
	static GameObject Loading()
	{
		GameObject root = new GameObject("Loading");
		Script<Ani_Loading>(root).TM_Loading = Mesh(root, "TM_Loading", "Loading");
		return root;
	}

	static GameObject GameMenu()
	{
		GameObject root = new GameObject("GameMenu");
		Ani_GameMenu ui = Script<Ani_GameMenu>(root);
		foreach (string m in new string[]{"BTN_Tw", "BTN_En", "BTN_Play5PK", "BTN_PlayS31Roll", "BTN_PlayFruit", "BTN_PlayMJFruit", "BTN_PlayBJ21", "BTN_Play105", "BTN_PlayPinBall", "BTN_PlayNiuNiu", "BTN_PlayMoreGame", "BTN_FreeChip", "BTN_Exit"})
			Btn(root, m, m.Substring(4), ui, m);
		ui.Set_UI = Obj(root, "Set_UI");
		ui.Tip = MessageBox(root);
		return root;
	}

	static GameObject Play5PK(string name)
	{
		GameObject root = new GameObject(name);
		root.AddComponent<Renderer>();
		Play_5PK p = Script<Play_5PK>(root);

		Ani_TopLight light = Script<Ani_TopLight>(Obj(root, "Img_Light"));
		light.Img_Light = light.gameObject.AddComponent<Image>();
		light.Spr_Light = Sprites("Light", 3);

		p.Txt_BaseName = new Text[9];
		p.Txt_BaseRate = new Text[9];
		for (int i = 8; i >= 0; i--)
		{
			GameObject row = Obj(root, "Pay" + i);
			p.Txt_BaseName[i] = Txt(row, "Txt_BaseName" + i);
			p.Txt_BaseRate[i] = Txt(row, "Txt_BaseRate" + i);
		}
		p.Txt_Credit = Txt(root, "Txt_Credit");
		p.Txt_BaseBet = Txt(root, "Txt_BaseBet");
		p.Txt_TotalBet = Txt(root, "Txt_TotalBet");
		p.Txt_WinScore = Txt(root, "Txt_WinScore");
		p.Txt_AdsCnt = Txt(root, "Txt_AdsCnt");

		p.CardObj = new GameObject[5];
		p.Txt_WinType = new Text[5];
		for (int r = 0; r < 5; r++)
		{
			p.CardObj[r] = Obj(root, "CardObj" + r);
			for (int c = r * 5; c < r * 5 + 5; c++)
			{
				p.PlayerPa[c] = Img(p.CardObj[r], "PlayerPa" + c, null);
				p.Img_Hold[c] = Img(p.CardObj[r], "Img_Hold" + c, new Sprite { name = "HOLD" });
			}
			p.Img_WinType[r] = Img(p.CardObj[r], "Img_WinType" + r, null);
			p.Txt_WinType[r] = Txt(p.Img_WinType[r].gameObject, "Txt_WinType" + r);
		}

		p.Btn_Hold = new Button[5];
		for (int i = 0; i < 5; i++) p.Btn_Hold[i] = Btn(root, "Btn_Hold" + i, "HOLD", p, "Fun_Btn_Hold0" + (i + 1));
		p.Btn_CardAdd = new Button[4];
		p.Btn_CardSub = new Button[4];
		for (int i = 0; i < 4; i++)
		{
			p.Btn_CardAdd[i] = Btn(root, "Btn_CardAdd" + i, "+ hand " + (i + 2), p, "Fun_Btn_CardAdd0" + (i + 1));
			p.Btn_CardSub[i] = Btn(root, "Btn_CardSub" + i, "- hand " + (i + 2), p, "Fun_Btn_CardSub0" + (i + 1));
		}
		p.Btn_BetAdd = Btn(root, "Btn_BetAdd", "BET+", p, "Fun_Btn_BetAdd");
		p.Btn_BetSub = Btn(root, "Btn_BetSub", "BET-", p, "Fun_Btn_BetSub");
		p.Btn_ReBet = Btn(root, "Btn_ReBet", "REBET", p, "Fun_Btn_ReBet");
		p.Btn_DEAL = Btn(root, "Btn_DEAL", "DEAL", p, "Fun_Btn_DEAL");
		p.Btn_CHANGE_DEAL = Btn(root, "Btn_CHANGE_DEAL", "DRAW", p, "Fun_Btn_CHANGE_DEAL");
		p.Btn_SCORE = Btn(root, "Btn_SCORE", "SCORE", p, "Fun_Btn_SCORE");
		p.Btn_Compare = Btn(root, "Btn_Compare", "DOUBLE", p, "Fun_Btn_Compare");
		p.Btn_OK = Btn(root, "Btn_OK", "OK", p, "Fun_Btn_OK");
		p.Sound_Tx = new Sprite[]{new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" }};
		p.MyBTN_SoundOff = Btn(root, "MyBTN_SoundOff", "", p, "Fun_Btn_SoundOff");
		p.MyBTN_SoundOff.image.sprite = p.Sound_Tx[0];
		Btn(root, "Btn_GameExit", "EXIT", p, "Fun_Btn_GameExit");

		p.CompareUI = Obj(root, "CompareUI");
		p.Tip = MessageBox(root);
		return root;
	}

	static GameObject CompareUI(string name, string[] bets)
	{
		GameObject root = new GameObject(name);
		root.AddComponent<Image>().raycastTarget = true;	// the panel covers the table
		Ani_CompareUI c = Script<Ani_CompareUI>(root);
		for (int i = 0; i < 5; i++) c.Img_Card[i] = Img(root, "Img_Card" + i, null);
		c.Img_BigCard = Img(root, "Img_BigCard", null);
		c.Img_SltTip = Img(root, "Img_SltTip", new Sprite { name = "Pick a bet" });
		c.Img_SltTip.gameObject.SetActive(false);
		c.Sprite_Btn = Sprites("Btn", 20);
		c.Txt_Level = Txt(root, "Txt_Level");
		c.Txt_Bet = Txt(root, "Txt_Bet");
		c.Txt_WinScore = Txt(root, "Txt_WinScore");
		c.Btn_CmpType = new Button[8];
		for (int i = 0; i < 8; i++) c.Btn_CmpType[i] = Btn(root, "Btn_CmpType" + i, bets[i], c, "BTN_Cmpare0" + (i + 1));
		c.Btn_Compare = Btn(root, "Btn_Compare", "COMPARE", c, "BTN_DoCompare");
		c.Btn_Score = Btn(root, "Btn_Score", "SCORE", c, "BTN_Score");
		c.Btn_Close = Btn(root, "Btn_Close", "CLOSE", c, "Fun_BTN_Close");
		return root;
	}

	// the message box: 3D text, its buttons are colliders
	static GameObject MessageBox(GameObject parent)
	{
		GameObject tip = Obj(parent, "Tip");
		Ani_MessageTip m = Script<Ani_MessageTip>(tip);
		m.TM_Text = Mesh(tip, "TM_Text", "");
		m.TM_Text_Left = Mesh(tip, "TM_Text_Left", "");
		m.obj_GO = Part(tip, "AllMessage_GO");
		m.TM_TextGO = Mesh(m.obj_GO, "TM_TextGO", "");
		m.obj_NO = Part(tip, "AllMessage_NO");
		m.TM_TextNO = Mesh(m.obj_NO, "TM_TextNO", "");
		m.obj_OK = Part(tip, "AllMessage_OK");
		m.TM_TextOK = Mesh(m.obj_OK, "TM_TextOK", "");
		m.obj_Close = Part(tip, "AllMessageCloseBTN");
		m.font = new Font { material = new Material() };
		tip.SetActive(false);
		return tip;
	}

	//=====================
	static GameObject Obj(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Part(GameObject parent, string name)
	{
		GameObject go = Obj(parent, name);
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>();
		return go;
	}

	static Text Txt(GameObject parent, string name)
	{
		return Obj(parent, name).AddComponent<Text>();
	}

	static TextMesh Mesh(GameObject parent, string name, string text)
	{
		TextMesh t = Obj(parent, name).AddComponent<TextMesh>();
		t.gameObject.AddComponent<Renderer>();
		t.text = text;
		return t;
	}

	static Image Img(GameObject parent, string name, Sprite sprite)
	{
		Image i = Obj(parent, name).AddComponent<Image>();
		i.sprite = sprite;
		return i;
	}

	static Button Btn(GameObject parent, string name, string label, MonoBehaviour target, string method)
	{
		Button b = Obj(parent, name).AddComponent<Button>();
		b.image = b.gameObject.AddComponent<Image>();
		Txt(b.gameObject, "Text").text = label;
		// A plain delegate bound by method name stands in for Unity's UnityEvent; a name that the
		// target lacks throws while the prefab is built, not on click.
		b.onClick = (Action)Delegate.CreateDelegate(typeof(Action), target, method);
		return b;
	}

	static Sprite[] Sprites(string name, int n)
	{
		Sprite[] s = new Sprite[n];
		for (int i = 0; i < n; i++) s[i] = new Sprite { name = name + i };
		return s;
	}

	// as Unity's serializer does, arrays of [Serializable] classes hold instances, never nulls
	static T Script<T>(GameObject go) where T : MonoBehaviour, new()
	{
		// These objects are outside the scene, so AddComponent runs no Awake here, whereas in
		// Unity a new GameObject sits in the active scene and an added behaviour wakes at once.
		T s = go.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
		{
			Array a = f.GetValue(s) as Array;
			Type e = f.FieldType.GetElementType();
			if (a != null && e.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(e))
				for (int i = 0; i < a.Length; i++) a.SetValue(Activator.CreateInstance(e), i);
		}
		return s;
	}
}
