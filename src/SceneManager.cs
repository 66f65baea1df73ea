/*
 * Keeps one interstitial ad in static fields, created and loaded at Start, so any code can call
 * ShowAd without a reference to this component. ShowAd displays the ad only if it has finished
 * loading. It does so at most once, because showAd stays 1 after the first show.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class SceneManager : MonoBehaviour
{   
    public static InterstitialAd interstitial;
    public static int showAd = 0;

    // Use this for initialization
    void Start()
    {
        CreateAndLoadInterstitial();
    }

    public static void ShowAd()
    {
        if (interstitial.IsLoaded() && showAd == 0)
        {
            interstitial.Show();
            showAd = 1;
        }
    }

    
    // Update is called once per frame
    void Update()
    {
    }

    public InterstitialAd CreateAndLoadInterstitial() 
    {

        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);
        interstitial.AdLoaded += (object sender, EventArgs args) => {
        };
        interstitial.AdFailedToLoad += (object sender, AdFailedToLoadEventArgs args) => {
            
        };
        interstitial.AdOpened += (object sender, EventArgs args) => {
        };
        interstitial.AdClosing += (object sender, EventArgs args) => {
        };
        interstitial.AdClosed += (object sender, EventArgs args) => {
            // Releases the ad once it is closed. The static field still refers to it, and this
            // handler loads no replacement.
            interstitial.Destroy();
        };
        interstitial.AdLeftApplication += (object sender, EventArgs args) => {
        };
        // Load the interstitial with the request.
        interstitial.LoadAd(new AdRequest.Builder().Build());

        return interstitial;
    }

}
