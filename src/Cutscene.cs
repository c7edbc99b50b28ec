using UnityEngine;

/// <summary>
/// A recruit's class cutscene. UIManager.ShowCutscene sets uiManager; the clip's last animation
/// event calls Finish.
/// </summary>
public class Cutscene : MonoBehaviour
{
    public UIManager uiManager;

    public void Finish()
    {
        uiManager.FinishAnim();
    }
}
