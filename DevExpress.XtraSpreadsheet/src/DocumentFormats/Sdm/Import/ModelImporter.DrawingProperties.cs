/*
 * Rebuilds drawing-related model objects (shape-info caches, fills, blips, effects, colors, 3D and
 * text properties) from a binary stream consumed strictly in sequence through `reader`. Each Read
 * method must take exactly the fields the writer produced, in the same order, because any shift
 * misaligns every later read. Most objects are preceded by an Int32 history index, which is passed
 * with the object to RegisterHistoryTarget. Fills, effects, color transforms and text 3D kinds
 * start with a type code that a switch dispatches on. Readers nest recursively: effects contain
 * fills and colors, fills contain colors, and container effects contain further effect lists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Import;
using Diagnostics = System.Diagnostics;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.Office.DrawingML;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	#region ModelImporter
	public partial class ModelImporter : IHistoryReader {
		/// <summary>
		/// Reads an Int32 count, then that many PictureInfo records, each a packed-value block
		/// followed by a Unicode macro string, and adds them to the cache in stream order; a count
		/// of zero adds nothing.
		/// </summary>
		void ReadPictureInfoCache() {
			PictureInfoCache cache = model.Cache.PictureInfoCache;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PictureInfo info = new PictureInfo();
				info.ReadPackedValues(reader);
				info.Macro = ReadUnicodeString();
				cache.AddItem(info);
			}
		}
		/// <summary>
		/// Same record layout as the picture cache with a second string, TextLink, after Macro. The
		/// two strings must be read in this order to match the stream.
		/// </summary>
		void ReadModelShapeInfoCache() {
			ModelShapeInfoCache cache = model.Cache.ModelShapeInfoCache;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ModelShapeInfo info = new ModelShapeInfo();
				info.ReadPackedValues(reader);
				info.Macro = ReadUnicodeString();
				info.TextLink = ReadUnicodeString();
				cache.AddItem(info);
			}
		}
		/// <summary>
		/// VML records have no packed block; every field is read individually in the order below,
		/// so the writer must emit the same sequence.
		/// </summary>
		void ReadVmlShapeInfoCache() {
			VmlShapeInfoCache cache = model.Cache.VmlShapeInfoCache;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				VmlShapeInfo info = new VmlShapeInfo();
				info.Type = ReadUnicodeString();
				info.FillColor = ReadColor();
				// Filled is stored as a presence flag plus an optional value. For example, true
				// then false gives Filled = false, while a single false gives Filled = null and no
				// value is read.
				bool hasFilled = reader.ReadBoolean();
				if (hasFilled) {
					info.Filled = reader.ReadBoolean();
				}
				else {
					info.Filled = null;
				}
				// InsetMode is stored as a single byte and cast directly to the enum.
				info.InsetMode = (VmlInsetMode)reader.ReadByte();
				info.StrokeColor = ReadColor();
				info.StrokeWeight = reader.ReadInt32();
				info.Stroked = reader.ReadBoolean();
				info.LockAspectRatio = reader.ReadBoolean();
				cache.AddItem(info);
			}
		}
		/// <summary>
		/// After the part header, fourteen unique-item caches are read back to back. Each cache
		/// consumes its own section of the stream, so this order has to match the writer's order
		/// exactly.
		/// </summary>
		void ImportDrawingCache() {
			ReadPartHeader("DrawingCache", 1);
			ReadUniqueItemsCache(model.DrawingCache.DrawingColorModelInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.DrawingBlipFillInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.DrawingBlipTileInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.DrawingGradientFillInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.OutlineInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.Scene3DPropertiesInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.Scene3DRotationInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.DrawingTextCharacterInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.DrawingTextParagraphInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.DrawingTextSpacingInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.DrawingTextBodyInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.ShapeStyleInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.CommonDrawingLocksInfoCache);
			ReadUniqueItemsCache(model.DrawingCache.ShapePropertiesInfoCache);
		}
		/// <summary>
		/// A leading byte selects the fill kind. Automatic, Group and None are shared instances,
		/// yet each still consumes an Int32 history index registered against that shared instance.
		/// The other kinds delegate to readers that take their own history index. An unrecognised
		/// type returns null and reads nothing further.
		/// </summary>
		IDrawingFill ReadDrawingFill() {
			DrawingFillType type = (DrawingFillType)reader.ReadByte();
			switch (type) {
				case DrawingFillType.Automatic: {
						RegisterHistoryTarget(reader.ReadInt32(), DrawingFill.Automatic);
						return DrawingFill.Automatic;
					}
				case DrawingFillType.Group: {
						RegisterHistoryTarget(reader.ReadInt32(), DrawingFill.Group);
						return DrawingFill.Group;
					}
				case DrawingFillType.None: {
						RegisterHistoryTarget(reader.ReadInt32(), DrawingFill.None);
						return DrawingFill.None;
					}
				case DrawingFillType.Solid: {
						return ReadSolidFill();
					}
				case DrawingFillType.Pattern: {
						return ReadPatternFill();
					}
				case DrawingFillType.Gradient: {
						return ReadGradientFill();
					}
				case DrawingFillType.Blip: {
						return ReadBlipFill();
					}
				default:
					return null;
			}
		}
		/// <summary>
		/// Layout is a history index followed by the color. The color is filled in place on the
		/// fill's existing Color object.
		/// </summary>
		IDrawingFill ReadSolidFill() {
			DrawingSolidFill fill = new DrawingSolidFill(model);
			RegisterHistoryTarget(reader.ReadInt32(), fill);
			ReadDrawingColorCore(fill.Color);
			return fill;
		}
		/// <summary>
		/// Layout is a history index, a pattern byte, then the foreground color and then the
		/// background color.
		/// </summary>
		IDrawingFill ReadPatternFill() {
			DrawingPatternFill fill = new DrawingPatternFill(model);
			RegisterHistoryTarget(reader.ReadInt32(), fill);
			fill.PatternType = (DrawingPatternType)reader.ReadByte();
			ReadDrawingColorCore(fill.ForegroundColor);
			ReadDrawingColorCore(fill.BackgroundColor);
			return fill;
		}
		/// <summary>
		/// Layout is a history index, gradient type byte, flip byte, two flags, Int32 angle, the
		/// fill and tile rectangles, then the stop list.
		/// </summary>
		IDrawingFill ReadGradientFill() {
			DrawingGradientFill fill = new DrawingGradientFill(model);
			RegisterHistoryTarget(reader.ReadInt32(), fill);
			fill.GradientType = (GradientType)reader.ReadByte();
			fill.Flip = (TileFlipType)reader.ReadByte();
			fill.RotateWithShape = reader.ReadBoolean();
			fill.Scaled = reader.ReadBoolean();
			fill.Angle = reader.ReadInt32();
			fill.FillRect = ReadRectangleOffset();
			fill.TileRect = ReadRectangleOffset();
			ReadGradientStops(fill.GradientStops);
			return fill;
		}
		/// <summary>
		/// Creates a new blip fill and populates it through ReadBlipFillCore, which can also
		/// populate an existing instance.
		/// </summary>
		IDrawingFill ReadBlipFill() {
			DrawingBlipFill fill = new DrawingBlipFill(model);
			ReadBlipFillCore(fill);
			return fill;
		}
		/// <summary>
		/// Layout is a history index, two Int32 cache indexes (fill info, then tile info), the
		/// source rectangle, the fill rectangle, and finally the nested blip.
		/// </summary>
		void ReadBlipFillCore(DrawingBlipFill blipFill) {
			RegisterHistoryTarget(reader.ReadInt32(), blipFill);
			blipFill.AssignFillInfoIndex(reader.ReadInt32());
			blipFill.AssignTileInfoIndex(reader.ReadInt32());
			blipFill.SetSourceRectangleCore(ReadRectangleOffset());
			blipFill.SetFillRectangleCore(ReadRectangleOffset());
			ReadBlip(blipFill.Blip);
		}
		/// <summary>
		/// Four Int32 values in left, top, right, bottom order.
		/// </summary>
		RectangleOffset ReadRectangleOffset() {
			int leftOffset = reader.ReadInt32();
			int topOffset = reader.ReadInt32();
			int rightOffset = reader.ReadInt32();
			int bottomOffset = reader.ReadInt32();
			return new RectangleOffset(leftOffset, topOffset, rightOffset, bottomOffset);
		}
		/// <summary>
		/// The blip's own history index comes first, then the embedded flag, compression byte and
		/// link string.
		/// </summary>
		void ReadBlip(DrawingBlip blip) {
			RegisterHistoryTarget(reader.ReadInt32(), blip);
			blip.SetEmbeddedCore(reader.ReadBoolean());
			blip.SetCompressionStateCore((CompressionState)reader.ReadByte());
			blip.SetLinkCore(ReadUnicodeString());
			// The image's history index precedes the image data, but the image object exists only
			// after ReadNullableOfficeImage. The index is therefore held and registered
			// afterwards, even when the image is null.
			int historyTargetImageIndex = reader.ReadInt32();
			OfficeImage image = ReadNullableOfficeImage();
			RegisterHistoryTarget(historyTargetImageIndex, image);
			blip.SetImageCore(image);
			ReadDrawingEffects(blip.Effects);
		}
		/// <summary>
		/// The collection is emptied with ClearCore and refilled with AddInternal, so it ends up
		/// holding only stream items. Items with unknown type codes come back null and are skipped
		/// but still counted. For example, a count of 3 with one unknown code yields 2 effects.
		/// </summary>
		void ReadDrawingEffects(DrawingEffectCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			int count = reader.ReadInt32();
			((UndoableCollection<IDrawingEffect>)collection).ClearCore();
			for (int i = 0; i < count; i++) {
				IDrawingEffect item = ReadDrawingEffect();
				if (item != null) {
					((UndoableCollection<IDrawingEffect>)collection).AddInternal(item);
				}
			}
		}
		/// <summary>
		/// The history index is written before the type code, but the object only exists after the
		/// core read, so the index is kept and registered afterwards.
		/// </summary>
		IDrawingEffect ReadDrawingEffect() {
			int historyIndex = reader.ReadInt32();
			IDrawingEffect item = ReadDrawingEffectCore();
			RegisterHistoryTarget(historyIndex, item);
			return item;
		}
		/// <summary>
		/// Type codes run from 0 to 29. Codes 0 to 2 return shared instances with no payload; any
		/// other value returns null.
		/// </summary>
		IDrawingEffect ReadDrawingEffectCore() {
			byte type = reader.ReadByte();
			switch (type) {
				case 0:
					return DrawingEffect.AlphaCeilingEffect;
				case 1:
					return DrawingEffect.AlphaFloorEffect;
				case 2:
					return DrawingEffect.GrayScaleEffect;
				case 3:
					// C# evaluates arguments left to right, so nested reader calls consume fields
					// in textual order. Here that is two Int32 scaling values, two Int32 skew
					// angles, then two Int64 shift values.
					return new TransformEffect(new ScalingFactorInfo(reader.ReadInt32(), reader.ReadInt32()),
						new SkewAnglesInfo(reader.ReadInt32(), reader.ReadInt32()),
						new CoordinateShiftInfo(reader.ReadInt64(), reader.ReadInt64()));
				case 4:
					return new TintEffect(reader.ReadInt32(), reader.ReadInt32());
				case 5:
					return new SolidColorReplacementEffect(ReadDrawingColor());
				case 6:
					return new SoftEdgeEffect(reader.ReadInt64());
				case 7:
					return new RelativeOffsetEffect(reader.ReadInt32(), reader.ReadInt32());
				case 8:
					// Reflection layout is five Int32 opacity values, then the outer-shadow block:
					// an Int64 and Int32 offset, two Int32 scaling values, two Int32 skew angles,
					// an align byte, an Int64 and a flag.
					return new ReflectionEffect(new ReflectionOpacityInfo(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32()),
						new OuterShadowEffectInfo(new OffsetShadowInfo(reader.ReadInt64(), reader.ReadInt32()),
						new ScalingFactorInfo(reader.ReadInt32(), reader.ReadInt32()),
						new SkewAnglesInfo(reader.ReadInt32(), reader.ReadInt32()),
						(RectangleAlignType)reader.ReadByte(),
						reader.ReadInt64(),
						reader.ReadBoolean()
						));
				case 9:
					return new PresetShadowEffect(ReadDrawingColor(),
						(PresetShadowType)reader.ReadByte(),
						new OffsetShadowInfo(reader.ReadInt64(), reader.ReadInt32()));
				case 10:
					// The color is read first, followed by the same outer-shadow block used by the
					// reflection effect.
					return new OuterShadowEffect(ReadDrawingColor(),
						new OuterShadowEffectInfo(new OffsetShadowInfo(reader.ReadInt64(), reader.ReadInt32()),
						new ScalingFactorInfo(reader.ReadInt32(), reader.ReadInt32()),
						new SkewAnglesInfo(reader.ReadInt32(), reader.ReadInt32()),
						(RectangleAlignType)reader.ReadByte(),
						reader.ReadInt64(),
						reader.ReadBoolean()));
				case 11:
					return new LuminanceEffect(reader.ReadInt32(), reader.ReadInt32());
				case 12:
					return new InnerShadowEffect(ReadDrawingColor(),
						new OffsetShadowInfo(reader.ReadInt64(), reader.ReadInt32()),
						reader.ReadInt64());
				case 13:
					return new HSLEffect(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
				case 14:
					return new GlowEffect(ReadDrawingColor(), reader.ReadInt64());
				case 15:
					// The nested fill, including its own history index and type byte, is read
					// completely before the blend-mode byte.
					return new FillOverlayEffect(ReadDrawingFill(), (BlendMode)reader.ReadByte());
				case 16:
					return new FillEffect(ReadDrawingFill());
				case 17:
					return new Effect(ReadUnicodeString());
				case 18:
					return new DuotoneEffect(ReadDrawingColor(), ReadDrawingColor());
				case 19:
					// Reads a full container effect, which has its own history index and nested
					// effect list, so effects can recurse to any depth present in the stream.
					return ReadContainerEffect();
				case 20:
					return new ColorChangeEffect(ReadDrawingColor(), ReadDrawingColor(), reader.ReadBoolean());
				case 21:
					return new BlurEffect(reader.ReadInt64(), reader.ReadBoolean());
				case 22:
					// The container effect is read before the blend-mode byte, matching argument
					// evaluation order.
					return new BlendEffect(ReadContainerEffect(), (BlendMode)reader.ReadByte());
				case 23:
					return new BiLevelEffect(reader.ReadInt32());
				case 24:
					return new AlphaReplaceEffect(reader.ReadInt32());
				case 25:
					return new AlphaOutsetEffect(reader.ReadInt64());
				case 26:
					return new AlphaModulateFixedEffect(reader.ReadInt32());
				case 27:
					return new AlphaModulateEffect(ReadContainerEffect());
				case 28:
					return new AlphaInverseEffect(ReadDrawingColor());
				case 29:
					return new AlphaBiLevelEffect(reader.ReadInt32());
				default:
					return null;
			}
		}
		ContainerEffect ReadContainerEffect() {
			ContainerEffect effect = new ContainerEffect(model);
			ReadContainerEffectCore(effect);
			return effect;
		}
		/// <summary>
		/// Layout is a history index, the two list flags, a container type byte, the name string,
		/// then the nested effect list.
		/// </summary>
		void ReadContainerEffectCore(ContainerEffect effect) {
			RegisterHistoryTarget(reader.ReadInt32(), effect);
			effect.HasEffectsList = reader.ReadBoolean();
			effect.ApplyEffectList = reader.ReadBoolean();
			effect.Type = (DrawingEffectContainerType)reader.ReadByte();
			effect.Name = ReadUnicodeString();
			ReadDrawingEffects(effect.Effects);
		}
		DrawingColor ReadDrawingColor() {
			DrawingColor color = new DrawingColor(model);
			ReadDrawingColorCore(color);
			return color;
		}
		/// <summary>
		/// Layout is a history index, an Int32 index set with SetIndexInitial, then the transform
		/// list, all applied to the caller's existing color.
		/// </summary>
		void ReadDrawingColorCore(DrawingColor color) {
			RegisterHistoryTarget(reader.ReadInt32(), color);
			color.SetIndexInitial(reader.ReadInt32());
			ReadColorTransforms(color.Transforms);
		}
		/// <summary>
		/// Uses the same clear-then-AddInternal pattern as the effect list, and skips null items
		/// from unknown transform codes.
		/// </summary>
		void ReadColorTransforms(ColorTransformCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			int count = reader.ReadInt32();
			((UndoableCollection<ColorTransformBase>)collection).ClearCore();
			for (int i = 0; i < count; i++) {
				ColorTransformBase item = ReadColorTransform();
				if (item != null) {
					((UndoableCollection<ColorTransformBase>)collection).AddInternal(item);
				}
			}
		}
		ColorTransformBase ReadColorTransform() {
			int historyIndex = reader.ReadInt32();
			ColorTransformBase item = ReadColorTransformCore();
			RegisterHistoryTarget(historyIndex, item);
			return item;
		}
		/// <summary>
		/// Codes run from 0 to 27. Complement, inverse, grayscale, gamma and inverse gamma (2, 3,
		/// 4, 26, 27) carry no payload; the others read one Int32; unknown codes return null.
		/// </summary>
		ColorTransformBase ReadColorTransformCore() {
			byte type = reader.ReadByte();
			switch (type) {
				case 0:
					return new TintColorTransform(reader.ReadInt32());
				case 1:
					return new ShadeColorTransform(reader.ReadInt32());
				case 2:
					return new ComplementColorTransform();
				case 3:
					return new InverseColorTransform();
				case 4:
					return new GrayscaleColorTransform();
				case 5:
					return new AlphaColorTransform(reader.ReadInt32());
				case 6:
					return new AlphaOffsetColorTransform(reader.ReadInt32());
				case 7:
					return new AlphaModulationColorTransform(reader.ReadInt32());
				case 8:
					return new HueColorTransform(reader.ReadInt32());
				case 9:
					return new HueOffsetColorTransform(reader.ReadInt32());
				case 10:
					return new HueModulationColorTransform(reader.ReadInt32());
				case 11:
					return new LuminanceColorTransform(reader.ReadInt32());
				case 12:
					return new LuminanceOffsetColorTransform(reader.ReadInt32());
				case 13:
					return new LuminanceModulationColorTransform(reader.ReadInt32());
				case 14:
					return new SaturationColorTransform(reader.ReadInt32());
				case 15:
					return new SaturationOffsetColorTransform(reader.ReadInt32());
				case 16:
					return new SaturationModulationColorTransform(reader.ReadInt32());
				case 17:
					return new RedColorTransform(reader.ReadInt32());
				case 18:
					return new RedOffsetColorTransform(reader.ReadInt32());
				case 19:
					return new RedModulationColorTransform(reader.ReadInt32());
				case 20:
					return new GreenColorTransform(reader.ReadInt32());
				case 21:
					return new GreenOffsetColorTransform(reader.ReadInt32());
				case 22:
					return new GreenModulationColorTransform(reader.ReadInt32());
				case 23:
					return new BlueColorTransform(reader.ReadInt32());
				case 24:
					return new BlueOffsetColorTransform(reader.ReadInt32());
				case 25:
					return new BlueModulationColorTransform(reader.ReadInt32());
				case 26:
					return new GammaColorTransform();
				case 27:
					return new InverseGammaColorTransform();
				default:
					return null;
			}
		}
		/// <summary>
		/// Unlike effects and transforms, the collection is cleared before the count is read, and
		/// there is no null check because ReadDrawingGradientStop always returns a new stop.
		/// </summary>
		void ReadGradientStops(GradientStopCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			((UndoableCollection<DrawingGradientStop>)collection).ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				DrawingGradientStop item = ReadDrawingGradientStop();
				((UndoableCollection<DrawingGradientStop>)collection).AddInternal(item);
			}
		}
		DrawingGradientStop ReadDrawingGradientStop() {
			DrawingGradientStop stop = new DrawingGradientStop(model);
			// Layout is a history index, then the stop color, then the Int32 position, which comes
			// after the color.
			RegisterHistoryTarget(reader.ReadInt32(), stop);
			ReadDrawingColorCore(stop.Color);
			stop.Position = reader.ReadInt32();
			return stop;
		}
		/// <summary>
		/// Layout is a history index, an Int32 index, then outline, fill, effect style, 2D
		/// transform, custom geometry and preset adjust list, in that order.
		/// </summary>
		void ReadShapeProperties(ShapeProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.SetIndexInitial(reader.ReadInt32());
			ReadOutline(properties.Outline);
			properties.Fill = ReadDrawingFill();
			ReadDrawingEffectStyle(properties.EffectStyle);
			ReadTransform2D(properties.Transform2D);
			ReadShapeCustomGeometry(properties.CustomGeometry);
			ReadShapeGuideList(properties.PresetAdjustList);
		}
		void ReadConnectionShapeProperties(ConnectionShapeProperties properties) {
			ReadShapeProperties(properties);
			// Connection properties are the full shape-properties block followed by one
			// shape-preset byte.
			properties.SetShapeTypeCore((ShapePreset)reader.ReadByte());
		}
		void ReadGroupShapeProperties(GroupShapeProperties properties) {
			// Group properties omit outline, geometry and adjust list, and carry two transforms:
			// the group's own and the child transform.
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.SetIndexInitial(reader.ReadInt32());
			properties.Fill = ReadDrawingFill();
			ReadDrawingEffectStyle(properties.EffectStyle);
			ReadTransform2D(properties.Transform2D);
			ReadTransform2D(properties.ChildTransform2D);
		}
		void ReadOutline(Outline outline) {
			// Layout is a history index, an Int32 index, then the outline's fill.
			RegisterHistoryTarget(reader.ReadInt32(), outline);
			outline.SetIndexInitial(reader.ReadInt32());
			outline.Fill = ReadDrawingFill();
		}
		void ReadDrawingEffectStyle(DrawingEffectStyle style) {
			// The effect style has no history index of its own; each of its three parts reads its
			// own.
			ReadContainerEffectCore(style.ContainerEffect);
			ReadScene3DProperties(style.Scene3DProperties);
			ReadShape3DProperties(style.Shape3DProperties);
		}
		void ReadScene3DProperties(Scene3DProperties properties) {
			// Layout is a history index, three Int32 info indexes (scene, camera rotation, light
			// rig rotation), then the backdrop anchor, normal and up vectors.
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.AssignInfoIndex(reader.ReadInt32());
			properties.AssignCameraRotationInfoIndex(reader.ReadInt32());
			properties.AssignLightRigRotationInfoIndex(reader.ReadInt32());
			ReadScene3DVector(properties.BackdropPlane.AnchorPoint);
			ReadScene3DVector(properties.BackdropPlane.NormalVector);
			ReadScene3DVector(properties.BackdropPlane.UpVector);
		}
		void ReadScene3DVector(Scene3DVector vector) {
			// Layout is a history index followed by three Int64 coordinates.
			RegisterHistoryTarget(reader.ReadInt32(), vector);
			vector.X = reader.ReadInt64();
			vector.Y = reader.ReadInt64();
			vector.Z = reader.ReadInt64();
		}
		void ReadShape3DProperties(Shape3DProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			// Three Int64 sizes and a material byte are followed by the top and bottom bevels,
			// then the contour color and the extrusion color.
			properties.ExtrusionHeight = reader.ReadInt64();
			properties.ContourWidth = reader.ReadInt64();
			properties.ShapeDepth = reader.ReadInt64();
			properties.PresetMaterial = (PresetMaterialType)reader.ReadByte();
			ReadShapeBevel3DProperties(properties.TopBevel);
			ReadShapeBevel3DProperties(properties.BottomBevel);
			ReadDrawingColorCore(properties.ContourColor);
			ReadDrawingColorCore(properties.ExtrusionColor);
		}
		void ReadShapeBevel3DProperties(ShapeBevel3DProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.PresetType = (PresetBevelType)reader.ReadByte();
			properties.Width = reader.ReadInt64();
			properties.Height = reader.ReadInt64();
		}
		void ReadTextProperties(TextProperties properties) {
			// Text properties have no history index of their own; body, list styles and paragraphs
			// each read theirs.
			ReadTextBodyProperties(properties.BodyProperties);
			ReadTextListStyles(properties.ListStyles);
			ReadTextParagraphs(properties.Paragraphs);
		}
		void ReadTextBodyProperties(DrawingTextBodyProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.SetIndexInitial(reader.ReadInt32());
			// The inset has a separate history index, registered before Inset.Read consumes the
			// inset data.
			RegisterHistoryTarget(reader.ReadInt32(), properties.Inset);
			properties.Inset.Read(reader);
			ReadScene3DProperties(properties.Scene3D);
			properties.SetText3DCore(ReadText3D());
			properties.SetAutoFitCore(ReadTextAutoFit());
			// The preset text warp is stored as an Int16, unlike the single-byte enums elsewhere.
			properties.PresetTextWarp = (DrawingPresetTextWarp)reader.ReadInt16();
			ReadShapeGuideList(properties.PresetAdjustValues);
		}
		void ReadTextListStyles(DrawingTextListStyles listStyles) {
			// Reads the default paragraph style, then exactly nine level styles at indexes 0 to 8,
			// giving ten property blocks in total.
			ReadTextParagraphProperties(listStyles.DefaultParagraphStyle);
			for (int i = 0; i < 9; i++) {
				ReadTextParagraphProperties(listStyles[i]);
			}
		}
		void ReadTextParagraphs(DrawingTextParagraphCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			// Unlike the other list readers, this one does not clear the collection first, so
			// paragraphs are appended to any it already holds.
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				DrawingTextParagraph item = ReadTextParagraph();
				((UndoableCollection<DrawingTextParagraph>)collection).AddInternal(item);
			}
		}
		DrawingTextParagraph ReadTextParagraph() {
			DrawingTextParagraph paragraph = new DrawingTextParagraph(model);
			// Layout is a history index, paragraph properties, end-run properties, two apply
			// flags, then the run list.
			RegisterHistoryTarget(reader.ReadInt32(), paragraph);
			ReadTextParagraphProperties(paragraph.ParagraphProperties);
			ReadTextCharacterProperties(paragraph.EndRunProperties);
			paragraph.ApplyParagraphProperties = reader.ReadBoolean();
			paragraph.ApplyEndRunProperties = reader.ReadBoolean();
			ReadTextRuns(paragraph.Runs);
			return paragraph;
		}
		/// <summary>
		/// The leading byte selects Automatic (a shared instance with a history index), Flat (a
		/// history index then an Int64 value), or Box3D, which reuses the Shape3DProperties reader.
		/// Unknown codes return null.
		/// </summary>
		IDrawingText3D ReadText3D() {
			DrawingText3DType type = (DrawingText3DType)reader.ReadByte();
			switch (type) {
				case DrawingText3DType.Automatic: {
						RegisterHistoryTarget(reader.ReadInt32(), DrawingText3D.Automatic);
						return DrawingText3D.Automatic;
					}
				case DrawingText3DType.Flat: {
						// The history index precedes the Int64 value, so it is held until the
						// flat-text object has been constructed.
						int flatHistoryIndex = reader.ReadInt32();
						DrawingText3DFlatText flatText = new DrawingText3DFlatText(reader.ReadInt64());
						RegisterHistoryTarget(flatHistoryIndex, flatText);
						return flatText;
					}
				case DrawingText3DType.Box3D: {
						// No history index is read here because ReadShape3DProperties reads and
						// registers its own.
						Shape3DProperties properties = new Shape3DProperties(model);
						ReadShape3DProperties(properties);
						return properties;
					}
				default:
					return null;
			}
		}
	}
	#endregion
}
