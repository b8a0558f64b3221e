/*
 * Holds the process-wide current language as both a code string and a LocalLanguage value, and
 * maps device language codes to supported game languages. It also picks locale fonts, images and
 * input-validation patterns. Initialize sets the language early from a saved or device code.
 * DecideLocalLanguage later refreshes support flags for extended languages and persists the choice
 * through setLangImpl. The setter also updates OptionInfo and resets fonts. Its many GetLocal*
 * methods forward to the per-table message types, and each of those reads CurLocal itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Text.RegularExpressions;
using PELVEDEX.AssetBundles;
using UnityEngine;

public class LocalSwitch
{
	/// <summary>UI_MESSAGE ids that GetLocalUIString reads by name; the survival days use the weekday names.</summary>
	public enum LocalUIIndex
	{
		SurvivalDay_Sun = UI_MESSAGE.ArenaDailySunday,
		SurvivalDay_Mon = UI_MESSAGE.ArenaDailyMonday,
		SurvivalDay_Tue = UI_MESSAGE.ArenaDailyTuesday,
		SurvivalDay_Wed = UI_MESSAGE.ArenaDailyWednesday,
		SurvivalDay_Thr = UI_MESSAGE.ArenaDailyThursday,
		SurvivalDay_Fri = UI_MESSAGE.ArenaDailyFriday,
		SurvivalDay_Sat = UI_MESSAGE.ArenaDailySaturday,
	}

	/// <summary>Ids of event UI texts for GetLocalEventUIString.</summary>
	public static class EEventUIString
	{
		public const int EventDayRemainTime = (int)EVENT_UI_MESSAGE.EventDayRemainTime;
	}

	/// <summary>
	/// The fallback code and enum used whenever a language code cannot be parsed or is not allowed.
	/// </summary>
	public const string cnst_DefaultLang = "EN";
	public const LocalLanguage cnst_DefaultLangEnum = LocalLanguage.EN;

	/// <summary>
	/// The locale font bundle name; GetAssetNameConvert turns it into "localefont.assetbundle".
	/// </summary>
	public const string FontAssetName = "LocaleFont";
	public const string DefaultFontName = "433geombang_KTJ";
	public const string ChinaFontName = "433geombang_SC";
	public const string TaiwanFontName = "433geombang_TC";
	public const string UyghurFontName = "ALKATIP BASMA TOM BOLD";

	private static LocalLanguage _curLangEnum = LocalLanguage.EN;	// 이걸 체크해서 사용할것
	/// <summary>
	/// Kept in step with _curLangEnum by Initialize and setLangImpl. IsLocal and AsGachaUrltLang
	/// read this string, while the message lookups read the enum.
	/// </summary>
	private static string _curLang = cnst_DefaultLang;

	/// <summary>
	/// One entry per language, with its code, display name, Support flag and ISO matching rules.
	/// DecideLocalLanguage can change Support for entries past _basic_max.
	/// </summary>
	static Dictionary<LocalLanguage, l_SupportLang> supportLangs = new Dictionary<LocalLanguage, l_SupportLang>();
	/// <summary>
	/// Patterns of characters that are not allowed in input, keyed by language. Languages without
	/// an entry (TH, VI, UG) skip validation.
	/// </summary>
	static Dictionary<LocalLanguage, string> validRegex = new Dictionary<LocalLanguage, string>();

	static LocalSwitch() {
		supportLangs[LocalLanguage.EN] = new l_SupportLang { Id=1, LocalCode = cnst_DefaultLang, DisplayStr = "English", Support = true, IsoSames = cnst_DefaultLang, IsoLikes = "EN-;EN_" };
		supportLangs[LocalLanguage.KO] = new l_SupportLang { Id=2, LocalCode = "KO", DisplayStr = "한국어", Support = true, IsoSames = "KO", IsoLikes = "KO-;KO_" };
		supportLangs[LocalLanguage.JA] = new l_SupportLang { Id=3, LocalCode = "JA", DisplayStr = "日本語", Support = true, IsoSames = "JA", IsoLikes = "JA-;JA_" };
		supportLangs[LocalLanguage.TH] = new l_SupportLang { Id=4, LocalCode = "TH", DisplayStr = "ประเทศไทย", Support = true, IsoSames = "TH", IsoLikes = "TH-;TH_" };
		supportLangs[LocalLanguage.ZH_CN] = new l_SupportLang { Id=5, LocalCode = "ZH_CN", DisplayStr = "简体中文", Support = true, IsoSames = "ZH_CN;ZH-HANS", IsoLikes = "ZH-HANS;ZH_HANS" };
		supportLangs[LocalLanguage.ZH_TW] = new l_SupportLang { Id=6, LocalCode = "ZH_TW", DisplayStr = "繁体中文", Support = true, IsoSames = "ZH_TW;ZH-HANT", IsoLikes = "ZH-HANT;ZH_HANT" };
		// VI starts with Support false, so AsLocalCode will not return it unless
		// DecideLocalLanguage turns support on.
		supportLangs[LocalLanguage.VI] = new l_SupportLang { Id=7, LocalCode = "VI", DisplayStr = "tiếng Việt", Support = false, IsoSames = "VI", IsoLikes = "VI-;VI_" };
		supportLangs[LocalLanguage.UG] = new l_SupportLang { Id=8, LocalCode = "UG", DisplayStr = "Uyghur", Support = true, IsoSames = "UG", IsoLikes = "UG-;UG_" };

		// Each pattern is a negated character class, so Regex.Replace removes exactly the
		// characters outside the allowed set.
		validRegex[LocalLanguage.KO] = "[^가-힣a-zA-Z0-9]";
		validRegex[LocalLanguage.JA] = "[^一-龠ぁ-ゔァ-ヴーa-zA-Z0-9ａ-ｚＡ-Ｚ０-９々〆〤]";
		// English input is checked against the same allowed set as Korean.
		validRegex[LocalLanguage.EN] = "[^가-힣a-zA-Z0-9]";
		validRegex[LocalLanguage.ZH_CN] = "[^\\u4e00-\\u9fa5a-zA-Z0-9]";
		// Traditional Chinese shares the Simplified Chinese pattern.
		validRegex[LocalLanguage.ZH_TW] = validRegex[LocalLanguage.ZH_CN];
	}

	public static LocalLanguage CurLocal {
		get { return _curLangEnum; }
		set { _curLangEnum = value; }
	}

	/// <summary>
	/// Ordinal, case-sensitive comparison with the stored code string, e.g. "KO" but not "ko".
	/// </summary>
	public static bool IsLocal(string a_lang) {
		return _curLang.Equals(a_lang);
	}

	/// <summary>
	/// Enum.Parse needs the code to spell a LocalLanguage member exactly. Unlike setLangImpl, this
	/// method neither saves options nor resets fonts.
	/// </summary>
	public static void Initialize(string a_lang, bool a_confirmLang) {
		_curLang = a_lang;

		// 언어가 없거나 확정되지않은 경우 단말 언어를 쓴다
		if (string.IsNullOrEmpty(a_lang) || !a_confirmLang) {
			_curLang = OSHelper.NormalizedLangCode();
		}
		try {
			_curLangEnum = (LocalLanguage)Enum.Parse(typeof(LocalLanguage), _curLang);
			// An unconfirmed (device-derived) language past _basic_max falls back to English. A
			// confirmed one is kept.
			if (!a_confirmLang && _curLangEnum > LocalLanguage._basic_max) {
				_curLang = cnst_DefaultLang;
				_curLangEnum = LocalLanguage.EN;
			}
		}
		catch {
			_curLang = cnst_DefaultLang;
			_curLangEnum = LocalLanguage.EN;
		}
	}

	/// <summary>
	/// Depends on GameManager.Instance.UdwSystem and OptionInfo.Instance being ready. Support flags
	/// are refreshed first, so any later AsLocalCode call sees the current flags.
	/// </summary>
	public static void DecideLocalLanguage() {
        foreach (LocalLanguage e in Enum.GetValues(typeof(LocalLanguage))) {
			if(e <= LocalLanguage._basic_max) continue;
            if (!supportLangs.ContainsKey(e)) continue;
			supportLangs[e].Support = GameManager.Instance.UdwSystem.isSupportedEntendedLanguage(e.ToString());
        }

		var saveLang = OptionInfo.Instance.Language;
        // On first run the language is marked confirmed and taken from the device, and the save is
        // forced. Later runs re-apply the saved language with a normal save.
        if (!OptionInfo.Instance.Data.ConfirmLang) {
			OptionInfo.Instance.Data.ConfirmLang = true;
            saveLang = OSHelper.NormalizedLangCode();
			setLangImpl(saveLang, true);
        }
        else {
            setLangImpl(saveLang, false);
        }
	}

	/// <summary>
	/// Stores the parsed, possibly reset code back into OptionInfo before the font reset and the
	/// save. That way an unparsable code is persisted as EN.
	/// </summary>
	static void setLangImpl(string a_lang, bool a_forcely = false) {
		_curLang = a_lang;
		try {
			_curLangEnum = (LocalLanguage)Enum.Parse(typeof(LocalLanguage), _curLang);
		}
		catch {
			_curLang = cnst_DefaultLang;
			_curLangEnum = LocalLanguage.EN;
		}

		OptionInfo.I.Language = _curLang;
		OptionInfo.I.FontReSetting();	// 폰트 재설정

		if (a_forcely)
			OptionInfo.I.Save(true, true);
		else
			OptionInfo.I.Save(true);
	}
	
	public static void SetLocalLanguageState(string a_lang) {
		setLangImpl(a_lang);
	}
	
	/// <summary>
	/// Runs two passes over the supported languages. The first looks for an exact match against any
	/// ';'-separated IsoSames token. The second looks for a prefix match against IsoLikes tokens.
	/// For example, "ZH-HANS" equals a ZH_CN token and gives "ZH_CN", while "EN-US" only matches
	/// the "EN-" prefix and gives "EN". Comparisons are case-sensitive, and unmatched codes return
	/// "EN".
	/// </summary>
	public static string AsLocalCode(string a_deviceLang) {

		foreach (var lang in supportLangs.Values) {
			if (lang.Support) {
				// A token list without ';' is compared whole; otherwise it is split, and empty
				// tokens are ignored.
				if (lang.IsoSames.IndexOf(';') < 0) {
					if (lang.IsoSames.Equals(a_deviceLang)) {
						return lang.LocalCode;
					}
				}
				else {
					var tokens = lang.IsoSames.Split(';');
					if (tokens.Any(t => !string.IsNullOrEmpty(t) && a_deviceLang.Equals(t)))
						return lang.LocalCode;
				}
			}
		}
		
		foreach (var lang in supportLangs.Values) {
			if (lang.Support) {
				var tokens = lang.IsoLikes.Split(';');
				if (tokens.Any(t => !string.IsNullOrEmpty(t) && a_deviceLang.StartsWith(t))) {
					return lang.LocalCode;
				}
			}
		}
		
		return cnst_DefaultLang;
	}

	/// <summary>
	/// Any language enum at or above _basic_max reports the default code instead of its own.
	/// </summary>
	public static string AsGachaUrltLang() {	// 가차는 전언어를 쓰지 않는다
		if (_curLangEnum >= LocalLanguage._basic_max) return cnst_DefaultLang;
		return _curLang;
	}

	public static LocalLanguage AsLangEnum() {
		// Only the _basic_max marker value itself is mapped to EN; every other value passes
		// through unchanged.
		return _curLangEnum == LocalLanguage._basic_max ? LocalLanguage.EN : _curLangEnum;
	}
		
	/// <summary>
	/// Maps KO to "ko" and both Chinese variants to "cn"; every other code gives "en". This is an
	/// instance method, so it needs a LocalSwitch object.
	/// </summary>
	public string AsPaywallCode() {
		var tid_Phrase = "en";
		
		if (_curLang.Equals("KO")) {
			tid_Phrase = "ko";
		}
		else if (_curLang.Equals("ZH_CN") || _curLang.Equals("ZH_TW")) {
			tid_Phrase = "cn";
		}
		return tid_Phrase;
	}
	
	/// <summary>
	/// The input passes when removing every disallowed character leaves its length unchanged. For
	/// example, under KO, "abc!" becomes "abc", so 3 ≠ 4 and the result is false. Languages without
	/// a pattern always return true.
	/// </summary>
	public static bool CheckValidInput(string checkType, string target) {
		string k;
		if (!validRegex.TryGetValue(_curLangEnum, out k)) {
			return true;
		}

		return target.Length == Regex.Replace(target, k, string.Empty).Length;
	}
	
	public static string AsCrossPromotionCode() {
		LocalLanguage lang = AsLangEnum();
		// Lower-cases the enum name, e.g. ZH_CN gives "zh_cn".
		return lang.ToString().ToLower();
	}

	public static Texture2D GetImage(string ImageName) {
		// The bundle name comes from the saved option language, e.g. "KO" gives
		// "locale_ko.assetbundle".
		var assetName = GetAssetNameConvert("Locale_" + OptionInfo.I.Language);
		var tex = ResourceLoader.LoadType<Texture2D>(ImageName, assetName);

		return tex;
	}
	
	/// <summary>
	/// If the font bundle file exists in the patch path, the font is loaded from it, and addRefMode
	/// also registers a bundle reference. Otherwise it falls back to Resources/Fonts under the
	/// plain font name.
	/// </summary>
	public static Font GetFont(string locale, bool addRefMode = false) {
		string fontName = GetFontName(locale);
		string fontFileName = fontName + ".ttf";
		var assetName = GetAssetNameConvert(FontAssetName);
		Font font = null;
		if (File.Exists(PatchManager.GetAssetBundlePath(assetName, false))) {
			font = ResourceLoader.LoadType<Font>(fontFileName, assetName);
			
			if (addRefMode)
				AssetBundleManager.Instance.AddBundleRef(assetName.ToLower());
		}
		else {
			font = Resources.Load("Fonts/"+fontName) as Font;
		}
		
		return font;
	}
	
	/// <summary>
	/// Accepts both short ("CN", "TW") and full ("ZH_CN", "ZH_TW") Chinese codes. Any unlisted
	/// locale gets the default font.
	/// </summary>
	public static string GetFontName(string locale) {
		string Name;
		switch (locale) {
			case "CN":		case "ZH_CN":		Name = ChinaFontName;		break;
			case "TW":		case "ZH_TW":		Name = TaiwanFontName;		break;
			case "UG":							Name = UyghurFontName;		break;
			default:							Name = DefaultFontName;		break;
		}
		
		return Name;
	}
	
	public static string GetAssetNameConvert(string assetName) {
		var tAssetName = assetName;
		// Lower-cases the name and appends the bundle extension, e.g. "Locale_KO" gives
		// "locale_ko.assetbundle".
		tAssetName = tAssetName.ToLower() + ".assetbundle";
		
		return tAssetName;
	}

    /// <summary>
    /// From here on, each method forwards to a message type's static lookup, so callers reach every
    /// localized table through LocalSwitch.
    /// </summary>
    public static ErrorMessage GetLocalErrorMessage(ContentsErrorCode errorCode)
    {
        return ErrorMessage.GetErrorMessage(errorCode);
    }

    public static string GetLocalUIString(int id)
    {
        return UiMessage.GetUIString(id);
    }

    public static string GetLocalEventUIString(int id)
    {
        return EventUiMessage.GetUIString(id);
    }

    public static string GetLocalSystemMassage(int id)
    {
        return SystemMessage.GetSystemMassage(id);
    }

    public static string GetLocalSystemMassage(SYSTEM_MESSAGE id)
    {
        return SystemMessage.GetSystemMassage(id);
    }

    public static MonsterMessage GetLocalMonsterName(int _id)
    {
        return MonsterMessage.GetMonsterName(_id);
    }

    public static StatOptionMessage GetLocalStatOptionMessage(int id)
    {
        return StatOptionMessage.GetStatOptionMessage(id);
    }
    public static SkillTabMessage GetLocalSkillTabMessage(int id)
    {
        return SkillTabMessage.GetTabName(id);
    }
    public static ItemMessage GetLocalItemMessage(int itemId)
    {
        return ItemMessage.GetItemMessage(itemId);
    }

    public static StageMessage GetLocalStageMessage(int stageId)
    {
        return StageMessage.GetStageMessage(stageId);
    }

	public static RaidMessage GetLocalRaidMessage(int raidId) {
		return RaidMessage.GetRaidMessage(raidId);
	}

    public static ChapterMessage GetLocalChapterMessage(int chapterId)
    {
        return ChapterMessage.GetChapterMessage(chapterId);
    }
    
    public static SkillTreeMessage GetLocalSkillTreeMessage(int id)
    {
        return SkillTreeMessage.GetSkillTreeMessage(id);
    }
    public static SkillTreeNodeMessage GetLocalSkillTreeNodeMessage(int id)
    {
        return SkillTreeNodeMessage.GetSkillTreeNodeMessage(id);
    }

    public static AchievementMessage GetLocalAchievementMessage(int id)
    {
        return AchievementMessage.GetAchievementMessage(id);
    }

    public static EventAchievementMessage GetLocalEventAchievementMessage(int id)
    {
        return EventAchievementMessage.GetAchievementMessage(id);
    }

    public static GuideMessage GetLocalGuideMessage(int id)
    {
        return GuideMessage.GetGuideMessage(id);
    }

    public static TipMessage GetLocalTipMessage(int id)
    {
        return TipMessage.GetTipMessage(id);
    }
    public static GuildBuffMessage GetLocalGuildBuffMessage(int id)
    {
        return GuildBuffMessage.GetGuildBuffMessage(id);
    }
    
    public static ShopMessage GetLocalShopMessage(int id)
    {
        return ShopMessage.GetShopMessage(id);
    }

    public static TutorialMessage GetLocalTutorialMessage(int id)
    {
        return TutorialMessage.GetTutorialMessage(id);
    }

    public static Quest GetQuestMessage(int id)
    {
        return Quest.GetQuestMessage(id);
    }

    public static List<Quest> GetQuestList()
    {
        return Quest.GetQuestList();
    }

    public static string GetQuestDialog(int dialogGroup)
    {
        return QuestDialog.GetQuestDialog(dialogGroup);
    }

    public static ArenaRankMessage GetArenaRankMessage(int id)
    {
        return ArenaRankMessage.GetArenaRankMessage(id);
    }

    public static ArenaSeasonRewardMessage GetArenaSeasonRewardMessage(int id)
    {
        return ArenaSeasonRewardMessage.GetArenaSeasonRewardMessage(id);
    }

    public static ArenaRankRewardMessage GetArenaRankRewardMessage(int id)
    {
        return ArenaRankRewardMessage.GetArenaRankRewardMessage(id);
    }

    public static SpecialOptionMessage GetSpecialOptionMessage(int id)
    {
        return SpecialOptionMessage.GetSpecialOptionMessage(id);
    }

    public static SpeechMessage GetSpeechMessage(int id)
    {
        return SpeechMessage.GetSpeechMessage(id);
    }

    public static SetItemMessage GetSetItemMessage(int id)
    {
        return SetItemMessage.GetSetItemMessage(id);
    }

    public static string GetExUiMessage(int id)
    {
		// Unlike the other forwarders, this one returns the message's Text rather than the message
		// object.
		return ExUiMessage.GetExUiMessage(id).Text;
    }

    public static EtcMessage GetLocalEtcMessage(int id)
    {
        return EtcMessage.GetMessage(id);
    }

}
