/*
 * Prints cell backgrounds as bricks. A cell's own fill is drawn directly into the pane's clip
 * brick. Otherwise, a range format with a fill is drawn at the size of the whole range inside a
 * new clip brick cut to the cell, so each cell shows only its slice of a fill that spans the
 * range. ExportFill prefers a gradient over a pattern, and a pattern becomes a plain rectangle
 * when solid or a pattern brick otherwise. Skin colors come from the base exporter.
 */
#region Using Directives

using System.Diagnostics.CodeAnalysis;
using System.Drawing;

using DevExpress.Export.Xl;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.Office.Printing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.TileLayout;
using DevExpress.XtraSpreadsheet.TileLayout.Print;

#endregion

namespace DevExpress.XtraSpreadsheet.Printing {
	public class FillExporter : IDocumentModelSkinColorProvider {
		IPrintingExporter baseExporter;
		WorksheetLayout layout;
		PaneInfo paneInfo;
		DocumentModel DocumentModel { get { return baseExporter.DocumentModel; } }
		#region IDocumentModelSkinColorProvider Members
		Color IDocumentModelSkinColorProvider.SkinGridlineColor { get { return baseExporter.SkinGridlineColor; } }
		Color IDocumentModelSkinColorProvider.SkinForeColor { get { return baseExporter.SkinForeColor; } }
		Color IDocumentModelSkinColorProvider.SkinBackColor { get { return baseExporter.SkinBackColor; } }
		#endregion
		public FillExporter(IPrintingExporter baseExporter, WorksheetLayout layout, PaneInfo paneInfo) {
			this.baseExporter = baseExporter;
			this.layout = layout;
			this.paneInfo = paneInfo;
		}
		/// <summary>
		/// The cell's own fill takes precedence; range formats are checked only when the cell has
		/// no display format or no fill. Own fills are drawn with noClip true into the pane clip
		/// brick.
		/// </summary>
		public void DrawItemBackground(LayoutTileCell layoutCell, Rectangle cellBounds, LayoutTile tile, LayoutPosition layoutPosition) {
			if (layoutCell.DisplayFormat != null && layoutCell.DisplayFormat.Fill != null) {
				Rectangle bounds = paneInfo.EliminateCurrentPaneLocation(cellBounds);
				ExportFill(layoutCell.DisplayFormat.Fill, paneInfo.PaneClipBrick, bounds, true);
			}
			else if (layoutCell.HasRangeFormat) {
				LayoutRangeFormat rangeFormat = tile.GetRangeFormat(layoutPosition, value => value.Fill != null);
				if (rangeFormat != null)
					ExportRangeFormatBackground(rangeFormat, cellBounds);
			}
		}
		public void ExportRangeFormatBackground(LayoutRangeFormat rangeFormat, Rectangle cellBounds) {
			// The range rectangle is made relative to the cell. For example, a range at (100,50)
			// and a cell at (140,70) give a fill starting at (-40,-20), so a clip brick the size
			// of the cell shows the matching part of it.
			Rectangle rangeBounds = layout.GetAbsoluteBounds(rangeFormat.TopLeft, rangeFormat.BottomRight, paneInfo.Pane, true);
			rangeBounds.Offset(-cellBounds.X, -cellBounds.Y);
			Rectangle bounds = paneInfo.EliminateCurrentPaneLocation(cellBounds);
			PanelBrick brick = baseExporter.CreateClipBrick(bounds, false);
			paneInfo.AddClipBrickToPane(brick);
			ExportFill(rangeFormat.Fill, brick, rangeBounds, false);
		}
		/// <summary>
		/// Empty bounds draw nothing. If a gradient is present, it is used and the pattern is
		/// ignored.
		/// </summary>
		public void ExportFill(LayoutCellFill fill, PanelBrick panelBrik, Rectangle fillBounds, bool noClip) {
			if (fillBounds == Rectangle.Empty) return;
			DisplayGradientFill gradientFill = fill.GradientFill;
			if (gradientFill != null) {
				ExportGradientFill(gradientFill, panelBrik, fillBounds, noClip);
				return;
			}
			LayoutCellPatternFill patternFill = fill.PatternFill;
			if (patternFill != null)
				ExportPatternFill(patternFill, panelBrik, fillBounds, noClip);
		}
		void ExportPatternFill(LayoutCellPatternFill fill, PanelBrick panelBrik, Rectangle brickBounds, bool noClip) {
			if (fill.PatternType == XlPatternType.None)
				return;
			// The back color resolves skin colors through this exporter, while the fore color is
			// resolved from the document model.
			Color backColor = fill.GetBackColorByApplyingSkinColors(this);
			if (fill.PatternType == XlPatternType.Solid) {
				ExportBackground(backColor, panelBrik, brickBounds, noClip);
				return;
			}
			Color foreColor = fill.GetForeColorByApplyingSkinColors(DocumentModel);
			ExportPatternFillBrick(fill.PatternType, backColor, foreColor, panelBrik, brickBounds, noClip);
		}
		void ExportGradientFill(DisplayGradientFill gradientFill, PanelBrick panelBrik, Rectangle brickBounds, bool noClip) {
			GradientRectBrick brick = baseExporter.CreateGradientRectBrick(GetGradientFillInfo(DocumentModel, gradientFill.OwnerFormatCacheIndex, gradientFill.IsDifferential), brickBounds);
			brick.NoClip = noClip;
			panelBrik.Bricks.Add(brick);
		}
		void ExportBackground(Color color, PanelBrick panelBrik, Rectangle bounds, bool noClip) {
			// A transparent or empty color adds no brick.
			if (DXColor.IsTransparentOrEmpty(color))
				return;
			OfficeRectBrick brick = baseExporter.CreateOfficeRectBrick(bounds);
			brick.BackColor = color;
			brick.NoClip = noClip;
			panelBrik.Bricks.Add(brick);
		}
		void ExportPatternFillBrick(XlPatternType type, Color backColor, Color foreColor, PanelBrick panelBrik, Rectangle brickBounds, bool noClip) {
			PatternRectBrick brick = baseExporter.CreatePatternRectBrick(type, backColor, foreColor, brickBounds);
			brick.NoClip = noClip;
			panelBrik.Bricks.Add(brick);
		}
		/// <summary>
		/// The flag chooses which cache the owner index points into: differential formats or cell
		/// formats.
		/// </summary>
		IGradientFillInfo GetGradientFillInfo(DocumentModel documentModel, int ownerFormatCacheIndex, bool isDifferential) {
			if (isDifferential)
				return documentModel.Cache.DifferentialFormatCache[ownerFormatCacheIndex];
			else
				return documentModel.Cache.CellFormatCache[ownerFormatCacheIndex];
		}
	}
}
