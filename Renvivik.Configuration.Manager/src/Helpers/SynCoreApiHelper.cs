/*
 * Maps a database selection to Core API entries: the common server and database pair, the
 * multi-tenant entries, and then the SynCoreAPI credential pair.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    /// <summary>
    /// Core API helper. It uses the PelnoVio registry key and writes RenvivikCoreAPI.xml by default.
    /// </summary>
    public class SynCoreApiHelper : AppConfigHelperBase
    {
        public SynCoreApiHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "RenvivikCoreAPI.xml";
            m_defaultRegAppKeyName = "PelnoVio";
        }

        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);

            // These two keys are the only ones that differ from the other helpers. Their values
            // come from the CoreAPI fields of the selection, and the password is tagged
            // ConfigType.Password.
            updatedValues.Add(new ConfigModel { Name = "SynCoreAPIUserName", Value = selection.CoreAPIUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "SynCoreAPIPassword", Value = selection.CoreAPIPassword, Type = ConfigType.Password });

            return updatedValues;
        }
    }
}
