/*
 * Defines two value structs that carry a conditional formatting threshold and a custom icon into
 * the editing forms. Each has a Create factory that maps a null model object to a shared Invalid
 * instance, an IsValid test, and an Equals that compares every field.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Forms {
	#region ConditionalFormattingViewInfoValue
	public struct ConditionalFormattingViewInfoValue {
		string value;
		bool isGreaterOrEqual;
		ConditionalFormattingValueObjectType valueType;
		/// <summary>
		/// Unknown is the one value type that IsValid rejects, which marks this instance as
		/// invalid.
		/// </summary>
		public static ConditionalFormattingViewInfoValue Invalid = new ConditionalFormattingViewInfoValue(String.Empty, ConditionalFormattingValueObjectType.Unknown);
		public static ConditionalFormattingViewInfoValue Create(ConditionalFormattingValueObject cfValue) {
			if (cfValue != null)
				return new ConditionalFormattingViewInfoValue(cfValue.ToString(), cfValue.IsGreaterOrEqual, cfValue.ValueType);
			return Invalid;
		}
		public ConditionalFormattingViewInfoValue(string value, bool isGreaterOrEqual, ConditionalFormattingValueObjectType valueType) {
			this.valueType = valueType;
			// For Min, Max, AutoMin and AutoMax the text is discarded, so two such values compare
			// equal whatever text was passed in.
			if(valueType == ConditionalFormattingValueObjectType.AutoMax || valueType == ConditionalFormattingValueObjectType.AutoMin 
				|| valueType == ConditionalFormattingValueObjectType.Max || valueType == ConditionalFormattingValueObjectType.Min)
				value = String.Empty;
			this.value = value;
			this.isGreaterOrEqual = isGreaterOrEqual;
		}
		/// <summary>
		/// Uses true as the default for isGreaterOrEqual.
		/// </summary>
		public ConditionalFormattingViewInfoValue(string value, ConditionalFormattingValueObjectType valueType)
			: this(value, true, valueType) {
		}
		public string Value { get { return this.value; } }
		public bool IsGreaterOrEqual { get { return this.isGreaterOrEqual; } }
		public ConditionalFormattingValueObjectType ValueType { get { return this.valueType; } }
		public bool IsValid { get { return valueType != ConditionalFormattingValueObjectType.Unknown; } }
		public bool Equals(ConditionalFormattingViewInfoValue other) {
			// String.Compare here is culture-sensitive and case-sensitive, so "abc" and "ABC" are
			// not equal.
			return String.Compare(this.value, other.Value) == 0 &&
				this.isGreaterOrEqual == other.IsGreaterOrEqual &&
				this.valueType == other.valueType;
		}
	}
	#endregion
	#region CustomIconViewInfo
	public struct CustomIconViewInfo {
		IconSetType iconSet;
		int iconIndex;
		/// <summary>
		/// An index of -1 makes IsValid false; any index of zero or more counts as valid.
		/// </summary>
		public static CustomIconViewInfo Invalid = new CustomIconViewInfo(IconSetType.None, -1);
		public static CustomIconViewInfo Create(ConditionalFormattingCustomIcon cfIcon) {
			if (cfIcon != null)
				return new CustomIconViewInfo(cfIcon.IconSet, cfIcon.IconIndex);
			return Invalid;
		}
		public CustomIconViewInfo(IconSetType iconSet, int iconIndex) {
			this.iconSet = iconSet;
			this.iconIndex = iconIndex;
		}
		public IconSetType IconSet { get { return this.iconSet; } }
		public int IconIndex { get { return this.iconIndex; } }
		public bool IsValid { get { return iconIndex >= 0; } }
		public bool Equals(CustomIconViewInfo other) {
			return this.iconSet == other.IconSet &&
				this.iconIndex == other.iconIndex;
		}
	}
	#endregion
}
