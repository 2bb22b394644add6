/*
 * Keeps one ad object alive across scenes that preloads an interstitial and a rewarded video on
 * wake, shows them when other scripts call through the static Instance, and reloads each after it
 * closes. A reward sets Givehim, while showing and closing an interstitial set InterstitialLoaded
 * and InterstitialClosed, flags other scripts can poll.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class AdManager : MonoBehaviour {
    /// <summary>
    /// Set only by the first AdManager to wake; any later copy destroys itself.
    /// </summary>
    public static AdManager Instance { get; set; }

    public bool InterstitialLoaded;
    public bool InterstitialClosed;
    public bool Givehim;
    private const string InterstitialAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private const string RewardVideoAdId = "YOUR_REWARD_VIDEO_AD_UNIT_ID";

    private InterstitialAd interstitialAd;
    private RewardBasedVideoAd rewardBasedVideo;

    AdRequest request;
    AdRequest request2;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            // Returning here keeps a discarded copy from loading ads again or subscribing a second
            // set of handlers to the shared rewarded video.
            return;
        }

        DontDestroyOnLoad(gameObject);

        interstitialAd = new InterstitialAd(InterstitialAdId);
        request = new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);

        // RewardBasedVideoAd.Instance is one shared object, so this load and these subscriptions
        // apply to the whole app.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        request2 = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request2, RewardVideoAdId);

        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    }
	
	// Update is called once per frame
	void Update () {
        if (Givehim == true)
        {
            print("player is rewarded");
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Givehim = true;
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Reusing request2 here gets a rewarded video ready for the next ShowRewardVideo call.
        rewardBasedVideo.LoadAd(request2, RewardVideoAdId);
    }
    public void ShowRewardVideo()
    {
        // If nothing has loaded yet, the call does nothing and no reward can follow.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();  
        }
    }

    public void ShowInterstitial()
    {
        
        if (interstitialAd.IsLoaded())
        {
            InterstitialLoaded = true;

            interstitialAd.Show();
            print("Interstitial Loaded and Showed");
            // A shown interstitial loads no more; the next one is made on close.
            request = new AdRequest.Builder().Build();
            interstitialAd.LoadAd(request);

        }
        else
        {
            print("not Loaded yet");
        }
        // Removing before adding leaves one subscription, so repeated calls don't run the close
        // handler several times for one close.
        interstitialAd.OnAdClosed -= Interstitial_onAdClosed;
        interstitialAd.OnAdClosed += Interstitial_onAdClosed;
    }

    private void Interstitial_onAdClosed(object sender, System.EventArgs e)
    {
        // Replaces the shown ad with a new object, reusing the last built request; this new object
        // gets the close handler only when ShowInterstitial runs again.
        interstitialAd = new InterstitialAd(InterstitialAdId);
        interstitialAd.LoadAd(request);
        print("interstitial is closed");

        InterstitialLoaded = false;
        InterstitialClosed = true;
    }
}
