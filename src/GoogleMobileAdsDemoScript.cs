using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's wrapper of the Google Mobile Ads plugin: an interstitial, requested again once
/// closed, and a rewarded video whose reward adds 500 coins.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance { get; set; }

    // The plugin's published test ad units.
    const string interstitial_unit = "ca-app-pub-3940256099942544/1033173712";
    const string rewarded_unit = "ca-app-pub-3940256099942544/5224354917";

    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    public bool RewardedAds_flag;

    void Awake()
    {
        instance = this;
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        // The video is one for the whole app, so the handlers are static and joined once.
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitial_unit);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void RequestRewardBasedVideo()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewarded_unit);
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded() && PlayerPrefs.GetInt("Ads", 0) != 1)
        {
            interstitial.Show();
        }
    }

    public void ShowRewardBasedVideo(int index)
    {
        if (rewardBasedVideo.IsLoaded())
        {
            RewardedAds_flag = false;
            rewardBasedVideo.Show();
        }
    }

    void HandleInterstitialClosed(object sender, EventArgs args)
    {
        interstitial.Destroy();
        RequestInterstitial();
    }

    static void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        instance.RewardedAds_flag = true;
    }

    static void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 500);
        Homemanager.instance.totalCoin.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }
}
