/*
 * Reads the aggregatedColumn attribute from a nested extension list and stores it on a pivot cache
 * hierarchy. The same hierarchy object is passed down three levels: from the extension list
 * destination, to each ext child, to each cacheHierarchy grandchild. Only the innermost leaf
 * writes to the hierarchy. Each level maps just one child element name, so other elements at these
 * levels get no handler from these tables.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    using DevExpress.Office;
    using DevExpress.XtraSpreadsheet.Internal;
    using DevExpress.XtraSpreadsheet.Model;
    using System.Xml;
  
    public class PivotCacheHierarchyExtLstDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        /// <summary>
        /// The caller supplies this hierarchy and it is only passed down from here. This level
        /// never changes it.
        /// </summary>
        private readonly PivotCacheHierarchy hierarchy;

        #region ElementHandlerTable
        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            // OnExt reads no attributes of the ext element, so every ext child is routed the same
            // way.
            handlerTable.Add("ext", OnExt);
            return handlerTable;
        }
        static Destination OnExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            // The handler reaches the active instance through GetThis, because static handlers
            // have no instance fields.
            PivotCacheHierarchy hierarchy = GetThis(importer).hierarchy;
            return new PivotCacheHierarchyExtDestination(importer, hierarchy);
        }
        static PivotCacheHierarchyExtLstDestination GetThis(SpreadsheetMLBaseImporter importer) {
            // The cast expects this destination to be what PeekDestination returns while ext
            // children are handled.
            return (PivotCacheHierarchyExtLstDestination)importer.PeekDestination();
        }
        public PivotCacheHierarchyExtLstDestination(SpreadsheetMLBaseImporter importer, PivotCacheHierarchy hierarchy) : base(importer) {
            this.hierarchy = hierarchy;
        }
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
        #endregion
    }

    public class PivotCacheHierarchyExtDestination : ElementDestination<SpreadsheetMLBaseImporter> {
        private readonly PivotCacheHierarchy hierarchy;

        #region ElementHandlerTable
        static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
            ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
            // Only cacheHierarchy is mapped inside an ext element.
            handlerTable.Add("cacheHierarchy", OnCacheHierarchy);
            return handlerTable;
        }
        static Destination OnCacheHierarchy(SpreadsheetMLBaseImporter importer, XmlReader reader) {
            PivotCacheHierarchy hierarchy = GetThis(importer).hierarchy;
            return new PivotExtCacheHierarchyDestination(importer, hierarchy);
        }
        static PivotCacheHierarchyExtDestination GetThis(SpreadsheetMLBaseImporter importer) {
            // The cast expects the ext destination to be what PeekDestination returns while its
            // children are handled.
            return (PivotCacheHierarchyExtDestination)importer.PeekDestination();
        }
        public PivotCacheHierarchyExtDestination(SpreadsheetMLBaseImporter importer, PivotCacheHierarchy hierarchy) : base(importer) {
            this.hierarchy = hierarchy;
        }
        static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
        protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
        #endregion
    }

    public class PivotExtCacheHierarchyDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
        private readonly PivotCacheHierarchy hierarchy;

        public PivotExtCacheHierarchyDestination(SpreadsheetMLBaseImporter importer, PivotCacheHierarchy hierarchy)
            : base(importer) {
            this.hierarchy = hierarchy;
        }
        public override void ProcessElementOpen(XmlReader reader) {
            // Base processing runs before the attribute is read.
            base.ProcessElementOpen(reader);
            // An absent attribute gives -1; for example, aggregatedColumn="2" sets 2. Each
            // cacheHierarchy element writes to the same hierarchy, so the last one read sets the
            // final value.
            hierarchy.AggregatedColumn = Importer.GetIntegerValue(reader, "aggregatedColumn", -1);
        }
    }
}
