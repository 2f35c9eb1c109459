using Microsoft.Win32;
using System;

namespace Setup
{
    public class RegistryHelper
    {
        /// <summary>
        /// Opens path in the 64-bit view when is64Bit, else in the 32-bit one. A read-only open
        /// returns null for a missing key; a writable one creates it.
        /// </summary>
        public static RegistryKey OpenRegistry(string path, bool is64Bit, bool isLocalMachine, bool readOnly)
        {
            RegistryKey baseKey = RegistryKey.OpenBaseKey(isLocalMachine ? RegistryHive.LocalMachine : RegistryHive.CurrentUser, is64Bit ? RegistryView.Registry64 : RegistryView.Registry32);
            return readOnly ? baseKey.OpenSubKey(path) : baseKey.CreateSubKey(path);
        }

        /// <summary>
        /// Returns the value as text, empty when it is absent.
        /// </summary>
        public static string GetValue(RegistryKey rk, string name)
        {
            return Convert.ToString(rk.GetValue(name));
        }
    }
}
