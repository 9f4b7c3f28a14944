/*
 * Maps a database selection to PelnoVio configuration entries, with Renvivik.xml as the default
 * file name and PelnoVio as the registry key.
 */
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Configuration.Manager.Models;
using Renvivik.Extensions;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class PelnoVioHelper : AppConfigHelperBase
    {
        public PelnoVioHelper(RenvivikApplication type)
        {
            appType = type;
            m_defaultFileName = "Renvivik.xml";
            m_defaultRegAppKeyName = "PelnoVio";
        }

        /// <summary>
        /// Appends, in order, the server and database, the multi-tenant entries, and the
        /// UserFormSimple and WebServiceSQL credentials, the latter taken from the SynAPI fields.
        /// In override authentication mode it then adds the override credentials from the Renvivik
        /// account.
        /// </summary>
        public override List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager existingConfiguration, DatabaseSelectionModel selection)
        {
            var updatedValues = new List<ConfigModel>();

            updatedValues = GetCommonSelectionValues(updatedValues, selection);
            updatedValues = GetMultiTenantValues(updatedValues, existingConfiguration, selection);
            updatedValues.Add(new ConfigModel { Name = "UserFormSimpleSqlUserName", Value = selection.UserFormSimpleUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "UserFormSimpleSqlPassword", Value = selection.UserFormSimplePassword, Type = ConfigType.Password });
            updatedValues.Add(new ConfigModel { Name = "WebServiceSQLUserName", Value = selection.SynAPIUserName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "WebServiceSQLPassword", Value = selection.SynAPIPassword, Type = ConfigType.Password });

            // Both sides are lowercased, so the mode matches regardless of case. With the
            // multi-tenant flag present on the shared database, GetMultiTenantValues has already
            // added OverrideUserName and OverridePassword from the override fields. These later
            // entries then repeat those names with the Renvivik account values.
            if (existingConfiguration.GetAttribute("AuthenticationMode").ToLower() == AuthenticationMethodEnum.OverrideAuthentication.GetStringValue().ToLower())
            {
                updatedValues.Add(new ConfigModel { Name = "OverrideUserName", Value = selection.RenvivikUserName, Type = ConfigType.String });
                updatedValues.Add(new ConfigModel { Name = "OverridePassword", Value = selection.RenvivikPasswordEncrypted, Type = ConfigType.Password });
            }

            return updatedValues;            
        }            
    }
}
