/*
 * Deactivates its own object when its private FinishAnim method is invoked.
 */
using UnityEngine;

public class TImeMessageMini : MonoBehaviour
{

    void FinishAnim()
    {
        gameObject.SetActive(false);
    }
}
