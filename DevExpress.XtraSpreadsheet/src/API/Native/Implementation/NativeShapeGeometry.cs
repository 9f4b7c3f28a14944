/*
 * Exposes the preset geometry of a model shape's properties and the number of connection sites of
 * that geometry.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.Drawing;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class NativeShapeGeometry : NativeObjectBase, ShapeGeometry {
		readonly ShapeProperties modelShapeProperties;
		readonly NativeWorkbook nativeWorkbook;
		public NativeShapeGeometry(ShapeProperties modelShapeProperties, NativeWorkbook nativeWorkbook) {
			this.modelShapeProperties = modelShapeProperties;
			this.nativeWorkbook = nativeWorkbook;
		}
		protected internal ShapeProperties ModelShapeProperties { get { return modelShapeProperties; } }
		public ShapeGeometryPreset Preset {
			get {
				CheckValid();
				return ModelShapeProperties.ShapeType;
			}
			set {
				CheckValid();
				// Custom cannot be set as a preset and raises an invalid-operation error.
				if (value == ShapeGeometryPreset.Custom)
					SpreadsheetExceptions.ThrowInvalidOperationException(Localization.XtraSpreadsheetStringId.Msg_ErrorSetShapeCustomPreset);
				// The preset change and the clearing of adjustment values run as one batched
				// update; finally makes sure EndUpdate is called even if one of them throws.
				nativeWorkbook.DocumentModel.BeginUpdate();
				try {
					ModelShapeProperties.ShapeType = value;
					ModelShapeProperties.PresetAdjustList.Clear();
				}
				finally {
					nativeWorkbook.DocumentModel.EndUpdate();
				}
			}
		}
		/// <summary>
		/// Counted from the geometry that GetShapeGeometry returns for the current properties.
		/// </summary>
		public int ConnectionSiteCount { get { CheckValid(); return ModelShapeProperties.GetShapeGeometry().ConnectionSites.Count; } }
	}
}
