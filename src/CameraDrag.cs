/*
 * Pans the camera when the player drags with mouse or touch, and plays a paw effect where the
 * press lands. Both are ignored while the UI manager reports busy or the pointer is over a UI
 * element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraDrag : MonoBehaviour
{


	public UIManager uiManager;
	public Camera myCamera;
	public GameObject particlePaw;

	private Vector3 dragOrigin;
	public float dragSpeed = 2;


	private void OnMouseDown()
	{
		if (!uiManager.isBusy && !EventSystem.current.IsPointerOverGameObject())
		{
			dragOrigin = Input.mousePosition;                                    //get original screen position of finger
			Vector3 particlePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			particlePaw.transform.position = new Vector3(particlePos.x, particlePos.y, particlePaw.transform.position.z);
			// Turning the effect off and then on restarts it at the new spot.
			particlePaw.SetActive(false);
			particlePaw.SetActive(true);

		}
	}
	private void OnMouseDrag()
	{
		if (!uiManager.isBusy && !EventSystem.current.IsPointerOverGameObject())
		{
			// A move of more than 10 pixels since the last drag frame asks the UI to zoom out.
			if ((Input.mousePosition - dragOrigin).magnitude > 10)
			{
				uiManager.DoZoomOut();
			}
			// The pixel delta becomes a fraction of the screen and is negated, so the view moves
			// against the finger. dragOrigin is reset afterwards, so each frame moves only by its
			// own delta.
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
			Vector3 move = new Vector3(-pos.x * dragSpeed * Time.deltaTime, -pos.y * dragSpeed * Time.deltaTime, 0);

			myCamera.transform.Translate(move, Space.World);                                 // move camera
			dragOrigin = Input.mousePosition;
		}
	}

}
