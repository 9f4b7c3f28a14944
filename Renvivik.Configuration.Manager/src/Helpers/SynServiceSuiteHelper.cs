/*
 * Maps a database selection to service suite entries, with RenvivikServiceSuite.xml as the default
 * file name and RenvivikServiceSuite as the registry key.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class SynServiceSuiteHelper : AppConfigHelperBase
    {
        public SynServiceSuiteHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "RenvivikServiceSuite.xml";
            m_defaultRegAppKeyName = "RenvivikServiceSuite"; 
        }

        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);
            // The key names DatabaseUserName and DatabasePassword match those SynSADTHelper
            // writes, but here the values come from the ServiceSuite fields of the selection.
            updatedValues.Add(new ConfigModel { Name = "DatabaseUserName", Value = selection.ServiceSuiteUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "DatabasePassword", Value = selection.ServiceSuitePassword, Type = ConfigType.Password });

            return updatedValues;
        }
    }
}
