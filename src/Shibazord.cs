/*
 * Forwards FinishMission to the ActionsPanels given through SetActionPanel, which must be called
 * first. Apagar deactivates the object.
 */
using UnityEngine;

public class Shibazord : MonoBehaviour
{

    ActionsPanels myActionPanel;

    public void FinishMission()
    {
        myActionPanel.FinishMission();
    }

    public void SetActionPanel(ActionsPanels _myActionPanel)
    {
        myActionPanel = _myActionPanel;
    }

    public void Apagar()
    {
        gameObject.SetActive(false);
    }
}
