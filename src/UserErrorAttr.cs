/*
 * Holds the per-value data of UserError: the fallback English message, the key passed to
 * IStringLookup, and the classification that selects the title.
 */
namespace IXVEVO.CommonTools.ZENLELIX
{
    public class UserErrorAttr : EnumAttr
    {
        public UserErrorAttr(string englishMessage, string locMessageKey, ErrorClassificationType errorType)
        {
            EnglishMessage = englishMessage;
            LocMessageKey = locMessageKey;
            ErrorType = errorType;
        }

        public string EnglishMessage { get; set; }
        public string LocMessageKey { get; set; }
        public ErrorClassificationType ErrorType { get; set; }
    }
}
