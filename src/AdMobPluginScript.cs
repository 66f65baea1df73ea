/*
 * Creates a smart-size banner ad anchored to the bottom of the screen when the object wakes, and
 * starts loading it with a default request. While the component is enabled, its six ad-lifecycle
 * events go to handlers that only print a log line each. Disabling the component detaches those
 * same handlers.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobPluginScript : MonoBehaviour {
    private BannerView bannerView;
    // Use this for initialization
    void Awake() {
        string bannerId = "YOUR_BANNER_AD_UNIT_ID";
       
        bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

    }

    /// <summary>
    /// Awake has already built bannerView here, because Unity runs Awake before the first OnEnable.
    /// </summary>
    void OnEnable()
    {
        bannerView.AdLoaded += HandleAdLoaded;
        bannerView.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView.AdOpened += HandleAdOpened;
        bannerView.AdClosing += HandleAdClosing;
        bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
    }

    /// <summary>
    /// This must remove exactly the handlers OnEnable added, so each enable/disable cycle leaves
    /// one subscription per event instead of stacking duplicates that would print every message
    /// more than once.
    /// </summary>
    void OnDisable()
    {
        bannerView.AdLoaded -= HandleAdLoaded;
        bannerView.AdFailedToLoad -= HandleAdFailedToLoad;
        bannerView.AdOpened -= HandleAdOpened;
        bannerView.AdClosing -= HandleAdClosing;
        bannerView.AdClosed -= HandleAdClosed;
		bannerView.AdLeftApplication -= HandleAdLeftApplication;
    }

    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {

        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
}
