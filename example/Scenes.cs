/*
 * Register maps three scene names to builder methods, which SceneManager.LoadScene runs after
 * clearing the previous scene's objects. Boot creates save data, the ad objects with each manager
 * event forwarded to the controller's handler of that event, and the global sound object. Title
 * and Load build their scene's objects and wire the references between them by hand, as the
 * inspector would, before the first frame runs.
 */
using UnityEngine;

/// <summary>
/// The game's scene assets: each builder makes the scene's objects with their fields set as the
/// inspector would. Any other scene name loads empty.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("boot", Boot);
        Host.RegisterScene("title", Title);
        Host.RegisterScene("load", Load);
    }

    static void Boot()
    {
        new GameObject("SaveData").AddComponent<SaveData>();

        GameObject adMob = new GameObject("AdMob");
        AdmobManager manager = adMob.AddComponent<AdmobManager>();
        AdmobController controller = adMob.AddComponent<AdmobController>();
        // AddComponent has already run the controller's Awake, so these zone names are in place
        // only from its Start on, which runs in the first frame.
        controller.UnityAdsAndroidRewardedZone = "rewardedVideo";
        controller.UnityAdsIOSRewardedZone = "rewardedVideo";
        manager.OnInterstitialLoaded.AddListener(controller.OnInterstitialLoaded);
        manager.OnInterstitialFailedToLoad.AddListener(controller.OnInterstitialFailedToLoad);
        manager.OnInterstitialOpened.AddListener(controller.OnInterstitialOpened);
        manager.OnInterstitialClosed.AddListener(controller.OnInterstitialClosed);
        manager.OnInterstitialLeavingApp.AddListener(controller.OnInterstitialLeavingApp);
        manager.OnRewardedVideoLoaded.AddListener(controller.OnRewardedVideolLoaded);
        manager.OnRewardedVideoFailedToLoad.AddListener(controller.OnRewardedVideoFailedToLoad);
        manager.OnRewardedVideoOpened.AddListener(controller.OnRewardedVideoOpened);
        manager.OnRewardedVideoClosed.AddListener(controller.OnRewardedVideoClosed);
        manager.OnRewardedVideoLeavingApp.AddListener(controller.OnRewardedVideoLeavingApp);
        manager.OnRewardedVideoStarted.AddListener(controller.OnRewardedVideoStarted);
        manager.OnRewardedVideoEnded.AddListener(controller.OnRewardedVideoEnded);

        GameObject global = new GameObject("Global");
        global.AddComponent<AudioSource>();
        // Blank placeholder clips: the sound files are not part of the scripts.
        global.AddComponent<Common.Global>().SeClip = new[] { new AudioClip { name = "se0" }, new AudioClip { name = "se1" } };
    }

    static void Title()
    {
        GameObject title = new GameObject("Title");
        TitleScript script = title.AddComponent<TitleScript>();
        // The title script's scene loader is the LoadSceneButton on the same object.
        script.loadscene = title.AddComponent<LoadSceneButton>();
        title.AddComponent<CaptureAndShareImage>();
    }

    static void Load()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 1f, -10f);
        GameObject head = new GameObject("Head");
        head.transform.position = new Vector3(0f, 1.5f, 0f);
        GameObject poseButton = new GameObject("PoseButton");
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(2f, 1f, 3f);
        target.AddComponent<TimeDelete>();
        new GameObject("Effect").AddComponent<AutoDelete>();
        new GameObject("Rival").AddComponent<RivalAI>();

        GameObject ball = new GameObject("Ball");
        // Because the ball is deactivated first, AutoDespawn's Awake does not run on this
        // template, the template gets no frames, and GameObject.Find skips it. PoolManager.Spawn
        // clones it still inactive, then activates the clone and sends it OnSpawn.
        ball.SetActive(false);
        ball.AddComponent<AutoDespawn>();

        PlayerScript player = new GameObject("Player").AddComponent<PlayerScript>();
        player.pickpont = poseButton.AddComponent<PoseButton>();
        player.ShitaiLookF = true;
        player.ShitaiTrans = target.transform;
        // The player starts with a ball in hand.
        player.WeponNo = 1;
        // Thrown balls spawn at the head's position, (0, 1.5, 0).
        player.HeadTrans = head.transform;
        // One placeholder ball stands for all three kinds.
        player.WeponPrefab = new[] { ball, ball, ball };

        GameObject aoi = new GameObject("Aoi");
        // The Animator makes the frame loop call OnAnimatorIK on Aoi's scripts, which
        // SmoothLookAnim needs to turn the head.
        aoi.AddComponent<Animator>();
        aoi.AddComponent<SmoothLookAnim>();
        aoi.AddComponent<AoiAnimationEvent>();
    }
}
