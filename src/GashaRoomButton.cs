/*
 * Makes a world-space object open the gashapon. Its animator runs only while the gashapon reports
 * a ready status, and taps are ignored while the UI is busy, a UI element is under the pointer, or
 * the tutorial is showing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class GashaRoomButton : MonoBehaviour
{
    Animator myAnim;
    public Gashapon gasha;
    public GameObject gashaTut;

    void Start()
    {
        myAnim = GetComponent<Animator>();
        UpdateGasha();
    }

    public void UpdateGasha()
    {
        // CheckTimer runs first so that gashaponStatus is current when it is read.
        gasha.CheckTimer();
        if (gasha.gashaponStatus)
        {
            myAnim.enabled = true;
        }
        else
        {
            myAnim.enabled = false;
            // Stopping the animator can leave a scaled pose, so the scale is reset to one.
            transform.localScale = Vector3.one;
        }
    }


    public void OnMouseUpAsButton()
    {
        if (UIManager.Instance.isBusy == false && !IsPointerOverUIObject() && !UIManager.Instance.myTutorial.gameObject.activeSelf)
        {
            UIManager.Instance.ToggleGashapon(true);

            //Disable Indicator
            gashaTut.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Any EventSystem raycast hit under the mouse counts as being over UI.
    /// </summary>
    bool IsPointerOverUIObject()
    {

        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }
}
