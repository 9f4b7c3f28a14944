/*
 * MetadataDestination stores the metadata element verbatim as XML text on the document model
 * instead of parsing it. SmartArtPartsImportExportInfo holds the relation paths of up to five
 * SmartArt parts and compares by value.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	using System.Xml;
	using DevExpress.Office;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Import.OpenXml;
	using DevExpress.XtraSpreadsheet.Model;
	#region MetadataDestination
	public class MetadataDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		public MetadataDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// ReadOuterXml consumes the element and its whole subtree. No child is dispatched, and
			// the markup is kept as a string.
			Importer.DocumentModel.MetadataContent = reader.ReadOuterXml();
		}
	}
	#endregion
	#region SmartArtPartsImportExportInfo
	/// <summary>
	/// Immutable after construction. Equal path sets give equal objects, so instances can serve as
	/// dictionary keys.
	/// </summary>
	public class SmartArtPartsImportExportInfo {
		public string ColorsPartRelationPath { get; private set; }
		public string StylesPartRelationPath { get; private set; }
		public string LayoutPartRelationPath { get; private set; }
		public string DataPartRelationPath { get; private set; }
		public string DataModelExtensionPartRelationPath { get; private set; }
		/// <summary>
		/// Delegates the four common paths to the other constructor and then adds the data-model
		/// extension path.
		/// </summary>
		public SmartArtPartsImportExportInfo(string colorsPartRelationPath, string stylesPartRelationPath, string layoutPartRelationPath, string dataPartRelationPath, string dataModelExtensionPartRelationPath)
			: this(colorsPartRelationPath, stylesPartRelationPath, layoutPartRelationPath, dataPartRelationPath) {
			this.DataModelExtensionPartRelationPath = dataModelExtensionPartRelationPath;
		}
		/// <summary>
		/// Leaves DataModelExtensionPartRelationPath null.
		/// </summary>
		public SmartArtPartsImportExportInfo(string colorsPartRelationPath, string stylesPartRelationPath, string layoutPartRelationPath, string dataPartRelationPath) {
			this.ColorsPartRelationPath = colorsPartRelationPath;
			this.StylesPartRelationPath = stylesPartRelationPath;
			this.LayoutPartRelationPath = layoutPartRelationPath;
			this.DataPartRelationPath = dataPartRelationPath;
		}
		/// <summary>
		/// Uses string ==, which compares ordinally and treats two nulls as equal. An info built
		/// without an extension path therefore never equals one that has one.
		/// </summary>
		public override bool Equals(object obj) {
			SmartArtPartsImportExportInfo other = obj as SmartArtPartsImportExportInfo;
			if(other == null)
				return false;
			return ColorsPartRelationPath == other.ColorsPartRelationPath &&
				StylesPartRelationPath == other.StylesPartRelationPath &&
				LayoutPartRelationPath == other.LayoutPartRelationPath &&
				DataPartRelationPath == other.DataPartRelationPath &&
				DataModelExtensionPartRelationPath == other.DataModelExtensionPartRelationPath;
		}
		/// <summary>
		/// XORs the path hashes, with null contributing 0, so all five null gives 0. Swapping two
		/// paths yields the same hash, but Equals still tells such objects apart.
		/// </summary>
		public override int GetHashCode() {
			return (ColorsPartRelationPath == null ? 0 : ColorsPartRelationPath.GetHashCode()) ^
				(StylesPartRelationPath == null ? 0 : StylesPartRelationPath.GetHashCode()) ^
				(LayoutPartRelationPath == null ? 0 : LayoutPartRelationPath.GetHashCode()) ^
				(DataPartRelationPath == null ? 0 : DataPartRelationPath.GetHashCode()) ^
				(DataModelExtensionPartRelationPath == null ? 0 : DataModelExtensionPartRelationPath.GetHashCode());
		}
	}
	#endregion
}
