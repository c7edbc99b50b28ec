/*
 * Gives a clickable object a DigMinigame reference; its mouse-release handler takes no action.
 */
using UnityEngine;

public class DirtTap : MonoBehaviour
{
    public DigMinigame dig;

    private void OnMouseUpAsButton()
    {
    }
}
