/*
 * Packs into one 32-bit word the cell's value type, a flag for each display-format property
 * already assigned while a format is being accumulated, and flags naming which format sources
 * apply. The setters in the accumulator and fill classes check the matching flag and return early
 * when it is set, so the first source that Update consults (conditional format, then cell or
 * default format, table style, normal style) fixes each property and later sources cannot
 * overwrite it. Group properties such as HasFill report true when any bit of their group is set.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class DisplayFormatOptions {
		/// <summary>
		/// The low four bits hold the VariantValueType, so only enum values 0 to 15 fit; the setter
		/// masks the value, so 0x12 would be stored as 0x2.
		/// </summary>
		const uint MaskCellValueType = 0x0000000F;
		const uint MaskHasNumberFormat = 0x00000010u;
		const uint MaskHasAlignmentHorizontal = 0x00000020u;
		const uint MaskHasAlignmentVertical = 0x00000040u;
		const uint MaskHasAlignmentWrapText = 0x00000080u;
		const uint MaskHasAlignmentShrinkToFit = 0x00000100u;
		const uint MaskHasAlignmentIndent = 0x00000200u;
		const uint MaskHasAlignmentTextRotation = 0x00000400u;
		/// <summary>
		/// HasAlignment is true as soon as any one of these six flags is set, not only when all of
		/// them are.
		/// </summary>
		const uint MaskHasAlignment = MaskHasAlignmentHorizontal | MaskHasAlignmentVertical | MaskHasAlignmentWrapText | MaskHasAlignmentShrinkToFit | MaskHasAlignmentTextRotation | MaskHasAlignmentIndent;
		const uint MaskHasPatternFillType = 0x00000800u;
		const uint MaskHasPatternFillBackColor = 0x00001000u;
		const uint MaskHasPatternFillForeColor = 0x00002000u;
		/// <summary>
		/// HasPatternFill needs any one of these three bits, while HasFullPatternFill needs all
		/// three.
		/// </summary>
		const uint MaskHasPatternFill = MaskHasPatternFillType | MaskHasPatternFillBackColor | MaskHasPatternFillForeColor;
		const uint MaskHasGradientFill = 0x00004000u;
		/// <summary>
		/// Because this group includes the pattern bits, DisplayFill.SetGradientFill does nothing
		/// once any pattern attribute has been claimed, and a gradient in turn makes HasFill true.
		/// </summary>
		const uint MaskHasFill = MaskHasPatternFill | MaskHasGradientFill;
		const uint MaskHasFontName = 0x00008000u;
		const uint MaskHasFontSize = 0x00010000u;
		const uint MaskHasFontBold = 0x00020000u;
		const uint MaskHasFontItalic = 0x00040000u;
		const uint MaskHasFontStrikeThrough = 0x00080000u;
		const uint MaskHasFontSchemeStyle = 0x00100000u;
		const uint MaskHasFontUnderline = 0x00200000u;
		const uint MaskHasFontColor = 0x00400000u;
		const uint MaskHasFontScript = 0x00800000u;
		const uint MaskHasFont = MaskHasFontName | MaskHasFontSize | MaskHasFontBold | MaskHasFontItalic | MaskHasFontStrikeThrough | MaskHasFontSchemeStyle | MaskHasFontUnderline | MaskHasFontColor | MaskHasFontScript;
		const uint MaskHasDiagonalBorders = 0x01000000u;
		const uint MaskHasCellAlignment = 0x02000000u;
		const uint MaskHasCellFill = 0x04000000u;
		const uint MaskHasCellFont = 0x08000000u;
		/// <summary>
		/// Covers every property flag from 0x10 up to 0x08000000, but not the value-type bits below
		/// it or the four source flags above it.
		/// </summary>
		const uint MaskFormattingOptions = MaskHasCellFont | MaskHasCellFill | MaskHasCellAlignment | MaskHasDiagonalBorders | MaskHasFont | MaskHasFill | MaskHasAlignment | MaskHasNumberFormat;
		/// <summary>
		/// These source flags steer Update: HasConditionalFormat makes it run the
		/// conditional-format updater, and HasCellFormat picks the cell's own format over the
		/// default format.
		/// </summary>
		const uint MaskHasConditionalFormat = 0x10000000u;
		const uint MaskHasCellFormat = 0x20000000u;
		const uint MaskHasTableFormat = 0x40000000u;
		const uint MaskHasFormula = 0x80000000u;
		uint packedValues;
		/// <summary>
		/// Clears only the four type bits before OR-ing in the masked value, so all flags stay as
		/// they were.
		/// </summary>
		public VariantValueType CellValueType { get { return (VariantValueType)(packedValues & MaskCellValueType); } set { packedValues &= ~MaskCellValueType; packedValues |= (uint)value & MaskCellValueType; } }
		public bool HasNumberFormat { get { return GetBooleanValue(MaskHasNumberFormat); } set { SetBooleanValue(MaskHasNumberFormat, value); } }
		public bool HasAlignmentHorizontal { get { return GetBooleanValue(MaskHasAlignmentHorizontal); } set { SetBooleanValue(MaskHasAlignmentHorizontal, value); } }
		public bool HasAlignmentVertical { get { return GetBooleanValue(MaskHasAlignmentVertical); } set { SetBooleanValue(MaskHasAlignmentVertical, value); } }
		public bool HasAlignmentWrapText { get { return GetBooleanValue(MaskHasAlignmentWrapText); } set { SetBooleanValue(MaskHasAlignmentWrapText, value); } }
		public bool HasAlignmentTextRotation { get { return GetBooleanValue(MaskHasAlignmentTextRotation); } set { SetBooleanValue(MaskHasAlignmentTextRotation, value); } }
		public bool HasAlignmentShrinkToFit { get { return GetBooleanValue(MaskHasAlignmentShrinkToFit); } set { SetBooleanValue(MaskHasAlignmentShrinkToFit, value); } }
		public bool HasAlignmentIndent { get { return GetBooleanValue(MaskHasAlignmentIndent); } set { SetBooleanValue(MaskHasAlignmentIndent, value); } }
		public bool HasPatternFillType { get { return GetBooleanValue(MaskHasPatternFillType); } set { SetBooleanValue(MaskHasPatternFillType, value); } }
		public bool HasPatternFillForeColor { get { return GetBooleanValue(MaskHasPatternFillForeColor); } set { SetBooleanValue(MaskHasPatternFillForeColor, value); } }
		public bool HasPatternFillBackColor { get { return GetBooleanValue(MaskHasPatternFillBackColor); } set { SetBooleanValue(MaskHasPatternFillBackColor, value); } }
		public bool HasGradientFill { get { return GetBooleanValue(MaskHasGradientFill); } set { SetBooleanValue(MaskHasGradientFill, value); } }
		public bool HasFontBold { get { return GetBooleanValue(MaskHasFontBold); } set { SetBooleanValue(MaskHasFontBold, value); } }
		public bool HasFontItalic { get { return GetBooleanValue(MaskHasFontItalic); } set { SetBooleanValue(MaskHasFontItalic, value); } }
		public bool HasFontStrikeThrough { get { return GetBooleanValue(MaskHasFontStrikeThrough); } set { SetBooleanValue(MaskHasFontStrikeThrough, value); } }
		public bool HasFontSchemeStyle { get { return GetBooleanValue(MaskHasFontSchemeStyle); } set { SetBooleanValue(MaskHasFontSchemeStyle, value); } }
		public bool HasFontUnderline { get { return GetBooleanValue(MaskHasFontUnderline); } set { SetBooleanValue(MaskHasFontUnderline, value); } }
		public bool HasFontName { get { return GetBooleanValue(MaskHasFontName); } set { SetBooleanValue(MaskHasFontName, value); } }
		public bool HasFontSize { get { return GetBooleanValue(MaskHasFontSize); } set { SetBooleanValue(MaskHasFontSize, value); } }
		public bool HasFontColor { get { return GetBooleanValue(MaskHasFontColor); } set { SetBooleanValue(MaskHasFontColor, value); } }
		public bool HasFontScript { get { return GetBooleanValue(MaskHasFontScript); } set { SetBooleanValue(MaskHasFontScript, value); } }
		public bool HasDiagonalBorders { get { return GetBooleanValue(MaskHasDiagonalBorders); } set { SetBooleanValue(MaskHasDiagonalBorders, value); } }
		public bool HasCellFont { get { return GetBooleanValue(MaskHasCellFont); } set { SetBooleanValue(MaskHasCellFont, value); } }
		public bool HasCellAlignment { get { return GetBooleanValue(MaskHasCellAlignment); } set { SetBooleanValue(MaskHasCellAlignment, value); } }
		public bool HasCellFill { get { return GetBooleanValue(MaskHasCellFill); } set { SetBooleanValue(MaskHasCellFill, value); } }
		public bool HasConditionalFormat { get { return GetBooleanValue(MaskHasConditionalFormat); } set { SetBooleanValue(MaskHasConditionalFormat, value); } }
		public bool HasCellFormat { get { return GetBooleanValue(MaskHasCellFormat); } set { SetBooleanValue(MaskHasCellFormat, value); } }
		public bool HasTableFormat { get { return GetBooleanValue(MaskHasTableFormat); } set { SetBooleanValue(MaskHasTableFormat, value); } }
		public bool HasFormula { get { return GetBooleanValue(MaskHasFormula); } set { SetBooleanValue(MaskHasFormula, value); } }
		/// <summary>
		/// The multi-bit mask goes through GetBooleanValue, so the test is any-bit-set.
		/// </summary>
		public bool HasAlignment { get { return GetBooleanValue(MaskHasAlignment); } }
		public bool HasFill { get { return GetBooleanValue(MaskHasFill); } }
		public bool HasFont { get { return GetBooleanValue(MaskHasFont); } }
		public bool HasFullPatternFill { get { return HasPatternFillType && HasPatternFillForeColor && HasPatternFillBackColor; } }
		public bool HasPatternFill { get { return GetBooleanValue(MaskHasPatternFill); } }
		/// <summary>
		/// True only when every bit is zero, so a nonzero CellValueType alone makes the options
		/// non-empty.
		/// </summary>
		public bool IsEmpty { get { return packedValues == 0; } }
		bool GetBooleanValue(uint mask) {
			// Any overlap with the mask counts as set, which is what lets group masks answer
			// any-of questions.
			return (packedValues & mask) != 0;
		}
		/// <summary>
		/// With a group mask this sets or clears every bit of the group at once.
		/// </summary>
		void SetBooleanValue(uint mask, bool value) {
			if (value)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		/// <summary>
		/// Resets the value type, all property flags and all source flags together.
		/// </summary>
		public void Clear() {
			packedValues = 0;
		}
		/// <summary>
		/// Unlike Clear, keeps the value type and the four source flags, so only the record of
		/// claimed properties starts over.
		/// </summary>
		public void ClearFormattingOptions() {
			packedValues &= ~MaskFormattingOptions;
		}
	}
}
