/*
 * Abstract base for settings objects that load themselves from an XML file as soon as they are
 * constructed. The constructor stores the reflection type and calls LoadFromFile. LoadFromFile
 * reads the file at FullFileName into a DataSet and passes the first row of its first table, with
 * that type, to the inherited LoadRecord. FullFileName combines the Directory and FileName
 * properties, and each of these falls back to outside sources when nothing is assigned.
 */
using System.Data;
using System.IO;
using System.Configuration;
using System;
using System.Reflection;
using log4net;
using Renvivik.Extensions;
using FastMember;
using System.Text;
using Renvivik.Interface;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    public abstract class ConfigFileBase : RenvivikBaseRecord, IConfigFileSettings
    {
        /// <summary>
        /// A single logger, shared by all instances and named after the declaring type.
        /// </summary>
        private static readonly ILog _log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string m_FileName;

        private string m_Directory;

        // type to use to reflect back onto 'this'
        protected Type typeToBeReflected;

        /// <summary>
        /// The directory plus FileName with .xml appended, for example the default Renvivik gives
        /// Renvivik.xml.
        /// </summary>
        public virtual string FullFileName
        {
            get
            {
                // Example: a FileName of Renvivik and a directory D give Path.Combine(D,
                // "Renvivik.xml"), since .xml is always appended.
                string filename = string.Format("{0}.xml", FileName);
                return Path.Combine(Directory, filename);
            }
        }

        public virtual string Directory
        {
            get
            {
                // A stored value is used only if it is not whitespace, so a whitespace-only value
                // that the setter accepted is ignored here.
                if (!string.IsNullOrWhiteSpace(m_Directory)) { return m_Directory; }
                // The registry result is not stored in m_Directory, so every read repeats the
                // lookup and the existence check.
                string directory = RenvivikRegistryUtils.GetRegistryValue("PelnoVio", "Config File Directory", @"C:\InetPub\wwwRoot\PelnovioCfg").ToString();
                if (!System.IO.Directory.Exists(directory))
                {
                    // When the registry path does not exist on disk, the current directory is used
                    // instead.
                    directory = RenvivikFileUtils.GetCurrentDirectory();
                }
                return directory;
            }
            set
            {
                // Null or empty assignments are ignored, so once a directory is set it cannot be
                // cleared back to the registry fallback.
                if (!string.IsNullOrEmpty(value) && m_Directory != value)
                {
                    m_Directory = value;
                }
            }
        }

        public virtual string FileName
        {
            // Order of precedence: the assigned name, then the RenvivikConfigFileName app setting,
            // then Renvivik.
            get
            {
                if (!string.IsNullOrEmpty(m_FileName))
                {
                    return m_FileName;
                }
                else if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RenvivikConfigFileName"]))
                {
                    return ConfigurationManager.AppSettings["RenvivikConfigFileName"];
                }
                else
                {
                    return "Renvivik";
                }
            }
            set
            {
                // Null or empty assignments are ignored, so an assigned name cannot be cleared
                // back to the app-setting fallback.
                if (!string.IsNullOrEmpty(value) && m_FileName != value)
                {
                    m_FileName = value;
                }
            }
        }

        public ConfigFileBase(Type typeToBeReflected)
        {
            this.typeToBeReflected = typeToBeReflected;

            // The file loads here, before any derived constructor body runs, so derived overrides
            // of FileName or Directory run on a partly built object. Assigning those properties
            // later does not reload the file.
            LoadFromFile();
        }

        private void LoadFromFile()
        {
            DataSet dsConfigFile = new DataSet();
            try
            {
                _log.DebugFormat("Using config file in: [{0}]", FullFileName);
                dsConfigFile.ReadXml(FullFileName);
            }
            catch (Exception ex)
            {
                // Any read failure, such as a missing file or malformed XML, becomes an
                // ApplicationException whose text holds the path and the original message.
                throw new ApplicationException(string.Format("There was a problem accessing the {0} config file. ", FullFileName) + ex.Message);
            }

            // When there are no tables or the first table has no rows, nothing is loaded and the
            // properties keep their defaults. Otherwise only the first row of the first table is
            // used.
            if (dsConfigFile != null && dsConfigFile.Tables != null && dsConfigFile.Tables.Count > 0
                && dsConfigFile.Tables[0] != null && dsConfigFile.Tables[0].Rows != null && dsConfigFile.Tables[0].Rows.Count > 0)
            {
                Type reflectType = typeof(ConfigFileBase);
                // When no reflection type was given, ConfigFileBase itself is used.
                if (typeToBeReflected != null) { reflectType = typeToBeReflected; }

                LoadRecord(dsConfigFile.Tables[0].Rows[0], reflectType);
            }
        }
    }
}
