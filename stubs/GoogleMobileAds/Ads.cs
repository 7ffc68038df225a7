// Stand-in for the ad network's plugin, not the ad service: an interstitial that loads at once and
// prints when it is shown. Compiled into Assembly-CSharp, since the interfaces it implements are internal.
using UnityEngine;

namespace GoogleMobileAds.Api
{
  public class AdSize { }
  public class AdRequest { }
}

namespace GoogleMobileAds.Common
{
  internal class StandInInterstitialClient : IGoogleMobileAdsInterstitialClient
  {
    string adUnitId;
    bool loaded;

    public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
    public void LoadAd(GoogleMobileAds.Api.AdRequest request) { loaded = true; }
    public bool IsLoaded() { return loaded; }

    public void ShowInterstitial()
    {
      Debug.Log("interstitial of ad unit " + adUnitId + " is shown");
      loaded = false;
    }

    public void DestroyInterstitial() { loaded = false; }
  }
}
