using System;
using Microsoft.Win32;

namespace Intel.Zenvovia.MediaShare.Client.Internal
{
    /// <summary>
    /// Tells whether the program runs on a platform it supports: an Intel processor.
    /// </summary>
    public static class DependencyChecker
    {
        private const string ProcessorKey = @"HARDWARE\DESCRIPTION\System\CentralProcessor\0";

        /// <summary>
        /// True only when the registry names GenuineIntel as the processor's vendor; false for
        /// another vendor or when the value can't be read.
        /// </summary>
        public static bool IsPlatformSupported
        {
            get
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(ProcessorKey))
                    {
                        return key != null && "GenuineIntel".Equals(key.GetValue("VendorIdentifier"));
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
}
