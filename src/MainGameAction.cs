/// <summary>
/// One running action for the action panels. actionIndex is the mission's ID, so it follows the
/// renumbering in MissionsController only when UIManager.UpdateActions rebuilds the list.
/// </summary>
[System.Serializable]
public class MainGameAction
{
    public ActionType actionType;
    public int actionIndex;

    public MainGameAction(ActionType actionType, int actionIndex)
    {
        this.actionType = actionType;
        this.actionIndex = actionIndex;
    }
}
