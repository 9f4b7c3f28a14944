/*
 * A List of Slicer with no added members; it starts empty and behaves exactly like the base list.
 */
using System.Collections.Generic;
using DevExpress.Office.Export;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office;
using DevExpress.Office.Model;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	using DevExpress.Office.Export;
	using DevExpress.XtraSpreadsheet.Export.OpenXml;
	using DevExpress.XtraSpreadsheet.Model;

	public class SlicerList : List<Slicer> {
		public SlicerList()
			: base() {
		}
	}
}
