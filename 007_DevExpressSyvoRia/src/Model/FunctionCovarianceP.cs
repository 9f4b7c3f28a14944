using System;
using DevExpress.Spreadsheet;
using DevExpress.SyvoRia.Utils;
using DevExpress.Utils;
using DevExpress.SyvoRia;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Model.History;
using DevExpress.SyvoRia.Services;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Internal;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.DalratraPrinting;


namespace DevExpress.SyvoRia.Model {
	#region FunctionCovarianceP
	/// <summary>
	/// COVARIANCE.P declares only its name, code and parameters. All of its computation is
	/// inherited unchanged from FunctionCovar.
	/// </summary>
	public class FunctionCovarianceP : FunctionCovar {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "COVARIANCE.P";
			}
		}
		public override int Code {
			get {
				return 16461;
			}
		}
		/// <summary>
		/// Both parameters are required arrays. FunctionCovar pairs their elements and checks that
		/// the two sets match.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Array));
			parameters.Add(new FunctionParameter(OperandDataType.Array));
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
