// Stand-in for the spreadsheet engine's worksheet-function base classes (DevExpress.XtraSpreadsheet core, not shipped
// and can't be had): WorksheetFunctionBase and the bases DevExpress.XtraSpreadsheet's functions derive from, FunctionResult (the
// accumulator of aggregate functions) with the results DevExpress.XtraSpreadsheet's functions create, and the parameter descriptions.
// They evaluate a function's arguments the way DevExpress.XtraSpreadsheet's overrides expect; formula parsing, references and array
// formulas are the engine's and stay out (a reference reaches a function only from a worksheet).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Numerics;
using System.Text;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public partial class FunctionParameter {
		public FunctionParameter(OperandDataType dataType) : this(dataType, default(FunctionParameterOption)) { }
		public FunctionParameter(OperandDataType dataType, FunctionParameterOption option) {
			DataType = dataType;
			Option = option;
		}
		public OperandDataType DataType { get; private set; }
		public FunctionParameterOption Option { get; private set; }
	}

	public partial class FunctionParameterCollection : List<FunctionParameter> {
	}

	public partial class WorksheetFunctionBase {
		static readonly FunctionParameterCollection noParameters = new FunctionParameterCollection();
		public virtual string Name { get { return string.Empty; } }
		public virtual int Code { get { return -1; } }
		public virtual FunctionParameterCollection Parameters { get { return noParameters; } }
		public virtual OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		public virtual bool IsVolatile { get { return false; } }

		// Evaluates the function on already computed argument values. As the engine's calculator does, a value
		// given where the parameter takes a reference only is the #VALUE! error, without calling the function,
		// and a numeric result that is not a finite number is the #NUM! error.
		public VariantValue Evaluate(IList<VariantValue> arguments, WorkbookDataContext context) {
			FunctionParameterCollection parameters = Parameters;
			for (int i = 0; i < arguments.Count && i < parameters.Count; i++) {
				OperandDataType dataType = parameters[i].DataType;
				bool referenceOnly = (dataType & OperandDataType.Reference) != 0 && (dataType & (OperandDataType.Value | OperandDataType.Array)) == 0;
				if (referenceOnly && !arguments[i].IsCellRange && !arguments[i].IsError && !arguments[i].IsMissing)
					return VariantValue.ErrorInvalidValueInFunction;
			}
			VariantValue result = EvaluateCore(arguments, context);
			return result.IsNumeric ? NumberOrError(result.NumericValue) : result;
		}
		protected virtual VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return VariantValue.ErrorInvalidValueInFunction;
		}
		protected virtual VariantValue GetNumericValue(VariantValue value, WorkbookDataContext context) {
			return value.ToNumeric(context);
		}
		// The integer part of a number, toward zero.
		protected internal double Truncate(double value) {
			return Math.Truncate(value);
		}

		// Every value an argument holds: an array's elements, a reference's cells, else the value itself.
		internal static IEnumerable<VariantValue> GetValues(VariantValue argument) {
			if (argument.IsArray) {
				IVariantArray array = argument.ArrayValue;
				for (int i = 0; i < array.Count; i++)
					yield return array[i];
			}
			else if (argument.IsCellRange) {
				IEnumerator<VariantValue> values = argument.CellRangeValue.GetExistingValuesEnumerator();
				while (values.MoveNext())
					yield return values.Current;
			}
			else
				yield return argument;
		}
		// The numbers an argument gives a statistical function: the numbers of an array or reference (text,
		// logical values and empty cells are skipped), or the argument itself converted. The first error met
		// is returned.
		internal static VariantValue CollectNumbers(VariantValue argument, WorkbookDataContext context, List<double> numbers) {
			if (argument.IsArray || argument.IsCellRange) {
				foreach (VariantValue value in GetValues(argument)) {
					if (value.IsError)
						return value;
					if (value.IsNumeric)
						numbers.Add(value.NumericValue);
				}
				return VariantValue.Empty;
			}
			VariantValue number = argument.ToNumeric(context);
			if (number.IsError)
				return number;
			numbers.Add(number.NumericValue);
			return VariantValue.Empty;
		}
		// Converts the arguments to numbers, in order; an argument not given keeps the value it has in values.
		internal static VariantValue ToNumbers(IList<VariantValue> arguments, WorkbookDataContext context, double[] values) {
			for (int i = 0; i < values.Length && i < arguments.Count; i++) {
				if (arguments[i].IsMissing)
					continue;
				VariantValue value = arguments[i].ToNumeric(context);
				if (value.IsError)
					return value;
				values[i] = value.NumericValue;
			}
			return VariantValue.Empty;
		}
		// A result that is not a finite number is the #NUM! error.
		internal static VariantValue NumberOrError(double value) {
			if (double.IsNaN(value) || double.IsInfinity(value))
				return VariantValue.ErrorNumber;
			return value;
		}
	}

	// A function of one argument: EvaluateArgument gets the first argument (empty when none is given).
	public abstract partial class WorksheetFunctionSingleArgumentBase : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return EvaluateArgument(arguments.Count > 0 ? arguments[0] : VariantValue.Empty, context);
		}
		protected abstract VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context);
	}

	// A function of one number: a result that is not a finite number is the #NUM! error.
	public abstract partial class WorksheetNumericFunctionSingleArgumentBase : WorksheetFunctionSingleArgumentBase {
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			if (value.IsError)
				return value;
			return EvaluateArgument(value.NumericValue, context);
		}
		protected VariantValue EvaluateArgument(double argument, WorkbookDataContext context) {
			return NumberOrError(GetNumericResult(argument));
		}
		protected abstract double GetNumericResult(double argument);
	}

	// A function without arguments (PI, NOW, RAND, TRUE, ...).
	public abstract partial class WorksheetParameterlessFunctionBase : WorksheetFunctionBase {
		public static readonly FunctionParameterCollection EmptyParametersList = new FunctionParameterCollection();
		public override FunctionParameterCollection Parameters { get { return EmptyParametersList; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return GetResult(context);
		}
		protected abstract VariantValue GetResult(WorkbookDataContext context);
	}

	// LARGE and SMALL: the k-th number of the first argument in the order of the function's comparer.
	public abstract partial class WorksheetStatisticalFunctionBase : WorksheetFunctionBase {
		protected abstract IComparer<double> GetComparer();
		public VariantValue GetNthOrderResult(IList<VariantValue> arguments, WorkbookDataContext context) {
			List<double> numbers = new List<double>();
			VariantValue error = CollectNumbers(arguments[0], context, numbers);
			if (error.IsError)
				return error;
			VariantValue k = arguments[1].ToNumeric(context);
			if (k.IsError)
				return k;
			double index = Math.Ceiling(k.NumericValue);
			if (index < 1 || index > numbers.Count)
				return VariantValue.ErrorNumber;
			numbers.Sort(GetComparer());
			return numbers[(int)index - 1];
		}
	}

	// A function of one number: the argument is converted to a number, a conversion error is the result.
	public partial class WorksheetFunctionSingleDoubleArgumentBase : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = GetNumericValue(arguments[0], context);
			if (value.IsError)
				return value;
			return GetNumericResult(value.NumericValue);
		}
		protected virtual VariantValue GetNumericResult(double argument) {
			return VariantValue.ErrorInvalidValueInFunction;
		}
	}

	// A function that folds all its argument values (arrays element by element) into a FunctionResult.
	public partial class WorksheetGenericFunctionBase : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			FunctionResult result = CreateInitialFunctionResult(context);
			foreach (VariantValue argument in arguments) {
				bool goOn;
				if (argument.IsArray) {
					IVariantArray array = argument.ArrayValue;
					result.ArrayOrRangeProcessing = true;
					result.BeginArrayProcessingCore(array.Count);
					goOn = true;
					for (int i = 0; i < array.Count && goOn; i++)
						goOn = result.ProcessSingleValue(array[i]);
					goOn = result.EndArrayProcessingCore() && goOn;
					result.ArrayOrRangeProcessing = false;
				}
				else
					goOn = result.ProcessSingleValue(argument);
				if (!goOn)
					break;
			}
			return result.Error.IsError ? result.Error : result.GetFinalValue();
		}
		protected virtual FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionResult(context);
		}
	}

	public partial class FunctionResult {
		readonly WorkbookDataContext context;
		public FunctionResult(WorkbookDataContext context) { this.context = context; }
		public WorkbookDataContext Context { get { return context; } }
		public bool ArrayOrRangeProcessing { get; set; }
		public bool ProcessErrorValues { get; set; }
		public VariantValue Error { get; set; }
		protected internal virtual bool StopOnError { get { return true; } }

		public virtual void BeginArrayProcessingCore(long count) { }
		public virtual bool EndArrayProcessingCore() { return true; }
		public virtual bool ShouldProcessValueCore(VariantValue value) { return true; }
		public virtual VariantValue ConvertValue(VariantValue value) { return value; }
		public virtual bool ProcessConvertedValue(VariantValue value) { return true; }
		public virtual bool ProcessErrorValue(VariantValue value) {
			Error = value;
			return !StopOnError;
		}
		// One value: skipped if the result does not want it, else converted and folded in; an error stops the fold.
		public virtual bool ProcessSingleValue(VariantValue value) {
			if (!ShouldProcessValueCore(value))
				return true;
			if (value.IsError)
				return ProcessErrorValue(value);
			VariantValue converted = ConvertValue(value);
			if (converted.IsError)
				return ProcessErrorValue(converted);
			return ProcessConvertedValue(converted);
		}
		public virtual VariantValue GetFinalValue() { return VariantValue.Empty; }
	}

	// NORMDIST(x, mean, standard_dev, cumulative): the normal distribution.
	public partial class FunctionNormDist : WorksheetFunctionBase {
		public override string Name { get { return "NORMDIST"; } }
		public override int Code { get { return 293; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			double[] values = new double[3];
			for (int i = 0; i < 3; i++) {
				VariantValue value = arguments[i].ToNumeric(context);
				if (value.IsError)
					return value;
				values[i] = value.NumericValue;
			}
			VariantValue cumulative = arguments[3].ToBoolean(context);
			if (cumulative.IsError)
				return cumulative;
			if (values[2] <= 0)
				return VariantValue.ErrorNumber;
			return GetResult(values[0], values[1], values[2], cumulative.BooleanValue);
		}
		public static double GetResult(double x, double mean, double standardDeviation, bool cumulative) {
			double z = (x - mean) / standardDeviation;
			return cumulative ? GetResult(z, true) : GetResult(z, false) / standardDeviation;
		}
		// Standard normal: the density, or the distribution function (Hart's approximation, double precision).
		public static double GetResult(double x, bool cumulative) {
			if (!cumulative)
				return Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI);
			double xAbs = Math.Abs(x);
			double c;
			if (xAbs > 37)
				c = 0;
			else {
				double e = Math.Exp(-xAbs * xAbs / 2);
				if (xAbs < 7.07106781186547) {
					double b = 3.52624965998911E-02 * xAbs + 0.700383064443688;
					b = b * xAbs + 6.37396220353165;
					b = b * xAbs + 33.912866078383;
					b = b * xAbs + 112.079291497871;
					b = b * xAbs + 221.213596169931;
					b = b * xAbs + 220.206867912376;
					c = e * b;
					b = 8.83883476483184E-02 * xAbs + 1.75566716318264;
					b = b * xAbs + 16.064177579207;
					b = b * xAbs + 86.7807322029461;
					b = b * xAbs + 296.564248779674;
					b = b * xAbs + 637.333633378831;
					b = b * xAbs + 793.826512519948;
					b = b * xAbs + 440.413735824752;
					c = c / b;
				}
				else {
					double b = xAbs + 0.65;
					b = xAbs + 4 / b;
					b = xAbs + 3 / b;
					b = xAbs + 2 / b;
					b = xAbs + 1 / b;
					c = e / b / 2.506628274631;
				}
			}
			return x > 0 ? 1 - c : c;
		}
	}

	// Base of the annuity functions (PMT, PV, FV, NPER, ...): every given argument is converted to a
	// number and handed to SetArgument by position, then CalculateResult computes the value.
	public partial class FunctionAnnuityBase : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			FinancialArguments financialArguments = new FinancialArguments();
			for (int i = 0; i < arguments.Count; i++) {
				if (arguments[i].IsMissing)
					continue;
				VariantValue value = CalculateArgument(arguments[i], context);
				if (value.IsError)
					return value;
				SetArgument(financialArguments, i, value.NumericValue);
			}
			return CalculateResult(financialArguments);
		}
		protected virtual VariantValue CalculateArgument(VariantValue value, WorkbookDataContext context) {
			return value.ToNumeric(context);
		}
		protected virtual void SetArgument(FinancialArguments arguments, int argumentIndex, double value) { }
		protected virtual VariantValue CalculateResult(FinancialArguments arguments) {
			return VariantValue.ErrorInvalidValueInFunction;
		}
	}

	public partial class FinancialArguments {
		public double Rate { get; set; }
		public double CountPeriods { get; set; }
		public double PresentValue { get; set; }
		public double FutureValue { get; set; }
		public double Type { get; set; }
		public double Period { get; set; }
		public double StartPeriod { get; set; }
		public double EndPeriod { get; set; }
	}

	// A function of one complex number, given as text such as "3+4i" or as a number.
	public abstract partial class WorksheetComplexFunctionSingleArgumentBase : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			SpreadsheetComplex argument;
			VariantValue error = ToComplex(arguments[0], context, out argument);
			if (error.IsError)
				return error;
			if (argument.Suffix == char.MinValue)
				argument.Suffix = 'i';
			return GetNumericResult(argument, context);
		}
		protected abstract VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context);

		// A number is a complex number without imaginary part (and without suffix); a logical value is
		// #VALUE!, text that is no complex number #NUM!.
		internal static VariantValue ToComplex(VariantValue argument, WorkbookDataContext context, out SpreadsheetComplex result) {
			result = new SpreadsheetComplex();
			VariantValue value = context.DereferenceWithoutCrossing(argument);
			if (value.IsArray)
				value = value.ArrayValue[0];
			if (value.IsError)
				return value;
			if (value.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			if (value.IsNumeric) {
				result.Value = new Complex(value.NumericValue, 0);
				return VariantValue.Empty;
			}
			if (value.IsEmpty)
				return VariantValue.Empty;
			if (!SpreadsheetComplex.TryParse(value.GetTextValue(context.StringTable), context, out result))
				return VariantValue.ErrorNumber;
			return VariantValue.Empty;
		}
	}

	// A function of two complex numbers (IMSUB).
	public abstract partial class WorksheetFunctionTwoComplexArgumentsBase : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			SpreadsheetComplex first, second;
			VariantValue error = WorksheetComplexFunctionSingleArgumentBase.ToComplex(arguments[0], context, out first);
			if (error.IsError)
				return error;
			error = WorksheetComplexFunctionSingleArgumentBase.ToComplex(arguments[1], context, out second);
			if (error.IsError)
				return error;
			return EvaluateArguments(first, second, context);
		}
		protected abstract VariantValue EvaluateArguments(SpreadsheetComplex argument1, SpreadsheetComplex argument2, WorkbookDataContext context);
		// The suffix (i or j) both numbers share; a number without imaginary part takes the other's. Different
		// suffixes give char.MinValue.
		protected char GetConsistentSuffix(SpreadsheetComplex argument1, SpreadsheetComplex argument2) {
			if (argument1.Suffix == char.MinValue)
				return argument2.Suffix == char.MinValue ? 'i' : argument2.Suffix;
			if (argument2.Suffix == char.MinValue || argument2.Suffix == argument1.Suffix)
				return argument1.Suffix;
			return char.MinValue;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}

	// Reads complex numbers written as "a", "bi", "a+bi" or "a-bj" (the suffix i or j), with the given
	// decimal symbol.
	public partial class ComplexNumberParser {
		public bool TryParse(string value, string decimalSymbol, out SpreadsheetComplex result) {
			result = new SpreadsheetComplex();
			if (string.IsNullOrEmpty(value))
				return false;
			NumberFormatInfo format = new NumberFormatInfo() { NumberDecimalSeparator = decimalSymbol };
			char last = value[value.Length - 1];
			double real = 0, imaginary;
			if (last != 'i' && last != 'j') {
				if (!TryParseNumber(value, format, out real))
					return false;
				result.Value = new Complex(real, 0);
				return true;
			}
			string body = value.Substring(0, value.Length - 1);
			int split = -1;
			for (int i = body.Length - 1; i > 0 && split < 0; i--)
				if ((body[i] == '+' || body[i] == '-') && body[i - 1] != 'e' && body[i - 1] != 'E')
					split = i;
			string imaginaryText = split < 0 ? body : body.Substring(split);
			if (split > 0 && !TryParseNumber(body.Substring(0, split), format, out real))
				return false;
			if (imaginaryText.Length == 0 || imaginaryText == "+")
				imaginary = 1;
			else if (imaginaryText == "-")
				imaginary = -1;
			else if (!TryParseNumber(imaginaryText, format, out imaginary))
				return false;
			result.Value = new Complex(real, imaginary);
			result.Suffix = last;
			return true;
		}
		static bool TryParseNumber(string text, NumberFormatInfo format, out double value) {
			return double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, format, out value);
		}
	}

	// The base conversions (OCT2DEC, OCT2BIN, DEC2OCT, ...): numbers of up to ten digits, the negative ones
	// in ten-digit two's complement.
	public abstract partial class WorksheetNotationFunctionBase : WorksheetFunctionBase {
		const int MaxDigits = 10;
		static readonly Dictionary<char, byte> octToDecTranslationTable = CreateTranslationTable(8);
		protected static Dictionary<char, byte> OctToDecTranslationTable { get { return octToDecTranslationTable; } }
		static Dictionary<char, byte> CreateTranslationTable(int radix) {
			Dictionary<char, byte> result = new Dictionary<char, byte>();
			for (byte i = 0; i < radix; i++) {
				result.Add(char.ToUpperInvariant(Convert.ToString(i, 16)[0]), i);
				result[char.ToLowerInvariant(Convert.ToString(i, 16)[0])] = i;
			}
			return result;
		}
		// Half the count of ten-digit numbers in the base: the negative limit of the two's complement.
		protected long GetMaxValue(byte radix) {
			return (long)Math.Pow(radix, MaxDigits) / 2;
		}
		protected VariantValue GetTextValue(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = context.DereferenceWithoutCrossing(argument);
			if (value.IsError)
				return value;
			if (value.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			return value.ToText(context);
		}
		protected VariantValue GetNumberValue(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = context.DereferenceWithoutCrossing(argument);
			if (value.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			return value.ToNumeric(context);
		}
		protected VariantValue ConvertToDec(string value, int radix, Dictionary<char, byte> translationTable) {
			if (value.Length > MaxDigits)
				return VariantValue.ErrorNumber;
			double result = 0;
			foreach (char digit in value) {
				byte digitValue;
				if (!translationTable.TryGetValue(digit, out digitValue))
					return VariantValue.ErrorNumber;
				result = result * radix + digitValue;
			}
			double limit = Math.Pow(radix, MaxDigits);
			if (result >= limit / 2)
				result -= limit;
			return result;
		}
		protected VariantValue GetStringResultFromDec(long value, int places, byte radix) {
			if (value < 0)
				value += (long)Math.Pow(radix, MaxDigits);
			StringBuilder digits = new StringBuilder();
			do {
				digits.Insert(0, char.ToUpperInvariant(Convert.ToString(value % radix, 16)[0]));
				value /= radix;
			} while (value > 0);
			if (places > 0) {
				if (digits.Length > places)
					return VariantValue.ErrorNumber;
				digits.Insert(0, "0", places - digits.Length);
			}
			return digits.ToString();
		}
	}

	// A conversion between two bases other than decimal (OCT2BIN, OCT2HEX), with the optional count of places.
	public abstract partial class WorksheetDoubleArgumentNotationFunctionBase : WorksheetNotationFunctionBase {
		protected abstract Dictionary<char, byte> ToDecTranslationTable { get; }
		protected abstract byte BaseFrom { get; }
		protected abstract byte BaseTo { get; }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue text = GetTextValue(arguments[0], context);
			if (text.IsError)
				return text;
			VariantValue value = ConvertToDec(text.InlineTextValue, BaseFrom, ToDecTranslationTable);
			if (value.IsError)
				return value;
			int places = 0;
			if (arguments.Count > 1 && !arguments[1].IsEmpty && !arguments[1].IsMissing) {
				VariantValue count = GetNumberValue(arguments[1], context);
				if (count.IsError)
					return count;
				places = (int)count.NumericValue;
				if (places < 1 || places > 10)
					return VariantValue.ErrorNumber;
			}
			long number = (long)value.NumericValue;
			long maxValue = GetMaxValue(BaseTo);
			if (number < -maxValue || number > maxValue - 1)
				return VariantValue.ErrorNumber;
			return GetStringResultFromDec(number, places, BaseTo);
		}
	}

	// BITLSHIFT and BITRSHIFT, and the base of the bitwise functions: whole numbers from 0 to 2^48-1.
	public abstract partial class WorksheetLogicShiftOperationFunctionBase : WorksheetFunctionBase {
		protected const long maxNumber = 281474976710655;
		const int MaxShift = 53;
		protected virtual bool IsLeftShift { get { return true; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue first = GetNumberValue(arguments[0], context);
			if (first.IsError)
				return first;
			VariantValue second = GetSecondNumberValue(arguments[1], context);
			if (second.IsError)
				return second;
			return GetResult((long)first.NumericValue, (long)second.NumericValue);
		}
		// A whole number; a fraction is #NUM!.
		protected VariantValue GetNumberValue(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			if (value.IsError)
				return value;
			if (value.NumericValue != Math.Truncate(value.NumericValue) || Math.Abs(value.NumericValue) > maxNumber)
				return VariantValue.ErrorNumber;
			return value;
		}
		// The shift: its integer part, at most 53 either way.
		protected virtual VariantValue GetSecondNumberValue(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			if (value.IsError)
				return value;
			double shift = Math.Truncate(value.NumericValue);
			if (Math.Abs(shift) > MaxShift)
				return VariantValue.ErrorNumber;
			return shift;
		}
		protected virtual VariantValue GetResult(long number, long shift) {
			if (number < 0 || number > maxNumber)
				return VariantValue.ErrorNumber;
			if (!IsLeftShift)
				shift = -shift;
			double result = shift >= 0 ? number * Math.Pow(2, shift) : Math.Floor(number / Math.Pow(2, -shift));
			if (result > maxNumber)
				return VariantValue.ErrorNumber;
			return result;
		}
		// The binary digits of a number, the lowest first.
		protected string ConvertToBin(long number) {
			StringBuilder result = new StringBuilder();
			do {
				result.Append(number % 2 == 1 ? '1' : '0');
				number /= 2;
			} while (number > 0);
			return result.ToString();
		}
		protected string GetZeroPrefix(int count) {
			return new string('0', count);
		}
	}

	// The database functions (DSUM, DAVERAGE, ...): the values of one field of the database's records (rows
	// under its header row) that meet the criteria, folded into the function's result. The database and the
	// criteria are references; the criteria's header row names fields, each row below is one alternative of
	// conditions that must all hold ("", "text", "=text", ">5", "<>0", wildcards * and ?).
	public abstract partial class WorksheetDatabaseFunctionBase : WorksheetFunctionBase {
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			if (!arguments[0].IsCellRange || !arguments[2].IsCellRange)
				return arguments[0].IsError ? arguments[0] : arguments[2].IsError ? arguments[2] : VariantValue.ErrorInvalidValueInFunction;
			CellRange database = arguments[0].CellRangeValue.GetFirstInnerCellRange();
			CellRange criteria = arguments[2].CellRangeValue.GetFirstInnerCellRange();
			VariantValue field = context.DereferenceWithoutCrossing(arguments[1]);
			if (field.IsError)
				return field;
			VariantValue fieldIndex = CalculateFieldIndex(database, field, context);
			if (fieldIndex.IsError)
				return fieldIndex;
			int[] criteriaColumns = new int[criteria.Width];
			for (int column = 0; column < criteria.Width; column++) {
				VariantValue index = CalculateFieldIndex(database, criteria.GetCellValueRelative(column, 0), context);
				criteriaColumns[column] = index.IsError ? -1 : (int)index.NumericValue;
			}
			FunctionResult result = CreateInitialFunctionResult(context);
			result.ArrayOrRangeProcessing = true;
			for (int row = 1; row < database.Height; row++) {
				if (!MeetsCriteria(database, row, criteria, criteriaColumns, context))
					continue;
				int column = (int)fieldIndex.NumericValue;
				if (!result.ProcessSingleValue(column < 0 ? (VariantValue)1 : database.GetCellValueRelative(column, row)))
					break;
			}
			result.ArrayOrRangeProcessing = false;
			return result.Error.IsError ? result.Error : result.GetFinalValue();
		}
		protected abstract FunctionResult CreateInitialFunctionResult(WorkbookDataContext context);
		// The zero-based column of a field given by its header text or by its one-based number.
		protected virtual VariantValue CalculateFieldIndex(CellRange range, VariantValue field, WorkbookDataContext context) {
			if (field.IsText) {
				string name = field.GetTextValue(context.StringTable);
				for (int column = 0; column < range.Width; column++)
					if (string.Equals(range.GetCellValueRelative(column, 0).ToText(context).GetTextValue(context.StringTable), name, StringComparison.CurrentCultureIgnoreCase))
						return column;
				return VariantValue.ErrorInvalidValueInFunction;
			}
			VariantValue number = field.ToNumeric(context);
			if (number.IsError)
				return number;
			int index = (int)number.NumericValue - 1;
			if (index < 0 || index >= range.Width)
				return VariantValue.ErrorInvalidValueInFunction;
			return index;
		}
		static bool MeetsCriteria(CellRange database, int row, CellRange criteria, int[] criteriaColumns, WorkbookDataContext context) {
			for (int criteriaRow = 1; criteriaRow < criteria.Height; criteriaRow++) {
				bool all = true;
				for (int column = 0; column < criteriaColumns.Length && all; column++) {
					VariantValue condition = criteria.GetCellValueRelative(column, criteriaRow);
					if (condition.IsEmpty)
						continue;
					all = criteriaColumns[column] >= 0 && CriteriaMatcher.Matches(database.GetCellValueRelative(criteriaColumns[column], row), condition, context, true);
				}
				if (all)
					return true;
			}
			return false;
		}
	}

	// One condition of the criteria functions: an operator (=, <>, <, <=, >, >=; = when none) and a value;
	// numbers compare as numbers, text case-insensitively with the wildcards * and ? (a bare text matches the
	// values it begins where the database functions ask for that).
	static class CriteriaMatcher {
		static readonly string[] operators = { "<>", "<=", ">=", "=", "<", ">" };
		public static bool Matches(VariantValue value, VariantValue condition, WorkbookDataContext context, bool bareTextIsPrefix) {
			if (!condition.IsText)
				return condition.IsNumeric && value.IsNumeric ? value.NumericValue == condition.NumericValue : value == condition;
			string text = condition.GetTextValue(context.StringTable);
			string op = "=";
			foreach (string candidate in operators)
				if (text.StartsWith(candidate, StringComparison.Ordinal)) {
					op = candidate;
					text = text.Substring(candidate.Length);
					break;
				}
			bool bare = bareTextIsPrefix && op == "=" && condition.GetTextValue(context.StringTable) == text;
			VariantValue number = VariantValue.ConvertStringToDoubleCore(text, context, true);
			int comparison;
			if (!number.IsError && text.Length > 0) {
				if (!value.IsNumeric)
					return op == "<>";
				comparison = value.NumericValue.CompareTo(number.NumericValue);
			}
			else {
				if (value.IsNumeric || value.IsError)
					return op == "<>";
				string valueText = value.ToText(context).GetTextValue(context.StringTable) ?? string.Empty;
				if (op == "=" || op == "<>") {
					bool equal = System.Text.RegularExpressions.Regex.IsMatch(valueText, "^" + System.Text.RegularExpressions.Regex.Escape(text).Replace("\\*", ".*").Replace("\\?", ".") + (bare ? "" : "$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					return op == "=" ? equal : !equal;
				}
				comparison = string.Compare(valueText, text, StringComparison.CurrentCultureIgnoreCase);
			}
			switch (op) {
				case "<>": return comparison != 0;
				case "<=": return comparison <= 0;
				case ">=": return comparison >= 0;
				case "<": return comparison < 0;
				case ">": return comparison > 0;
				default: return comparison == 0;
			}
		}
	}

	// AVERAGEIFS, and SUMIFS through it: the values of the first range whose cells in every criteria range
	// meet that range's condition, folded into the function's result.
	public partial class FunctionAverageIfs : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "AVERAGEIFS"; } }
		public override int Code { get { return 483; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			if (arguments.Count % 2 == 0)
				return VariantValue.ErrorInvalidValueInFunction;
			CellRange values = arguments[0].CellRangeValue.GetFirstInnerCellRange();
			FunctionResult result = CreateInitialFunctionResult(context);
			result.ArrayOrRangeProcessing = true;
			for (int row = 0; row < values.Height; row++)
				for (int column = 0; column < values.Width; column++) {
					bool all = true;
					for (int i = 1; i < arguments.Count && all; i += 2) {
						CellRange criteriaRange = arguments[i].CellRangeValue.GetFirstInnerCellRange();
						if (criteriaRange.Width != values.Width || criteriaRange.Height != values.Height)
							return VariantValue.ErrorInvalidValueInFunction;
						all = CriteriaMatcher.Matches(criteriaRange.GetCellValueRelative(column, row), context.DereferenceWithoutCrossing(arguments[i + 1]), context, false);
					}
					if (all && !result.ProcessSingleValue(values.GetCellValueRelative(column, row)))
						return result.Error.IsError ? result.Error : result.GetFinalValue();
				}
			return result.Error.IsError ? result.Error : result.GetFinalValue();
		}
		protected virtual FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionAverageIfsResult(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Reference));
			result.Add(new FunctionParameter(OperandDataType.Value));
			for (int i = 0; i < 126; i++) {
				result.Add(new FunctionParameter(OperandDataType.Reference, FunctionParameterOption.NonRequiredUnlimited));
				result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequiredUnlimited));
			}
			return result;
		}
	}

	// SUM and its kin: numbers are added (in an array or reference, only its numbers).
	public partial class FunctionSumResultBase : FunctionResult {
		double sum;
		public FunctionSumResultBase(WorkbookDataContext context) : base(context) { }
		public override bool ShouldProcessValueCore(VariantValue value) {
			return !ArrayOrRangeProcessing || value.IsNumeric || value.IsError;
		}
		public override VariantValue ConvertValue(VariantValue value) { return value.ToNumeric(Context); }
		public override bool ProcessConvertedValue(VariantValue value) {
			sum += value.NumericValue;
			return true;
		}
		public override VariantValue GetFinalValue() { return sum; }
	}

	// MAX and MIN: the number that compares as compareResult (1 greatest, -1 least) to all others; none gives 0.
	public partial class FunctionMaxMinResultBase : FunctionResult {
		readonly int compareResult;
		double result;
		bool hasValue;
		public FunctionMaxMinResultBase(WorkbookDataContext context, int compareResult) : base(context) {
			this.compareResult = compareResult;
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			return !ArrayOrRangeProcessing || value.IsNumeric || value.IsError;
		}
		public override VariantValue ConvertValue(VariantValue value) { return value.ToNumeric(Context); }
		public override bool ProcessConvertedValue(VariantValue value) {
			if (!hasValue || value.NumericValue.CompareTo(result) == compareResult)
				result = value.NumericValue;
			hasValue = true;
			return true;
		}
		public override VariantValue GetFinalValue() { return hasValue ? result : 0; }
	}

	// GCD and LCM: whole numbers from 0 to 2^53; a negative number is #NUM!.
	public abstract class FunctionIntegerFoldResultBase : FunctionResult {
		protected FunctionIntegerFoldResultBase(WorkbookDataContext context) : base(context) { }
		protected double Result { get; set; }
		protected bool HasValue { get; set; }
		public override bool ShouldProcessValueCore(VariantValue value) {
			return !ArrayOrRangeProcessing || value.IsNumeric || value.IsError;
		}
		public override VariantValue ConvertValue(VariantValue value) {
			value = value.ToNumeric(Context);
			if (value.IsError)
				return value;
			if (value.NumericValue < 0 || value.NumericValue >= 9007199254740992)
				return VariantValue.ErrorNumber;
			return Math.Truncate(value.NumericValue);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			Result = HasValue ? Fold(Result, value.NumericValue) : value.NumericValue;
			HasValue = true;
			return true;
		}
		protected abstract double Fold(double result, double value);
		protected static double GreatestCommonDivisor(double a, double b) {
			while (b != 0) {
				double rest = a % b;
				a = b;
				b = rest;
			}
			return a;
		}
		public override VariantValue GetFinalValue() { return Result; }
	}
	public partial class FunctionGcdResult : FunctionIntegerFoldResultBase {
		public FunctionGcdResult(WorkbookDataContext context) : base(context) { }
		protected override double Fold(double result, double value) { return GreatestCommonDivisor(result, value); }
	}
	public partial class FunctionLcmResult : FunctionIntegerFoldResultBase {
		public FunctionLcmResult(WorkbookDataContext context) : base(context) { }
		protected override double Fold(double result, double value) {
			if (result == 0 || value == 0)
				return 0;
			return result / GreatestCommonDivisor(result, value) * value;
		}
		public override VariantValue GetFinalValue() { return WorksheetFunctionBase.NumberOrError(Result); }
	}

	// STDEV and the variances: count, mean and sum of squared deviations of the numbers (updated per value).
	public partial class FunctionStdevResult : FunctionResult {
		public FunctionStdevResult(WorkbookDataContext context) : base(context) { }
		public int Count { get; private set; }
		public double Mean { get; private set; }
		// The sum of the squared deviations from the mean.
		public double Variance { get; private set; }
		public bool ArrayProcessing { get; private set; }
		public bool CellRangeProcessing { get; private set; }
		public override void BeginArrayProcessingCore(long count) { ArrayProcessing = true; }
		public override bool EndArrayProcessingCore() {
			ArrayProcessing = false;
			return true;
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			if (ArrayProcessing || CellRangeProcessing)
				return value.IsNumeric || value.IsError;
			return true;
		}
		public override VariantValue ConvertValue(VariantValue value) { return value.ToNumeric(Context); }
		public override bool ProcessConvertedValue(VariantValue value) {
			double x = value.NumericValue;
			Count++;
			double delta = x - Mean;
			Mean += delta / Count;
			Variance += delta * (x - Mean);
			return true;
		}
		public override VariantValue GetFinalValue() {
			if (Count <= 1)
				return VariantValue.ErrorDivisionByZero;
			return Math.Sqrt(Variance / (Count - 1));
		}
	}

	// STDEVA (and STDEVPA, whose ErrorValue is 0): text counts as 0 and logical values as 1 or 0; the sum of
	// squares is divided by the count less ErrorValue.
	public partial class FunctionStdevaResult : FunctionResult {
		readonly List<double> values = new List<double>();
		public FunctionStdevaResult(WorkbookDataContext context) : base(context) { }
		protected virtual byte ErrorValue { get { return 1; } }
		public override bool ShouldProcessValueCore(VariantValue value) { return !value.IsEmpty || !ArrayOrRangeProcessing; }
		public override VariantValue ConvertValue(VariantValue value) {
			if (ArrayOrRangeProcessing && value.IsText)
				return 0;
			return value.ToNumeric(Context);
		}
		public override bool ProcessConvertedValue(VariantValue value) {
			values.Add(value.NumericValue);
			return true;
		}
		public override VariantValue GetFinalValue() {
			int divisor = values.Count - ErrorValue;
			if (values.Count == 0 || divisor <= 0)
				return VariantValue.ErrorDivisionByZero;
			double mean = 0;
			foreach (double x in values)
				mean += x / values.Count;
			double sum = 0;
			foreach (double x in values)
				sum += (x - mean) * (x - mean);
			return Math.Sqrt(sum / divisor);
		}
	}

	// PERCENTILE (and QUARTILE through SetPercentile): the numbers are gathered, then interpolated at the
	// position Percentile * (count - 1).
	public partial class FunctionPercentileResult : FunctionResult {
		public FunctionPercentileResult(WorkbookDataContext context) : base(context) { ListNumbers = new List<double>(); }
		public List<double> ListNumbers { get; private set; }
		public double Percentile { get; set; }
		protected internal virtual VariantValue SetPercentile(double value) {
			if (value < 0 || value > 1)
				return VariantValue.ErrorNumber;
			Percentile = value;
			return VariantValue.Empty;
		}
		public override bool ShouldProcessValueCore(VariantValue value) {
			return !ArrayOrRangeProcessing || value.IsNumeric || value.IsError;
		}
		public override VariantValue ConvertValue(VariantValue value) { return value.ToNumeric(Context); }
		public override bool ProcessConvertedValue(VariantValue value) {
			ListNumbers.Add(value.NumericValue);
			return true;
		}
		public override VariantValue GetFinalValue() {
			if (ListNumbers.Count == 0)
				return VariantValue.ErrorNumber;
			ListNumbers.Sort();
			return GetFinalValueCore(ListNumbers.Count - 1);
		}
		// The value at the zero-based position Percentile * lastPosition of the sorted numbers, interpolated.
		public VariantValue GetFinalValueCore(int lastPosition) {
			double position = Percentile * lastPosition;
			int lower = (int)Math.Floor(position);
			double result = ListNumbers[lower];
			if (lower + 1 < ListNumbers.Count)
				result += (position - lower) * (ListNumbers[lower + 1] - result);
			return result;
		}
	}

	// PERCENTRANK: how the numbers stand to Number - how many are less, the nearest below and above it.
	public partial class FunctionPercentRankResult : FunctionResult {
		public FunctionPercentRankResult(WorkbookDataContext context) : base(context) {
			MaxLesserNumber = double.MinValue;
			MinGreaterNumber = double.MaxValue;
		}
		public double Number { get; set; }
		public bool ArrayContainsNumber { get; private set; }
		public int LesserThanNumberCount { get; private set; }
		public double MaxLesserNumber { get; private set; }
		public double MinGreaterNumber { get; private set; }
		public int NumberCount { get; private set; }
		public override bool ShouldProcessValueCore(VariantValue value) {
			return !ArrayOrRangeProcessing || value.IsNumeric || value.IsError;
		}
		public override VariantValue ConvertValue(VariantValue value) { return value.ToNumeric(Context); }
		public override bool ProcessConvertedValue(VariantValue value) {
			double x = value.NumericValue;
			NumberCount++;
			if (x < Number) {
				LesserThanNumberCount++;
				MaxLesserNumber = Math.Max(MaxLesserNumber, x);
			}
			else if (x > Number)
				MinGreaterNumber = Math.Min(MinGreaterNumber, x);
			else
				ArrayContainsNumber = true;
			return true;
		}
		// A number outside the numbers' range is #N/A.
		public override VariantValue GetFinalValue() {
			if (NumberCount == 0)
				return VariantValue.ErrorNumber;
			if (!ArrayContainsNumber && (LesserThanNumberCount == 0 || LesserThanNumberCount == NumberCount))
				return VariantValue.ErrorValueNotAvailable;
			return GetResult();
		}
		protected virtual double GetResult() {
			if (NumberCount == 1)
				return 1;
			if (ArrayContainsNumber)
				return (double)LesserThanNumberCount / (NumberCount - 1);
			return (LesserThanNumberCount - 1 + (Number - MaxLesserNumber) / (MinGreaterNumber - MaxLesserNumber)) / (NumberCount - 1);
		}
	}

	// MODE: how often each number occurs, in the order met; the first of the most frequent, none twice is #N/A.
	public partial class FunctionModeResult : FunctionResult {
		public FunctionModeResult(WorkbookDataContext context) : base(context) { Numbers = new Dictionary<double, int>(); }
		public Dictionary<double, int> Numbers { get; private set; }
		public override bool ShouldProcessValueCore(VariantValue value) {
			return !ArrayOrRangeProcessing || value.IsNumeric || value.IsError;
		}
		public override VariantValue ConvertValue(VariantValue value) { return value.ToNumeric(Context); }
		public override bool ProcessConvertedValue(VariantValue value) {
			int count;
			Numbers.TryGetValue(value.NumericValue, out count);
			Numbers[value.NumericValue] = count + 1;
			return true;
		}
		public override VariantValue GetFinalValue() {
			int maxCount = 1;
			double maxValue = 0;
			foreach (KeyValuePair<double, int> pair in Numbers)
				if (pair.Value > maxCount) {
					maxCount = pair.Value;
					maxValue = pair.Key;
				}
			if (maxCount < 2)
				return VariantValue.ErrorValueNotAvailable;
			return ModeCore(maxCount, maxValue);
		}
		protected virtual VariantValue ModeCore(int maxOccurenceCount, double maxOccurenceValue) {
			return maxOccurenceValue;
		}
	}
}

