/*
 * Static state shared by all scenes: version string, credit (starting at 50000), bet limit,
 * language mode, menu object and flags.
 */
using UnityEngine;

[System.Serializable]
public class GameData : MonoBehaviour {
	public static string GameVer = "V1.00.b1" ;
	public static long MyCredit = 50000;
	public static int MyBetMax = 1600;

	public static int LanguageMode; //0:中文 1:英文
	
	public static bool IsHaveSet ;
	public static GameObject GameMenu;
	
	
	public static bool NeedCloseTipBox;

	/////////
	public virtual void Start () {
	}
	
	/// <summary>
	/// Empty; calling it has no effect.
	/// </summary>
	public static void InitAdMobEx( int offsetX, int offsetY )
    {	
    }

	// Update is called once per frame
	public virtual void Update () 
 	{  
	}

}
