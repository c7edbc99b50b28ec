/// <summary>
/// What an action panel shows. The two training types lead to the training room when tapped.
/// </summary>
public enum ActionType
{
    Mission,
    MissionFinished,
    Training,
    TrainingWait
}
