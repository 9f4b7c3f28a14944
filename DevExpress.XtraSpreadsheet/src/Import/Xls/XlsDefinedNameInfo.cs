/*
 * Identifies a defined name by its name and scope, comparing names case-insensitively under the
 * invariant culture, so keys that compare equal also produce equal hashes.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraExport.Xls;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class XlsDefinedNameInfo {
		public string Name { get; set; }
		public int Scope { get; set; }
		public override bool Equals(object obj) {
			XlsDefinedNameInfo other = obj as XlsDefinedNameInfo;
			// Null or any other type compares unequal.
			if (other == null)
				return false;
			return Scope == other.Scope && Name.CompareInvariantCultureIgnoreCase(other.Name) == 0;
		}
		public override int GetHashCode() {
			// Upper-casing the name keeps the hash consistent with the case-insensitive Equals.
			return Scope ^ Name.ToUpperInvariant().GetHashCode();
		}
	}
}
