/*
 * Adds three SIF settings, one a Password, then fills their values from the loaded dictionary by
 * matching name, or from their defaults when LoadConfiguration takes its empty-input branch.
 */
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Models
{
    internal class ConfigElementSIF : ConfigElementsWebBase
    {
        public ConfigElementSIF(Dictionary<string, string> loadedElements) : base(loadedElements)
        {
            InitElements();
            LoadConfiguration(loadedElements);
        }


        private void InitElements()
        {
            configElements.Add(new ConfigModel("SynSIFUserName", @"zRenvivik_SIF_sif", ConfigType.String));
            configElements.Add(new ConfigModel("SynSIFPassword", @"", ConfigType.Password));
            configElements.Add(new ConfigModel("SynSIFSQLCommandTimeout", @"120", ConfigType.String));
        }
    }
}
