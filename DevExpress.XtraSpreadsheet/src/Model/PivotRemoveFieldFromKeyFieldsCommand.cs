/*
 * Two commands take a field off a pivot table: one leaves it in Fields with axis None and not a
 * data field, the other deletes it from Fields. Both remove it from its row, column or page list,
 * drop every data field built on it, drop the values fake field when too few data fields remain,
 * and invalidate the calculated cache or the layout.
 */
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotRemoveFieldFromKeyFieldsCommand : PivotKeyFieldCommandBase {
		readonly int fieldIndex;
		public PivotRemoveFieldFromKeyFieldsCommand(PivotTable pivotTable, int fieldIndex, IErrorHandler errorHandler) : base(pivotTable, errorHandler) {
			this.fieldIndex = fieldIndex;
		}
		protected internal override void ExecuteCore() {
			// Index -2 is handled as the values fake field, removed only when more than one data
			// field exists.
			if (fieldIndex == -2) {
				if (PivotTable.DataFields.Count > 1)
					RemoveValuesFakeField();
				return;
			}
			PivotField field = PivotTable.Fields[fieldIndex];
			switch (field.Axis) {
				case PivotTableAxis.Column:
					PivotTable.ColumnFields.RemoveByFieldIndex(fieldIndex);
					break;
				case PivotTableAxis.Row:
					PivotTable.RowFields.RemoveByFieldIndex(fieldIndex);
					break;
				case PivotTableAxis.Page:
					PivotTable.PageFields.RemoveByFieldIndex(fieldIndex);
					break;
				case PivotTableAxis.Value:
					// A key field is not expected on the Value axis, so this throws.
					Exceptions.ThrowInternalException();
					break;
			}
			// Going backwards keeps unvisited indices valid while data fields are removed.
			for (int i = PivotTable.DataFields.Count - 1; i >= 0; i--) {
				if (PivotTable.DataFields[i].FieldIndex == fieldIndex)
					RemoveDataField(i);
			}
			RemoveSortingByDataFieldWhenFieldRemovedFromKeyFields(fieldIndex);
			RemoveValuesFakeFieldIfNotEnoughDataFields();
			// Axis and IsDataField are read before the reset below: a field on an axis invalidates
			// the calculated cache, a data-only field just the layout.
			if (field.Axis != PivotTableAxis.None)
				PivotTable.CalculationInfo.InvalidateCalculatedCache();
			else if (field.IsDataField)
				PivotTable.CalculationInfo.InvalidateLayout();
			field.IsDataField = false;
			field.Axis = PivotTableAxis.None;
		}
	}
	/// <summary>
	/// Unlike the key-field command, this one does not clear sorting by data field and removes the
	/// field from Fields.
	/// </summary>
	public class PivotRemoveFieldCommand : PivotKeyFieldCommandBase {
		readonly int fieldIndex;
		public PivotRemoveFieldCommand(PivotTable pivotTable, int fieldIndex, IErrorHandler errorHandler) : base(pivotTable, errorHandler) {
			this.fieldIndex = fieldIndex;
		}
		protected internal override void ExecuteCore() {
			PivotField field = PivotTable.Fields[fieldIndex];
			switch(field.Axis) {
				case PivotTableAxis.Column:
					PivotTable.ColumnFields.RemoveByFieldIndex(fieldIndex);
					break;
				case PivotTableAxis.Row:
					PivotTable.RowFields.RemoveByFieldIndex(fieldIndex);
					break;
				case PivotTableAxis.Page:
					PivotTable.PageFields.RemoveByFieldIndex(fieldIndex);
					break;
				case PivotTableAxis.Value:
					Exceptions.ThrowInternalException();
					break;
			}
			for (int i = PivotTable.DataFields.Count - 1; i >= 0; i--) {
				if (PivotTable.DataFields[i].FieldIndex == fieldIndex)
					RemoveDataField(i);
			}
			RemoveValuesFakeFieldIfNotEnoughDataFields();
			// Removal comes after the data field scan, which matches data fields by this index.
			PivotTable.Fields.RemoveAt(fieldIndex);
			if (field.Axis != PivotTableAxis.None)
				PivotTable.CalculationInfo.InvalidateCalculatedCache();
			else if (field.IsDataField)
				PivotTable.CalculationInfo.InvalidateLayout();
		}
	}
}
