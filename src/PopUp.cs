using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the game's pop-ups. Hiding one hands control back to the room (isBusy off).
/// </summary>
public class PopUp : MonoBehaviour
{
    public UIManager uiManager;

    void OnEnable()
    {
        ExtraOnEnable();
    }

    protected virtual void ExtraOnEnable()
    {
    }

    public void HidePop()
    {
        uiManager.isBusy = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shakes the panel sideways for 0.3 s, then puts it back.
    /// </summary>
    public void ShakePanel()
    {
        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        Vector3 start = transform.localPosition;
        for (int i = 0; i < 6; i++)
        {
            transform.localPosition = start + Vector3.right * (i % 2 == 0 ? 10f : -10f);
            yield return new WaitForSeconds(0.05f);
        }
        transform.localPosition = start;
    }
}
