/*
 * Declares the calculator contract for chain calculation, plus a placeholder implementation.
 * EmptyCalculator never reports calculating and throws InvalidOperationException from Calculate.
 * It answers value queries from the cell's own value with precision and marks no calculate-always
 * cells.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public interface IChainCalculator {
		bool Calculating { get; }
		void Calculate(ModelCalculationMode calculationMode);
		bool TryGetCalculatedValue(ICell cell, out VariantValue calculatedValue);
		bool MarkupCalculateAlwaysCells();
	}
	public class EmptyCalculator : IChainCalculator {
		public bool Calculating { get { return false; } }
		public void Calculate(ModelCalculationMode calculationMode) {
			throw new System.InvalidOperationException("Calculator is not specified");
		}
		public bool TryGetCalculatedValue(ICell cell, out VariantValue calculatedValue) {
			calculatedValue = cell.ExtractValueWithPrecision();
			return true;
		}
		public bool MarkupCalculateAlwaysCells() {
			return false;
		}
	}
}
