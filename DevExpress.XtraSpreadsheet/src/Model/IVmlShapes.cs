/*
 * Defines two VML shape kinds that report their drawing type: a rectangle that clears the
 * inherited Type on construction, and a rounded rectangle that extends it with an ArcSize
 * defaulting to 0.2.
 */
using DevExpress.Office.Drawing;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region VmlRectangle
	public class VmlRectangle : VmlShape {
		public VmlRectangle(InternalSheetBase sheet)
			: base(sheet) {
			Type = String.Empty;
		}
		#region Properties
		public override VmlDrawingType DrawingType { get { return VmlDrawingType.Rectangle; } }
		#endregion
	}
	#endregion
	#region VmlRoundRectangle
	public class VmlRoundRectangle : VmlRectangle {
		public VmlRoundRectangle(InternalSheetBase sheet)
			: base(sheet) {
			// Runs after the base constructor, so a rounded rectangle also starts with an empty
			// Type.
			ArcSize = 0.2f;
		}
		#region Properties
		public override VmlDrawingType DrawingType { get { return VmlDrawingType.RoundRectangle; } }
		#endregion
		#region ArcSize
		public float ArcSize {
			get;
			set;
		}
		#endregion
	}
	#endregion
}
