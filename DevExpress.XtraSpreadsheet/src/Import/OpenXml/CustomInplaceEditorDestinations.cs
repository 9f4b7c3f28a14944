/*
 * Reads custom cell in-place editor definitions from a worksheet's OpenXml part into the document
 * model. The container destination opens one editor destination per customCellInplaceEditor
 * element. That destination builds a CustomCellInplaceEditorInfo from the element's attributes.
 * Its child elements (typed values, formulas, number formats) are handled by leaf destinations
 * that all write into that same info object. The editor is registered with the current worksheet
 * only when its element closes. Values arrive as element text, while number formats and compatible
 * formulas arrive as attributes.
 */
using System;
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.XtraSpreadsheet.Internal;
using System.Globalization;

namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	/// <summary>
	/// Container destination whose handler table lists one child element; each occurrence gets a
	/// fresh CustomInplaceEditorDestination, so several editors in one sheet are read independently
	/// of each other.
	/// </summary>
	public class CustomInplaceEditorsDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		/// <summary>
		/// Built once per type and shared by all instances, which works because the table holds
		/// only static handlers.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("customCellInplaceEditor", OnCustomInplaceEditor);
			return result;
		}
		/// <summary>
		/// Narrows the base importer to OpenXmlImporter; the cast throws InvalidCastException if
		/// this destination is driven by another importer type.
		/// </summary>
		internal OpenXmlImporter Importer { get { return (OpenXmlImporter)base.Importer; } }
		public CustomInplaceEditorsDestination(SpreadsheetMLBaseImporter importer)
			: base(importer) {
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		static Destination OnCustomInplaceEditor(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorDestination(importer);
		}
	}
	/// <summary>
	/// Reads one editor. Attributes on open create the info object, child elements fill in its
	/// value, formula or number format, and close registers it with the worksheet.
	/// </summary>
	public class CustomInplaceEditorDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("n", OnNumeric);
			result.Add("s", OnText);
			result.Add("b", OnBoolean);
			result.Add("e", OnError);
			result.Add("f", OnFormula);
			result.Add("formula", OnFormulaCompatible);
			result.Add("numFmt", OnNumberFormat);
			return result;
		}
		public CustomInplaceEditorDestination(SpreadsheetMLBaseImporter importer) : base(importer) { }
		public CustomCellInplaceEditorInfo CellInplaceEditor { get; private set; }
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// Handlers are static, so they recover the live instance from the top of the importer's
		/// destination stack. This works because a handler runs while this destination is still
		/// current, before the child destination it returns becomes the top.
		/// </summary>
		static CustomInplaceEditorDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (CustomInplaceEditorDestination)importer.PeekDestination();
		}
		public override void ProcessElementOpen(XmlReader reader) {
			// type falls back to ComboBox when the attribute is missing; the mapping table is the
			// exporter's own, so import and export read and write the same attribute strings.
			CustomCellInplaceEditorType type = Importer.GetWpEnumValue<CustomCellInplaceEditorType>(reader, "type",
				OpenXmlExporter.CustomCellInplaceEditorTypeTable, CustomCellInplaceEditorType.ComboBox);
			// range is resolved against the current worksheet and is the one attribute whose
			// absence is rejected: a null result aborts the import through ThrowInvalidFile.
			CellRangeBase cellRange = Importer.GetWpSTSqref(reader, "range", Importer.CurrentWorksheet);
			if (cellRange == null)
				Importer.ThrowInvalidFile("Custom inplace editor range is not specified");
			bool useOnlyVisibleDataRange = Importer.GetWpSTOnOffValue(reader, "useOnlyVisibleDataRange", false);
			CreateCustomInplaceEditor(type, cellRange, useOnlyVisibleDataRange);
		}
		/// <summary>
		/// The editor becomes visible to the worksheet only here, after every child element has
		/// already written into it.
		/// </summary>
		public override void ProcessElementClose(XmlReader reader) {
			if (CellInplaceEditor != null)
				Importer.CurrentWorksheet.CustomCellInplaceEditors.Register(CellInplaceEditor);
		}
		void CreateCustomInplaceEditor(CustomCellInplaceEditorType type, CellRangeBase cellRange,
				bool useOnlyVisibleDataRange) {
			CellInplaceEditor = new CustomCellInplaceEditorInfo(type, cellRange);
			CellInplaceEditor.UseOnlyVisibleDataRange = useOnlyVisibleDataRange;
		}
		/// <summary>
		/// Each child handler hands its leaf destination the info object created in
		/// ProcessElementOpen. If several value elements appear, each one acts on that single
		/// object in document order.
		/// </summary>
		static Destination OnNumeric(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorNumericValueDestination(importer, GetThis(importer).CellInplaceEditor);
		}
		static Destination OnText(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorTextValueDestination(importer, GetThis(importer).CellInplaceEditor);
		}
		static Destination OnBoolean(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorBooleanValueDestination(importer, GetThis(importer).CellInplaceEditor);
		}
		static Destination OnError(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorErrorValueDestination(importer, GetThis(importer).CellInplaceEditor);
		}
		static Destination OnFormula(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorFormulaValueDestination(importer, GetThis(importer).CellInplaceEditor);
		}
		static Destination OnNumberFormat(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorNumberFormatDestination(importer, GetThis(importer).CellInplaceEditor);
		}
		static Destination OnFormulaCompatible(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new CustomInplaceEditorFormulaCompatibleDestination(importer, GetThis(importer).CellInplaceEditor);
		}
	}
	/// <summary>
	/// Shared base for typed value elements: the element text is converted by the subclass's
	/// GetValue and stored through SetValue together with the document model.
	/// </summary>
	public abstract class CustomInplaceEditorValueDestinationBase : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly CustomCellInplaceEditorInfo editorInfo;
		internal CustomInplaceEditorValueDestinationBase(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo editorInfo) : base(importer) {
			this.editorInfo = editorInfo;
		}
		public override bool ProcessText(XmlReader reader) {
			editorInfo.SetValue(GetValue(reader.Value), Importer.DocumentModel);
			return true;
		}
		protected abstract VariantValue GetValue(string stringValue);
	}
	public class CustomInplaceEditorNumericValueDestination : CustomInplaceEditorValueDestinationBase {
		public CustomInplaceEditorNumericValueDestination(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo editorInfo)
			: base(importer, editorInfo) {
		}
		/// <summary>
		/// NumberStyles.Float with the invariant culture accepts a sign, a '.' decimal point, an
		/// exponent and surrounding whitespace, but no thousands separators. So "-1.5E3" yields
		/// -1500, while "1,500" is rejected as an invalid file.
		/// </summary>
		protected override VariantValue GetValue(string stringValue) {
			VariantValue result = new VariantValue();
			double value;
			if (Double.TryParse(stringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				result.NumericValue = value;
			else
				Importer.ThrowInvalidFile();
			return result;
		}
	}
	public class CustomInplaceEditorTextValueDestination : CustomInplaceEditorValueDestinationBase {
		public CustomInplaceEditorTextValueDestination(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo editorInfo)
			: base(importer, editorInfo) {
		}
		/// <summary>
		/// The text is decoded by DecodeXmlChars, and the resulting string converts implicitly to
		/// the VariantValue return type.
		/// </summary>
		protected override VariantValue GetValue(string stringValue) {
			return Importer.DecodeXmlChars(stringValue);
		}
	}
	public class CustomInplaceEditorBooleanValueDestination : CustomInplaceEditorValueDestinationBase {
		public CustomInplaceEditorBooleanValueDestination(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo editorInfo)
			: base(importer, editorInfo) {
		}
		/// <summary>
		/// ConvertToBool's result converts implicitly to VariantValue.
		/// </summary>
		protected override VariantValue GetValue(string stringValue) {
			return Importer.ConvertToBool(stringValue);
		}
	}
	public class CustomInplaceEditorErrorValueDestination : CustomInplaceEditorValueDestinationBase {
		public CustomInplaceEditorErrorValueDestination(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo editorInfo)
			: base(importer, editorInfo) {
		}
		/// <summary>
		/// The text must match an error's invariant name, so parsing does not depend on the UI
		/// language; an unknown name aborts the import.
		/// </summary>
		protected override VariantValue GetValue(string stringValue) {
			ICellError error;
			if (CellErrorFactory.TryCreateErrorByInvariantName(stringValue, out error))
				return error.Value;
			Importer.ThrowInvalidFile();
			return VariantValue.Empty;
		}
	}
	/// <summary>
	/// Unlike the value destinations, this one does no conversion: the raw formula text goes
	/// straight to SetFormulaTemporarily with the document model.
	/// </summary>
	public class CustomInplaceEditorFormulaValueDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly CustomCellInplaceEditorInfo editorInfo;
		public CustomInplaceEditorFormulaValueDestination(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo editorInfo) : base(importer) {
			this.editorInfo = editorInfo;
		}
		public override bool ProcessText(XmlReader reader) {
			editorInfo.SetFormulaTemporarily(reader.Value, Importer.DocumentModel);
			return true;
		}
	}
	public class CustomInplaceEditorNumberFormatDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		readonly CustomCellInplaceEditorInfo editorInfo;
		public CustomInplaceEditorNumberFormatDestination(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo editorInfo) : base(importer) {
			this.editorInfo = editorInfo;
		}
		/// <summary>
		/// index takes priority over code. Int32.MinValue marks index as absent, and only then is
		/// code resolved through GetNumberFormatIndexSafe.
		/// </summary>
		public override void ProcessElementOpen(XmlReader reader) {
			int numberFormatIndex = Importer.GetWpSTIntegerValue(reader, "index", Int32.MinValue);
			if (numberFormatIndex != Int32.MinValue) {
				editorInfo.NumberFormatIndex = numberFormatIndex;
				return;
			}
			string formatCode = Importer.GetWpSTXString(reader, "code");
			editorInfo.NumberFormatIndex = Importer.DocumentModel.DataContext.GetNumberFormatIndexSafe(formatCode);
		}
	}
	/// <summary>
	/// Handles a formula element whose data sits entirely in attributes. They are captured in
	/// fields on open and applied together on close, expression first and then number format.
	/// </summary>
	public class CustomInplaceEditorFormulaCompatibleDestination : LeafElementDestination<SpreadsheetMLBaseImporter> {
		CustomCellInplaceEditorInfo customInplaceEditor;
		string textExpression;
		CustomCellInplaceEditorExpressionType expressionType;
		int numberFormatIndex;
		string numberFormatCode;
		public CustomInplaceEditorFormulaCompatibleDestination(SpreadsheetMLBaseImporter importer, CustomCellInplaceEditorInfo customInplaceEditor) : base(importer) {
			this.customInplaceEditor = customInplaceEditor;
		}
		public override void ProcessElementOpen(XmlReader reader) {
			this.textExpression = Importer.GetWpSTXString(reader, "expression");
			this.expressionType = Importer.GetWpEnumValue<CustomCellInplaceEditorExpressionType>(reader, "expressionType",
				OpenXmlExporter.CustomCellInplaceEditorExpressionTypeTable, CustomCellInplaceEditorExpressionType.Formula);
			// No default is passed here. SetNumberFormat treats Int32.MinValue as "index absent",
			// and in that case it resolves numberFormatCode instead.
			this.numberFormatIndex = Importer.GetWpSTIntegerValue(reader, "numberFormatIndex");
			this.numberFormatCode = Importer.GetWpSTXString(reader, "numberFormatCode");
		}
		public override void ProcessElementClose(XmlReader reader) {
			SetExpression();
			SetNumberFormat();
		}
		void SetExpression() {
			// A missing expression attribute leaves the editor's expression untouched;
			// expressionType on its own then has no effect.
			if (textExpression != null)
				customInplaceEditor.SetExpression(textExpression, expressionType, Importer.DocumentModel, true);
		}
		void SetNumberFormat() {
			if (numberFormatIndex != Int32.MinValue) {
				customInplaceEditor.NumberFormatIndex = numberFormatIndex;
				return;
			}
			// Reached only when no index was read, so the format code string decides the index.
			customInplaceEditor.NumberFormatIndex = Importer.DocumentModel.DataContext.GetNumberFormatIndexSafe(numberFormatCode);
		}
	}
}
