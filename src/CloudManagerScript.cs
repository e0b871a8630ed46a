/*
 * Makes three sprite clouds as children around its own position and drifts each one right by speed
 * times deltaTime every Update, moving it back a full width once it passes the right edge.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * three clouds drifting sideways behind the tower
 */
public class CloudManagerScript : MonoBehaviour {

    public float speed = .5f;
    //the clouds wrap around within this width
    public float width = 12;
    List<GameObject> clouds = new List<GameObject> ();

    public void startClouds (Sprite cloud0, Sprite cloud1, Sprite cloud2) {
        gameObject.SetActive (true);
        Sprite[] sprites = { cloud0, cloud1, cloud2 };
        for (int i = 0; i < sprites.Length; i++) {
            GameObject cloud = new GameObject ("cloud" + i);
            cloud.AddComponent<SpriteRenderer> ().sprite = sprites[i];
            cloud.transform.SetParent (transform);
            // With width 12 the clouds start at x offsets -6, -2 and 2, from i*width/3 - width/2,
            // and 2 units higher each.
            cloud.transform.position = transform.position + new Vector3 (i * width / 3 - width / 2, i * 2, 0);
            clouds.Add (cloud);
        }
    }

    public void clearClouds () {
        foreach (GameObject cloud in clouds) {
            Destroy (cloud);
        }
        clouds.Clear ();
    }

    void Update () {
        foreach (GameObject cloud in clouds) {
            Vector3 pos = cloud.transform.position;
            pos.x = pos.x + speed * Time.deltaTime;
            // Past centre plus width/2 a cloud jumps back by width to the left edge, so the three
            // keep their spacing.
            if (pos.x > transform.position.x + width / 2) {
                pos.x = pos.x - width;
            }
            cloud.transform.position = pos;
        }
    }
}
