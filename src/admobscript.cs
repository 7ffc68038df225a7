using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class admobscript : MonoBehaviour {
  public string adUnitId;
  private IGoogleMobileAdsInterstitialClient interstitial;

  // Use this for initialization
  void Start () {
    interstitial = new StandInInterstitialClient();
    interstitial.CreateInterstitialAd(adUnitId);
    interstitial.LoadAd(new AdRequest());
  }

  // zeigt die Werbung, wenn sie geladen ist, und lädt die nächste
  public void showWerbung()
  {
    if(interstitial.IsLoaded())
    {
      interstitial.ShowInterstitial();
      interstitial.LoadAd(new AdRequest());
    }
  }
}
