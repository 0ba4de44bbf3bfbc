/*
 * Shows a blinking loading label, then replaces itself with the lobby menu. Every 0.3 seconds
 * Update toggles the label and counts the toggle. After more than 5 toggles with an interstitial
 * ready, or more than 15 otherwise, it marks the interstitial for showing if one is ready. It then
 * loads the menu prefab into GameData.GameMenu and destroys itself.
 */
using UnityEngine;

[System.Serializable]

public class Ani_Loading : MonoBehaviour 
{
	public TextMesh TM_Loading;
	public bool Isshow;
	public int showcnt;

	private float NowTimer;
	
	//////////////////////////////	


	
	public Ani_Loading()
	{
		Isshow = true;
		
	}


	//////////////////////////////	
	public virtual void Start()
	{
		


		   Screen.SetResolution(640,960,true);			
	       // -1 is Unity's never-sleep value, so the screen does not dim.
	       Screen.sleepTimeout=-1;
		   DelayTime_Zero();
			 
		   showcnt=0;
		
	}
	
	
	public virtual void Update () 
    {  
	     if(DelayTime_Chk(0.3f))
		 {
		    Isshow=!Isshow;
            TM_Loading.GetComponent<Renderer>().enabled= Isshow;
            DelayTime_Zero();
			
			showcnt++;
			
		 }
	
        // Each toggle takes just over 0.3 s, so the menu appears after about 1.8 s with an ad
        // ready and about 4.8 s without.
        if( ( AdmobInfo.IsAdInterstitial=="Yes"  && showcnt>5) || showcnt>15 )
		{  	
			
			if (AdmobInfo.IsAdInterstitial=="Yes")
			AdmobInfo.IsAdInterstitial="Show";
			

		   GameData.GameMenu= (GameObject)Instantiate(Resources.Load("Prefabs/Lobby/GameMenu"));
		   Destroy(this.gameObject);
	    }
		
    }
	

	
	/// <summary>
	/// True once more than _time seconds have passed since the last DelayTime_Zero.
	/// </summary>
	public virtual bool DelayTime_Chk( float _time)
    {  
        bool bo_Type=false ;
	   if(Time.time > (NowTimer+_time))
	      bo_Type=true ;
		
		return bo_Type;
    }  

    public virtual void DelayTime_Zero()
    {  NowTimer=Time.time  ;
    }  	
	
}
