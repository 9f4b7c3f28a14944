/*
 * Lets a bound cell range appear to .NET data binding as a list of rows with typed properties.
 * RangeDataRow holds only a row index and the BoundedRange. Through ICustomTypeDescriptor it
 * reports the range's column descriptors as its properties. Each RangeDataRowPropertyDescriptor
 * then reads and writes one column by passing the row index and its data-source index back to the
 * BoundedRange, which does the real value conversion.
 */
using System;
using System.Text;
using DevExpress.XtraSpreadsheet.Model;
using System.ComponentModel;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region RangeDataRow
	/// <summary>
	/// A row stores no cell data of its own, so values are always read live from the range.
	/// </summary>
	public class RangeDataRow : ICustomTypeDescriptor {
		static PropertyDescriptorCollection zeroPropertyDescriptorCollection = new PropertyDescriptorCollection(null);
		int index;
		BoundedRange boundedRange;
		public RangeDataRow(int index, BoundedRange boundedRange) {
			this.index = index;
			this.boundedRange = boundedRange;
		}
		internal int Index { get { return index; } }
		/// <summary>
		/// The metadata members below report no attributes, events, editor, converter or names;
		/// only the properties matter for binding.
		/// </summary>
		public AttributeCollection GetAttributes() {
			return new AttributeCollection(null);
		}
		public string GetClassName() {
			return null;
		}
		public string GetComponentName() {
			return null;
		}
		public TypeConverter GetConverter() {
			return null;
		}
		public EventDescriptor GetDefaultEvent() {
			return null;
		}
		public PropertyDescriptor GetDefaultProperty() {
			return null;
		}
		public object GetEditor(Type editorBaseType) {
			return null;
		}
		public EventDescriptorCollection GetEvents() {
			return new EventDescriptorCollection(null);
		}
		public EventDescriptorCollection GetEvents(Attribute[] attributes) {
			return new EventDescriptorCollection(null);
		}
		public PropertyDescriptorCollection GetProperties() {
			return GetProperties(null);
		}
		/// <summary>
		/// The attribute filter is ignored: every row returns the same collection, owned by the
		/// range.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
			return boundedRange.PropertyDescriptorCollection;
		}
		/// <summary>
		/// Returns the row itself, so descriptors receive a RangeDataRow as their component and can
		/// read its Index.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) {
			return this;
		}
	}
	#endregion
	#region RangeDataRowPropertyDescriptor
	/// <summary>
	/// columnIndex and inDataSourceIndex can differ. Values are looked up by inDataSourceIndex, and
	/// ColumnIndex is only exposed for callers.
	/// </summary>
	public class RangeDataRowPropertyDescriptor : PropertyDescriptor {
		BoundedRange boundedRange;
		readonly int columnIndex;
		readonly int inDataSourceIndex;
		Type propertyType;
		bool isReadOnly;
		public RangeDataRowPropertyDescriptor(string name, Type propertyType, int columnIndex, int indexInDataSource, bool isReadOnly, BoundedRange boundedRange)
			: base(name, null) {
			this.boundedRange = boundedRange;
			this.columnIndex = columnIndex;
			this.propertyType = propertyType;
			this.isReadOnly = isReadOnly;
			this.inDataSourceIndex = indexInDataSource;
		}
		#region PropertyDescriptor
		public override Type ComponentType { get { return typeof(RangeDataRow); } }
		public override bool IsReadOnly { get { return isReadOnly; } }
		public override Type PropertyType { get { return propertyType; } }
		/// <summary>
		/// The cast throws for a component that is not a RangeDataRow; a null component or a
		/// missing range yields null.
		/// </summary>
		public override object GetValue(object component) {
			RangeDataRow rangeDataRow = (RangeDataRow)component;
			if (rangeDataRow == null || boundedRange == null)
				return null;
			return boundedRange.GetValue(rangeDataRow.Index, inDataSourceIndex, propertyType);
		}
		/// <summary>
		/// Values cannot be reset: CanResetValue always answers false and ResetValue throws.
		/// </summary>
		public override bool CanResetValue(object component) {
			return false;
		}
		public override void ResetValue(object component) {
			throw new NotSupportedException();
		}
		/// <summary>
		/// A read-only column throws with a localized message. Without a bound range the write is
		/// silently dropped; otherwise the range converts and stores the value for this row.
		/// </summary>
		public override void SetValue(object component, object value) {
			if (isReadOnly)
				throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_CannotChangeValueCellInBindingRangeAPI));
			if (boundedRange != null) {
				RangeDataRow rangeDataRow = (RangeDataRow)component;
				boundedRange.SetValue(rangeDataRow.Index, inDataSourceIndex, value, propertyType);
			}
		}
		public override bool ShouldSerializeValue(object component) {
			return false;
		}
		#endregion
		public int ColumnIndex { get { return columnIndex; } }
		public int PropertyIndex { get { return inDataSourceIndex; } }
		/// <summary>
		/// Rebinds the descriptor to a different range, so later reads and writes from the existing
		/// descriptor go to the new one.
		/// </summary>
		internal void ChangeBoundedRange(BoundedRangeSender newBoundedRange) {
			 this.boundedRange = newBoundedRange;
		}
	}
	#endregion
}
