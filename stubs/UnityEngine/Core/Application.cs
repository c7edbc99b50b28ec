// Stand-in for UnityEngine's Application (Unity is not here): the save folder, the platform and
// language, and links and quitting, which are printed and reported to the host.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The save folder: the GAME_SAVE_DIR environment variable, else ./save; made if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
                path = Path.GetFullPath(string.IsNullOrEmpty(path) ? Path.Combine(Environment.CurrentDirectory, "save") : path);
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform => EngineHost.Platform;

        public static bool isEditor => false;

        /// <summary>The language of the user's culture, English when it is none the game knows.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (culture.Name == "zh-TW" || culture.Name == "zh-Hant")
                {
                    return SystemLanguage.ChineseTraditional;
                }
                if (culture.Name == "zh-HK")
                {
                    return SystemLanguage.HongKongSAR;
                }
                if (culture.TwoLetterISOLanguageName == "zh")
                {
                    return SystemLanguage.ChineseSimplified;
                }
                CultureInfo neutral = culture.IsNeutralCulture ? culture : culture.Parent;
                return Enum.TryParse(neutral.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.English;
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("[Application] OpenURL " + url);

        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
            EngineHost.QuitRequested = true;
        }
    }
}
