// Stand-in for the spreadsheet engine's worksheet-function base classes (DevExpress.SyvoRia core, not shipped
// and can't be had): WorksheetFunctionBase and the bases 007's functions derive from, FunctionResult (the
// accumulator of aggregate functions) and the parameter descriptions. They evaluate a function's arguments
// the way 007's overrides expect; formula parsing, references and array formulas are the engine's and stay out.
using System;
using System.Collections.Generic;

namespace DevExpress.SyvoRia.Model {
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

		// Evaluates the function on already computed argument values.
		public VariantValue Evaluate(IList<VariantValue> arguments, WorkbookDataContext context) {
			return EvaluateCore(arguments, context);
		}
		protected virtual VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			return VariantValue.ErrorInvalidValueInFunction;
		}
		protected virtual VariantValue GetNumericValue(VariantValue value, WorkbookDataContext context) {
			return value.ToNumeric(context);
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
}
