/*
 * Checks the attributes attached to language enum values, read through GetAttr: locale id,
 * two-letter code and four-letter code.
 */
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void ALanguageGivesItsLocaleIdAndCodes()
        {
            // GetAttr returns the EnumAttr base type, so the cast is needed to reach the language
            // fields.
            var bulgarian = (HPLocalizationLanguageTypeAttr)HPLocalizationLanguageType.Bulgarian.GetAttr();
            Assert.Equal(1026, bulgarian.LCID);
            Assert.Equal("bg", bulgarian.TwoLetterISOLanguageName);
            Assert.Equal("bgww", bulgarian.FourLetterLanguageCountryName);

            var chinese = (HPLocalizationLanguageTypeAttr)HPLocalizationLanguageType.ChineseTraditional.GetAttr();
            Assert.Equal(new object[] { 1028, "tw", "zhtw" }, new object[] { chinese.LCID, chinese.TwoLetterISOLanguageName, chinese.FourLetterLanguageCountryName });

            var kazakh = (HPLocalizationLanguageTypeAttr)HPLocalizationLanguageType.Kazakh.GetAttr();
            Assert.Equal(new object[] { 1087, "kk", "kkww" }, new object[] { kazakh.LCID, kazakh.TwoLetterISOLanguageName, kazakh.FourLetterLanguageCountryName });
        }

        [Fact]
        public void AValueWithoutAFieldGivesAnEmptyAttribute()
        {
            // 99 has no enum field, so GetAttr returns a plain EnumAttr instead of null, and a
            // caller can read it without a null check.
            EnumAttr attr = ((HPLocalizationLanguageType)99).GetAttr();

            Assert.Equal(typeof(EnumAttr), attr.GetType());
        }
    }
}
