/*
 * Implements LOWER. The base class's GetText turns the single argument into text, which is
 * returned in lower case.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionLower
	public class FunctionLower : WorksheetFunctionTextArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "LOWER"; } }
		public override int Code { get { return 112; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Errors in the argument, or from the text conversion, are returned as they are. ToLower
		/// without a culture argument uses the current culture's casing rules.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0];
			if (value.IsError)
				return value;
			VariantValue text = GetText(context, value);
			if (text.IsError)
				return text;
			return (VariantValue)text.GetTextValue(context.StringTable).ToLower();
		}
		/// <summary>
		/// The single parameter is a value with DoNotDereferenceEmptyValueAsZero set.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
	#endregion
}
