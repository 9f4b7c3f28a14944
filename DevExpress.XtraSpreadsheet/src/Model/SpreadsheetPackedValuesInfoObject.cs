/*
 * Base for info objects that pack several flags and small unsigned integers into one 32-bit field,
 * using masks and shifts chosen by subclasses. Equals first requires the other object to be of
 * this base type and then leaves the comparison to EqualsCore; hashing is left entirely to
 * GetHashCodeCore.
 */
using System;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class SpreadsheetPackedValuesInfoObject {
		#region Fields
		uint packedValues;
		#endregion

		#region Properties
		[CLSCompliant(false)]
		protected uint PackedValues { get { return packedValues; } set { packedValues = value; } }
		#endregion
		public override bool Equals(object obj) {
			SpreadsheetPackedValuesInfoObject objInfo = obj as SpreadsheetPackedValuesInfoObject;
			if (objInfo == null)
				return false;
			return EqualsCore(objInfo);
		}
		public override int GetHashCode() {
			return GetHashCodeCore();
		}

		public abstract bool EqualsCore(SpreadsheetPackedValuesInfoObject obj);
		public abstract int GetHashCodeCore();

		/// <summary>
		/// Sets or clears only the bits in the mask; all other bits are left untouched.
		/// </summary>
		internal void SetBooleanVal(uint mask, bool bitVal) {
			if (bitVal)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		internal bool GetBooleanVal(uint mask) {
			return (packedValues & mask) != 0;
		}
		/// <summary>
		/// Isolates the masked bits and shifts them down, reversing SetUInt for values that fit the
		/// mask.
		/// </summary>
		internal uint GetUInt(uint mask, int shift) {
			return (uint)((packedValues & mask) >> shift);
		}
		/// <summary>
		/// The old field bits are cleared first, and any bits of the shifted value outside the mask
		/// are dropped: with mask 0x30 and shift 4, the value 2 stores 0x20, but 5 becomes 0x50
		/// &amp; 0x30 = 0x10.
		/// </summary>
		internal void SetUInt(uint value, uint mask, int shift) {
			packedValues &= ~mask;
			packedValues |= (value << shift) & mask;
		}
		/// <summary>
		/// Measures the runtime type of the instance, so a subclass reports its own size.
		/// </summary>
		public int SizeOf() {
			return DXMarshal.SizeOf(GetType());
		}
		public override string ToString() {
			return base.ToString();
		}
	}
}
