/*
 * Reads the attributes of a formControlPr element into a caller-supplied FormControlProperties
 * object, all on element open. Every attribute is either converted through an exporter lookup
 * table, read as an integer or on/off flag with a default, or, for formulas, parsed in the
 * workbook's data context. The only child handled, itemLst, is routed to an empty destination, so
 * its items are consumed without being read.
 */
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	using System;
	using System.Linq;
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

	#region FormControlPropertiesDestination
	/// <summary>
	/// Reads the formControlPr root of a control properties part into the FormControlProperties
	/// registered for that part.
	/// </summary>
	public class FormControlPropertiesDestination : ElementDestination<SpreadsheetMLBaseImporter> { 
		#region Static Members
		/// <summary>
		/// Built once and shared by every instance; itemLst is its only entry.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = new ElementHandlerTable<SpreadsheetMLBaseImporter>();	
			handlerTable.Add("itemLst", OnItemList);
			
			return handlerTable;
		}
		#endregion 
		 
		#region Fields
		/// <summary>
		/// Supplied by the caller and written in place, so every assignment below lands directly in
		/// the caller's object.
		/// </summary>
		readonly FormControlProperties properties;
		#endregion 
		 
		public FormControlPropertiesDestination(SpreadsheetMLBaseImporter importer, FormControlProperties properties) 
			: base(importer) {
			this.properties = properties;
		}
		 
		#region Properties
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		#endregion 
		 
		/// <summary>
		/// Most properties are assigned unconditionally, so values already present are replaced by
		/// the attribute defaults when an attribute is absent. The exceptions are the two formulas
		/// and multiSel, which keep their prior values when the attribute is missing or empty.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			string type = Importer.ReadAttribute(reader, "objectType");
			// "CheckBox" is matched here before the table lookup; other values go through
			// ObjectTypeTable, with Button for unknown or missing types.
			if(type == "CheckBox")
				properties.ObjectType = ObjectType.Checkbox;
			else
				properties.ObjectType = Importer.GetWpEnumValueCore(type, OpenXmlExporter.ObjectTypeTable, ObjectType.Button);
			// Mapped through CheckedStateTable; Unchecked when the attribute is absent or not in
			// the table.
			properties.Checked = Importer.GetWpEnumValue(reader, "checked", OpenXmlExporter.CheckedStateTable, CheckedState.Unchecked);
			// Attribute defaults apply when absent: 8 drop lines, dx of 80, increment of 1, and
			// zero for min, max, page, sel and val.
			properties.DropLines = Importer.GetIntegerValue(reader, "dropLines", 8);
			// Falls back to Combo when dropStyle is missing.
			properties.DropStyle = Importer.GetWpEnumValue(reader, "dropStyle", OpenXmlExporter.DropStyleTable, DropStyle.Combo);
			properties.DX = Importer.GetIntegerValue(reader, "dx", 80);
			properties.FirstButton = Importer.GetWpSTOnOffValue(reader, "firstButton", false);
			// Both formulas go through ReadAndParseFormula. For example, if fmlaLink is absent but
			// fmlaRange is present, only the list source range formula is set and the linked
			// formula keeps its prior value.
			ReadAndParseFormula(reader, "fmlaLink", properties.SetLinkedFormulaCore);
			ReadAndParseFormula(reader, "fmlaRange", properties.SetListItemsSourceRangeFormulaCore);
			properties.Increment = Importer.GetIntegerValue(reader, "inc", 1);
			properties.LockText = Importer.GetWpSTOnOffValue(reader, "lockText", false);
			// Min and max are taken as written with no range or ordering check, so max may be
			// below min.
			properties.Max = Importer.GetIntegerValue(reader, "max", 0);
			properties.Min = Importer.GetIntegerValue(reader, "min", 0);
			string multiSel = Importer.ReadAttribute(reader, "multiSel");
			// The selection list is set only when multiSel is non-empty; an absent attribute keeps
			// the existing selection.
			if(!String.IsNullOrEmpty(multiSel))
				properties.SetSelectedItems( VmlMultiSelectedItems.FromString(multiSel));
			// The two 3-D flags are read independently; both default to false.
			properties.NoThreeD = Importer.GetWpSTOnOffValue(reader, "noThreeD", false);
			properties.NoThreeD2 = Importer.GetWpSTOnOffValue(reader, "noThreeD2", false);
			properties.MultiLine = Importer.GetWpSTOnOffValue(reader, "multiLine", false);
			properties.Page = Importer.GetIntegerValue(reader, "page", 0);
			properties.Selection = Importer.GetIntegerValue(reader, "sel", 0);
			// seltype falls back to Single when absent.
			properties.SelectionType = Importer.GetWpEnumValue(reader, "seltype", OpenXmlExporter.SelectionTypeTable, SelectionType.Single);
			properties.Value = Importer.GetIntegerValue(reader, "val", 0);
			// Alignments are mapped through the VML alignment tables, defaulting to Left
			// horizontally and Top vertically.
			properties.TextHAlign = Importer.GetWpEnumValue(reader, "textHAlign", OpenXmlExporter.VmlTextHAlignTable, XlHorizontalAlignment.Left);
			properties.TextVAlign = Importer.GetWpEnumValue(reader, "textVAlign", OpenXmlExporter.VmlTextVAlignTable, XlVerticalAlignment.Top);
		}
		/// <summary>
		/// An empty or missing value returns before parsing, so the setter is called only with an
		/// expression parsed in the document's data context.
		/// </summary>
		void ReadAndParseFormula(XmlReader reader, string attr, Action<ParsedExpression> setter) {
			string value = Importer.ReadAttribute(reader, attr);
			if(String.IsNullOrEmpty(value))
				return;
			setter(Importer.DocumentModel.DataContext.ParseExpression(value, OperandDataType.Default, false));
		}
		#region OnHandlers		
		/// <summary>
		/// List items in itemLst are skipped.
		/// </summary>
		static Destination OnItemList(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			// An empty destination absorbs the whole itemLst subtree, so no list entries reach
			// properties from this element.
			return new EmptyDestination<SpreadsheetMLBaseImporter>(importer); 
		}
		#endregion 
    }
	#endregion 
}
