/*
 * Exposes one stop of a shape text gradient fill through the public GradientStop interface,
 * looking it up by index in the owning fill's first fill on every read. Each getter first makes
 * the owning fill check its validity, then fetches the live stop collection and throws the
 * deleted-object error when the index is past its end. A wrapper whose stop was later removed from
 * the model therefore fails on access instead of reading a different stop or going out of range.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using DevExpress.Office.Drawing;
	using DevExpress.Spreadsheet;
	using DevExpress.XtraSpreadsheet.Localization;
	using System;
	using System.Drawing;
	class NativeShapeTextGradientStop : GradientStop {
		readonly NativeShapeTextGradientFill nativeShapeTextGradientFill;
		readonly int index;
		public NativeShapeTextGradientStop(NativeShapeTextGradientFill nativeShapeTextGradientFill, int index) {
			this.nativeShapeTextGradientFill = nativeShapeTextGradientFill;
			this.index = index;
		}
		#region GradientStop members
		public double Position {
			get {
				nativeShapeTextGradientFill.CheckValid();
				// The cast requires FirstFill to be a DrawingGradientFill at the time of the call;
				// any other fill type raises InvalidCastException here.
				GradientStopCollection gradientStops = ((DrawingGradientFill)nativeShapeTextGradientFill.FirstFill).GradientStops;
				if (gradientStops.Count <= index)
					throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseDeletedObject));
				int position = gradientStops[index].Position;
				// The model stores the position as an integer percentage, which
				// DrawingValueConverter.FromPercentage turns into the double that the API exposes.
				return DrawingValueConverter.FromPercentage(position);
			}
		}
		public Color Color {
			get {
				nativeShapeTextGradientFill.CheckValid();
				GradientStopCollection gradientStops = ((DrawingGradientFill)nativeShapeTextGradientFill.FirstFill).GradientStops;
				if (gradientStops.Count <= index)
					throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseDeletedObject));
				// FinalColor is taken from the stop's color model, so callers receive a
				// System.Drawing.Color rather than the model object.
				return gradientStops[index].Color.FinalColor;
			}
		}
		#endregion
	}
}
