/*
 * Serializes drawing-related model objects to the binary `writer` as part of the exporter:
 * effects, color transforms, fills, shape and group properties, 3D scene and shape settings, text
 * bodies and paragraphs, custom geometry, and shape styles. Effects and color transforms go
 * through visitor methods that write a one-byte tag and then that variant's fields. The fill
 * visitors write no tag of their own. Most composite writers begin with `WritePersistentId` for
 * the object, then write its fields in a fixed sequence that is the byte layout. Collections are
 * written as their persistent id, an int count, and then each item.
 */
using System;
using System.Drawing;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Office.History;
using DevExpress.Office.PInvoke;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor, IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		#region IDrawingEffectVisitor Members
		/// <summary>
		/// Effect tags run from 10 to 29, one per effect type. Each visitor writes its tag before
		/// anything else, so changing a tag value or reordering the fields that follow changes the
		/// exported format.
		/// </summary>
		void IDrawingEffectVisitor.Visit(OuterShadowEffect drawingEffect) {
			this.writer.Write((byte)10);
			// The shadow color comes before the outer-shadow info block, and this order is part of
			// the layout.
			WriteDrawingColor(drawingEffect.Color);
			WriteOuterShadowEffectInfo(drawingEffect.Info);
		}
		void IDrawingEffectVisitor.Visit(LuminanceEffect drawingEffect) {
			this.writer.Write((byte)11);
			this.writer.Write(drawingEffect.Bright);
			this.writer.Write(drawingEffect.Contrast);
		}
		/// <summary>
		/// An inner shadow writes color, then offset-shadow info, then blur radius. It has no
		/// separate info block like the outer shadow.
		/// </summary>
		void IDrawingEffectVisitor.Visit(InnerShadowEffect drawingEffect) {
			this.writer.Write((byte)12);
			WriteDrawingColor(drawingEffect.Color);
			WriteOffsetShadowInfo(drawingEffect.OffsetShadow);
			this.writer.Write(drawingEffect.BlurRadius);
		}
		void IDrawingEffectVisitor.Visit(HSLEffect drawingEffect) {
			this.writer.Write((byte)13);
			this.writer.Write(drawingEffect.Hue);
			this.writer.Write(drawingEffect.Saturation);
			this.writer.Write(drawingEffect.Luminance);
		}
		void IDrawingEffectVisitor.Visit(GlowEffect drawingEffect) {
			this.writer.Write((byte)14);
			WriteDrawingColor(drawingEffect.Color);
			this.writer.Write(drawingEffect.Radius);
		}
		/// <summary>
		/// The fill is written first. The blend mode is then cast to a byte, so only its low eight
		/// bits are stored.
		/// </summary>
		void IDrawingEffectVisitor.Visit(FillOverlayEffect drawingEffect) {
			this.writer.Write((byte)15);
			WriteDrawingFill(drawingEffect.Fill);
			this.writer.Write((byte)drawingEffect.BlendMode);
		}
		void IDrawingEffectVisitor.Visit(FillEffect drawingEffect) {
			this.writer.Write((byte)16);
			WriteDrawingFill(drawingEffect.Fill);
		}
		/// <summary>
		/// A plain effect carries only its reference string after the tag.
		/// </summary>
		void IDrawingEffectVisitor.Visit(Effect drawingEffect) {
			this.writer.Write((byte)17);
			WriteUnicodeString(drawingEffect.Reference);
		}
		void IDrawingEffectVisitor.Visit(DuotoneEffect drawingEffect) {
			this.writer.Write((byte)18);
			WriteDrawingColor(drawingEffect.FirstColor);
			WriteDrawingColor(drawingEffect.SecondColor);
		}
		/// <summary>
		/// A container effect writes its tag and then hands the whole body to
		/// `WriteContainerEffect`. Blend and alpha-modulate effects reuse the same helper for their
		/// inner container.
		/// </summary>
		void IDrawingEffectVisitor.Visit(ContainerEffect drawingEffect) {
			this.writer.Write((byte)19);
			WriteContainerEffect(drawingEffect);
		}
		void IDrawingEffectVisitor.Visit(ColorChangeEffect drawingEffect) {
			this.writer.Write((byte)20);
			WriteDrawingColor(drawingEffect.ColorFrom);
			WriteDrawingColor(drawingEffect.ColorTo);
			this.writer.Write(drawingEffect.UseAlpha);
		}
		void IDrawingEffectVisitor.Visit(BlurEffect drawingEffect) {
			this.writer.Write((byte)21);
			this.writer.Write(drawingEffect.Radius);
			this.writer.Write(drawingEffect.Grow);
		}
		/// <summary>
		/// The blend container is written before the blend mode byte, which is the reverse of the
		/// fill-overlay layout, where the fill precedes the mode.
		/// </summary>
		void IDrawingEffectVisitor.Visit(BlendEffect drawingEffect) {
			this.writer.Write((byte)22);
			WriteContainerEffect(drawingEffect.Container);
			this.writer.Write((byte)drawingEffect.BlendMode);
		}
		void IDrawingEffectVisitor.Visit(BiLevelEffect drawingEffect) {
			this.writer.Write((byte)23);
			this.writer.Write(drawingEffect.Thresh);
		}
		void IDrawingEffectVisitor.Visit(AlphaReplaceEffect drawingEffect) {
			this.writer.Write((byte)24);
			this.writer.Write(drawingEffect.Alpha);
		}
		void IDrawingEffectVisitor.Visit(AlphaOutsetEffect drawingEffect) {
			this.writer.Write((byte)25);
			this.writer.Write(drawingEffect.Radius);
		}
		void IDrawingEffectVisitor.Visit(AlphaModulateFixedEffect drawingEffect) {
			this.writer.Write((byte)26);
			this.writer.Write(drawingEffect.Amount);
		}
		/// <summary>
		/// Only the container follows the tag; an alpha-modulate effect has no scalar fields.
		/// </summary>
		void IDrawingEffectVisitor.Visit(AlphaModulateEffect drawingEffect) {
			this.writer.Write((byte)27);
			WriteContainerEffect(drawingEffect.Container);
		}
		void IDrawingEffectVisitor.Visit(AlphaInverseEffect drawingEffect) {
			this.writer.Write((byte)28);
			WriteDrawingColor(drawingEffect.Color);
		}
		void IDrawingEffectVisitor.Visit(AlphaBiLevelEffect drawingEffect) {
			this.writer.Write((byte)29);
			this.writer.Write(drawingEffect.Thresh);
		}
		#endregion
		#region IColorTransformVisitor Members
		/// <summary>
		/// Color transform tags count down from 27 to 0 in the order listed here. Numerically they
		/// overlap the effect tags 10–29, so the same byte value stands for different things
		/// depending on whether a transform or an effect is being written.
		/// </summary>
		void IColorTransformVisitor.Visit(InverseGammaColorTransform transform) {
			this.writer.Write((byte)27);
		}
		/// <summary>
		/// Inverse gamma, gamma, grayscale, inverse and complement carry no parameter and emit only
		/// their tag byte. All other transforms emit the tag followed by `Value`.
		/// </summary>
		void IColorTransformVisitor.Visit(GammaColorTransform transform) {
			this.writer.Write((byte)26);
		}
		void IColorTransformVisitor.Visit(BlueModulationColorTransform transform) {
			this.writer.Write((byte)25);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(BlueOffsetColorTransform transform) {
			this.writer.Write((byte)24);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(BlueColorTransform transform) {
			this.writer.Write((byte)23);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(GreenModulationColorTransform transform) {
			this.writer.Write((byte)22);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(GreenOffsetColorTransform transform) {
			this.writer.Write((byte)21);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(GreenColorTransform transform) {
			this.writer.Write((byte)20);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(RedModulationColorTransform transform) {
			this.writer.Write((byte)19);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(RedOffsetColorTransform transform) {
			this.writer.Write((byte)18);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(RedColorTransform transform) {
			this.writer.Write((byte)17);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(SaturationModulationColorTransform transform) {
			this.writer.Write((byte)16);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(SaturationOffsetColorTransform transform) {
			this.writer.Write((byte)15);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(SaturationColorTransform transform) {
			this.writer.Write((byte)14);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(LuminanceModulationColorTransform transform) {
			this.writer.Write((byte)13);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(LuminanceOffsetColorTransform transform) {
			this.writer.Write((byte)12);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(LuminanceColorTransform transform) {
			this.writer.Write((byte)11);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(HueModulationColorTransform transform) {
			this.writer.Write((byte)10);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(HueOffsetColorTransform transform) {
			this.writer.Write((byte)9);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(HueColorTransform transform) {
			this.writer.Write((byte)8);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(AlphaModulationColorTransform transform) {
			this.writer.Write((byte)7);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(AlphaOffsetColorTransform transform) {
			this.writer.Write((byte)6);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(AlphaColorTransform transform) {
			this.writer.Write((byte)5);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(GrayscaleColorTransform transform) {
			this.writer.Write((byte)4);
		}
		void IColorTransformVisitor.Visit(InverseColorTransform transform) {
			this.writer.Write((byte)3);
		}
		void IColorTransformVisitor.Visit(ComplementColorTransform transform) {
			this.writer.Write((byte)2);
		}
		/// <summary>
		/// Shade and tint take the two lowest tags, 1 and 0. Each is followed by its value, like
		/// the other parameterized transforms.
		/// </summary>
		void IColorTransformVisitor.Visit(ShadeColorTransform transform) {
			this.writer.Write((byte)1);
			this.writer.Write(transform.Value);
		}
		void IColorTransformVisitor.Visit(TintColorTransform transform) {
			this.writer.Write((byte)0);
			this.writer.Write(transform.Value);
		}
		#endregion
		#region IDrawingFillVisitor Members
		/// <summary>
		/// A blip fill is handed entirely to `WriteBlipFill`, and no persistent id is written here.
		/// Every other fill visitor starts with one.
		/// </summary>
		void IDrawingFillVisitor.Visit(DrawingBlipFill fill) {
			WriteBlipFill(fill);
		}
		/// <summary>
		/// The gradient layout is: id, gradient type byte, flip byte, rotate-with-shape flag,
		/// scaled flag, angle, fill rectangle, tile rectangle, then the stop list. The fill
		/// rectangle must precede the tile rectangle.
		/// </summary>
		void IDrawingFillVisitor.Visit(DrawingGradientFill fill) {
			WritePersistentId(fill);
			this.writer.Write((byte)fill.GradientType);
			this.writer.Write((byte)fill.Flip);
			this.writer.Write(fill.RotateWithShape);
			this.writer.Write(fill.Scaled);
			this.writer.Write(fill.Angle);
			WriteRectangleOffset(fill.FillRect);
			WriteRectangleOffset(fill.TileRect);
			WriteGradientStops(fill.GradientStops);
		}
		/// <summary>
		/// A pattern fill writes its pattern type byte, then the foreground color before the
		/// background color.
		/// </summary>
		void IDrawingFillVisitor.Visit(DrawingPatternFill fill) {
			WritePersistentId(fill);
			this.writer.Write((byte)fill.PatternType);
			WriteDrawingColor(fill.ForegroundColor);
			WriteDrawingColor(fill.BackgroundColor);
		}
		void IDrawingFillVisitor.Visit(DrawingSolidFill fill) {
			WritePersistentId(fill);
			WriteDrawingColor(fill.Color);
		}
		/// <summary>
		/// The base fill type has no properties, so only its persistent id is emitted.
		/// </summary>
		void IDrawingFillVisitor.Visit(DrawingFill fill) {
			WritePersistentId(fill);
		}
		#endregion
		#region Effects
		/// <summary>
		/// Shape properties are written in this order: id, index, outline, fill, effect style, 2D
		/// transform, custom geometry, and preset adjust guides. Connection shapes reuse this whole
		/// sequence.
		/// </summary>
		void WriteShapeProperties(ShapeProperties properties) {
			WritePersistentId(properties);
			this.writer.Write(properties.Index);
			WriteOutline(properties.Outline);
			WriteDrawingFill(properties.Fill);
			WriteDrawingEffectStyle(properties.EffectStyle);
			WriteTransform2D(properties.Transform2D);
			WriteShapeCustomGeometry(properties.CustomGeometry);
			WriteShapeGuideList(properties.PresetAdjustList);
		}
		/// <summary>
		/// A connection shape is the full shape-properties layout with one shape type byte appended
		/// at the end.
		/// </summary>
		void WriteConnectionShapeProperties(ConnectionShapeProperties properties) {
			WriteShapeProperties(properties);
			this.writer.Write((byte)properties.ShapeType);
		}
		/// <summary>
		/// Group properties skip the outline and geometry. They write two transforms, the group's
		/// own transform first and then the child transform.
		/// </summary>
		void WriteGroupShapeProperties(GroupShapeProperties properties) {
			WritePersistentId(properties);
			this.writer.Write(properties.Index);
			WriteDrawingFill(properties.Fill);
			WriteDrawingEffectStyle(properties.EffectStyle);
			WriteTransform2D(properties.Transform2D);
			WriteTransform2D(properties.ChildTransform2D);
		}
		/// <summary>
		/// An outline writes only id, index and fill here.
		/// </summary>
		void WriteOutline(Outline outline) {
			WritePersistentId(outline);
			this.writer.Write(outline.Index);
			WriteDrawingFill(outline.Fill);
		}
		/// <summary>
		/// An effect style has no id of its own. It is the container effect followed by the scene
		/// 3D block and then the shape 3D block.
		/// </summary>
		void WriteDrawingEffectStyle(DrawingEffectStyle style) {
			WriteContainerEffect(style.ContainerEffect);
			WriteScene3DProperties(style.Scene3DProperties);
			WriteShape3DProperties(style.Shape3DProperties);
		}
		/// <summary>
		/// The three info indexes are written first. They are followed by the backdrop plane's
		/// anchor point, normal vector and up vector, in that order, each as a vector with its own
		/// id.
		/// </summary>
		void WriteScene3DProperties(Scene3DProperties properties) {
			WritePersistentId(properties);
			this.writer.Write(properties.InfoIndex);
			this.writer.Write(properties.CameraRotationInfoIndex);
			this.writer.Write(properties.LightRigRotationInfoIndex);
			WriteScene3DVector(properties.BackdropPlane.AnchorPoint);
			WriteScene3DVector(properties.BackdropPlane.NormalVector);
			WriteScene3DVector(properties.BackdropPlane.UpVector);
		}
		/// <summary>
		/// Each vector is written as id followed by X, Y and Z.
		/// </summary>
		void WriteScene3DVector(Scene3DVector vector) {
			WritePersistentId(vector);
			this.writer.Write(vector.X);
			this.writer.Write(vector.Y);
			this.writer.Write(vector.Z);
		}
		/// <summary>
		/// Scalar depths and the material byte come first, then the top bevel before the bottom
		/// bevel, then the contour color before the extrusion color.
		/// </summary>
		void WriteShape3DProperties(Shape3DProperties properties) {
			WritePersistentId(properties);
			this.writer.Write(properties.ExtrusionHeight);
			this.writer.Write(properties.ContourWidth);
			this.writer.Write(properties.ShapeDepth);
			this.writer.Write((byte)properties.PresetMaterial);
			WriteShapeBevel3DProperties(properties.TopBevel);
			WriteShapeBevel3DProperties(properties.BottomBevel);
			WriteDrawingColor(properties.ContourColor);
			WriteDrawingColor(properties.ExtrusionColor);
		}
		/// <summary>
		/// A bevel writes its preset type as a byte, then width and height.
		/// </summary>
		void WriteShapeBevel3DProperties(ShapeBevel3DProperties properties) {
			WritePersistentId(properties);
			this.writer.Write((byte)properties.PresetType);
			this.writer.Write(properties.Width);
			this.writer.Write(properties.Height);
		}
		/// <summary>
		/// Text properties have no id of their own. Body properties, list styles and paragraphs
		/// follow one another directly.
		/// </summary>
		void WriteTextProperties(TextProperties properties) {
			WriteTextBodyProperties(properties.BodyProperties);
			WriteTextListStyles(properties.ListStyles);
			WriteTextParagraphs(properties.Paragraphs);
		}
		/// <summary>
		/// The inset's id is written here, and then the inset serializes its own fields straight to
		/// the same writer. The preset text warp is cast to a short, taking two bytes, unlike the
		/// byte-sized enums elsewhere.
		/// </summary>
		void WriteTextBodyProperties(DrawingTextBodyProperties properties) {
			WritePersistentId(properties);
			this.writer.Write(properties.Index);
			WritePersistentId(properties.Inset);
			properties.Inset.Write(this.writer);
			WriteScene3DProperties(properties.Scene3D);
			WriteText3D(properties.Text3D);
			WriteTextAutoFit(properties.AutoFit);
			this.writer.Write((short)properties.PresetTextWarp);
			WriteShapeGuideList(properties.PresetAdjustValues);
		}
		/// <summary>
		/// The default paragraph style is followed by exactly nine indexed levels, 0 through 8. No
		/// count is written, so the level count is fixed by this loop.
		/// </summary>
		void WriteTextListStyles(DrawingTextListStyles listStyles) {
			WriteTextParagraphProperties(listStyles.DefaultParagraphStyle);
			for (int i = 0; i < 9; i++)
				WriteTextParagraphProperties(listStyles[i]);
		}
		/// <summary>
		/// An empty collection still writes its id and a count of 0, so the count always precedes
		/// the items.
		/// </summary>
		void WriteTextParagraphs(DrawingTextParagraphCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			this.writer.Write(count);
			for (int __i = 0; __i < count; __i++) {
				DrawingTextParagraph item = collection[__i];
				{
					WriteTextParagraph(item);
				}
			}
		}
		/// <summary>
		/// Paragraph and end-run properties are written before the two apply flags, and the runs
		/// come last.
		/// </summary>
		void WriteTextParagraph(DrawingTextParagraph item) {
			WritePersistentId(item);
			WriteTextParagraphProperties(item.ParagraphProperties);
			WriteTextCharacterProperties(item.EndRunProperties);
			this.writer.Write(item.ApplyParagraphProperties);
			this.writer.Write(item.ApplyEndRunProperties);
			WriteTextRuns(item.Runs);
		}
		/// <summary>
		/// The type byte is always written first. For `Automatic`, only the persistent id of the
		/// shared `DrawingText3D.Automatic` instance follows. Other types dispatch through the
		/// visitor: flat text writes id and Z coordinate, while `Shape3DProperties` writes the full
		/// shape 3D block.
		/// </summary>
		void WriteText3D(IDrawingText3D text3D) {
			this.writer.Write((byte)text3D.Type);
			if (text3D.Type == DrawingText3DType.Automatic)
				WritePersistentId(DrawingText3D.Automatic);
			else
				text3D.Visit(this);
		}
		void IDrawingText3DVisitor.Visit(DrawingText3DFlatText text3d) {
			WritePersistentId(text3d);
			this.writer.Write(text3d.ZCoordinate);
		}
		void IDrawingText3DVisitor.Visit(Shape3DProperties text3d) {
			WriteShape3DProperties(text3d);
		}
		/// <summary>
		/// The autofit layout is id, type byte, then the visitor. Normal autofit appends font scale
		/// and line-space reduction. The none and shape variants append nothing, so for them the
		/// layout is just id and type.
		/// </summary>
		void WriteTextAutoFit(IDrawingTextAutoFit autoFit) {
			WritePersistentId(autoFit);
			this.writer.Write((byte)autoFit.Type);
			autoFit.Visit(this);
		}
		void IDrawingTextAutoFitVisitor.Visit(DrawingTextNormalAutoFit autoFit) {
			this.writer.Write(autoFit.FontScale);
			this.writer.Write(autoFit.LineSpaceReduction);
		}
		void IDrawingTextAutoFitVisitor.VisitAutoFitNone() {
		}
		void IDrawingTextAutoFitVisitor.VisitAutoFitShape() {
		}
		/// <summary>
		/// Custom geometry writes no id of its own. The list order is adjust handles, adjust
		/// values, connection sites, guides, paths, and finally the text rectangle.
		/// </summary>
		void WriteShapeCustomGeometry(ModelShapeCustomGeometry customGeometry) {
			WriteAdjustHandles(customGeometry.AdjustHandles);
			WriteShapeGuideList(customGeometry.AdjustValues);
			WriteShapeConnectionList(customGeometry.ConnectionSites);
			WriteShapeGuideList(customGeometry.Guides);
			WriteShapePathsList(customGeometry.Paths);
			WriteAdjustableRect(customGeometry.ShapeTextRectangle);
		}
		void WriteAdjustHandles(ModelAdjustHandlesList collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			this.writer.Write(count);
			for (int __i = 0; __i < count; __i++) {
				AdjustablePoint item = collection[__i];
				{
					WriteAdjustablePoint(item);
				}
			}
		}
		void WriteShapeConnectionList(ModelShapeConnectionList collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			this.writer.Write(count);
			for (int __i = 0; __i < count; __i++) {
				ModelShapeConnection item = collection[__i];
				{
					WriteShapeConnection(item);
				}
			}
		}
		/// <summary>
		/// Angle, X and Y are stored as text produced by `ToString`, not as numeric values.
		/// </summary>
		void WriteShapeConnection(ModelShapeConnection item) {
			WritePersistentId(item);
			WriteUnicodeString(item.Angle.ToString());
			WriteUnicodeString(item.X.ToString());
			WriteUnicodeString(item.Y.ToString());
		}
		void WriteShapePathsList(ModelShapePathsList collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			this.writer.Write(count);
			for (int __i = 0; __i < count; __i++) {
				ModelShapePath item = collection[__i];
				{
					WriteShapePath(item);
				}
			}
		}
		/// <summary>
		/// Each path writes its width, height, fill mode byte, stroke flag and extrusion flag
		/// before its instruction list.
		/// </summary>
		void WriteShapePath(ModelShapePath item) {
			WritePersistentId(item);
			this.writer.Write(item.Width);
			this.writer.Write(item.Height);
			this.writer.Write((byte)item.FillMode);
			this.writer.Write(item.Stroke);
			this.writer.Write(item.ExtrusionOK);
			WritePathInstructions(item.Instructions);
		}
		void WritePathInstructions(ModelPathInstructionList collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			this.writer.Write(count);
			for (int __i = 0; __i < count; __i++) {
				IPathInstruction item = collection[__i];
				{
					WritePathInstruction(item);
				}
			}
		}
		/// <summary>
		/// After the instruction's id, the instruction's own `Visit` picks the matching path-walker
		/// method to write its fields.
		/// </summary>
		void WritePathInstruction(IPathInstruction item) {
			WritePersistentId(item);
			item.Visit(this);
		}
		/// <summary>
		/// The empty flag is always written. When it is true, only id and flag are emitted.
		/// Otherwise four strings follow, in the order left, top, right, bottom.
		/// </summary>
		void WriteAdjustableRect(AdjustableRect rect) {
			WritePersistentId(rect);
			bool empty = rect.IsEmpty();
			this.writer.Write(empty);
			if (!empty) {
				WriteUnicodeString(rect.Left.ToString());
				WriteUnicodeString(rect.Top.ToString());
				WriteUnicodeString(rect.Right.ToString());
				WriteUnicodeString(rect.Bottom.ToString());
			}
		}
		/// <summary>
		/// The layout is the same as for adjust handles: id, count, then each point through
		/// `WriteAdjustablePoint`.
		/// </summary>
		void WriteAdjustablePoints(ModelAdjustablePointsList collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			this.writer.Write(count);
			for (int __i = 0; __i < count; __i++) {
				AdjustablePoint item = collection[__i];
				{
					WriteAdjustablePoint(item);
				}
			}
		}
		/// <summary>
		/// The type byte decides whether polar or XY handle fields are inserted between the type
		/// and the coordinates. Other types insert nothing, and X and Y are written as strings in
		/// every case.
		/// </summary>
		void WriteAdjustablePoint(AdjustablePoint item) {
			WritePersistentId(item);
			this.writer.Write((byte)item.AdjustableType);
			if (item.AdjustableType == AdjustablePointType.Polar)
				WritePolarAdjustHandle(item as PolarAdjustHandle);
			else if (item.AdjustableType == AdjustablePointType.XY)
				WriteXYAdjustHandle(item as XYAdjustHandle);
			WriteUnicodeString(item.X.ToString());
			WriteUnicodeString(item.Y.ToString());
		}
		/// <summary>
		/// Each axis writes its guide name followed by that axis's minimum and maximum as strings:
		/// angle first, then radial.
		/// </summary>
		void WritePolarAdjustHandle(PolarAdjustHandle item) {
			WriteUnicodeString(item.AngleGuide);
			WriteUnicodeString(item.MinimumAngle.ToString());
			WriteUnicodeString(item.MaximumAngle.ToString());
			WriteUnicodeString(item.RadialGuide);
			WriteUnicodeString(item.MinimumRadial.ToString());
			WriteUnicodeString(item.MaximumRadial.ToString());
		}
		/// <summary>
		/// The horizontal guide and its X range come first, then the vertical guide and its Y
		/// range, all as strings.
		/// </summary>
		void WriteXYAdjustHandle(XYAdjustHandle item) {
			WriteUnicodeString(item.HorizontalGuide);
			WriteUnicodeString(item.MinX.ToString());
			WriteUnicodeString(item.MaxX.ToString());
			WriteUnicodeString(item.VerticalGuide);
			WriteUnicodeString(item.MinY.ToString());
			WriteUnicodeString(item.MaxY.ToString());
		}
		void WriteShapeGuideList(ModelShapeGuideList collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			this.writer.Write(count);
			for (int __i = 0; __i < count; __i++) {
				ModelShapeGuide item = collection[__i];
				{
					WriteShapeGuide(item);
				}
			}
		}
		/// <summary>
		/// A guide is its id, its name, and its formula rendered as a string.
		/// </summary>
		void WriteShapeGuide(ModelShapeGuide item) {
			WritePersistentId(item);
			WriteUnicodeString(item.Name);
			WriteUnicodeString(item.Formula.ToString());
		}
		/// <summary>
		/// A shape style writes its index, then four colors in the order effect, fill, font and
		/// line.
		/// </summary>
		void WriteShapeStyle(ShapeStyle style) {
			WritePersistentId(style);
			this.writer.Write(style.Index);
			WriteDrawingColor(style.EffectColor);
			WriteDrawingColor(style.FillColor);
			WriteDrawingColor(style.FontColor);
			WriteDrawingColor(style.LineColor);
		}
		#endregion
	}
}
