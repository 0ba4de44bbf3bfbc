/*
 * A dialog with a message, up to three buttons (GO, NO, OK) and a close button, driven by mouse
 * raycasts. A SetText method fills the labels, hides any button whose label is empty, and stores
 * Go_Type, the action code read when OK or GO is released. Update records the name of the object
 * hit on press, hold and release. ChkButtonDown highlights a button yellow, ChkButton turns it
 * white again, and ChkButtonUp runs its action. Buttons are matched by object name plus the suffix
 * _name, which SetTextEx sets.
 */
using UnityEngine;

[System.Serializable]
public class Ani_MessageTip : MonoBehaviour {
	
	public TextMesh TM_Text ;
	public TextMesh TM_Text_Left ;
	public TextMesh TM_TextGO ;
	public TextMesh TM_TextNO ;
	public TextMesh TM_TextOK ;
	public GameObject obj_GO ;
	public GameObject obj_NO ;
	public GameObject obj_OK ;
	public GameObject obj_Close ;
	public Font font;

    /// <summary>
    /// On OK, "ShowAD" and "Nothing" close the box and "CloseApp" quits. On GO, "AdsPoint" asks for
    /// a video.
    /// </summary>
    public string Go_Type;
    /// <summary>
    /// True while the matching button is highlighted after a press.
    /// </summary>
    private bool obj_GO_sw ;
    private bool obj_OK_sw ;
    private bool obj_NO_sw ;
	
    /// <summary>
    /// Suffix added to the button names by SetTextEx; it stays empty otherwise, so plain names are
    /// matched.
    /// </summary>
    private string _name;		
	
	private GameObject Tip ;
    private Ani_MessageTip Js_Tip ;
	
	private string hitGameObjectName;
	

	
	public Ani_MessageTip()
	{
		Go_Type = "";
		_name = "";		
		hitGameObjectName="";	
	}
	

	public virtual void Start () 
	{  
	    // In mode 0 the assigned font and its material replace those of the main, GO and NO
	    // labels. The OK and left-aligned labels keep their own.
	    if(GameData.LanguageMode==0 )//0:中文 1:英文  
    	{  
            
	        TM_Text.font = font;
	        TM_Text.GetComponent<Renderer>().sharedMaterial = font.material ;

	        TM_TextGO.font = font;
	        TM_TextGO.GetComponent<Renderer>().sharedMaterial = font.material ;
	
	        TM_TextNO.font = font;
	        TM_TextNO.GetComponent<Renderer>().sharedMaterial = font.material ;
		}		
		
	}

   public virtual void SetTM_TextColor(Color cc)
   { 
       TM_Text.color=cc;
   }

   /// <summary>
   /// Here go_Type comes before Btn_OK, unlike in SetText. This version only hides buttons and
   /// never reactivates one, so a button hidden by an earlier call stays hidden even when it gets a
   /// label.
   /// </summary>
   public virtual void SetText_Left( string ShowTxt,string Btn_NO, string Btn_GO, string go_Type, string Btn_OK)
	{
		
		TM_Text.text="" ;
		TM_Text_Left.text=ShowTxt ;
		TM_TextGO.text="" ;
		TM_TextNO.text="" ;
		TM_TextOK.text="" ;
		
		
		    if(Btn_GO!="")
		   {  TM_TextGO.text=Btn_GO ;
		      
		   }
		   else
		      obj_GO.SetActive(false);
		
		
		    if(Btn_NO!="")
		   {  TM_TextNO.text=Btn_NO;
		      

		   }
		   else
		      obj_NO.SetActive(false);
		   
		   if(Btn_OK!="")
		   {  TM_TextOK.text=Btn_OK;


		   }
		   else
		      obj_OK.SetActive(false);
		   
		   Go_Type=go_Type ;

		
	}


	

	public virtual void SetTextEx( string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type, string _nn)
	{
		
		    TM_Text.text= ShowTxt;
		    
		   TM_Text_Left.text="";
		   
		   _name = _nn;
		   
		   // The renamed buttons are what the hit-name checks, which append _name, compare
		   // against.
		   obj_Close.name =  obj_Close.name + _nn;
		
		
		    if(Btn_GO!="")
		   {  TM_TextGO.text=Btn_GO;
		  
		      obj_GO.name =  obj_GO.name + _nn;
		      
		      obj_GO.SetActive(true);
		   }
		   else
		      obj_GO.SetActive(false);
		
		
		    if(Btn_NO!="")
			{  TM_TextNO.text=Btn_NO;
		       
		       obj_NO.name =  obj_NO.name + _nn;
		       
		       obj_NO.SetActive(true);
		   }
		   else
		      obj_NO.SetActive(false);
		   
		   if(Btn_OK!="")
		   {  TM_TextOK.text=Btn_OK;
		     
		       obj_OK.name =  obj_OK.name + _nn;
		       
		       obj_OK.SetActive(true);
		   }
		   else
		      obj_OK.SetActive(false);
		   
		   Go_Type=go_Type ;

		
	}

	
	
