/*
 * Plays the AudioSource on its own object for the unlock sound.
 */
using UnityEngine;

public class AudioHandler : MonoBehaviour {

    public void PlayUnlockSound () {
        GetComponent<AudioSource> ().Play ();
    }
}
