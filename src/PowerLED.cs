/*
 * Swaps an image between its on and off sprites to show a power state.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerLED : MonoBehaviour
{

    public Sprite onLED;
    public Sprite offLED;
    public Image myImage;

    public void TurnLED(bool _on)
    {
        if (_on) { myImage.sprite = onLED; }
        else {  myImage.sprite = offLED;}
    }
}
