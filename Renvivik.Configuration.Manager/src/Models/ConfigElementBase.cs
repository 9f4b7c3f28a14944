using Renvivik.Extensions;
using Renvivik.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace Renvivik.Configuration.Manager.Models
{
    /// <summary>
    /// Holds one application's settings as an ordered list of ConfigModel entries, and converts
    /// them to a table, a dictionary or an XML document.
    /// </summary>
    public class ConfigElementBase : Interfaces.IConfig
    {
        /// <summary>
        /// Key passed to SynEncrypt and SynDecrypt, so a value written by ElementListToDictionary
        /// is read back by the same key in ElementListToDataTable.
        /// </summary>
        private const string AppUniqueId = "{APP-UNIQUE-ID-PLACEHOLDER}";

        protected List<ConfigModel> configElements = new List<ConfigModel>();
        /// <summary>
        /// Maps an outdated saved key to its current name; RenameElements applies it before loaded
        /// values are matched.
        /// </summary>
        protected Dictionary<string, string> nodesToReplace = new Dictionary<string, string>();
        /// <summary>
        /// Each updated name must already exist in the list, or FirstOrDefault returns null and
        /// setting Value throws. Names not in updatedConfigs keep their value.
        /// </summary>
        public void MergeConfigElements(List<ConfigModel> updatedConfigs)
        {
            updatedConfigs.ForEach(u =>
            {
                configElements.Where(e => e.Name.Equals(u.Name)).FirstOrDefault().Value = u.Value;
            });
        }

        /// <summary>
        /// Needs at least one element, since First() throws on an empty list. Columns come from the
        /// ConfigModel property names, so "Name", "Value", "Default" and "Type" must stay property
        /// names for SetField to find them.
        /// </summary>
        public DataTable ElementListToDataTable()
        {
            var table = new DataTable();

            foreach (var prop in configElements.First().GetType().GetProperties())
            {
                table.Columns.Add(new DataColumn(prop.Name));
            }

            var rows = configElements.Select(r => {

                var row = table.NewRow();
                row.SetField("Name", r.Name);

                switch (r.Type)
                {
                    case ConfigType.Password:
                        // An empty or missing password stays an empty string rather than passing
                        // through a decrypt call.
                        var pwd = "";
                        if (!r.Value.IIsNullOrEmpty())
                        {
                            //attempt to decrypt value first
                            try
                            {
                                // Values are tried with Decrypt first; anything it rejects falls
                                // back to SynDecrypt, the format ElementListToDictionary writes.
                                pwd = RenvivikEncryptUtils.Decrypt(r.Value);
                            }
                            catch
                            {
                                //legacy syneg. if it fails dont worry, its likely it wasnt encrypted with common decrypt
                                pwd = RenvivikEncryptUtils.SynDecrypt(r.Value, AppUniqueId);
                            }
                        }

                        row.SetField("Value", pwd);
                        break;
                    // Comment rows show their fixed text from Default in the Value column,
                    // whatever was loaded for them.
                    case ConfigType.Comment:
                        row.SetField("Value", r.Default);
                        break;
                    default:
                        row.SetField("Value", r.Value);
                        break;
                }

                row.SetField("Default", r.Default);
                row.SetField("Type", r.Type);
                return row;
            
            });

            // Rows are added only here, since NewRow creates a row without attaching it; the lazy
            // Select runs during this loop.
            foreach (var x in rows)
            {
                table.Rows.Add(x);
            }

            return table;
        }

        /// <summary>
        /// Used when writing keys to section and to compare with original keys before writing them
        /// </summary>
        public Dictionary<string, string> ElementListToDictionary()
        {
            //synencrypt password field if not empty
            return configElements.ToDictionary(x => x.Name, x => x.Type == ConfigType.Password && !x.Value.IIsNullOrEmpty() ? RenvivikEncryptUtils.SynEncrypt(x.Value, AppUniqueId) : x.Value);
        }

        /// <summary>
        /// Writes values as held, with no encryption of passwords. Each Name becomes an element
        /// name, so a name must be a valid XML name; "log4net.Internal.Debug" is one, since dots
        /// are allowed.
        /// </summary>
        public System.Xml.Linq.XDocument ElementListToXmlDocument()
        {
            //Create an XML document object (used only for writing to xml file)
            XDocument configFile = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement("CustomSettings"));

            foreach (var item in configElements.ToList())
            {
                configFile.Root.Add(new XElement(item.Name, item.Value));
            }

            return configFile;
        }


        /// <summary>
        /// Replaces the whole list with the table rows, so rows removed from the table drop their
        /// settings.
        /// </summary>
        public void SaveDataTableToList(DataTable source)
        {
            configElements = ConvertDataTableToConfigModelList(source);
        }

        /// <summary>
        /// Loads the configuration.
        /// </summary>
        /// <param name="loadedElements">The loaded elements.</param>
        protected void LoadConfiguration(Dictionary<string, string> loadedElements)
        {
            //sorting out configuration
            if (loadedElements.IAny())
            {
                //Rename any config elements keys to match new form config elements
                foreach (var item in RenameElements(loadedElements))
                {
                    // Loaded keys with no matching element are ignored, so retired settings are
                    // dropped on the next save.
                    if (configElements.Any(item2 => item2.Name == item.Key))
                    {
                        //then try and populate form config elements with the loaded config elements if they have the matching name
                        configElements.Where(item1 => item1.Name == item.Key).First().Value = item.Value;
                    }
                }
            }
            else
            {
                /// Loaded configuration is empty, loop through all form config elements and 
                /// populate form config elements with the Default value so that values aren't empty by default
                foreach (var defaultElement in configElements)
                {
                    // Only used when nothing was loaded: every element, comments included, starts
                    // from its Default.
                    configElements.Where(item1 => item1.Name == defaultElement.Name).First().Value = defaultElement.Default;
                }
            }
        }


        /// <summary>
        /// Changes the caller's dictionary in place. Add throws if the new key is already present,
        /// which happens when a file holds both the old and the new name.
        /// </summary>
        private Dictionary<string, string> RenameElements(Dictionary<string, string> allElements)
        {
            //Rename any element keys as per mapping
            foreach (var item in nodesToReplace)
            {
                if (allElements.ContainsKey(item.Key))
                {
                    // Adding before removing keeps the value readable; the old key is then dropped
                    // so it is not matched again.
                    allElements.Add(item.Value, allElements[item.Key]);
                    allElements.Remove(item.Key);
                }
            }

            return allElements;

        }

        private List<Models.ConfigModel> ConvertDataTableToConfigModelList(DataTable source)
        {
            // Type is parsed case-insensitively; an unknown or empty type text makes Enum.Parse
            // throw and the whole conversion fails.
            return source.AsEnumerable().Select(row => new ConfigModel()
            {
                Name = row["Name"].IToString(),
                Value = row["Value"].IToString(),
                Default = row["Default"].IToString(),
                Type = (ConfigType)Enum.Parse(typeof(ConfigType), row["Type"].IToString(), true)
            }).ToList();

        }
    }
}
