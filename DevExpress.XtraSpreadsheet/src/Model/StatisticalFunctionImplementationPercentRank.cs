/*
 * Holds two percent-rank pieces. FunctionPercentRankExcResult replaces the rank calculation of
 * FunctionPercentRankResult with an exclusive formula that divides by NumberCount + 1.
 * FunctionPercentRankInc registers PERCENTRANK.INC on FunctionPercentRank with a data operand, the
 * value to rank and an optional third value.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraPrinting;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionPercentRankExcResult
	public class FunctionPercentRankExcResult : FunctionPercentRankResult {
		public FunctionPercentRankExcResult(WorkbookDataContext context) : base(context) { }
		protected override double GetResult() {
			// When ArrayContainsNumber is set the result is (LesserThanNumberCount + 1) /
			// (NumberCount + 1), computed in double. A lesser count of 1 among 4 numbers gives 2 /
			// 5 = 0.4.
			if (ArrayContainsNumber)
				return (double)(LesserThanNumberCount + 1) / (NumberCount + 1);
			// Otherwise the position is interpolated linearly between MaxLesserNumber and
			// MinGreaterNumber. For data 1, 3, 5 and 7 and a Number of 4, this gives (2 + (4 - 3)
			// / (5 - 3)) / 5 = 2.5 / 5 = 0.5.
			return (LesserThanNumberCount + (Number - MaxLesserNumber) / (MinGreaterNumber - MaxLesserNumber)) / (NumberCount + 1);
		}
	}
	#endregion
	#region FunctionPercentRankInc
	public class FunctionPercentRankInc : FunctionPercentRank {
		/// <summary>
		/// Built once per type and shared by all instances through Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "PERCENTRANK.INC";
			}
		}
		public override int Code {
			get {
				return 16456;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// Unlike the other operands, the data operand takes a reference or an array but not a
			// single value.
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Array));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			// The third operand is optional.
			parameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
	}
	#endregion
}
