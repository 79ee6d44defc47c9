using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace Intel.Zenvovia.MediaShare.Client.Internal
{
    /// <summary>
    /// Loads the native display helper library, DisplayHelper.dll beside the program.
    /// </summary>
    public static class DisplayHelper
    {
        private const string LibraryName = "DisplayHelper.dll";

        [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string fileName);

        /// <summary>
        /// False, with the system's error text in loadError, when the library can't be loaded.
        /// </summary>
        public static bool IsLoaded(out string loadError)
        {
            loadError = null;
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LibraryName);
            if (LoadLibrary(path) != IntPtr.Zero) return true;
            loadError = new Win32Exception(Marshal.GetLastWin32Error()).Message + " (" + path + ")";
            return false;
        }
    }
}
