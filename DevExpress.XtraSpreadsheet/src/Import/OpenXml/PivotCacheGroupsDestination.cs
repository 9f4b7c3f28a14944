/*
 * Turns each group child element into a new group object, appends it to a collection that the
 * caller supplies, and hands the group to a separate destination for its contents. Groups keep
 * document order. This destination reads no attributes itself.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Xml;

    public class PivotCacheGroupsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        readonly PivotCacheGroupCollection groups;

        #region ElementHandlerTable
        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            // Only group children are mapped. Any other child name gets no handler from this
            // table.
            handlerTable.Add("group", OnGroup);
            return handlerTable;
        }
        static Destination OnGroup(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            PivotCacheGroupCollection groups = GetThis(importer).groups;
            PivotCacheGroup group = new PivotCacheGroup();
            // The group is appended before its contents are read, so the collection holds it even
            // if reading its contents fails.
            groups.Add(group);
            return new PivotCacheGroupDestination(importer, group);
        }
        static PivotCacheGroupsDestination GetThis(SpreadsheetMLBaseImporter importer) {
            // The cast expects this destination to be what PeekDestination returns while its
            // children are handled.
            return (PivotCacheGroupsDestination)importer.PeekDestination();
        }
        /// <summary>
        /// The table is created once, through the static initializer, and shared by every instance.
        /// </summary>
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
        #endregion
        public PivotCacheGroupsDestination(SpreadsheetMLBaseImporter importer, PivotCacheGroupCollection groups)
            : base(importer) {
            this.groups = groups;
        }
    }
}
