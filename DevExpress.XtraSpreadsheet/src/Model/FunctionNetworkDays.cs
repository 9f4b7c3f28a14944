/*
 * Implements NETWORKDAYS on top of the international variant. When the optional holidays argument
 * is present, the default weekend code 1 is inserted before it. This gives the base evaluation the
 * start, end, weekend and holidays order it expects.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionNetworkDays
	public class FunctionNetworkDays : FunctionNetworkDaysIntl {
		#region Fields
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name {
			get {
				return "NETWORKDAYS";
			}
		}
		public override int Code {
			get {
				return 472;
			}
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// With three arguments the list is start, end, holidays. Inserting at index 2 yields
			// start, end, 1, holidays. The caller's list is modified in place.
			if (arguments.Count == 3) {
				VariantValue weekend = new VariantValue();
				weekend.NumericValue = 1;
				arguments.Insert(arguments.Count - 1, weekend);
			}
			return base.EvaluateCore(arguments, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			// The optional holidays parameter also accepts arrays, so a list of dates can be
			// passed.
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequired));
			return result;
		}
	}
	#endregion
}
