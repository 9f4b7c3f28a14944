/*
 * Wraps a model icon-set rule for the public API. ShowValue, IconSet, Reversed and IsCustom
 * forward directly to the model. Values builds a fresh array of threshold points on each read, and
 * the custom-icon methods convert icon descriptors between the public and model types.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeIconSetConditionalFormatting
	internal class NativeIconSetConditionalFormatting : NativeConditionalFormatting, DevExpress.Spreadsheet.IconSetConditionalFormatting {
		public NativeIconSetConditionalFormatting(NativeWorksheet worksheet, DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting ModelCondition { get { return (DevExpress.XtraSpreadsheet.Model.IconSetConditionalFormatting)ModelConditionBase; } }
		#region IconSetConditionalFormatting Members
		public bool ShowValue {
			get { return ModelCondition.ShowValue; }
			set { ModelCondition.ShowValue = value; }
		}
		public DevExpress.Spreadsheet.IconSetType IconSet {
			get { return (DevExpress.Spreadsheet.IconSetType)ModelCondition.IconSet; }
			set { ModelCondition.IconSet = (DevExpress.XtraSpreadsheet.Model.IconSetType)value; }
		}
		public bool Reversed {
			get { return ModelCondition.Reversed; }
			set { ModelCondition.Reversed = value; }
		}
		/// <summary>
		/// The runtime array type is NativeConditionalFormattingIconSetValue[], so storing a
		/// different ConditionalFormattingIconSetValue subtype into the returned array throws
		/// ArrayTypeMismatchException.
		/// </summary>
		public ConditionalFormattingIconSetValue[] Values {
			get {
				// The length is the model's ExpectedPointsNumber, and point i comes from
				// GetPointValue(i).
				NativeConditionalFormattingIconSetValue[] result = new NativeConditionalFormattingIconSetValue[ModelCondition.ExpectedPointsNumber];
				for (int i = 0; i < ModelCondition.ExpectedPointsNumber; i++) {
					DevExpress.XtraSpreadsheet.Model.ConditionalFormattingValueObject modelValue = ModelCondition.GetPointValue(i);
					// Only two operators are ever produced: IsGreaterOrEqual true gives
					// GreaterThanOrEqual, and false gives GreaterThan.
					ConditionalFormattingValueOperator op = modelValue.IsGreaterOrEqual ? ConditionalFormattingValueOperator.GreaterThanOrEqual : ConditionalFormattingValueOperator.GreaterThan;
					result[i] = new NativeConditionalFormattingIconSetValue(modelValue.ValueType, modelValue.Value, op);
				}
				return result;
			}
		}
		public bool IsCustom {
			get { return ModelCondition.IsCustom; }
			set { ModelCondition.IsCustom = value; }
		}
		public void SetCustomIcon(int index, DevExpress.Spreadsheet.ConditionalFormattingCustomIcon value) {
			// The index is passed straight to the model, with no range check here.
			ModelCondition.SetCustomIcon(index, new DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon((DevExpress.XtraSpreadsheet.Model.IconSetType)value.IconSet, value.IconIndex));
		}
		public DevExpress.Spreadsheet.ConditionalFormattingCustomIcon GetIcon(int index) {
			DevExpress.XtraSpreadsheet.Model.ConditionalFormattingCustomIcon modelIcon = ModelCondition.GetIcon(index);
			// Each call returns a new public descriptor copied from the model icon.
			return new DevExpress.Spreadsheet.ConditionalFormattingCustomIcon() { IconSet = (DevExpress.Spreadsheet.IconSetType)modelIcon.IconSet, IconIndex = modelIcon.IconIndex };
		}
		#endregion
	}
	#endregion
}
