/*
 * Exposes a model colour-scale rule through the public two- and three-colour scale interfaces with
 * getters only. The two-point class reads the low and high points and their colours from the
 * model. The three-point class inherits those members and adds the middle point from the same
 * model object. Both classes reach that object through the shared protected ModelCondition cast.
 * Point getters build a value from the model point's type and value at the moment of the call,
 * while colour getters return the model colour directly.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeColorScale2ConditionalFormatting
	/// <summary>
	/// Read-only view of a two-colour scale; each point is copied into a new value object on read.
	/// </summary>
	internal class NativeColorScale2ConditionalFormatting : NativeConditionalFormatting, ColorScale2ConditionalFormatting {
		public NativeColorScale2ConditionalFormatting(NativeWorksheet worksheet, ColorScaleConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		/// <summary>
		/// Protected so the three-colour subclass reuses this cast to reach the middle point.
		/// </summary>
		protected ColorScaleConditionalFormatting ModelCondition { get { return (ColorScaleConditionalFormatting)ModelConditionBase; } }
		#region ColorScale2ConditionalFormatting Members
		public ConditionalFormattingValue MinPoint {
			get {
				// MinPoint reads the model's LowPointValue, passing its value type and value
				// separately.
				return new NativeConditionalFormattingValue(
					ModelCondition.LowPointValue.ValueType,
					ModelCondition.LowPointValue.Value);
			}
		}
		public System.Drawing.Color MinPointColor { get { return ModelCondition.LowPointColor; } }
		public ConditionalFormattingValue MaxPoint {
			get {
				// MaxPoint reads the model's HighPointValue in the same way as MinPoint.
				return new NativeConditionalFormattingValue(
					ModelCondition.HighPointValue.ValueType,
					ModelCondition.HighPointValue.Value);
			}
		}
		public System.Drawing.Color MaxPointColor { get { return ModelCondition.HighPointColor; } }
		#endregion
	}
	#endregion
	#region NativeColorScale3ConditionalFormatting
	/// <summary>
	/// Adds the middle point to the two-colour view; both classes use the same model type.
	/// </summary>
	internal class NativeColorScale3ConditionalFormatting : NativeColorScale2ConditionalFormatting, ColorScale3ConditionalFormatting {
		public NativeColorScale3ConditionalFormatting(NativeWorksheet worksheet, ColorScaleConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		public ConditionalFormattingValue MidPoint {
			get {
				// The middle point is read from the model object the two-point members use.
				return new NativeConditionalFormattingValue(
					ModelCondition.MiddlePointValue.ValueType,
					ModelCondition.MiddlePointValue.Value);
			}
		}
		public System.Drawing.Color MidPointColor {
			get { return ModelCondition.MiddlePointColor; }
		}
	}
	#endregion
}
