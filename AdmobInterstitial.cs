/*
 * Creates an Android plugin object on wake, asks it to load an interstitial with the stored unit
 * id, then polls it every frame and displays the ad once it reports loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class AdmobInterstitial : MonoBehaviour
{
	[NonSerialized]
	public static string InterUnit_Id = "ca-app-pub-0000000000000000/0000000000";

	[NonSerialized]
	private static AdmobInterstitial s_Controller;

	[NonSerialized]
	private static AndroidJavaObject jo;


	[NonSerialized]
	private static int iTime;

	public bool bol_;
	  
	public virtual void Awake()
	{
		s_Controller = this;
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
		jo.Call("playintads", InterUnit_Id);
	}

	public virtual void Update()
	{			
		// Clearing bol_ before displaying limits this component to one display, even though
		// loading is still polled each frame.
		if(jo.Call<bool>("isInterstitialLoaded")==true && this.bol_){
			this.bol_=false;
			jo.Call("displayInterstitial");	
		}
	}
	
	
	public AdmobInterstitial()
	{
		// bol_ starts true so the first loaded ad gets shown.
		this.bol_ = true;
	}
}
