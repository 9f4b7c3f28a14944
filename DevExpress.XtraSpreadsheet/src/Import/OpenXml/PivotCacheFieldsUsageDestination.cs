/*
 * Collects the integer field indexes listed as fieldUsage children into a collection that the
 * caller creates and passes in. The outer destination handles only fieldUsage children. For each
 * one it creates a leaf destination that shares the same collection, and that leaf reads the x
 * attribute and appends its value. Indexes end up in document order. A fieldUsage element without
 * an index stops the import.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System;
    using System.Xml;

    public class PivotCacheFieldsUsageDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        /// <summary>
        /// The caller owns this collection. This class and the leaf both append to it, and neither
        /// creates or clears it.
        /// </summary>
        private readonly PivotCacheFieldUsageCollection fieldsUsage;
        /// <summary>
        /// The table is built once and shared by all instances. Only fieldUsage is mapped, so this
        /// destination gives other child names no handler.
        /// </summary>
        private static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            handlerTable.Add("fieldUsage", OnFieldUsage);
            return handlerTable;
        }
        static Destination OnFieldUsage(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            // Handlers are static, so the handler finds the active instance through GetThis and
            // passes that instance's collection to the leaf.
            return new PivotCacheFieldUsageDestination(importer, GetThis(importer).fieldsUsage);
        }
        static PivotCacheFieldsUsageDestination GetThis(SpreadsheetMLBaseImporter importer) {
            // The cast expects this destination to be the one PeekDestination returns while its
            // children are handled. Any other type there throws InvalidCastException.
            return (PivotCacheFieldsUsageDestination)importer.PeekDestination();
        }
        public PivotCacheFieldsUsageDestination(SpreadsheetMLBaseImporter importer, PivotCacheFieldUsageCollection fieldsUsage) : base(importer) {
            this.fieldsUsage = fieldsUsage;
        }
        #region ElementHandlerTable
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
        #endregion
    }

    public class PivotCacheFieldUsageDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
        private readonly PivotCacheFieldUsageCollection fieldsUsage;

        public PivotCacheFieldUsageDestination(SpreadsheetMLBaseImporter importer, PivotCacheFieldUsageCollection fieldsUsage) : base(importer) {
            this.fieldsUsage = fieldsUsage;
        }
        public override void ProcessElementOpen(XmlReader reader) {
            int index = Importer.GetIntegerValue(reader, "x");
            // Int32.MinValue is taken to mean the attribute is absent, so a literal x of that
            // value is rejected too. For example, x="3" passes and appends 3.
            if (index == Int32.MinValue)
                Importer.ThrowInvalidFile("PivotCacheFieldUsage has no field index.");
            // No duplicate or range check is made, so repeated indexes are all kept.
            fieldsUsage.Add(index);
        }
    }
}
