using System;
namespace DevExpress.SyvoRia.Commands {
	#region ConditionalFormattingValueInfo
	public class ConditionalFormattingValueInfo {
		readonly DevExpress.SyvoRia.Localization.SyvoRiaStringId captionId;
		readonly string stringValue;
		readonly DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType type;
		DevExpress.SyvoRia.Model.VariantValue value;
		public ConditionalFormattingValueInfo(string stringValue, DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType type) {
			this.stringValue = stringValue;
			this.type = type;
			value = DevExpress.SyvoRia.Model.VariantValue.Empty;
		}
		public ConditionalFormattingValueInfo(string stringValue, DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType type, DevExpress.SyvoRia.Localization.SyvoRiaStringId captionId)
			: this(stringValue, type) {
			this.captionId = captionId;
		}
		public string StringValue { get { return stringValue; } }
		public DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType Type { get { return type; } }
		/// <summary>
		/// Any leading "=" marks a formula, including a lone "=".
		/// </summary>
		public bool IsFormula { get { return stringValue.StartsWith("=", System.StringComparison.Ordinal); } }
		/// <summary>
		/// Numeric only when the text is not a formula, the type is not Formula, and the stored
		/// Value is numeric; Value starts Empty, so this is false until Value is set.
		/// </summary>
		public bool IsNumeric { get { return !IsFormula && Type != DevExpress.SyvoRia.Model.ConditionalFormattingValueObjectType.Formula && value.IsNumeric; } }
		public DevExpress.SyvoRia.Model.VariantValue Value { get { return value; } set { this.value = value; } }
		/// <summary>
		/// With the two-argument constructor captionId keeps its default value, and that default is
		/// what gets looked up.
		/// </summary>
		public string ValueCaption { get { return DevExpress.SyvoRia.Localization.SyvoRiaLocalizer.GetString(captionId); } }
	}
	#endregion
}
