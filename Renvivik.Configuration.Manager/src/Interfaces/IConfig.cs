/*
 * Operations on a held list of configuration elements: converting it to a DataTable, dictionary or
 * XML document, saving a DataTable back, and merging updated entries in.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

namespace Renvivik.Configuration.Manager.Interfaces
{
    public interface IConfig
    {
        DataTable ElementListToDataTable();
        void SaveDataTableToList(DataTable source);
        Dictionary<string, string> ElementListToDictionary();
        XDocument ElementListToXmlDocument();
        void MergeConfigElements(List<ConfigModel> updatedConfigs);
    }
}