	/// <summary>
	/// For example, SetText(msg, "", "", "OK", "Nothing") hides GO and NO and shows OK, and
	/// releasing OK then closes the box.
	/// </summary>
	public virtual void SetText( string ShowTxt, string Btn_NO, string Btn_GO, string Btn_OK, string go_Type)
	{
		
		    TM_Text.text= ShowTxt;
		    
		   TM_Text_Left.text="";
		   
		
		
		    if(Btn_GO!="")
		   {  TM_TextGO.text=Btn_GO;
		      
		      obj_GO.SetActive(true);
		   }
		   else
		      obj_GO.SetActive(false);
		
		
		    if(Btn_NO!="")
			{  TM_TextNO.text=Btn_NO;
		       
		       obj_NO.SetActive(true);
		   }
		   else
		      obj_NO.SetActive(false);
		   
		   if(Btn_OK!="")
		   {  TM_TextOK.text=Btn_OK;
		     
		       obj_OK.SetActive(true);
		   }
		   else
		      obj_OK.SetActive(false);
		   
		   Go_Type=go_Type ;

		
	}
	
	

	
	public virtual void CloseBox()
	{
		this.gameObject.SetActive(false);
	}
	
	

	public virtual void OnApplicationPause(bool pauseStatus) {

		

	}



	public virtual Camera FindCamera()
	{
	   
		// Uses a Camera on this object if there is one, otherwise the main camera.
		return (GetComponent<Camera>()) ? GetComponent<Camera>() : Camera.main;
	}
	
	

	


	public virtual void ChkButtonDown()
	{  
		if( hitGameObjectName == "AllMessage_OK" +_name ){
			obj_OK.GetComponent<Renderer>().material.color =Color.yellow;		
			obj_OK_sw = true;
		}
		
		if( hitGameObjectName == "AllMessage_NO" +_name){
			obj_NO.GetComponent<Renderer>().material.color =Color.yellow;		
			obj_NO_sw = true;
		}

		if( hitGameObjectName == "AllMessage_GO"+_name){
			obj_GO.GetComponent<Renderer>().material.color =Color.yellow;
            
			obj_GO_sw = true;
		
		}

	}
		
	public virtual void ChkButton()
	{
		// Runs while the button is held: a highlighted button no longer under the pointer goes
		// back to white. Pointing at it again does not re-highlight it, because only ChkButtonDown
		// sets the flags.
		if(obj_OK_sw && hitGameObjectName != "AllMessage_OK"+_name){
			obj_OK.GetComponent<Renderer>().material.color =Color.white;		
			obj_OK_sw = false;
		}		   
		
		if(obj_NO_sw && hitGameObjectName != "AllMessage_NO"+_name){
	       obj_NO.GetComponent<Renderer>().material.color =Color.white;
			
			obj_NO_sw = false;
			
		}


		if(obj_GO_sw && hitGameObjectName != "AllMessage_GO"+_name){
			obj_GO.GetComponent<Renderer>().material.color =Color.white;
			
			obj_GO_sw = false;
			
		}

	}

	
	
	public virtual void ChkButtonUp()
	{ string _T ;
	
	       if( hitGameObjectName == "AllMessage_OK" +_name)
		   { obj_OK.GetComponent<Renderer>().material.color =Color.white;
			   
		       obj_OK_sw = false;
			   
			   _T=Go_Type;
			   // Any other Go_Type leaves the box open after OK.
			   if(_T == "ShowAD")
			   { CloseBox(); 
				 
			   }
			   else if(_T == "Nothing")
			   { CloseBox(); 
			   }
			   else if(_T == "CloseApp")
			   {  
                  Application.Quit();
			   }

		   }
		   
		   if( hitGameObjectName == "AllMessageCloseBTN"+_name)
		   {      
			      CloseBox();
		   }
			
		   if( hitGameObjectName == "AllMessage_NO"+_name)
		   {obj_NO.GetComponent<Renderer>().material.color =Color.white;
			 obj_NO_sw = false;
			 
             CloseBox();
		 }
		   
		   if( hitGameObjectName == "AllMessage_GO"+_name)
		   {
             
			obj_GO.GetComponent<Renderer>().material.color =Color.white;
			 obj_GO_sw = false;
			 
			_T=Go_Type;
	        // GO asks for a video only for "AdsPoint"; the box closes either way.
	        if(_T == "AdsPoint")
			{						
			      AdmobInfo.IsVideoLoaded  = "Show" ;

			}
		
		
		     CloseBox();
		   }
		
	}


	

	public virtual void Update () 
    {
		// While this shared flag stays set, every open box closes itself on each frame.
		if (GameData.NeedCloseTipBox)
		   CloseBox();
			
		Camera hitCam = FindCamera();


		
		// The checks below run in the order hold, release, press. On the press frame the button
		// also counts as held, so ChkButton runs with the new hit before ChkButtonDown.
		RaycastHit hitInfo = new RaycastHit();

		//偵測如果滑鼠按著時
	    if(Input.GetMouseButton(0))
		{		//建立射線 (螢幕, out 碰撞結果)
	        if(Physics.Raycast(hitCam.ScreenPointToRay(Input.mousePosition),out hitInfo, 1000)){
		    hitGameObjectName=hitInfo.collider.gameObject.name;
           	   ChkButton();

		    }
		}
		
				
		
		// The name is only updated when the ray hits a collider within 1000 units, so a release
		// over empty space triggers no action.
		if (Input.GetMouseButtonUp(0) && Physics.Raycast(hitCam.ScreenPointToRay(Input.mousePosition), out hitInfo, 1000)) {
		hitGameObjectName = hitInfo.collider.gameObject.name; 
        ChkButtonUp();

		}


		if(Input.GetMouseButtonDown(0) && Physics.Raycast(hitCam.ScreenPointToRay(Input.mousePosition),out hitInfo, 1000))
		{   

              hitGameObjectName=hitInfo.collider.gameObject.name;
            ChkButtonDown();
			
			
		}		

		
    }





}
