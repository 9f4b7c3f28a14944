/*
 * Renders a page's header or footer as printing bricks. The constructor turns the layout's total
 * bounds into coordinates relative to the client area and stores them. DrawHeader or DrawFooter
 * picks the item for the page, builds a transparent panel over those bounds, and adds up to three
 * child bricks (left, center, right). Each child is either an image panel placed by alignment or a
 * text brick aligned by its string format. The finished panel goes to the base exporter. Headers
 * align to the top and footers to the bottom.
 */
using System.Drawing;
using DevExpress.Office.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.TileLayout.Print;

namespace DevExpress.XtraSpreadsheet.Printing {
	public class HeaderFooterExporter {
		readonly IPrintingExporter baseExporter;
		readonly HeaderFooterLayout headerFooterLayout;
		readonly Rectangle headerFooterBounds;
		public HeaderFooterExporter(HeaderFooterLayout headerFooterLayout, Rectangle clientBounds, IPrintingExporter baseExporter) {
			this.headerFooterLayout = headerFooterLayout;
			// Computed once, so every panel this instance draws shares these bounds; for example,
			// total bounds at (50,700) with the client at (40,30) become (10,670).
			this.headerFooterBounds = CalculateBounds(headerFooterLayout, clientBounds);
			this.baseExporter = baseExporter;
		}
		Rectangle CalculateBounds(HeaderFooterLayout headerFooterLayout, Rectangle clientBounds) {
			var headerFooterBounds = headerFooterLayout.TotalBounds;
			headerFooterBounds.Offset(-clientBounds.X, -clientBounds.Y);
			return headerFooterBounds;
		}
		public void DrawHeader(int pageIndex, int printablePageIndex, float scaleFactor) {
			DrawHeaderFooter(headerFooterLayout.GetActualHeader(pageIndex), printablePageIndex, scaleFactor, true);
		}
		public void DrawFooter(int pageIndex, int printablePageIndex, float scaleFactor) {
			DrawHeaderFooter(headerFooterLayout.GetActualFooter(pageIndex), printablePageIndex, scaleFactor, false);
		}
		/// <summary>
		/// A null item means this page has no header or footer; null sections inside a non-null
		/// item are skipped one by one.
		/// </summary>
		void DrawHeaderFooter(HeaderFooterLayoutItem layoutItem, int printablePageIndex, float scaleFactor, bool isHeader) {
			if (layoutItem == null)
				return;
			// The scale only reaches text fonts; image bricks are always created with a factor of
			// 1.
			if (!headerFooterLayout.HeaderFooter.ScaleWithDoc)
				scaleFactor = 1f;
			// A new panel is built on each call, and the section bricks become its children,
			// placed relative to it.
			PanelBrick headerFooterPanel = CreateHeaderFooterPanel(headerFooterBounds);
			AddHeaderFooterBrick(headerFooterPanel, layoutItem.Left, printablePageIndex, CalculateAlignment(HeaderFooterSection.Left, isHeader), scaleFactor);
			AddHeaderFooterBrick(headerFooterPanel, layoutItem.Center, printablePageIndex, CalculateAlignment(HeaderFooterSection.Center, isHeader), scaleFactor);
			AddHeaderFooterBrick(headerFooterPanel, layoutItem.Right, printablePageIndex, CalculateAlignment(HeaderFooterSection.Right, isHeader), scaleFactor);
			baseExporter.DrawBrick(headerFooterPanel);
		}
		PanelBrick CreateHeaderFooterPanel(RectangleF bounds) {
			PanelBrick result = new PanelBrick();
			// NoClip false keeps children clipped to the panel bounds.
			result.NoClip = false;
			result.BackColor = DXColor.Transparent;
			result.BorderWidth = 0f;
			baseExporter.InitializeVisualBrick(result, bounds);
			return result;
		}
		/// <summary>
		/// When an item has both a picture and text, only the picture is drawn.
		/// </summary>
		void AddHeaderFooterBrick(PanelBrick headerFooterPanel, HeaderFooterItem item, int printablePageIndex, TextAlignment alignment, float scaleFactor) {
			if (item == null)
				return;
			Brick brick;
			if (item.PictureBox != null)
				brick = CreateHeaderFooterImagePanel(item.PictureBox, alignment);
			else {
				string plainText = item.GetPlainText(printablePageIndex);
				// A null result falls back to the unmodified text, so a failed tag removal still
				// prints something.
				string text = HFTagConverter.RemoveOriginalPictureTags(plainText, false);
				string actualText = text != null ? text : plainText;
				brick = CreateHeaderFooterTextBrick(HFTagConverter.ReplaceDoubleAmpersand(actualText), alignment, scaleFactor);
			}
			if (brick != null)
				headerFooterPanel.Bricks.Add(brick);
		}
		PanelBrick CreateHeaderFooterImagePanel(HeaderFooterPictureBox pictureBox, TextAlignment alignment) {
			// The image panel has the picture's clip size and is moved inside the header/footer
			// area according to the alignment; the image itself keeps its own bounds within that
			// panel.
			RectangleF clipBounds = CalculateClipBounds(pictureBox.ClipSize, headerFooterBounds, alignment);
			PanelBrick panel = CreateHeaderFooterPanel(clipBounds);
			OfficeImageBrick brick = CreateOfficeImageBrick(pictureBox.Picture, pictureBox.ImageBounds);
			panel.Bricks.Add(brick);
			return panel;
		}
		OfficeImageBrick CreateOfficeImageBrick(HFPicture picture, RectangleF bounds) {
			OfficeImageBrick result = baseExporter.CreateOfficeImageBrick(bounds, 1f);
			result.Image = picture.Image.NativeImage;
			result.BackColor = DXColor.Transparent;
			// A locked aspect ratio zooms the image to fit; otherwise it is stretched to fill its
			// bounds.
			result.SizeMode = picture.LockAspectRatio ? ImageSizeMode.ZoomImage : ImageSizeMode.StretchImage;
			return result;
		}
		TextBrick CreateHeaderFooterTextBrick(string plainText, TextAlignment alignment, float scaleFactor) {
			TextBrick result = new TextBrick();
			result.NoClip = false;
			result.BackColor = System.Drawing.Color.Transparent;
			result.Text = plainText;
			result.Font = baseExporter.GetBrickFont(baseExporter.DefaultFontInfo, plainText, scaleFactor);
			result.StringFormat = BrickStringFormat.Create(alignment, true);
			// Every text brick covers the whole area from the origin, so the three sections
			// overlap and only the string format's alignment separates left, center and right.
			result.Rect = new RectangleF(Point.Empty, headerFooterBounds.Size);
			return result;
		}
		TextAlignment CalculateAlignment(HeaderFooterSection section, bool isHeader) {
			switch (section) {
				case HeaderFooterSection.Left: return isHeader ? TextAlignment.TopLeft : TextAlignment.BottomLeft;
				case HeaderFooterSection.Center: return isHeader ? TextAlignment.TopCenter : TextAlignment.BottomCenter;
				// Default covers Right, the only remaining section.
				default: return isHeader ? TextAlignment.TopRight : TextAlignment.BottomRight;
			}
		}
		RectangleF CalculateClipBounds(SizeF clipSize, Rectangle headerFooterBounds, TextAlignment alignment) {
			RectangleF result = new RectangleF();
			result.X = CalculateImageXOffset(clipSize.Width, headerFooterBounds.Width, alignment);
			result.Y = CalculateImageYOffset(clipSize.Height, headerFooterBounds.Height, alignment);
			result.Size = clipSize;
			return result;
		}
		/// <summary>
		/// With width 600 and clip 100, left gives 0, right 500 and center 250; a clip wider than
		/// the area gives a negative offset.
		/// </summary>
		float CalculateImageXOffset(float clipWidth, int headerFooterWidth, TextAlignment alignment) {
			if (alignment == TextAlignment.TopLeft || alignment == TextAlignment.BottomLeft)
				return 0f;
			if (alignment == TextAlignment.TopRight || alignment == TextAlignment.BottomRight)
				return headerFooterWidth - clipWidth;
			// Float division, so an odd gap such as 601-100 gives 250.5.
			return (headerFooterWidth - clipWidth) / 2;
		}
		float CalculateImageYOffset(float clipHeight, int headerFooterHeight, TextAlignment alignment) {
			if (alignment == TextAlignment.TopLeft || alignment == TextAlignment.TopCenter || alignment == TextAlignment.TopRight)
				return 0f;
			// Bottom alignments push the image down, for example height 80 and clip 30 give 50.
			return headerFooterHeight - clipHeight;
		}
		/// <summary>
		/// Only forwards the count to the layout; this class stores no page total of its own.
		/// </summary>
		public void UpdateTotalPageTag(int pageCount) {
			headerFooterLayout.UpdateTotalPageTag(pageCount);
		}
	}
}
