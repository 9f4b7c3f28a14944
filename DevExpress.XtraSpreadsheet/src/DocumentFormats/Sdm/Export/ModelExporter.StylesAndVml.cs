/*
 * Writes parts of a spreadsheet document model, in a fixed field order, as binary data through the
 * shared writer field: style sheet, slicer cache data, VML drawings, workbook globals and the
 * primitives they share. Each part opens with an ASCII signature and an int version from
 * WritePartHeader, and every value follows in declaration order with no field tags, so a reader
 * must consume fields in exactly this order. Optional values carry a leading bool flag, but its
 * meaning varies: WriteCellRange, WriteCellRangeBase and ShouldWriteContent write true for null,
 * while the other flag writers write true for present. WriteVmlShapes also refills
 * vmlShapeIdTable, which pairs each written shape with its collection key.
 */
#region Using Directives
using System;
using System.IO;
using System.Text;
using System.Drawing;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Model.External;
using DevExpress.Office.Model;
using DevExpress.Utils.Text;
using DevExpress.Office.DrawingML;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Export.Html;
using Worksheet = DevExpress.XtraSpreadsheet.Model.Worksheet;
#endregion
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	#region ModelExporter
	public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor, IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		#region Slicers
		/// <summary>
		/// Only the two MDX names are written, each as a length-prefixed UTF-16 string that may be
		/// null (-1) or empty (0).
		/// </summary>
		void WriteOlapSlicerCacheSelection(OlapSlicerCacheSelection selection) {
			WriteUnicodeString(selection.MdxName);
			WriteUnicodeString(selection.MdxParentName);
		}
		/// <summary>
		/// The pivot cache is written as its position in model.PivotCaches rather than by content.
		/// </summary>
		void WriteSlicerCacheData(SlicerCacheData data) {
			WritePersistentId(data);
			// The reader must resolve this index against the same pivot cache list, so pivot
			// caches have to keep the same order.
			writer.Write(model.PivotCaches.IndexOf(data.PivotCache));
			WriteSlicerCacheItems(data.Items);
			writer.Write((byte)data.SortOrder);
			writer.Write(data.CustomListSort);
			writer.Write(data.ShowMissing);
			writer.Write((byte)data.CrossFilter);
		}
		/// <summary>
		/// Writes the persistent id and the item count, then each item, so the reader knows how
		/// many records follow.
		/// </summary>
		void WriteSlicerCacheItems(SlicerCacheItemCollection items) {
			WritePersistentId(items);
			int count = items.Count;
			writer.Write(count);
			for (int i = 0; i < count; ++i)
				WriteSlicerCacheItem(items[i]);
		}
		/// <summary>
		/// Each item record holds its persistent id, its index, and the Selected and NoData flags,
		/// in that order.
		/// </summary>
		void WriteSlicerCacheItem(SlicerCacheItem item) {
			WritePersistentId(item);
			writer.Write(item.ItemIndex);
			writer.Write(item.Selected);
			writer.Write(item.NoData);
		}
		#endregion
		#region StyleSheet
		/// <summary>
		/// The sections follow the header in a fixed order (default cell format index, palette,
		/// cell styles, table styles, slicer styles, theme), and the reader must take them in the
		/// same order.
		/// </summary>
		void ExportStyleSheet() {
			WritePartHeader("StyleSheet", 1);
			writer.Write(model.StyleSheet.DefaultCellFormatIndex);
			WritePalette();
			WriteCellStyles();
			WriteTableStyles();
			WriteSlicerStyles();
			WriteOfficeTheme();
		}
		/// <summary>
		/// Writes only a flag when the indexed color table is not custom. Otherwise it writes
		/// entries 8 through 63, which is 56 colors with no count prefix, so the reader must know
		/// that range.
		/// </summary>
		void WritePalette() {
			Palette palette = model.StyleSheet.Palette;
			bool isCustomIndexedColorTable = palette.IsCustomIndexedColorTable;
			writer.Write(isCustomIndexedColorTable);
			if (!isCustomIndexedColorTable)
				return;
			// Entries below 8 are never written, even for a custom table.
			for (int i = 8; i <= 63; i++) {
				WriteColor(palette[i]);
			}
		}
		/// <summary>
		/// Writes the collection's persistent id and count, then one record per style through
		/// ForEach.
		/// </summary>
		void WriteCellStyles() {
			CellStyleCollection collection = model.StyleSheet.CellStyles;
			WritePersistentId(collection);
			writer.Write(collection.Count);
			collection.ForEach(WriteCellStyle);
		}
		/// <summary>
		/// The record's tail depends on the style kind. Built-in styles and styles with
		/// OutlineLevel above 0 get BuiltInId and CustomBuiltIn. A non-built-in style with
		/// OutlineLevel 0 ends after its name.
		/// </summary>
		void WriteCellStyle(CellStyleBase item) {
			WritePersistentId(item);
			writer.Write(item.IsHidden);
			writer.Write(item.IsBuiltIn);
			writer.Write(item.OutlineLevel);
			writer.Write(item.FormatIndex);
			WriteUnicodeString(item.Name);
			// The casts rely on the model pairing IsBuiltIn with BuiltInCellStyle and a positive
			// outline level with OutlineCellStyle.
			if (item.IsBuiltIn) {
				BuiltInCellStyle builtIn = (BuiltInCellStyle)item;
				writer.Write(builtIn.BuiltInId);
				writer.Write(builtIn.CustomBuiltIn);
			}
			else {
				if (item.OutlineLevel > 0) {
					OutlineCellStyle outline = (OutlineCellStyle)item;
					writer.Write(outline.BuiltInId);
					writer.Write(outline.CustomBuiltIn);
				}
			}
		}
		/// <summary>
		/// Uses the same layout as cell styles: persistent id, count, then one record per style.
		/// </summary>
		void WriteTableStyles() {
			TableStyleCollection collection = model.StyleSheet.TableStyles;
			WritePersistentId(collection);
			writer.Write(collection.Count);
			collection.ForEach(WriteTableStyle);
		}
		/// <summary>
		/// The name id is optional and written as a flag and then the value. The name text is
		/// always written.
		/// </summary>
		void WriteTableStyle(TableStyle item) {
			WritePersistentId(item);
			writer.Write(item.Name.Id.HasValue);
			if (item.Name.Id.HasValue)
				writer.Write(item.Name.Id.Value);
			WriteUnicodeString(item.Name.Name);
			writer.Write((int)item.TableType);
			writer.Write(item.IsHidden);
			// Exactly 28 format indexes are written with no count prefix, so FormatIndexes must
			// have at least 28 entries and the reader must expect 28.
			for (int i = 0; i < 28; i++)
				writer.Write(item.FormatIndexes[i]);
		}
		/// <summary>
		/// Unlike cell and table styles, slicer styles carry no persistent id. The default style
		/// name comes first, then the count and each style.
		/// </summary>
		void WriteSlicerStyles() {
			SlicerStyleCollection collection = model.StyleSheet.SlicerStyles;
			WriteUnicodeString(collection.DefaultSlicerStyleName);
			writer.Write(collection.Count);
			collection.ForEach(WriteSlicerStyle);
		}
		/// <summary>
		/// Each slicer style is its name, the element count, and then a (type byte, differential
		/// format index) pair per element.
		/// </summary>
		void WriteSlicerStyle(SlicerStyle item) {
			WriteUnicodeString(item.Name);
			writer.Write(item.Elements.Count);
			item.Elements.ForEach(WriteSlicerStyleElement);
		}
		void WriteSlicerStyleElement(SlicerStyleElement element) {
			writer.Write((byte)element.Type);
			writer.Write(element.DifferentialFormatIndex);
		}
		/// <summary>
		/// The theme is written by a separate SdmThemeExporter into the same writer, so its bytes
		/// directly follow the slicer styles.
		/// </summary>
		void WriteOfficeTheme() {
			SdmThemeExporter exporter = new SdmThemeExporter(model, writer);
			exporter.Export();
		}
		#endregion
		#region WriteHelpers
		/// <summary>
		/// The ASCII signature is written as raw bytes with no length prefix, followed by the int
		/// format version 1, so a reader must know the signature's length in advance.
		/// </summary>
		void WriteSignature() {
			byte[] bytes = Encoding.ASCII.GetBytes("SpreadsheetDocumentModel");
			writer.Write(bytes);
			writer.Write(1);
		}
		/// <summary>
		/// Uses the same layout as WriteSignature: raw ASCII signature bytes, then the part's int
		/// version.
		/// </summary>
		void WritePartHeader(string signature, int version) {
			byte[] bytes = Encoding.ASCII.GetBytes(signature);
			writer.Write(bytes);
			writer.Write(version);
		}
		/// <summary>
		/// Writes an int count and then UTF-16 bytes. The count is -1 for null, 0 for an empty
		/// string, and otherwise the byte count; for example, "ab" gives 4 followed by four bytes.
		/// </summary>
		void WriteUnicodeString(string text) {
			int count;
			// Null and empty get different markers so the reader can restore exactly which one it
			// was.
			if (text == null)
				count = -1;
			else if (String.IsNullOrEmpty(text))
				count = 0;
			else {
				// The count is in bytes, not characters, so it is always twice the UTF-16
				// code-unit count.
				count = Encoding.Unicode.GetByteCount(text);
			}
			writer.Write(count);
			// No bytes follow a count of -1 or 0.
			if (count > 0)
				writer.Write(Encoding.Unicode.GetBytes(text));
		}
		/// <summary>
		/// The entry at index 0 is never written. The written count is Count - 1, and entries from
		/// index 1 on are written through their own Write method.
		/// </summary>
		void WriteUniqueItemsCache<T>(UniqueItemsCache<T> cache) where T: ISupportsBinaryReadWrite, ISupportsSizeOf, ICloneable<T> {
			int count = cache.Count;
			// For example, Count 5 writes 4 followed by entries 1 to 4, and Count 0 writes -1 with
			// no entries.
			writer.Write(count - 1);
			for (int i = 1; i < count; i++)
				cache[i].Write(writer);
		}
		/// <summary>
		/// Writes a one-byte type tag and then the payload: 1 numeric, 2 shared string index, 3
		/// inline text, 4 boolean, 5 error code. Any other type writes tag 0 with no payload.
		/// </summary>
		void WriteVariantValue(VariantValue value) {
			if (value.Type == VariantValueType.Numeric) {
				writer.Write((byte)1);
				writer.Write(value.NumericValue);
			}
			else if (value.Type == VariantValueType.SharedString) {
				writer.Write((byte)2);
				writer.Write(value.SharedStringIndexValue.ToInt());
			}
			else if (value.Type == VariantValueType.InlineText) {
				writer.Write((byte)3);
				WriteUnicodeString(value.InlineTextValue);
			}
			else if (value.Type == VariantValueType.Boolean) {
				writer.Write((byte)4);
				writer.Write(value.BooleanValue);
			}
			else if (value.Type == VariantValueType.Error) {
				writer.Write((byte)5);
				writer.Write((byte)ErrorConverter.ValueToErrorCode(value));
			}
			else
				writer.Write((byte)0);
		}
		/// <summary>
		/// The tag byte selects the payload: 0 empty (nothing follows), 1 KnownColor as short, 2
		/// name string, 3 ARGB int. Known colors are tested before named ones, so tag 2 only covers
		/// named colors that are not KnownColor values.
		/// </summary>
		void WriteColor(Color color) {
			if (color.IsEmpty)
				writer.Write((byte)0);
			else if (color.IsKnownColor) {
				writer.Write((byte)1);
				writer.Write((short)color.ToKnownColor());
			}
			else if (color.IsNamedColor) {
				writer.Write((byte)2);
				WriteUnicodeString(color.Name);
			}
			else {
				writer.Write((byte)3);
				writer.Write(color.ToArgb());
			}
		}
		/// <summary>
		/// The sheet id is written before the null flag and the corners, so the reader gets the
		/// sheet id first.
		/// </summary>
		void WriteCellRangeWithSheet(CellRange range) {
			writer.Write(range.Worksheet.SheetId);
			WriteCellRange(range);
		}
		/// <summary>
		/// The flag is true when the range is null, which is the opposite of most other flags here.
		/// A present range is written as its top-left and then its bottom-right cell.
		/// </summary>
		void WriteCellRange(CellRange range) {
			bool isNull = range == null;
			writer.Write(isNull);
			if (!isNull) {
				range.TopLeft.Write(writer);
				range.BottomRight.Write(writer);
			}
		}
		/// <summary>
		/// A multi-area range is written as the area count followed by each area. Each area goes
		/// through WriteCellRange and so carries its own null flag.
		/// </summary>
		void WriteCellRangeBase(CellRangeBase range) {
			bool isNull = range == null;
			writer.Write(isNull);
			if (!isNull) {
				// The area count tells the reader how many WriteCellRange records follow.
				writer.Write(range.AreasCount);
				foreach (var part in range.GetAreasEnumerable())
					WriteCellRange(part);
			}
		}
		/// <summary>
		/// Writes a length prefix and then the RPN binary produced by the model's data context.
		/// Null and empty expressions both come out as length 0 with no bytes.
		/// </summary>
		void WriteExpressionBinary(ParsedExpression expression) {
			if (ParsedExpression.IsNullOrEmpty(expression)) {
				writer.Write(0);
				return;
			}
			// The conversion goes through model.DataContext, so any pushed current worksheet
			// affects it (see WriteVmlClientData).
			byte[] binary = model.DataContext.RPNContext.ExpressionToBinary(expression);
			writer.Write(binary.Length);
			if (binary.Length != 0)
				writer.Write(binary);
		}
		/// <summary>
		/// The leading flag tells null apart from present. An empty but non-null expression
		/// therefore writes true and then a zero length.
		/// </summary>
		void WriteNullableExpressionBinary(ParsedExpression expression) {
			writer.Write(expression != null);
			if (expression != null)
				WriteExpressionBinary(expression);
		}
		/// <summary>
		/// Writes the persistent id, the nullable expression, the cached value and TempBody, in
		/// that order.
		/// </summary>
		void WriteFormulaData(FormulaData formulaData) {
			WritePersistentId(formulaData);
			WriteNullableExpressionBinary(formulaData.Expression);
			WriteVariantValue(formulaData.CachedValue);
			WriteUnicodeString(formulaData.TempBody);
		}
		#endregion
		#region WriteStructures
		#region ByteArray
		/// <summary>
		/// A null array writes only false. Otherwise it writes true, the length and the raw bytes.
		/// </summary>
		void WriteByteArray(byte[] array) {
			bool notNull = array != null;
			writer.Write(notNull);
			if (notNull) {
				writer.Write(array.Length);
				writer.Write(array);
			}
		}
		#endregion
		#region IntArray
		/// <summary>
		/// Uses the same layout as WriteByteArray, with each element written as an int.
		/// </summary>
		void WriteIntArray(int[] array) {
			bool notNull = array != null;
			writer.Write(notNull);
			if (notNull) {
				writer.Write(array.Length);
				for (int i = 0; i < array.Length; i++)
					writer.Write(array[i]);
			}
		}
		#endregion
		#region IntNullableArray
		/// <summary>
		/// Each element gets its own HasValue flag, and its int follows only when the flag is true.
		/// </summary>
		void WriteIntNullableArray(int?[] array) {
			bool notNull = array != null;
			writer.Write(notNull);
			if (notNull) {
				writer.Write(array.Length);
				for (int i = 0; i < array.Length; i++) {
					int? value = array[i];
					writer.Write(value.HasValue);
					if (value.HasValue)
						writer.Write(value.Value);
				}
			}
		}
		#endregion
		#region Nullables
		/// <summary>
		/// These nullable writers share one layout: a HasValue flag, then the value only when
		/// present.
		/// </summary>
		void WriteNullableBool(bool? value) {
			writer.Write(value.HasValue);
			if (value.HasValue)
				writer.Write(value.Value);
		}
		void WriteNullableFloat(float? value) {
			writer.Write(value.HasValue);
			if (value.HasValue)
				writer.Write(value.Value);
		}
		void WriteNullableInt(int? value) {
			writer.Write(value.HasValue);
			if (value.HasValue)
				writer.Write(value.Value);
		}
		void WriteNullableLong(long? value) {
			writer.Write(value.HasValue);
			if (value.HasValue)
				writer.Write(value.Value);
		}
		#endregion
		#region VmlShapes
		/// <summary>
		/// Writes true when obj is null, the opposite of the presence flags, and returns whether
		/// the caller should write the content.
		/// </summary>
		bool ShouldWriteContent(object obj) {
			bool isNull = obj == null;
			writer.Write(isNull);
			return !isNull;
		}
		/// <summary>
		/// Writes true when the sheet has a drawing. When it does, the shape layout, shape types
		/// and shapes follow in that order.
		/// </summary>
		void WriteVmlDrawing(InternalSheetBase sheet) {
			VmlDrawing drawing = sheet.VmlDrawing;
			bool isNull = drawing == null;
			writer.Write(!isNull);
			if (isNull)
				return;
			WriteVmlShapeLayout(drawing.ShapeLayout);
			WriteVmlShapeTypes(drawing.ShapeTypes);
			WriteVmlShapes(drawing.Shapes);
		}
		void WriteVmlShapeLayout(VmlShapeLayout layout) {
			writer.Write((byte)layout.ExtensionHandlingBehavior);
			writer.Write((byte)layout.Idmap.ExtensionHandlingBehavior);
			WriteUnicodeString(layout.Idmap.Data);
		}
		void WriteVmlShapeTypes(VmlShapeTypeCollection collection) {
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				VmlShapeType item = collection[i];
				WriteUnicodeString(item.Id);
				WriteUnicodeString(item.Path);
				writer.Write(item.Spt);
				WriteVmlCoordUnit(item.CoordOrigin);
				WriteVmlCoordUnit(item.CoordSize);
				WriteIntNullableArray(item.AdjustValues);
				writer.Write((byte)item.BlackAndWhiteMode);
				WriteNullableBool(item.Filled);
				WriteColor(item.FillColor);
				WriteVmlShapeFillProperties(item.Fill);
				WriteNullableBool(item.Stroked);
				WriteColor(item.StrokeColor);
				writer.Write(item.StrokeWeight);
				WriteVmlLineStrokeSettings(item.Stroke);
				WriteVmlSingleFormulas(item.Formulas);
				WriteVmlShapePath(item.ShapePath);
				WriteVmlShadowEffect(item.ShadowEffect);
				WriteVmlShapeProtections(item.ShapeProtections);
			}
		}
		/// <summary>
		/// The count comes first. Each shape then follows with its key and its drawing-type byte,
		/// the type byte coming before the shape body so a reader can pick the shape kind first.
		/// </summary>
		void WriteVmlShapes(VmlShapeCollection collection) {
			// Clearing the table first means it only holds the shapes of the drawing being written
			// now.
			vmlShapeIdTable.Clear();
			int count = collection.Count;
			writer.Write(count);
			foreach (var pair in collection.InnerCollection) {
				writer.Write(pair.Key);
				writer.Write((byte)pair.Value.DrawingType);
				WriteVmlShape(pair.Value);
				// Each shape is added to the table only after it has been written.
				vmlShapeIdTable.Add(pair.Value, pair.Key);
			}
			// LastIndex is written after all the shapes, so the reader gets it last.
			writer.Write(collection.LastIndex);
		}
		void WriteVmlCoordUnit(VmlCoordUnit unit) {
			writer.Write(unit.X);
			writer.Write(unit.Y);
		}
		/// <summary>
		/// A null argument writes only false. Otherwise every fill field follows in a fixed order,
		/// ending with the optional embedded image.
		/// </summary>
		void WriteVmlShapeFillProperties(VmlShapeFillProperties properties) {
			writer.Write(properties != null);
			if (properties == null)
				return;
			WriteNullableBool(properties.Filled);
			writer.Write((byte)properties.Type);
			writer.Write((byte)properties.Method);
			WriteUnicodeString(properties.Title);
			writer.Write(properties.Angle);
			WriteColor(properties.Color);
			WriteColor(properties.Color2);
			WriteVmlIntermediateColors(properties.Colors);
			writer.Write(properties.Focus);
			writer.Write(properties.FocusPosition.Left);
			writer.Write(properties.FocusPosition.Top);
			writer.Write(properties.FocusSize.Width);
			writer.Write(properties.FocusSize.Height);
			writer.Write(properties.Opacity);
			writer.Write(properties.Opacity2);
			writer.Write(properties.OriginX);
			writer.Write(properties.OriginY);
			writer.Write(properties.PositionX);
			writer.Write(properties.PositionY);
			writer.Write(properties.SizeX);
			writer.Write(properties.SizeY);
			writer.Write(properties.Recolor);
			writer.Write(properties.Rotate);
			writer.Write((byte)properties.Aspect);
			WriteNullableOfficeImage(properties.EmbeddedImage);
		}
		/// <summary>
		/// Writes the count and then each color through its own Write method.
		/// </summary>
		void WriteVmlIntermediateColors(VmlIntermediateColors collection) {
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				collection[i].Write(writer);
		}
		/// <summary>
		/// A leading flag marks presence. Then come the Ext byte and eleven nullable flags, each
		/// with its own HasValue byte.
		/// </summary>
		void WriteVmlShapeProtections(VmlShapeProtections protections) {
			writer.Write(protections != null);
			if (protections == null)
				return;
			writer.Write((byte)protections.Ext);
			WriteNullableBool(protections.AdjustHandles);
			WriteNullableBool(protections.AspectRatio);
			WriteNullableBool(protections.Cropping);
			WriteNullableBool(protections.Grouping);
			WriteNullableBool(protections.Position);
			WriteNullableBool(protections.Rotation);
			WriteNullableBool(protections.Selection);
			WriteNullableBool(protections.ShapeType);
			WriteNullableBool(protections.Text);
			WriteNullableBool(protections.Ungrouping);
			WriteNullableBool(protections.Vertices);
		}
		/// <summary>
		/// A presence flag comes first, then the title, four style bytes, two colors, opacity, the
		/// nullable Stroked flag, the weight and the optional image.
		/// </summary>
		void WriteVmlLineStrokeSettings(VmlLineStrokeSettings settings) {
			writer.Write(settings != null);
			if (settings == null)
				return;
            WriteUnicodeString(settings.Title);
			writer.Write((byte)settings.FillType);
			writer.Write((byte)settings.LineStyle);
			writer.Write((byte)settings.DashStyle);
			writer.Write((byte)settings.JoinStyle);
			WriteColor(settings.Color);
			WriteColor(settings.Color2);
			writer.Write(settings.Opacity);
			WriteNullableBool(settings.Stroked);
			writer.Write(settings.StrokeWeight);
			WriteNullableOfficeImage(settings.EmbeddedImage);
		}
		/// <summary>
		/// A presence flag comes first, then four strings, the connect type, five capability flags
		/// and the two Limo coordinates.
		/// </summary>
		void WriteVmlShapePath(VmlShapePath path) {
			writer.Write(path != null);
			if (path == null)
				return;
			WriteUnicodeString(path.Path);
			WriteUnicodeString(path.TextboxRect);
			WriteUnicodeString(path.ConnectionAngles);
			WriteUnicodeString(path.ConnectionSites);
			writer.Write((byte)path.ConnectType);
			writer.Write(path.ExtrusionOk);
			writer.Write(path.FillOk);
			writer.Write(path.GradientShapeOk);
			writer.Write(path.ShadowOk);
			writer.Write(path.StrokeOk);
			writer.Write(path.LimoX);
			writer.Write(path.LimoY);
		}
		/// <summary>
		/// A presence flag comes first. The 2D matrix and both offsets are written inline with no
		/// null flags, so they must be non-null when the effect is present.
		/// </summary>
		void WriteVmlShadowEffect(VmlShadowEffect effect) {
			writer.Write(effect != null);
			if (effect == null)
				return;
			writer.Write(effect.IsDefault);
			writer.Write((byte)effect.ShadowType);
			WriteColor(effect.Color);
			WriteColor(effect.Color2);
			WriteVmlMatrix(effect.Matrix);
			writer.Write(effect.On);
			writer.Write(effect.Obscured);
			WriteVmlCoordUnit(effect.Offset);
			WriteVmlCoordUnit(effect.Offset2);
			writer.Write(effect.Opacity);
			writer.Write(effect.OriginX);
			writer.Write(effect.OriginY);
		}
		/// <summary>
		/// Writes the six matrix components in a fixed order: Px, Py, Sxx, Sxy, Syx, Syy.
		/// </summary>
		void WriteVmlMatrix(VmlMatrix matrix) {
			writer.Write(matrix.Px);
			writer.Write(matrix.Py);
			writer.Write(matrix.Sxx);
			writer.Write(matrix.Sxy);
			writer.Write(matrix.Syx);
			writer.Write(matrix.Syy);
		}
		/// <summary>
		/// A presence flag comes first, then the count and each formula's equation string.
		/// </summary>
		void WriteVmlSingleFormulas(VmlSingleFormulasCollection collection) {
			writer.Write(collection != null);
			if (collection == null)
				return;
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				VmlSingleFormula formula = collection[i];
				WriteUnicodeString(formula.Equation);
			}
		}
		/// <summary>
		/// Writes the common fields and then seven optional blocks. Each Has* flag that is false
		/// passes null, so the matching writer emits only a false flag.
		/// </summary>
		void WriteVmlShape(VmlShape shape) {
			WritePersistentId(shape);
			writer.Write(shape.Index);
			WriteUnicodeString(shape.Id);
			WriteUnicodeString(shape.SpId);
			WriteUnicodeString(shape.Alt);
			writer.Write(shape.IsHidden);
			// Only round rectangles carry the extra ArcSize field, and it sits before the optional
			// blocks.
			if (shape.DrawingType == VmlDrawingType.RoundRectangle) {
				VmlRoundRectangle roundRectangle = (VmlRoundRectangle)shape;
				writer.Write(roundRectangle.ArcSize);
			}
			WriteVmlShadowEffect(shape.HasShadow ? shape.Shadow : null);
			WriteVmlShapeFillProperties(shape.HasFillProperties ? shape.Fill : null);
			WriteVmlLineStrokeSettings(shape.HasStrokeSettings ? shape.StrokeSettings : null);
			WriteVmlShapePath(shape.HasPath ? shape.Path : null);
			WriteVmlTextBox(shape.HasTextBox ? shape.TextBox : null);
			WriteVmlClientData(shape.HasClientData ? shape.ClientData : null);
			WriteVmlShapeImageData(shape.HasImageData ? shape.ImageData : null);
		}
		/// <summary>
		/// A presence flag comes first, then the text, the font fields and the style string, ending
		/// with the optional inset data.
		/// </summary>
		void WriteVmlTextBox(VmlTextBox textBox) {
			writer.Write(textBox != null);
			if (textBox == null)
				return;
			WriteUnicodeString(textBox.Text);
			writer.Write(textBox.HasFont);
			WriteUnicodeString(textBox.TextStyle);
			WriteUnicodeString(textBox.FontFace);
			writer.Write(textBox.FontSize);
			WriteColor(textBox.FontColor);
			writer.Write(textBox.FontBold);
			writer.Write(textBox.FontItalic);
			writer.Write(textBox.FontUnderline);
			writer.Write(textBox.FontStrikethrough);
			writer.Write(textBox.FontSuperscript);
			writer.Write(textBox.FontSubscript);
			WriteUnicodeString(textBox.Style);
			WriteVmlInsetData(textBox.Inset);
		}
		/// <summary>
		/// A presence flag comes first, then the control fields, the selected items, and four
		/// nullable formulas.
		/// </summary>
		void WriteVmlClientData(VmlClientData data) {
			writer.Write(data != null);
			if (data == null)
				return;
			WritePersistentId(data);
			writer.Write(data.PackedValues);
			writer.Write((byte)data.ObjectType);
			// The anchor is stored through its ToString text rather than as structured values.
			WriteUnicodeString(data.Anchor.ToString());
			writer.Write(data.Column);
			writer.Write(data.Row);
			writer.Write((byte)data.Checked);
			writer.Write((byte)data.ClipboardFormat);
			writer.Write(data.DropLines);
			writer.Write((byte)data.DropStyle);
			writer.Write(data.DX);
			writer.Write(data.Increment);
			writer.Write(data.Min);
			writer.Write(data.Max);
			writer.Write(data.Val);
			writer.Write(data.Page);
			writer.Write((byte)data.TextHAlign);
			writer.Write((byte)data.TextVAlign);
			writer.Write((byte)data.SelectionType);
			writer.Write(data.Selection);
			WriteVmlMultiSelectedItems(data.SelectedItems);
			// The owning worksheet is pushed as the data context's current sheet while the
			// formulas are converted to binary.
			Worksheet sheet = data.Worksheet;
			if (sheet != null)
				sheet.DataContext.PushCurrentWorksheet(sheet);
			// Pop runs in finally, so the pushed sheet is removed even if a conversion throws.
			// This is skipped when no sheet was pushed.
			try {
				WriteNullableExpressionBinary(data.CameraPictureFormula);
				WriteNullableExpressionBinary(data.LinkedFormula);
				WriteNullableExpressionBinary(data.FormulaMacro);
				WriteNullableExpressionBinary(data.ListItemsSourceRangeFormula);
			}
			finally {
				if (sheet != null)
					sheet.DataContext.PopCurrentWorksheet();
			}
		}
		/// <summary>
		/// A presence flag comes first, then twelve strings, three nullable bools, two nullable
		/// floats, three colors and the optional image.
		/// </summary>
		void WriteVmlShapeImageData(VmlShapeImageData data) {
			writer.Write(data != null);
			if (data == null)
				return;
			WriteUnicodeString(data.Id);
			WriteUnicodeString(data.Title);
			WriteUnicodeString(data.Src);
			WriteUnicodeString(data.AlternateRef);
			WriteUnicodeString(data.BlackLevel);
			WriteUnicodeString(data.CropLeft);
			WriteUnicodeString(data.CropTop);
			WriteUnicodeString(data.CropRight);
			WriteUnicodeString(data.CropBottom);
			WriteUnicodeString(data.Gain);
			WriteUnicodeString(data.Gamma);
			WriteUnicodeString(data.Href);
			WriteNullableBool(data.BiLevel);
			WriteNullableBool(data.Grayscale);
			WriteNullableBool(data.DetectMouseClick);
			WriteNullableFloat(data.Movie);
			WriteNullableFloat(data.OleId);
			WriteColor(data.ChromaKey);
			WriteColor(data.EmbossColor);
			WriteColor(data.RecolorTarget);
			WriteNullableOfficeImage(data.Image);
		}
		/// <summary>
		/// A presence flag comes first, then the four margins in the order left, top, right,
		/// bottom.
		/// </summary>
		void WriteVmlInsetData(VmlInsetData data) {
			writer.Write(data != null);
			if (data == null)
				return;
			writer.Write(data.LeftMargin);
			writer.Write(data.TopMargin);
			writer.Write(data.RightMargin);
			writer.Write(data.BottomMargin);
		}
		/// <summary>
		/// Writes the count and then each selected item. Unlike the optional blocks, this has no
		/// null flag.
		/// </summary>
		void WriteVmlMultiSelectedItems(VmlMultiSelectedItems collection) {
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(collection[i]);
		}
		#endregion
		#endregion
		#region WorkbookGlobals
		/// <summary>
		/// After the header the sections follow in a fixed order: properties, bound sheets, sheet
		/// definitions, external links, defined names, comment authors and supplemental content.
		/// </summary>
		void ExportWorkbookGlobals() {
			WritePartHeader("WorkbookGlobals", 1);
			WriteWorkbookProperties();
			WriteBoundSheets();
			WriteSheetDefinitions(model.SheetDefinitions);
			WriteExternalLinks();
			WriteDefinedNames();
			WriteCommentAuthors();
			WriteSupplementalContent();
		}
		#region Workbook Properties
		/// <summary>
		/// The properties write their own fields first. Encryption, the code name, the five
		/// file-version strings, mail options and the persistent ids follow.
		/// </summary>
		void WriteWorkbookProperties() {
			WorkbookProperties properties = model.Properties;
			properties.Write(writer);
			writer.Write((short)properties.Encryption.Type);
			WriteUnicodeString(properties.Encryption.Password);
			WriteUnicodeString(properties.CodeName);
			WriteUnicodeString(properties.FileVersion.ApplicationName);
			WriteUnicodeString(properties.FileVersion.BuildVersion);
			WriteUnicodeString(properties.FileVersion.CodeName);
			WriteUnicodeString(properties.FileVersion.LastEditedVersion);
			WriteUnicodeString(properties.FileVersion.LowestEditedVersion);
			model.MailOptions.Write(writer);
			WriteWorkbookPropertiesPersistentIds(properties);
		}
		/// <summary>
		/// Only persistent ids are written here: one for the calculation options, then a count and
		/// one id per workbook window.
		/// </summary>
		void WriteWorkbookPropertiesPersistentIds(WorkbookProperties properties) {
			WritePersistentId(properties.CalculationOptions);
			int count = properties.WorkbookWindowPropertiesList.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePersistentId(properties.WorkbookWindowPropertiesList[i]);
		}
		#endregion
		#region Bound Sheets
		/// <summary>
		/// Sheets are written in SheetOrderCollection order. Each one is its type, visibility,
		/// sheet id, persistent id and name.
		/// </summary>
		void WriteBoundSheets() {
			SheetOrderCollection orderCollection = model.SheetOrderCollection;
			int count = orderCollection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				InternalSheetBase item = orderCollection[i];
				writer.Write((short)item.SheetType);
				writer.Write((short)item.VisibleState);
				writer.Write(item.SheetId);
				WritePersistentId(item);
				WriteUnicodeString(item.Name);
			}
		}
		#endregion
		#region Sheet Definitions
		/// <summary>
		/// Used both for the model's definitions and for each external workbook's definitions. Each
		/// record ends with the result of collection.Contains(item).
		/// </summary>
		void WriteSheetDefinitions(SheetDefinitionCollection collection) {
			int count  = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				SheetDefinition item = collection[i];
				WriteUnicodeString(item.SheetNameStart);
				WriteUnicodeString(item.SheetNameEnd);
				writer.Write(item.ExternalReferenceIndex);
				writer.Write(item.ValidReference);
				writer.Write(collection.Contains(item));
			}
		}		
		#endregion
		#region External Links
		/// <summary>
		/// Writes the count, then each link through WriteExternalLink.
		/// </summary>
		void WriteExternalLinks() { 
			ExternalLinkCollection collection = model.ExternalLinks;
			int count  = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ExternalLink item = collection[i];
				WriteExternalLink(item);
			}
		}
		/// <summary>
		/// The IsDataSource flag tells the reader whether a DDE workbook or an ordinary external
		/// workbook follows.
		/// </summary>
		void WriteExternalLink(ExternalLink item) {
			WritePersistentId(item);
			bool isDataSource = item.IsDataSource;
			writer.Write(isDataSource);
			if (isDataSource)
				WriteDdeExternalWorkbook((DdeExternalWorkbook)item.Workbook);
			else
				WriteExternalWorkbook(item.Workbook);
		}
		/// <summary>
		/// The per-sheet data has no count of its own; the reader takes it from the sheet count
		/// written by WriteExternalSheetNames.
		/// </summary>
		void WriteExternalWorkbook(ExternalWorkbook workbook) {
			WriteUnicodeString(workbook.FilePath);
			WriteSheetDefinitions(workbook.SheetDefinitions);
			WriteExternalSheetNames(workbook);
			WriteExternalDefinedNames(workbook);
			int sheetCount = workbook.Sheets.Count;
			for (int i = 0; i < sheetCount; i++)
				WriteExternalSheetData(workbook.Sheets[i]);
		}
		/// <summary>
		/// Each external sheet is written as its sheet id followed by its name.
		/// </summary>
		void WriteExternalSheetNames(ExternalWorkbook workbook) {
			int count = workbook.Sheets.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				writer.Write(workbook.Sheets[i].SheetId);
				WriteUnicodeString(workbook.Sheets[i].Name);
			}
		}
		/// <summary>
		/// The workbook-level defined names come first, then one defined-name block for each sheet
		/// in sheet order.
		/// </summary>
		void WriteExternalDefinedNames(ExternalWorkbook workbook) {
			WriteExternalDefinedNames(workbook.DefinedNames);
			int count = workbook.Sheets.Count;
			for (int i = 0; i < count; i++)
				WriteExternalDefinedNames(workbook.Sheets[i].DefinedNames);
		}
		#endregion
		#endregion
	}
	#endregion
}
