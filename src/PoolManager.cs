using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps despawned objects, inactive, for their prefab, so Spawn can bring them back.
/// </summary>
public static class PoolManager
{
    static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();
    static Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        GameObject obj = null;
        Stack<GameObject> pool;
        if (pools.TryGetValue(prefab, out pool))
        {
            // Objects kept from a scene that has since unloaded are gone and are skipped.
            while (!obj && pool.Count > 0) obj = pool.Pop();
        }
        if (!obj)
        {
            obj = Object.Instantiate(prefab);
            prefabOf[obj] = prefab;
        }

        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.SetActive(true);
        // Restarts the object's life count (AutoDespawn, AutoDelete).
        obj.SendMessage("OnSpawn");
        return obj;
    }

    public static void Despawn(GameObject obj)
    {
        obj.SetActive(false);
        GameObject prefab = prefabOf[obj];
        if (!pools.ContainsKey(prefab)) pools[prefab] = new Stack<GameObject>();
        pools[prefab].Push(obj);
    }
}
