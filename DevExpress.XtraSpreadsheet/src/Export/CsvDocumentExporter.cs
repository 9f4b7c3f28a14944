/*
 * Declares the options and the exporter for saving a document model as comma-separated text.
 * CsvDocumentExporterOptions overrides the shared text-export settings, passing each value to the
 * base class while fixing the format to Csv and declaring designer defaults such as a comma
 * separator, a double-quote qualifier and invariant culture. CsvDocumentExporter hands out a fresh
 * options object from SetupSaving. SaveDocument casts the model and options and leaves the writing
 * to the model's internal API.
 */
using System;
using System.ComponentModel;
using System.Data;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Import;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
namespace DevExpress.XtraSpreadsheet.Export {
	#region CsvDocumentExporterOptions
	public class CsvDocumentExporterOptions : TextDocumentExporterOptionsBase {
		#region Properties
		/// <summary>
		/// Always reports Csv and has no setter, so it is hidden from designer serialization.
		/// </summary>
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override DocumentFormat Format { get { return DocumentFormat.Csv; } }
		/// <summary>
		/// Storage stays in the base class. The comma default comes from the ShouldSerialize/Reset
		/// pair below rather than from a DefaultValue attribute.
		/// </summary>
		[Description("Gets or sets a character used to separate values in the resulting text.")]
		public override char ValueSeparator {
			get { return base.ValueSeparator; }
			set { base.ValueSeparator = value; }
		}
		/// <summary>
		/// The value is serialized only when it differs from a comma, and Reset restores a comma.
		/// For example, a semicolon is written out and a comma is not.
		/// </summary>
		bool ShouldSerializeValueSeparator() { return ValueSeparator != ','; }
		void ResetValueSeparator() { ValueSeparator = ','; }
		[Description("Gets or sets the character that encloses values in the resulting text.")]
		[DefaultValue('"')]
		public override char TextQualifier {
			get { return base.TextQualifier; }
			set { base.TextQualifier = value; }
		}
		[Description("Gets or sets a value indicating how to quote text values in the exported CSV document.")]
		[DefaultValue(TextQuotationMode.Auto)]
		public override TextQuotationMode QuotationMode {
			get { return base.QuotationMode; }
			set { base.QuotationMode = value; }
		}
		/// <summary>
		/// Its default is handled by ShouldSerializeCulture and ResetCulture, because an attribute
		/// argument must be a constant and a CultureInfo cannot be one.
		/// </summary>
		[Description("Gets or sets the culture information used to format strings of data.")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override System.Globalization.CultureInfo Culture {
			get { return base.Culture; }
			set { base.Culture = value; }
		}
		[Description("Gets or sets the cell reference style used in a source document.")]
		[DefaultValue(CellReferenceStyle.A1)]
		public override CellReferenceStyle CellReferenceStyle {
			get { return base.CellReferenceStyle; }
			set { base.CellReferenceStyle = value; }
		}
		[Description("Gets or sets a character sequence used to define a new line.")]
		[DefaultValue(NewlineType.CrLf)]
		public override NewlineType NewlineType { get { return base.NewlineType; } set { base.NewlineType = value; } }
		[Description("Gets or sets whether to write a prefix that is the sequence of bytes that specifies the encoding used.")]
		[DefaultValue(false)]
		public override bool WritePreamble { get { return base.WritePreamble; } set { base.WritePreamble = value; } }
		[Description("Gets or sets how to export cells containing formulas.")]
		[DefaultValue(FormulaExportMode.CalculatedValue)]
		public override FormulaExportMode FormulaExportMode { get { return base.FormulaExportMode; } set { base.FormulaExportMode = value; } }
		[Description("Gets or sets whether to use the cell Formatting.NumberFormat property to convert a cell numeric value to a string.")]
		[DefaultValue(true)]
		public override bool UseCellNumberFormat { get { return base.UseCellNumberFormat; } set { base.UseCellNumberFormat = value; } }
		[Description("Gets or sets whether the newline character sequence is inserted after the last row of the resulting text.")]
		[DefaultValue(false)]
		public override bool NewlineAfterLastRow { get { return base.NewlineAfterLastRow; } set { base.NewlineAfterLastRow = value; } }
		[Description("Gets or sets whether empty trailing cells in each row should not be exported.")]
		[DefaultValue(false)]
		public override bool DiscardTrailingEmptyCells { get { return base.DiscardTrailingEmptyCells; } set { base.DiscardTrailingEmptyCells = value; } }
		[Description("Gets or sets whether to skip the top left empty cells when exporting the worksheet.")]
		[DefaultValue(false)]
		public override bool ShiftTopLeft { get { return base.ShiftTopLeft; } set { base.ShiftTopLeft = value; } }
		[Description("Gets or sets a value indicating whether to skip hidden rows when exporting the document.")]
		[DefaultValue(false)]
		public override bool SkipHiddenRows { get { return base.SkipHiddenRows; } set { base.SkipHiddenRows = value; } }
		[Description("Gets or sets a value indicating whether to repeat a merged cell value for each cell in the merged range when exporting the document.")]
		[DefaultValue(false)]
		public override bool RepeatMergedCellValues { get { return base.RepeatMergedCellValues; } set { base.RepeatMergedCellValues = value; } }
		[Description("Gets or sets a destination worksheet to which text data are exported.")]
		[DefaultValue("")]
		public override string Worksheet { get { return base.Worksheet; } set { base.Worksheet = value; } }
		[Description("Gets or sets the worksheet range for export.")]
		[DefaultValue("")]
		public override string Range { get { return base.Range; } set { base.Range = value; } }
		/// <summary>
		/// Kept out of the property grid and IntelliSense, with false as its declared default.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Description("")]
		[DefaultValue(false)]
		protected internal override bool IsNullTerminated { get { return base.IsNullTerminated; } set { base.IsNullTerminated = value; } }
		/// <summary>
		/// CultureInfo does not overload !=, so this compares references. Only the InvariantCulture
		/// instance itself counts as the default.
		/// </summary>
		bool ShouldSerializeCulture() { return Culture != System.Globalization.CultureInfo.InvariantCulture; }
		void ResetCulture() { Culture = System.Globalization.CultureInfo.InvariantCulture; }
		#endregion
		/// <summary>
		/// Lets the base class obtain a new instance of this concrete CSV type.
		/// </summary>
		protected override TextDocumentExporterOptionsBase CreateInstance() {
			return new CsvDocumentExporterOptions();
		}
	}
	#endregion
	#region CsvDocumentExporter
	public class CsvDocumentExporter : IExporter<DocumentFormat, bool> {
		/// <summary>
		/// A static field initializer, so the localized description is read once, when the type is
		/// first initialized.
		/// </summary>
		internal static readonly FileDialogFilter filter =
			new FileDialogFilter(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FileFilterDescription_CSVFiles),
			new string[] { "csv" });
		public virtual FileDialogFilter Filter { get { return filter; } }
		public virtual DocumentFormat Format { get { return DocumentFormat.Csv; } }
		public virtual IExporterOptions SetupSaving() {
			return new CsvDocumentExporterOptions();
		}
		/// <summary>
		/// Throws InvalidCastException if the model is not a DocumentModel or the options are not
		/// text-export options. The result is true whenever the internal call returns.
		/// </summary>
		public bool SaveDocument(IDocumentModel documentModel, System.IO.Stream stream, IExporterOptions options) {
			DocumentModel dm = (DocumentModel)documentModel;
			dm.InternalAPI.SaveDocumentCsvContent(stream, (TextDocumentExporterOptionsBase)options);
			return true;
		}
	}
	#endregion
}
