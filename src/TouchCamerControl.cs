using UnityEngine;

/**
 * a vertical drag moves the camera along the tower, within the level bounds
 */
public class TouchCamerControl : MonoBehaviour {

    //world units a screen pixel of drag
    public float dragSpeed = .01f;
    float bottomBound;
    float topBound;
    Vector3 lastTouch;

    void Update () {
        if (Input.GetMouseButtonDown (0)) {
            lastTouch = Input.mousePosition;
        }
        if (Input.GetMouseButton (0)) {
            Vector3 pos = Camera.main.transform.position;
            pos.y = Mathf.Clamp (pos.y - (Input.mousePosition.y - lastTouch.y) * dragSpeed, bottomBound, topBound);
            Camera.main.transform.position = pos;
            lastTouch = Input.mousePosition;
        }
    }

    //from the base block to the top block
    public void CalculateLevelBounds () {
        towerBuilder builder = GetComponent<towerBuilder> ();
        bottomBound = builder.bottomBlock.transform.position.y;
        topBound = builder.topBlock.transform.position.y;
    }

    //raises the top while a block drops
    public void SetLevelBoundsBlockDropAni (float top) {
        topBound = top;
    }
}
