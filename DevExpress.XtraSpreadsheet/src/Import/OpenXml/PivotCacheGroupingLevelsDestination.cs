/*
 * Reads groupLevel elements into a grouping-level collection passed in by the caller. The static
 * handler reaches the collection through the destination on top of the importer's stack, appends a
 * new empty level and returns a child destination that fills that level from the element.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Xml;

    /// <summary>
    /// Creates one PivotCacheGroupingLevel for each groupLevel child.
    /// </summary>
    public class PivotCacheGroupingLevelsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        /// <summary>
        /// Set by the constructor and only appended to here, so any levels already in it stay ahead
        /// of the new ones.
        /// </summary>
        readonly PivotCacheGroupingLevelCollection collection;

        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            handlerTable.Add("groupLevel", OnGroupLevel);
            return handlerTable;
        }
        static Destination OnGroupLevel(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            PivotCacheGroupingLevelCollection collection = GetThis(importer).collection;
            // The level joins the collection before the child destination fills it, so collection
            // order matches element order.
            PivotCacheGroupingLevel level = new PivotCacheGroupingLevel();
            collection.Add(level);
            return new PivotCacheGroupingLevelDestination(importer, level);
        }
        /// <summary>
        /// Handlers are static, so this cast is how they reach the instance; it throws if another
        /// destination is on top.
        /// </summary>
        static PivotCacheGroupingLevelsDestination GetThis(SpreadsheetMLBaseImporter importer) {
            return (PivotCacheGroupingLevelsDestination)importer.PeekDestination();
        }
        public PivotCacheGroupingLevelsDestination(SpreadsheetMLBaseImporter importer, PivotCacheGroupingLevelCollection collection)
            : base(importer) {
            this.collection = collection;
        }
        #region ElementHandlerTable
        /// <summary>
        /// Built once and shared by every instance; this table maps only groupLevel.
        /// </summary>
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
        #endregion
    }
}
