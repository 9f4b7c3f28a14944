/*
 * Presents the shared form control properties as a spin button with value, bounds, step, linked
 * cell and shading; unlike the scroll bar it exposes no page size.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class SpinButtonFormControl : FormControlBase {
		public SpinButtonFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public SpinButtonFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.SpinButton; } }
		#endregion
		#region Value
		/// <summary>
		/// Value, MinValue and MaxValue are stored as given, and nothing here checks Min &lt;=
		/// Value &lt;= Max.
		/// </summary>
		public int Value { get { return Properties.Value; } set { Properties.Value = value; } }
		#endregion
		#region MinValue
		/// <summary>
		/// MinValue and MaxValue map to Min and Max, both 0 for new properties, so both bounds
		/// start equal.
		/// </summary>
		public int MinValue { get { return Properties.Min; } set { Properties.Min = value; } }
		#endregion
		#region MaxValue
		public int MaxValue { get { return Properties.Max; } set { Properties.Max = value; } }
		#endregion
		#region Increment
		/// <summary>
		/// Starts at 1 for new properties; zero or negative steps are stored as given.
		/// </summary>
		public int Increment { get { return Properties.Increment; } set { Properties.Increment = value; } }
		#endregion
		#region CellLink
		/// <summary>
		/// A changed formula is recorded in history; assigning an equal one does nothing.
		/// </summary>
		public ParsedExpression CellLink { get { return Properties.LinkedFormula; } set { Properties.LinkedFormula = value; } }
		#endregion
		#region Use3DShading
		/// <summary>
		/// Stored inverted in NoThreeD.
		/// </summary>
		public bool Use3DShading { get { return !Properties.NoThreeD; } set { Properties.NoThreeD = !value; } }
		#endregion
	}
}
