/*
 * Implements CONCATENATE by joining the text form of every argument, in the order given, into one
 * string value.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionConcatenate
	public class FunctionConcatenate : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "CONCATENATE"; } }
		public override int Code { get { return 336; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Each argument is converted with ToText and appended left to right. The first conversion
		/// that yields an error is returned at once, and the text built so far is discarded. With
		/// arguments "a", "b", "c" the loop builds "a", then "ab", then "abc".
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			int count = arguments.Count;
			string result = String.Empty;
			for (int i = 0; i < count; i++) {
				VariantValue item = arguments[i].ToText(context);
				if (item.IsError)
					return item;
				result += item.GetTextValue(context.StringTable);
			}
			return (VariantValue)result;
		}
		/// <summary>
		/// There are two parameter entries, a plain one and one marked RequiredUnlimited. Both
		/// carry DoNotDereferenceEmptyValueAsZero.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.RequiredUnlimited | FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
