/*
 * Reads a chart series' extension list and opens a ChartSeriesExtDestination for each ext child.
 * Each one gets the same series this destination was built with, so nested handlers can still
 * reach it.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    #region Using Directives
    
    using System.Xml;
    using DevExpress.Office;
    using DevExpress.Office.Model;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    #endregion
    
    public class ChartSeriesExtListDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        #region StaticFields
        /// <summary>
        /// Shared across instances, so the static OnExt recovers per-instance state with GetThis.
        /// </summary>
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        #endregion

        readonly ISeries series;

        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            result.Add("ext", OnExt);
            return result;
        }

        /// <summary>
        /// Valid only while this instance is the importer's current destination, which the
        /// handler-table dispatch relies on.
        /// </summary>
        static ChartSeriesExtListDestination GetThis(SpreadsheetMLBaseImporter importer) {
            return (ChartSeriesExtListDestination)importer.PeekDestination();
        }

        public ChartSeriesExtListDestination(SpreadsheetMLBaseImporter importer, ISeries series)
            : base(importer) {
            this.series = series;
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }

        static Destination OnExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            // Every ext element gets its own destination, and the series reference is passed
            // through unchanged, so all ext entries in one list target the same series.
            ISeries series = GetThis(importer).series;
            return new ChartSeriesExtDestination(importer, series);
        }
    }
}
