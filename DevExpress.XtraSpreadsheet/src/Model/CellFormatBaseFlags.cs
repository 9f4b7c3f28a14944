/*
 * Packs the boolean settings of a cell format or style (protection, the Apply and Has groups,
 * quote prefix, pivot button, extension, custom no-fill, visible fill and fill type) into the bits
 * of one int. Each property reads or writes one mask through GetBooleanValue and SetBooleanValue.
 * PackedValues exposes the whole set as a number for copying or comparison. The fill type uses a
 * single bit: set means Gradient and clear means Pattern.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public struct CellFormatBaseFlags : DevExpress.Office.ICloneable<DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags>, DevExpress.Office.ISupportsSizeOf, DevExpress.Office.ISupportsCopyFrom<DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags> {
		internal const int MaskLocked = 1;
		internal const int MaskHidden = 2;
		internal const int MaskHasExtension = 4;
		internal const int MaskQuotePrefix = 8;
		internal const int MaskPivotButton = 16;
		internal const int MaskApplyNumberFormat = 32;
		internal const int MaskApplyFont = 64;
		internal const int MaskApplyFill = 128;
		internal const int MaskApplyBorder = 256;
		internal const int MaskApplyAlignment = 512;
		internal const int MaskApplyProtection = 1024;
		internal const int MaskFillType = 2048;
		internal const int MaskCustomNoFill = 4096;
		internal const int MaskHasNumberFormat = 8192;
		internal const int MaskHasFont = 16384;
		internal const int MaskHasFill = 32768;
		internal const int MaskHasBorder = 65536;
		internal const int MaskHasAlignment = 131072;
		internal const int MaskHasProtection = 262144;
		internal const int MaskHasVisibleFill = 524288;
		/// <summary>
		/// 2017 is the sum of the masks 1024 + 512 + 256 + 128 + 64 + 32 + 1. That is Locked plus
		/// all six Apply flags: number format, font, fill, border, alignment and protection.
		/// </summary>
		public const int DefaultStyleValue = 2017;
		/// <summary>
		/// 1 sets only the Locked bit and leaves every Apply and Has flag clear.
		/// </summary>
		public const int DefaultCellFormatValue = 1;
		/// <summary>
		/// Holds every flag; the Mask constants give each flag's bit.
		/// </summary>
		private int packedValues;
	#region Fields
		/// <summary>
		/// Bit position of the fill-type flag: 1 &lt;&lt; 11 equals MaskFillType, 2048.
		/// </summary>
		internal const int OffsetFillType = 11;
		/// <summary>
		/// Built once; because this is a struct, each read of DefaultFormat or DefaultStyle returns
		/// a copy, so callers cannot change the shared value.
		/// </summary>
		static readonly DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags defaultFormat = Create(DefaultCellFormatValue);
		static readonly DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags defaultStyle = Create(DefaultStyleValue);
	#endregion
		public static DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags DefaultFormat { get { return defaultFormat; } }
		public static DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags DefaultStyle { get { return defaultStyle; } }
		/// <summary>
		/// Recomputed on each read: (1 &lt;&lt; 11) | 524288 = 2048 + 524288 = 526336, which is the
		/// gradient fill-type bit plus HasVisibleFill.
		/// </summary>
		public static int GradientFillFlagsInfoIndex { get { return Create((1 << OffsetFillType) | CellFormatBaseFlags.MaskHasVisibleFill).PackedValues; } }
		public static DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags Create(int value) {
			DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags result = new DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags();
			result.packedValues = value;
			return result;
		}
		public int PackedValues { get { return packedValues; } set { packedValues = value; } }
		public bool Locked { get { return GetBooleanValue(MaskLocked); } set { SetBooleanValue(MaskLocked, value); } }
		public bool Hidden { get { return GetBooleanValue(MaskHidden); } set { SetBooleanValue(MaskHidden, value); } }
		public bool HasExtension { get { return GetBooleanValue(MaskHasExtension); } set { SetBooleanValue(MaskHasExtension, value); } }
		public bool QuotePrefix { get { return GetBooleanValue(MaskQuotePrefix); } set { SetBooleanValue(MaskQuotePrefix, value); } }
		public bool PivotButton { get { return GetBooleanValue(MaskPivotButton); } set { SetBooleanValue(MaskPivotButton, value); } }
		public bool ApplyNumberFormat { get { return GetBooleanValue(MaskApplyNumberFormat); } set { SetBooleanValue(MaskApplyNumberFormat, value); } }
		public bool ApplyFont { get { return GetBooleanValue(MaskApplyFont); } set { SetBooleanValue(MaskApplyFont, value); } }
		public bool ApplyFill { get { return GetBooleanValue(MaskApplyFill); } set { SetBooleanValue(MaskApplyFill, value); } }
		public bool ApplyBorder { get { return GetBooleanValue(MaskApplyBorder); } set { SetBooleanValue(MaskApplyBorder, value); } }
		public bool ApplyAlignment { get { return GetBooleanValue(MaskApplyAlignment); } set { SetBooleanValue(MaskApplyAlignment, value); } }
		public bool ApplyProtection { get { return GetBooleanValue(MaskApplyProtection); } set { SetBooleanValue(MaskApplyProtection, value); } }
		public DevExpress.XtraSpreadsheet.Model.ModelFillType FillType { get { return GetFillType(); } set { SetFillType(value); } }
		public bool CustomNoFill { get { return GetBooleanValue(MaskCustomNoFill); } set { SetBooleanValue(MaskCustomNoFill, value); } }
		public bool HasNumberFormat { get { return GetBooleanValue(MaskHasNumberFormat); } set { SetBooleanValue(MaskHasNumberFormat, value); } }
		public bool HasFont { get { return GetBooleanValue(MaskHasFont); } set { SetBooleanValue(MaskHasFont, value); } }
		public bool HasFill { get { return GetBooleanValue(MaskHasFill); } set { SetBooleanValue(MaskHasFill, value); } }
		public bool HasBorder { get { return GetBooleanValue(MaskHasBorder); } set { SetBooleanValue(MaskHasBorder, value); } }
		public bool HasAlignment { get { return GetBooleanValue(MaskHasAlignment); } set { SetBooleanValue(MaskHasAlignment, value); } }
		public bool HasProtection { get { return GetBooleanValue(MaskHasProtection); } set { SetBooleanValue(MaskHasProtection, value); } }
		public bool HasVisibleFill { get { return GetBooleanValue(MaskHasVisibleFill); } set { SetBooleanValue(MaskHasVisibleFill, value); } }
		/// <summary>
		/// Sets the mask bits with OR or clears them with AND NOT, leaving the other bits
		/// unchanged. For example, clearing Locked (1) on 2017 gives 2016.
		/// </summary>
		void SetBooleanValue(int mask, bool bitVal) {
			if(bitVal)
				packedValues |= mask;
			else
				packedValues &= (~mask);
		}
		/// <summary>
		/// True if any bit of the mask is set; each mask used here has exactly one bit.
		/// </summary>
		bool GetBooleanValue(int mask) {
			return (packedValues & mask) != 0;
		}
		ModelFillType GetFillType() {
			bool isGradient = GetBooleanValue(MaskFillType);
			if(!isGradient)
				return ModelFillType.Pattern;
			return ModelFillType.Gradient;
		}
		/// <summary>
		/// Any type other than Gradient clears the bit, so it reads back as Pattern.
		/// </summary>
		void SetFillType(ModelFillType type) {
			bool isGradient = type == ModelFillType.Gradient;
			SetBooleanValue(MaskFillType, isGradient);
		}
		public int SizeOf() {
			return DevExpress.Utils.DXMarshal.SizeOf(typeof(DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags));
		}
		/// <summary>
		/// The initial value from Create is overwritten at once, so the result is an exact copy of
		/// packedValues.
		/// </summary>
		public DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags Clone() {
			CellFormatBaseFlags result = CellFormatBaseFlags.Create(DefaultCellFormatValue);
			result.PackedValues = this.PackedValues;
			return result;
		}
		public void CopyFrom(DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags value) {
			this.packedValues = value.packedValues;
		}
		/// <summary>
		/// Copies only Locked and Hidden; all other bits keep their current values.
		/// </summary>
		public void CopyFrom(DevExpress.XtraSpreadsheet.Model.IActualCellProtectionInfo value) {
			this.Locked = value.Locked;
			this.Hidden = value.Hidden;
		}
		/// <summary>
		/// Compares only the Hidden and Locked bits and ignores every other flag.
		/// </summary>
		internal bool EqualsProtection(DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags other) {
			return this.Hidden == other.Hidden && this.Locked == other.Locked;
		}
		internal bool EqualsFillType(DevExpress.XtraSpreadsheet.Model.CellFormatBaseFlags other) {
			return this.FillType == other.FillType;
		}
	}
}
