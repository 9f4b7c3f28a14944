/*
 * Maps the four edges of a model RectangleOffset to double properties for a shape text object.
 * Each accessor first calls CheckValid. Each setter then converts the value to an integer
 * percentage and, only if that edge differs, assigns a whole new RectangleOffset through the
 * abstract property, which subclasses bind to wherever the offset is stored.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using DevExpress.Office.Drawing;
	using DevExpress.Office.Model;
	using DevExpress.Spreadsheet.Drawings;
	abstract class NativeShapeTextRectangleOffsetBase : NativeShapeTextObjectBase, ShapeRectangleOffset {
		#region ShapeRectangleOffset members
		/// <summary>
		/// Every setter reads this property several times and writes it at most once, so the
		/// subclass getter must keep returning the current stored offset.
		/// </summary>
		protected abstract RectangleOffset ModelRectangleOffset { get; set; }
		public double Left {
			get {
				CheckValid();
				return ConvertFromPercentage(ModelRectangleOffset.LeftOffset);
			}
			set {
				CheckValid();
				// The comparison uses the converted integer, so two doubles that convert to the
				// same percentage count as no change and skip the assignment.
				int percentageValue = ConvertToPercentage(value);
				if (ModelRectangleOffset.LeftOffset != percentageValue)
					ModelRectangleOffset = new RectangleOffset(ModelRectangleOffset.BottomOffset, percentageValue, ModelRectangleOffset.RightOffset, ModelRectangleOffset.TopOffset);
			}
		}
		public double Top {
			get {
				CheckValid();
				return ConvertFromPercentage(ModelRectangleOffset.TopOffset);
			}
			set {
				CheckValid();
				int percentageValue = ConvertToPercentage(value);
				if (ModelRectangleOffset.TopOffset != percentageValue)
					ModelRectangleOffset = new RectangleOffset(ModelRectangleOffset.BottomOffset, ModelRectangleOffset.LeftOffset, ModelRectangleOffset.RightOffset, percentageValue);
			}
		}
		public double Right {
			get {
				CheckValid();
				return ConvertFromPercentage(ModelRectangleOffset.RightOffset);
			}
			set {
				CheckValid();
				int percentageValue = ConvertToPercentage(value);
				if (ModelRectangleOffset.RightOffset != percentageValue)
					ModelRectangleOffset = new RectangleOffset(ModelRectangleOffset.BottomOffset, ModelRectangleOffset.LeftOffset, percentageValue, ModelRectangleOffset.TopOffset);
			}
		}
		public double Bottom {
			get {
				CheckValid();
				return ConvertFromPercentage(ModelRectangleOffset.BottomOffset);
			}
			set {
				CheckValid();
				int percentageValue = ConvertToPercentage(value);
				if (ModelRectangleOffset.BottomOffset != percentageValue)
					ModelRectangleOffset = new RectangleOffset(percentageValue, ModelRectangleOffset.LeftOffset, ModelRectangleOffset.RightOffset, ModelRectangleOffset.TopOffset);
			}
		}
		#endregion
		int ConvertToPercentage(double value) {
			return DrawingValueConverter.ToPercentage(value);
		}
		double ConvertFromPercentage(int value) {
			return DrawingValueConverter.FromPercentage(value);
		}
		protected NativeShapeTextRectangleOffsetBase(NativeShapeTextRange nativeShapeTextRange) : base(nativeShapeTextRange) {
		}
	}
}
