/*
 * Keeps its object alive across scene loads. It sets the language mode from the system language
 * when it starts, and checks Escape and Home key releases with empty branches.
 */
using UnityEngine;


[System.Serializable]
public class GsMain : MonoBehaviour {
	public string hitGameObjectName;
	public static int UnloadResourcesSW;
	
	public AudioClip Button;
	
	//////////
	public GameObject  Tip;
	public Ani_MessageTip Js_Tip;

	public GsMain()
	{
		hitGameObjectName = "";
	}
	
	public virtual void Awake () 
	{
		DontDestroyOnLoad(transform.gameObject);
	}
	

	public virtual void Start () 
	{  
	   // Only Chinese and ChineseTraditional give mode 0; any other language, ChineseSimplified
	   // included, gives 1.
	   if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseTraditional)
       {
		   GameData.LanguageMode = 0 ;//0:中文 1:英文
	   }
	   else
	   {
	   		GameData.LanguageMode = 1 ;//0:中文 1:英文
	   }        
		
	}


	public virtual void Update () 
	{
	    if (Input.GetKeyUp(KeyCode.Escape))
        {
        }
        else if (Input.GetKeyUp(KeyCode.Home))
        {
        }
	}
}
