/*
 * SlicerCachesDestination maps each slicerCache child to a new SlicerCacheDestination. That
 * destination reads the element's relationship id and asks the importer to import the slicer cache
 * part it refers to.
 */
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using System.Xml;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region SlicerCachesDestination
	public class SlicerCachesDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		#region Static
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("slicerCache", OnSlicerCache);
			return result;
		}
		#endregion
		public SlicerCachesDestination(SpreadsheetMLBaseImporter importer) : base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// A fresh, stateless destination is made for each slicerCache element.
		/// </summary>
		static Destination OnSlicerCache(SpreadsheetMLBaseImporter importer, XmlReader reader) { return new SlicerCacheDestination(importer); }
	}
	#endregion
	#region SlicerCacheDestination
	public class SlicerCacheDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		public SlicerCacheDestination(SpreadsheetMLBaseImporter importer) : base(importer) {
		}
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public override void ProcessElementOpen(XmlReader reader) {
			// The id is read in the relationships namespace; when it is missing or empty,
			// ThrowInvalidFile is called before any relation lookup.
			string id = reader.GetAttribute("id", Importer.RelationsNamespace);
			if (string.IsNullOrEmpty(id))
				Importer.ThrowInvalidFile();
			Importer.ImportSlicerCacheRelations(id);
		}
	}
	#endregion
}
