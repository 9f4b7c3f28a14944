using DevExpress.Export.Xl;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Export.Xls;
using DevExpress.Office.Utils;
#if !SL
using DevExpress.Office.Model;
using DevExpress.Office;
using System.Drawing.Drawing2D;
using DevExpress.Office.Drawing;
#else
using System.Windows.Markup;
using System.Windows.Ink;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
#endif
namespace DevExpress.XtraSpreadsheet.Model {
#region DisplayFormatAccumulator
	public class DisplayFormatAccumulator {
		#region Fields
		internal const int DefaultNumberFormatIndex = -1;
		readonly DisplayFill fill = new DisplayFill();
		readonly DisplayAlignment alignment = new DisplayAlignment();
		readonly DisplayFont font = new DisplayFont();
		PaintedConditionalFormattingsInfo paintedCFInfo = PaintedConditionalFormattingsInfo.Empty;
		int numberFormatIndex = DefaultNumberFormatIndex;
		#endregion
		#region Properties
		public DisplayFill Fill { get { return fill; } }
		public DisplayAlignment Alignment { get { return alignment; } }
		public DisplayFont Font { get { return font; } }
		public DisplayDiagonalBorders DiagonalBorders { get; set; }
		public PaintedConditionalFormattingsInfo PaintedCFInfo { get { return paintedCFInfo; } set { paintedCFInfo = value; } }
		public int NumberFormatIndex { get { return numberFormatIndex; } }
		#endregion
		public void SetNumberFormatIndex(DisplayFormatOptions options, int value) {
			if (options.HasNumberFormat)
				return;
			numberFormatIndex = value;
			options.HasNumberFormat = true;
		}
		public void SetDiagonalBorders(DisplayFormatOptions options, DisplayDiagonalBorders value) {
			if (options.HasDiagonalBorders)
				return;
			this.DiagonalBorders = value;
			options.HasDiagonalBorders = true;
		}
		public void SetDiagonalBorders(DocumentModel documentModel, DisplayFormatOptions options, BorderInfo border) {
			if (options.HasDiagonalBorders)
				return;
			this.DiagonalBorders = DisplayDiagonalBorders.Create(documentModel, border);
			options.HasDiagonalBorders = true;
		}
		protected void Update(DocumentModel documentModel, DisplayFormatOptions options, ConditionalFormatDisplayFormatUpdater cfUpdater, int cellFormatIndex, ActualTableStyleCellFormatting tableFormatting) {
			DocumentCache cache = documentModel.Cache;
			StyleSheet styleSheet = documentModel.StyleSheet;
			CellStyleBase normalStyle = styleSheet.CellStyles.Normal;
			int defaultFormatIndex = styleSheet.DefaultCellFormatIndex;
			int normalFormatIndex = normalStyle.FormatIndex;
			bool hasCellFormat = options.HasCellFormat;
			if (options.HasConditionalFormat) {
				cfUpdater.Update(this, options);
				cfUpdater.Clear();
			}
			if (hasCellFormat) {
				CellFormatBase cellFormats = cache.CellFormatCache[cellFormatIndex];
				cellFormats.Update(this, options, cellFormatIndex, normalFormatIndex);
			}
			if (tableFormatting != null)
				tableFormatting.Update(this, options, cache.DifferentialFormatCache);
			if (!hasCellFormat) {
				CellFormatBase defaultFormat = cache.CellFormatCache[defaultFormatIndex];
				defaultFormat.Update(this, options, defaultFormatIndex, normalFormatIndex);
			}
			normalStyle.Update(this, options);
		}
		void Finish(DocumentModel documentModel, DisplayFormatOptions options) {
			fill.Finish(documentModel);
			alignment.Finish(documentModel, options, numberFormatIndex);
			font.Finish(documentModel, options, numberFormatIndex);
			if (this.DiagonalBorders == null)
				this.DiagonalBorders = DisplayDiagonalBorders.Empty;
		}
		public DisplayFormat CreateDisplayFormat(DocumentModel documentModel, DisplayFormatOptions options, ConditionalFormatDisplayFormatUpdater cfUpdater, int cellFormatIndex, ActualTableStyleCellFormatting tableFormatting) {
			Update(documentModel, options, cfUpdater, cellFormatIndex, tableFormatting);
			Finish(documentModel, options);
			DisplayFormat format = new DisplayFormat();
			format.Alignment = alignment;
			format.Fill = fill;
			format.DiagonalBorders = this.DiagonalBorders;
			format.Font = font;
			format.StampVersion = documentModel.ContentVersion;
			format.PaintedCFInfo = paintedCFInfo;
			return format;
		}
	}
	#endregion
}
