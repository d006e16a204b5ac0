// Stand-in for the ad network SDK (Example.GuanGao, ad object type in Easyd.AD): loading makes an ad ready
// at once (there is always fill), showing prints which ad was shown; a loaded ad stays ready after it is shown.
using UnityEngine;

namespace Easyd.AD
{
    // A loaded rewarded ("express reward") ad; the scripts only test whether one exists.
    public class ExpressRewardAd { }
}

namespace Example
{
    public static class GuanGao
    {
        // Null until LoadExpressRewardAd; a test may set it back to null to play "no ad loaded".
        public static Easyd.AD.ExpressRewardAd rewardAd;
        static bool bannerReady, fullScreenReady;

        public static void LoadExpressBannerAd() => bannerReady = true;
        public static void LoadFullScreenVideoAd() => fullScreenReady = true;
        public static void LoadExpressRewardAd() { if (rewardAd == null) rewardAd = new Easyd.AD.ExpressRewardAd(); }

        public static void ShowExpressBannerAd() => Show("banner ad", bannerReady);
        public static void ShowFullScreenVideoAd() => Show("full-screen video ad", fullScreenReady);
        public static void ShowExpressRewardAd() => Show("reward ad", rewardAd != null);

        static void Show(string what, bool ready)
        {
            Debug.Log(ready ? "[Ads] shown: " + what : "[Ads] " + what + " not loaded, nothing shown");
        }
    }
}
