/*
 * Defines a brick that carries a cell pattern fill (pattern type plus background and foreground
 * colors) and the exporter that paints it. At draw time the exporter looks the pattern type up in
 * a static table of GDI+ hatch styles. It then fills the rectangle with a hatch brush, drawing the
 * foreground over the background. A pattern type that is not in the table falls back to a solid
 * fill in the foreground color.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.Export.Xl;
using System.ComponentModel.Design;
using DevExpress.XtraPrinting.BrickExporters;
using System.Drawing.Drawing2D;

namespace DevExpress.XtraSpreadsheet.Printing {
	#region PatternRectBrick
	/// <summary>
	/// Ties the brick to PatternRectBrickExporter, which the printing system uses to draw it.
	/// </summary>
	[BrickExporter(typeof(PatternRectBrickExporter))]
	public class PatternRectBrick : VisualBrick {
		public PatternRectBrick(XlPatternType type, Color backColor, Color foreColor) {
			Type = type;
			Background = backColor;
			Foreground = foreColor;
		}
		public XlPatternType Type { get; internal set; }
		public Color Background { get; internal set; }
		public Color Foreground { get; internal set; }
		public int HeaderWidth { get; internal set; }
		public int HeaderHeight { get; internal set; }
	}
	#endregion
	#region PatternRectBrickExporter
	public class PatternRectBrickExporter : VisualBrickExporter {
		/// <summary>
		/// Returns a new dictionary on each call, so a caller may change its copy without touching
		/// the exporter's cached table. Add throws if a key is repeated.
		/// </summary>
		public static Dictionary<XlPatternType, HatchStyle> CreateBrushHatchStyleTable() {
			Dictionary<XlPatternType, HatchStyle> result = new Dictionary<XlPatternType, HatchStyle>();
			// None still maps to a light 5% hatch, and Solid maps to a 90% hatch rather than a
			// solid brush.
			result.Add(XlPatternType.None, HatchStyle.Percent05);
			result.Add(XlPatternType.Solid, HatchStyle.Percent90);
			result.Add(XlPatternType.MediumGray, HatchStyle.Percent50);
			result.Add(XlPatternType.DarkGray, HatchStyle.Percent70);
			result.Add(XlPatternType.LightGray, HatchStyle.Percent25);
			result.Add(XlPatternType.DarkHorizontal, HatchStyle.DarkHorizontal);
			result.Add(XlPatternType.DarkVertical, HatchStyle.DarkVertical);
			result.Add(XlPatternType.DarkDown, HatchStyle.DarkDownwardDiagonal);
			result.Add(XlPatternType.DarkUp, HatchStyle.DarkUpwardDiagonal);
			result.Add(XlPatternType.DarkGrid, HatchStyle.SmallCheckerBoard);
			result.Add(XlPatternType.DarkTrellis, HatchStyle.Trellis);
			result.Add(XlPatternType.LightHorizontal, HatchStyle.LightHorizontal);
			result.Add(XlPatternType.LightVertical, HatchStyle.LightVertical);
			result.Add(XlPatternType.LightDown, HatchStyle.LightDownwardDiagonal);
			result.Add(XlPatternType.LightUp, HatchStyle.LightUpwardDiagonal);
			result.Add(XlPatternType.LightGrid, HatchStyle.SmallGrid);
			result.Add(XlPatternType.LightTrellis, HatchStyle.Percent30);
			result.Add(XlPatternType.Gray125, HatchStyle.Percent20);
			result.Add(XlPatternType.Gray0625, HatchStyle.Percent10);
			return result;
		}
		/// <summary>
		/// Built once for the type and shared by every exporter instance, with lookups only after
		/// that.
		/// </summary>
		static readonly Dictionary<XlPatternType, HatchStyle> brushHatchStyles = CreateBrushHatchStyleTable();
		protected override void DrawBackground(IGraphics gr, RectangleF rect) {
			PatternRectBrick brick = Brick as PatternRectBrick;
			if (brick == null)
				return;
			// The brush is disposed right after the fill.
			using (Brush brush = CreateBrush(brick.Type, brick.Background, brick.Foreground))
				gr.FillRectangle(brush, rect);
		}
		Brush CreateBrush(XlPatternType type, Color backColor, Color foreColor) {
			HatchStyle hatchStyle;
			if (!brushHatchStyles.TryGetValue(type, out hatchStyle))
				return new SolidBrush(foreColor);
			// The foreground color draws the hatch lines and the background color fills the gaps
			// between them.
			return new HatchBrush(hatchStyle, foreColor, backColor);
		}
	}
	#endregion
}
