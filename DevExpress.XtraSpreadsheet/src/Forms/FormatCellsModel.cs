/*
 * Holds the data behind a format-cells dialog: the form properties it was opened with, the tab to
 * show first, and caption tables that pair alignment, text-direction and underline values with
 * localized display strings. The constructor rejects null properties, stores both arguments, then
 * builds the three alignment and direction tables once. The Format override reads the merged
 * format from the form properties, so anything that asks this model for its format gets the
 * properties' source format.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Export.Xl;
using System.Collections.Generic;
using DevExpress.Utils;
using E = DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetLocalizer; using XtraSpreadsheetStringId = DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId;
namespace DevExpress.XtraSpreadsheet.Forms {
	#region FormatCellsModel
	public class FormatCellsModel : FormatCellsModelBase {
		readonly FormatCellsFormProperties properties;
		readonly FormatCellsFormInitialTabPage initialTabPage;
		readonly Dictionary<XlHorizontalAlignment, string> horizontalAlignmentTable;
		readonly Dictionary<XlVerticalAlignment, string> verticalAlignmentTable;
		readonly Dictionary<XlReadingOrder, string> textDirectionTable;
		public FormatCellsModel(ISpreadsheetControl control, FormatCellsFormProperties properties, FormatCellsFormInitialTabPage initialTabPage)
			: base(control) {
			// Runs before any field is assigned, so a null properties argument throws and no
			// half-built model is returned.
			Guard.ArgumentNotNull(properties, "properties");
			this.properties = properties;
			this.initialTabPage = initialTabPage;
			// Captions are fetched from the localizer here, so each table holds the strings the
			// localizer returned at construction time.
			this.horizontalAlignmentTable = PopulateHorizontalAlignmentTable();
			this.verticalAlignmentTable = PopulateVerticalAlignmentTable();
			this.textDirectionTable = PopulateTextDirectionTable();
		}
		#region Properties
		public FormatCellsFormInitialTabPage InitialTabPage { get { return initialTabPage; } }
		public FormatCellsFormProperties FormProperties { get { return properties; } }
		/// <summary>
		/// Returns the stored dictionary itself rather than a copy, so a change made by one caller
		/// is seen by every later reader of this property.
		/// </summary>
		public Dictionary<XlHorizontalAlignment, string> HorizontalAlignmentTable { get { return horizontalAlignmentTable; } }
		public Dictionary<XlVerticalAlignment, string> VerticalAlignmentTable { get { return verticalAlignmentTable; } }
		public Dictionary<XlReadingOrder, string> TextDirectionTable { get { return textDirectionTable; } }
		/// <summary>
		/// Looks up SourceFormat on each read instead of caching it.
		/// </summary>
		public override DevExpress.XtraSpreadsheet.Model.IMergedFormat Format { get { return FormProperties.SourceFormat; } }
		#endregion
		/// <summary>
		/// Builds eight entries, one per listed horizontal alignment. Left, Right and Distributed
		/// get the indent-style captions. Because Dictionary.Add throws on a repeated key, each
		/// alignment value can appear only once.
		/// </summary>
		Dictionary<XlHorizontalAlignment, string> PopulateHorizontalAlignmentTable() {
			Dictionary<XlHorizontalAlignment, string> table = new Dictionary<XlHorizontalAlignment, string>();
			table.Add(XlHorizontalAlignment.General, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_General));
			table.Add(XlHorizontalAlignment.Left, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_LeftIndent));
			table.Add(XlHorizontalAlignment.Center, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_Center));
			table.Add(XlHorizontalAlignment.Right, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_RightIndent));
			table.Add(XlHorizontalAlignment.Fill, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_Fill));
			table.Add(XlHorizontalAlignment.Justify, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_Justify));
			table.Add(XlHorizontalAlignment.CenterContinuous, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_CenterAcrossSelection));
			table.Add(XlHorizontalAlignment.Distributed, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_HorizontalAlignmentCaption_DistributedIndent));
			return table;
		}
		/// <summary>
		/// Builds five entries, one per listed vertical alignment, each with its localized caption.
		/// </summary>
		Dictionary<XlVerticalAlignment, string> PopulateVerticalAlignmentTable() {
			Dictionary<XlVerticalAlignment, string> table = new Dictionary<XlVerticalAlignment, string>();
			table.Add(XlVerticalAlignment.Top, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_VerticalAlignmentCaption_Top));
			table.Add(XlVerticalAlignment.Center, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_VerticalAlignmentCaption_Center));
			table.Add(XlVerticalAlignment.Bottom, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_VerticalAlignmentCaption_Bottom));
			table.Add(XlVerticalAlignment.Justify, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_VerticalAlignmentCaption_Justify));
			table.Add(XlVerticalAlignment.Distributed, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_VerticalAlignmentCaption_Distributed));
			return table;
		}
		/// <summary>
		/// Builds three entries: context, left-to-right and right-to-left reading order.
		/// </summary>
		Dictionary<XlReadingOrder, string> PopulateTextDirectionTable() {
			Dictionary<XlReadingOrder, string> table = new Dictionary<XlReadingOrder, string>();
			table.Add(XlReadingOrder.Context, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_TextDirectionCaption_Context));
			table.Add(XlReadingOrder.LeftToRight, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_TextDirectionCaption_LeftToRight));
			table.Add(XlReadingOrder.RightToLeft, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_TextDirectionCaption_RightToLeft));
			return table;
		}
		/// <summary>
		/// Starts from the base table and appends two accounting underline styles. If the base
		/// table already held either key, Add would throw an ArgumentException.
		/// </summary>
		protected override Dictionary<XlUnderlineType, string> PopulateUnderlineTable() {
			Dictionary<XlUnderlineType, string> table = base.PopulateUnderlineTable();
			table.Add(XlUnderlineType.SingleAccounting, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_UnderlineCaption_SingleAccounting));
			table.Add(XlUnderlineType.DoubleAccounting, E.GetString(XtraSpreadsheetStringId.FormatCellsForm_UnderlineCaption_DoubleAccounting));
			return table;
		}
	}
	#endregion
}
