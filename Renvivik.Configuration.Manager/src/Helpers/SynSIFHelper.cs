/*
 * Maps a database selection to SIF entries, with SynSIF.xml as the default file name and SynSIF as
 * the registry key. CreateConfigHelper returns SynSIF for either SIF marker DLL.
 */
using Renvivik.Configuration.Manager.Models;
using Renvivik.Configuration.Manager.Helpers;
using Renvivik.Configuration.Manager;
using Renvivik.Extensions;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class SynSIFHelper : AppConfigHelperBase
    {
        public SynSIFHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "SynSIF.xml";
            m_defaultRegAppKeyName = "SynSIF";
        }

        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);
            // The SIF credentials follow the common and multi-tenant entries. They are taken from
            // SIFUsername and SIFPassword, with the password tagged ConfigType.Password.
            updatedValues.Add(new ConfigModel { Name = "SynSIFUserName", Value = selection.SIFUsername, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "SynSIFPassword", Value = selection.SIFPassword, Type = ConfigType.Password });

            return updatedValues;
        }
    }
}
