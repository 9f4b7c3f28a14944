/*
 * Reads and writes cell values as VariantValue through the merged-cells accessor base. Reading
 * returns each cell's Value. For writing, CreateModifier copies SetAsDateTime into the nested
 * modifier, which takes a content snapshot of each cell, assigns the value, may set a number
 * format, and then raises a programmatic value-changed event carrying the snapshot. The default
 * value is Empty, and differing values give Missing.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System;
	using DevExpress.Office.Model;
	using DevExpress.XtraSpreadsheet;
	using DevExpress.XtraSpreadsheet.Model;
	internal class NativeRangeCellsValueAccessor : RangeMergedCellsPropertyAccessor<VariantValue> {
		public NativeRangeCellsValueAccessor(CellRangeBase range) : base(range) {
		}
		/// <summary>
		/// This flag is copied into each modifier when it is created, so it must be set before
		/// CreateModifier runs, and later changes do not reach existing modifiers.
		/// </summary>
		public bool SetAsDateTime { get; set; }
		protected internal override VariantValue CalculateValueCore(ICell cell, CellFormatPropertyModifierBase modifier) {
			CellValuePropertyModifier formatModifier = (CellValuePropertyModifier)modifier;
			return formatModifier.GetFormatPropertyValue(cell);
		}
		protected internal override VariantValue CalculateValueCore(CellFormatBase format, CellFormatPropertyModifierBase modifier) {
			throw new InvalidOperationException();
		}
		protected internal override CellFormatPropertyModifierBase CreateModifier(VariantValue newValue) {
			CellValuePropertyModifier modifier = new CellValuePropertyModifier(newValue);
			modifier.SetAsDateTime = SetAsDateTime;
			return modifier;
		}
		protected override VariantValue GetDefaultValue() {
			return VariantValue.Empty;
		}
		protected override VariantValue GetValueForDifferentValues() {
			// Missing rather than Empty lets callers tell mixed values apart from the blank
			// default.
			return VariantValue.Missing;
		}
		class CellValuePropertyModifier : CellFormatPropertyModifier<VariantValue> {
			public bool SetAsDateTime { get; set; }
			public CellValuePropertyModifier(VariantValue val) : base(val) {
			}
			public override void ModifyFormat(ICell cell) {
				// The snapshot is taken before the assignment so the raised event carries the
				// cell's previous content.
				CellContentSnapshot snapshot = new CellContentSnapshot(cell);
				cell.Value = NewValue;
				// An existing format string is kept, and index 14 is applied only when
				// SetAsDateTime is set and the actual format string is null or empty.
				if (SetAsDateTime && String.IsNullOrEmpty(cell.ActualFormatString))
					cell.NumberFormatIndex = 14;
				cell.DocumentModel.RaiseCellValueChangedProgrammatically(snapshot);
			}
			public override VariantValue GetFormatPropertyValue(ICell cell) {
				return cell.Value;
			}
			public override VariantValue GetFormatPropertyValue(CellFormatBase format) {
				throw new InvalidOperationException();
			}
		}
	}
}
