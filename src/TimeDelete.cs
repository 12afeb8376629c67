using UnityEngine;
public class TimeDelete : MonoBehaviour {
 
 private float now = 0.0f;
	public float timer=10.0f;
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		now += Time.deltaTime;   // フレームの処理時間を足し算していく
        // Strictly greater, so the object outlives timer seconds of scaled game time.
        if (now > timer)         // timer秒経過したら
        {                       // このオブジェクトを削除する
            Destroy(this.gameObject);
            Destroy(this);
        } 
    }
}
