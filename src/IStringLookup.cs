/*
 * Contract for localized string lookup by key, with current and requested locales.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public interface IStringLookup
    {
        string GetString(string key);
        string CurrentLocale { get; }
        string NewLocale { get; set; }
    }
}
