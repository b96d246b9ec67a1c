// Stand-in for the Google Mobile Ads and Unity Ads services: no ad is served here.
// Advertisement.Close plays the viewer closing the rewarded video.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public AdSize(int width, int height)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
    }

    public class InterstitialAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowOptions playing;

        /// <summary>
        /// Always reports ready, and Show only stores the options without displaying anything,
        /// unlike Unity Ads.
        /// </summary>
        public static bool IsReady() => true;

        public static void Show(string placementId, ShowOptions options) => playing = options;

        public static void Close(ShowResult result)
        {
            ShowOptions options = playing;
            playing = null;
            options?.resultCallback(result);
        }
    }
}
