/*
 * Shows the PlayerPrefs Score in the Text on its object, at Start and on each UpdateScore call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreDisplay : MonoBehaviour {

    void Start () {
        UpdateScore ();
    }

    public void UpdateScore () {
        GetComponent<Text> ().text = PlayerPrefs.GetInt ("Score").ToString ();
    }
}
