using System.Reflection;
using System.Resources;

namespace IXVEVO.CommonTools.ZENLELIX
{
    //
    // Class:
    // StringLookupResourceManager
    //
    // Description: 
    // The class that holds the Resource Manager.	
    //
    //
    // Inherits from:
    // IStringLookupResourceManager
    //

    public class StringLookupResourceManager : IStringLookupResourceManager
    {
        private readonly ResourceManager m_resourceManager;
        private readonly string m_resxBaseFileName;
        private readonly Assembly m_resxAssembly;

        public StringLookupResourceManager()
        {
            // The filename must contain the namespace in the name scope.
            // The actual file structure may be something more simple
            // i.e. CoreResources.resx.
            m_resxBaseFileName = "IXVEVO.CommonTools.ZENLELIX.Resources.CoreResources";
            // GetType is the runtime type, so a subclass defined in another assembly would look up
            // resources there.
            m_resxAssembly = Assembly.GetAssembly(GetType());
            // ResourceManager loads resources lazily. A wrong base name or assembly fails on the
            // first GetString, not here.
            m_resourceManager = new ResourceManager(m_resxBaseFileName, m_resxAssembly);
        }

        public ResourceManager ResourceManager => m_resourceManager;
    }
}
