using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
  /// <summary>
  /// Implementers receive each ad lifecycle event. Only FireAdFailedToLoad carries data, an error
  /// message.
  /// </summary>
  internal interface IAdListener {
    // Called when an ad request has successfully loaded.
    void FireAdLoaded();

    // Called when an ad request failed to load.
    void FireAdFailedToLoad(string message);

    // Called when an ad is clicked.
    void FireAdOpened();

    // Called when the user is about to return to the application after clicking
    // on an ad.
    void FireAdClosing();

    // Called when the user returned from the app after an ad click.
    void FireAdClosed();

    // Called when an ad click caused the user to leave the application.
    void FireAdLeftApplication();
  }
}
