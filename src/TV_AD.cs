/*
 * Starts a rewarded ad through the assigned manager when this object's collider is clicked, unless
 * the pointer is over UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class TV_AD : MonoBehaviour
{
    [SerializeField] TV_AdManager myManager;
    public void OnMouseUpAsButton()
    {
        if (IsPointerOverUIObject() == false)
        {
            myManager.PlayAd();
        }
    }

    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // Any UI raycast hit at the mouse position means the click landed on UI covering the
        // object.
        return results.Count > 0;
    }
}
