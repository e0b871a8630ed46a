/*
 * Swaps the Image on its own object to checkedSprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class checkbuttonAnimation : MonoBehaviour {

    public Sprite checkedSprite;

    public void switchCheckSprite () {
        GetComponent<Image> ().sprite = checkedSprite;
    }
}
