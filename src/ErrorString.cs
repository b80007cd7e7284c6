using System.ComponentModel;
using System.Runtime.InteropServices;

namespace CommonTypes
{
    /// <summary>
    /// The last Win32 error of a platform call and its system message.
    /// </summary>
    public static class ErrorString
    {
        public static int GetLastWin32Error()
        {
            return Marshal.GetLastWin32Error();
        }

        public static string GetErrorString(int errorCode)
        {
            return new Win32Exception(errorCode).Message;
        }
    }
}
