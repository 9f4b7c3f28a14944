/*
 * Supplies date functions with the start dates of the 1900 and 1904 date systems, built anew on
 * each read.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class FunctionDateBase : WorksheetFunctionBase {
		public DateTime SystemData { get { return new DateTime(1900, 1, 1); } }
		public DateTime SystemData1904 { get { return new DateTime(1904, 1, 1); } }
	}
}
