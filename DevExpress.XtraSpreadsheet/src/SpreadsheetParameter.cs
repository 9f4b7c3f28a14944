/*
 * A named parameter that keeps its value converted to its declared Type and raises PropertyChanged
 * for Name, Type and Value. An unset value reads as the default of the current type, and changing
 * Type reconverts the stored value. ParameterHelper supplies the defaults and the
 * TypeConverter-based conversions in invariant culture. When a conversion fails, it falls back to
 * a given default value.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors.Filtering;
namespace DevExpress.XtraSpreadsheet {
	[TypeConverter("DevExpress.XtraReports.Design.ParameterValueEditorChangingConverter,DevExpress.Utils.v18.2.UI")]
	public class SpreadsheetParameter : DevExpress.Data.IParameter, IFilterParameter, INotifyPropertyChanged {
		Type type;
		string name;
		object value;
		[Browsable(false), DefaultValue("")]
		public string Name {
			get { return name; }
			set {
				if(name == value)
					return;
				name = value;
				OnPropertyChanged("Name");
			}
		}
		[TypeConverter("DevExpress.XtraReports.Design.ParameterTypeConverter,DevExpress.Utils.v18.2.UI"), 
		RefreshProperties(RefreshProperties.All)]
		public Type Type {
			// An unset type counts as string, so a new parameter's Value reads as string.Empty.
			get { return type ?? typeof(string); }
			set {
				type = value;
				// Example: a stored "5" with Type set to int becomes 5; if the conversion fails,
				// it becomes 0.
				if(ParameterHelper.ShouldConvertValue(Value, Type))
					this.value = ParameterHelper.ConvertFrom(Value, Type, DefaultValue);
				OnPropertyChanged("Type");
			}
		}
		public object Value {
			get { return value ?? DefaultValue; }
			set {
				object newValue = ValidateValue(value);
				// This compares object references, so a freshly boxed equal number still counts as
				// a change and raises the event.
				if(Value == newValue)
					return;
				this.value = newValue;
				OnPropertyChanged("Value");
			}
		}
		object DefaultValue { get { return ParameterHelper.GetDefaultValue(Type); } }
		public SpreadsheetParameter() {
			this.type = null;
			this.name = string.Empty;
			this.value = null;
		}
		object ValidateValue(object newValue) {
			// A value that cannot be converted falls back to the current Value, so the setter
			// leaves the value unchanged.
			if(newValue == null || newValue.GetType() == Type || Type.IsInstanceOfType(newValue))
				return newValue;
			return ParameterHelper.ConvertFrom(newValue, Type, Value);
		}
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName) {
			// The handler is copied to a local first so the null check and the call see the same
			// delegate.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if(handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
	static class ParameterHelper {
		static object CreateDefaultValue(Type type) {
			// Reference types default to null, enums to their first value, and other value types
			// to a new instance, such as 0 for int.
			if(type.IsClass || type.IsInterface)
				return null;
			if(type.IsEnum)
				return EnumExtensions.GetValues(type).GetValue(0);
			return Activator.CreateInstance(type);
		}
		public static object GetDefaultValue(Type type) {
			switch(DXTypeExtensions.GetTypeCode(type)) {
				case TypeCode.DateTime:
					return DateTime.MinValue;
				case TypeCode.String:
					return string.Empty;
			}
			return CreateDefaultValue(type);
		}
		public static bool ShouldConvertValue(object value, Type type) {
			// Only an exact type match skips conversion, so a subtype still counts as needing it.
			return value == null || value.GetType() != type;
		}
		public static object ConvertFrom(object value, Type type, object defaultValue) {
			if(value == null) return defaultValue;
			object converted;
			try {
				// The source type's converter is tried first, then the target type's converter;
				// for "12" to int, the Int32 converter accepts the string and yields 12.
				TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
				if(converter.CanConvertTo(null, type))
					converted = converter.ConvertTo(null, CultureInfo.InvariantCulture, value, type);
				else {
					TypeConverter typeConverter = TypeDescriptor.GetConverter(type);
					if(typeConverter.CanConvertFrom(null, value.GetType()))
						converted = typeConverter.ConvertFrom(null, CultureInfo.InvariantCulture, value);
					else return defaultValue;
				}
			} catch {
				return defaultValue;
			}
			return converted;
		}
		/// <summary>
		/// Null, values with no string conversion, and conversions that throw all give an empty
		/// string.
		/// </summary>
		public static string ConvertValueToString(object value) {
			try {
				if(value != null) {
					TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
					if(converter != null && converter.CanConvertTo(null, typeof(string)))
						return (string)converter.ConvertTo(null, CultureInfo.InvariantCulture, value, typeof(string));
				}
			} catch {
			}
			return string.Empty;
		}
	}
}
