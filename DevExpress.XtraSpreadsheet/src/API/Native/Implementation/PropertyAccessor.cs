/*
 * Defines the get/set contract for property accessors, in which SetValue reports whether anything
 * changed, plus an accessor that just keeps its value in a field.
 */
using System;
using DevExpress.Utils;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region PropertyAccessor (abstract class)
	public abstract class PropertyAccessor<T> {
		public abstract T GetValue();
		public abstract bool SetValue(T value);
	}
	#endregion
	#region CachedPropertyAccessor
	public class CachedPropertyAccessor<T> : PropertyAccessor<T> {
		#region Fields
		T value;
		#endregion
		#region Properties
		public T Value { get { return value; } set { this.value = value; } }
		#endregion
		#region GetValue & SetValue
		public override T GetValue() {
			return value;
		}
		/// <summary>
		/// Returns false and leaves the field alone when Object.Equals finds the values equal; the
		/// Value setter stores without this check.
		/// </summary>
		public override bool SetValue(T value) {
			if (Object.Equals(Value, value))
				return false;
			this.value = value;
			return true;
		}
		#endregion
	}
	#endregion
}
