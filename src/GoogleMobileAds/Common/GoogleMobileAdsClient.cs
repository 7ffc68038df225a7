using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
  /// <summary>
  /// Callbacks an ad client raises for ad lifecycle events.
  /// </summary>
  internal interface IAdListener
  {
    /// <summary>
    /// Called when an ad has loaded and is ready to show.
    /// </summary>
    void FireAdLoaded();
  
    /// <summary>
    /// Called when the ad failed to load and is no longer loading.
    /// </summary>
    /// <param name="message">Error</param>
    void FireAdFailedToLoad(string message);
  
    /// <summary>
    /// Called when the ad is in the process of opening.
    /// </summary>
    void FireAdOpened();
  
    /// <summary>
    /// Called when the ad is in the process of closing.
    /// </summary>
    void FireAdClosing();
  
    /// <summary>
    /// Called when the ad is closed and is no longer showing.
    /// </summary>
    void FireAdClosed();
  
    /// <summary>
    /// Called when an ad leaves the application for an external browser or
    /// if the App triggers an external intent to open Google Play, etc.
    /// </summary>
    void FireAdLeftApplication();
  }

  /// <summary>
  /// Platform banner operations; CreateBannerView comes before LoadAd, Show or Hide.
  /// </summary>
  internal interface IGoogleMobileAdsBannerClient
  {
    /// <summary>
    /// Creates a new banner view.
    /// </summary>
    /// <param name="adUnitId">Ad unit ID</param>
    /// <param name="adSize">Size of the ad (AdSize is a member GoogleMobileAds.Api)</param>
    /// <param name="position">Place the banner view at the top or bottom (AdPosition is a member of GoogleMobileAds.Api)</param>
    void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

    /// <summary>
    /// Loads the specified ad request.
    /// </summary>
    /// <param name="request">Ad request</param>
    void LoadAd(AdRequest request);

    /// <summary>
    /// Shows the banner view.
    /// </summary>
    void ShowBannerView();

    /// <summary>
    /// hides the banner view.
    /// </summary>
    void HideBannerView();
  
    /// <summary>
    /// Destroys the banner view.
    /// </summary>
    void DestroyBannerView();
  }

  /// <summary>
  /// Platform interstitial operations; create, then load, and check IsLoaded before showing.
  /// </summary>
  internal interface IGoogleMobileAdsInterstitialClient
  {
    /// <summary>
    /// Creates the interstitial ad.
    /// </summary>
    /// <param name="adUnitId">The Ad Unit ID.</param>
    void CreateInterstitialAd(string adUnitId);

    /// <summary>
    /// Loads the interstitial ad.
    /// </summary>
    /// <param name="request">Ad request</param>
    void LoadAd(AdRequest request);

    /// <summary>
    /// Determines whether the interstitial ad has loaded
    /// </summary>
    /// <returns><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</returns>
    bool IsLoaded();
  
    /// <summary>
    /// Shows the interstitial ad.
    /// </summary>
    void ShowInterstitial();

    /// <summary>
    /// Destroys the interstitial ad.
    /// </summary>
    void DestroyInterstitial();
  }

}
