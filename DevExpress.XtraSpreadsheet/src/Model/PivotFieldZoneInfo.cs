/*
 * Immutable value that ties a pivot table axis to a field index and a field reference index. The
 * shared Invalid value uses axis None and -1 for both indexes.
 */
namespace DevExpress.XtraSpreadsheet.Model {

	#region PivotFieldZoneInfo
	public struct PivotFieldZoneInfo {
		public static PivotFieldZoneInfo Invalid { get { return invalid; } }

		PivotTableAxis axis;
		int fieldIndex;
		int fieldReferenceIndex;

		public PivotFieldZoneInfo(PivotTableAxis axis, int fieldIndex, int fieldReferenceIndex) {
			this.axis = axis;
			this.fieldIndex = fieldIndex;
			this.fieldReferenceIndex = fieldReferenceIndex;
		}

		#region Properties

		public PivotTableAxis Axis { get { return axis; } }
		public int FieldIndex { get { return fieldIndex; } }
		public int FieldReferenceIndex { get { return fieldReferenceIndex; } }

		#endregion

		#region Fields
		readonly static PivotFieldZoneInfo invalid = new PivotFieldZoneInfo(PivotTableAxis.None, -1, -1);
		#endregion
	}
	#endregion
}
