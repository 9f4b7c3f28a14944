/*
 * Reads the invertSolidFillFmt extension of a chart series, whose only handled child is spPr.
 * ChartShapePropertiesDestination parses that child and is given the series' InvertSolidFillFormat
 * object as its target.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    #region Using Directives

    using System.Xml;
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    #endregion

    public class InvertSolidFillFormatDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        #region StaticFields
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        #endregion

        /// <summary>
        /// Typed to the interface, not ISeries, because ChartSeriesExtDestination casts and
        /// null-checks the series before it builds this destination.
        /// </summary>
        readonly ISupportsInvertSolidFillFormat series;

        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            result.Add("spPr", OnShapeProperties);
            return result;
        }

        static InvertSolidFillFormatDestination GetThis(SpreadsheetMLBaseImporter importer) {
            return (InvertSolidFillFormatDestination)importer.PeekDestination();
        }

        public InvertSolidFillFormatDestination(SpreadsheetMLBaseImporter importer, ISupportsInvertSolidFillFormat series)
            : base(importer) {
            this.series = series;
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }

        /// <summary>
        /// Adds no state of its own; it only forwards the series' InvertSolidFillFormat object to
        /// the shape-properties reader.
        /// </summary>
        static Destination OnShapeProperties(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            ISupportsInvertSolidFillFormat series = GetThis(importer).series;
            return new ChartShapePropertiesDestination(importer, series.InvertSolidFillFormat);
        }
    }
}
