/*
 * Bundles a maintenance record DataSet with its table definition, CSV rendering settings and an
 * update procedure name for one group.
 */
using System.Data;

namespace Renvivik.Model
{
    public class MaintenanceNavBarGroupDataModel
    {
        public DataSet MaintenanceRecordDataSet { get; set; }

        public string NumberOfColumnsToRenderCSV { get; set; }

        public string GroupHeadersCSV { get; set; }

        public string UpdateProcName { get; set; }

        public DataTable PelnoVioTableDefinition { get; set; }

        /// <summary>
        /// Leaves every property null, for object initialisers or for code that fills the
        /// properties afterwards.
        /// </summary>
        public MaintenanceNavBarGroupDataModel()
        {

        }

        /// <summary>
        /// Leaves PelnoVioTableDefinition null. It has to be set separately.
        /// </summary>
        public MaintenanceNavBarGroupDataModel(
            DataSet dsMaintenanceRecord, 
            string numberOfColumnsToRenderCSV,
            string groupHeadersCSV,
            string updateProcName)
        {
            // The CSV strings are stored as given, without being split or checked.
            MaintenanceRecordDataSet = dsMaintenanceRecord;
            NumberOfColumnsToRenderCSV = numberOfColumnsToRenderCSV;
            GroupHeadersCSV = groupHeadersCSV;
            UpdateProcName = updateProcName;
        }

    }
}
