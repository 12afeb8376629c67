// Stand-in for the AppLovin SDK's Unity plug-in (the static AppLovin class). The ad service is
// not rebuilt: an interstitial is preloaded once the SDK is initialized, a rewarded one loads at
// once, showing prints one line, and the SDK's events reach the listener object by SendMessage.
using System;
using UnityEngine;

public static class AppLovin
{
    static bool initialized, rewardedLoaded;
    static string listenerName;

    public static void InitializeSdk() { initialized = true; }
    public static void SetUnityAdListener(string gameObjectName) { listenerName = gameObjectName; }
    public static bool HasPreloadedInterstitial() { return initialized; }
    public static void ShowInterstitial() { Console.WriteLine("AppLovin.ShowInterstitial"); }
    public static bool IsIncentInterstitialReady() { return rewardedLoaded; }

    public static void LoadRewardedInterstitial()
    {
        rewardedLoaded = true;
        Send("LOADEDREWARDED");
    }

    public static void ShowRewardedInterstitial()
    {
        Console.WriteLine("AppLovin.ShowRewardedInterstitial");
        rewardedLoaded = false;
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    static void Send(string ev)
    {
        GameObject listener = GameObject.Find(listenerName);
        if (listener) listener.SendMessage("onAppLovinEventReceived", ev);
    }
}
