/*
 * Implements SMALL, which yields the k-th smallest number. It reuses FunctionLargeSmallResultBase,
 * which keeps the best k numbers in comparer order, here ascending through SmallNumberComparer.
 * FunctionSmall takes the data as a reference, value or array and k as a value, and delegates to
 * the inherited GetNthOrderResult.
 */
#region Using Directives

using System;
using System.Collections.Generic;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionSmall
	public class FunctionSmall : WorksheetStatisticalFunctionBase {
		#region Static Members
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection pc = new FunctionParameterCollection();
			pc.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			pc.Add(new FunctionParameter(OperandDataType.Value));
			return pc;
		}
		#endregion
		#region Properties
		public override string Name { get { return "SMALL"; } }
		public override int Code { get { return 326; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return GetNthOrderResult(arguments, context);
		}
		protected override IComparer<double> GetComparer() {
			return new SmallNumberComparer();
		}
	}
	#endregion
	#region SmallNumberComparer
	public class SmallNumberComparer : IComparer<double> {
		#region IComparer<double> Members
		/// <summary>
		/// Puts smaller numbers first, so a sorted list stays ascending; for example, Compare(2, 5)
		/// is -1 and Compare(5, 2) is 1.
		/// </summary>
		public int Compare(double existingValue, double newValue) {
			if (existingValue == newValue)
				return 0;
			if (!(existingValue < newValue))
				return 1;
			return -1;
		}
		#endregion
	}
	#endregion
	#region FunctionSmallResult
	public class FunctionSmallResult : FunctionLargeSmallResultBase {
		public FunctionSmallResult(WorkbookDataContext context, int indexValue)
			: base(context, indexValue) {
		}
		/// <summary>
		/// With k = 2 and the inputs 7, 3, 5, the kept list goes [7], then [3, 7], then [3, 5, 7]
		/// trimmed to [3, 5], so the result is 5.
		/// </summary>
		protected override IComparer<double> GetComparer() {
			return new SmallNumberComparer();
		}
	}
	#endregion
}
