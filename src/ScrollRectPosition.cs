/*
 * Keeps a slider and a scroll view in step. Shortly after each enable, both are reset to
 * restartValue, and ChangeScrollPos copies the scroll position back onto the slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollRectPosition : MonoBehaviour
{

    public float restartValue = 1;
    public Slider slider;
    public ScrollRect scrollRect;

    void OnEnable()
    {
        StartCoroutine(RestartScroll());
    }

    IEnumerator RestartScroll()
    {
        yield return new WaitForSeconds(0.1f);
        slider.value = restartValue;
        scrollRect.verticalNormalizedPosition = slider.value;
    }

    public void ChangeScrollPos()
    {
        slider.value = scrollRect.verticalNormalizedPosition;
    }
}
