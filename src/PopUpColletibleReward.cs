using UnityEngine;

/// <summary>
/// The collectible panel of the reward sequence. RewardAnim hides it on enable and on close.
/// </summary>
public class PopUpColletibleReward : MonoBehaviour
{
    public void SetpanelOff()
    {
        gameObject.SetActive(false);
    }
}
