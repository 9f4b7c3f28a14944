using DevExpress.Office.Drawing;
using DevExpress.Office.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Model;
#if !SL
#else
using DevExpress.Xpf.Drawing;
#endif

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	using global::System.Xml;
	using DevExpress.Office.Import.Binary;
	using DevExpress.Office.Utils;
	using DevExpress.Office.Model;

	static class ModelShapeImportOutlineHelper {
		public static void SetupOutlineFromVmlProperties(ShapeProperties shapeProperties, VmlShape vmlShape) {
			if ((vmlShape.HasPath && !vmlShape.Path.StrokeOk) ||
				(!vmlShape.Stroked || (vmlShape.HasStrokeSettings && vmlShape.StrokeSettings.Stroked.HasValue && !vmlShape.StrokeSettings.Stroked.Value))) {
				shapeProperties.OutlineType = OutlineType.None;
				return;
			}
			//Outline
			VmlDrawingImportHelper.SetupOutlineProperties(shapeProperties, vmlShape.StrokeSettings, vmlShape.StrokeColor, vmlShape.StrokeWeight, false);
		}
	}
}
