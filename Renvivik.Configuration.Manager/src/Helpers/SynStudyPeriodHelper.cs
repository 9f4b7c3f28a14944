/*
 * Maps a database selection to StudyPeriod entries, with RenvivikStudyPeriod.xml as the default
 * file name and PelnoVio as the registry key.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class SynStudyPeriodHelper : AppConfigHelperBase
    {
        public SynStudyPeriodHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "RenvivikStudyPeriod.xml";
            m_defaultRegAppKeyName = "PelnoVio";
        }

        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);
            // GetMultiTenantValues may already have added override entries from the override
            // fields. That happens when appType is PelnoVioStudyPeriod, the database is the shared
            // one and the multi-tenant flag is present. In that case these StudyPeriod values
            // repeat the same names and come last.
            updatedValues.Add(new ConfigModel { Name = "OverrideUserName", Value = selection.StudyPeriodUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "OverridePassword", Value = selection.StudyPeriodPassword, Type = ConfigType.Password });

            return updatedValues;
        }
    }
}
