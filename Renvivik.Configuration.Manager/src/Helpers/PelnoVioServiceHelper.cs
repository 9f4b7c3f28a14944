/*
 * Maps a database selection to web service entries, with RenvivikWebService.xml as the default
 * file name and PelnoVio as the registry key.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class PelnoVioServiceHelper : AppConfigHelperBase
    {
        public PelnoVioServiceHelper(RenvivikApplication type)
        {
            appType = type;            
            m_defaultFileName = "RenvivikWebService.xml";
            m_defaultRegAppKeyName = "PelnoVio";
        }

        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);
            // Unlike PelnoVioHelper, this helper fills the WebServiceSQL keys from the WebService
            // fields of the selection, not the SynAPI ones. No other credentials follow the common
            // and multi-tenant entries.
            updatedValues.Add(new ConfigModel { Name = "WebServiceSQLUserName", Value = selection.WebServiceUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "WebServiceSQLPassword", Value = selection.WebServicePassword, Type = ConfigType.Password });

            return updatedValues;
        }
    }
}
