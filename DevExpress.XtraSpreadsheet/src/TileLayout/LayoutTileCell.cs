/*
 * Holds the layout state of one grid cell: its value, text and display formats, painted
 * conditional-formatting info and pivot info, plus eleven boolean flags that all share one uint
 * field. Each flag property reads or writes its own mask bit in that field through the
 * PackedValues helpers. The painted info decides both whether values are shown and which text
 * indent type applies. CopyFrom overwrites every field of this cell from another cell.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	/// <summary>
	/// LayoutTileRange derives from this class, so a merged or spanning range carries the same
	/// value, formats and flags as a single cell.
	/// </summary>
	public class LayoutTileCell {
		LayoutCellTextFormat textFormat;
		PrecalculatedFormatting format;
		PivotLayoutCellInfo pivotLayoutCellInfo;
		/// <summary>
		/// Null means no painted info, in which case ShowValues returns true and GetTextIndentType
		/// returns Normal.
		/// </summary>
		LayoutCellConditionalFormattingsInfo paintedCFInfo;
		/// <summary>
		/// The conditional formatting visitor reads this value to evaluate formula, color scale,
		/// data bar and icon set rules.
		/// </summary>
		VariantValue value;

		/// <summary>
		/// Each flag owns one bit of packedValues; a new flag needs a new distinct bit.
		/// </summary>
		const uint
			MaskHasFormula = 0x00000001,
			MaskHasBindingPicture = 0x00000002,
			MaskHasBindingField = 0x00000004,
			MaskHasCommentIndicator = 0x00000008,
			MaskHasErrorIndicator = 0x00000010,
			MaskHasSparkline = 0x00000020,
			MaskIsMergedCell = 0x00000040,
			MaskLongTextHost = 0x00000080,
			MaskCoveredByLongText = 0x00000100,
			MaskHasRangeFormat = 0x00000200,
			MaskIsPivotButtonCollapsed = 0x00000400;

		/// <summary>
		/// Starts at 0, so every flag is false on a new cell; with only HasFormula and IsMergedCell
		/// set it holds 0x41.
		/// </summary>
		uint packedValues;

		public PrecalculatedFormatting DisplayFormat {
			get { return format; }
			set { format = value; }
		}
		public LayoutCellTextFormat TextFormat {
			get { return textFormat; }
			set { textFormat = value; }
		}
		public VariantValue Value {
			get { return value; }
			set { this.value = value; }
		}
		public LayoutCellConditionalFormattingsInfo PaintedCFInfo {
			get { return paintedCFInfo; }
			set { this.paintedCFInfo = value;  }
		}
		public PivotLayoutCellInfo PivotLayoutCellInfo {
			get { return pivotLayoutCellInfo; }
			set { pivotLayoutCellInfo = value; }
		}
		/// <summary>
		/// Values show when there is no painted formatting info, or when that info allows them.
		/// </summary>
		public bool ShowValues { get { return paintedCFInfo == null || paintedCFInfo.ShowValues; } }

		public bool HasFormula {
			// Every flag property follows this pattern, passing only its own mask, so reading or
			// setting one flag goes through that single bit.
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasFormula); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskHasFormula, value); }
		}
		public bool HasBindingPicture {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasBindingPicture); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskHasBindingPicture, value); }
		}
		public bool HasBindingField {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasBindingField); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskHasBindingField, value); }
		}
		public bool HasCommentIndicator {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasCommentIndicator); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskHasCommentIndicator, value); }
		}
		public bool HasErrorIndicator {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasErrorIndicator); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskHasErrorIndicator, value); }
		}
		public bool HasSparkline {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasSparkline); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskHasSparkline, value); }
		}
		public bool IsMergedCell {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskIsMergedCell); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskIsMergedCell, value); }
		}
		public bool LongTextHost {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskLongTextHost); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskLongTextHost, value); }
		}
		public bool CoveredByLongText {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskCoveredByLongText); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskCoveredByLongText, value); }
		}
		public bool HasRangeFormat {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskHasRangeFormat); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskHasRangeFormat, value); }
		}
		public bool IsPivotButtonCollapsed {
			get { return PackedValues.GetBoolBitValue(packedValues, MaskIsPivotButtonCollapsed); }
			set { PackedValues.SetBoolBitValue(ref packedValues, MaskIsPivotButtonCollapsed, value); }
		}
		/// <summary>
		/// Icon is chosen only when painted info exists and reports an icon set indent; a null info
		/// or one without that indent gives Normal.
		/// </summary>
		DisplayTextIndentType GetTextIndentType() {
			if (paintedCFInfo != null && paintedCFInfo.HasIconSetIndent)
				return DisplayTextIndentType.Icon;
			return DisplayTextIndentType.Normal;
		}

		

		/// <summary>
		/// Text and display formats are cloned. Painted and pivot info are shared by reference, and
		/// the value and flags are copied as they are.
		/// </summary>
		public void CopyFrom(LayoutTileCell other) {
			// A null source format stays null instead of being cloned, so copying from a bare cell
			// also clears this cell's formats.
			this.textFormat = other.textFormat == null ? null : other.textFormat.Clone();
			this.format = other.format == null ? null : other.format.Clone();
			this.PaintedCFInfo = other.PaintedCFInfo == null ? null : other.PaintedCFInfo;
			this.pivotLayoutCellInfo = other.pivotLayoutCellInfo;
			this.value = other.value;
			// Copying the whole packed word brings over all eleven flags in one step, including
			// flags that are false.
			this.packedValues = other.packedValues;
		}
	}
}
