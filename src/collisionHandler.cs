using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collisionHandler : MonoBehaviour {

    towerBuilder towerBuild;

    /// <summary>
    /// Needs a scene object named Handler with a towerBuilder, or the coroutines below throw on the
    /// null reference.
    /// </summary>
    void Start () {
        //initializing all created game objects
        towerBuild = GameObject.Find ("Handler").GetComponent<towerBuilder> ();
    }

    //sent by the engine when the dropped block lands
    void OnCollisionEnter2D (Collision2D coll) {
        //started on the builder, so they outlive this handler
        towerBuild.StartCoroutine (cameraSetter ());
        if (GetComponent<baseBlockClass> ().hasCharacter) {
            towerBuild.StartCoroutine (delayDialog ());
        }
        StartCoroutine (deleteCollider ());
    }

    //sets camera on destory to smooth out next wave of blocks
    IEnumerator cameraSetter () {
        // Waits 0.12 seconds first, so the camera is set on a later frame rather than in the same
        // step as the destroy.
        yield return new WaitForSeconds (.12f);
        towerBuild.setCamera ();
    }

    //dialog appears after host has landed
    IEnumerator delayDialog () {
        yield return new WaitForSeconds (.2f);
        towerBuild.activateCharacterDialog ();
    }

    IEnumerator deleteCollider () {
        yield return new WaitForSeconds (.12f);
        //the block stays where it landed and the next one lands on it
        Destroy (GetComponent<Rigidbody2D> ());
        Destroy (GetComponent<BoxCollider2D> ());
        Destroy (this);
    }
}
