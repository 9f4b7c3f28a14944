/*
 * Holds a chart axis together with its numeric id and the id of the axis it crosses, as plain
 * settable properties.
 */
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using System;
using String = System.String;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	public class ChartAxisImportInfo {
		public AxisBase Axis { get; set; }
		public int Id { get; set; }
		public int CrossesAxisId { get; set; }
	}
}
