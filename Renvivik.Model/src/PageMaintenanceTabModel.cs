/*
 * Holds the same five values as MaintenanceNavBarGroupDataModel, but has no constructors and is
 * filled only through its setters.
 */
using System.Data;

namespace Renvivik.Model
{
    public class PageMaintenanceTabModel
    {
        public DataSet MaintenanceRecordDataSet { get; set; }
        public DataTable PelnoVioTableDefinition { get; set; }
        public string NumberOfColumnsToRenderCSV { get; set; }
        public string GroupHeadersCSV { get; set; }
        public string UpdateProcName { get; set; }
    }
}
