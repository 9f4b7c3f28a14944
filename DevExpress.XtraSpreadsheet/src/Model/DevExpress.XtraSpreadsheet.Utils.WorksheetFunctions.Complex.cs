/*
 * Eight single-argument complex worksheet functions: IMCOSH, IMCOT, IMCSC, IMCSCH, IMSEC, IMSECH,
 * IMSINH and IMTAN. WorksheetComplexFunctionSingleArgumentBase hands each override an already
 * parsed SpreadsheetComplex. The override computes with System.Numerics.Complex, copies the
 * input's Suffix onto the result and converts it through ToVariantValue with the same context.
 * IMCOT, IMCSC and IMCSCH return #NUM! when the value they divide by is exactly zero, while the
 * others compute directly.
 */
using System.Numerics;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionImCoSh
	public class FunctionImCosH : WorksheetComplexFunctionSingleArgumentBase {
		/// <summary>
		/// Static collection built once by PrepareParameters and shared by every evaluation of this
		/// function.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMCOSH"; } }
		public override int Code { get { return 16431; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Hyperbolic cosine: cosh(0) = 1, and for a real argument of 1 the result is about 1.5431.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			Complex result = Complex.Cosh(argument.Value);
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		/// <summary>
		/// A single parameter accepting a reference or a value; every class below repeats this
		/// layout.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionImCot
	public class FunctionImCot : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMCOT"; } }
		public override int Code { get { return 16432; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Cotangent as cos/sin. The guard compares the sine exactly with Complex.Zero, so an
		/// argument of 0 yields #NUM!, while a sine that is tiny but not zero passes and gives a
		/// result of very large magnitude. The sine is evaluated twice, once for the guard and once
		/// for the division.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			if (Complex.Sin(argument.Value).Equals(Complex.Zero))
				return VariantValue.ErrorNumber;
			Complex result = Complex.Divide(Complex.Cos(argument.Value), Complex.Sin(argument.Value));
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionImCsc
	public class FunctionImCsc : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMCSC"; } }
		public override int Code { get { return 16433; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Cosecant as the reciprocal of sine, guarded by the same exact-zero test as IMCOT, so an
		/// argument of 0 gives #NUM!.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			if (Complex.Sin(argument.Value).Equals(Complex.Zero))
				return VariantValue.ErrorNumber;
			// Pow with exponent −1 gives 1/sin: for a real argument of 1 the result is about
			// 1/0.8415 ≈ 1.1884.
			Complex result = Complex.Pow(Complex.Sin(argument.Value), -1);
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionImCsch
	public class FunctionImCsch : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMCSCH"; } }
		public override int Code { get { return 16434; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Hyperbolic cosecant as 1/sinh. Sinh is exactly zero at 0, so IMCSCH of 0 is #NUM!, while
		/// a real argument of 1 gives 1/sinh(1) ≈ 0.8509.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			if (Complex.Sinh(argument.Value).Equals(Complex.Zero))
				return VariantValue.ErrorNumber;
			Complex result = Complex.Pow(Complex.Sinh(argument.Value), -1);
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionImSec
	public class FunctionImSec : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMSEC"; } }
		public override int Code { get { return 16435; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Secant as the reciprocal of cosine: cos(0) = 1 gives 1, and a real argument of 1 gives
		/// 1/cos(1) ≈ 1.8508.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			Complex result = Complex.Pow(Complex.Cos(argument.Value), -1);
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionImSecH
	public class FunctionImSecH : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMSECH"; } }
		public override int Code { get { return 16436; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Hyperbolic secant as 1/cosh. Cosh is at least 1 for real arguments, so real inputs give
		/// results in (0, 1], for example 1/cosh(0) = 1 and 1/cosh(1) ≈ 0.6481.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			Complex result = Complex.Pow(Complex.Cosh(argument.Value), -1);
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionImSinH
	public class FunctionImSinH : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMSINH"; } }
		public override int Code { get { return 16437; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Hyperbolic sine. sinh(0) = 0, and sinh(iy) = i·sin(y), so a purely imaginary input gives
		/// a purely imaginary result.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			Complex result = Complex.Sinh(argument.Value);
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionImTan
	public class FunctionImTan : WorksheetComplexFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "IMTAN"; } }
		public override int Code { get { return 16438; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Tangent computed directly by Complex.Tan. tan(0) = 0 and tan(iy) = i·tanh(y), so a
		/// purely imaginary input stays purely imaginary with magnitude below 1.
		/// </summary>
		protected override DevExpress.XtraSpreadsheet.Model.VariantValue GetNumericResult(SpreadsheetComplex argument, WorkbookDataContext context) {
			Complex result = Complex.Tan(argument.Value);
			SpreadsheetComplex complex = new SpreadsheetComplex() { Value = result, Suffix = argument.Suffix };
			return complex.ToVariantValue(context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
