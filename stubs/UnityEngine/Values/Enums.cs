// Stand-in for UnityEngine's RuntimePlatform, SystemLanguage and ScreenOrientation enums (Unity
// is not here): the values the game names, plus the desktop platforms this runs on.

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        LinuxPlayer,
        IPhonePlayer,
        Android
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
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight,
        AutoRotation
    }
}
