/*
 * Builds the list of configuration entries that a database selection turns into, and is shared by
 * the per-application helpers. Derived helpers set the three fields in their constructors. They
 * override MapDatabaseSelectionToConfiguration, call GetCommonSelectionValues and then
 * GetMultiTenantValues, and finally append their own credential keys. Both shared methods append
 * to the list they are given and return that same list, so the order of entries follows the order
 * of calls.
 */
using Renvivik.Configuration.Manager.Interfaces;
using Renvivik.Configuration.Manager.Models;
using Renvivik.Extensions;
using System;
using System.Collections.Generic;
using static Renvivik.Common.RenvivikCommon;

namespace Renvivik.Configuration.Manager.Helpers
{
    public class AppConfigHelperBase : IAppHelper
    {
        /// <summary>
        /// Read only by GetMultiTenantValues, where it decides whether override credentials go into
        /// the list.
        /// </summary>
        public RenvivikApplication appType;
        public string m_defaultFileName;
        public string m_defaultRegAppKeyName;

        public AppConfigHelperBase()
        {
            
        }

        /// <summary>
        /// The base mapping returns an empty list, and the derived helpers replace it.
        /// </summary>
        public virtual List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager manager, DatabaseSelectionModel selection)
        {
            return new List<ConfigModel>();
        }

        public List<ConfigModel> GetCommonSelectionValues(List<ConfigModel> updatedValues, DatabaseSelectionModel selection)
        {
            updatedValues.Add(new ConfigModel { Name = "DatabaseServer", Value = selection.SelectedServerName, Type = ConfigType.String });
            updatedValues.Add(new ConfigModel { Name = "DatabaseName", Value = selection.SelectedDatabaseName, Type = ConfigType.String });

            return updatedValues;
        }

        public List<ConfigModel> GetMultiTenantValues(List<ConfigModel> updatedValues, ConfigManager configuration, DatabaseSelectionModel selection)
        {
            // Nothing is added when the existing MultiTenantApplicationFlag attribute is null or
            // empty as IIsNullOrEmpty judges it, so only configurations that already carry the
            // flag receive a new value for it.
            if (configuration.GetAttribute("MultiTenantApplicationFlag").IIsNullOrEmpty(true) == false)
            {
                // The shared database name is matched ignoring case. StudyPeriod always gets the
                // override credentials here, and PelnoVio gets them only in override authentication
                // mode.
                if ((selection.SelectedDatabaseName.IEquals(RenvivikSharedDatabaseName, StringComparison.OrdinalIgnoreCase)) && (((appType == RenvivikApplication.PelnoVio) && configuration.GetAttribute("AuthenticationMode").ToLower() == AuthenticationMethodEnum.OverrideAuthentication.GetStringValue().ToLower()) || (appType == RenvivikApplication.PelnoVioStudyPeriod)))
                {
                    updatedValues.Add(new ConfigModel { Name = "OverrideUserName", Value = selection.OverrideUserName, Type = ConfigType.String });
                    updatedValues.Add(new ConfigModel { Name = "OverridePassword", Value = selection.OverridePasswordEncrypted, Type = ConfigType.Password });
                    updatedValues.Add(new ConfigModel { Name = "MultiTenantApplicationFlag", Value = "True", Type = ConfigType.String });
                }
                else
                {
                    // Reaching here with the shared database name writes True without override
                    // credentials, for example for SynCommPortal on the shared database or for
                    // PelnoVio outside override mode. Any other database name writes False.
                    if ((selection.SelectedDatabaseName.IEquals(RenvivikSharedDatabaseName, StringComparison.OrdinalIgnoreCase)) && ((appType != RenvivikApplication.PelnoVio) || (appType != RenvivikApplication.PelnoVioStudyPeriod)))
                    {
                        updatedValues.Add(new ConfigModel { Name = "MultiTenantApplicationFlag", Value = "True", Type = ConfigType.String });
                    }
                    else
                    {
                        updatedValues.Add(new ConfigModel { Name = "MultiTenantApplicationFlag", Value = "False", Type = ConfigType.String });
                    }
                }
            }

            return updatedValues;
        }

        public string GetRegistryKeyName()
        {
            return m_defaultRegAppKeyName;
        }

        public string GetDefaultFileName()
        {
            return m_defaultFileName;
        }
    }
}
