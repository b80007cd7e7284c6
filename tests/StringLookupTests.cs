/*
 * Tests StringLookup, which looks a key up first in the core resources and then in optional
 * per-instance resources. It uses the locale from NewLocale in lower case. A key found in neither
 * gives null and a warning in the log.
 */
using System.Collections.Generic;
using System.IO;
using IXVEVO.CommonTools.ZENLELIX.Resources;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    public class StringLookupTests
    {
        /// <summary>Per-instance resources as an installer engine hands them in.</summary>
        private sealed class EngineResources : IInstanceResources
        {
            public readonly List<string> Locales = new List<string>();

            public string GetString(string key, string locale)
            {
                Locales.Add(locale);
                return key == "strEngineOnly" ? "engine text" : null;
            }
        }

        [Fact]
        public void LooksUpCoreResourcesInTheNewLocale()
        {
            var lookup = new StringLookup(new StringLookupResourceManager(), null, TestLog.Logger);
            lookup.NewLocale = "fr-FR";

            // Under fr-FR the title comes back as "Error!", and the lookup reports the lower-cased
            // "fr-fr" as CurrentLocale.
            Assert.Equal("Error!", lookup.GetString("strErrorTitle"));
            Assert.Equal("fr-fr", lookup.CurrentLocale);
            // CoreResources also exposes its texts as static properties.
            Assert.Equal("Please reboot Windows to continue with this install.", CoreResources.strRebootAndRestart);
        }

        [Fact]
        public void AnEmptyLocaleFallsBackToEnglish()
        {
            // A null NewLocale becomes "en", which both NewLocale and CurrentLocale then report.
            var lookup = new StringLookup(new StringLookupResourceManager(), null, TestLog.Logger) { NewLocale = null };

            Assert.Null(lookup.GetString(null));
            Assert.Equal("en", lookup.CurrentLocale);
            Assert.Equal("en", lookup.NewLocale);
        }

        [Fact]
        public void MissesGoToTheInstanceResourcesAndAreWarned()
        {
            string log = Path.GetTempFileName();
            var engine = new EngineResources();
            var lookup = new StringLookup(new StringLookupResourceManager(), engine, new FileLogger(log)) { NewLocale = "de-DE" };

            Assert.Equal("engine text", lookup.GetString("strEngineOnly"));
            Assert.Null(lookup.GetString("strNowhere"));
            // The engine is asked once for each core miss, both times with the lower-cased locale,
            // so strEngineOnly is not in the core resources.
            Assert.Equal(new[] { "de-de", "de-de" }, engine.Locales);
            // The warning is the last log line and names the missing key.
            Assert.EndsWith("|Key not found in either localization file: strNowhere", File.ReadAllText(log).TrimEnd());
            File.Delete(log);
            // A resource manager with nothing in it and no instance resources gives null.
            Assert.Null(new StringLookup(new NoResources(), null, TestLog.Logger).GetString("strErrorTitle"));
        }
    }
}
