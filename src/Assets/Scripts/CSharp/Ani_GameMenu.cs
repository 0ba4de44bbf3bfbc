/*
 * Runs the lobby menu. Its buttons set the language mode, load a game prefab from Resources and
 * destroy the menu, open store pages, ask for a video through the shared ad flags, or quit. Start
 * loads the saved credit and tops it up when it is low, then hides the settings panel. Update
 * waits for the video flag to report success, grants 10000 credit, saves it and shows the message
 * box. Credit lives in the static GameData.MyCredit and is saved under the key My5PK_Credit.
 */
using UnityEngine;
using System;                 //BitConverter
using System.Text;            //Encoding
using System.IO;              //Stream   
using System.Security.Cryptography; //MD5

[System.Serializable]

public class Ani_GameMenu : MonoBehaviour 
{
	/// <summary>
	/// Message box object, activated and filled by Update when a video reward is granted.
	/// </summary>
	public GameObject  Tip;
	public Ani_MessageTip Js_Tip;

	/// <summary>
	/// Settings panel, hidden in Start.
	/// </summary>
	public GameObject  Set_UI;

	//////////////////////////////

    public virtual void BTN_Tw()
    {
    
     	   GameData.LanguageMode=0 ;//0:中文 1:英文  
           Instantiate(Resources.Load("5PK/Prefabs/Play_5PK_Tw"));
		   // Destroying the menu after spawning the game leaves only the game prefab running.
		   Destroy(this.gameObject);
		
    }


	public virtual void BTN_En()
    {
     
     	   GameData.LanguageMode=1 ; //0:中文 1:英文  
           Instantiate(Resources.Load("5PK/Prefabs/Play_5PK"));  
		   Destroy(this.gameObject);		   
		
    }    


	
	public virtual void BTN_PlayS31Roll()
    {
        Instantiate(Resources.Load("S31Roll/Prefabs/Play_S31Roll"));
	    Destroy(this.gameObject);	
		
    }


	public virtual void BTN_Play5PK()
    {
		// Reopens the 5PK game in the variant that matches the current language mode.
		if(GameData.LanguageMode==0)
        Instantiate(Resources.Load("5PK/Prefabs/Play_5PK_Tw"));
		else
        Instantiate(Resources.Load("5PK/Prefabs/Play_5PK"));	

	    Destroy(this.gameObject);		
    }


	public virtual void BTN_PlayFruit()
    {  Application.OpenURL("https://play.google.com/store/apps/details?id=com.MimeNix.Fruit");
		
    }
	
	
	public virtual void BTN_PlayMJFruit()
    {  Application.OpenURL("https://play.google.com/store/apps/details?id=com.MimeNix.FruitMj");
		
    }
	
	
	public virtual void BTN_PlayBJ21()
    {  Application.OpenURL("https://play.google.com/store/apps/details?id=com.MimeNix.BJ21");
	}
	
	
	public virtual void BTN_Play105()
    {  Application.OpenURL("https://play.google.com/store/apps/details?id=com.MimeNix.BJ105");
	}
	
	public virtual void BTN_PlayPinBall()
    {  Application.OpenURL("https://play.google.com/store/apps/details?id=com.MimeNix.PinBallTW");
	}	
	
	public virtual void BTN_PlayNiuNiu()
    {  Application.OpenURL("https://play.google.com/store/apps/details?id=com.MimeNix.Niuniu");
	}	
	
	
	public virtual void BTN_PlayMoreGame()
    {  Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
		
    }
	
	
	public virtual void BTN_FreeChip()
    {  
        // Only a state of "Yes" is switched to "Show"; any other state leaves the flag as it is,
        // so a tap made before then does nothing.
        if(AdmobInfo.IsVideoLoaded=="Yes")
		   AdmobInfo.IsVideoLoaded="Show";
    }	
	
	
	public virtual void BTN_Exit()
    {
		Application.Quit();
    }

	///////////////////////////
	
	public virtual void Start () 
    {  
		if(PlayerPrefs.HasKey("My5PK_Credit"))
       {  
           int  ss=0;
		   ss=PlayerPrefs.GetInt("My5PK_Credit"); 
		   
		   GameData.MyCredit = MyTools.GetLong("My5PK_Credit");
		   Debug.Log("MyCredit:" + GameData.MyCredit);	   
			      
		   // If the stored int is positive but the long read back casts to 0, the int is used
		   // instead. For example, a stored int of 800 with a long of 0 gives a credit of 800.
		   if(ss>0 && (int)GameData.MyCredit==0)
		   {  GameData.MyCredit=ss;   
		      Debug.Log("aa:" + ss);
		   }
		    

		   // Any credit below 1000 is reset to 50000 and written back, so the 800 from the case
		   // above becomes 50000.
		   if(GameData.MyCredit < 1000)
		   {  GameData.MyCredit=50000;
	          MyTools.SetLong("My5PK_Credit",GameData.MyCredit);	
		      
              PlayerPrefs.Save();	          
		   }
		}		
        else  
		{  

		    // With no saved key, the current static credit is saved as the starting balance. That
		    // credit is 50000 unless something has changed it.
		    MyTools.SetLong("My5PK_Credit",GameData.MyCredit);
			PlayerPrefs.Save();
		}


        

		Set_UI.SetActive(false);
		
		GameData.IsHaveSet = true;
		
	}
	///////////////////////////
	

	
	public virtual void Update () 
    {  
       if (AdmobInfo.IsVideoShowed=="Show_Ok")
       { 
		 // Clearing the flag first makes the reward apply once per finished video rather than on
		 // every frame.
		 AdmobInfo.IsVideoShowed="";
		 
		 // For example, 50000 becomes 60000 and is saved at once.
		 GameData.MyCredit =GameData.MyCredit + 10000;

   		 MyTools.SetLong("My5PK_Credit",GameData.MyCredit);
		 
       PlayerPrefs.Save();

	
		 Tip.SetActive(true);
         Js_Tip = Tip.GetComponent<Ani_MessageTip>();	
		
		
		    // The Chinese text also shows the new total. Both texts have a single OK button whose
		    // "Nothing" action only closes the box.
		    if(GameData.LanguageMode==0)
               Js_Tip.SetText("補點成功!\n\n"+"+ 10000 點"+"\n\n"+"現有："+GameData.MyCredit,"","","確認","Nothing");
            else
               Js_Tip.SetText("Get Free Chips !\n\n"+"+ 10000 Points","","","OK","Nothing");		
	   }	   
		
    }



}
