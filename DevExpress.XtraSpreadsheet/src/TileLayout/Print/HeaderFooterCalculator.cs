/*
 * Turns a sheet's header/footer options into a HeaderFooterLayout for printing. Each of the six
 * header/footer strings is split into left, center and right sections. A section whose whole text
 * is the picture tag gets a picture box sized from the matching HFPicture. Bounds come from the
 * supplied PageInfoCalculator. Sizes are in document units multiplied by the scale factor, which
 * is reset to 1 when the options do not scale with the document.
 */
using DevExpress.Office;
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	#region HeaderFooterCalculator
	public class HeaderFooterCalculator {
		#region Fields
		readonly InternalSheetBase sheet;
		/// <summary>
		/// Not readonly: CalculateHeaderFooter may overwrite it with 1, and that value then stays
		/// for later calls on the same instance.
		/// </summary>
		float scaleFactor;
		#endregion
		public HeaderFooterCalculator(InternalSheetBase sheet, float scaleFactor) {
			this.sheet = sheet;
			this.scaleFactor = scaleFactor;
		}
		#region Properties
		DocumentModel DocumentModel { get { return sheet.Workbook; } }
		#endregion
		public HeaderFooterLayout CalculateHeaderFooter(PageInfoCalculator calculator, Size pageSize) {
			HeaderFooterOptions headerFooter = sheet.Properties.HeaderFooter;
			// Null means no header or footer at all, which happens when all six strings are null
			// or empty.
			if (!ShouldCalculateHeaderFooter(headerFooter))
				return null;
			Rectangle bounds = calculator.CalculateHeaderFooterBounds(pageSize, headerFooter.AlignWithMargins);
			if (!headerFooter.ScaleWithDoc)
				this.scaleFactor = 1f;
			return CalculateHeaderFooterCore(headerFooter, bounds);
		}
		bool ShouldCalculateHeaderFooter(HeaderFooterOptions headerFooter) {
			if (!string.IsNullOrEmpty(headerFooter.FirstHeader) || !string.IsNullOrEmpty(headerFooter.EvenHeader) || !string.IsNullOrEmpty(headerFooter.OddHeader) ||
				!string.IsNullOrEmpty(headerFooter.FirstFooter) || !string.IsNullOrEmpty(headerFooter.EvenFooter) || !string.IsNullOrEmpty(headerFooter.OddFooter)) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// One format tag provider and one picture collection are shared by all six items. Any item
		/// may come back null when its string has no non-empty section.
		/// </summary>
		HeaderFooterLayout CalculateHeaderFooterCore(HeaderFooterOptions options, Rectangle bounds) {
			IHeaderFooterFormatTagProvider formatTagProvider = new HeaderFooterFormatTagProvider(sheet);
			HFPictureCollection pictures = options.Pictures;
			HeaderFooterLayoutItem firstHeader = CalculateHeaderFooterLayoutItem(options.FirstHeader, formatTagProvider, HeaderFooterLayoutItemType.FirstHeader, pictures);
			HeaderFooterLayoutItem firstFooter = CalculateHeaderFooterLayoutItem(options.FirstFooter, formatTagProvider, HeaderFooterLayoutItemType.FirstFooter, pictures);
			HeaderFooterLayoutItem evenHeader = CalculateHeaderFooterLayoutItem(options.EvenHeader, formatTagProvider, HeaderFooterLayoutItemType.EvenHeader, pictures);
			HeaderFooterLayoutItem evenFooter = CalculateHeaderFooterLayoutItem(options.EvenFooter, formatTagProvider, HeaderFooterLayoutItemType.EvenFooter, pictures);
			HeaderFooterLayoutItem oddHeader = CalculateHeaderFooterLayoutItem(options.OddHeader, formatTagProvider, HeaderFooterLayoutItemType.OddHeader, pictures);
			HeaderFooterLayoutItem oddFooter = CalculateHeaderFooterLayoutItem(options.OddFooter, formatTagProvider, HeaderFooterLayoutItemType.OddFooter, pictures);
			return new HeaderFooterLayout(bounds, options, firstHeader, firstFooter, evenHeader, evenFooter, oddHeader, oddFooter);
		}
		HeaderFooterLayoutItem CalculateHeaderFooterLayoutItem(string content, IHeaderFooterFormatTagProvider formatTagProvider, HeaderFooterLayoutItemType type, HFPictureCollection pictures) {
			HeaderFooterBuilder builder = new HeaderFooterBuilder(content, true, formatTagProvider);
			HeaderFooterItem left = CreateHeaderFooterItem(builder.Left, HeaderFooterSection.Left, type, pictures);
			HeaderFooterItem center = CreateHeaderFooterItem(builder.Center, HeaderFooterSection.Center, type, pictures);
			HeaderFooterItem right = CreateHeaderFooterItem(builder.Right, HeaderFooterSection.Right, type, pictures);
			// An item is produced only if at least one of its three sections has text;
			// HasTotalPages is carried over from the builder's parse.
			if (left == null && right == null && center == null)
				return null;
			return new HeaderFooterLayoutItem(left, center, right, builder.HasTotalPages);
		}
		HeaderFooterItem CreateHeaderFooterItem(string text, HeaderFooterSection section, HeaderFooterLayoutItemType type, HFPictureCollection pictures) {
			if (String.IsNullOrEmpty(text))
				return null;
			HeaderFooterPictureBox imageBox = CalculateHeaderFooterPictureBox(text, section, type, pictures);
			return new HeaderFooterItem(text, imageBox);
		}
		HeaderFooterPictureBox CalculateHeaderFooterPictureBox(string sectionText, HeaderFooterSection section, HeaderFooterLayoutItemType type, HFPictureCollection pictures) {
			// Text beside the tag, as in "Page &G", gets no picture; only a section that is
			// exactly "&G" does.
			if (!IsPicture(sectionText))
				return null;
			HeaderFooterType pictureType = GetHeaderFooterType(type, section);
			HFPicture picture = pictures[pictureType];
			// A picture tag with no matching picture in the collection yields a text-only item
			// with a null picture box.
			if (picture == null)
				return null;
			DocumentModelUnitConverter unitConverter = DocumentModel.UnitConverter;
			// The clip size uses the picture's model size and the calculator's scale factor only;
			// the picture's own width and height scale factors enter only in the crop step.
			float clipWidth = unitConverter.ModelUnitsToDocumentsF(picture.Width) * scaleFactor;
			float clipHeight = unitConverter.ModelUnitsToDocumentsF(picture.Height) * scaleFactor;
			SizeF clipSize = new SizeF(clipWidth, clipHeight);
			RectangleF imageBounds = CalculateImageBounds(picture, clipSize, unitConverter);
			return new HeaderFooterPictureBox(clipSize, imageBounds, picture);
		}
		bool IsPicture(string text) {
			return text == "&G";
		}
		HeaderFooterType GetHeaderFooterType(HeaderFooterLayoutItemType type, HeaderFooterSection section) {
			// Treats HeaderFooterType as blocks of six values, one block per section, offset by
			// the item type. For example, type value 2 in section value 1 gives 2 + 1 * 6 = 8.
			return (HeaderFooterType)((int)type + (int)section * 6);
		}
		RectangleF CalculateImageBounds(HFPicture picture, SizeF imageSize, DocumentModelUnitConverter unitConverter) {
			return ApplyCrop(picture, new RectangleF(PointF.Empty, imageSize), unitConverter);
		}
		/// <summary>
		/// Cropping grows the image rectangle outward from the clip rectangle, so the cropped-away
		/// parts fall outside the clip. A left or top crop moves the origin negative and adds the
		/// same amount to the size. Right and bottom crops only add size. Example: a left crop of
		/// 10 document units at scale 1 on a 100-wide clip gives X = -10 and width 110. Zero crops
		/// are skipped.
		/// </summary>
		RectangleF ApplyCrop(HFPicture picture, RectangleF imageBounds, DocumentModelUnitConverter unitConverter) {
			// Horizontal crops use the picture's width scale factor and vertical crops its height
			// scale factor, each multiplied by the calculator's scale.
			float scale = picture.WidthScaleFactor * scaleFactor;
			float hScale = picture.HeightScaleFactor * scaleFactor;
			if (picture.CropLeft != 0) {
				float left = unitConverter.ModelUnitsToDocumentsF(picture.CropLeft) * scale;
				imageBounds.X -= left;
				imageBounds.Width += left;
			}
			if (picture.CropRight != 0) {
				imageBounds.Width += unitConverter.ModelUnitsToDocumentsF(picture.CropRight) * scale;
			}
			if (picture.CropTop != 0) {
				float top = unitConverter.ModelUnitsToDocumentsF(picture.CropTop) * hScale;
				imageBounds.Y -= top;
				imageBounds.Height += top;
			}
			if (picture.CropBottom != 0) {
				imageBounds.Height += unitConverter.ModelUnitsToDocumentsF(picture.CropBottom) * hScale;
			}
			return imageBounds;
		}
	}
	#endregion
}
