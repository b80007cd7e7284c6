using System.Resources;

namespace IXVEVO.CommonTools.ZENLELIX
{
    // Needed by the helpers
    public interface IStringLookupResourceManager
    {
        /// <summary>
        /// The resource set that string lookups read from.
        /// </summary>
        ResourceManager ResourceManager { get; }
    }
}
