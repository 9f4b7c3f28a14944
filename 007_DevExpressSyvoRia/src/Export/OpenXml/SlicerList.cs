using System.Collections.Generic;
using DevExpress.Office.Export;
using DevExpress.SyvoRia.Model;
using DevExpress.Office;
using DevExpress.Office.Model;

namespace DevExpress.SyvoRia.Export.OpenXml {
	using DevExpress.Office.Export;
	using DevExpress.SyvoRia.Export.OpenXml;
	using DevExpress.SyvoRia.Model;

	/// <summary>
	/// Named list type for slicers; it adds nothing beyond List&lt;Slicer&gt;.
	/// </summary>
	public class SlicerList : List<Slicer> {
		public SlicerList()
			: base() {
		}
	}
}
