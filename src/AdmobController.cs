using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdmobController : MonoBehaviour
{
    bool bInterstitial;
    bool bLoadReward;
    BannerView banner;
    InterstitialAd interstitial;
    static float ShowTimer = 121f;
    static int ShowCount;

    string interUnitID;
    float timecallshowinter = -1;

    void Awake()
    {
        timecallshowinter2 = -1;
        timecallshowinter = -1;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        //UnityAds
        InitUnityAds();

        //AdMob
        RequestInterstitialx();

        //AppLovin
        AppLovin.InitializeSdk();
        AppLovin.SetUnityAdListener("AdMob");

    }

    public void ShowTopBanner()
    {
        if (banner != null) banner.Destroy();

        banner = AdmobManager.Instance.RequestBanner(AdPosition.Top);
    }

    public void ShowBottomBanner()
    {
        if (banner != null) banner.Destroy();

        banner = AdmobManager.Instance.RequestBanner(AdPosition.Bottom);
    }

    public void HideBanner()
    {
        if (banner != null) banner.Hide();
    }

    public void OnInterstitial(bool flag)
    {
        Debug.Log("Interstitial");     
        if (flag)
        {
            ShowTimer += 120f;
        }
        if (ShowTimer > 120f)
        {
            if (AdMobShow()
                 || UnityAdsShow()
                 || AppLovinShow()
               )
            {

            }
            else
            {
                UnityAdsShow();

            }
        }
    }

    private float InterstitialTimer = 4;

    public bool OnRewarded()
    {
        if (ShowRewardedAd_UnityAds()
            || ShowRewardedAd_AdMob()
            || ShowRewardedAd_AppLovin()
            )
        {
            ShowTimer = 0f;
            return true;
        }
        else
        {
            AppLovin.LoadRewardedInterstitial();
            OnYoutube();
            return false;
        }
    }

    void OnYoutube()
    {
        Advertisement.Show(unityAdsRewardedZone);
        bRewardEnd = true;
    }

    bool ShowRewardedAd_AdMob()
    {
        return ShowReward();
    }

    bool AdMobShow()
    {
        AdmobController component = GameObject.Find("AdMob").GetComponent<AdmobController>();
        if (component != null && component.IsLoadInterstitial() && component.ShowInterstitial())
        {
            ShowTimer = 0f;
            return true;
        }
        return false;
    }

    //アプリロヴぃん
    bool AppLovinShow()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
            ShowTimer = 0f;
            return true;
        }
        return false;
    }

    bool ShowRewardedAd_AppLovin()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();

            return true;
        }
        return false;
    }

    void onAppLovinEventReceived(string ev)
    {

        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            bRewardEnd = true;
        }
        else if (ev.Contains("LOADEDREWARDED"))
        {
            LoadReward();
        }
        else if (ev.Contains("LOADREWARDEDFAILED"))
        {
            LoadReward();
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            //ロードもっかいしとく
            AppLovin.LoadRewardedInterstitial();
        }
    }

    bool UnityAdsShow()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
            ShowTimer = 0f;

            return true;
        }
        return false;
    }

    bool ShowRewardedAd_UnityAds()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            return true;
        }
        return false;
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                bRewardEnd = true;
                LoadReward();
                break;
            case ShowResult.Skipped:
                bRewardEnd = true;
                LoadReward();
                break;
            case ShowResult.Failed:
                LoadReward();
                break;
        }
    }

    public static bool bRewardEnd = false;

    public void LoadReward()
    {
        if (!IsLoadReward())
        {
            AdmobManager.Instance.RequestRewardBasedVideo();
        }
    }

    public bool ShowReward()
    {
        bool flag = false;
        if (IsLoadReward())
        {
            flag = AdmobManager.Instance.ShowRewardedVideo();
        }
        return flag;
    }

    public void LoadInterstitial()
    {
        if (!IsLoadInterstitial())
        {
            AdmobManager.Instance.RequestInterstitial();
        }
        InterstitialTimer = 0f;
    }

    public bool ShowInterstitial()
    {
        return AdmobManager.Instance.ShowInterstitial();
    }

    public bool IsLoadInterstitial()
    {
        return bInterstitial;
    }

    public void OnInterstitialLoaded()
    {
        bInterstitial = true;
    }

    public void OnInterstitialFailedToLoad()
    {
        bInterstitial = false;
    }

    public void OnInterstitialOpened()
    {
        bInterstitial = false;
    }

    public void OnInterstitialClosed()
    {
        bInterstitial = false;
    }

    public void OnInterstitialLeavingApp()
    {
        bInterstitial = false;
    }

    public bool IsLoadReward()
    {
        return bLoadReward;
    }

    public void OnRewardedVideolLoaded()
    {
        bLoadReward = true;
    }


    public void OnRewardedVideoFailedToLoad()
    {
        bLoadReward = false;
    }

    public void OnRewardedVideoOpened()
    {
        bLoadReward = false;
    }

    public void OnRewardedVideoClosed()
    {
        bLoadReward = false;
    }

    public void OnRewardedVideoLeavingApp()
    {
        bLoadReward = false;
    }

    public void OnRewardedVideoStarted()
    {
        bLoadReward = false;
    }

    public void OnRewardedVideoEnded()
    {
        LoadReward();
        bLoadReward = false;
        bRewardEnd = true;
    }
    void Update()
    {
        ShowTimer += Time.deltaTime;
        ShowAds();
        ShowInterstitialx();
    }

    public void RequestInterstitialx()
    {
        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += HandleInterstitialClosed;

        this.interstitial.LoadAd(this.createAdRequest());
    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        ((InterstitialAd)sender).Destroy();
    }

    // Create an empty ad request.
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
                .Build();
    }

    public void ShowInterstitialx()
    {
        if ((Time.time - timecallshowinter) < 30f && timecallshowinter > 0)
            return;

        timecallshowinter = Time.time;

        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            RequestInterstitialx();

        }
        else
        {
            print("Interstitial is not ready yet.");
            this.interstitial.Destroy();
            RequestInterstitialx();
        }
    }


    private void InitUnityAds()
    {
        if (string.IsNullOrEmpty(UnityAdsIdAndroid))
        {
            UnityAdsIdAndroid = "YOUR_UNITY_ADS_GAME_ID";
        }
        if (string.IsNullOrEmpty(UnityAdsIdIOS))
        {
            UnityAdsIdIOS = "YOUR_UNITY_ADS_GAME_ID";
        }

        string theRunningId;
#if UNITY_ANDROID
        theRunningId = UnityAdsIdAndroid;
        unityAdsRewardedZone = UnityAdsAndroidRewardedZone;
#else
        theRunningId = UnityAdsIdIOS;
        unityAdsRewardedZone = UnityAdsIOSRewardedZone;
#endif

        if (!string.IsNullOrEmpty(theRunningId))
            Advertisement.Initialize(theRunningId);
    }

    public string UnityAdsIdIOS;

    [Space]
    public string UnityAdsIdAndroid;

    [Header("UnityAds")]
    public string UnityAdsAndroidRewardedZone;
    public string UnityAdsIOSRewardedZone;

    private string unityAdsRewardedZone;

    public float timecallshowinter2 = -1;

    public void ShowAds()
    {
        if ((Time.time - timecallshowinter2) < 10f && timecallshowinter2 > 0)
            return;
        timecallshowinter2 = Time.time;

        Advertisement.Show(unityAdsRewardedZone);
    }
}
