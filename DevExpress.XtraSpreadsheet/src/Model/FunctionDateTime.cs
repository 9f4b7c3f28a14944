/*
 * Holds three date-time worksheet functions. TIMEVALUE parses its argument through the shared
 * date-time value evaluation and keeps only the time-of-day fraction. NOW and TODAY take no
 * arguments and turn the current local clock into a serial through the workbook context. That
 * context applies the workbook's date system.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionTimeValue
	public class FunctionTimeValue : FunctionDateTimeValueBase {
		#region Fields
		/// <summary>
		/// Built once per type and shared by every instance, because the parameter list never
		/// changes.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		#endregion
		#region Properties
		public override string Name { get { return "TIMEVALUE"; } }
		public override int Code { get { return 141; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#endregion
		protected override double GetValueCore(VariantValue value) {
			// Drops the whole-day part and keeps the fraction, e.g. 45000.75 gives 0.75, which is
			// 18:00.
			return value.NumericValue - (int)value.NumericValue;
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
	#region FunctionNow
	public class FunctionNow : WorksheetParameterlessFunctionBase {
		#region Properties
		public override string Name { get { return "NOW"; } }
		public override int Code { get { return 74; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Marked volatile so the cell is recalculated on every recalculation, not only when its
		/// inputs change.
		/// </summary>
		public override bool IsVolatile { get { return true; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context) {
			return context.FromDateTime(DateTime.Now);
		}
	}
	#endregion
	#region FunctionToday
	public class FunctionToday : WorksheetParameterlessFunctionBase {
		#region Properties
		public override string Name { get { return "TODAY"; } }
		public override int Code { get { return 221; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		public override bool IsVolatile { get { return true; } }
		#endregion
		protected override VariantValue GetResult(WorkbookDataContext context) {
			// DateTime.Today has a zero time part, so the resulting serial has no fractional part.
			return context.FromDateTime(DateTime.Today);
		}
	}
	#endregion
}
