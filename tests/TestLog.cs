using System.IO;
using System.Resources;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    /// <summary>
    /// The library's own logger, writing to one file in the temporary folder.
    /// </summary>
    internal static class TestLog
    {
        public static readonly string FileName = Path.Combine(Path.GetTempPath(), "zenlelix-tests.log");

        public static readonly ILogger Logger = new FileLogger(FileName);
    }

    /// <summary>A resource manager holder with no resources, so every core lookup misses.</summary>
    internal sealed class NoResources : IStringLookupResourceManager
    {
        public ResourceManager ResourceManager => null;
    }
}
