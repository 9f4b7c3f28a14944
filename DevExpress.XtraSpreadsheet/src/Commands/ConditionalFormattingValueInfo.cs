/*
 * Holds one conditional-formatting value: the entered text, its value type, an optional caption
 * string id, and a VariantValue that starts Empty and is assigned later through Value. IsFormula
 * and IsNumeric classify the entry from that text, the type and the assigned value.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingValueInfo
	public class ConditionalFormattingValueInfo {
		readonly DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId captionId;
		readonly string stringValue;
		readonly DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType type;
		DevExpress.XtraSpreadsheet.Model.VariantValue value;
		public ConditionalFormattingValueInfo(string stringValue, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType type) {
			this.stringValue = stringValue;
			this.type = type;
			value = DevExpress.XtraSpreadsheet.Model.VariantValue.Empty;
		}
		public ConditionalFormattingValueInfo(string stringValue, DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType type, DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId captionId)
			: this(stringValue, type) {
			this.captionId = captionId;
		}
		public string StringValue { get { return stringValue; } }
		public DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType Type { get { return type; } }
		/// <summary>
		/// Any text starting with "=" counts as a formula, including a lone "=".
		/// </summary>
		public bool IsFormula { get { return stringValue.StartsWith("=", System.StringComparison.Ordinal); } }
		/// <summary>
		/// True only when the text is not a formula, the type is not Formula, and Value was set to
		/// a numeric value. With the initial Empty value it is false.
		/// </summary>
		public bool IsNumeric { get { return !IsFormula && Type != DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObjectType.Formula && value.IsNumeric; } }
		public DevExpress.XtraSpreadsheet.Model.VariantValue Value { get { return value; } set { this.value = value; } }
		/// <summary>
		/// When the two-argument constructor is used, captionId keeps its enum default.
		/// </summary>
		public string ValueCaption { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetLocalizer.GetString(captionId); } }
	}
	#endregion
}
