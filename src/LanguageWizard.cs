/*
 * Holds the active language and the fonts, material packs and localized strings that go with it.
 * The language is kept in PlayerPrefs and read again on every access, so the path and lookup
 * methods all switch on the saved value, or on the device language when none is saved. Fonts and
 * material packs load lazily from Resources into static caches. SetLanguage stores the new
 * language, drops or unloads the cached font, reloads the material pack and then raises
 * LanguageChanged, so subscribers such as LanguageLocalize redraw with the new assets. Text
 * lookups pick one language column from a table row, with English as the fallback column.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// Esta clase administra los idiomas
/// </summary>
public static class LanguageWizard
{
    /// <summary>
    /// Carries no arguments, so each listener reads CurrentFont, MaterialPack and its text again
    /// itself when the event fires.
    /// </summary>
    public delegate void LanguageEvent();                                                                               // definimos eventa
    /// <summary>
    /// Raised by SetLanguage and by the CurrentMaterialIndex setter. Handlers added with += stay
    /// referenced by this static event until removed with -=, which is why LanguageLocalize removes
    /// DrawText in OnDisable.
    /// </summary>
    public static event LanguageEvent LanguageChanged;                                                                  // creamos evento
    /// <summary>
    /// Public cache behind MaterialPack. The getter only fills it while it is null, and SetLanguage
    /// overwrites it directly with the pack for the new language.
    /// </summary>
    public static FontMaterialPack _MaterialPack;                                                                       // paquete de materiales
    public static FontMaterialPack MaterialPack                                                                         // singleton de MaterialPack
    {
        get
        {
            // Resources.Load returns null when no asset exists at the path, so the field then
            // stays null and the next read tries the load again.
            if (_MaterialPack == null)
            {
                // The path follows the language current at the moment of loading, e.g. Thai gives
                // the Thai folder. Once cached, the pack is only replaced by SetLanguage, not by
                // writing currentLanguage directly.
                _MaterialPack = Resources.Load<FontMaterialPack>(GetResourcesFontPackPath());
            }
            return _MaterialPack;
        }
    }                              
    
    /// <summary>
    /// Material de la fuente de texto corriente
    /// </summary>
    static ushort _CurrentMaterialIndex = 0;
    public static ushort CurrentMaterialIndex
    {
        get { return _CurrentMaterialIndex; }
        set {
            // The event fires on every assignment, even when the new index equals the old one, so
            // each set makes all subscribers redraw.
            _CurrentMaterialIndex = value;
            // dibujar cambio
            if (LanguageChanged != null)                                                                                // si hay evento
            {
                LanguageChanged();                                                                                       // ejecutar evento
            }
        }
    }

    //-----------------------------------------------------------
    #region language fonts

    private const string NOT_LOCALIZED = "??? KEY NOT LOCALIZAED";

    public static TMP_FontAsset _MainFont;
    public static TMP_FontAsset MainFont
    {
        get
        {
            if (_MainFont == null)
            {
                // Always the same default face, whatever the language. The default branch of
                // GetResourcesFontPath names this same path, and SetLanguage checks this font's
                // name to decide whether to unload the current font.
                _MainFont = Resources.Load<TMP_FontAsset>("TmProFonts/MainFont/Jellee-Roman SDF");
            }

            return _MainFont;
        }
    }
    
    public static TMP_FontAsset _CurrentFont;
    public static TMP_FontAsset CurrentFont
    {
        get
        {
            // Null both before the first read and right after SetLanguage clears it, so the next
            // read loads the font for whatever language is then current.
            if (_CurrentFont == null)
            {
                // If currentLanguage is written without going through SetLanguage, the font cached
                // here stays the old language's font until something clears the field.
                _CurrentFont = Resources.Load< TMP_FontAsset>(GetResourcesFontPath());
            }
            return _CurrentFont;
        }
    }

    /// <summary>
    /// Maps the current language to the Resources path of its FontMaterialPack. Chinese,
    /// ChineseSimplified, ChineseTraditional and HongKongSAR share one folder. Any language not
    /// listed, e.g. Spanish or French, uses the main-font pack.
    /// </summary>
    public static string GetResourcesFontPackPath()
    {
        switch (currentLanguage)
        {
            case SystemLanguage.Japanese:
                return "TmProFonts/Japan/MaterialPack";
            case SystemLanguage.Thai:
                return "TmProFonts/Thai/MaterialPack";
            case SystemLanguage.Korean:
                return "TmProFonts/Korean/MaterialPack";
            case SystemLanguage.Chinese:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.ChineseSimplified:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.ChineseTraditional:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.HongKongSAR:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.Russian:
                return "TmProFonts/Russian/MaterialPack";
            default:
                return "TmProFonts/MainFont/MaterialPack";
        }
    }

    /// <summary>
    /// Has the same cases as GetResourcesFontPackPath, so a font and its material pack come from
    /// the same folder. Adding a language with its own font needs a matching entry in both
    /// switches.
    /// </summary>
    public static string GetResourcesFontPath()
    {
        switch (currentLanguage)
        {
            case SystemLanguage.Japanese:
                return "TmProFonts/Japan/Boku2-Bold SDF";
            case SystemLanguage.Thai:
                return "TmProFonts/Thai/TH-Kodchasal-Regular SDF";
            case SystemLanguage.Korean:
                return "TmProFonts/Korean/Typo_DodamM SDF";
            case SystemLanguage.Chinese:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.ChineseSimplified:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.ChineseTraditional:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.HongKongSAR:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.Russian:
                return "TmProFonts/Russian/Bitter-Bold SDF";
            default:
                // Every language without its own case, e.g. German, gets the main font.
                // SetLanguage recognises this font by name and keeps it loaded.
                return "TmProFonts/MainFont/Jellee-Roman SDF";
		}
	}


	#endregion

	/// <summary>
	/// Lista de idiomasdisponibles
	/// </summary>
	public static SystemLanguage[] supportedLanguages = {
          SystemLanguage.English               //0
         ,SystemLanguage.Spanish               //1
        ,SystemLanguage.Japanese               //2
        ,SystemLanguage.Korean                 //3
        ,SystemLanguage.French                 //4
        ,SystemLanguage.German                 //5
       ,SystemLanguage.Italian                 //6
        ,SystemLanguage.Russian                   //7
        ,SystemLanguage.Portuguese                //8
        ,SystemLanguage.Thai                     //9
    };

    /// <summary>
    /// Idiomas sin espacios entre palabras
    /// </summary>
    public static SystemLanguage[] nonSpaces = {
         SystemLanguage.Chinese               
        ,SystemLanguage.Japanese            
         , SystemLanguage.ChineseSimplified
        , SystemLanguage.ChineseTraditional
        , SystemLanguage.HongKongSAR
    };


    /// <summary>
    /// Obtenemos y guardamos el idioma actual
    /// </summary>
    public static SystemLanguage currentLanguage
    {
        get
        {
            if (PlayerPrefs.HasKey("SAVED_LANGUAGE"))
            {
                // The saved int is cast straight back to the enum. The setter writes it with the
                // reverse cast, so any value ever stored maps back to the same language.
                return (SystemLanguage)PlayerPrefs.GetInt("SAVED_LANGUAGE");
            }

            // With nothing saved, the device language is used as is, even one with no column of
            // its own; the lookup methods then fall back to English.
            return Application.systemLanguage;
            
        }
        // Only persists the value. It neither reloads fonts nor raises LanguageChanged;
        // SetLanguage calls this setter and then does both.
        set { PlayerPrefs.SetInt("SAVED_LANGUAGE", (int)value); }
    }

    /// <summary>
    /// traer un texto por key
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetGameText(Google2u.Game.rowIds id)                                                             // News_button_ok
    {
        

        // Each case returns one language column of the Game row. Chinese and ChineseSimplified
        // read the same simplified column, while ChineseTraditional and HongKongSAR each have
        // their own.
        switch (currentLanguage)                                                                                                // idioma actual
        {
            //INGLES
            case SystemLanguage.English: 
                return Google2u.Game.Instance.GetRow(id)._EN;

            //SPANISH
            case SystemLanguage.Spanish:
                return Google2u.Game.Instance.GetRow(id)._SP;

            //FRENCH
            case SystemLanguage.French:
                return Google2u.Game.Instance.GetRow(id)._FR;

            //PORTUGES
            case SystemLanguage.Portuguese:
                // Every Portuguese setting reads the Brazilian column; there is no separate
                // European one.
                return Google2u.Game.Instance.GetRow(id)._pt_BR;

            //RUSO
            case SystemLanguage.Russian:
                return Google2u.Game.Instance.GetRow(id)._RU;

            //ALEMAN
            case SystemLanguage.German:
                return Google2u.Game.Instance.GetRow(id)._GER;

            //CHINA
            case SystemLanguage.Chinese:
                return Google2u.Game.Instance.GetRow(id)._CN_Simplified;

            //CHINA
            case SystemLanguage.ChineseSimplified:
                return Google2u.Game.Instance.GetRow(id)._CN_Simplified;

            //CHINA
            case SystemLanguage.ChineseTraditional:
                return Google2u.Game.Instance.GetRow(id)._CN_Taiwan;

            //JAPONES
            case SystemLanguage.Japanese:
                return Google2u.Game.Instance.GetRow(id)._JPN;

            //ITALIAN
            case SystemLanguage.Italian:
                return Google2u.Game.Instance.GetRow(id)._ITA;

            //KOREAN
            case SystemLanguage.Korean:
                return Google2u.Game.Instance.GetRow(id)._KOR;

            //THAI
            case SystemLanguage.Thai:
                return Google2u.Game.Instance.GetRow(id)._THAI;

            //MALAYO
            case SystemLanguage.Malay:
                // Malay has a column here but is not in supportedLanguages, so this branch is
                // taken only when Malay is saved or is the device language.
                return Google2u.Game.Instance.GetRow(id)._MY;

            //CHINA
            case SystemLanguage.HongKongSAR:
                return Google2u.Game.Instance.GetRow(id)._CN_HongKong;

            default:
                // Any language without a case, e.g. Arabic, is shown in English.
                return Google2u.Game.Instance.GetRow(id)._EN;
        }
    }

    
    /// <summary>
	/// GET TEXT FOR LINK ACCOUNT
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public static string GetEnglishGameText(Google2u.Game.rowIds id)                                                             // News_button_ok
    {
        // Ignores the saved language and always returns the English column of the row.
        return Google2u.Game.Instance.GetRow(id)._EN;
    }

    /// <summary>
    /// Looks up the same Game table as the overload above, but by string key. A key with no row
    /// yields NOT_LOCALIZED instead of text; this is the overload LanguageLocalize and
    /// RateMeManager call.
    /// </summary>
    public static string GetGameText(string id)                                                             //level_75_lose
    {


        switch (currentLanguage)                                                                                                // idioma actual
        {
            //INGLES
            case SystemLanguage.English:
                // GetRow is called twice per lookup, once for the null test and once to read the
                // column.
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._EN : NOT_LOCALIZED;

            //SPANISH
            case SystemLanguage.Spanish:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._SP : NOT_LOCALIZED;

            //FRENCH
            case SystemLanguage.French:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._FR : NOT_LOCALIZED;

            //PORTUGES
            case SystemLanguage.Portuguese:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._pt_BR : NOT_LOCALIZED;

            //RUSO
            case SystemLanguage.Russian:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._RU : NOT_LOCALIZED;
            

            //CHINA - ChinaSimple
            case SystemLanguage.Chinese:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._CN_Simplified : NOT_LOCALIZED;

            //CHINA - ChinaSimple
            case SystemLanguage.ChineseSimplified:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._CN_Simplified : NOT_LOCALIZED;

            //CHINA - TAIWAN
            case SystemLanguage.ChineseTraditional:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._CN_Taiwan : NOT_LOCALIZED;

            //JAPONES
            case SystemLanguage.Japanese:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._JPN : NOT_LOCALIZED;

            //ITALIANO
            case SystemLanguage.Italian:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._ITA : NOT_LOCALIZED;

            //KOREANO
            case SystemLanguage.Korean:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._KOR : NOT_LOCALIZED;

            //ALEMAN
            case SystemLanguage.German:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._GER : NOT_LOCALIZED;

            //THAI
            case SystemLanguage.Thai:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._THAI : NOT_LOCALIZED;

            //MALAYO
            case SystemLanguage.Malay:
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._MY : NOT_LOCALIZED;

			//CHINA
			case SystemLanguage.HongKongSAR:
				return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._CN_HongKong : NOT_LOCALIZED;



			default:
                // Unlisted languages read English, and a missing row still gives NOT_LOCALIZED.
                return Google2u.Game.Instance.GetRow(id) != null ? Google2u.Game.Instance.GetRow(id)._EN : NOT_LOCALIZED;
        }
    }

    /// <summary>
    /// Obtener correspondiente en catalogo collectibles
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetColText(string id)                                                                          // weekly_challenge_samurai_pug_01_hint
    {


        // Uses the same language-to-column mapping as GetGameText, over the Collectibles table; a
        // key with no row returns NOT_LOCALIZED.
        switch (currentLanguage)                                                                                                // idioma actual
        {
            //INGLES
            case SystemLanguage.English:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._EN : NOT_LOCALIZED;

            //SPANISH
            case SystemLanguage.Spanish:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._SP : NOT_LOCALIZED;

            //FRENCH
            case SystemLanguage.French:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._FR : NOT_LOCALIZED;

            //PORTUGES
            case SystemLanguage.Portuguese:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._pt_BR : NOT_LOCALIZED;

            //RUSO
            case SystemLanguage.Russian:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._RU : NOT_LOCALIZED;
            
            //CHINA - ChinaSimple
            case SystemLanguage.Chinese:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._CN_Simplified : NOT_LOCALIZED;

            //CHINA
            case SystemLanguage.ChineseSimplified:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._CN_Simplified : NOT_LOCALIZED;

            //CHINA
            case SystemLanguage.ChineseTraditional:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._CN_Taiwan : NOT_LOCALIZED;

            //JAPONES
            case SystemLanguage.Japanese:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._JPN : NOT_LOCALIZED;

            //ITALIAN
            case SystemLanguage.Italian:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._ITA : NOT_LOCALIZED;

            //KOREAN
            case SystemLanguage.Korean:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._KOR : NOT_LOCALIZED;

            //ALEMAN
            case SystemLanguage.German:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._GER : NOT_LOCALIZED;

            //THAI
            case SystemLanguage.Thai:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._THAI : NOT_LOCALIZED;

            //MALAYO
            case SystemLanguage.Malay:
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._MY : NOT_LOCALIZED;

			//CHINA
			case SystemLanguage.HongKongSAR:
				return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._CN_HongKong : NOT_LOCALIZED;



			default:
                // Languages without a case fall back to the English column of the collectible row.
                return Google2u.Collectibles.Instance.GetRow(id) != null ? Google2u.Collectibles.Instance.GetRow(id)._EN : NOT_LOCALIZED;
        }
    }

    /// <summary>
	/// Obtener correspondiente en catalogo dogs
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public static string GetDogText(string id)                                                                          // weekly_challenge_samurai_pug_01_hint
    {


        // Uses the same mapping again over the Dogs table, with the same NOT_LOCALIZED result for
        // keys that have no row.
        switch (currentLanguage)                                                                                                // idioma actual
        {
            //INGLES
            case SystemLanguage.English:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._EN : NOT_LOCALIZED;

            //SPANISH
            case SystemLanguage.Spanish:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._SP : NOT_LOCALIZED;

            //FRENCH
            case SystemLanguage.French:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._FR : NOT_LOCALIZED;

            //PORTUGES
            case SystemLanguage.Portuguese:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._pt_BR : NOT_LOCALIZED;

            //RUSO
            case SystemLanguage.Russian:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._RU : NOT_LOCALIZED;

            //CHINA - Simple
            case SystemLanguage.Chinese:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._CN_Simplified : NOT_LOCALIZED;
                
            //CHINA
            case SystemLanguage.ChineseSimplified:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._CN_Simplified : NOT_LOCALIZED;

            //CHINA
            case SystemLanguage.ChineseTraditional:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._CN_Taiwan : NOT_LOCALIZED;

            //JAPONES
            case SystemLanguage.Japanese:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._JPN : NOT_LOCALIZED;

            //ITALIAN
            case SystemLanguage.Italian:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._ITA : NOT_LOCALIZED;

            //KOREAN
            case SystemLanguage.Korean:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._KOR : NOT_LOCALIZED;

            //ALEMAN
            case SystemLanguage.German:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._GER : NOT_LOCALIZED;

            //THAI
            case SystemLanguage.Thai:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._THAI : NOT_LOCALIZED;

            //MALAYO
            case SystemLanguage.Malay:
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._MY : NOT_LOCALIZED;

			//CHINA
			case SystemLanguage.HongKongSAR:
				return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._CN_HongKong : NOT_LOCALIZED;



			default:
                // Languages without a case fall back to the English column of the dog row.
                return Google2u.Dogs.Instance.GetRow(id) != null ? Google2u.Dogs.Instance.GetRow(id)._EN : NOT_LOCALIZED;
        }
    }
    

    public static string GetShareHash()
    {
        // Appends a platform hashtag: Android gets the Android tag, and every other platform, the
        // editor included, gets the iOS tag.
        return " #Chichens @RensaVia www.rensavia.example/game/chichens/install " + (Application.platform==RuntimePlatform.Android?"#Android":"#iOS");
    }


    /// <summary>
    /// Cambiar idioma.
    /// </summary>
    /// <param name="LanguageID"></param>
    public static void SetLanguage(SystemLanguage LanguageID)
    {
        // Stored first, so that CurrentFont and GetResourcesFontPackPath below already resolve
        // paths for the new language.
        currentLanguage = LanguageID;
        if (_CurrentFont == null)
        {
            // Reading CurrentFont here loads a font into _CurrentFont, so the name test below has
            // an object to check; the log line is what triggers that load.
            Debug.Log(CurrentFont.name);
        }
        // The main font is the asset MainFont loads from the same path, so it only loses this
        // reference and is not unloaded. Any other face belongs to one language and is unloaded.
        if (_CurrentFont.name == "Jellee-Roman SDF")
        {
            _CurrentFont = null;
        }
        else
        {
            // Unloads the language-specific font. Clearing the field right after makes the next
            // CurrentFont read load the font for the newly stored language.
            Resources.UnloadAsset(_CurrentFont);
            _CurrentFont = null;
            // The old pack is unloaded only in this branch. After a main-font language, the old
            // pack stays loaded and only loses this reference when the reload below replaces it.
            if (_MaterialPack != null)
            {
                Resources.UnloadAsset(_MaterialPack);
            }
        }
        
        // Reloaded eagerly rather than through the lazy getter, so the new pack is in place before
        // listeners call MaterialPack.GetMaterial.
        _MaterialPack = Resources.Load<FontMaterialPack>(GetResourcesFontPackPath());
        if (LanguageChanged != null)                                                                                // si hay evento
        {
            // Raised last, so handlers such as LanguageLocalize.DrawText read the new font and
            // pack. For example, after switching to Japanese each label loads the Japan font and
            // picks its material by its own MaterialId.
            LanguageChanged();                                                                                       // ejecutar evento
        }
    }

    /// <summary>
    /// Numeric ids here differ from positions in supportedLanguages: Japanese is at index 2 there
    /// but gets id 8 here, and LanguageLocalize tests for 8 when swapping its prefix and suffix.
    /// </summary>
    public static int GetLanguageID(SystemLanguage language)
    {
        switch (language)
        {
            case SystemLanguage.English:             // 0
                return 0;

            case SystemLanguage.Spanish:             // 1
                return 1;

            case SystemLanguage.Japanese:            // 8
                return 8;

            case SystemLanguage.German:              // 9
                return 9;

            case SystemLanguage.French:              // 2
                return 2;

            case SystemLanguage.Russian:             // 4
                return 4;
            
            case SystemLanguage.Italian:              // 10
                return 10;

            case SystemLanguage.Portuguese:           // 3
                return 3;

            case SystemLanguage.Korean:               // 11
                return 11;
                
            case SystemLanguage.Thai:                  // 12
                return 12;

            case SystemLanguage.Malay:                  // 13
                return 13;

			case SystemLanguage.ChineseTraditional:  // chinaT
				return 6;

			case SystemLanguage.ChineseSimplified:   // chinaS
				return 5;

			// Chinese and ChineseSimplified share id 5; ChineseTraditional is 6 and HongKongSAR is
			// 7.
			case SystemLanguage.Chinese:  // chinaS
				return 5;

			case SystemLanguage.HongKongSAR:         // 7
				return 7;
        }

        // Any unlisted language, e.g. Arabic, gets 0, the same id as English.
        return 0;

    }

    /// <summary>
    /// Retorna el ID mundial del diario de idiomas para el idioma actual
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentLanguageID()
    {
        // Uses the saved language, or the device language when none is saved.
        return GetLanguageID(currentLanguage);

    }

    /// <summary>
    /// Determina si el idioma actual del sistema se encuentra soportado por el
    /// juego
    /// </summary>
    /// <returns></returns>
    public static bool IsSystemLanguageSupported()
    {
        // Tests the device language, not the saved one. Malay and every Chinese variant return
        // false here, even though the text lookups have columns for them.
        for  (int i =0; i< supportedLanguages.Length; i++)
        {
            if (Application.systemLanguage == supportedLanguages[i])
            {
                return true;
            }
        }

        // Reached only when the device language matches none of the supportedLanguages entries.
        return false;
    }


}
