/*
 * Wraps two ad sources behind one persistent singleton: Unity Ads rewarded videos, and Google
 * Mobile Ads banners and interstitials. A rewarded video that plays to the end is reported to the
 * shop scene's controller, which is found by tag. Banner and interstitial requests build a new ad
 * object, attach handlers and load it with the shared request from createAdRequest. A loaded
 * banner starts hidden, and the show and hide calls wait on the bannerLoaded flag, so
 * GoogleRequestBanner must run first or their coroutines keep polling. Showing an interstitial
 * immediately requests its replacement.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using System;

public class AdsManager : MonoBehaviour 
{
    /// <summary>
    /// The first instance to wake becomes the shared one, and any later copy destroys its own game
    /// object.
    /// </summary>
    public static AdsManager instance = null;

    void Awake() 
    {
        if (instance == null) 
        {
            instance = this;
        }
        else if (instance != null)
        {
            Destroy(gameObject);
        }
        
        // Keeps the object across scene loads, so banner and interstitial state outlives each
        // scene.
        DontDestroyOnLoad(gameObject);
    }

    /*Unity Ads*/
    public void WatchRewardedVideo()
    {
        // The video is shown only when the placement reports ready. Otherwise a log line is
        // written, no result callback fires and no reward is given.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Debug.Log("Unity Ads: Rewarded video is not ready.");
        }
    }

    void HandleShowResult (ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
            {
                // Reward path: the shop controller is looked up by tag when the callback fires, so
                // the reward goes to the shop scene loaded at that moment.
                GameObject shopSceneController = GameObject.FindGameObjectWithTag("Shop Scene Controller");
                shopSceneController.GetComponent<ShopSceneController>().OnVideoWatched();
                break;
            }

            case ShowResult.Skipped:
                Debug.Log("Unity Ads: The ad was skipped before reaching the end.");
                break;
                
            case ShowResult.Failed:
                Debug.LogError("Unity Ads: The ad failed to be shown.");
                break;
        }
    }

    public void GoogleRequestBanner () 
    {
        string unitId = "config_ads_banner_id";
       
        // Each call stores a new view in bannerView. bannerLoaded is not reset, so HandleAdLoaded
        // hides only the first banner that ever loads.
        bannerView = new BannerView(unitId, AdSize.SmartBanner, AdPosition.Bottom);

        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        bannerView.LoadAd(createAdRequest());
    }

    public void GoogleRequestInterstitial () 
    {
        string unitId = "config_ads_interstitial_id";

        // Overwrites the field. A previously shown ad is destroyed in HandleInterstitialClosed
        // through the event sender, not through this field.
        interstitial = new InterstitialAd(unitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        interstitial.LoadAd(createAdRequest());
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest () 
    {
        // Every banner and interstitial request is built here with the same test-device entries.
        return new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .Build();
    }
        
    public void GoogleShowInterstitial () 
    {            
        // Does nothing when no interstitial has been requested yet.
        if (interstitial != null)
        {            
            if (interstitial.IsLoaded()) 
            {
                // After showing, the field points to a fresh ad that starts loading at once, so
                // the next call can find it ready.
                interstitial.Show();        

                /*Create a new one for later use*/
                GoogleRequestInterstitial();
            } 
            else
            {
                MonoBehaviour.print("Interstitial is not ready yet.");
            }
        }   
    }

    public void GoogleShowBanner()
    {
        StartCoroutine(StartShowBanner());
    }

    IEnumerator StartShowBanner()
    {
        // Polls every 0.1 seconds until HandleAdLoaded sets the flag. If the banner never loads,
        // this coroutine keeps running for the life of this object.
        while(!bannerLoaded)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if(bannerView != null)
        {
            bannerView.Show();
        }
    }

    public void GoogleDestroyBanner()
    {
        // Skipped when no banner has been requested.
        if(bannerView != null)
        {
            bannerView.Destroy();
        }
    }

    public void GoogleHideBanner()
    {
        StartCoroutine(StartHideBanner());
    }

    IEnumerator StartHideBanner()
    {
        while(!bannerLoaded)
        {
            yield return new WaitForSeconds(0.1f);
        }

        if(bannerView != null)
        {
            bannerView.Hide();
        }
    }

    #region Banner callback handlers

    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Set once by HandleAdLoaded. It gates both the show and hide coroutines.
    /// </summary>
    private bool bannerLoaded = false;

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        // Only the first successful load hides the banner, so it stays invisible until
        // GoogleShowBanner runs. Later loads leave its visibility unchanged.
        if(!bannerLoaded)
        {
            bannerLoaded = true;
            bannerView.Hide();
        }
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        
    }

    public void HandleAdClosed(object sender, EventArgs args) 
    {
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion


    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Destroy the closed ad itself: interstitial may already hold the next request.
        ((InterstitialAd)sender).Destroy();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
    }

    #endregion
}
