/*
 * Computes the alignment a cell is finally drawn with. The horizontal alignment, vertical
 * alignment, wrap, shrink and indent flags, plus the initial horizontal and vertical values, are
 * packed into one int; text rotation is a separate field. Values come in through CellFormatUpdate,
 * which copies a whole cell alignment, through DifferentialFormatUpdate, which applies only the
 * flagged parts, or through the Set* methods guarded by DisplayFormatOptions. One of the two
 * Finish overloads then turns General, CenterContinuous, Fill, Justify and Distributed into
 * concrete values. The decision uses the cell's value type, its number format, show-formulas mode
 * and text rotation.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraPrinting;
using DevExpress.Export.Xl;
using DevExpress.Office.Utils;
using DevExpress.Export;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Internal;
namespace DevExpress.XtraSpreadsheet.Model {
	#region DisplayAlignment (Export)

	public class DisplayAlignment : IConditionalFormattingPainterAlignment { 
		/// <summary>
		/// Bit layout of packedValues: horizontal in bits 0-2, vertical in 3-5, wrap in 6, shrink
		/// in 7, indent in 8-15, initial horizontal in 16-18 and initial vertical in 19-21. The
		/// offsets and masks below must stay in step with this layout.
		/// </summary>
		const int OffsetVertical = 3;
		const int OffsetIndent = 8;
		const int OffsetInitialHorizontal = 16;
		const int OffsetInitialVertical = 19;
		const int MaskHorizontal = 0x0007;
		const int MaskVertical = 0x0038;
		const int MaskWrapText = 0x0040;
		const int MaskShrinkToFit = 0x0080;
		const int MaskIndent = 0xff00;
		const int MaskInitialHorizontal = 0x0070000;
		const int MaskInitialVertical = 0x0380000;
		/// <summary>
		/// Single shared instance built by the default constructor, so packedValues and
		/// textRotation are both zero.
		/// </summary>
		static DisplayAlignment empty = new DisplayAlignment();

		int packedValues;
		/// <summary>
		/// Stored in model units rather than degrees; FinishAlignmentForRotatedText converts it
		/// with the document's UnitConverter.
		/// </summary>
		int textRotation; 
		public static DisplayAlignment Empty { get { return empty; } }

		public XlHorizontalAlignment Horizontal {
			get { return (XlHorizontalAlignment)(packedValues & MaskHorizontal); }
			// Clears the field's bits and then ORs in the masked value, so a value above 7 keeps
			// only its low three bits and does not spill into Vertical.
			private set {
				packedValues &= ~MaskHorizontal;
				packedValues |= ((int)value) & MaskHorizontal;
			}
		}
		public XlVerticalAlignment Vertical {
			// Example: a vertical value of 2 is stored as 2 << 3 = 0x10, which lies inside
			// MaskVertical 0x38. Reading masks it out and shifts it back to 2.
			get { return (XlVerticalAlignment)((packedValues & MaskVertical) >> OffsetVertical); }
			private set {
				packedValues &= ~MaskVertical;
				packedValues |= (((int)value) << OffsetVertical) & MaskVertical;
			}
		}
		/// <summary>
		/// Also writes Horizontal. Finish later rewrites only Horizontal, so this field keeps the
		/// value set before resolution.
		/// </summary>
		public XlHorizontalAlignment InitialHorizontal {
			get { return (XlHorizontalAlignment)((packedValues & MaskInitialHorizontal) >> OffsetInitialHorizontal); }
			set {
				packedValues &= ~MaskInitialHorizontal;
				packedValues |= (((int)value) << OffsetInitialHorizontal) & MaskInitialHorizontal;
				Horizontal = value;
			}
		}
		/// <summary>
		/// Also writes Vertical, so the value set here survives the rewrites Finish makes to
		/// Vertical.
		/// </summary>
		public XlVerticalAlignment InitialVertical {
			get { return (XlVerticalAlignment)((packedValues & MaskInitialVertical) >> OffsetInitialVertical); }
			set {
				packedValues &= ~MaskInitialVertical;
				packedValues |= (((int)value) << OffsetInitialVertical) & MaskInitialVertical;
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
		/// <summary>
		/// Indent fills bits 8-15 exactly, so any byte round-trips. Example: 5 is stored as 0x500.
		/// </summary>
		public byte Indent {
			get { return (byte)((packedValues & MaskIndent) >> OffsetIndent); }
			set {
				packedValues &= ~MaskIndent;
				packedValues |= (value << OffsetIndent) & MaskIndent;
			}
		} 
		/// <summary>
		/// Raw access to the whole packed int; assigning it replaces every packed field at once and
		/// does not touch TextRotation.
		/// </summary>
		public int PackedValues { get { return packedValues; } set { packedValues = value; } }
		public int TextRotation { get { return textRotation; } set { textRotation = value; } }
	
		/// <summary>
		/// Sets only the current horizontal value, without the options guard and without updating
		/// InitialHorizontal.
		/// </summary>
		internal void SetHorizontal(XlHorizontalAlignment value) {
			Horizontal = value;
		}
		/// <summary>
		/// First call wins: once options marks horizontal as set, later calls with the same options
		/// are ignored. Both current and initial values are written.
		/// </summary>
		public void SetHorizontal(DisplayFormatOptions options, XlHorizontalAlignment value) { 
			if (options.HasAlignmentHorizontal)
				return;
			Horizontal = value;
			InitialHorizontal = value;
			options.HasAlignmentHorizontal = true;
		}
		public void SetVertical(DisplayFormatOptions options, XlVerticalAlignment value) {
			if (options.HasAlignmentVertical)
				return;
			Vertical = value;
			InitialVertical = value; 
			options.HasAlignmentVertical = true;
		}
		/// <summary>
		/// Same first-call-wins rule as the other guarded setters, but indent has no initial copy
		/// to maintain.
		/// </summary>
		public void SetIndent(DisplayFormatOptions options, byte value) {
			if (options.HasAlignmentIndent)
				return;
			Indent = value;
			options.HasAlignmentIndent = true;
		}
		public void SetShrinkToFit(DisplayFormatOptions options, bool value) {
			if (options.HasAlignmentShrinkToFit)
				return;
			ShrinkToFit = value;
			options.HasAlignmentShrinkToFit = true;
		}
		public void SetWrapText(DisplayFormatOptions options, bool value) {
			if (options.HasAlignmentWrapText)
				return;
			WrapText = value;
			options.HasAlignmentWrapText = true;
		}
		public void SetTextRotation(DisplayFormatOptions options, int value) {
			if (options.HasAlignmentTextRotation)
				return;
			TextRotation = value;
			options.HasAlignmentTextRotation = true;
		}
		/// <summary>
		/// Writes rotation directly, skipping the HasAlignmentTextRotation guard used by
		/// SetTextRotation.
		/// </summary>
		public void SetTextRotationCore(int value) {
			TextRotation = value;
		}
		bool GetBooleanValue(int mask) {
			return (packedValues & mask) != 0;
		}
		/// <summary>
		/// Sets or clears one flag bit without disturbing the other packed fields.
		/// </summary>
		void SetBooleanValue(int mask, bool value) {
			if (value)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		/// <summary>
		/// Resolution order matters: empty cells, then show-formulas mode, then CenterContinuous
		/// and Fill, then General by rotation. Each early return stops the later steps from
		/// running.
		/// </summary>
		public void Finish(DocumentModel documentModel, DisplayFormatOptions options, int numberFormatIndex) {
			VariantValueType valueType = options.CellValueType;
			// An empty cell only forces Left; vertical, wrap, indent and rotation are left as they
			// were.
			if (valueType == VariantValueType.Empty) {
				Horizontal = XlHorizontalAlignment.Left;
				return;
			}
			if (documentModel.ActiveSheet != null && documentModel.ActiveSheet.ActiveView.ShowFormulas) {
				// A formula cell is reset to plain Left/Bottom with no wrap, indent or rotation.
				// So is a non-text value unless KeepCellAlignmentOnShowFormulas is set.
				if (options.HasFormula || (valueType != VariantValueType.InlineText && valueType != VariantValueType.SharedString && !documentModel.CellOptions.KeepCellAlignmentOnShowFormulas)) {
					Horizontal = XlHorizontalAlignment.Left;
					Vertical = XlVerticalAlignment.Bottom;
					WrapText = false;
					Indent = 0;
					TextRotation = 0;
					return;
				}
			}
			// CenterContinuous is drawn as Center. Vertical is adjusted first because that helper
			// reads the current Vertical.
			if (Horizontal == XlHorizontalAlignment.CenterContinuous) {
				Vertical = CreateVerticalAlignmentCenterContinuousHorizontal();
				Horizontal = XlHorizontalAlignment.Center;
				return;
			}
			// Fill stays Fill, but a Justify or Distributed vertical becomes Bottom. Rotation
			// handling is skipped.
			if (Horizontal == XlHorizontalAlignment.Fill) {
				Vertical = CreateVerticalAlignmentCenterContinuousFill();
				Horizontal = XlHorizontalAlignment.Fill;
				return;
			}
			if (TextRotation == 0)
				FinishAlignmentForNonRotatedText(documentModel, valueType, numberFormatIndex);
			else
				FinishAlignmentForRotatedText(documentModel, valueType);
		}
		/// <summary>
		/// Only General is resolved here. A negative numberFormatIndex skips the number format
		/// lookup and counts as not text-formatted.
		/// </summary>
		void FinishAlignmentForNonRotatedText(DocumentModel documentModel, VariantValueType valueType, int numberFormatIndex) {
			if (Horizontal != XlHorizontalAlignment.General)
				return;
			if (numberFormatIndex >= 0) {
				NumberFormat numberFormat = documentModel.Cache.NumberFormatCache[numberFormatIndex];
				Horizontal = CreateHorizontalAlignment(valueType, numberFormat.IsText);
			}
			else
				Horizontal = CreateHorizontalAlignment(valueType, false);
		}
		/// <summary>
		/// Example: a Numeric value under a text number format aligns Left rather than Right.
		/// Boolean and Error values are centered.
		/// </summary>
		protected XlHorizontalAlignment CreateHorizontalAlignment(VariantValueType valueType, bool isTextFormatApplied) {
			switch (valueType) {
				case VariantValueType.Boolean:
				case VariantValueType.Error:
					return XlHorizontalAlignment.Center;
				case VariantValueType.Numeric:
					if (!isTextFormatApplied)
						return XlHorizontalAlignment.Right;
					else
						return XlHorizontalAlignment.Left;
				case VariantValueType.InlineText:
				case VariantValueType.SharedString:
				default:
					return XlHorizontalAlignment.Left;
			}
		}
		/// <summary>
		/// The rotation is converted to degrees and reduced to an AngleQuarter; both helpers then
		/// read the current Horizontal and Vertical.
		/// </summary>
		void FinishAlignmentForRotatedText(DocumentModel documentModel, VariantValueType valueType) {
			int degree = documentModel.UnitConverter.ModelUnitsToDegree(TextRotation);
			AngleQuarter angleQuarter = RotatedTextUtils.GetAngleQuarter(degree);
			Horizontal = CreateHorizontalAlignmentForRotatedText(valueType, angleQuarter);
			Vertical = CreateVerticalAlignmentForRotatedText(angleQuarter);
		}
		/// <summary>
		/// General resolves to Center for Boolean and Error values. Any other value goes Left in
		/// the First or FourthPlus quarter and Right otherwise.
		/// </summary>
		protected XlHorizontalAlignment CreateHorizontalAlignmentForRotatedText(VariantValueType valueType, AngleQuarter angleQuarter) {
			switch (Horizontal) {
				case XlHorizontalAlignment.General:
					if (valueType == VariantValueType.Boolean || valueType == VariantValueType.Error)
						return XlHorizontalAlignment.Center;
					else
						if ((angleQuarter == AngleQuarter.First || angleQuarter == AngleQuarter.FourthPlus))
							return XlHorizontalAlignment.Left;
						else
							return XlHorizontalAlignment.Right;
				case XlHorizontalAlignment.Justify:
					// Justify and Distributed test quarters with bitwise AND, while the General
					// case compares for equality. A combined AngleQuarter value can therefore
					// match here but not there.
					if ((angleQuarter & AngleQuarter.First) > 0)
						return XlHorizontalAlignment.Left;
					else
						return XlHorizontalAlignment.Right;
				case XlHorizontalAlignment.Distributed:
					if ((angleQuarter & AngleQuarter.Fourth) > 0)
						return XlHorizontalAlignment.Center;
					else 
						if (angleQuarter == AngleQuarter.First)
							return XlHorizontalAlignment.Left;
						else
							return XlHorizontalAlignment.Right;
				case XlHorizontalAlignment.Fill:
					return XlHorizontalAlignment.Left;
				default:
					return Horizontal;
			}
		}
		/// <summary>
		/// A Distributed or Justify vertical becomes Bottom when the quarter includes First,
		/// otherwise Top. Any other vertical is kept.
		/// </summary>
		XlVerticalAlignment CreateVerticalAlignmentForRotatedText(AngleQuarter angleQuarter) {
			XlVerticalAlignment vertical = Vertical;
			if (vertical == XlVerticalAlignment.Distributed || vertical == XlVerticalAlignment.Justify) {
				if ((angleQuarter & AngleQuarter.First) > 0)
					return XlVerticalAlignment.Bottom;
				else
					return XlVerticalAlignment.Top;
			}
			else
				return Vertical;
		}
		/// <summary>
		/// A Justify vertical becomes Top and a Distributed vertical becomes Center; any other
		/// value is returned unchanged.
		/// </summary>
		XlVerticalAlignment CreateVerticalAlignmentCenterContinuousHorizontal() {
			XlVerticalAlignment vertical = Vertical;
			if (vertical == XlVerticalAlignment.Justify)
				return XlVerticalAlignment.Top;
			else
				if (vertical == XlVerticalAlignment.Distributed)
					return XlVerticalAlignment.Center;
			return Vertical;
		}
		XlVerticalAlignment CreateVerticalAlignmentCenterContinuousFill() {
			XlVerticalAlignment vertical = Vertical;
			if (vertical == XlVerticalAlignment.Distributed || vertical == XlVerticalAlignment.Justify)
				return XlVerticalAlignment.Bottom;
			else
				return Vertical;
		}
		/// <summary>
		/// Applies only the parts whose Apply flag is set, copying horizontal and vertical into
		/// both the current and initial values.
		/// </summary>
		public void DifferentialFormatUpdate(CellAlignmentInfo sourceAlignment, DifferentialFormatFirstFlags sourceFlags) {
			if (sourceFlags.ApplyAlignmentHorizontal) {
				Horizontal = sourceAlignment.HorizontalAlignment;
				InitialHorizontal = sourceAlignment.HorizontalAlignment;
			}
			if (sourceFlags.ApplyAlignmentVertical) {
				Vertical = sourceAlignment.VerticalAlignment;
				InitialVertical = sourceAlignment.VerticalAlignment;
			}
			if (sourceFlags.ApplyAlignmentIndent) {
				// Indent is taken only when rotation is zero. The rotation checked is the one held
				// before this call, because TextRotation is updated further down.
				if (TextRotation == 0)
					Indent = sourceAlignment.Indent;
			}
			if (sourceFlags.ApplyAlignmentWrapText) {
				WrapText = sourceAlignment.WrapText;
			}
			if (sourceFlags.ApplyAlignmentShrinkToFit) {
				ShrinkToFit = sourceAlignment.ShrinkToFit;
			}
			if (sourceFlags.ApplyAlignmentTextRotation) {
				TextRotation = sourceAlignment.TextRotation;
			}
		}
		/// <summary>
		/// Overwrites every field unconditionally, ignoring any DisplayFormatOptions flags. The
		/// indent is narrowed to a byte.
		/// </summary>
		public void CellFormatUpdate(IActualCellAlignmentInfo sourceAlignment) {
			Horizontal = sourceAlignment.Horizontal;
			InitialHorizontal = sourceAlignment.Horizontal;
			Vertical = sourceAlignment.Vertical;
			InitialVertical = sourceAlignment.Vertical;
			Indent = (byte)sourceAlignment.Indent;
			WrapText = sourceAlignment.WrapText;
			ShrinkToFit = sourceAlignment.ShrinkToFit;
			TextRotation = sourceAlignment.TextRotation;
		}
		 
		/// <summary>
		/// Same steps as the options-based overload, but value type and formula flag are passed
		/// directly. Unlike that overload, a Justify or Distributed horizontal also turns WrapText
		/// on.
		/// </summary>
		public void Finish(DocumentModel documentModel, int numberFormatIndex, VariantValueType valueType, bool hasFormula) {
			if (valueType == VariantValueType.Empty) {
				Horizontal = XlHorizontalAlignment.Left;
				return;
			}
			if (documentModel.ActiveSheet != null && documentModel.ActiveSheet.ActiveView.ShowFormulas) {
				if (hasFormula || (valueType != VariantValueType.InlineText && valueType != VariantValueType.SharedString && !documentModel.CellOptions.KeepCellAlignmentOnShowFormulas)) {
					Horizontal = XlHorizontalAlignment.Left;
					Vertical = XlVerticalAlignment.Bottom;
					WrapText = false;
					Indent = 0;
					TextRotation = 0;
					return;
				}
			}
			if (Horizontal == XlHorizontalAlignment.CenterContinuous) {
				Vertical = CreateVerticalAlignmentCenterContinuousHorizontal();
				Horizontal = XlHorizontalAlignment.Center;
				return;
			}
			if (Horizontal == XlHorizontalAlignment.Fill) {
				Vertical = CreateVerticalAlignmentCenterContinuousFill();
				Horizontal = XlHorizontalAlignment.Fill;
				return;
			}
			// Runs before rotation resolution, so WrapText stays on even when the rotated-text
			// path then rewrites Justify or Distributed to Left, Right or Center.
			if (Horizontal == XlHorizontalAlignment.Justify || Horizontal == XlHorizontalAlignment.Distributed)
				WrapText = true;
			if (TextRotation == 0)
				FinishAlignmentForNonRotatedText(documentModel, valueType, numberFormatIndex);
			else
				FinishAlignmentForRotatedText(documentModel, valueType);
		}
	}
	#endregion
}
