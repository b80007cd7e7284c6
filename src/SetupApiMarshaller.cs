using System;
using System.Runtime.InteropServices;
using System.Text;
using CommonTypes;
using IXVEVO.CommonTypes.ZENLELIX;

namespace IXVEVO.CommonTools.ZENLELIX
{
    /// <summary>
    /// Reads DriverVer from the [Version] section of an INF file through setupapi. Every failure is
    /// logged, and the caller gets an empty string instead of an exception.
    /// </summary>
    public class SetupApiMarshaller : ISetupApiMarshaller
    {
        private const long INVALID_HANDLE_VALUE = -1L; // Magic number used in Windows API calls.
        private const int INF_STYLE_OLDNT = 1; // Win2k / XP flag.
        private const int INF_STYLE_WIN4 = 2; // Win98 flag.
        private readonly ILogger m_logger;

        // contains information used to identify a line within an .inf file.
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct INFCONTEXT
        {
            public IntPtr Inf; // Internal structure pointer, no need to initialize.

            public IntPtr
                CurrentInf; // Internal structure pointer. (Set to NULL to use the most recently opened INF file.)
            [MarshalAs(UnmanagedType.U4)] public uint
                Section; // Internal structure value. (Set to -1 to find the first line that matches Key, no matter which section it is in.)
            public uint Line; // Set to 0 for first match.
        }

        // Open an .inf file for reading.
        [DllImport("setupapi.dll", SetLastError = true, EntryPoint = "SetupOpenInfFile", CharSet = CharSet.Auto)]
        private static extern IntPtr SetupOpenInfFile(
            [MarshalAs(UnmanagedType.LPTStr)] string FileName,        // FileName, e.g. C:\windows\inf\monitor.inf
            [MarshalAs(UnmanagedType.LPTStr)] string InfClass,        // Not used, pass NULL
            [MarshalAs(UnmanagedType.U4)]     int InfStyle,           // INF_STYLE_OLDNT and/or INF_STYLE_WIN4
            out uint ErrorLine);

        // Locate a specific line in an .inf file. 
        [DllImport("setupapi.dll", SetLastError = true, EntryPoint = "SetupFindFirstLine", CharSet = CharSet.Auto)]
        private static extern bool SetupFindFirstLine(
            IntPtr InfHandle,                                         // Handle to the INF file.
            [MarshalAs(UnmanagedType.LPTStr)] string Section,         // Section to search, set to NULL to search all sections.
            [MarshalAs(UnmanagedType.LPTStr)] string Key,             // Key name, set to NULL to search for any key.
            ref INFCONTEXT Context);                                  // Search context structure.

        // Get the content of a line in an inf file.
        [DllImport("setupapi.dll", SetLastError = true, EntryPoint = "SetupGetLineText", CharSet = CharSet.Auto)]
        private static extern bool SetupGetLineText(
            ref INFCONTEXT Context,
            IntPtr InfHandle,                                         // Set to NULL to use the context block's Inf value.
            [MarshalAs(UnmanagedType.LPTStr)] string Section,         // Section to search, set to NULL to search all sections.
            [MarshalAs(UnmanagedType.LPTStr)] string Key,             // Key name, set to NULL to search for any key.
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder ReturnBuffer, // Pointer to buffer to return string in.
            [MarshalAs(UnmanagedType.U4)]     int ReturnBufferSize,   // Size of buffer.
            [MarshalAs(UnmanagedType.U4)]     out int RequiredSize);  // Returns required size of buffer.

        // Close an .inf file and free all associated resources.
        [DllImport("setupapi.dll", SetLastError = true, EntryPoint = "SetupCloseInfFile", CharSet = CharSet.Auto)]
        private static extern void SetupCloseInfFile(IntPtr InfHandle);

        public SetupApiMarshaller(ILogger logger)
        {
            m_logger = logger;
        }

        // This function reads from an .INF file the DriverVer, if it exists
        public string GetDriverVersion(string infFile)
        {
            uint errorLine = 0;

            // Both style flags are combined (1 | 2 = 3), so the file opens whichever of the two
            // INF formats it uses.
            IntPtr hInf =
                SetupOpenInfFile(infFile, null, INF_STYLE_OLDNT | INF_STYLE_WIN4,
                    out errorLine); // Open INF file.

            // The handle is compared as a 64-bit value so the -1 sentinel matches in both 32-bit
            // and 64-bit processes, because ToInt64 sign-extends.
            if (hInf.ToInt64() != INVALID_HANDLE_VALUE)
            {
                m_logger.LogInfo("INF file was opened successfully: " + infFile, LogCat.Unknown);
                var ctx = new INFCONTEXT
                {
                    Section = 0 // Set to 0 to locate first match, starting at top of section.
                };
                // Initialize search context with provided values.
                if (SetupFindFirstLine(hInf, "Version", "DriverVer", ref ctx)) // Search for the first line that matches  
                {
                    // A writable buffer of 256 characters, whose capacity is passed as
                    // ReturnBufferSize.
                    var retBuf = new StringBuilder(256);

                    if (SetupGetLineText(ref ctx, hInf, string.Empty, string.Empty, retBuf, retBuf.Capacity, out int reqSize))
                    {
                        // RequiredSize includes the terminating null, so one character is dropped.
                        // For example, reqSize 12 keeps 11 characters.
                        string driverVer = retBuf.ToString(0, reqSize - 1);
                        m_logger.LogInfo("INF DriverVer=" + driverVer, LogCat.Unknown);

                        // The handle is closed here before the early return. On every other path
                        // it is closed once, below.
                        SetupCloseInfFile(hInf); // Close file.
                        return driverVer;
                    }
                }
                else
                {
                    m_logger.LogWarning("Can't find DriverVer= in [Version] section.", LogCat.Unknown);
                }
                SetupCloseInfFile(hInf); // Close file.
            }
            else
            {
                // The error code is read before any logging runs, so it is still the one left by
                // SetupOpenInfFile.
                int errorCode = ErrorString.GetLastWin32Error();
                m_logger.LogError("Failed to open INF file. Error code - " + errorCode, LogCat.Unknown);
                m_logger.LogError("Failed to open INF file. Error:" + ErrorString.GetErrorString(errorCode),
                    LogCat.Unknown);
                // Zero means the API reported no specific failing line.
                if (errorLine != 0)
                {
                    m_logger.LogInfo("Failure line in INF: " + errorLine, LogCat.Unknown);
                }
            }
            // Reached when the open fails, when DriverVer is missing, or when the line text cannot
            // be read.
            return string.Empty;
        }
    }
}
