/*
 * Jumps to the tasksList scene once the saved Tutorial count is positive.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialHandler : MonoBehaviour {

		void Awake () {
				if (PlayerPrefs.GetInt("Tutorial") > 0) {
						SceneManager.LoadScene ("tasksList");
				}
		}
}
