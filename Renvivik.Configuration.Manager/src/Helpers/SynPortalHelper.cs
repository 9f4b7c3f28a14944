/*
 * Maps a database selection to portal entries, with SynCommPortal.xml as the default file name. It
 * uses its own SynCommPortal registry key rather than the PelnoVio key most helpers share.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class SynPortalHelper : AppConfigHelperBase
    {
        public SynPortalHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "SynCommPortal.xml";
            m_defaultRegAppKeyName = "SynCommPortal";
        }

        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);
            // The SQL login goes under SQLUserName and SQLUserPassword. The password value is the
            // selection's encrypted field rather than a plain one.
            updatedValues.Add(new ConfigModel { Name = "SQLUserName", Value = selection.PortalUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "SQLUserPassword", Value = selection.PortalPasswordEncrypted, Type = ConfigType.Password });

            return updatedValues;
        }

    }
}
