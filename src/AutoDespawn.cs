/*
 * Returns its GameObject to PoolManager after deltime seconds; OnSpawn restarts the count for a
 * reused instance.
 */
using UnityEngine;

public class AutoDespawn : MonoBehaviour
{
    public float deltime = 3.0f;

    float nowtime = 0;

    void OnSpawn()
    {
        nowtime = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        nowtime += Time.deltaTime;
        if (nowtime > deltime)
        {
            PoolManager.Despawn(gameObject);
        }
    }
}
