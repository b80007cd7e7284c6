/*
 * Runs RegistryManipulator against Mono's file-based registry and reads the results back through
 * Microsoft.Win32. It checks the Uninstall entries that CreateARP and DeleteARP manage, and the
 * RunOnce and RunOnceEx entries. The static constructor prepares the store once, so every test in
 * the class shares it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using IXVEVO.CommonTypes.ZENLELIX;
using Microsoft.Win32;
using Xunit;

namespace IXVEVO.CommonTools.ZENLELIX.Tests
{
    /// <summary>
    /// Mono keeps HKLM in the folder MONO_REGISTRY_PATH names; it is set before the first use and
    /// holds only the keys that every Windows has.
    /// </summary>
    public class RegistryManipulatorTests
    {
        private const string CurrentVersion = @"SOFTWARE\Microsoft\Windows\CurrentVersion";

        private readonly RegistryManipulator m_manipulator = new RegistryManipulator(TestLog.Logger, new RegistryMarshaller());

        static RegistryManipulatorTests()
        {
            // A new GUID in the folder name gives each run an empty store.
            string store = Path.Combine(Path.GetTempPath(), "zenlelix-registry-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", store);
            // Only Uninstall is made ahead, so the RunOnce tests also cover the manipulator
            // creating its keys; Close releases the handle at once.
            Registry.LocalMachine.CreateSubKey(CurrentVersion + @"\Uninstall").Close();
        }

        /// <summary>
        /// The null-conditional returns null for a missing key, and values are read unexpanded so
        /// %ProgramFiles% comes back literally.
        /// </summary>
        private static object Read(string key, string name)
        {
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(CurrentVersion + @"\" + key))
            {
                return k?.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
            }
        }

        [Fact]
        public void ArpEntriesAreWrittenAndRemoved()
        {
            Assert.Equal(ReturnStatusType.RC_SUCCESS, m_manipulator.CreateARP("ZenTest", "Zen Test", @"%ProgramFiles%\zen\setup.exe", "/u", "Vendor"));

            // UninstallString is the path, a space and the arguments; DisplayIcon is the path
            // alone.
            Assert.Equal(@"%ProgramFiles%\zen\setup.exe /u", Read(@"Uninstall\ZenTest", "UninstallString"));
            Assert.Equal("Zen Test", Read(@"Uninstall\ZenTest", "DisplayName"));
            Assert.Equal(@"%ProgramFiles%\zen\setup.exe", Read(@"Uninstall\ZenTest", "DisplayIcon"));
            // The values go under the product's own subkey, never onto Uninstall itself.
            Assert.Null(Read("Uninstall", "DisplayName"));

            // A lower-case id removes "ZenTest", so key names match case-insensitively; a second
            // delete reports RC_REGISTRY_KEY_NOT_FOUND.
            Assert.Equal(ReturnStatusType.RC_SUCCESS, m_manipulator.DeleteARP("zentest"));
            Assert.Null(Read(@"Uninstall\ZenTest", "DisplayName"));
            Assert.Equal(ReturnStatusType.RC_REGISTRY_KEY_NOT_FOUND, m_manipulator.DeleteARP("ZenTest"));
        }

        [Fact]
        public void RunOnceIsCreatedUnderItsParentThenReused()
        {
            // The first call has to create RunOnce; the second reuses it, and both values remain.
            Assert.True(m_manipulator.CreateRunOnceEntry("first", "a.exe"));
            Assert.True(m_manipulator.CreateRunOnceEntry("second", "b.exe"));

            Assert.Equal("a.exe", Read("RunOnce", "first"));
            Assert.Equal("b.exe", Read("RunOnce", "second"));
        }

        [Fact]
        public void RunOnceExHoldsTheTitleAndItsEntries()
        {
            // An empty entry list is refused with false.
            Assert.False(m_manipulator.CreateRunOnceExEntry("Setup", new Dictionary<string, string>()));
            Assert.True(m_manipulator.CreateRunOnceExEntry("Setup", new Dictionary<string, string> { { "1", "a.exe" }, { "2", "b.exe /q" } }));

            // The title is a value on RunOnceEx itself, and the entries sit under a subkey named
            // after it.
            Assert.Equal("Setup", Read("RunOnceEx", "Title"));
            Assert.Equal("a.exe", Read(@"RunOnceEx\Setup", "1"));
            Assert.Equal("b.exe /q", Read(@"RunOnceEx\Setup", "2"));
        }
    }
}
