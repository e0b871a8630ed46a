using UnityEngine;

/**
 * sends OnSwipeLeft or OnSwipeRight to its object on a horizontal drag
 */
public class SwipeHandler : MonoBehaviour {

    //screen pixels a drag must cross
    public float minSwipeDistance = 100;
    Vector3 touchStart;

    void Update () {
        if (Input.GetMouseButtonDown (0)) {
            touchStart = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp (0)) {
            float distance = Input.mousePosition.x - touchStart.x;
            if (distance < -minSwipeDistance) {
                gameObject.SendMessage ("OnSwipeLeft");
            } else if (distance > minSwipeDistance) {
                gameObject.SendMessage ("OnSwipeRight");
            }
        }
    }
}
