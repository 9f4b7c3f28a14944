/*
 * Rebuilds the drawing parts of a spreadsheet model from a binary stream: text autofit, custom
 * shape geometry, paragraph and character text properties, bullets, tab stops, text runs, drawing
 * objects with their anchors, images and pictures. Every value is pulled in sequence from reader,
 * so each method's read order must match the order in which the stream was written. Most readers
 * take a persistent id and pass it, with the new or shared object, to RegisterHistoryTarget so
 * history records can find that object later. Collection readers register the collection, clear
 * it, read a count and append that many items. While groupShapes holds a group, new drawing
 * objects attach to the top group instead of being anchored on the sheet.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.IO;

using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office.DrawingML;
using DevExpress.Office.History;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Office.Model;
using DevExpress.Office.Drawing;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	public partial class ModelImporter : IHistoryReader {
		#region Text
		/// <summary>
		/// Reads the id, then a type byte. The three payload-free kinds register and return a
		/// shared static instance. Normal autofit creates a new object and registers it before
		/// reading two Int32 values, font scale then line space reduction. An unknown type byte
		/// returns null after consuming the id and the byte.
		/// </summary>
		IDrawingTextAutoFit ReadTextAutoFit() {
			int persistentId = reader.ReadInt32();
			DrawingTextAutoFitType type = (DrawingTextAutoFitType)reader.ReadByte();
			switch (type) {
				case DrawingTextAutoFitType.Automatic: {
						RegisterHistoryTarget(persistentId, DrawingTextAutoFit.Automatic);
						return DrawingTextAutoFit.Automatic;
					}
				case DrawingTextAutoFitType.None: {
						RegisterHistoryTarget(persistentId, DrawingTextAutoFit.None);
						return DrawingTextAutoFit.None;
					}
				case DrawingTextAutoFitType.ShapeAutoFit: {
						RegisterHistoryTarget(persistentId, DrawingTextAutoFit.Shape);
						return DrawingTextAutoFit.Shape;
					}
				case DrawingTextAutoFitType.NormalAutoFit: {
						DrawingTextNormalAutoFit value = new DrawingTextNormalAutoFit(model);
						RegisterHistoryTarget(persistentId, value);
						value.SetFontScale(reader.ReadInt32());
						value.SetLineSpaceReduction(reader.ReadInt32());
						return value;
					}
				default:
					return null;
			}
		}
		#endregion
		#region CustomGeometry
		/// <summary>
		/// The six sub-blocks follow each other in the stream in this order. Adjust values and
		/// guides share the same guide-list encoding.
		/// </summary>
		void ReadShapeCustomGeometry(ModelShapeCustomGeometry customGeometry) {
			ReadAdjustHandles(customGeometry.AdjustHandles);
			ReadShapeGuideList(customGeometry.AdjustValues);
			ReadShapeConnectionList(customGeometry.ConnectionSites);
			ReadShapeGuideList(customGeometry.Guides);
			ReadShapePathsList(customGeometry.Paths);
			ReadAdjustableRect(customGeometry.ShapeTextRectangle);
		}
		/// <summary>
		/// Stream layout is id, count, then count adjustable points. A count of zero leaves the
		/// list empty because it is cleared first. The same layout is used by the connection, path,
		/// instruction, point, guide, tab stop and run lists below.
		/// </summary>
		void ReadAdjustHandles(ModelAdjustHandlesList collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			IDocumentModelPart documentModelPart = collection.DocumentModelPart;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				AdjustablePoint item = ReadAdjustablePoint(documentModelPart);
				collection.AddInternal(item);
			}
		}
		void ReadShapeConnectionList(ModelShapeConnectionList collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			IDocumentModelPart documentModelPart = collection.DocumentModelPart;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ModelShapeConnection item = ReadShapeConnection(documentModelPart);
				collection.AddInternal(item);
			}
		}
		ModelShapeConnection ReadShapeConnection(IDocumentModelPart documentModelPart) {
			int persistentId = reader.ReadInt32();
			// C# evaluates constructor arguments left to right, so the three strings are consumed
			// in the order their parameters appear.
			ModelShapeConnection result = new ModelShapeConnection(ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString()) { DocumentModelPart = documentModelPart };
			RegisterHistoryTarget(persistentId, result);
			return result;
		}
		void ReadShapePathsList(ModelShapePathsList collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			IDocumentModelPart documentModelPart = collection.DocumentModelPart;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ModelShapePath item = ReadShapePath(documentModelPart);
				collection.AddInternal(item);
			}
		}
		/// <summary>
		/// The path is constructed before its id is read because its constructor takes no stream
		/// data. The id is still the first value, followed by width and height as Int64, a fill
		/// mode byte, two booleans, and the instruction list.
		/// </summary>
		ModelShapePath ReadShapePath(IDocumentModelPart documentModelPart) {
			ModelShapePath result = new ModelShapePath(documentModelPart);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			result.Width = reader.ReadInt64();
			result.Height = reader.ReadInt64();
			result.FillMode = (PathFillMode)reader.ReadByte();
			result.Stroke = reader.ReadBoolean();
			result.ExtrusionOK = reader.ReadBoolean();
			ReadPathInstructions(result.Instructions);
			return result;
		}
		void ReadPathInstructions(ModelPathInstructionList collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				IPathInstruction item = ReadPathInstruction(collection.DocumentModelPart);
				collection.AddInternal(item);
			}
		}
		IPathInstruction ReadPathInstruction(IDocumentModelPart documentModelPart) {
			int persistentId = reader.ReadInt32();
			IPathInstruction result = ReadPathInstructionCore(documentModelPart);
			RegisterHistoryTarget(persistentId, result);
			return result;
		}
		/// <summary>
		/// The type byte selects the instruction: 0 arc with four strings, 1 close with no payload,
		/// 2 cubic Bezier with a point list, 3 line and 4 move with two strings each, 5 quadratic
		/// Bezier with a point list. Any other byte returns null and reads nothing more. PathClose
		/// is the only instruction that gets no DocumentModelPart.
		/// </summary>
		IPathInstruction ReadPathInstructionCore(IDocumentModelPart documentModelPart) {
			byte type = reader.ReadByte();
			switch (type) {
				case 0:
					return new PathArc(ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString()) { DocumentModelPart = documentModelPart };
				case 1:
					return new PathClose();
				case 2:
					PathCubicBezier cubicBezier = new PathCubicBezier(documentModelPart);
					ReadAdjustablePoints(cubicBezier.Points);
					return cubicBezier;
				case 3:
					return new PathLine(ReadUnicodeString(), ReadUnicodeString()) { DocumentModelPart = documentModelPart };
				case 4:
					return new PathMove(ReadUnicodeString(), ReadUnicodeString()) { DocumentModelPart = documentModelPart };
				case 5:
					PathQuadraticBezier quadraticBezier = new PathQuadraticBezier(documentModelPart);
					ReadAdjustablePoints(quadraticBezier.Points);
					return quadraticBezier;
				default:
					return null;
			}
		}
		/// <summary>
		/// The id is always read. When the empty flag is true, no strings follow, and the rectangle
		/// keeps whatever values it already had.
		/// </summary>
		void ReadAdjustableRect(AdjustableRect rect) {
			RegisterHistoryTarget(reader.ReadInt32(), rect);
			bool isEmpty = reader.ReadBoolean();
			if (!isEmpty) {
				rect.FromString(ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString());
			}
		}
		void ReadAdjustablePoints(ModelAdjustablePointsList collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			IDocumentModelPart documentModelPart = collection.DocumentModelPart;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				AdjustablePoint item = ReadAdjustablePoint(documentModelPart);
				collection.AddInternal(item);
			}
		}
		/// <summary>
		/// The id comes first and the type byte second. Polar and XY handles each read eight
		/// strings, while any other type byte reads two strings as a plain point. The model part is
		/// assigned only after construction, and registration happens only after the point is fully
		/// built.
		/// </summary>
		AdjustablePoint ReadAdjustablePoint(IDocumentModelPart documentModelPart) {
			int persistentId = reader.ReadInt32();
			AdjustablePoint result;
			AdjustablePointType type = (AdjustablePointType)reader.ReadByte();
			if (type == AdjustablePointType.Polar)
				result = new PolarAdjustHandle(ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString());
			else if (type == AdjustablePointType.XY)
				result = new XYAdjustHandle(ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString(), ReadUnicodeString());
			else
				result = new AdjustablePoint(ReadUnicodeString(), ReadUnicodeString());
			result.DocumentModelPart = documentModelPart;
			RegisterHistoryTarget(persistentId, result);
			return result;
		}
		void ReadShapeGuideList(ModelShapeGuideList collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			IDocumentModelPart documentModelPart = collection.DocumentModelPart;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ModelShapeGuide item = ReadShapeGuide(documentModelPart);
				collection.AddInternal(item);
			}
		}
		ModelShapeGuide ReadShapeGuide(IDocumentModelPart documentModelPart) {
			int persistentId = reader.ReadInt32();
			ModelShapeGuide result = new ModelShapeGuide(ReadUnicodeString(), ReadUnicodeString()) { DocumentModelPart = documentModelPart };
			RegisterHistoryTarget(persistentId, result);
			return result;
		}
		/// <summary>
		/// After the id and style index come four colors in a fixed order: effect, fill, font, then
		/// line.
		/// </summary>
		void ReadShapeStyle(ShapeStyle style) {
			RegisterHistoryTarget(reader.ReadInt32(), style);
			style.SetIndexInitial(reader.ReadInt32());
			ReadDrawingColorCore(style.EffectColor);
			ReadDrawingColorCore(style.FillColor);
			ReadDrawingColorCore(style.FontColor);
			ReadDrawingColorCore(style.LineColor);
		}
		#endregion
		/// <summary>
		/// Layout is id, paragraph info index, three spacing indexes for slots 0, 1 and 2, default
		/// character properties, four bullets, then tab stops. The bullets are stored in slot order
		/// AutoNumbered, Character, None, Picture, so changing this order would attach each bullet
		/// to the wrong slot.
		/// </summary>
		void ReadTextParagraphProperties(DrawingTextParagraphProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.AssignTextParagraphInfoIndex(reader.ReadInt32());
			for(int i = 0; i < 3; i++)
				properties.AssignTextSpacingInfoIndex(i, reader.ReadInt32());
			ReadTextCharacterProperties(properties.DefaultCharacterProperties);
			properties.SetBulletCore(DrawingBulletType.AutoNumbered, ReadBullet());
			properties.SetBulletCore(DrawingBulletType.Character, ReadBullet());
			properties.SetBulletCore(DrawingBulletType.None, ReadBullet());
			properties.SetBulletCore(DrawingBulletType.Picture, ReadBullet());
			ReadTextTabStops(properties.TabStopList);
		}
		/// <summary>
		/// Order: id, index, outline, fill, effects, highlight color, underline fill, underline
		/// stroke, four fonts (Latin, East Asian, symbol, complex script), language, alternate
		/// language, bookmark string.
		/// </summary>
		void ReadTextCharacterProperties(DrawingTextCharacterProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.SetIndexInitial(reader.ReadInt32());
			ReadOutline(properties.Outline);
			properties.SetDrawingFillCore(ReadDrawingFill());
			ReadContainerEffectCore(properties.Effects);
			ReadDrawingColorCore(properties.Highlight);
			properties.SetUnderlineFillCore(ReadUnderlineFill());
			properties.SetStrokeUnderlineCore(ReadStrokeUnderline());
			ReadDrawingTextFont(properties.Latin);
			ReadDrawingTextFont(properties.EastAsian);
			ReadDrawingTextFont(properties.Symbol);
			ReadDrawingTextFont(properties.ComplexScript);
			properties.SetLanguageCore(ReadCulture());
			properties.SetAlternateLanguageCore(ReadCulture());
			properties.Bookmark = ReadUnicodeString();
		}
		/// <summary>
		/// The type byte comes before everything else. For FollowsText an id follows and the shared
		/// instance is returned. Any other type leaves the stream at a general drawing fill, whose
		/// result is cast to IUnderlineFill.
		/// </summary>
		IUnderlineFill ReadUnderlineFill() {
			DrawingUnderlineFillType type = (DrawingUnderlineFillType)reader.ReadByte();
			if (type == DrawingUnderlineFillType.FollowsText) {
				RegisterHistoryTarget(reader.ReadInt32(), DrawingUnderlineFill.FollowsText);
				return DrawingUnderlineFill.FollowsText;
			}
			return (IUnderlineFill)ReadDrawingFill();
		}
		/// <summary>
		/// Automatic and FollowsText each read an id and return a shared instance. Any other type
		/// byte builds a fresh Outline whose fields, including its own id, are read by ReadOutline.
		/// </summary>
		IStrokeUnderline ReadStrokeUnderline() {
			DrawingStrokeUnderlineType type = (DrawingStrokeUnderlineType)reader.ReadByte();
			if (type == DrawingStrokeUnderlineType.Automatic) {
				RegisterHistoryTarget(reader.ReadInt32(), DrawingStrokeUnderline.Automatic);
				return DrawingStrokeUnderline.Automatic;
			}
			else if (type == DrawingStrokeUnderlineType.FollowsText) {
				RegisterHistoryTarget(reader.ReadInt32(), DrawingStrokeUnderline.FollowsText);
				return DrawingStrokeUnderline.FollowsText;
			}
			Outline result = new Outline(model);
			ReadOutline(result);
			return result;
		}
		/// <summary>
		/// A null or empty name maps to the invariant culture. Any other name goes to the
		/// CultureInfo constructor, which throws CultureNotFoundException for names it does not
		/// recognise.
		/// </summary>
		CultureInfo ReadCulture() {
			string cultureName = ReadUnicodeString();
			if (String.IsNullOrEmpty(cultureName))
				return CultureInfo.InvariantCulture;
			return new CultureInfo(cultureName);
		}
		void ReadDrawingTextFont(DrawingTextFont font) {
			RegisterHistoryTarget(reader.ReadInt32(), font);
			font.Typeface = ReadUnicodeString();
			font.Panose = ReadUnicodeString();
			font.Charset = reader.ReadByte();
			font.PitchFamily = reader.ReadByte();
		}
		IDrawingBullet RegisterDrawingBullet(int persistentId, IDrawingBullet bullet) {
			RegisterHistoryTarget(persistentId, bullet);
			return bullet;
		}
		/// <summary>
		/// Layout is id, type byte, then a state byte unless the type is Automatic. Automatic
		/// returns the shared instance and reads no state byte. The state value selects the
		/// concrete bullet. States 2 to 4 (font, color, image) ignore the id read here; for the
		/// font case, ReadDrawingTextFont reads and registers an id of its own.
		/// </summary>
		IDrawingBullet ReadBullet() {
			int persistentId = reader.ReadInt32();
			DrawingBulletType type = (DrawingBulletType)reader.ReadByte();
			if (type == DrawingBulletType.Automatic)
				return RegisterDrawingBullet(persistentId, DrawingBullet.Automatic);
			byte state = reader.ReadByte();
			switch (state) {
				case 0:
					return RegisterDrawingBullet(persistentId, new DrawingBulletSizePoints(reader.ReadInt32()));
				case 1:
					return RegisterDrawingBullet(persistentId, new DrawingBulletSizePercentage(reader.ReadInt32()));
				case 2: {
						DrawingTextFont font = new DrawingTextFont(model);
						ReadDrawingTextFont(font);
						return font;
					}
				case 3:
					return ReadDrawingColor();
				case 4: {
						DrawingBlip blip = new DrawingBlip(model);
						ReadBlip(blip);
						return blip;
					}
				case 5:
					return RegisterDrawingBullet(persistentId, new DrawingBulletCharacter(ReadUnicodeString()));
				case 6:
					// Two Int16 values are read left to right; the first is cast to the numbering
					// scheme type.
					return RegisterDrawingBullet(persistentId, new DrawingBulletAutoNumbered((DrawingTextAutoNumberSchemeType)reader.ReadInt16(), reader.ReadInt16()));
				case 7:
					return RegisterDrawingBullet(persistentId, DrawingBullet.ColorFollowText);
				case 8:
					return RegisterDrawingBullet(persistentId, DrawingBullet.SizeFollowText);
				case 9:
					return RegisterDrawingBullet(persistentId, DrawingBullet.TypefaceFollowText);
				case 10:
					return RegisterDrawingBullet(persistentId, DrawingBullet.NoBullets);
				default:
					return null;
			}
		}
		void ReadTextTabStops(DrawingTextTabStopCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				DrawingTextTabStop item = ReadTextTabStop();
				collection.AddInternal(item);
			}
		}
		/// <summary>
		/// The alignment byte is read first in both branches because arguments are evaluated left
		/// to right. An Int32 position follows only when hasPosition is true.
		/// </summary>
		DrawingTextTabStop ReadTextTabStop() {
			int persistentId = reader.ReadInt32();
			bool hasPosition = reader.ReadBoolean();
			DrawingTextTabStop result;
			if (hasPosition)
				result = new DrawingTextTabStop((DrawingTextTabAlignmentType)reader.ReadByte(), reader.ReadInt32());
			else
				result = new DrawingTextTabStop((DrawingTextTabAlignmentType)reader.ReadByte());
			RegisterHistoryTarget(persistentId, result);
			return result;
		}
		void ReadTextRuns(DrawingTextRunCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				IDrawingTextRun item = ReadTextRun();
				collection.AddInternal(item);
			}
		}
		/// <summary>
		/// A kind byte precedes each run: 0 plain text run, 1 field, 2 line break. Any other value
		/// returns null and consumes nothing further.
		/// </summary>
		IDrawingTextRun ReadTextRun() {
			byte type = reader.ReadByte();
			if (type == 0)
				return ReadDrawingTextRun();
			if (type == 1)
				return ReadDrawingTextField();
			if (type == 2)
				return ReadDrawingTextLineBreak();
			return null;
		}
		/// <summary>
		/// The id precedes the run text. The run is registered before its character properties are
		/// read, so those nested registrations happen after the run's own.
		/// </summary>
		IDrawingTextRun ReadDrawingTextRun() {
			int persistentId = reader.ReadInt32();
			DrawingTextRun result = new DrawingTextRun(model, ReadUnicodeString());
			RegisterHistoryTarget(persistentId, result);
			ReadTextCharacterProperties(result.RunProperties);
			return result;
		}
		/// <summary>
		/// Layout is id, text, character properties, 16 raw bytes for the field Guid, field type
		/// string, then paragraph properties. The Guid constructor throws ArgumentException if
		/// ReadBytes returns fewer than 16 bytes at the end of the stream.
		/// </summary>
		IDrawingTextRun ReadDrawingTextField() {
			DrawingTextField result = new DrawingTextField(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			result.SetTextCore(ReadUnicodeString());
			ReadTextCharacterProperties(result.RunProperties);
			result.SetFieldIdCore(new Guid(reader.ReadBytes(16)));
			result.SetFieldTypeCore(ReadUnicodeString());
			ReadTextParagraphProperties(result.ParagraphProperties);
			return result;
		}
		/// <summary>
		/// A line break carries no persistent id of its own in the stream; only its character
		/// properties are read.
		/// </summary>
		IDrawingTextRun ReadDrawingTextLineBreak() {
			DrawingTextLineBreak result = new DrawingTextLineBreak(model);
			ReadTextCharacterProperties(result.RunProperties);
			return result;
		}
		#region DrawingObjects
		/// <summary>
		/// Connection shapes are registered once, after the loop has inserted every object of the
		/// sheet.
		/// </summary>
		void ReadDrawingObjects(Worksheet sheet) {
			ReadDrawingObjectsCore(sheet);
			sheet.DrawingObjects.RegisterConnectionShapes();
		}
		/// <summary>
		/// Each entry is an insert index, a z-order and then the object data. An object whose type
		/// is unknown comes back as null and is skipped, although its index and z-order were
		/// already consumed. The container is chosen per item, so items read while a group is on
		/// the stack go into that group.
		/// </summary>
		void ReadDrawingObjectsCore(Worksheet sheet) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				int index = reader.ReadInt32();
				int zOrder = reader.ReadInt32();
				IDrawingObject value = ReadDrawingObjectCore(sheet);
				if (value != null)
					GetDrawingObjectContainer(sheet).DrawingObjects.Insert(index, value, zOrder);
			}
		}
		IDrawingObject ReadDrawingObjectCore(Worksheet sheet) {
			// The object type is an Int16. An unknown value returns null without reading any
			// object data.
			DrawingObjectType drawingObjectType = (DrawingObjectType)reader.ReadInt16();
			switch (drawingObjectType) {
				case DrawingObjectType.Picture:
					return ReadPicture(sheet);
				case DrawingObjectType.Chart:
					return ReadChart(sheet);
				case DrawingObjectType.Shape:
					return ReadShape(sheet);
				case DrawingObjectType.GroupShape:
					return ReadGroupShape(sheet);
				case DrawingObjectType.ConnectionShape:
					return ReadConnectionShape(sheet);
				case DrawingObjectType.FormControl:
					return ReadFormControl(sheet);
				case DrawingObjectType.SmartArt:
					return ReadSmartArt(sheet);
				case DrawingObjectType.Slicer:
					return ReadSlicerFloatingObject(sheet);
				case DrawingObjectType.ChartEx:
					return ReadChartEx(sheet);
				case DrawingObjectType.SimpleTextBox:
					return ReadSimpleTextBox(sheet);
				default:
					return null;
			}
		}
		/// <summary>
		/// If the object has no anchor data, nothing is consumed from the stream. Otherwise the
		/// layout is id, anchor type, then: for TwoCell, a resizing behavior Int16 plus From and To
		/// points; for OneCell, From plus a width and height; for Absolute, X, Y, width and height.
		/// Any other anchor type reads nothing more.
		/// </summary>
		void ReadAnchorData(DrawingObject drawingObject) {
			AnchorData anchorData = drawingObject.GetAnchorData();
			if (anchorData == null)
				return;
			RegisterHistoryTarget(reader.ReadInt32(), anchorData);
			AnchorType anchorType = (AnchorType)reader.ReadInt16();
			anchorData.SetAnchorTypeCore(anchorType);
			switch (anchorType) {
				case AnchorType.TwoCell:
					anchorData.SetResizingBehaviorCore((AnchorType)reader.ReadInt16());
					drawingObject.From = ReadAnchorPoint(drawingObject);
					drawingObject.To = ReadAnchorPoint(drawingObject);
					break;
				case AnchorType.OneCell:
					drawingObject.From = ReadAnchorPoint(drawingObject);
					anchorData.SetExtentCore(reader.ReadSingle(), reader.ReadSingle());
					break;
				case AnchorType.Absolute:
					anchorData.SetCoordinateXCore(reader.ReadSingle());
					anchorData.SetCoordinateYCore(reader.ReadSingle());
					anchorData.SetExtentCore(reader.ReadSingle(), reader.ReadSingle());
					break;
			}
		}
		AnchorPoint ReadAnchorPoint(DrawingObject drawingObject) {
			// Row and column Int32 values and two Single offsets are read left to right; the sheet
			// id comes from the object rather than the stream.
			return new AnchorPoint(drawingObject.Worksheet.SheetId, reader.ReadInt32(), reader.ReadInt32(), reader.ReadSingle(), reader.ReadSingle());
		}
		/// <summary>
		/// Order: object id, numeric Id, name, drawing info index, transform, then an id and an
		/// index for Locks.
		/// </summary>
		void ReadDrawingObject(DrawingObject drawingObject) {
			RegisterHistoryTarget(reader.ReadInt32(), drawingObject);
			drawingObject.SetIdCore(reader.ReadInt32());
			drawingObject.SetNameCore(ReadUnicodeString());
			drawingObject.AssignDrawingInfoIndex(reader.ReadInt32());
			ReadTransform2D(drawingObject.Transform2D);
			RegisterHistoryTarget(reader.ReadInt32(), drawingObject.Locks);
			drawingObject.Locks.SetIndexInitial(reader.ReadInt32());
		}
		void ReadTransform2D(Transform2D transform) {
			RegisterHistoryTarget(reader.ReadInt32(), transform);
			transform.Read(reader);
		}
		#endregion
		#region Image
		/// <summary>
		/// Images are deduplicated by the stored hash code. If the hash code has been seen before,
		/// a new reference to the cached native image is returned and no byte count or bytes are
		/// read. Otherwise an Int32 length prefix and that many bytes follow, and the new native
		/// root image is cached under the hash code.
		/// </summary>
		OfficeImage ReadOfficeImage() {
			int nativeHashCode = reader.ReadInt32();
			OfficeNativeImage nativeImage;
			if (importedImages.TryGetValue(nativeHashCode, out nativeImage))
				return new OfficeReferenceImage(model, nativeImage);
			int count = reader.ReadInt32();
			byte[] bytes = reader.ReadBytes(count);
			Stream stream = new MemoryStream(bytes);
			OfficeReferenceImage result = model.CreateImage(stream);
			importedImages.Add(nativeHashCode, result.NativeRootImage);
			return result;
		}
		/// <summary>
		/// A boolean flag precedes the image; false means no image data follows and null is
		/// returned.
		/// </summary>
		OfficeImage ReadNullableOfficeImage() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue)
				return ReadOfficeImage();
			return null;
		}
		#endregion
		/// <summary>
		/// Only top-level objects, when groupShapes is empty, read an anchor block here. Objects
		/// inside a group are bound to the top group and read no anchor data, so grouped children
		/// have no anchor block in the stream.
		/// </summary>
		DrawingObject CreateDrawingObject(Worksheet sheet) {
			DrawingObject result;
			if (groupShapes.Count == 0) {
				result = new DrawingObject(sheet);
				ReadAnchorData(result);
			}
			else
				result = new DrawingObject(sheet, groupShapes.Peek());
			return result;
		}
		IDrawingObjectsContainer GetDrawingObjectContainer(Worksheet sheet) {
			if (groupShapes.Count == 0)
				return sheet;
			return groupShapes.Peek();
		}
		/// <summary>
		/// The picture id is read before CreateDrawingObject. For a top-level picture, the stream
		/// therefore holds the id, then the anchor block, then the common drawing object fields.
		/// These are followed by the picture index, blip fill, shape properties, style, and a flag
		/// that tells whether a formula expression follows.
		/// </summary>
		IDrawingObject ReadPicture(Worksheet sheet) {
			int persistentId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			Picture value = new Picture(drawingObject);
			RegisterHistoryTarget(persistentId, value);
			ReadDrawingObject(value.DrawingObject);
			value.SetIndexInitial(reader.ReadInt32());
			ReadBlipFillCore(value.PictureFill);
			ReadShapeProperties(value.ShapeProperties);
			ReadShapeStyle(value.ShapeStyle);
			bool hasFormula = reader.ReadBoolean();
			if (hasFormula)
				value.PictureFormula = ReadExpressionBinary();
			return value;
		}
	}
}
