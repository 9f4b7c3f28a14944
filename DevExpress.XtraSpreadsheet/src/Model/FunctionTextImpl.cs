/*
 * Evaluates three worksheet text functions: MID extracts part of a string, LEN counts its
 * characters and UPPER upper-cases it. Each class builds its parameter list once into a static
 * field through PrepareParameters, and reports a fixed name and code. Evaluation converts
 * arguments in order and returns the first error value unchanged before doing any text work.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionMid : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "MID"; } }
		public override int Code { get { return 31; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		/// <summary>
		/// The text, start and count are converted in that order, so an error in an earlier
		/// argument is returned ahead of one in a later argument.
		/// </summary>
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue text = arguments[0].ToText(context);
			if (text.IsError)
				return text;

			VariantValue startNum = arguments[1].ToNumeric(context);
			if (startNum.IsError)
				return startNum;

			VariantValue numChars = arguments[2].ToNumeric(context);
			if (numChars.IsError)
				return numChars;

			// Casting truncates toward zero and the start becomes zero-based, so a start of 2.9
			// gives index 1.
			int startIndex = (int)startNum.NumericValue - 1;
			int charsNumber = (int)numChars.NumericValue;
			string sourceString = text.GetTextValue(context.StringTable);
			if (startIndex < 0 || charsNumber < 0)
				return VariantValue.ErrorInvalidValueInFunction;
			// A start index equal to the length passes this check and still yields an empty string
			// below, because the clamped length is zero.
			if (startIndex > sourceString.Length)
				return string.Empty;

			// The count is clamped to what remains. For "spreadsheet" with start 9 and count 5,
			// index 8 plus 5 is not below 11, so 3 characters, "eet", are returned.
			return sourceString.Substring(startIndex, 
				startIndex + charsNumber < sourceString.Length ? charsNumber : sourceString.Length - startIndex);
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			// Only the text parameter carries DoNotDereferenceEmptyValueAsZero; the start and
			// count use plain value parameters.
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}

	public class FunctionLen : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "LEN"; } }
		public override int Code { get { return 32; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			argument = argument.ToText(context);
			if (argument.IsError)
				return argument;
			// The length is read from InlineTextValue after conversion, is counted in UTF-16 code
			// units, and is returned as a double.
			return (double)argument.InlineTextValue.Length;
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}

	public class FunctionUpper : WorksheetFunctionTextArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();

		public override string Name { get { return "UPPER"; } }
		public override int Code { get { return 113; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue arg = arguments[0];
			// An error argument is returned before GetText is tried.
			if (arg.IsError)
				return arg;

			VariantValue text = GetText(context, arg);
			if (text.IsError)
				return text;
			// ToUpper with no arguments follows the current culture's casing rules.
			return text.GetTextValue(context.StringTable).ToUpper();
		}

		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.DoNotDereferenceEmptyValueAsZero));
			return result;
		}
	}
}
