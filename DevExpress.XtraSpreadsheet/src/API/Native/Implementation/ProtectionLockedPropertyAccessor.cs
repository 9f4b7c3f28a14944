/*
 * Reads and writes the locked protection flag of a range as a bool, supplying a new locked
 * modifier to the shared format accessor base, and gives the property its own default value.
 */
#region Using directives

using DevExpress.XtraSpreadsheet.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ProtectionLockedPropertyAccessor
	public class ProtectionLockedPropertyAccessor : RangeFormatsValuePropertyAccessor<bool> {
		#region InitializeProperies
		public ProtectionLockedPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		#endregion
		#region CreateModifier
		protected internal override FormatBasePropertyModifier<bool> CreateModifier() {
			return new ProtectionLockedPropertyModifier();
		}
		/// <summary>
		/// The default for this property is true.
		/// </summary>
		protected internal override bool GetDefaultPropertyValue() {
			return true;
		}
		#endregion
	}
	#endregion
}
