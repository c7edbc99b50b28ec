/// <summary>
/// None marks an empty slot; ShibaCreationTool recruits every value after it.
/// </summary>
public class ShibaClasses
{
    public enum Classes
    {
        None,
        KungFu,
        Samurai,
        Mecha,
        Dona,
        Abeja,
        Estrella,
        Aerobics,
        Ranger,
        Marino,
        MagicalGirl,
        Luchador,
        Mariachi,
        DOGUINHO
    }
}
