using System.Resources;

namespace IXVEVO.CommonTools.ZENLELIX
{
    // Needed by the helpers 
    public interface IInstanceResources
    {
        /// <summary>
        /// Takes the locale explicitly rather than using the current one.
        /// </summary>
        string GetString(string key, string locale);
    }
}
