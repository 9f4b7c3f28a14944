/*
 * Implements VARA and VARPA by extending the VAR and VARP functions with a result object that also
 * counts non-numeric entries. FunctionVarpaResult inherits the value filtering and conversion of
 * FunctionVaraResult and only changes the final division.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionVarpa
	public class FunctionVarpa : FunctionVarP {
		public override string Name { get { return "VARPA"; } }
		public override int Code { get { return 365; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionVarpaResult(context);
		}
	}
	public class FunctionVarpaResult : FunctionVaraResult {
		public FunctionVarpaResult(WorkbookDataContext context) : base(context) {
		}
		public override VariantValue GetFinalValue() {
			if (Count == 0)
				return VariantValue.ErrorDivisionByZero;
			// Divides the accumulated Variance by the full Count; an empty set yields #DIV/0!
			// instead.
			return Variance / Count;
		}
	}
	#endregion
	#region FunctionVara
	public class FunctionVara : FunctionVar {
		public override string Name { get { return "VARA"; } }
		public override int Code { get { return 367; } }
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionVaraResult(context);
		}
	}
	public class FunctionVaraResult : FunctionVarResult {
		public FunctionVaraResult(WorkbookDataContext context) : base(context) {
		}
		/// <summary>
		/// Arrays contribute only numbers and errors, cell ranges contribute every non-empty cell,
		/// and direct arguments contribute everything.
		/// </summary>
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayProcessing)
				return value.IsNumeric || value.IsError;
			if (CellRangeProcessing)
				return !value.IsEmpty;
			return true;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			if (value.IsError)
				return value;
			VariantValue convertedValue = value.ToNumeric(Context);
			// In a cell range, a value that cannot become a number counts as 0; elsewhere the
			// conversion error is returned.
			if (CellRangeProcessing && convertedValue.IsError)
				return 0;
			return convertedValue;
		}
	}
	#endregion
}
