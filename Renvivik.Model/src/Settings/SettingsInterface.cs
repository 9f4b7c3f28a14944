using System.Collections.Generic;

namespace Renvivik.Model.Settings
{
    public class SettingsSaveError
    {
        public string ID;
        public string Title;
        public string Error;
    }

    /// <summary>
    /// Type is null when no vendor type is set. RowVersion is carried as a string.
    /// </summary>
    public class TrustedVendor
    {
        public int TrustedVendorSeq { get; set; }
        public string Name { get; set; }
        public System.Guid GUID { get; set; }
        public string SharedSecret { get; set; }
        public string RowVersion { get; set; }
        public bool Enabled { get; set; }
        public VendorType? Type { get; set; }
    }

    /// <summary>
    /// Base for SIFSave and XSYSLookupMappingSave, so fields added here reach both.
    /// </summary>
    public class SettingsSave
    {
        public string ID;
        public string Title;
        public string Value;
        public string Version;
    }

    public class SettingsInterface
    {
        public string code;
        public string description;
        public string settinguikey;

    }

    public class SettingsLoadError
    {
        public string Description;
    }

    ///<summary>
    /// Class used to populate a specific settings Dropdown 
    ///<remarks>
    ///Repeated to ensure there is not conflict with JSSETTINGS ( duplicated to ensure there is not potential issues )
    ///</remarks>
    ///</summary>
    public class SettingsLookupMenuItem
    {
        public string Code;
        public string Name;
    }

    ///<summary>
    /// Class used to populate JSSETTINGS from renviviks SYNDATA.SETTINGSDEFINITION table
    ///</summary>
    public class SettingsModel
    {
        public string ID;
        /// <summary>
        /// SaveObj and Value are typed object, so whatever shape is assigned is serialized as
        /// given.
        /// </summary>
        public object SaveObj;
        public string Title;
        public string Parent;
        public string ParentDefinitionSeq;
        public string NodeTitle;
        public string Description;
        public string ReadOnly;
        /// <summary>
        /// Its fields default to placeholder texts unless they are set.
        /// </summary>
        public XSYS.XSYSCentrallyManagedLock Locked;
        /// <summary>
        /// Starts empty so nodes can be nested without a null check. SelectOptions, by contrast,
        /// starts null.
        /// </summary>
        public List<SettingsModel> SubSettings = new List<SettingsModel>();
        public string Type;
        public string ViewType;
        public object Value;
        public SettingsLoadError Error;
        public string RowVersion;
        public List<SettingsLookupMenuItem> SelectOptions;
    }
}
