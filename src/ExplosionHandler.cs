using UnityEngine;

public class ExplosionHandler : MonoBehaviour {

    public float force = 8;

    //throws the object off in a random upward direction
    public void setActiveExp () {
        GetComponent<Rigidbody2D> ().AddForce (new Vector2 (Random.Range (-1f, 1f), 1) * force, ForceMode2D.Impulse);
    }
}
