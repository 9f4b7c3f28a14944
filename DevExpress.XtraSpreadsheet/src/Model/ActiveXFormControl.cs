/*
 * Presents form control properties as an ActiveX control, passing its cell link, list source
 * range, control data and image straight through to the shared FormControlProperties.
 */
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class ActiveXFormControl : FormControlBase {
		public ActiveXFormControl(DrawingObject drawingObject, Worksheet worksheet, FormControlProperties properties)
			: base(drawingObject, worksheet, properties) {
		}
		public ActiveXFormControl(Worksheet worksheet, FormControlProperties properties) : base(worksheet, properties) { }
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.ActiveX; } }
		#endregion
		#region CellLink
		public ParsedExpression CellLink { get { return Properties.LinkedFormula; } set { Properties.LinkedFormula = value; } }
		#endregion
		#region InputRange
		public ParsedExpression InputRange { get { return Properties.ListItemsSourceRangeFormula; } set { Properties.ListItemsSourceRangeFormula = value; } }
		#endregion
		#region ControlData
		/// <summary>
		/// Reading this creates the control data inside the properties on first access, after which
		/// HasActiveXControlData reports true.
		/// </summary>
		public ActiveXControlData ControlData { get { return Properties.ActiveXControlData; } }
		#endregion
		#region Image
		public OfficeImage Image { get { return Properties.Image; } }
		#endregion
		/// <summary>
		/// Kept on this object rather than in Properties, so FormControlBase.CopyFrom does not
		/// carry it over.
		/// </summary>
		protected internal int ObjectId { get; set;}
	}
}
