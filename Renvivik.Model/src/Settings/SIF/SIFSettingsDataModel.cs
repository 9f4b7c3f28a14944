/*
 * Shapes for consumer settings and lookup mappings. A consumer holds contexts, a context holds
 * services and a service holds permissions. Every nested list starts empty rather than null, and
 * flags and row versions are kept as strings. A mapping response pairs its rows with menu items,
 * and each row can carry its own load error.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Settings.SIF
{
    /// <summary>
    /// Returns a list of valid consumers
    /// </summary>
    public class Consumer
    {
        public string ID;
        public string RowVersion;
    }

    public class UpdateConsumer
    {
        public string ID;
        public string Name;
        public string ApplicationKey;
        public string SharedSecret;
        public string Enabled;
        public string RowVersion;
    }

    public class ConsumerEnvironmentPermissionsResponse
    {
        public string ConsumerID;
        public string Name;
        /// <summary>
        /// Starts as an empty list, so callers can add contexts without a null check.
        /// </summary>
        public List<ConsumerContext> ContextList = new List<ConsumerContext>();
    }

    public class ConsumerContext
    {
        public string EnvironmentID;
        public string InterfaceVersion;
        public string ContextType;
        public string Enabled;
        public string RowVersion;
        /// <summary>
        /// Each context starts with an empty service list, and each service below starts with an
        /// empty permission list.
        /// </summary>
        public List<ConsumerService> Services = new List<ConsumerService>();
    }

    public class ConsumerService
    {
        public string Name;
        public string Description;

        public List<ServicePermission> Permissions = new List<ServicePermission>();
    }

    public class ServicePermission
    {
        public string Name;
        public string Enabled;
        public string ID;
        public string RowVersion;
    }

    public class PairValue
    {
        public string Name;
        public string Value;
    }

    public class XSYSLookupMapping
    {
        public string InterfaceCode;
        public string InterfaceVersion;
        public string LookupTable;
        public string Direction;
    }

    public class XSYSLookupMappingResponse
    {
        /// <summary>
        /// Rows and Mappings are separate lists that start empty, and nothing here keeps their
        /// lengths equal.
        /// </summary>
        public List<XSYSLookupMappingResponseRow> Rows = new List<XSYSLookupMappingResponseRow>();
        public List<SettingsLookupMenuItem> Mappings = new List<SettingsLookupMenuItem>();
    }

    public class XSYSLookupMappingResponseRow
    {
        public string ID;
        public string Code;
        public string IsActive;
        public string Description;
        public string Value;
        public string RowVersion;
        public string MappedDescription;
        /// <summary>
        /// Null unless loading this row failed.
        /// </summary>
        public SettingsLoadError Error;
    }

    /// <summary>
    /// Adds no members to SettingsSave.
    /// </summary>
    public class SIFSave: SettingsSave
    {
    }
}
