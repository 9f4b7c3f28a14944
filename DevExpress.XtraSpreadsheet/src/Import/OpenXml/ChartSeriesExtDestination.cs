/*
 * Reads one extension entry of a chart series and dispatches its children by element name. Only
 * invertSolidFillFmt has a handler: it opens an InvertSolidFillFormatDestination when the series
 * supports that format, and an empty destination otherwise. The static handler gets the series,
 * set by the constructor, back through the importer's current destination.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    #region Using Directives

    using System.Xml;
    using DevExpress.Office;
    using DevExpress.Office.Model;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    #endregion

    public class ChartSeriesExtDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        #region StaticFields
        /// <summary>
        /// Built once and shared by every instance, which is why handlers are static and reach the
        /// series through GetThis.
        /// </summary>
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        #endregion

        readonly ISeries series;

        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            result.Add("invertSolidFillFmt", OnInvertSolidFillFormat);
            return result;
        }

        /// <summary>
        /// Assumes the importer's top destination is this instance, as it is while its own handler
        /// table dispatches a child; any other destination type makes the cast throw.
        /// </summary>
        static ChartSeriesExtDestination GetThis(SpreadsheetMLBaseImporter importer) {
            return (ChartSeriesExtDestination)importer.PeekDestination();
        }

        public ChartSeriesExtDestination(SpreadsheetMLBaseImporter importer, ISeries series)
            : base(importer) {
            this.series = series;
        }

        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }

        static Destination OnInvertSolidFillFormat(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            // Series types without this interface get an EmptyDestination in place of the
            // invert-format reader, so nothing from the element is stored on them.
            ISupportsInvertSolidFillFormat seriesWithInvertSolidFillFormat = GetThis(importer).series as ISupportsInvertSolidFillFormat;
            if (seriesWithInvertSolidFillFormat != null)
                return new InvertSolidFillFormatDestination(importer, seriesWithInvertSolidFillFormat);
            else
                return new EmptyDestination<SpreadsheetMLBaseImporter>(importer);
        }
    }
}
