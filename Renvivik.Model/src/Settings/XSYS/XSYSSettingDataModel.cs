using System;

namespace Renvivik.Model.Settings.XSYS
{
    /// <summary>
    /// Returns a list of XSYS core mapping interfaces
    /// </summary>
    public class InterfaceVersion
    {
        public string Version { get; set; }
    }

    public class XSYSCentrallyManagedLock
    {
        /// <summary>
        /// Both placeholder texts remain unless set, so an unconfigured lock still shows them.
        /// </summary>
        public string Type = "default type";
        public string Description = "default description";
    }

    /// <summary>
    /// Class used to save mapping rows - sent individually via jsSettings Saving 
    /// </summary>
    public class XSYSLookupMappingSave : SettingsSave
    {
        public string Direction;
    }
}
