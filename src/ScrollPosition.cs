/*
 * Sets a scroll view's vertical normalized position from a slider's value when called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollPosition : MonoBehaviour
{

    public Slider slider;
    public ScrollRect scrollRect;

    public void ChangeScrollPos()
    {
        scrollRect.verticalNormalizedPosition = slider.value;
    }
}
