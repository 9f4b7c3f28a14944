// Stand-in for DevExpress.Web (outside code that can't be had): the DevExpress.Data members its callers use
// (sort order, unbound types, column info, filter criteria kept as plain text).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Data {
	public enum ColumnSortOrder { None, Ascending, Descending }
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
	public class DataColumnInfo {
		public DataColumnInfo(PropertyDescriptor descriptor, bool isReadOnly) { PropertyDescriptor = descriptor; }
		public PropertyDescriptor PropertyDescriptor { get; private set; }
		public string Name { get { return PropertyDescriptor.Name; } }
		public Type Type { get { return PropertyDescriptor.PropertyType; } }
		public object ConvertValue(object value) {
			if(value == null || value == DBNull.Value) return value;
			Type t = Nullable.GetUnderlyingType(Type) ?? Type;
			if(t.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
namespace DevExpress.Data.Filtering {
	/// <summary>A filter criterion held as its text.</summary>
	public class CriteriaOperator {
		readonly string text;
		protected CriteriaOperator(string text) { this.text = text; }
		/// <summary>
		/// Unlike the library's Parse, which builds an operator tree and throws on bad syntax, this
		/// stub keeps any non-empty text as it is.
		/// </summary>
		public static CriteriaOperator Parse(string text) { return string.IsNullOrEmpty(text) ? null : new CriteriaOperator(text); }
		public static string ToString(CriteriaOperator op) { return ReferenceEquals(op, null) ? string.Empty : op.text; }
		/// <summary>
		/// The library returns a GroupOperator here; this stub only wraps each operand's text in
		/// parentheses and joins them with " And ".
		/// </summary>
		public static CriteriaOperator And(IEnumerable<CriteriaOperator> operands) {
			var parts = operands.Where(o => !ReferenceEquals(o, null)).Select(o => "(" + o.text + ")").ToList();
			return parts.Count == 0 ? null : new CriteriaOperator(string.Join(" And ", parts));
		}
		public static CriteriaOperator And(params CriteriaOperator[] operands) { return And((IEnumerable<CriteriaOperator>)operands); }
		public override string ToString() { return text; }
	}
	public class OperandProperty : CriteriaOperator {
		public OperandProperty(string propertyName) : base("[" + propertyName + "]") { PropertyName = propertyName; }
		public string PropertyName { get; private set; }
		public override bool Equals(object obj) { var o = obj as OperandProperty; return o != null && o.PropertyName == PropertyName; }
		public override int GetHashCode() { return (PropertyName ?? "").GetHashCode(); }
	}
	public interface IFilterablePropertyInfo {
		string DisplayName { get; }
		string PropertyName { get; }
		Type PropertyType { get; }
	}
}
