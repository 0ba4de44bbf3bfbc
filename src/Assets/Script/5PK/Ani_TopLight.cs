/*
 * Animates a top light from PK5_Data.ShowMode. Mode 0 holds Spr_Light[0], mode 1 alternates
 * Spr_Light[1] and [2] every 0.2 s, and any other value leaves the current sprite, so Spr_Light
 * needs at least three sprites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Ani_TopLight : MonoBehaviour
{
	public Image Img_Light;
	public Sprite[] Spr_Light;
	public int showinx = 1;
	private float NowTimer;
	
	// Use this for initialization
	public void Start()
	{
		Img_Light.sprite = Spr_Light[0];
		DelayTime_Zero();
	}
	
	// Update is called once per frame
	public void Update()
	{
		if (PK5_Data.ShowMode == 0) Img_Light.sprite = Spr_Light[0];
		if ((PK5_Data.ShowMode == 1) && DelayTime_Chk(0.2f))
		{
			showinx++;
			if (showinx > 2) showinx = 1;
			Img_Light.sprite = Spr_Light[showinx];
			DelayTime_Zero();
		}
	}

	//現在時間 vs 時間內
	public virtual bool DelayTime_Chk(float _time)
	{
		return Time.time > NowTimer + _time;
	}
	
	//設定時間
	public virtual void DelayTime_Zero()
	{
		NowTimer = Time.time;
	}
}
