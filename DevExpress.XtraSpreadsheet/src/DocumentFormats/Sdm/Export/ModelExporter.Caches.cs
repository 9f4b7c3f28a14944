/*
 * Serializes the spreadsheet model's shared format and drawing caches into a binary stream through
 * writer, and writes drawing fills, blips, effects, color transforms and gradient stops.
 * ExportDocumentCache writes a "DocumentCache" part header and then every document cache in a
 * fixed order; ExportDrawingCache does the same under a "DrawingCache" header. Most of the cache
 * writers shown write an entry count and then each entry's fields, and skip a fixed number of
 * leading entries, so the count matches the entries actually emitted. Polymorphic drawing objects
 * are written by calling Visit(this), which calls back into this class's visitor methods. Those
 * methods write a type byte and then the fields. Many objects are preceded by WritePersistentId.
 */
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Drawing;
	using System.CodeDom.Compiler;
	using DevExpress.Office;
	using DevExpress.Office.Drawing;
	using DevExpress.Office.DrawingML;
	using DevExpress.Office.History;
	using DevExpress.Office.Model;
	using DevExpress.Office.Utils;
	using DevExpress.Office.Internal;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Model.External;
	using DevExpress.XtraSpreadsheet.Model.History;
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.XtraSpreadsheet.Model.Serialization;
	using DevExpress.Spreadsheet;
	using DevExpress.Office.Services.Implementation;
	using DevExpress.Office.Export;
	using DevExpress.XtraSpreadsheet.Commands;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	#region ModelExporter
	public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor, IDrawingEffectVisitor,
		IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor,
		IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		/// <summary>
		/// The cache writers shown here write no tag of their own, so the order of these calls
		/// decides which bytes belong to which cache. Moving, removing or inserting a call changes
		/// the layout of the whole part.
		/// </summary>
		void ExportDocumentCache() {
			WritePartHeader("DocumentCache", 1);
			WriteColorModelInfoCache();
			WriteRunFontInfoCache();
			WriteCellAlignmentInfoCache();
			WriteBorderInfoCache();
			WriteFillInfoCache();
			WriteUniqueItemsCache(model.Cache.GradientFillInfoCache);
			WriteUniqueItemsCache(model.Cache.GradientStopInfoCache);
			WriteNumberFormatCache();
			WriteCellFormatCache();
			WriteDifferentialFormatCache();
			WriteUniqueItemsCache(model.Cache.MarginInfoCache);
			WriteUniqueItemsCache(model.Cache.PrintSetupInfoCache);
			WriteUniqueItemsCache(model.Cache.GroupAndOutlinePropertiesInfoCache);
			WriteUniqueItemsCache(model.Cache.AutoFilterColumnInfoCache);
			WriteUniqueItemsCache(model.Cache.SortStateInfoCache);
			WriteSortConditionInfoCache();
			WriteUniqueItemsCache(model.Cache.DateGroupingInfoCache);
			WriteUniqueItemsCache(model.Cache.SheetFormatInfoCache);
			WriteTableInfoCache();
			WriteUniqueItemsCache(model.Cache.WindowInfoCache);
			WriteWorksheetProtectionInfoCache();
			WriteDataValidationInfoCache();
			WriteUniqueItemsCache(model.Cache.CalculationOptionsInfoCache);
			WriteTableStyleElementFormatCache();
			WriteConditionalFormattingValueInfoCache();
			WriteConditionalFormattingInfoCache();
			WriteUniqueItemsCache(model.Cache.HeaderFooterInfoCache);
			WriteUniqueItemsCache(model.Cache.HFPictureInfoCache);
			WriteUniqueItemsCache(model.Cache.IgnoredErrorInfoCache);
			WriteUniqueItemsCache(model.Cache.SparklineGroupInfoCache);
			WriteUniqueItemsCache(model.Cache.PivotTableCache);
			WriteUniqueItemsCache(model.Cache.PivotFieldCache);
			WriteSlicersDifferentialFormats();
			WriteDrawingObjectInfoCache();
			WritePictureInfoCache();
			WriteModelShapeInfoCache();
			WriteVmlShapeInfoCache();
			WriteUniqueItemsCache(model.Cache.ChartInfoCache);
			WriteUniqueItemsCache(model.Cache.View3DInfoCache);
			WriteUniqueItemsCache(model.Cache.PictureOptionsInfoCache);
			WriteUniqueItemsCache(model.Cache.DataTableInfoCache);
			WriteUniqueItemsCache(model.Cache.AxisInfoCache);
			WriteUniqueItemsCache(model.Cache.ScalingInfoCache);
			WriteUniqueItemsCache(model.Cache.DisplayUnitInfoCache);
			WriteUniqueItemsCache(model.Cache.ChartViewInfoCache);
			WriteUniqueItemsCache(model.Cache.DataLabelInfoCache);
			WriteUniqueItemsCache(model.Cache.ErrorBarsInfoCache);
			WriteUniqueItemsCache(model.Cache.TrendlineInfoCache);
		}
		/// <summary>
		/// Entry 0 is never written, so the count is one less than the cache size. For example, a
		/// cache of 5 writes 4 and then entries 1 to 4. Each entry is a type byte followed only by
		/// the fields for that type: a color index, an RGB color, or a theme number with a tint.
		/// Any other color type writes just the byte.
		/// </summary>
		void WriteColorModelInfoCache() {
			ColorModelInfoCache cache = model.Cache.ColorModelInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				ColorModelInfo info = cache[i];
				ColorType colorType = info.ColorType;
				writer.Write((byte)colorType);
				switch (colorType) {
					case ColorType.Index:
						writer.Write(info.ColorIndex);
						break;
					case ColorType.Rgb:
						WriteColor(info.Rgb);
						break;
					case ColorType.Theme:
						writer.Write(info.Theme.ToInt());
						writer.Write(info.Tint);
						break;
				}
			}
		}
		/// <summary>
		/// Writes the font fields in a fixed order. Enum properties are narrowed to a byte, and the
		/// other values are written with their own types.
		/// </summary>
		void WriteRunFontInfoCache() {
			RunFontInfoCache cache = model.Cache.FontInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				RunFontInfo info = cache[i];
				WriteUnicodeString(info.Name);
				writer.Write(info.Bold);
				writer.Write(info.Charset);
				writer.Write(info.ColorIndex);
				writer.Write(info.Condense);
				writer.Write(info.Extend);
				writer.Write(info.FontFamily);
				writer.Write(info.Italic);
				writer.Write(info.Outline);
				writer.Write((byte)info.SchemeStyle);
				writer.Write((byte)info.Script);
				writer.Write(info.Shadow);
				writer.Write(info.Size);
				writer.Write(info.StrikeThrough);
				writer.Write(info.TextRotation);
				writer.Write((byte)info.Underline);
			}
		}
		/// <summary>
		/// The alignment enums and reading order are narrowed to one byte each. The indents,
		/// rotation and flags keep their property types.
		/// </summary>
		void WriteCellAlignmentInfoCache() {
			CellAlignmentInfoCache cache = model.Cache.CellAlignmentInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				CellAlignmentInfo info = cache[i];
				writer.Write((byte)info.HorizontalAlignment);
				writer.Write((byte)info.VerticalAlignment);
				writer.Write(info.Indent);
				writer.Write(info.JustifyLastLine);
				writer.Write((byte)info.ReadingOrder);
				writer.Write(info.RelativeIndent);
				writer.Write(info.ShrinkToFit);
				writer.Write(info.TextRotation);
				writer.Write(info.WrapText);
			}
		}
		/// <summary>
		/// The seven line styles come first as bytes, then the flags and packed options, then the
		/// seven color indices in the same side order as the styles.
		/// </summary>
		void WriteBorderInfoCache() {
			BorderInfoCache cache = model.Cache.BorderInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				BorderInfo info = cache[i];
				writer.Write((byte)info.BottomLineStyle);
				writer.Write((byte)info.DiagonalLineStyle);
				writer.Write((byte)info.HorizontalLineStyle);
				writer.Write((byte)info.LeftLineStyle);
				writer.Write((byte)info.RightLineStyle);
				writer.Write((byte)info.TopLineStyle);
				writer.Write((byte)info.VerticalLineStyle);
				writer.Write(info.DiagonalDown);
				writer.Write(info.DiagonalUp);
				writer.Write(info.Outline);
				writer.Write(info.PackedOptions);
				writer.Write(info.BottomColorIndex);
				writer.Write(info.DiagonalColorIndex);
				writer.Write(info.HorizontalColorIndex);
				writer.Write(info.LeftColorIndex);
				writer.Write(info.RightColorIndex);
				writer.Write(info.TopColorIndex);
				writer.Write(info.VerticalColorIndex);
			}
		}
		/// <summary>
		/// The first two entries are skipped rather than one. For example, a cache of 6 writes the
		/// count 4 and then entries 2 to 5.
		/// </summary>
		void WriteFillInfoCache() {
			FillInfoCache cache = model.Cache.FillInfoCache;
			int count = cache.Count;
			writer.Write(count - 2);
			for (int i = 2; i < count; i++) {
				FillInfo info = cache[i];
				writer.Write(info.BackColorIndex);
				writer.Write(info.ForeColorIndex);
				writer.Write((byte)info.PatternType);
			}
		}
		/// <summary>
		/// Entries below DefaultItemCount are left out. For example, with DefaultItemCount 3 and a
		/// count of 5, the count 2 is written and then entries 3 and 4.
		/// </summary>
		void WriteNumberFormatCache() {
			NumberFormatCollection cache = model.Cache.NumberFormatCache;
			int count = cache.Count;
			writer.Write(count - cache.DefaultItemCount);
			for (int i = cache.DefaultItemCount; i < count; i++) {
				NumberFormat info = cache[i];
				// The text comes from GetFormatString with model.DataContext, so the stored string
				// depends on that context, not just on the entry.
				WriteUnicodeString(info.GetFormatString(model.DataContext));
			}
		}
		/// <summary>
		/// Unlike most caches here, every entry is written, starting at index 0, and the full count
		/// is stored.
		/// </summary>
		void WriteCellFormatCache() {
			CellFormatCache cache = model.Cache.CellFormatCache;
			int count = cache.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				CellFormatBase info = cache[i];
				CellFormat cellFormatBase = info as CellFormat;
				// Only CellFormat entries carry a style index. Any other CellFormatBase writes -1
				// in its place, so every record still starts with an int.
				if (cellFormatBase != null)
					writer.Write(cellFormatBase.StyleIndex);
				else
					writer.Write((int)-1);
				writer.Write(info.AlignmentIndex);
				writer.Write(info.BorderIndex);
				writer.Write(info.FlagsIndex);
				writer.Write(info.FontIndex);
				writer.Write(info.NumberFormatIndex);
				writer.Write(info.FillIndex);
				writer.Write(info.GradientFillInfoIndex);
				// The gradient stop list is added only for gradient fills, so record length
				// varies. A gradient with 2 stops adds the count 2 and then two stop info indices
				// after GradientFillInfoIndex.
				ModelFillType fillType = info.Fill.FillType;
				if (fillType == ModelFillType.Gradient) {
					IGradientStopCollection gradientStops = info.Fill.GradientFill.GradientStops;
					writer.Write(gradientStops.Count);
					for (int j = 0; j < gradientStops.Count; j++)
						writer.Write(gradientStops.GetInfoIndex(j));
				}
			}
		}
		/// <summary>
		/// Skips entry 0 and writes each remaining format through WriteDifferentialFormat, the same
		/// routine used for slicer formats.
		/// </summary>
		void WriteDifferentialFormatCache() {
			DifferentialFormatCache cache = model.Cache.DifferentialFormatCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				DifferentialFormat dxf = cache[i];
				WriteDifferentialFormat(dxf);
			}
		}
		/// <summary>
		/// Writes the fixed index and flag fields first, then a fill type byte. A Pattern fill adds
		/// only FillIndex. Every other fill type adds GradientFillInfoIndex, the stop count and one
		/// info index per stop.
		/// </summary>
		void WriteDifferentialFormat(DifferentialFormat dxf) {
			writer.Write(dxf.AlignmentIndex);
			writer.Write(dxf.BorderIndex);
			writer.Write(dxf.FirstFlags.PackedValues);
			writer.Write(dxf.SecondFlags.PackedValues);
			writer.Write(dxf.FontIndex);
			writer.Write(dxf.NumberFormatIndex);
			writer.Write(dxf.NumberFormatId);
			ModelFillType fillType = dxf.Fill.FillType;
			writer.Write((byte)fillType);
			if (fillType == ModelFillType.Pattern) {
				writer.Write(dxf.FillIndex);
			} else {
				writer.Write(dxf.GradientFillInfoIndex);
				IGradientStopCollection gradientStops = dxf.Fill.GradientFill.GradientStops;
				writer.Write(gradientStops.Count);
				for (int j = 0; j < gradientStops.Count; j++)
					writer.Write(gradientStops.GetInfoIndex(j));
			}
		}
		/// <summary>
		/// IconSet and SortBy are narrowed to short here, not to byte as most enums in this file
		/// are.
		/// </summary>
		void WriteSortConditionInfoCache() {
			SortConditionInfoCache cache = model.Cache.SortConditionInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				SortConditionInfo info = cache[i];
				WriteUnicodeString(info.CustomList);
				writer.Write(info.Descending);
				writer.Write(info.IconId);
				writer.Write((short)info.IconSet);
				writer.Write((short)info.SortBy);
			}
		}
		/// <summary>
		/// Each table entry writes its packed values and connection id, then its style name and
		/// comment as Unicode strings.
		/// </summary>
		void WriteTableInfoCache() {
			TableInfoCache cache = model.Cache.TableInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				TableInfo info = cache[i];
				writer.Write(info.PackedValues);
				writer.Write(info.ConnectionId);
				WriteUnicodeString(info.StyleName);
				WriteUnicodeString(info.Comment);
			}
		}
		/// <summary>
		/// Each element format is two indices: a differential format index and a stripe size info
		/// index.
		/// </summary>
		void WriteTableStyleElementFormatCache() {
			TableStyleElementFormatCache cache = model.Cache.TableStyleElementFormatCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				TableStyleElementFormat info = cache[i];
				writer.Write(info.DifferentialFormatIndex);
				writer.Write(info.StripeSizeInfoIndex);
			}
		}
		/// <summary>
		/// Skips the first two entries. Each remaining entry serializes its own fields through its
		/// Write method.
		/// </summary>
		void WriteWorksheetProtectionInfoCache() {
			WorksheetProtectionInfoCache cache = model.Cache.WorksheetProtectionInfoCache;
			int count = cache.Count;
			writer.Write(count - 2);
			for (int i = 2; i < count; i++)
				cache[i].Write(writer);
		}
		/// <summary>
		/// The entry's own Write output comes first. The four message strings are then appended, so
		/// their order here must match the order in which they are read.
		/// </summary>
		void WriteDataValidationInfoCache() {
			DataValidationInfoCache cache = model.Cache.DataValidationInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				DataValidationInfo info = cache[i];
				info.Write(writer);
				WriteUnicodeString(info.ErrorTitle);
				WriteUnicodeString(info.Error);
				WriteUnicodeString(info.PromptTitle);
				WriteUnicodeString(info.Prompt);
			}
		}
		/// <summary>
		/// Skips entry 0. Each value entry writes itself.
		/// </summary>
		void WriteConditionalFormattingValueInfoCache() {
			ConditionalFormattingValueInfoCache cache = model.Cache.ConditionalFormattingValueCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++)
				cache[i].Write(writer);
		}
		/// <summary>
		/// Skips the first three entries. A cache holding exactly 3 writes the count 0, and the
		/// loop does not run.
		/// </summary>
		void WriteConditionalFormattingInfoCache() {
			ConditionalFormattingInfoCache cache = model.Cache.ConditionalFormattingInfoCache;
			int count = cache.Count;
			writer.Write(count - 3);
			for (int i = 3; i < count; i++)
				cache[i].Write(writer);
		}
		/// <summary>
		/// This is a plain list rather than an indexed cache, so every entry from 0 is written
		/// along with the full count.
		/// </summary>
		void WriteSlicersDifferentialFormats() {
			List<DifferentialFormat> formats = model.Cache.SlicerDifferentialFormats;
			int count = formats.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				DifferentialFormat dxf = formats[i];
				WriteDifferentialFormat(dxf);
			}
		}
		/// <summary>
		/// Packed values come first, then six strings in a fixed order.
		/// </summary>
		void WriteDrawingObjectInfoCache() {
			DrawingObjectInfoCache cache = model.Cache.DrawingObjectInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				DrawingObjectInfo info = cache[i];
				info.WritePackedValues(writer);
				WriteUnicodeString(info.Macro);
				WriteUnicodeString(info.Title);
				WriteUnicodeString(info.Description);
				WriteUnicodeString(info.HyperlinkClickTooltip);
				WriteUnicodeString(info.HyperlinkClickTargetFrame);
				WriteUnicodeString(info.HyperlinkClickUrl);
			}
		}
		/// <summary>
		/// Picture entries write their packed values and macro text only.
		/// </summary>
		void WritePictureInfoCache() {
			PictureInfoCache cache = model.Cache.PictureInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				PictureInfo info = cache[i];
				info.WritePackedValues(writer);
				WriteUnicodeString(info.Macro);
			}
		}
		/// <summary>
		/// Shape entries add the text link after the macro.
		/// </summary>
		void WriteModelShapeInfoCache() {
			ModelShapeInfoCache cache = model.Cache.ModelShapeInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				ModelShapeInfo info = cache[i];
				info.WritePackedValues(writer);
				WriteUnicodeString(info.Macro);
				WriteUnicodeString(info.TextLink);
			}
		}
		/// <summary>
		/// Colors go through WriteColor. The remaining fields are written in a fixed order.
		/// </summary>
		void WriteVmlShapeInfoCache() {
			VmlShapeInfoCache cache = model.Cache.VmlShapeInfoCache;
			int count = cache.Count;
			writer.Write(count - 1);
			for (int i = 1; i < count; i++) {
				VmlShapeInfo info = cache[i];
				WriteUnicodeString(info.Type);
				WriteColor(info.FillColor);
				// The nullable Filled value is stored as a presence flag. The bool follows only
				// when the flag is true, so an entry without a value is one byte shorter.
				writer.Write(info.Filled.HasValue);
				if (info.Filled.HasValue)
					writer.Write(info.Filled.Value);
				writer.Write((byte)info.InsetMode);
				WriteColor(info.StrokeColor);
				writer.Write(info.StrokeWeight);
				writer.Write(info.Stroked);
				writer.Write(info.LockAspectRatio);
			}
		}
		/// <summary>
		/// Drawing caches follow their own part header in a fixed sequence, and all of them go
		/// through WriteUniqueItemsCache.
		/// </summary>
		void ExportDrawingCache() {
			WritePartHeader("DrawingCache", 1);
			WriteUniqueItemsCache(model.DrawingCache.DrawingColorModelInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.DrawingBlipFillInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.DrawingBlipTileInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.DrawingGradientFillInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.OutlineInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.Scene3DPropertiesInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.Scene3DRotationInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.DrawingTextCharacterInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.DrawingTextParagraphInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.DrawingTextSpacingInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.DrawingTextBodyInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.ShapeStyleInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.CommonDrawingLocksInfoCache);
			WriteUniqueItemsCache(model.DrawingCache.ShapePropertiesInfoCache);
		}
		/// <summary>
		/// The fill type byte is written before whatever the fill's Visit writes, which calls back
		/// into this class's fill visitor.
		/// </summary>
		void WriteDrawingFill(IDrawingFill fill) {
			writer.Write((byte)fill.FillType);
			fill.Visit(this);
		}
		/// <summary>
		/// Writes the fill's id and two info indices, then the source and fill rectangles, then the
		/// blip itself.
		/// </summary>
		void WriteBlipFill(DrawingBlipFill blipFill) {
			WritePersistentId(blipFill);
			writer.Write(blipFill.FillInfoIndex);
			writer.Write(blipFill.TileInfoIndex);
			WriteRectangleOffset(blipFill.SourceRectangle);
			WriteRectangleOffset(blipFill.FillRectangle);
			WriteBlip(blipFill.Blip);
		}
		/// <summary>
		/// Offsets are written in the order bottom, left, right, top.
		/// </summary>
		void WriteRectangleOffset(RectangleOffset rectangleOffset) {
			writer.Write(rectangleOffset.BottomOffset);
			writer.Write(rectangleOffset.LeftOffset);
			writer.Write(rectangleOffset.RightOffset);
			writer.Write(rectangleOffset.TopOffset);
		}
		/// <summary>
		/// The blip's image gets its own persistent id ahead of the nullable image data. The blip's
		/// effects list follows last.
		/// </summary>
		void WriteBlip(DrawingBlip blip) {
			WritePersistentId(blip);
			writer.Write(blip.Embedded);
			writer.Write((byte)blip.CompressionState);
			WriteUnicodeString(blip.Link);
			WritePersistentId(blip.Image);
			WriteNullableOfficeImage(blip.Image);
			WriteDrawingEffects(blip.Effects);
		}
		/// <summary>
		/// The count precedes the effects. A ContainerEffect written through WriteContainerEffect
		/// calls this again for its inner list, so nested effects are written depth first inside
		/// their container.
		/// </summary>
		void WriteDrawingEffects(DrawingEffectCollection collection) {
			WritePersistentId(collection);
			writer.Write(collection.Count);
			foreach (IDrawingEffect item in collection)
				WriteDrawingEffect(item);
		}
		/// <summary>
		/// Visit dispatches to one of the IDrawingEffectVisitor methods below. Each of those writes
		/// its DrawingEffectType byte before its fields.
		/// </summary>
		void WriteDrawingEffect(IDrawingEffect item) {
			WritePersistentId(item);
			item.Visit(this);
		}
		/// <summary>
		/// The two flags, type byte and name come before the nested effects list.
		/// </summary>
		void WriteContainerEffect(ContainerEffect effect) {
			WritePersistentId(effect);
			writer.Write(effect.HasEffectsList);
			writer.Write(effect.ApplyEffectList);
			writer.Write((byte)effect.Type);
			WriteUnicodeString(effect.Name);
			WriteDrawingEffects(effect.Effects);
		}
		void WriteScalingFactorInfo(ScalingFactorInfo info) {
			writer.Write(info.Horizontal);
			writer.Write(info.Vertical);
		}
		void WriteSkewAnglesInfo(SkewAnglesInfo info) {
			writer.Write(info.Horizontal);
			writer.Write(info.Vertical);
		}
		void WriteReflectionOpacityInfo(ReflectionOpacityInfo info) {
			writer.Write(info.StartOpacity);
			writer.Write(info.StartPosition);
			writer.Write(info.EndOpacity);
			writer.Write(info.EndPosition);
			writer.Write(info.FadeDirection);
		}
		void WriteOffsetShadowInfo(OffsetShadowInfo info) {
			writer.Write(info.Distance);
			writer.Write(info.Direction);
		}
		/// <summary>
		/// Writes the offset, scale and skew blocks first, then the alignment byte, blur radius and
		/// rotate flag.
		/// </summary>
		void WriteOuterShadowEffectInfo(OuterShadowEffectInfo info) {
			WriteOffsetShadowInfo(info.OffsetShadow);
			WriteScalingFactorInfo(info.ScalingFactor);
			WriteSkewAnglesInfo(info.SkewAngles);
			writer.Write((byte)info.ShadowAlignment);
			writer.Write(info.BlurRadius);
			writer.Write(info.RotateWithShape);
		}
		/// <summary>
		/// A drawing color is its id, its index, and then its transform list. Each transform is
		/// written through its own Visit callback.
		/// </summary>
		void WriteDrawingColor(DrawingColor color) {
			WritePersistentId(color);
			writer.Write(color.Index);
			WriteColorTransforms(color.Transforms);
		}
		void WriteColorTransforms(ColorTransformCollection collection) {
			WritePersistentId(collection);
			writer.Write(collection.Count);
			foreach (ColorTransformBase item in collection)
				WriteColorTransform(item);
		}
		void WriteColorTransform(ColorTransformBase item) {
			WritePersistentId(item);
			item.Visit(this);
		}
		/// <summary>
		/// Each stop writes its own id and color before its position.
		/// </summary>
		void WriteGradientStops(GradientStopCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				DrawingGradientStop item = collection[i];
				WriteDrawingGradientStop(item);
			}
		}
		void WriteDrawingGradientStop(DrawingGradientStop item) {
			WritePersistentId(item);
			WriteDrawingColor(item.Color);
			writer.Write(item.Position);
		}
		/// <summary>
		/// These three effects have no fields, so the type byte is their whole record.
		/// </summary>
		void IDrawingEffectVisitor.AlphaCeilingEffectVisit() {
			writer.Write((byte)DrawingEffectType.AlphaCeiling);
		}
		void IDrawingEffectVisitor.AlphaFloorEffectVisit() {
			writer.Write((byte)DrawingEffectType.AlphaFloor);
		}
		void IDrawingEffectVisitor.GrayScaleEffectVisit() {
			writer.Write((byte)DrawingEffectType.GrayScale);
		}
		/// <summary>
		/// Writes the scaling and skew blocks, then the horizontal and vertical coordinate shifts.
		/// </summary>
		void IDrawingEffectVisitor.Visit(TransformEffect drawingEffect) {
			writer.Write((byte)DrawingEffectType.Transform);
			WriteScalingFactorInfo(drawingEffect.ScalingFactor);
			WriteSkewAnglesInfo(drawingEffect.SkewAngles);
			writer.Write(drawingEffect.CoordinateShift.Horizontal);
			writer.Write(drawingEffect.CoordinateShift.Vertical);
		}
		void IDrawingEffectVisitor.Visit(TintEffect drawingEffect) {
			writer.Write((byte)DrawingEffectType.Tint);
			writer.Write(drawingEffect.Hue);
			writer.Write(drawingEffect.Amount);
		}
		/// <summary>
		/// The replacement color is written with its own persistent id and transforms through
		/// WriteDrawingColor.
		/// </summary>
		void IDrawingEffectVisitor.Visit(SolidColorReplacementEffect drawingEffect) {
			writer.Write((byte)DrawingEffectType.SolidColorReplacement);
			WriteDrawingColor(drawingEffect.Color);
		}
		void IDrawingEffectVisitor.Visit(SoftEdgeEffect drawingEffect) {
			writer.Write((byte)DrawingEffectType.SoftEdge);
			writer.Write(drawingEffect.Radius);
		}
		void IDrawingEffectVisitor.Visit(RelativeOffsetEffect drawingEffect) {
			writer.Write((byte)DrawingEffectType.RelativeOffset);
			writer.Write(drawingEffect.OffsetX);
			writer.Write(drawingEffect.OffsetY);
		}
		/// <summary>
		/// Writes the reflection opacity block, then the full outer shadow block that the
		/// reflection reuses.
		/// </summary>
		void IDrawingEffectVisitor.Visit(ReflectionEffect drawingEffect) {
			writer.Write((byte)DrawingEffectType.Reflection);
			WriteReflectionOpacityInfo(drawingEffect.ReflectionOpacity);
			WriteOuterShadowEffectInfo(drawingEffect.OuterShadowEffectInfo);
		}
		/// <summary>
		/// The color comes before the preset type byte, and the offset block comes last.
		/// </summary>
		void IDrawingEffectVisitor.Visit(PresetShadowEffect drawingEffect) {
			writer.Write((byte)DrawingEffectType.PresetShadow);
			WriteDrawingColor(drawingEffect.Color);
			writer.Write((byte)drawingEffect.Type);
			WriteOffsetShadowInfo(drawingEffect.OffsetShadow);
		}
	}
	#endregion
}
