/*
 * Lets the data-binding collection give a property a DataTable column caption as its header text,
 * because SetDisplayNamesFromCaption wraps each property that has a matching column. Values are
 * still read and written through the original descriptor.
 */
using System;
using System.ComponentModel;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	/// <summary>
	/// Forwards every member to the wrapped descriptor except DisplayName, which can be replaced,
	/// for example by a DataColumn caption.
	/// </summary>
	class PropertyDescriptorWrapper : PropertyDescriptor {
		/// <summary>
		/// The wrapped descriptor; value access and type information are delegated to it.
		/// </summary>
		PropertyDescriptor property;
		string displayName;
		/// <summary>
		/// Keeps the original display name, so the wrapper acts as a plain pass-through.
		/// </summary>
		public PropertyDescriptorWrapper(PropertyDescriptor originalProperty)
			: this(originalProperty, originalProperty.DisplayName) {
		}
		public PropertyDescriptorWrapper(PropertyDescriptor originalProperty, string displayName)
			: base(originalProperty) {
			this.property = originalProperty;
			this.displayName = displayName;
		}
		public override string DisplayName {
			get {
				return displayName;
			}
		}
		public override Type ComponentType {
			get { return property.ComponentType; }
		}
		public override bool IsReadOnly {
			get { return property.IsReadOnly; }
		}
		public override Type PropertyType {
			get { return property.PropertyType; }
		}
		public override bool CanResetValue(object component) {
			return property.CanResetValue(component);
		}
		public override object GetValue(object component) {
			return property.GetValue(component);
		}
		public override void ResetValue(object component) {
			property.ResetValue(component);
		}
		public override void SetValue(object component, object value) {
			property.SetValue(component, value);
		}
		public override bool ShouldSerializeValue(object component) {
			return property.ShouldSerializeValue(component);
		}
	}
}
