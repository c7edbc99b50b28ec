/*
 * Opens the store when its world object is tapped, unless the UI is busy, a UI element lies under
 * the pointer, or the tutorial is showing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PrimeButton : MonoBehaviour
{

    public void OnMouseUpAsButton()
    {
        if (UIManager.Instance.isBusy == false && !IsPointerOverUIObject() && !UIManager.Instance.myTutorial.gameObject.activeSelf)
        {
            UIManager.Instance.ToggleStore(true);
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
