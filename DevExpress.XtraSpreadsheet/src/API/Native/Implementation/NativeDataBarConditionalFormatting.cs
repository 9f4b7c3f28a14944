/*
 * Wraps a model data-bar rule for the public API. Most properties read and write the model rule
 * directly, and enums are converted by casting between the matching public and model types.
 * LowBound and HighBound are read-only: each get builds a new value object from the bound's value
 * type and its string form. The public negative-bar color properties map to the model's
 * NegativeValueColor and NegativeValueBorderColor.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeDataBarConditionalFormatting
	internal class NativeDataBarConditionalFormatting : NativeConditionalFormatting, DevExpress.Spreadsheet.DataBarConditionalFormatting {
		public NativeDataBarConditionalFormatting(NativeWorksheet worksheet, DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		/// <summary>
		/// The cast requires that ModelConditionBase is the model DataBarConditionalFormatting
		/// given to the constructor.
		/// </summary>
		DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting ModelCondition { get { return (DevExpress.XtraSpreadsheet.Model.DataBarConditionalFormatting)ModelConditionBase; } }
		#region DataBarConditionalFormatting Members
		public ConditionalFormattingValue LowBound {
			// Every read builds a new NativeConditionalFormattingValue from the value type and
			// ToString of the bound, so two reads give distinct instances.
			get { return new NativeConditionalFormattingValue(ModelCondition.LowBound.ValueType, ModelCondition.LowBound.ToString()); }
		}
		public ConditionalFormattingValue HighBound {
			get { return new NativeConditionalFormattingValue(ModelCondition.HighBound.ValueType, ModelCondition.HighBound.ToString()); }
		}
		public DevExpress.Spreadsheet.ConditionalFormattingDataBarAxisPosition AxisPosition {
			// The enum conversion relies on both enums keeping matching numeric values.
			get { return (DevExpress.Spreadsheet.ConditionalFormattingDataBarAxisPosition)ModelCondition.AxisPosition; }
			set { ModelCondition.AxisPosition = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingDataBarAxisPosition)value; }
		}
		public DevExpress.Spreadsheet.ConditionalFormattingDataBarDirection Direction {
			get { return (DevExpress.Spreadsheet.ConditionalFormattingDataBarDirection)ModelCondition.Direction; }
			set { ModelCondition.Direction = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingDataBarDirection)value; }
		}
		public bool ShowValue {
			get { return ModelCondition.ShowValue; }
			set { ModelCondition.ShowValue = value; }
		}
		public bool GradientFill {
			get { return ModelCondition.GradientFill; }
			set { ModelCondition.GradientFill = value; }
		}
		public System.Drawing.Color Color {
			get { return ModelCondition.Color; }
			set { ModelCondition.Color = value; }
		}
		/// <summary>
		/// The public name differs from the model's: this maps to NegativeValueColor.
		/// </summary>
		public System.Drawing.Color NegativeBarColor {
			get { return ModelCondition.NegativeValueColor; }
			set { ModelCondition.NegativeValueColor = value; }
		}
		public System.Drawing.Color BorderColor {
			get { return ModelCondition.BorderColor; }
			set { ModelCondition.BorderColor = value; }
		}
		public System.Drawing.Color NegativeBarBorderColor {
			get { return ModelCondition.NegativeValueBorderColor; }
			set { ModelCondition.NegativeValueBorderColor = value; }
		}
		public System.Drawing.Color AxisColor {
			get { return ModelCondition.AxisColor; }
			set { ModelCondition.AxisColor = value; }
		}
		/// <summary>
		/// MinLength and MaxLength are passed through with no range check here; any validation lies
		/// in the model.
		/// </summary>
		public int MinLength {
			get { return ModelCondition.MinLength; }
			set { ModelCondition.MinLength = value; }
		}
		public int MaxLength {
			get { return ModelCondition.MaxLength; }
			set { ModelCondition.MaxLength = value; }
		}
		#endregion
	}
	#endregion
}
