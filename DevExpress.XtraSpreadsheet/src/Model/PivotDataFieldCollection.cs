/*
 * Holds a pivot table's data-field references and answers queries over them: whether a source
 * field is used more than once, whether any source field is not calculated, and whether a name is
 * already taken. It can also rebuild itself as a copy bound to another pivot, and restore items
 * from history.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using DevExpress.Utils;
	using DevExpress.Office.History;
	#region PivotDataFieldCollection
	public class PivotDataFieldCollection : PivotFieldReferenceCollection<PivotDataField> {
		public PivotDataFieldCollection(DocumentModel documentModel)
			: base(documentModel) {
		}
		/// <summary>
		/// Keeps the first match in found and returns true at the second match, so a field used
		/// once or not at all gives false.
		/// </summary>
		public bool ContainsMoreThanOneFieldReference(int fieldIndex) {
			int found = -1;
			for(int i = 0; i < Count; i++) {
				if(this[i].FieldIndex == fieldIndex) {
					if(found >= 0)
						return true;
					else
						found = i;
				}
			}
			return false;
		}
		/// <summary>
		/// Clears this collection first, then adds a new PivotDataField bound to newPivot for each
		/// source field, carrying over its FieldIndex and settings.
		/// </summary>
		public void CopyFromNoHistory(PivotTable newPivot, PivotDataFieldCollection source) {
			ClearCore();
			Capacity = source.Count;
			foreach(PivotDataField field in source) {
				var newDataField = new PivotDataField(newPivot, field.FieldIndex);
				newDataField.CopyFromNoHistory(field);
				AddCore(newDataField);
			}
		}
		public bool HasNonCalculatedDataFields(PivotCache pivotCache) {
			for(int i = 0; i < Count; i++) {
				PivotDataField dataField = this[i];
				// FieldIndex indexes the cache fields directly; the loop returns true at the first
				// non-calculated field, and an empty collection gives false.
				var cacheField = pivotCache.CacheFields[dataField.FieldIndex];
				if(!cacheField.IsCalculated)
					return true;
			}
			return false;
		}
		internal bool Contains(string name) {
			for(int i = 0; i < Count; i++) {
				PivotDataField dataField = this[i];
				// Names match ignoring case under the invariant culture.
				if(String.Compare(name, dataField.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
					return true;
			}
			return false;
		}
		public override PivotDataField DeserializeItem(IHistoryReader reader) {
			int index = reader.ReadInt32();
			// The reader holds an object index; an object that is not a PivotDataField comes back
			// as null.
			return reader.GetObject(index) as PivotDataField;
		}
	}
	#endregion
}
