/*
 * Adds the API web service settings, one of them a Password, and fills them from the loaded
 * dictionary by matching name, or from defaults when LoadConfiguration takes its empty-input
 * branch.
 */
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Models
{
    internal class ConfigElementsSynAPI : ConfigElementsWebBase
    {
        public ConfigElementsSynAPI(Dictionary<string, string> loadedElements) : base(loadedElements)
        {
            InitElements();
            LoadConfiguration(loadedElements);
        }

        private void InitElements()
        {
            // Defaults to "B". MultiTenantApplicationFlag below is typed String in this class,
            // while the portal and suite classes type it Boolean.
            configElements.Add(new ConfigModel("AuthenticationMode", "B", ConfigType.String));
            configElements.Add(new ConfigModel("WebServiceSQLUserName", @"zRenvivikWebService", ConfigType.String));
            configElements.Add(new ConfigModel("WebServiceSQLPassword", @"", ConfigType.Password));
            configElements.Add(new ConfigModel("MultiTenantApplicationFlag", "false", ConfigType.String));
            configElements.Add(new ConfigModel("RenvivikWebServiceAuthorisationUrl", @"https://registration.vendor.example/ClientWebService/WebServiceAuthorisation.asmx", ConfigType.String));
            configElements.Add(new ConfigModel("RenvivikWebServiceAuthorisationVendorTokenGuid", @"", ConfigType.String));
            configElements.Add(new ConfigModel("RenvivikWebServiceAuthorisationVendorPassword", @"", ConfigType.String));
        }
    }
}
