using Renvivik.Common;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    /// <summary>
    /// Configuration Startup
    /// </summary>
    public class ConfigFileSetting
    {
        /// <summary>
        /// Configuration File Name
        /// </summary>
        public string defaultConfigFileName { get; set; }
        /// <summary>
        /// Configuration File Directory
        /// </summary>
        public string defaultConfigFileDirectory { get; set; }
        /// <summary>
        /// App Settings Configuration File Name
        /// </summary>
        public string appSettingsConfigFileName { get; set; }

    }
}
