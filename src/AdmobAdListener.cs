using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

/// <summary>
/// AdMob ad listener. This monobehaviour will listen to all events fired by the 
/// Google Mobile Ad instance and allow you to process/handle the events 
/// however you wish.
/// </summary>

public class AdmobAdListener : MonoBehaviour {
	/// <summary>
	/// Gates every log line in this class; with debug off, the only remaining effect is that
	/// interstitials are shown when they load.
	/// </summary>
	public bool debug = true;

	// Singleton setup
	private static bool _instanceFound = false;
	
	void Awake(){
		// _instanceFound is static and passed by reference, so RetainGameObject reads and updates
		// one flag shared by every copy of this listener.
		AdmobAdAgent.RetainGameObject(ref _instanceFound, this.gameObject);
		// This line is added to ensure that the ad singleton class is initialize 
		// in the developer's scene.
		AdmobAd.Instance ();
	}
	
	/// <summary>
	/// Each += here must have a matching -= in OnDisable with the same handler. The events belong
	/// to the type, so an unmatched handler stays attached after this object is disabled or
	/// destroyed.
	/// </summary>
	void OnEnable(){
		// Attach our delegate to all the different events that are fired off by the ad singleton.
		AdmobAdAgent.OnReceiveAd += OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen += OnPresentScreen;
        AdmobAdAgent.OnDismissScreen += OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication += OnLeaveApplication;

		AdmobAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;

		AdmobAdAgent.OnAdShown += OnAdShown;
		AdmobAdAgent.OnAdHidden += OnAdHidden;
	}
	
	/// <summary>
	/// Mirrors OnEnable line for line, so a disabled listener receives no ad events.
	/// </summary>
	void OnDisable() {
		// Remove the delegates from the event handler.
		AdmobAdAgent.OnReceiveAd -= OnReceiveAd;
		AdmobAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		AdmobAdAgent.OnPresentScreen -= OnPresentScreen;
        AdmobAdAgent.OnDismissScreen -= OnDismissScreen;
		AdmobAdAgent.OnLeaveApplication -= OnLeaveApplication;

		AdmobAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		AdmobAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		AdmobAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		AdmobAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		AdmobAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;

		AdmobAdAgent.OnAdShown -= OnAdShown;
		AdmobAdAgent.OnAdHidden -= OnAdHidden;
	}
	
	void OnReceiveAd()
	{
		if(debug)
			Debug.Log (GetType () + " - OnReceiveAd() Fired.");
	}
	
	void OnFailedToReceiveAd(string err)
	{
		if(debug)
			Debug.Log (GetType () + " - OnFailedToReceiveAd() Fired. Error: " + err);
	}
	
	void OnPresentScreen()
	{
		if(debug)
			Debug.Log (GetType () + " - OnPresentScreen() Fired.");
	}
	
	void OnDismissScreen()
	{
		if(debug)
			Debug.Log (GetType () + " - OnDismissScreen() Fired.");
	}

	void OnLeaveApplication()
	{
		if(debug)
			Debug.Log (GetType () + " - OnLeaveApplication() Fired.");
	}

	/// <summary>
	/// Every successful interstitial load is shown at once, but only while this listener is
	/// enabled.
	/// </summary>
	void OnReceiveAdInterstitial()
	{
		if(debug)
			Debug.Log (GetType () + " - OnReceiveAdInterstitial() Fired.");
		// Show interstitial.
		AdmobAd.Instance().ShowInterstitialAd();
	}
	
	void OnFailedToReceiveAdInterstitial(string err)
	{
		if(debug)
			Debug.Log (GetType () + " - OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
	}
	
	void OnPresentScreenInterstitial()
	{
		if(debug)
			Debug.Log (GetType () + " - OnPresentScreenInterstitial() Fired.");
	}
	
	void OnDismissScreenInterstitial()
	{
		if(debug)
			Debug.Log (GetType () + " - OnDismissScreenInterstitial() Fired.");
	}

	void OnLeaveApplicationInterstitial()
	{
		if(debug)
			Debug.Log (GetType () + " - OnLeaveApplicationInterstitial() Fired.");
	}

	void OnAdShown()
	{
		if(debug)
			Debug.Log (GetType () + " - OnAdShown() Fired.");
	}
	
	void OnAdHidden()
	{
		if(debug)
			Debug.Log (GetType () + " - OnAdHidden() Fired.");
	}
}
