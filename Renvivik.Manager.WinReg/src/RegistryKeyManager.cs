using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Renvivik.Manager.WinReg
{
    /// <summary>
    /// This class implements a simple central Registry Key Manager.
    /// Add the WinRegManager Dll to your project and code a few lines to centrally manage your Win key:values.
    /// Values are read from and saved to the Wow6432Node\PrilaNex\[RegistryKeyName] location
    /// under HKEY_LOCAL_MACHINE\SOFTWARE.
    /// 
    /// To use this, add the WinRegManager into your project(you don't need access to the code),
    /// then instantiate a variable with the name of your application Registry Key.
    ///  To retrieve a value from your key, simply call:  object s = myManager.Get("myRegValue","defaultValue");  
    ///  To save values to your key, create a dictionary with the value and key pairs and then call:  myManager.Save( myDictionary);
    ///  If the key:value doesn't exist in your application Registry Key, it will be created.
    /// </summary>
    public class RegistryKeyManager
    {
        private string regKeyName = null;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="applicationKeyName">Name of the registry key used to save/retrieve your values</param>
        public RegistryKeyManager(string applicationKeyName)
        {
            this.regKeyName = applicationKeyName;
        }

        /// <summary>
        /// Saves multiple key values pairs at once to the default application registry key.
        /// Use in your code as:
        ///   var myDict = new Dictionary<string,string>();
        ///   myDict.Add("mykey",myVariable);
        ///   mgr.Save(myDict);
        /// </summary>
        /// <param name="values">Dictionary of key-value pairs</param>
        public void Save(Dictionary<string, string> values)
        {
            // Pairs are written one at a time, so if one fails, the pairs already written stay in
            // the registry. An empty dictionary writes nothing and does not create the key.
            foreach (var v in values)
                SetConfigRegistryKey(v.Key, v.Value);
        }

        /// <summary>
        /// Read the value from the application's registry Key at \SOFTWARE\Wow6432Node\PrilaNex\myApplication.
        /// Use in your code as:
        ///    mgr.Get("mykeyvar", "defaultValue");
        /// </summary>
        /// <param name="key">key name whose value we will return</param>
        /// <param name="defaultValue">Default value to return if the key is not found</param>
        /// <returns>the value from the registry, or the default value if not found; throws an exception if the result is null</returns>
        public object Get(string key, string defaultValue)
        {
            return GetRegistryValue(regKeyName, key, defaultValue);
        }

        private Microsoft.Win32.RegistryKey GetRegistryKey(string aSubKeyName)
        {
            return GetRegistryKey(aSubKeyName, false);
        }

        private Microsoft.Win32.RegistryKey GetRegistryKey(string aSubKeyName, bool aWritableFlag)
        {
            return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(GetSubKeyString(aSubKeyName), aWritableFlag);
        }

        private object GetRegistryValue(string aSubKeyName, string aValueName, string aDefaultValue)
        {
            // The default is returned only when the value is absent. A null default with an absent
            // value ends in the null check below and throws.
            object returnValue = aDefaultValue;

            try
            {
                if (GetRegistryValueExists(aSubKeyName, aValueName))
                    returnValue = GetRegistryKey(aSubKeyName).GetValue(aValueName);
            }
            catch
            {
                throw new Exception("Registry Key Missing: " + aValueName);
            }

            if (returnValue == null)
                throw new Exception("Registry Key Missing: " + aValueName);

            return returnValue;
        }

        private bool GetRegistryValueExists(string aValueName)
        {
            if (GetRegistryKey(null) == null)
                return false;
            // The default text acts as a marker for a missing value, so a value whose stored text
            // is exactly "doesnotexist" also counts as absent.
            return GetRegistryKey(null).GetValue(aValueName, "doesnotexist").ToString() != "doesnotexist";
        }

        private bool GetRegistryValueExists(string aSubKeyName, string aValueName)
        {
            if (GetRegistryKey(aSubKeyName) == null)
                return false;
            return GetRegistryKey(aSubKeyName).GetValue(aValueName, "doesnotexist").ToString() != "doesnotexist";
        }

        private void SetConfigRegistryKey(string aKey, string aValue)
        {
            try
            {
                // OpenSubKey returns null for a missing key, so the key is created before the
                // writable open below, which would otherwise give null.
                if (GetRegistryKey(regKeyName) == null)
                    Microsoft.Win32.Registry.LocalMachine.CreateSubKey(GetSubKeyString(regKeyName));

                // The key is reopened with write access because the read-only handle from
                // GetRegistryKey cannot take SetValue.
                GetRegistryKey(regKeyName, true).SetValue(aKey, aValue);
            }
            catch
            {
                throw new Exception("There was an error adding the [" + aKey + "] string registry value.");
            }
        }

        private string GetSubKeyString(string aSubKeyName)
        {
            // An empty or null sub-key name falls back to the application key name, so
            // GetRegistryKey(null) opens the application's own key.
            return string.Format(@"SOFTWARE\\Wow6432Node\\PrilaNex\\{0}", string.IsNullOrEmpty(aSubKeyName) ? regKeyName : aSubKeyName);
        }

        private int DeleteRegKeys()
        {
            int count = 0;

            // Both the plain SOFTWARE path and the Wow6432Node path are tried, each in its own try
            // block, so a failure on one does not stop the other.
            var subKeyName = string.Format(@"SOFTWARE\\PrilaNex\\{0}", regKeyName);

            var regLocal = Registry.LocalMachine;

            try
            {
                if (regLocal.OpenSubKey(subKeyName) != null)
                {
                    regLocal.DeleteSubKeyTree(subKeyName);
                    count++;
                }
            }
            catch { }

            try
            {
                subKeyName = string.Format(@"SOFTWARE\\Wow6432Node\\PrilaNex\\{0}", regKeyName);

                if (regLocal.OpenSubKey(subKeyName) != null)
                {
                    regLocal.DeleteSubKeyTree(subKeyName);
                    count++;
                }
            }
            catch { }

            // The result is the number of key trees removed, from 0 to 2. Errors are swallowed and
            // only lower the count.
            return count;
        }
    }
}
