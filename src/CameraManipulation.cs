using UnityEngine;

public class CameraManipulation : MonoBehaviour
{
    [SerializeField]
    private UIManager uiManager;

    /// <summary>
    /// deltaPosition is the movement since the last frame, so this compares the finger gap with the
    /// previous frame. The map opens only on a pinch-in of 20 px or more in one frame. For example,
    /// a gap shrinking from 300 to 278 gives 22 and opens the map.
    /// </summary>
    private void Update() {
        //if user is not busy with a scene and not open Shops, Modals and other things, let them scale
        if (!uiManager.isBusy) {
            if (Input.touchCount == 2) {
                Touch firstTouch = Input.GetTouch(0);
                Touch secondTouch = Input.GetTouch(1);

                //first reference point where the player touch at first two fingers
                Vector2 tZeroFirst = firstTouch.position - firstTouch.deltaPosition;
                Vector2 tZeroSecond = secondTouch.position - secondTouch.deltaPosition;
                float tZeroDistance = (tZeroFirst - tZeroSecond).magnitude;
                float currentDistance = (firstTouch.position - secondTouch.position).magnitude;

                float distance = tZeroDistance - currentDistance;

                if (distance >= 20) {
                    uiManager.OpenMapCanvas();
                }
            }
        }
    }
}
