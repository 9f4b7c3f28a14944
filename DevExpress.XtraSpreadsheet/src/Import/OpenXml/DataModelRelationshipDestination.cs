/*
 * Turns each data model relationship element into a DataModelRelationship built from four
 * attribute strings and appends it to the document model's data model relationships as soon as the
 * element opens, in reading order.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	using System.Xml;
	using DevExpress.Utils.Svg;
	using DevExpress.Office;
	using DevExpress.Office.History;
	using DevExpress.Office.Utils;
	using DevExpress.Office.Model;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Model.History;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.XtraSpreadsheet.Import.Xls;
	using DevExpress.Office.Internal;
	using DevExpress.Office.Drawing;
	using DevExpress.XtraSpreadsheet.Export.OpenXml;
	using DevExpress.XtraSpreadsheet.Commands.Internal;
	using DevExpress.Data;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Layout;
	using DevExpress.XtraSpreadsheet.Layout.Engine;
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.XtraSpreadsheet;
	using DevExpress.Office.Export;
	using DevExpress.XtraSpreadsheet.Printing;
	using DevExpress.Utils.Zip;
	using DevExpress.Office.Utils;
	using DevExpress.Office.PInvoke;
	using DevExpress.XtraSpreadsheet.Services;
	using DevExpress.XtraSpreadsheet.API.Native.Implementation;
  using DevExpress.Export.Xl;

	#region DataModelRelationshipDestination
	public class DataModelRelationshipDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		public DataModelRelationshipDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
 
		/// <summary>
		/// The base open handling runs first, then the endpoints are read as plain strings. No
		/// check is made here for missing attributes or repeated relationships before the add, so
		/// whatever GetWpSTXString returns is stored as-is.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			base.ProcessElementOpen(reader);
			string fromTable = Importer.GetWpSTXString(reader, "fromTable");
			string fromColumn = Importer.GetWpSTXString(reader, "fromColumn");
			string toTable = Importer.GetWpSTXString(reader, "toTable");
			string toColumn = Importer.GetWpSTXString(reader, "toColumn");

			DataModelRelationship relationship = new DataModelRelationship(fromTable, fromColumn, toTable, toColumn);
			Importer.DocumentModel.DataModel.Relationships.Add(relationship);
		}

	}
	#endregion
}
