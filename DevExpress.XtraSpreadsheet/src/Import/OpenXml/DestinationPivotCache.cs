/*
 * Reads the pivot cache parts of a SpreadsheetML document through a stack of destinations, where
 * each destination handles one XML element. Leaf destinations copy attributes onto a model object
 * they were given in their constructor. Container destinations map child element names to static
 * handlers; each handler creates the child model object, adds it to the parent's collection and
 * returns the destination for that child. Because the handler tables are static, each handler
 * finds its owning instance by casting importer.PeekDestination(), so the owner must be on top of
 * the stack while its children are dispatched.
 */
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using System.Xml;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Commands;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region PivotCacheExtDestination
	/// <summary>
	/// Maps only the pivotCacheDefinition child, passing it the ImportPivotCacheInfo this
	/// destination was created with.
	/// </summary>
	public class PivotCacheExtDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		/// <summary>
		/// Never written here; the child destination fills it, so the caller that created this
		/// destination sees the result on its own object.
		/// </summary>
		readonly ImportPivotCacheInfo info;
		public PivotCacheExtDestination(SpreadsheetMLBaseImporter importer, ImportPivotCacheInfo info)
			: base(importer) {
			this.info = info;
		}
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		/// <summary>
		/// Built once per type and shared by every instance, so the handlers are static and reach
		/// instance fields only through GetThis.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("pivotCacheDefinition", OnPivotCacheDefinition);
			return table;
		}
		/// <summary>
		/// Hands on the same info reference rather than a copy, so the attributes read by the child
		/// land on the caller's ImportPivotCacheInfo.
		/// </summary>
		static Destination OnPivotCacheDefinition(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			PivotCacheExtDestination _this = GetThis(importer);
			return new ExtPivotCacheDefinitionDestination(importer, _this.info);
		}
		/// <summary>
		/// The cast holds only while this destination is the top of the importer's stack; if
		/// another destination type were on top, it would throw InvalidCastException.
		/// </summary>
		static PivotCacheExtDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (PivotCacheExtDestination)importer.PeekDestination();
		}
	}
	#endregion
	#region ExtPivotCacheDefinitionDestination
	/// <summary>
	/// Has no child handlers; all of its work happens in ProcessElementOpen, which reads attributes
	/// as the element opens.
	/// </summary>
	public class ExtPivotCacheDefinitionDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly ImportPivotCacheInfo info;
		public ExtPivotCacheDefinitionDestination(SpreadsheetMLBaseImporter importer, ImportPivotCacheInfo info)
			: base(importer) {
			this.info = info;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// Missing attributes fall back to false for the four flags and -1 for PivotCacheId.
			// For example, an element carrying only pivotCacheId="3" yields PivotCacheId 3 and all
			// flags false, so -1 signals that no id was given.
			info.SlicerData = Importer.GetOnOffValue(reader, "slicerData", false);
			info.PivotCacheId = Importer.GetWpSTIntegerValue(reader, "pivotCacheId", -1);
			info.SupportSubqueryNonVisual = Importer.GetOnOffValue(reader, "supportSubqueryNonVisual", false);
			info.SupportSubqueryCalcMem = Importer.GetOnOffValue(reader, "supportSubqueryCalcMem", false);
			info.SupportAddCalcMems = Importer.GetOnOffValue(reader, "supportAddCalcMems", false);
		}
	}
	#endregion
	#region PivotTupleCacheEntriesDestination
	/// <summary>
	/// Parsing of the individual value elements is inherited from
	/// PivotCacheValueBaseCollectionDestination; this type only decides where each parsed value
	/// goes.
	/// </summary>
	public class PivotTupleCacheEntriesDestination : PivotCacheValueBaseCollectionDestination {
		readonly PivotTupleCacheEntries entries;
		public PivotTupleCacheEntriesDestination(SpreadsheetMLBaseImporter importer, PivotTupleCacheEntries entries)
			: base(importer) {
			this.entries = entries;
		}
		/// <summary>
		/// Appends in the order the base class delivers values, with no check for duplicates.
		/// </summary>
		public override void AddItem(IPivotCacheRecordValue value) {
			this.entries.Add(value);
		}
	}
	#endregion
	#region PivotTupleCacheSetsDestination
	/// <summary>
	/// Container for set elements; each set is appended to the PivotTupleCacheSets passed in, in
	/// document order.
	/// </summary>
	public class PivotTupleCacheSetsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly PivotTupleCacheSets sets;
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("set", OnSet);
			return table;
		}
		/// <summary>
		/// The new set is added before its destination is returned, so an empty or attribute-less
		/// set element still produces an entry and keeps positions aligned with the XML.
		/// </summary>
		static Destination OnSet(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			PivotTupleCacheSets sets = GetThis(importer).sets;
			PivotTupleCacheSet set = new PivotTupleCacheSet();
			sets.Add(set);
			return new PivotTupleCacheSetDestination(importer, set);
		}
		static PivotTupleCacheSetsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (PivotTupleCacheSetsDestination)importer.PeekDestination();
		}
		public PivotTupleCacheSetsDestination(SpreadsheetMLBaseImporter importer, PivotTupleCacheSets sets)
			: base(importer) {
			this.sets = sets;
		}
	}
	#endregion
	#region PivotTupleCacheQueriesDestination
	/// <summary>
	/// Container whose only mapped child is query; the handler named OnEntries serves that element.
	/// </summary>
	public class PivotTupleCacheQueriesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly PivotTupleCacheQueries queryCache;
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("query", OnEntries);
			return table;
		}
		/// <summary>
		/// Creates the query and appends it before any of its attributes are read; its mdx and
		/// tuples are filled later by the returned destination.
		/// </summary>
		static Destination OnEntries(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			PivotTupleCacheQueries queryCache = GetThis(importer).queryCache;
			PivotTupleCacheQuery query = new PivotTupleCacheQuery();
			queryCache.Add(query);
			return new PivotTupleCacheQueryDestination(importer, query);
		}
		static PivotTupleCacheQueriesDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (PivotTupleCacheQueriesDestination)importer.PeekDestination();
		}
		public PivotTupleCacheQueriesDestination(SpreadsheetMLBaseImporter importer, PivotTupleCacheQueries queryCache)
			: base(importer) {
			this.queryCache = queryCache;
		}
	}
	#endregion
	#region PivotTupleCacheQueryDestination
	/// <summary>
	/// Reads the mdx attribute of one query and routes its tpls child into the query's own Tuples
	/// collection.
	/// </summary>
	public class PivotTupleCacheQueryDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly PivotTupleCacheQuery query;
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("tpls", OnTuples);
			return table;
		}
		/// <summary>
		/// Writes directly into query.Tuples, the collection the query owns, so no separate add
		/// step is needed here.
		/// </summary>
		static Destination OnTuples(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			PivotTupleCacheQuery query = GetThis(importer).query;
			return new PivotTuplesDestination(importer, query.Tuples);
		}
		static PivotTupleCacheQueryDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (PivotTupleCacheQueryDestination)importer.PeekDestination();
		}
		public PivotTupleCacheQueryDestination(SpreadsheetMLBaseImporter importer, PivotTupleCacheQuery query)
			: base(importer) {
			this.query = query;
		}
		/// <summary>
		/// Runs when the element opens, before the tpls child is dispatched, so Mdx is already set
		/// while the tuples are being read.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			query.Mdx = Importer.GetWpSTXString(reader, "mdx");
		}
	}
	#endregion
	#region PivotTupleCacheServerFormatsDestination
	/// <summary>
	/// Container whose only mapped child is serverFormat; each entry is appended to the given
	/// collection in document order.
	/// </summary>
	public class PivotTupleCacheServerFormatsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly PivotTupleCacheServerFormats serverFormats;
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("serverFormat", OnEntries);
			return table;
		}
		/// <summary>
		/// The format object is added to the collection first and then handed to a leaf destination
		/// that fills it, so the collection holds it even if its attributes are absent.
		/// </summary>
		static Destination OnEntries(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			PivotTupleCacheServerFormats serverFormats = GetThis(importer).serverFormats;
			PivotTupleCacheServerFormat tuple = new PivotTupleCacheServerFormat();
			serverFormats.Add(tuple);
			return new PivotTupleCacheServerFormatDestination(importer, tuple);
		}
		static PivotTupleCacheServerFormatsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (PivotTupleCacheServerFormatsDestination)importer.PeekDestination();
		}
		public PivotTupleCacheServerFormatsDestination(SpreadsheetMLBaseImporter importer, PivotTupleCacheServerFormats serverFormats)
			: base(importer) {
			this.serverFormats = serverFormats;
		}
	}
	#endregion
	#region PivotTupleCacheServerFormatDestination
	/// <summary>
	/// Leaf that copies the culture and format attributes onto an existing
	/// PivotTupleCacheServerFormat.
	/// </summary>
	public class PivotTupleCacheServerFormatDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly PivotTupleCacheServerFormat serverFormat;
		public PivotTupleCacheServerFormatDestination(SpreadsheetMLBaseImporter importer, PivotTupleCacheServerFormat serverFormat)
			: base(importer) {
			this.serverFormat = serverFormat;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// Each attribute is read on its own; one being absent does not stop the other from
			// being read.
			serverFormat.Culture = Importer.GetWpSTXString(reader, "culture");
			serverFormat.Format = Importer.GetWpSTXString(reader, "format");
		}
	}
	#endregion
	#region PivotCacheCalculatedItemsDestination
	/// <summary>
	/// Container for calculatedItem elements, each appended to the
	/// PivotCacheCalculatedItemCollection passed in.
	/// </summary>
	public class PivotCacheCalculatedItemsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly PivotCacheCalculatedItemCollection items;
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("calculatedItem", OnCalculatedMember);
			return table;
		}
		/// <summary>
		/// Each item is constructed with importer.DocumentModel and added before its destination
		/// returns, so the collection order follows the XML order.
		/// </summary>
		static Destination OnCalculatedMember(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			PivotCacheCalculatedItemCollection items = GetThis(importer).items;
			PivotCacheCalculatedItem item = new PivotCacheCalculatedItem(importer.DocumentModel);
			items.Add(item);
			return new PivotCacheCalculatedItemDestination(importer, item);
		}
		static PivotCacheCalculatedItemsDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (PivotCacheCalculatedItemsDestination)importer.PeekDestination();
		}
		public PivotCacheCalculatedItemsDestination(SpreadsheetMLBaseImporter importer, PivotCacheCalculatedItemCollection items)
			: base(importer) {
			this.items = items;
		}
	}
	#endregion
	#region PivotCacheCalculatedItemDestination
	/// <summary>
	/// Reads the field and formula of one calculated item and routes its pivotArea child into the
	/// item's existing PivotArea.
	/// </summary>
	public class PivotCacheCalculatedItemDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		readonly PivotCacheCalculatedItem item;
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			table.Add("pivotArea", OnPivotArea);
			return table;
		}
		/// <summary>
		/// Passes null as the third argument to PivotTablePivotAreaDestination; the area object
		/// filled is the one the item already holds.
		/// </summary>
		static Destination OnPivotArea(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new PivotTablePivotAreaDestination(importer, GetThis(importer).item.PivotArea, null);
		}
		static PivotCacheCalculatedItemDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (PivotCacheCalculatedItemDestination)importer.PeekDestination();
		}
		public PivotCacheCalculatedItemDestination(SpreadsheetMLBaseImporter importer, PivotCacheCalculatedItem item)
			: base(importer) {
			this.item = item;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// Uses GetIntegerValue with a default of -1, so a missing field attribute leaves Field
			// at -1.
			item.Field = Importer.GetIntegerValue(reader, "field", -1);
			// The formula text is read with XML character decoding applied before it reaches the
			// model.
			string formula = Importer.GetWpSTXStringDecodeXmlChars(reader, "formula");
			// A missing or empty formula leaves FormulaData untouched, so only a non-empty body
			// reaches SetFormulaBodyTemporarily.
			if (!string.IsNullOrEmpty(formula))
				item.FormulaData.SetFormulaBodyTemporarily(formula);
		}
	}
	#endregion
}
