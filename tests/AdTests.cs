/*
 * Drives the AdMob object through command lines and checks which ad calls are printed, in which
 * order. Interstitials go to AdMob while one is loaded, then to Unity Ads, and to AppLovin once
 * Unity Ads can no longer show. Rewarded videos try Unity Ads first, then AdMob, then AppLovin.
 * The static reward flag is reset before each rewarded call so that each assertion sees only the
 * effect of that call.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : Harness
{
    /// <summary>
    /// Each access searches for the AdMob object again, so after a later Boot it reads the
    /// component of the object that now exists.
    /// </summary>
    static AdmobController Controller { get { return GameObject.Find("AdMob").GetComponent<AdmobController>(); } }

    // Each show zeroes ShowTimer and a flagged call adds 120 to it, so two calls show exactly once.
    string Interstitial()
    {
        Run("send AdMob OnInterstitial true", "send AdMob OnInterstitial true");
        return Printed();
    }

    [Fact]
    public void BannersShowTopAndBottomAndHide()
    {
        Boot();
        // Drops the boot output so the assertion sees only the banner lines.
        Printed();
        Run("send AdMob ShowTopBanner", "send AdMob ShowBottomBanner", "send AdMob HideBanner");
        // Showing the bottom banner first destroys the top view and then loads a new one, while
        // hiding only hides it.
        Assert.Equal(new[] {
            "BannerView.LoadAd: YOUR_ADMOB_BANNER_UNIT_ID Top",
            "BannerView.Destroy: YOUR_ADMOB_BANNER_UNIT_ID",
            "BannerView.LoadAd: YOUR_ADMOB_BANNER_UNIT_ID Bottom",
            "BannerView.Hide: YOUR_ADMOB_BANNER_UNIT_ID" }, Printed().Trim().Split('\n'));
    }

    [Fact]
    public void InterstitialFallsBackFromAdMobToUnityAdsToAppLovin()
    {
        Boot();
        Run("send AdMob LoadInterstitial");
        // Loading sets the controller's flag before any show, and the first show below relies on
        // it.
        Assert.True(Controller.IsLoadInterstitial());
        Printed();

        string printed = Interstitial();
        Assert.Contains("InterstitialAd.Show: YOUR_ADMOB_MANAGER_INTERSTITIAL_UNIT_ID", printed);
        // The manager's interstitial is shown without being destroyed, unlike the one shown on the
        // timer in the last test.
        Assert.DoesNotContain("InterstitialAd.Destroy", printed);
        // Showing clears the loaded flag, which makes the next call fall through to Unity Ads.
        Assert.False(Controller.IsLoadInterstitial());

        printed = Interstitial();
        Assert.Contains("Advertisement.Show: default", printed);
        Assert.DoesNotContain("InterstitialAd.Show", printed);

        // Without the flag the next show waits until 120 s have passed since the last one.
        Run("send AdMob OnInterstitial false");
        Assert.DoesNotContain("Advertisement.Show", Printed());
        Run("wait 121");
        Printed();
        Run("send AdMob OnInterstitial false");
        Assert.Contains("Advertisement.Show: default", Printed());

        // Once Unity Ads is initialized this way, the later shows skip it, so the chain reaches
        // AppLovin.
        Advertisement.Initialize("");
        printed = Interstitial();
        Assert.Contains("AppLovin.ShowInterstitial", printed);
        Assert.DoesNotContain("Advertisement.Show", printed);
    }

    [Fact]
    public void RewardedFallsBackFromUnityAdsToAdMobToAppLovin()
    {
        Boot();
        Printed();
        // bRewardEnd is static and stays set from earlier calls, so it is cleared before each show
        // to prove that the show sets it.
        AdmobController.bRewardEnd = false;
        Assert.True(Controller.OnRewarded());
        Assert.Contains("Advertisement.Show: rewardedVideo", Printed());
        Assert.True(AdmobController.bRewardEnd);
        // After Unity Ads plays, an AdMob rewarded video is loaded, and the second round uses it.
        Assert.True(Controller.IsLoadReward());

        Advertisement.Initialize("");
        AdmobController.bRewardEnd = false;
        Assert.True(Controller.OnRewarded());
        Assert.Contains("RewardBasedVideoAd.Show: YOUR_ADMOB_REWARDED_UNIT_ID", Printed());
        Assert.True(AdmobController.bRewardEnd);

        // AdMob's video has closed and Unity Ads is off: nothing is ready, so AppLovin is asked to load.
        Assert.False(Controller.OnRewarded());
        AdmobController.bRewardEnd = false;
        Assert.True(Controller.OnRewarded());
        Assert.Contains("AppLovin.ShowRewardedInterstitial", Printed());
        Assert.True(AdmobController.bRewardEnd);
    }

    [Fact]
    public void FailedLoadsClearTheControllersFlags()
    {
        Boot();
        AdmobManager manager = GameObject.Find("AdMob").GetComponent<AdmobManager>();
        Run("send AdMob LoadInterstitial", "send AdMob LoadReward");
        Assert.True(Controller.IsLoadInterstitial());
        Assert.True(Controller.IsLoadReward());
        // Null sender and arguments are enough here, because the handlers only clear the
        // controller's flags.
        manager.HandleOnAdFailedToLoad(null, null);
        manager.HandleRewardBasedVideoFailedToLoad(null, null);
        Assert.False(Controller.IsLoadInterstitial());
        Assert.False(Controller.IsLoadReward());
    }

    [Fact]
    public void UpdateShowsUnityAdsEvery10sAndTheInterstitialEvery30s()
    {
        Boot();
        Printed();
        // In 35 s Unity Ads shows at 10, 20 and 30 s, which makes three, and the interstitial
        // shows once, at 30 s.
        Run("wait 35");
        string printed = Printed();
        Assert.Equal(3, printed.Split("Advertisement.Show: rewardedVideo").Length - 1);
        Assert.Equal(1, printed.Split("InterstitialAd.Show: YOUR_ADMOB_INTERSTITIAL_UNIT_ID").Length - 1);
        // On this path the interstitial is destroyed right after it is shown.
        Assert.Contains("InterstitialAd.Show: YOUR_ADMOB_INTERSTITIAL_UNIT_ID\nInterstitialAd.Destroy: YOUR_ADMOB_INTERSTITIAL_UNIT_ID", printed.Replace("\r", ""));
    }
}
