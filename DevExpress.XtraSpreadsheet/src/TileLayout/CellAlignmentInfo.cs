/*
 * Computes the final alignment a cell is laid out with, and tracks which conditional formats draw
 * an icon set or data bar in it. LayoutCellAlignment keeps horizontal and vertical alignment,
 * wrap, shrink, indent and the as-formatted alignments in one packed int, with text rotation
 * stored beside it. It is filled from a cell format by CellFormatUpdate and can be overlaid by
 * DifferentialFormatUpdate. Finish then resolves General alignment from the value type and number
 * format, adjusts rotated text and applies show-formulas mode. The Initial properties keep the
 * values the formats supplied while Finish rewrites Horizontal and Vertical.
 */
namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region Using Directives

	using System;

	using DevExpress.Office.History;
	using DevExpress.XtraSpreadsheet;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.Office.Layout;
	using DevExpress.Office.Layout.Text;
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.XtraSpreadsheet.Model.History;
	using DevExpress.XtraSpreadsheet.Commands.Internal;
	using DevExpress.XtraSpreadsheet.Export;
	using DevExpress.Utils;
	using DevExpress.Office.Utils;
	using DevExpress.Export.Xl;
	#endregion
	public class LayoutCellAlignment : IConditionalFormattingPainterAlignment {
		const int OffsetVertical = 3;
		const int OffsetIndent = 8;
		const int OffsetInitialHorizontal = 16;
		const int OffsetInitialVertical = 19;
		/// <summary>
		/// Packed layout: bits 0-2 horizontal, 3-5 vertical, 6 wrap, 7 shrink, 8-15 indent, 16-18
		/// initial horizontal, 19-21 initial vertical.
		/// </summary>
		const int MaskHorizontal = 0x00000007;
		const int MaskVertical = 0x00000038;
		const int MaskWrapText = 0x00000040;
		const int MaskShrinkToFit = 0x00000080;
		const int MaskIndent = 0x0000FF00;
		const int MaskInitialHorizontal = 0x00070000;
		const int MaskInitialVertical = 0x00380000;
		int packedValues = 0;
		int textRotation = 0; 
		public XlHorizontalAlignment Horizontal {
			get { return (XlHorizontalAlignment)(packedValues & MaskHorizontal); }
			private set {
				packedValues &= ~MaskHorizontal;
				packedValues |= ((int)value) & MaskHorizontal;
			}
		}
		public XlVerticalAlignment Vertical {
			get { return (XlVerticalAlignment)((packedValues & MaskVertical) >> OffsetVertical); }
			private set {
				packedValues &= ~MaskVertical;
				packedValues |= ((int)value) << OffsetVertical & MaskVertical;
			}
		}
		public XlHorizontalAlignment InitialHorizontal {
			get { return (XlHorizontalAlignment)((packedValues & MaskInitialHorizontal) >> OffsetInitialHorizontal); }
			set {
				packedValues &= ~MaskInitialHorizontal;
				packedValues |= ((int)value) << OffsetInitialHorizontal & MaskInitialHorizontal;
				// Setting the initial value also sets the working Horizontal, so both start equal
				// until Finish changes the working one.
				Horizontal = value;
			}
		}
		public XlVerticalAlignment InitialVertical {
			get { return (XlVerticalAlignment)((packedValues & MaskInitialVertical) >> OffsetInitialVertical); }
			set {
				packedValues &= ~MaskInitialVertical;
				packedValues |= ((int)value) << OffsetInitialVertical & MaskInitialVertical;
				Vertical = value;
			}
		}
		public bool WrapText {
			get { return GetBooleanValue(MaskWrapText); }
			set { SetBooleanValue(MaskWrapText, value); }
		}
		public bool ShrinkToFit {
			get { return GetBooleanValue(MaskShrinkToFit); }
			set { SetBooleanValue(MaskShrinkToFit, value); }
		}
		public byte Indent {
			get { return (byte)((packedValues & MaskIndent) >> OffsetIndent); }
			set {
				packedValues &= ~MaskIndent;
				// An indent of 3 is stored as 3 << 8 = 0x300; the mask keeps it inside bits 8-15.
				packedValues |= value << OffsetIndent & MaskIndent;
			}
		}
		/// <summary>
		/// Gives raw access to all packed fields at once; setting it replaces every alignment bit
		/// but leaves TextRotation alone.
		/// </summary>
		public int PackedValues { 
			get { return packedValues; }
			set { packedValues = value; }
		}
		public int TextRotation {
			get { return textRotation; } 
			set { textRotation = value; } 
		}
		bool GetBooleanValue(int mask) {
			return (packedValues & mask) != 0;
		}
		void SetBooleanValue(int mask, bool value) {
			if (value)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		/// <summary>
		/// Applies only the fields whose Apply flag is set, leaving the rest as an earlier update
		/// left them.
		/// </summary>
		public void DifferentialFormatUpdate(CellAlignmentInfo sourceAlignment, DifferentialFormatFirstFlags sourceFlags) {
			if (sourceFlags.ApplyAlignmentHorizontal) {
				this.Horizontal = sourceAlignment.HorizontalAlignment;
				this.InitialHorizontal = sourceAlignment.HorizontalAlignment;
			}
			if (sourceFlags.ApplyAlignmentVertical) {
				this.Vertical = sourceAlignment.VerticalAlignment;
				this.InitialVertical = sourceAlignment.VerticalAlignment;
			}
			// Indent is applied only when the rotation already held is zero. Any rotation from
			// this same source is set afterwards, so it does not block the indent here.
			if (sourceFlags.ApplyAlignmentIndent && TextRotation == 0)
				this.Indent = sourceAlignment.Indent;
			if (sourceFlags.ApplyAlignmentWrapText)
				this.WrapText = sourceAlignment.WrapText;
			if (sourceFlags.ApplyAlignmentShrinkToFit)
				this.ShrinkToFit = sourceAlignment.ShrinkToFit;
			if (sourceFlags.ApplyAlignmentTextRotation)
				this.TextRotation = sourceAlignment.TextRotation;
		}
		public void CellFormatUpdate(CellAlignmentInfo sourceAlignment) {
			this.Horizontal = sourceAlignment.HorizontalAlignment;
			this.InitialHorizontal = sourceAlignment.HorizontalAlignment;
			this.Vertical = sourceAlignment.VerticalAlignment;
			this.InitialVertical = sourceAlignment.VerticalAlignment;
			this.Indent = sourceAlignment.Indent;
			this.WrapText = sourceAlignment.WrapText;
			this.ShrinkToFit = sourceAlignment.ShrinkToFit;
			this.TextRotation = sourceAlignment.TextRotation;
		}
		/// <summary>
		/// Cells with no value keep their alignment unchanged.
		/// </summary>
		public void Finish(int numberFormatIndex, VariantValueType valueType, bool hasFormula, DocumentModel documentModel) {
			if (valueType == VariantValueType.None)
				return;
			// In show-formulas mode, formula cells and non-text values (unless
			// KeepCellAlignmentOnShowFormulas is set) are forced to a plain left/bottom layout
			// with no wrap, indent or rotation. Text constants without a formula skip this and
			// carry on.
			if ((documentModel.ActiveSheet != null) && (documentModel.ActiveSheet.ActiveView.ShowFormulas)) {
				if (hasFormula || ((valueType != VariantValueType.InlineText) && (valueType != VariantValueType.SharedString) && (!documentModel.CellOptions.KeepCellAlignmentOnShowFormulas))) {
					this.Horizontal = XlHorizontalAlignment.Left;
					this.Vertical = XlVerticalAlignment.Bottom;
					this.WrapText = false;
					this.Indent = 0;
					this.TextRotation = 0;
					return;
				}
			}
			// Center-continuous and fill return early, so neither General resolution nor rotation
			// handling runs for them.
			if (Horizontal == XlHorizontalAlignment.CenterContinuous) {
				this.Vertical = CreateVerticalAlignmentCenterContinuousHorizontal();
				return;
			}
			else if (Horizontal == XlHorizontalAlignment.Fill) {
				this.Vertical = CreateVerticalAlignmentCenterContinuousFill();
				this.Horizontal = XlHorizontalAlignment.Fill;
				return;
			}
			else if (Horizontal == XlHorizontalAlignment.Distributed || Horizontal == XlHorizontalAlignment.Justify) {
				// Justify and distributed text always wraps. The non-rotated step then leaves the
				// horizontal value alone, because it is not General.
				this.WrapText = true;
			}
			if (this.TextRotation == 0) {
				FinishAlignmentForNonRotatedText(documentModel, valueType, numberFormatIndex);
			}
			else {
				FinishAlignmentForRotatedText(documentModel, valueType);
			}
		}
		internal void SetHorizontal(XlHorizontalAlignment value) {
			Horizontal = value;
		}
		/// <summary>
		/// Copies both fields, so the clone is fully independent; the class holds no other state.
		/// </summary>
		public LayoutCellAlignment Clone() {
			LayoutCellAlignment result = new LayoutCellAlignment();
			result.packedValues = packedValues;
			result.textRotation = textRotation;
			return result;
		}
		/// <summary>
		/// Used for Fill: justify and distributed vertical both collapse to Bottom, and any other
		/// vertical value passes through.
		/// </summary>
		XlVerticalAlignment CreateVerticalAlignmentCenterContinuousFill() {
			XlVerticalAlignment vertical = Vertical;
			if (vertical == XlVerticalAlignment.Justify || vertical == XlVerticalAlignment.Distributed)
				return XlVerticalAlignment.Bottom;
			else
				return Vertical;
		}
		/// <summary>
		/// Justify becomes Top and distributed becomes Center; any other vertical value passes
		/// through.
		/// </summary>
		XlVerticalAlignment CreateVerticalAlignmentCenterContinuousHorizontal() {
			XlVerticalAlignment vertical = Vertical;
			if (vertical == XlVerticalAlignment.Justify)
				return XlVerticalAlignment.Top;
			else if (vertical == XlVerticalAlignment.Distributed)
				return XlVerticalAlignment.Center;
			else
				return Vertical;
		}
		/// <summary>
		/// Only General is resolved; an explicit horizontal alignment is kept. A negative format
		/// index means there is no number format and is treated as non-text.
		/// </summary>
		void FinishAlignmentForNonRotatedText(DocumentModel documentModel, VariantValueType valueType, int numberFormatIndex) {
			if (Horizontal != XlHorizontalAlignment.General) {
				return;
			}
			if (numberFormatIndex >= 0) {
				NumberFormat format = documentModel.Cache.NumberFormatCache[numberFormatIndex];
				Horizontal = CreateHorizontalAlignment(valueType, format.IsText);
			}
			else
				Horizontal = CreateHorizontalAlignment(valueType, false);
		}
		void FinishAlignmentForRotatedText(DocumentModel documentModel, VariantValueType valueType) {
			// TextRotation is held in model units and is converted to degrees before the quarter
			// is picked.
			int degreeAngle = documentModel.UnitConverter.ModelUnitsToDegree(TextRotation);
			AngleQuarter angleQuarter = RotatedTextUtils.GetAngleQuarter(degreeAngle);
			Horizontal = CreateHorizontalAlignmentForRotatedText(valueType, angleQuarter);
			Vertical = CreateVerticalAlignmentForRotatedText(angleQuarter);
		}
		/// <summary>
		/// For example, a numeric value under a text number format aligns left and under any other
		/// format aligns right. Errors and booleans center, and every other value type goes left.
		/// </summary>
		XlHorizontalAlignment CreateHorizontalAlignment(VariantValueType valueType, bool isTextFormatApplied) {
			switch (valueType) {
				case VariantValueType.Error:
				case VariantValueType.Boolean:
					return XlHorizontalAlignment.Center;
				case VariantValueType.Numeric:
					if (!isTextFormatApplied)
						return XlHorizontalAlignment.Right;
					else
						return XlHorizontalAlignment.Left;
				case VariantValueType.SharedString:
				case VariantValueType.InlineText:
				default:
					return XlHorizontalAlignment.Left;
			}
		}
		/// <summary>
		/// General goes left for a first- or last-quarter angle and right otherwise, but errors and
		/// booleans center. Justify and Distributed pick a side from bits of the quarter value,
		/// Fill goes left, and other values stay as they are.
		/// </summary>
		XlHorizontalAlignment CreateHorizontalAlignmentForRotatedText(VariantValueType valueType, AngleQuarter angleQuarter) {
			switch (Horizontal) {
				case XlHorizontalAlignment.General:
					if (valueType == VariantValueType.Boolean || valueType == VariantValueType.Error)
						return XlHorizontalAlignment.Center;
					switch (angleQuarter) {
						case AngleQuarter.FirstQuarter:
						case AngleQuarter.LastQuarter:
							return XlHorizontalAlignment.Left;
						default:
							return XlHorizontalAlignment.Right;
					}
				case XlHorizontalAlignment.Justify:
					if (((int)angleQuarter & 1) > 0)
						return XlHorizontalAlignment.Left;
					else
						return XlHorizontalAlignment.Right;
				case XlHorizontalAlignment.Distributed:
					if (((int)angleQuarter & 4) > 0)
						return XlHorizontalAlignment.Center;
					else if (angleQuarter == AngleQuarter.FirstQuarter)
						return XlHorizontalAlignment.Left;
					else
						return XlHorizontalAlignment.Right;
				case XlHorizontalAlignment.Fill:
					return XlHorizontalAlignment.Left;
				default:
					return Horizontal;
			}
		}
		XlVerticalAlignment CreateVerticalAlignmentForRotatedText(AngleQuarter angleQuarter) {
			XlVerticalAlignment vertical = Vertical;
			// Justify and distributed vertical become Bottom when bit 1 of the quarter value is
			// set, and Top otherwise.
			if (vertical == XlVerticalAlignment.Justify || vertical == XlVerticalAlignment.Distributed) {
				if (((int)angleQuarter & 1) > 0)
					return XlVerticalAlignment.Bottom;
				else
					return XlVerticalAlignment.Top;
			}
			else
				return Vertical;
		}
	}
	public class LayoutCellConditionalFormattingsInfo {
		/// <summary>
		/// Shared by the icon set and the data bar, so the later SetIconSetCF or SetDataBarCF call
		/// decides it for both.
		/// </summary>
		bool showValues;
		/// <summary>
		/// -1 means no icon set or data bar applies; HasIconSet and HasDataBar test for a
		/// non-negative index.
		/// </summary>
		int iconSetIndex = -1;
		int dataBarIndex = -1;
		public LayoutCellConditionalFormattingsInfo(int iconSetIndex, int dataBarIndex, bool showValues) {
			this.iconSetIndex = iconSetIndex;
			this.dataBarIndex = dataBarIndex;
			this.showValues = showValues;
		}
		public bool ShowValues {
			get { return showValues; }
		}
		public bool HasIconSet { get { return iconSetIndex >= 0; } }
		public bool HasDataBar { get { return dataBarIndex >= 0; } }
		public bool HasIconSetIndent { get { return HasIconSet && ShowValues; } }
		public IconSetConditionalFormatting GetIconSet(Worksheet sheet) {
			// The as cast returns null when the formatting at that index is of another kind, as
			// well as when the index is negative.
			return GetCFCore(sheet, iconSetIndex) as IconSetConditionalFormatting;
		}
		public DataBarConditionalFormatting GetDataBar(Worksheet sheet) {
			return GetCFCore(sheet, dataBarIndex) as DataBarConditionalFormatting;
		}
		ConditionalFormatting GetCFCore(Worksheet sheet, int index) {
			if (index < 0)
				return null;
			return  sheet.ConditionalFormattings[index];
		}
		internal void SetIconSetCF(int index, bool showValue) {
			iconSetIndex = index;
			showValues = showValue;
		}
		internal void SetDataBarCF(int index, bool showValue) {
			dataBarIndex = index;
			showValues = showValue;
		}
	}
}
