// Stand-in for the SimplePool script: keeps despawned copies of a prefab to hand out again.
using System.Collections.Generic;
using UnityEngine;

public static class SimplePool {
    static Dictionary<GameObject, List<GameObject>> despawned = new Dictionary<GameObject, List<GameObject>> ();
    static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject> ();

    //a despawned copy as it was, else a new one; placed and activated
    public static GameObject Spawn (GameObject prefab, Vector3 pos, Quaternion rot) {
        if (!despawned.ContainsKey (prefab)) {
            despawned[prefab] = new List<GameObject> ();
        }
        List<GameObject> free = despawned[prefab];
        free.RemoveAll (o => o == null);
        GameObject obj;
        if (free.Count > 0) {
            obj = free[free.Count - 1];
            free.RemoveAt (free.Count - 1);
        } else {
            obj = Object.Instantiate (prefab);
            prefabOf[obj] = prefab;
        }
        obj.transform.position = pos;
        obj.SetActive (true);
        return obj;
    }

    public static void Despawn (GameObject obj) {
        obj.SetActive (false);
        despawned[prefabOf[obj]].Add (obj);
    }
}
