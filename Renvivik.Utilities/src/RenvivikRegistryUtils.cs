using Renvivik.Manager.WinReg;

namespace Renvivik.Utilities
{
    /// <summary>
    /// Reads the values the config tools write under the application's key
    /// (HKLM\SOFTWARE\Wow6432Node\PrilaNex\[application]), through the same RegistryKeyManager
    /// that writes them.
    /// </summary>
    public static class RenvivikRegistryUtils
    {
        /// <summary>
        /// The value, or defaultValue when the key or value is absent.
        /// </summary>
        public static object GetRegistryValue(string applicationKeyName, string valueName, string defaultValue)
        {
            return new RegistryKeyManager(applicationKeyName).Get(valueName, defaultValue);
        }
    }
}
