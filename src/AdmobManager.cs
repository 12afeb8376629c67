using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Events;

public class AdmobManager : MonoBehaviour
{
    public UnityEvent OnInterstitialLoaded;                     // event
    public UnityEvent OnInterstitialFailedToLoad;               // event
    public UnityEvent OnInterstitialOpened;                     // event
    public UnityEvent OnInterstitialClosed;                     // event
    public UnityEvent OnInterstitialLeavingApp;                 // event

    public UnityEvent OnRewardedVideoLoaded;					// event
    public UnityEvent OnRewardedVideoFailedToLoad;				// event
    public UnityEvent OnRewardedVideoOpened;					// event
    public UnityEvent OnRewardedVideoClosed;					// event
    public UnityEvent OnRewardedVideoLeavingApp;				// event
    public UnityEvent OnRewardedVideoStarted;					// event
    public UnityEvent OnRewardedVideoEnded;					// event

    //****************************************************************
    private static AdmobManager _instance;

    [Space(5)]
    [Header("Interstitial")]
    
    private string iOSInterstitialId = "YOUR_IOS_INTERSTITIAL_ID";
    private string AndroidInterstitialId = "YOUR_ANDROID_INTERSTITIAL_ID";

    private InterstitialAd _interstitial;                       // InterstitialAd
    private RewardBasedVideoAd _rewardBasedVideo;				// RewardBasedVideoAd

    [Space(5)]
    [Header("Banners")]
    [Space(5)]
    private string iOSBannerId = "YOUR_IOS_BANNER_ID";
    private string AndroidBannerId = "YOUR_ANDROID_BANNER_ID";
    [Space(5)]
    [Space(5)]
    [Header("Rewarded")]
    private string iOSRewardedVideoId = "YOUR_IOS_REWARDED_VIDEO_ID";
    private string AndroidRewardedVideoId = "YOUR_ANDROID_REWARDED_VIDEO_ID";

    private bool _rewardBasedEventHandlersSet = false;			//報酬広告リスナ?

    //*************************************************************************************
    public static AdmobManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (_interstitial != null)
        {
            _interstitial.Destroy();
        }
    }

    public BannerView RequestBanner(AdPosition position, AdSize bannerSize = null)
    {
        string theRunningId;
#if UNITY_ANDROID
        theRunningId = AndroidBannerId;
#else
        theRunningId = iOSBannerId;
#endif

        bannerSize = AdSize.Banner;

        theRunningId = "YOUR_ADMOB_BANNER_UNIT_ID";
        BannerView bannerView = new BannerView(theRunningId, bannerSize, position);

        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);

        return bannerView;
    }

    public void RequestInterstitial()
    {
        string theRunningId;
#if UNITY_ANDROID
        theRunningId = AndroidInterstitialId;
#else
        theRunningId = iOSInterstitialId;
#endif

        if (_interstitial != null)
        {
            _interstitial.Destroy();
        }

        theRunningId = "YOUR_ADMOB_MANAGER_INTERSTITIAL_UNIT_ID";

        _interstitial = new InterstitialAd(theRunningId);

        _interstitial.OnAdLoaded += HandleOnAdLoaded;
        _interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        _interstitial.OnAdOpening += HandleOnAdOpening;
        _interstitial.OnAdClosed += HandleOnAdClosed;
        _interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        AdRequest request = new AdRequest.Builder().Build();
        _interstitial.LoadAd(request);
    }

    public void RequestRewardBasedVideo()
    {
        if (_rewardBasedVideo != null && _rewardBasedVideo.IsLoaded())
            return;

        string theRunningId;

#if UNITY_ANDROID
        theRunningId = AndroidRewardedVideoId;
#else
        theRunningId = iOSRewardedVideoId;
#endif

        _rewardBasedVideo = RewardBasedVideoAd.Instance;
        if (!_rewardBasedEventHandlersSet)
        {
            //設定していないイベントがあったときのみ、リスナなどを登録する
            _rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            _rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            _rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            _rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            _rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            _rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            _rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

            _rewardBasedEventHandlersSet = true;
        }

        theRunningId = "YOUR_ADMOB_REWARDED_UNIT_ID";

        AdRequest request = new AdRequest.Builder().Build();
        

        _rewardBasedVideo.LoadAd(request, theRunningId);
    }

    #region Interstitial callback handlers

    public void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        if (OnInterstitialLoaded != null)
            OnInterstitialLoaded.Invoke();
    }

    public void HandleOnAdFailedToLoad(object sender, System.EventArgs args)
    {
        if (OnInterstitialFailedToLoad != null)
            OnInterstitialFailedToLoad.Invoke();
    }

    public void HandleOnAdOpening(object sender, System.EventArgs args)
    {
        if (OnInterstitialOpened != null)
            OnInterstitialOpened.Invoke();
    }

    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        if (OnInterstitialClosed != null)
            OnInterstitialClosed.Invoke();
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        if (OnInterstitialLeavingApp != null)
            OnInterstitialLeavingApp.Invoke();
    }

    #endregion

    #region RewardedVideo callback handlers
    //ビデオ広告関連のリスナ
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        if (OnRewardedVideoLoaded != null)
            OnRewardedVideoLoaded.Invoke();
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (OnRewardedVideoFailedToLoad != null)
            OnRewardedVideoFailedToLoad.Invoke();
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        if (OnRewardedVideoOpened != null)
            OnRewardedVideoOpened.Invoke();
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        if (OnRewardedVideoStarted != null)
            OnRewardedVideoStarted.Invoke();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (OnRewardedVideoEnded != null)
        {
            string type = args.Type;
            double amount = args.Amount;
            Debug.Log("User rewarded with: " + amount.ToString() + " " + type);

            OnRewardedVideoEnded.Invoke();
        }
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        if (OnRewardedVideoClosed != null)
            OnRewardedVideoClosed.Invoke();
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        if (OnRewardedVideoLeavingApp != null)
            OnRewardedVideoLeavingApp.Invoke();
    }

    #endregion

    public bool ShowInterstitial()
    {
        if (_interstitial != null && _interstitial.IsLoaded())
        {
            _interstitial.Show();
            return true;
        }
        return false;
    }

    public bool ShowRewardedVideo()
    {
        if (_rewardBasedVideo != null && _rewardBasedVideo.IsLoaded())
        {
            _rewardBasedVideo.Show();
            return true;
        }
        return false;
    }

}
