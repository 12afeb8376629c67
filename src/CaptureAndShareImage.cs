using UnityEngine;

public class CaptureAndShareImage : MonoBehaviour
{
    const string FileName = "screenshot.png";

    // The shot goes under persistentDataPath, then Android's share intent offers it.
    public void Shoot()
    {
        // On a phone, a bare file name is written under persistentDataPath, and the path built
        // below relies on that.
        ScreenCapture.CaptureScreenshot(FileName);
        string path = System.IO.Path.Combine(Application.persistentDataPath, FileName);

        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        // Intent's setters return the Intent, hence the typed Call.
        intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
        intent.Call<AndroidJavaObject>("setType", "image/png");
        AndroidJavaObject uri = new AndroidJavaClass("android.net.Uri").CallStatic<AndroidJavaObject>("parse", "file://" + path);
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.STREAM", uri);

        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("startActivity", intent);
    }
}
