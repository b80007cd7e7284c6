namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// The three forms of one language: locale id, short system code and installer code.
    /// </summary>
    public class HPLocalizationLanguageTypeAttr : EnumAttr
    {
        public HPLocalizationLanguageTypeAttr(int lcid, string twoLetterISOLanguageName, string fourLetterLanguageCountryName)
        {
            LCID = lcid;
            TwoLetterISOLanguageName = twoLetterISOLanguageName;
            FourLetterLanguageCountryName = fourLetterLanguageCountryName;
        }

        public int LCID { get; set; }
        public string TwoLetterISOLanguageName { get; set; }
        public string FourLetterLanguageCountryName { get; set; }
    }
}
