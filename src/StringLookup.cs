using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using CommonTypes;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Looks keys up in the shared resource manager first, then in the per-instance resources.
    /// Returns null when neither has the key.
    /// </summary>
    public class StringLookup : IStringLookup
    {
        private readonly ILogger m_logger;

        // Managed dll
        private readonly ResourceManager m_resourceManager;

        // Per engine
        private readonly IInstanceResources m_instanceResources;

        public string CurrentLocale { get; private set; }

        public string NewLocale { get; set; }

        public StringLookup(IStringLookupResourceManager stringLookupRm, 
            IInstanceResources instanceResources,
            ILogger logger)
        {
            // Locales are kept in lower case, e.g. "en-US" becomes "en-us". Culture lookup does
            // not depend on case.
            CurrentLocale = Thread.CurrentThread.CurrentCulture.Name.ToLowerInvariant();
            NewLocale = Thread.CurrentThread.CurrentCulture.Name.ToLowerInvariant();
            m_resourceManager = stringLookupRm.ResourceManager;
            m_instanceResources = instanceResources;
            m_logger = logger;
        }

        // Attempt to find Key in the two different resource files. 
        // First from the IXVEVO.CommonTools.ZENLELIX.resources. If not found
        // then try again in the the PDU/Module/Engine resource file.
        public string GetString(string key)
        {
            string lookupResult = null;
            // Runs before every lookup, so a NewLocale set between calls applies on the next call,
            // even when the key is null.
            CheckForNewLocale();

            if (key != null)
            {
                // First look in IXVEVO.CommonTools.ZENLELIX.resources. This is the shared resource file
                if (m_resourceManager != null)
                {
                    try
                    {
                        // An unknown culture name throws here. It is logged, and the lookup falls
                        // through to the per-instance resources.
                        var culture = CultureInfo.CreateSpecificCulture(CurrentLocale);
                        lookupResult = m_resourceManager.GetString(key, culture);
                    }
                    catch (Exception e)
                    {
                        m_logger.LogError("Exception thrown when calling ResourceManager.GetString()" + e.Message,
                            LogCat.Localization);
                    }
                }

                // Not found in IXVEVO.CommonTools resource file, now look in the
                // PDU/Module/Engine resource file
                if (lookupResult == null)
                {
                    // With no instance resources, a miss returns null without a warning.
                    if (m_instanceResources != null)
                    {
                        lookupResult = m_instanceResources.GetString(key, CurrentLocale);
                        if (lookupResult == null)
                        {
                            m_logger.LogWarning("Key not found in either localization file: " + key,
                                LogCat.Localization);
                        }
                    }
                }
            }

            return lookupResult;
        }

        // Switches to the new locale when one has been set; falls back to "en" otherwise.
        private void CheckForNewLocale()
        {
            // Has a new Language Code been set
            if (NewLocale.IsNotNull() && !NewLocale.Equals(string.Empty))
            {
                // Only change the Language code when it has changed
                if (!NewLocale.ToLowerInvariant().Equals(CurrentLocale.ToLowerInvariant()))
                {
                    CurrentLocale = NewLocale.ToLowerInvariant();
                }
            }
            else
            {
                // A null or empty NewLocale resets both locales to "en".
                NewLocale = "en";
                CurrentLocale = "en";
            }
        }
    }
}
