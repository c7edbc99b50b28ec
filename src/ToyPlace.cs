/*
 * Re-enables swiping in the linked DigMinigame when Finish is invoked.
 */
using UnityEngine;

public class ToyPlace : MonoBehaviour
{
    public DigMinigame minigame;
    void Finish()
    {
        minigame.CanDig(true);
    }

}
