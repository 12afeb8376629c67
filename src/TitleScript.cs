/*
 * Title screen controller. On start it clears MaleSelect.bCreateMode and sets Time.timeScale to 1,
 * and each frame it polls a platform-prefixed "A" button to start the game and Escape to quit. The
 * public handlers for UI buttons play sound effect 1 through Common.Global.PlaySe, then load a
 * scene or open an external page. The edit handlers store the current scene name in
 * MaleSelect.PrevSceneName before loading.
 */
using UnityEngine;

public class TitleScript : MonoBehaviour {

	public LoadSceneButton loadscene;
	
	// Use this for initialization
	void Start () {
		MaleSelect.bCreateMode = false;
		// A timeScale of 1 lets time-scaled updates run at normal speed again, even if an earlier
		// scene changed it.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// For example, on Android the polled button is "android_A". Any platform other than
		// Android or iPhone falls back to "win_". Each name must be defined in the Input Manager,
		// or GetButtonDown throws.
		string header = "win_";
		if ( Application.platform == RuntimePlatform.Android ){
			header = "android_";
		}
		else if ( Application.platform == RuntimePlatform.IPhonePlayer ){
			header = "ios_";
		}
		
		if ( Input.GetButtonDown( header + "A" ) ) {
			OnClickStart();
		}

		// On Android the back button arrives as Escape.
		if( Input.GetKey(KeyCode.Escape)){
			Application.Quit();
			return;
		}
	}
	// ミッション画面の処理
	public void OnClickMission() {
		Common.Global.PlaySe(1);
		UnityEngine.SceneManagement.SceneManager.LoadScene("mission");
	}
	
	// ストアページを開く
	public void OnClickintroduction() {
		// The market scheme opens this app's own store listing, using its bundle identifier.
		Application.OpenURL("market://details?id=" + Application.identifier);
	}
	
	// オプション画面の処理
	public void OnClickStory() {
		Common.Global.PlaySe(1);
		UnityEngine.SceneManagement.SceneManager.LoadScene("option");
	}
	
	// スタート画面の処理
	public void OnClickStart() {
		// GameMode is set before loading is handed to loadscene, which must be assigned in the
		// Inspector.
		SaveData.GameMode = 0;
		Common.Global.PlaySe(1);
		loadscene.SetLoadingScene("load");
	}
	
	// 男性編集画面の処理
	public void OnMaleEdit() {
		Common.Global.PlaySe(1);
		MaleSelect.bCreateMode = false;
		// The name is read before LoadScene, while the title scene is still the active scene.
		MaleSelect.PrevSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		UnityEngine.SceneManagement.SceneManager.LoadScene("createboy");
	}
	
	// 女性編集画面の処理
	public void OnFemaleEdit() {
		Common.Global.PlaySe(1);
		MaleSelect.bCreateMode = false;
		MaleSelect.PrevSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		UnityEngine.SceneManagement.SceneManager.LoadScene("creategirl");
	}
	
	// オプションボタンの処理
	public void OnOption() {
		Common.Global.PlaySe(1);
		MaleSelect.bCreateMode = false;
		MaleSelect.PrevSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		UnityEngine.SceneManagement.SceneManager.LoadScene("creategirl");
	}
	
	// 終了処理
	public void OnClickExit() {
		Application.Quit();
	}
	
	/********************************
		カメラボタン押下
	*********************************/
	public void OnClickCamera() {
		
		Common.Global.PlaySe(1);
		// CaptureAndShareImage must sit on this same GameObject. Otherwise GetComponent returns
		// null and the call throws.
		GetComponent<CaptureAndShareImage>().Shoot();
	}
	
	/********************************
		箱庭ゲーム押下
	*********************************/
	public void OnClickApp() {
		
		Common.Global.PlaySe(1);
      	// Every operating system string without "Android", including desktop, takes the else
      	// branch.
      	if (SystemInfo.operatingSystem.Contains("Android"))    //OSがandroid
       	{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
		}else{
			Application.OpenURL("https://itunes.apple.com/developer/example-games/id000000000");
		}
	}
	
	/********************************
		Google+押下
	*********************************/
	public void OnClickGoogle() {
		
		Common.Global.PlaySe(1);
		Application.OpenURL("https://plus.google.com/u/0/000000000000000000000/");
	}
	
	/********************************
		Twitter押下
	*********************************/
	public void OnClickTwitter() {
		Common.Global.PlaySe(1);
		Application.OpenURL("https://twitter.com/example_games");
	}
	
	/********************************
		Facebook押下
	*********************************/
	public void OnClickFacebook() {
		
		Common.Global.PlaySe(1);
		Application.OpenURL("https://www.facebook.com/Example-Games-0000000000000000/");
	}
	
	/********************************
		Youtube押下
	*********************************/
	public void OnClickYoutube() {
		
		Common.Global.PlaySe(1);
		Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}
}
