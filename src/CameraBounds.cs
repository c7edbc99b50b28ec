/*
 * Each frame after movement, clamps the orthographic camera so its whole view stays inside the box
 * collider's bounds.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraBounds : MonoBehaviour
{
    public Camera linkedCamera ;

    public BoxCollider2D boxCollider;

    void LateUpdate()
    {
        float camHalfHeight = linkedCamera.orthographicSize; 
        // Half width follows the screen aspect: size 5 at 1920x1080 gives 5 × 1920 / 1080 ≈ 8.89
        // world units.
        float camHalfWidth = camHalfHeight * Screen.width / Screen.height;

        Vector3  camPosition = linkedCamera.transform.position; 
        Bounds   bounds      = boxCollider.bounds;

        linkedCamera.transform.position = new Vector3(
            Mathf.Clamp(camPosition.x, bounds.min.x + camHalfWidth, bounds.max.x - camHalfWidth),
            Mathf.Clamp(camPosition.y, bounds.min.y + camHalfHeight, bounds.max.y - camHalfHeight),
            camPosition.z);
    }
}
