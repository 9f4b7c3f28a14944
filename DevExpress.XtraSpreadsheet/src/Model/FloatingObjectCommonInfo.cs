/*
 * Defines an info type with no fields and the unique-items cache that stores it, whose default
 * item is a plain new instance. Clone builds a fresh instance and passes itself to CopyFrom, which
 * only checks for null.
 */
using DevExpress.Office;
using DevExpress.Utils;
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Holds no fields, so every instance equals every other. Copying does nothing, and the cache
	/// can only ever hold one distinct item.
	/// </summary>
	public class FloatingObjectCommonInfo : ICloneable<FloatingObjectCommonInfo>, ISupportsCopyFrom<FloatingObjectCommonInfo>, ISupportsSizeOf {
		public FloatingObjectCommonInfo Clone() {
			FloatingObjectCommonInfo result = new FloatingObjectCommonInfo();
			result.CopyFrom(this);
			return result;
		}
		public void CopyFrom(FloatingObjectCommonInfo value) {
			if(value == null)
				return;
		}
		public int SizeOf() {
			// The size is measured from the runtime type, so a subclass reports its own size.
			return (int)DXMarshal.SizeOf(GetType());
		}
		public override bool Equals(object obj) {
			FloatingObjectCommonInfo otherInfo = obj as FloatingObjectCommonInfo;
			return otherInfo != null;
		}
		public override int GetHashCode() {
			// A constant hash stays consistent with Equals, which treats any two instances as
			// equal.
			return 0;
		}
	}
	public class FloatingObjectCommonInfoCache : UniqueItemsCache<FloatingObjectCommonInfo> {
		public FloatingObjectCommonInfoCache(IDocumentModelUnitConverter converter)
			: base(converter) {
		}
		protected override FloatingObjectCommonInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			FloatingObjectCommonInfo result = new FloatingObjectCommonInfo();
			return result;
		}
	}
}
