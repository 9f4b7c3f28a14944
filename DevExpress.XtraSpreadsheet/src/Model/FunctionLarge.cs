/*
 * Implements LARGE, which yields the k-th largest number of a data set. FunctionLarge takes the
 * data as a reference, value or array and k as a value, and delegates to the inherited
 * GetNthOrderResult with a LargeNumberComparer. FunctionLargeSmallResultBase, also used by SMALL,
 * keeps the best numbers seen so far in a list ordered by the subclass comparer. Each number is
 * inserted by binary search and the list is trimmed to k entries, so the k-th element is the
 * answer.
 */
#region Using Directives

using System;
using System.Collections.Generic;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionLarge
	public class FunctionLarge : WorksheetStatisticalFunctionBase {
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
		public override string Name { get { return "LARGE"; } }
		public override int Code { get { return 325; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return GetNthOrderResult(arguments, context);
		}
		protected override IComparer<double> GetComparer() {
			return new LargeNumberComparer();
		}
	}
	#endregion
	#region LargeNumberComparer
	public class LargeNumberComparer : IComparer<double> {
		#region IComparer<double> Members
		/// <summary>
		/// Puts larger numbers first, so a list sorted with this comparer is descending; for
		/// example, Compare(9, 5) is -1 and Compare(5, 9) is 1.
		/// </summary>
		public int Compare(double existingValue, double newValue) {
			if (existingValue == newValue)
				return 0;
			if (!(existingValue > newValue))
				return 1;
			return -1;
		}
		#endregion
	}
	#endregion
	#region FunctionLargeSmallResultBase
	public abstract class FunctionLargeSmallResultBase : FunctionResult {
		#region Fields
		/// <summary>
		/// indexValue is the 1-based rank k; arguments holds the best numbers so far, sorted by
		/// comparer and trimmed to k entries after each insertion.
		/// </summary>
		int indexValue;
		List<double> arguments;
		IComparer<double> comparer;
		#endregion
		protected abstract IComparer<double> GetComparer();
		protected FunctionLargeSmallResultBase(WorkbookDataContext context, int indexValue)
			: base(context) {
			// GetComparer is virtual and is called from the base constructor, before any derived
			// constructor body runs, so overrides must not depend on state set there.
			comparer = GetComparer();
			this.indexValue = indexValue;
			this.arguments = new List<double>();
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			// Inside an array or range, an error is accepted only while ProcessErrorValues is
			// false; anywhere else only numeric values are kept.
			if (ArrayOrRangeProcessing && value.IsError) {
				return !ProcessErrorValues;
			}
			return value.IsNumeric;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			return value.ToNumeric(Context);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			AddValue(value.NumericValue);
			return true;
		}
		public override VariantValue GetFinalValue() {
			// With fewer than k numbers collected there is no k-th value, so ErrorNumber is
			// returned; for example, data {4, 8} with k = 3.
			if (indexValue > arguments.Count)
				return VariantValue.ErrorNumber;
			return arguments[indexValue - 1];
		}
		void AddValue(double value) {
			if (arguments.Count == 0) {
				arguments.Add(value);
				return;
			}
			// List.BinarySearch returns the bitwise complement of the insertion point when the
			// value is absent, so ~index gives the slot that keeps the order; an equal value
			// returns an existing index and the duplicate goes beside it.
			int index = arguments.BinarySearch(value, comparer);
			if (index < 0)
				index = ~index;
			AddValueCore(value, index);
		}
		void AddValueCore(double value, int index) {
			arguments.Insert(index, value);
			// Dropping the tail keeps k entries: with k = 3 and [9, 5, 2], adding 7 inserts at 1,
			// giving [9, 7, 5, 2], then 2 is dropped and 5 is the third largest.
			if (arguments.Count > indexValue)
				arguments.RemoveAt(arguments.Count - 1);
		}
	}
	#endregion
	#region FunctionLargeResult
	public class FunctionLargeResult : FunctionLargeSmallResultBase {
		public FunctionLargeResult(WorkbookDataContext context, int indexValue)
			: base(context, indexValue) {
		}
		protected override IComparer<double> GetComparer() {
			return new LargeNumberComparer();
		}
	}
	#endregion
}
