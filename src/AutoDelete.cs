/*
 * Destroys its own GameObject once more than deltime seconds have passed; OnSpawn resets the
 * count.
 */
using UnityEngine;

public class AutoDelete : MonoBehaviour {
    public float deltime = 3.0f;

    float nowtime = 0;

    void OnSpawn()
    {
        nowtime = 0.0f;
    }

    // Update is called once per frame
    void Update () {
        nowtime += Time.deltaTime;
        if (nowtime > deltime)
        {
            GameObject.Destroy(gameObject);
            GameObject.Destroy(this);
        }
	}
}
