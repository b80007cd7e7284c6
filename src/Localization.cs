using System.Collections.Generic;
using System.Resources;

namespace IXVEVO.CommonTools.ZENLELIX
{
    // This enum is a list of all languages in InstallManager.strings.resx, not all languages
    // in this enum are available for use.  This is a bit of a hack, but it's the easiest way
    // to convert "Microsoft speak" (bg) to "IXVEVO speak" (bgww).  It's done this way because
    // Microsoft doesn't provide a library of these strings, so they have to be hardcoded.
    public enum HPLocalizationLanguageType
    {
        /// <summary>
        /// Arguments are a numeric locale ID, the short system code and the installer code. Most
        /// installer codes are the short code plus ww, e.g. bg becomes bgww. Members get implicit
        /// values in order: Arabic is 0, Unsupported 38. Inserting a member renumbers everything
        /// after it.
        /// </summary>
        [HPLocalizationLanguageTypeAttr(1025, "ar", "arww")]
        Arabic,

        [HPLocalizationLanguageTypeAttr(1026, "bg", "bgww")]
        Bulgarian,

        [HPLocalizationLanguageTypeAttr(1027, "ca", "caww")]
        Catalan,

        /// <summary>
        /// This and ChineseTraditional break the plus-ww pattern: cn maps to zhcn and tw to zhtw.
        /// </summary>
        [HPLocalizationLanguageTypeAttr(2052, "cn", "zhcn")]
        ChineseSimplified,

        [HPLocalizationLanguageTypeAttr(1028, "tw", "zhtw")]
        ChineseTraditional,

        [HPLocalizationLanguageTypeAttr(1050, "hr", "hrww")]
        Croatian,

        [HPLocalizationLanguageTypeAttr(1029, "cs", "csww")]
        Czech,

        [HPLocalizationLanguageTypeAttr(1030, "da", "daww")]
        Danish,

        [HPLocalizationLanguageTypeAttr(1043, "nl", "nlww")]
        Dutch,

        [HPLocalizationLanguageTypeAttr(1033, "en", "enww")]
        English,

        [HPLocalizationLanguageTypeAttr(1061, "et", "etww")]
        Estonian,

        [HPLocalizationLanguageTypeAttr(1035, "fi", "fiww")]
        Finnish,

        [HPLocalizationLanguageTypeAttr(1036, "fr", "frww")]
        French,

        [HPLocalizationLanguageTypeAttr(1031, "de", "deww")]
        German,

        [HPLocalizationLanguageTypeAttr(1032, "el", "elww")]
        Greek,

        [HPLocalizationLanguageTypeAttr(1037, "he", "heww")]
        Hebrew,

        [HPLocalizationLanguageTypeAttr(1038, "hu", "huww")]
        Hungarian,

        [HPLocalizationLanguageTypeAttr(1057, "id", "idww")]
        Indonesian,

        [HPLocalizationLanguageTypeAttr(1040, "it", "itww")]
        Italian,

        [HPLocalizationLanguageTypeAttr(1041, "ja", "jaww")]
        Japanese,

        [HPLocalizationLanguageTypeAttr(1087, "kk", "kkww")]
        Kazakh,

        [HPLocalizationLanguageTypeAttr(1042, "ko", "koww")]
        Korean,

        [HPLocalizationLanguageTypeAttr(1062, "lv", "lvww")]
        Latvian,

        [HPLocalizationLanguageTypeAttr(1063, "lt", "ltww")]
        Lithuanian,

        [HPLocalizationLanguageTypeAttr(1044, "no", "noww")]
        Norwegian,

        [HPLocalizationLanguageTypeAttr(1045, "pl", "plww")]
        Polish,

        [HPLocalizationLanguageTypeAttr(1046, "pt", "ptww")]
        Portuguese,

        [HPLocalizationLanguageTypeAttr(1048, "ro", "roww")]
        Romanian,

        [HPLocalizationLanguageTypeAttr(1049, "ru", "ruww")]
        Russian,

        [HPLocalizationLanguageTypeAttr(3098, "sr", "srww")]
        Serbian,

        [HPLocalizationLanguageTypeAttr(1051, "sk", "skww")]
        Slovak,

        [HPLocalizationLanguageTypeAttr(1060, "sl", "slww")]
        Slovenian,

        [HPLocalizationLanguageTypeAttr(1034, "es", "esww")]
        Spanish,

        [HPLocalizationLanguageTypeAttr(1053, "sv", "svww")]
        Swedish,

        [HPLocalizationLanguageTypeAttr(1054, "th", "thww")]
        Thai,

        [HPLocalizationLanguageTypeAttr(1055, "tr", "trww")]
        Turkish,

        [HPLocalizationLanguageTypeAttr(1058, "uk", "ukww")]
        Ukrainian,

        [HPLocalizationLanguageTypeAttr(1066, "vi", "viww")]
        Vietnamese,

        // Not a true supported language in ResourceManager, however, it must be here so that
        // an enum can be created that has every language that is being localized in it. This
        // allows languages that are not supported to be localized to a similar language when
        // needed to display instead of defaulting to English.
        [HPLocalizationLanguageTypeAttr(1033, "en", "enww")]
        Unsupported
    }

    /// <summary>
    /// These properties expose the three forms the enum pairs, such as 1033, en and enww for
    /// English. Unsupported carries the same three values as English, so those values alone cannot
    /// tell the two apart.
    /// </summary>
    public interface ILocalizationInfo
    {
        List<HPLocalizationLanguageType> SupportedLanguages { set; get; }
        int LCID { get; }
        string TwoLetterISOLanguageName { get; }
        string FourLetterLanguageCountryName { get; }
        string GetLocalizedFileName(string filePath, string fileNameSubString, string fileExtension, string defaultFileName);
    }
}
