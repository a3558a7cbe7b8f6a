using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// IsLoaded reports whether LoadAd succeeded. Check it before calling ShowInterstitial.
  /// </summary>
  internal interface IGoogleMobileAdsInterstitialClient {
	// Creates a new InterstitialAd.
	void CreateInterstitialAd(string adUnitId);
  
    // Loads a new ad.
    void LoadAd(AdRequest request);
    
    // Returns if the ad loaded successfully.
    bool IsLoaded();

    // Shows the Interstitial
    void ShowInterstitial();

    // Destroys the Interstitial
    void DestroyInterstitial();
  }
}
