/*
 * Maps a database selection to arrival and departure terminal entries, with Config.xml as the
 * default file name and RenvivikArrivalDepartureTerminal as the registry key.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class SynSADTHelper : AppConfigHelperBase
    {
        public SynSADTHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "Config.xml";
            m_defaultRegAppKeyName = "RenvivikArrivalDepartureTerminal";
        }

        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);

            // One SADT login serves both the main database and the Crystal connection.
            updatedValues.Add(new ConfigModel { Name = "DatabaseUserName", Value = selection.SADTDatabaseUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "DatabasePassword", Value = selection.SADTDatabasePassword, Type = ConfigType.Password });

            // The Crystal keys repeat values already in the list. CrystalDatabaseName equals the
            // DatabaseName entry, and the user name and password reuse the SADT pair, so changing
            // one selection field changes both connections.
            updatedValues.Add(new ConfigModel { Name = "CrystalDatabaseName", Value = selection.SelectedDatabaseName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "CrystalDatabaseUserName", Value = selection.SADTDatabaseUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "CrystalDatabasePassword", Value = selection.SADTDatabasePassword, Type = ConfigType.Password });
            
            return updatedValues;
        }
    }
}
