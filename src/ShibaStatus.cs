/// <summary>
/// Dog states; Room hides OnMission dogs, and TryDogSelect needs Bored.
/// </summary>
public class ShibaStatus
{
    public enum Status
    {
        Bored,
        Training,
        Training_Wait,
        OnMission
    }
}
