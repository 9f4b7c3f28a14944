/*
 * Works out how chart data labels appear: whether any are visible, where they sit and which way
 * their text runs. Each two-argument method uses the series labels when their Apply flag is set,
 * and the view labels otherwise. It then evaluates that single DataLabels object with the matching
 * one-argument method.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using System;
	using DevExpress.Office;
	using DevExpress.Office.Drawing;
	using DevExpress.Office.DrawingML;
	#region DataLabelsHelper
	public static class DataLabelsHelper {
		#region Methods
		public static bool IsDataLabelsVisible(DataLabels viewDataLabels, DataLabels seriesDataLabels) {
			if (seriesDataLabels.Apply)
				return IsDataLabelsVisible(seriesDataLabels);
			return IsDataLabelsVisible(viewDataLabels);
		}
		/// <summary>
		/// Any single visible label in Labels makes the result true. Only when none is visible does
		/// the collection-level setting decide.
		/// </summary>
		public static bool IsDataLabelsVisible(DataLabels dataLabels) {
			foreach (DataLabel label in dataLabels.Labels) {
				if (IsDataLabelsVisibleCore(label))
					return true;
			}
			return IsDataLabelsVisibleCore(dataLabels);
		}
		/// <summary>
		/// A label counts only if it is not deleted and shows at least one content part. Customized
		/// text is then checked through the first paragraph's first run, or that paragraph's
		/// default character properties when it has no runs. If neither the text fill nor the
		/// outline fill is set, the label is treated as invisible.
		/// </summary>
		static bool IsDataLabelsVisibleCore(DataLabelBase dataLabel) {
			bool visible = !dataLabel.Delete && (dataLabel.ShowCategoryName || dataLabel.ShowSeriesName || dataLabel.ShowValue || dataLabel.ShowPercent || dataLabel.ShowBubbleSize);
			if (visible && !dataLabel.TextProperties.IsDefault) {
				DrawingTextParagraphCollection paragraphs = dataLabel.TextProperties.Paragraphs;
				if (paragraphs.Count > 0) {
					DrawingTextParagraph firstParagraph = paragraphs[0];
					DrawingTextCharacterProperties defaultProperties = firstParagraph.ParagraphProperties.DefaultCharacterProperties;
					DrawingTextCharacterProperties characterProperties = firstParagraph.Runs.Count > 0 ? firstParagraph.Runs[0].RunProperties : defaultProperties;
					visible &= characterProperties.Fill.FillType != DrawingFillType.None || characterProperties.Outline.Fill.FillType != DrawingFillType.None;
				}
			}
			return visible;
		}
		public static DataLabelPosition GetDataLabelsPosition(DataLabels viewDataLabels, DataLabels seriesDataLabels, DataLabelPosition defaultPosition) {
			if (seriesDataLabels.Apply)
				return GetDataLabelsPosition(seriesDataLabels, defaultPosition);
			return GetDataLabelsPosition(viewDataLabels, defaultPosition);
		}
		public static DataLabelPosition GetDataLabelsPosition(DataLabels dataLabels, DataLabelPosition defaultPosition) {
			DataLabelPosition position = dataLabels.LabelPosition;
			// Default defers to the position the caller passes in.
			if (position == DataLabelPosition.Default)
				position = defaultPosition;
			return position;
		}
		public static DataLabelTextDirection GetDataLabelTextDirection(DataLabels viewDataLabels, DataLabels seriesDataLabels) {
			if (seriesDataLabels.Apply)
				return GetDataLabelTextDirection(seriesDataLabels);
			return GetDataLabelTextDirection(viewDataLabels);
		}
		static DataLabelTextDirection GetDataLabelTextDirection(DataLabels dataLabels) {
			int angle = (int)DrawingValueConverter.FromPositiveFixedAngle(dataLabels.TextProperties.BodyProperties.Rotation);
			DrawingTextVerticalTextType verticalText = dataLabels.TextProperties.BodyProperties.VerticalText;
			// WordArt vertical text gives Stacked whatever the rotation is.
			if (verticalText == DrawingTextVerticalTextType.WordArtVertical)
				return DataLabelTextDirection.Stacked;
			bool isPositive = angle >= 0;
			// The C# remainder keeps the sign, so 450 gives 90 and -90 stays -90. Negative angles
			// are then matched by magnitude with 90 and 270 swapped, so -270 maps to Rotated90.
			int normalizedAngle = angle % 360;
			int absAngle = Math.Abs(normalizedAngle);
			if (absAngle == 0)
				return DataLabelTextDirection.Horizontal;
			if ((isPositive && normalizedAngle == 90) || (!isPositive && absAngle == 270))
				return DataLabelTextDirection.Rotated90;
			if ((isPositive && normalizedAngle == 270) || (!isPositive && absAngle == 90))
				return DataLabelTextDirection.Rotated270;
			// Any other angle, such as 45 or 180, falls back to Horizontal.
			return DataLabelTextDirection.Horizontal;
		}
		#endregion
	}
	#endregion
}
