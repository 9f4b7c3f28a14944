/*
 * Draws spreadsheet shapes and pictures with GDI+. A draw call builds a ShapeLayoutInfo through
 * CreateLayout, hands it to ShapeRenderHelper and disposes it; cached drawing instead paints a
 * ready image at the object's render location with the transform reset. Shape layout computes
 * geometry in model units, lays out text when the shape has text properties, fills the layout with
 * or without effects, and then derives a text transform from the finished shape transform. Picture
 * layout gathers paths, transform and pen, adds a background fill and then the picture fill, and
 * applies effects only outside feedback mode.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace DevExpress.XtraSpreadsheet.Model {
	public static class SpreadsheetShapesPainter {
		#region Shapes Draw methods
		public static void Draw(ModelShapeBase shape, Graphics graphics, Rectangle bounds) {
			Draw(shape, graphics, bounds, null);
		}
		public static void Draw(ModelShapeBase shape, Graphics graphics, Rectangle bounds, Matrix parentTransform) {
			// Only a bounds of zero width and zero height is skipped; a zero-width or zero-height
			// bounds on its own still goes on to layout.
			if ((bounds.Width == 0 && bounds.Height == 0))
				return;
			// The using block disposes the layout after drawing, including the GDI+ objects it
			// holds.
			using (ShapeLayoutInfo layoutInfo = CreateLayout(shape, bounds, parentTransform, false)) {
				ShapeRenderHelper.Draw(layoutInfo, graphics);
			}
		}
		#endregion
		#region Pictures Draw methods
		public static void Draw(Picture picture, Graphics graphics, Rectangle bounds) {
			Draw(picture, graphics, bounds, null);
		}
		public static void Draw(Picture picture, Graphics graphics, Rectangle bounds, Matrix parentTransform) {
			if ((bounds.Width == 0 && bounds.Height == 0))
				return;
			using (ShapeLayoutInfo layoutInfo = CreateLayout(picture, bounds, parentTransform, false)) {
				ShapeRenderHelper.Draw(layoutInfo, graphics);
			}
		}
		#endregion
		#region Cached bitmap Draw methods
		public static void DrawCached(ModelShapeBase shape, Graphics graphics, Rectangle bounds) {
			// The object supplies its own cached image for these bounds; when it has none, nothing
			// is drawn.
			var cachedImage = shape.GetCachedImage(bounds);
			if (cachedImage == null)
				return;
			PointF shapeLocation = shape.GetRenderBounds().Location;
			DrawCachedUnscaled(graphics, cachedImage, shapeLocation);
		}
		public static void DrawCached(Picture picture, Graphics graphics, Rectangle bounds) {
			var cachedImage = picture.GetCachedImage(bounds);
			if (cachedImage == null)
				return;
			PointF shapeLocation = picture.GetRenderBounds().Location;
			DrawCachedUnscaled(graphics, cachedImage, shapeLocation);
		}
		/// <summary>
		/// The image is drawn at the rounded location with the transform reset, so it lands on
		/// those exact device pixels without scaling or rotation, for example (10.6, 4.2) draws at
		/// (11, 4).
		/// </summary>
		internal static void DrawCachedUnscaled(Graphics graphics, OfficeImage cachedImage, PointF shapeLocation) {
			SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Graphics.Transform returns a copy, so the saved matrix is disposed once it has been
			// put back.
			Matrix oldTransform = graphics.Transform;
			try {
				graphics.ResetTransform();
				graphics.DrawImage(cachedImage.NativeImage, Point.Round(shapeLocation)); 
				}
			finally {
				using (oldTransform) {
					graphics.Transform = oldTransform; 
				}
				graphics.SmoothingMode = oldSmoothingMode; 
			}
		}
		#endregion
		#region Shape Layout
		/// <summary>
		/// Delegates with a scale factor of 1.
		/// </summary>
		public static ShapeLayoutInfo CreateLayout(ModelShapeBase shape, Rectangle bounds, Matrix parentTransform, bool feedbackMode) {
			return CreateLayout(shape, bounds, parentTransform, 1, feedbackMode);
		}
		public static ShapeLayoutInfo CreateLayout(ModelShapeBase shape, Rectangle bounds, Matrix parentTransform, float scaleFactor, bool feedbackMode) {
			DocumentModel documentModel = shape.DocumentModel;
			DocumentModelUnitToLayoutUnitConverter converter = documentModel.ToDocumentLayoutUnitConverter;
			// Geometry is computed from the bounds converted from layout units to model units, so
			// adjustments follow the drawn size.
			ModelShapeCustomGeometry calculatedGeometry = shape.GetCalculatedGeometry(converter.ToModelUnits(bounds.Width), converter.ToModelUnits(bounds.Height));
			ShapeProperties shapeProperties = shape.ShapeProperties;
			ShapeStyle shapeStyle = shape.ShapeStyle;
			ShapeLayoutInfo shapeLayoutInfo = ShapeLayoutInfoFactory.GetShapeLayoutInfo(shape);
			shapeLayoutInfo.ScaleFactor = scaleFactor;
			shapeLayoutInfo.InitialBounds = bounds;
			TextRectanglePathInfo textPathInfo = null;
			bool rotateUprightText = false;
			if (shape.HasTextProperties) {
				ModelShape modelShape = shape as ModelShape;
				if (modelShape != null) {
					TextProperties textProperties = modelShape.TextProperties;
					Transform2D modelObjectTransform = modelShape.ShapeProperties.Transform2D;
					// The text rectangle comes from the geometry's text rectangle, placed in the
					// bounds and adjusted for the shape's horizontal and vertical flips.
					RectangleF textRectangle = ShapeRenderHelper.CalculateTextRect(calculatedGeometry.ShapeTextRectangle, bounds, documentModel, modelObjectTransform.FlipH, modelObjectTransform.FlipV);
					DrawingTextBodyProperties bodyProperties = textProperties.BodyProperties;
					// Upright text is corrected only outside feedback mode; the same flag later
					// reverses the rotation in the text transform.
					rotateUprightText = !feedbackMode && bodyProperties.UprightText;
					if (rotateUprightText)
						textRectangle = ShapeRenderHelper.CorrectTextRectangleForUprightText(textRectangle, modelShape.GetRotationAngleInDegrees());
					TextRenderer textRenderer = new TextRenderer(textProperties.Paragraphs, bodyProperties, textRectangle, shape.ShapeStyle, modelShape.TextProperties.ListStyles);
					// Text layout is calculated with the opposite of feedbackMode as its argument.
					textPathInfo = textRenderer.CalculateTextLayoutInfo(!feedbackMode);
				}
			}
			Transform2D transform = DrawingObjectExtensions.GetActualTransform2D(shape.DrawingObject);
			// Feedback mode fills the layout without effects; otherwise effects are included.
			if (feedbackMode)
				ShapeRenderHelper.FillShapeLayoutInfoWithoutEffects(shapeLayoutInfo, shapeProperties, shapeStyle, transform, calculatedGeometry, bounds, parentTransform, textPathInfo, false);
			else
				ShapeRenderHelper.FillShapeLayoutInfo(shapeLayoutInfo, shapeProperties, shapeStyle, transform, calculatedGeometry, bounds, parentTransform, textPathInfo, false);
			// The text transform needs the finished ShapeTransform, so it is built only after the
			// layout has been filled.
			if (textPathInfo != null)
				textPathInfo.TextTransform = CreateSpecificTextTransform(shapeLayoutInfo.ShapeTransform, bounds, shapeProperties.Transform2D, rotateUprightText);
			return shapeLayoutInfo;
		}
		internal static Matrix CreateSpecificTextTransform(Matrix shapeTransform, Rectangle bounds, Transform2D transform2D, bool backwardRotation) {
			bool horizontalFlip = transform2D.FlipH;
			bool verticalFlip = transform2D.FlipV;
			// Text is mirrored when exactly one flip is set: FlipH alone or FlipV alone gives
			// true, while both flips together give false.
			bool mirrorText = (horizontalFlip ^ verticalFlip);
			return ShapeRenderHelper.CreateSpecificTextTransform(shapeTransform, bounds, transform2D.GetRotationAngleInDegrees(), mirrorText, false, backwardRotation);
		}
		#endregion
		#region Picture Layout
		public static ShapeLayoutInfo CreateLayout(Picture picture, Rectangle bounds, Matrix parentTransform, bool feedbackMode) {
			return CreateLayout(picture, bounds, parentTransform, 1, feedbackMode);
		}
		public static ShapeLayoutInfo CreateLayout(Picture picture, Rectangle bounds, Matrix parentTransform, float scaleFactor, bool feedbackMode) {
			// The public path uses ShapeRenderHelper.GetBrush for the background and the drawing
			// object's actual transform.
			return CreateLayout(picture, bounds, parentTransform, ShapeRenderHelper.GetBrush, scaleFactor, feedbackMode, true);
		}
		/// <summary>
		/// Supplies the background brush, so callers of the internal overload can change how the
		/// background is painted.
		/// </summary>
		internal delegate BrushInfo GetBackgroundBrush(ShapeProperties shapeProperties, ShapeStyle shapeStyle, List<GraphicsPath> graphicsPaths, Matrix shapeTransform, float scaleFactor);
		internal static ShapeLayoutInfo CreateLayout(Picture picture, Rectangle bounds, Matrix parentTransform, GetBackgroundBrush getBackgroundBrush, float scaleFactor, bool feedbackMode, bool useActualTransform) { 
			DocumentModel documentModel = picture.DocumentModel;
			DocumentModelUnitToLayoutUnitConverter converter = documentModel.ToDocumentLayoutUnitConverter;
			ModelShapeCustomGeometry calculatedGeometry = picture.GetCalculatedGeometry(converter.ToModelUnits(bounds.Width), converter.ToModelUnits(bounds.Height));
			ShapeProperties shapeProperties = picture.ShapeProperties;
			ShapeLayoutInfo shapeLayoutInfo = ShapeLayoutInfoFactory.GetShapeLayoutInfo(picture);
			shapeLayoutInfo.ScaleFactor = scaleFactor;
			shapeLayoutInfo.InitialBounds = bounds;
			// One EMU converted to layout units, passed on as extra size when the graphics paths
			// are computed.
			float plusBounds = converter.ToLayoutUnits(documentModel.UnitConverter.EmuToModelUnitsF(1));
			List<GraphicsPath> graphicsPaths = ShapeRenderHelper.CalculateGraphicsPaths(calculatedGeometry, bounds, plusBounds);
			// Either the drawing object's actual transform or its own Transform2D, as chosen by
			// useActualTransform.
			Transform2D transform = useActualTransform ? DrawingObjectExtensions.GetActualTransform2D(picture.DrawingObject) : picture.DrawingObject.Transform2D;
			shapeLayoutInfo.ShapeTransform = ShapeRenderHelper.CreateShapeTransform(transform, bounds, parentTransform);
			shapeLayoutInfo.PenInfo = GetPenInfo(shapeProperties, picture.ShapeStyle, graphicsPaths);
			// The background is added to Paths before the picture fill, so the picture is laid
			// over it.
			if (HasBackground(shapeProperties)) {
				// A metafile background is added as a metafile path only when the helper says
				// these properties render as a metafile; other fills go through the brush
				// delegate.
				if (shapeProperties.Fill.FillType == DrawingFillType.Metafile && ShapeRenderHelper.RenderAsMetafile(shapeProperties)) {
					shapeLayoutInfo.Paths.Add(ShapeRenderHelper.CreateMetafilePathInfo((DrawingBlipFill)shapeProperties.Fill, calculatedGeometry, graphicsPaths, shapeLayoutInfo.PenInfo));
				}
				else {
					BrushInfo backgroundBrush = getBackgroundBrush(shapeProperties, picture.ShapeStyle, graphicsPaths, shapeLayoutInfo.ShapeTransform, scaleFactor);
					// A background brush that comes back null adds no paths.
					if (backgroundBrush.Brush != null)
						shapeLayoutInfo.Paths.AddRange(ShapeRenderHelper.CalculatePathsInfo(calculatedGeometry, graphicsPaths, backgroundBrush.Brush, backgroundBrush.IsPermanent));
				}
			}
			DrawingBlipFill pictureFill = picture.PictureFill;
			// The picture fill itself is added either as a metafile path or as brush-filled paths,
			// depending on how it renders.
			if (ShapeRenderHelper.RenderAsMetafile(pictureFill)) {
				shapeLayoutInfo.Paths.Add(ShapeRenderHelper.CreateMetafilePathInfo(pictureFill, calculatedGeometry, graphicsPaths, shapeLayoutInfo.PenInfo));
			}
			else {
				BrushInfo blipBrushInfo = GetBrush(pictureFill, graphicsPaths, shapeProperties.ShapeType, shapeLayoutInfo.ShapeTransform, scaleFactor);
				shapeLayoutInfo.Paths.AddRange(ShapeRenderHelper.CalculatePathsInfo(calculatedGeometry, graphicsPaths, blipBrushInfo.Brush, blipBrushInfo.IsPermanent));
			}
			// Effects are added last and skipped in feedback mode.
			if (!feedbackMode)
				ShapeRenderHelper.ApplyEffects(shapeProperties, picture.ShapeStyle, shapeLayoutInfo);
			return shapeLayoutInfo;
		}
		internal static bool HasBackground(ShapeProperties shapeProperties) {
			// Gradient, picture, solid, pattern and metafile fills count as a background; every
			// other fill type gives false.
			switch (shapeProperties.Fill.FillType) {
				case DrawingFillType.Gradient:
				case DrawingFillType.Picture:
				case DrawingFillType.Solid:
				case DrawingFillType.Pattern:
				case DrawingFillType.Metafile:
					return true;
				default:
					return false;
			}
		}
		static PenInfo GetPenInfo(ShapeProperties shapeProperties, ShapeStyle shapeStyle, List<GraphicsPath> graphicsPaths) {
			PenInfo result = ShapeRenderHelper.GetPenInfo(shapeProperties, shapeStyle, graphicsPaths);
			SetupPicturePenAlignment(result);			
			return result;
		}
		/// <summary>
		/// A null pen info or null pen is left as it is; otherwise the pen strokes outside the path
		/// so the outline does not cover the picture's edge.
		/// </summary>
		static void SetupPicturePenAlignment(PenInfo result) {
			if (result == null)
				return;
			Pen pen = result.Pen;
			if (pen != null) {
				pen.Alignment = PenAlignment.Outset;
			}
		}
		static BrushInfo GetBrush(DrawingBlipFill pictureFill, List<GraphicsPath> graphicsPaths, ShapePreset shapeType, Matrix shapeTransform, float scaleFactor) {
			// The visitor starts with an empty color, a null third argument and the picture's
			// paths and transform; its result and permanence become the BrushInfo.
			ShapeFillRenderVisitor visitor = new ShapeFillRenderVisitor(shapeType, Color.Empty, null, graphicsPaths, shapeTransform);
			visitor.ScaleFactor = scaleFactor;
			pictureFill.Visit(visitor);
			return new BrushInfo(visitor.Result, visitor.HasPermanentFill);
		}
		public static bool RenderAsMetafile(Picture picture) {
			// True when either the picture fill or the shape properties render as a metafile.
			return ShapeRenderHelper.RenderAsMetafile(picture.PictureFill) ||
				ShapeRenderHelper.RenderAsMetafile(picture.ShapeProperties);
		}
		#endregion
	}
}
