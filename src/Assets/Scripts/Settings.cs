/*
 * Holds the chosen tooltip language, game mode, per-language fonts and volume levels, plus static
 * helpers that list the options and turn stored integers back into enum values.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
    public enum GameMode
    {
        NORMAL,
        COLORBLIND
    }
    /// <summary>
    /// The member order gives the integer used to index fonts and localized string arrays and to
    /// store the language in the config.
    /// </summary>
    public enum TooltipLanguage
    {
        EN,
        PL,
        IT,
        RU,
        NL,
        ES,
        DE
    };

	public TooltipLanguage tooltipLang;
	public Font[] fonts;
	public GameMode gameMode; 
	public float soundEffectsVolume = 100, musicVolume = 100;

	public Font getLangFont()
	{
		// fonts needs one entry per language, in enum order.
		return fonts[(int)tooltipLang];
	}

    public static TooltipLanguage[] GetPossibleLanguages()
    {
        return new[]
        {   TooltipLanguage.EN,
            TooltipLanguage.PL,
            TooltipLanguage.IT,
            TooltipLanguage.RU,
            TooltipLanguage.NL,
            TooltipLanguage.ES,
            TooltipLanguage.DE
        };
    }

    public static GameMode[] GetPossibleGameModes()
    {
        return new []
        {
            GameMode.NORMAL,
            GameMode.COLORBLIND
        };
    }

    /// <summary>
    /// Unknown values fall back to EN, so 9 gives EN; IntToGameMode likewise falls back to NORMAL.
    /// </summary>
    public static TooltipLanguage IntToLang(int lang)
    {
        switch (lang)
        {
            case 0: return TooltipLanguage.EN;
            case 1: return TooltipLanguage.PL;
            case 2: return TooltipLanguage.IT;
            case 3: return TooltipLanguage.RU;
            case 4: return TooltipLanguage.NL;
            case 5: return TooltipLanguage.ES;
            case 6: return TooltipLanguage.DE;
            default:
                return TooltipLanguage.EN;
        }
    }
    public static GameMode IntToGameMode(int mode)
    {
        switch (mode)
        {
            case 0: return GameMode.NORMAL;
            case 1: return GameMode.COLORBLIND;
            default:
                return GameMode.NORMAL;
        }
    }
}
