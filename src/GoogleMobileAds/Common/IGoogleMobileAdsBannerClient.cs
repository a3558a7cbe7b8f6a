using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// The other methods act on the view made by CreateBannerView, so that call comes first.
  /// </summary>
  internal interface IGoogleMobileAdsBannerClient {
    // Creates a new BannerView.
    void CreateBannerView(string adUnitId, AdSize adSize,
        AdPosition position);

    // Loads a new ad.
    void LoadAd(AdRequest request);

    // Shows the BannerView.
    void ShowBannerView();

    // Hides the BannerView.
    void HideBannerView();

    // Destroys the BannerView.
    void DestroyBannerView();
  }
}
