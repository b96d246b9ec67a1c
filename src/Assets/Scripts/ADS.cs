/*
 * Shows ads and hands out their rewards. On Awake it loads an AdMob interstitial. A Unity Ads
 * rewarded video, once finished, grants one of three rewards: a coin doubling through X2Coins, a
 * player revival, or 400 coins. A cooldown kept in PlayerPrefs under "TimeADS" is counted down
 * once a second by a coroutine, so the remaining wait carries over to later scenes and runs.
 * GetCoinsADS checks that cooldown before showing a video. Messages go to the InfoADS text, which
 * hides itself after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class ADS : MonoBehaviour
{
    GameObject Player;
    Controller ctl;
    public bool ShowRewardVideo;
    /// <summary>
    /// Counts the revivals granted by finished videos; FinishedADS compares it with NumberRevival.
    /// </summary>
    int CountRevival;
    bool IsRewardCoins;
    public bool IsMainScene;
    Text InfoADS;
    Shared shared;
    /// <summary>
    /// Set when a video starts and cleared in HandleADResult, so a request made while one is
    /// playing is ignored.
    /// </summary>
    bool isShowADS;
    public bool isX2Coins;
    public string BannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
    public string InterstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
    public bool ShowBanner = true;
    public bool ShowInterstitial = true;
    public Store store;
    public InterstitialAd FullScreenAD;
    public AdRequest LoadRequest;
    public BannerView bannerView;
    public int NumberRevival = 1;
    Coroutine closeInfoADS;

    void Awake()
    {
        InterstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
        RequestBanner(new AdSize(250, 30));
        RequestInterstitial();
        RequestADS();
        // InfoADS and shared are found only in the main scene, and ShowInfoADS and the coin reward
        // both use them.
        if (IsMainScene)
        {
            InfoADS = GameObject.Find("InfoADS").GetComponent<Text>();
            shared = GameObject.Find("Shared").GetComponent<Shared>();
        }
    }
    void Start()
    {
        Player = GameObject.Find("Player");

        if (Player != null)
        {
            ctl = Player.GetComponent<Controller>();
        }

        StartCoroutine(CountTimeADS());
    }
    /// <summary>
    /// Counts the stored wait down and writes each second back, so a new Start resumes from what is
    /// left. For example, 60 stored becomes 59, 58 and so on to 0. If the stored value is already
    /// 0, the coroutine ends at once.
    /// </summary>
    IEnumerator CountTimeADS()
    {
        int CountDown = SetTimeShowADS();

        if (CountDown != 0)
        {
            while (CountDown != 0)
            {
                yield return new WaitForSeconds(1);
                CountDown--;
                SetTimeShowADS(CountDown);
            }
        }
    }
    /// <summary>
    /// With the default -1 it only reads "TimeADS" (0 if unset); any other value is saved first, so
    /// -1 itself can never be stored through here.
    /// </summary>
    int SetTimeShowADS(int Time = -1)
    {
        if (Time != -1)
        {
            PlayerPrefs.SetInt("TimeADS", Time);
            PlayerPrefs.Save();
        }

        return PlayerPrefs.GetInt("TimeADS", 0);
    }
    void RequestBanner(AdSize adsize = null)
    {
    }
    public void RequestADS()
    {
        LoadRequest = new AdRequest.Builder().Build();
    }
    public void RequestInterstitial()
    {
        if (ShowInterstitial)
        {
            FullScreenAD = new InterstitialAd(InterstitialID);

            AdRequest request = new AdRequest.Builder().Build();

            FullScreenAD.LoadAd(request);
        }
    }
    /// <summary>
    /// Does nothing unless Unity Ads has a video ready and none of ours is already showing.
    /// </summary>
    public void UnityAdsRewardVideo()
    {
        if (Advertisement.IsReady())
        {
            if (!isShowADS)
            {
                Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleADResult });
                isShowADS = true;
            }
        }
    }
    /// <summary>
    /// Only a finished view pays out; a skipped or failed one gives nothing but still clears
    /// isShowADS so another video can start.
    /// </summary>
    void HandleADResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FinishedADS();
                break;

            case ShowResult.Skipped:
                break;

            case ShowResult.Failed:
                break;
        }
        isShowADS = false;
    }
    /// <summary>
    /// Switches the reward to coins before the cooldown check; while "TimeADS" is above zero, the
    /// remaining seconds are shown instead of a video.
    /// </summary>
    public void GetCoinsADS()
    {
        IsRewardCoins = true;
        int TimeWait = SetTimeShowADS();
        if (TimeWait == 0)
        {
            UnityAdsRewardVideo();
        }
        else
        {
            ShowInfoADS("You need to wait " + TimeWait + " seconds to get additional 1 again !");
        }
    }
    /// <summary>
    /// Picks the reward in order: a pending coin doubling first, which is consumed here, then a
    /// revival or coins depending on IsRewardCoins.
    /// </summary>
    void FinishedADS()
    {
        if (isX2Coins)
        {
            Transform LevelCleared = GameObject.Find("Information").transform.FindChild("Level Cleared");
            X2Coins x = LevelCleared.FindChild("Panel").FindChild("Coins").GetComponent<X2Coins>();
            x.OnCallback();
            isX2Coins = false;
        }
        else
        {
            if (!IsRewardCoins)
            {
                Library.heart++;
                GameObject.Find("THeart").GetComponent<Text>().text = string.Format("{0:00}", Library.heart);
                AudioListener.volume = Library.GetSound();
                // Puts the player back at Library.SavePosition and reactivates it. PlusRevival
                // gets true once CountRevival reaches NumberRevival; with the default of 1, that
                // is after the first revival.
                Player.transform.position = Library.SavePosition;
                Player.SetActive(true);
                CountRevival++;
                ctl.PlusRevival(CountRevival >= NumberRevival);
            }
            else
            {
                Library.SetCoins(400);
                shared.store.Buy();
                ShowInfoADS("You get 400 coins !");
                // Starts a 60-second cooldown and a new countdown coroutine to run it down.
                SetTimeShowADS(60);
                StartCoroutine(CountTimeADS());
            }
        }
    }
    void ShowInfoADS(string info)
    {
        InfoADS.gameObject.SetActive(true);
        InfoADS.text = info;
        // Stops the earlier hide timer so the new message gets the full three seconds.
        if (closeInfoADS != null)
        {
            StopCoroutine(closeInfoADS);
        }
        closeInfoADS = StartCoroutine(CloseInfoADS());
    }
    IEnumerator CloseInfoADS()
    {
        yield return new WaitForSeconds(3);
        InfoADS.gameObject.SetActive(false);
    }
}
