/*
 * Maps a database selection to entries for SynAPI.xml, stored under the PelnoVio registry key.
 */
using System;
using System.Collections.Generic;
using Renvivik.Configuration.Manager.Models;

namespace Renvivik.Configuration.Manager.Helpers
{
    /// <summary>
    /// Helper for the database WCF service. It fills the WebServiceSQL keys from the SynAPI fields,
    /// as PelnoVioHelper does.
    /// </summary>
    public class SynApiHelper : AppConfigHelperBase
    {
        public SynApiHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "SynAPI.xml";
            m_defaultRegAppKeyName = "PelnoVio";
        }

        /// <summary>
        /// Builds the server and database pair, then the multi-tenant entries, then the
        /// WebServiceSQL pair. The password is tagged ConfigType.Password, as every secret in these
        /// helpers is.
        /// </summary>
        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);
            updatedValues.Add(new ConfigModel { Name = "WebServiceSQLUserName", Value = selection.SynAPIUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "WebServiceSQLPassword", Value = selection.SynAPIPassword, Type = ConfigType.Password });

            return updatedValues;
        }
    }
}
