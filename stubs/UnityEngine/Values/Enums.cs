// Stand-in for UnityEngine's RuntimePlatform, SystemLanguage and ScreenOrientation enums (Unity
// is not here): the values the game names, and Catalan, a language the game lacks.

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer
    }

    public enum SystemLanguage
    {
        Catalan,
        Chinese,
        English,
        French,
        German,
        Italian,
        Japanese,
        Korean,
        Portuguese,
        Russian,
        Spanish,
        Thai,
        Malay,
        ChineseSimplified,
        ChineseTraditional,
        HongKongSAR
    }

    public enum ScreenOrientation
    {
        Portrait
    }
}
