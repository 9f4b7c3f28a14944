/*
 * Reads and writes the array formula that covers one model cell range of a worksheet. GetValue
 * returns the formula body only when the range's first cell exists and either the range is a
 * single cell holding an array formula or part of one, or the worksheet's array formula ranges
 * hold one that matches the range exactly. In every other case it returns an empty string.
 * SetValue clears array formulas and values when given null or empty text, and otherwise creates
 * an array formula over the whole range.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System;
	using DevExpress.Office.Model;
	using DevExpress.XtraSpreadsheet;
	using DevExpress.XtraSpreadsheet.Model;
	internal class NativeRangeArrayFormulaAccessor {
		#region Fields
		DevExpress.XtraSpreadsheet.Model.CellRange modelRange;
		#endregion
		public NativeRangeArrayFormulaAccessor(DevExpress.XtraSpreadsheet.Model.CellRange modelRange) {
			this.modelRange = modelRange;
		}
		#region Properties
		DevExpress.XtraSpreadsheet.Model.CellRange ModelRange { get { return modelRange; } }
		DevExpress.XtraSpreadsheet.Model.Worksheet ModelWorksheet { get { return ModelRange.Worksheet as DevExpress.XtraSpreadsheet.Model.Worksheet; } }
		#endregion
		public string GetValue() {
			// When the first cell is missing, the result is empty without searching the
			// worksheet's array formula ranges.
			ICell modelCell = ModelRange.GetFirstCellUnsafe() as ICell;
			if (modelCell == null)
				return string.Empty;
			// A 1x1 range reads the formula from the cell itself, so a single cell inside a larger
			// array formula still reports that formula's body.
			if (modelRange.Height == 1 && modelRange.Width == 1)
				return GetFormulaFromSingleCell(modelCell);
			// A multi-cell range must match an array formula range exactly: A1:B2 matches a
			// formula on A1:B2 but not one on A1:B3.
			int index = ModelWorksheet.ArrayFormulaRanges.FindArrayFormulaIndexExactRange(ModelRange);
			if (index >= 0) {
				DevExpress.XtraSpreadsheet.Model.CellRange result = ModelWorksheet.ArrayFormulaRanges[index];
				if (result.Equals(ModelRange))
					return ModelWorksheet.ArrayFormulaRanges.GetArrayFormulaByRangeIndex(index).GetBody(modelCell);
			}
			return string.Empty;
		}
		string GetFormulaFromSingleCell(ICell modelCell) {
			// An ordinary, non-array formula yields an empty string, just like a cell without a
			// formula.
			if (modelCell.HasFormula) {
				FormulaBase formula = modelCell.GetFormula();
				ArrayFormula arrayFormulaModel = formula as ArrayFormula;
				ArrayFormulaPart arrayFormulaModelPart = formula as ArrayFormulaPart;
				if (arrayFormulaModel != null || arrayFormulaModelPart != null)
					return modelCell.FormulaBody;
			}
			return string.Empty;
		}
		public void SetValue(string value) {
			// Null and empty text both clear the range instead of creating an array.
			if (string.IsNullOrEmpty(value))
				ModelWorksheet.RemoveArrayFormulasAndValuesFrom(ModelRange);
			else {
				// The ordinal check prepends "=" only when missing, so "SUM(A1:A3)" becomes
				// "=SUM(A1:A3)" and "=SUM(A1:A3)" stays unchanged.
				if (!value.StartsWith("=", StringComparison.Ordinal))
					value = "=" + value;
				ModelWorksheet.CreateArray(value, ModelRange);
			}
		}
	}
}
