/*
 * Deactivates its own game object when Finish is called.
 */
using UnityEngine;

public class TextTutorial : MonoBehaviour
{
    public void Finish()
    {
        gameObject.SetActive(false);
    }
}
