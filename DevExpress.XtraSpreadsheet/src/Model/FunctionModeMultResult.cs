/*
 * Returns every most frequent number instead of one, collecting each Numbers key whose count
 * equals maxOccurenceCount.
 */
#region Using Directives

using System.Collections.Generic;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionModeMultResult : FunctionModeResult {
		public FunctionModeMultResult(WorkbookDataContext context)
			: base(context) {
		}
		protected override VariantValue ModeCore(int maxOccurenceCount, double maxOccurenceValue) {
			VariantArray vArray = new VariantArray();
			vArray.Values = new List<VariantValue>();
			foreach (KeyValuePair<double, int> kvp in Numbers) {
				if (kvp.Value == maxOccurenceCount)
					vArray.Values.Add(kvp.Key);
			}
			// The result is a single column sized to the matches; for example, counts {1: 2, 3: 2,
			// 5: 1} give a 2x1 array of 1 and 3.
			vArray.Height = (int)vArray.Count;
			vArray.Width = 1;
			return new VariantValue() { ArrayValue = vArray };
		}
	}
}
