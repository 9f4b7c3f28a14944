/*
 * Holds the choices for a data-validation in-place editor: either a text list with an active text,
 * or a list of value and display-text pairs with an active pair. Both are structs, so assigning
 * one copies its fields.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region DataValidationInplaceValueStorage
	public struct DataValidationInplaceValueStorage {
		#region Properties
		public bool IsTextValue { get; set; }
		public List<string> TextAllowedValues { get; set; }
		public string TextActiveValue { get; set; }
		public List<DataValidationInplaceValue> DataValidationInplaceAllowedValues { get; set; }
		public DataValidationInplaceValue DataValidationInplaceActiveValue { get; set; }
		/// <summary>
		/// Empty only when not in text mode, both lists and the active text are null, and the
		/// active pair is empty.
		/// </summary>
		public bool IsEmpty { get { return !IsTextValue && TextAllowedValues == null && TextActiveValue == null && DataValidationInplaceAllowedValues == null && DataValidationInplaceActiveValue.IsEmpty; } }
		#endregion
	}
	#endregion
	#region DataValidationInplaceValue
	public struct DataValidationInplaceValue {
		public static DataValidationInplaceValue Empty = new DataValidationInplaceValue { Value = VariantValue.Empty, DisplayText = String.Empty };
		#region Properties
		public string DisplayText { get; set; }
		public VariantValue Value { get; set; }
		/// <summary>
		/// A pair is empty only when its value is empty and its display text is null or empty.
		/// </summary>
		public bool IsEmpty { get { return Value.IsEmpty && String.IsNullOrEmpty(DisplayText); } }
		/// <summary>
		/// Returns the display text, so lists of these values show what the user sees.
		/// </summary>
		public override string ToString() {
			return DisplayText;
		}
		#endregion
	}
	#endregion
}
