/*
 * Routes the children of a style sheet's extension list during OpenXml import: each "ext" element
 * is handed to a new StyleSheetExtDestination bound to the same importer.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Internal;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
#region StyleSheetExtLstDestination
public class StyleSheetExtLstDestination : ElementDestination<SpreadsheetMLBaseImporter> {
	/// <summary>
	/// Built once for the type and returned by ElementHandlerTable, so every instance shares one
	/// table.
	/// </summary>
	static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
	static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
		ElementHandlerTable<SpreadsheetMLBaseImporter> table = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
		table.Add("ext", OnExt);
		return table;
	}
	static Destination OnExt(SpreadsheetMLBaseImporter importer, XmlReader reader) {
		return new StyleSheetExtDestination(importer);
	}
	#region StyleSheetExtLstDestination
	public StyleSheetExtLstDestination(SpreadsheetMLBaseImporter importer) : base(importer) {
	}
	#endregion
	protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
}
#endregion
}
