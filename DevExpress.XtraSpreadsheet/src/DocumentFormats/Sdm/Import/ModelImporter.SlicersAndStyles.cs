/*
 * Reads slicers, slicer caches, the style sheet and many small values from a sequential binary
 * stream into the spreadsheet model. Every method pulls fields from the shared reader in a fixed
 * order, so the reads must match the written layout exactly; one extra or missing read misaligns
 * everything after it. Most objects are paired with a stream id through RegisterHistoryTarget, so
 * history records read later can refer to them. Slicer caches must be in model.SlicerCaches before
 * slicers are read, because slicers find their cache by index. The helpers near the end decode
 * flag-prefixed nullable values, strings, colors, ranges and expressions, and the VML section
 * rebuilds a sheet's legacy drawing.
 */
#region Using Directives

using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections.Generic;

using DevExpress.Office.Drawing;
using DevExpress.Office.Export.Svg;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.Office.Model.History;
using DevExpress.Utils;
using System.Numerics;
using DevExpress.Services.Implementation;
using Table = DevExpress.XtraSpreadsheet.Model.Table;
using Worksheet = DevExpress.XtraSpreadsheet.Model.Worksheet;
#endregion
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	#region ModelImporter
	public partial class ModelImporter: IHistoryReader {
		#region ReadSlicers
		/// <summary>
		/// No sheet count is read here, so the stream must hold exactly one slicer block per
		/// existing sheet, in the order of model.Sheets: a collection id, a slicer count, then that
		/// many slicer records.
		/// </summary>
		void ImportSlicers() {
			for (int i = 0; i < model.Sheets.Count; i++) {
				Worksheet sheet = model.Sheets[i];
				SlicerCollection slicers = sheet.Slicers;
				// The collection's id comes before its count, so the collection is registered
				// before any of its slicers.
				RegisterHistoryTarget(reader.ReadInt32(), slicers);
				int count = reader.ReadInt32();
				for (int k = 0; k < count; k++) {
					Slicer slicer = ReadSlicer(sheet);
					sheet.Slicers.AddCore(slicer);
				}
			}
		}
		Slicer ReadSlicer(Worksheet sheet) {
			int id = reader.ReadInt32();
			string name = ReadUnicodeString();
			int cacheIndex = reader.ReadInt32();
			SlicerCache cache = model.SlicerCaches[cacheIndex];
			Slicer result = new Slicer(name, cache);
			result.Locked = reader.ReadBoolean();
			result.ShowCaption = reader.ReadBoolean();
			result.StartItem = reader.ReadInt32();
			result.RowHeight = reader.ReadInt32();
			result.ColumnCount = reader.ReadInt32();
			result.OlapLevel = reader.ReadInt32();
			result.Caption = ReadUnicodeString();
			result.StyleName = ReadUnicodeString();
			int floatingObjectIndex = reader.ReadInt32();
			result.FloatingObject = sheet.DrawingObjects[floatingObjectIndex] as SlicerFloatingObject;
			result.FloatingObject.Slicer = result;
			RegisterHistoryTarget(id, result);
			return result;
		}
		/// <summary>
		/// Same record layout as ReadSlicer, but without the cache index and drawing-object index:
		/// the caller supplies the cache, and no drawing object is linked.
		/// </summary>
		Slicer ReadSlicerForHistory(Worksheet sheet, SlicerCache cache) {
			int id = reader.ReadInt32();
			string name = ReadUnicodeString();
			Slicer result = new Slicer(name, cache);
			result.Locked = reader.ReadBoolean();
			result.ShowCaption = reader.ReadBoolean();
			result.StartItem = reader.ReadInt32();
			result.RowHeight = reader.ReadInt32();
			result.ColumnCount = reader.ReadInt32();
			result.OlapLevel = reader.ReadInt32();
			result.Caption = ReadUnicodeString();
			result.StyleName = ReadUnicodeString();
			RegisterHistoryTarget(id, result);
			return result;
		}
		/// <summary>
		/// The part header must read "SlicerCache" with version 1. After it come the collection id,
		/// a count and the cache records.
		/// </summary>
		void ImportSlicerCaches() {
			ReadPartHeader("SlicerCache", 1);
			RegisterHistoryTarget(reader.ReadInt32(), model.SlicerCaches);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				SlicerCache cache = ReadSlicerCache();
				model.SlicerCaches.AddCore(cache);
			}
		}
		/// <summary>
		/// One boolean picks a table-based or pivot-based cache. The cache's own id is registered
		/// only after its nested parts are read, so ids inside those parts are registered first.
		/// </summary>
		SlicerCache ReadSlicerCache() {
			int id = reader.ReadInt32();
			string name = ReadUnicodeString();
			bool sourceIsTable = reader.ReadBoolean();
			SlicerCache result = null;
			if (sourceIsTable) {
				result = ReadTableSlicerCache(name);
			} else {
				result = ReadPivotSlicerCache(name);
			}
			RegisterHistoryTarget(id, result);
			return result;
		}
		/// <summary>
		/// The sheet is found by its id, but the table and column are found by position. The enums
		/// are stored as single bytes.
		/// </summary>
		TableSlicerCache ReadTableSlicerCache(string name) {
			Worksheet sheet = model.Sheets.GetById(reader.ReadInt32());
			Table table = sheet.Tables[reader.ReadInt32()];
			TableColumn column = table.Columns[reader.ReadInt32()];
			TableSlicerCache result = new TableSlicerCache(name, column);
			result.SortOrder = (SlicerCacheSortOrder)reader.ReadByte();
			result.CustomListSort = reader.ReadBoolean();
			result.CrossFilter = (SlicerCacheCrossFilter)reader.ReadByte();
			return result;
		}
		/// <summary>
		/// Separate locals fix the read order: the pivot table list, then the cache data, then the
		/// source name.
		/// </summary>
		PivotSlicerCache ReadPivotSlicerCache(string name) {
			SlicerCachePivotTableCollection pivotTables = ReadSlicerCachePivotTables();
			ISlicerCacheData data = ReadSlicerCacheDataBase();
			string sourceName = ReadUnicodeString();
			return new PivotSlicerCache(name, sourceName, pivotTables, data);
		}
		/// <summary>
		/// Each entry is a sheet id plus a pivot table index within that sheet, so pivot tables
		/// must already be imported.
		/// </summary>
		SlicerCachePivotTableCollection ReadSlicerCachePivotTables() {
			SlicerCachePivotTableCollection result = new SlicerCachePivotTableCollection(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				Worksheet sheet = model.Sheets.GetById(reader.ReadInt32());
				PivotTable pivotTable = sheet.PivotTables[reader.ReadInt32()];
				result.AddCore(pivotTable);
			}
			return result;
		}
		ISlicerCacheData ReadSlicerCacheDataBase() {
			bool olap = reader.ReadBoolean();
			if (olap)
				return ReadOlapSlicerCacheData();
			else
				return ReadSlicerCacheData();
		}
		/// <summary>
		/// The id is registered before levels and selections are read. The pivot cache index points
		/// into model.PivotCaches, which must already be filled.
		/// </summary>
		OlapSlicerCacheData ReadOlapSlicerCacheData() {
			int id = reader.ReadInt32();
			int pivotCacheIndex = reader.ReadInt32();
			PivotCache cache = model.PivotCaches[pivotCacheIndex];
			OlapSlicerCacheData result = new OlapSlicerCacheData(cache);
			RegisterHistoryTarget(id, result);
			ReadOlapSlicerCacheLevels(result.Levels);
			ReadOlapSlicerCacheSelections(result.Selections);
			return result;
		}
		void ReadOlapSlicerCacheLevels(OlapSlicerCacheLevels levels) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				OlapSlicerCacheLevel level = ReadOlapSlicerCacheLevel();
				levels.Add(level);
			}
		}
		OlapSlicerCacheLevel ReadOlapSlicerCacheLevel() {
			// C# evaluates arguments left to right, so the two strings and then the int are read
			// in parameter order. Reordering the arguments changes what each stream field means.
			OlapSlicerCacheLevel level = new OlapSlicerCacheLevel(ReadUnicodeString(), ReadUnicodeString(), reader.ReadInt32());
			ReadOlapSlicerCacheRanges(level.Ranges);
			// Sort order and cross filter follow the level's ranges in the stream.
			level.SortOrder = (OlapSlicerCacheSortOrder)reader.ReadByte();
			level.CrossFilter = (SlicerCacheCrossFilter)reader.ReadByte();
			return level;
		}
		void ReadOlapSlicerCacheRanges(OlapSlicerCacheRanges ranges) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				OlapSlicerCacheRange range = ReadOlapSlicerCacheRange();
				ranges.Add(range);
			}
		}
		OlapSlicerCacheRange ReadOlapSlicerCacheRange() {
			// The range's int is read before its item list.
			OlapSlicerCacheRange result = new OlapSlicerCacheRange(reader.ReadInt32());
			ReadOlapSlicerCacheItems(result.Items);
			return result;
		}
		void ReadOlapSlicerCacheItems(OlapSlicerCacheItemCollection items) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				OlapSlicerCacheItem item = ReadOlapSlicerCacheItem();
				items.Add(item);
			}
		}
		OlapSlicerCacheItem ReadOlapSlicerCacheItem() {
			// The two constructor strings are read first. The object initializer runs after the
			// constructor, so Caption is the third string.
			OlapSlicerCacheItem item = new OlapSlicerCacheItem(ReadUnicodeString(), ReadUnicodeString()) { Caption = ReadUnicodeString() };
			item.NoData = reader.ReadBoolean();
			return item;
		}
		void ReadOlapSlicerCacheSelections(OlapSlicerCacheSelections selections) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				OlapSlicerCacheSelection selection = ReadOlapSlicerCacheSelection();
				selections.Add(selection);
			}
		}
		OlapSlicerCacheSelection ReadOlapSlicerCacheSelection() {
			return new OlapSlicerCacheSelection(ReadUnicodeString(), ReadUnicodeString());
		}
		/// <summary>
		/// Same id and pivot-cache pattern as the OLAP variant. Four trailing fields follow the
		/// item list.
		/// </summary>
		SlicerCacheData ReadSlicerCacheData() {
			int id = reader.ReadInt32();
			int pivotCacheIndex = reader.ReadInt32();
			PivotCache cache = model.PivotCaches[pivotCacheIndex];
			SlicerCacheData result = new SlicerCacheData(cache);
			RegisterHistoryTarget(id, result);
			ReadSlicerCacheItems(result.Items);
			result.SortOrder = (SlicerCacheSortOrder)reader.ReadByte();
			result.CustomListSort = reader.ReadBoolean();
			result.ShowMissing = reader.ReadBoolean();
			result.CrossFilter = (SlicerCacheCrossFilter)reader.ReadByte();
			return result;
		}
		void ReadSlicerCacheItems(SlicerCacheItemCollection items) {
			// The item collection has its own id, read before the item count.
			RegisterHistoryTarget(reader.ReadInt32(), items);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				SlicerCacheItem item = ReadSlicerCacheItem();
				items.AddCore(item);
			}
		}
		SlicerCacheItem ReadSlicerCacheItem() {
			// The item's id comes before the int passed to its constructor, and it is registered
			// before its flags are set.
			int id = reader.ReadInt32();
			SlicerCacheItem result = new SlicerCacheItem(reader.ReadInt32(), model);
			RegisterHistoryTarget(id, result);
			result.Selected = reader.ReadBoolean();
			result.NoData = reader.ReadBoolean();
			return result;
		}
		#endregion
		#region ReadStyles
		/// <summary>
		/// The parts follow a fixed order: default cell format index, palette, cell styles, table
		/// styles, slicer styles, theme.
		/// </summary>
		void ImportStyleSheet() {
			ReadPartHeader("StyleSheet", 1);
			model.StyleSheet.DefaultCellFormatIndex = reader.ReadInt32();
			ReadPalette();
			ReadCellStyles();
			ReadTableStyles();
			ReadSlicerStyles();
			ReadOfficeTheme();
		}
		void ReadPalette() {
			Palette palette = model.StyleSheet.Palette;
			bool nonStandard = reader.ReadBoolean();
			// When the flag is false, the palette is left unchanged and no colors are read.
			if (!nonStandard)
				return;
			// Only entries 8 through 63 are read, 56 colors in all; entries 0 to 7 are never taken
			// from the stream.
			for (int i = 8; i <= 63; i++)
				palette[i] = ReadColor();
		}
		void ReadCellStyles() {
			CellStyleCollection cellStyles = model.StyleSheet.CellStyles;
			RegisterHistoryTarget(reader.ReadInt32(), cellStyles);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				int id = reader.ReadInt32();
				bool hidden = reader.ReadBoolean();
				bool noCustomBuiltIn = reader.ReadBoolean();
				int outlineLevel = reader.ReadInt32();
				int formatIndex = reader.ReadInt32();
				string name = ReadUnicodeString();
				// int.MinValue marks that no built-in id was stored. builtInId and customBuiltIn
				// are present only when noCustomBuiltIn is true or outlineLevel is positive.
				int builtInId = int.MinValue;
				bool customBuiltIn = false;
				if (noCustomBuiltIn || outlineLevel > 0) {
					builtInId = reader.ReadInt32();
					customBuiltIn = reader.ReadBoolean();
				}
				// A visible style with built-in id 0 updates the existing entry at cellStyles[0]
				// instead of adding a new one. That entry must already be a BuiltInCellStyle or
				// the cast throws. A hidden style with id 0 takes the else branch and is added as
				// a new style.
				if (builtInId == 0 && !hidden) {
					BuiltInCellStyle builtInCellStyle = (BuiltInCellStyle)cellStyles[0];
					builtInCellStyle.AssignCellStyleFormatIndex(formatIndex);
					builtInCellStyle.SetCustomBuiltInCore(customBuiltIn);
					builtInCellStyle.AssignStyleIndex(0);
					RegisterHistoryTarget(id, builtInCellStyle);
				} else {
					// The format is looked up by index in CellFormatCache and cast to
					// CellStyleFormat, so that cache must be filled before style sheet import.
					CellStyleFormat format = (CellStyleFormat)model.Cache.CellFormatCache[formatIndex];
					CellStyleBase cellStyle;
					// Three cases follow. Ids accepted by the outline check build an
					// OutlineCellStyle, with builtInId == 1 passed as a flag. Any other stored id
					// builds a BuiltInCellStyle. int.MinValue builds a CustomCellStyle under the
					// read name. For example, noCustomBuiltIn false with outlineLevel 0 reads no
					// id and yields a custom style.
					if (BuiltInCellStyleCalculator.IsValidateOutlineBuildInId(builtInId))
						cellStyle = new OutlineCellStyle(model, builtInId == 1, outlineLevel, format) { CustomBuiltIn = customBuiltIn };
					else if (builtInId != int.MinValue) {
						cellStyle = new BuiltInCellStyle(model, builtInId, format);
						((BuiltInCellStyle)cellStyle).SetCustomBuiltInCore(customBuiltIn);
					}
					else
						cellStyle = new CustomCellStyle(model, name, format);
					// The hidden flag is applied to every newly created style before it is added,
					// and the history id is registered after the add.
					cellStyle.SetHiddenCore(hidden);
					cellStyles.Add(cellStyle);
					RegisterHistoryTarget(id, cellStyle);
				}
			}
		}
		void ReadTableStyles() {
			TableStyleCollection tableStyles = model.StyleSheet.TableStyles;
			RegisterHistoryTarget(reader.ReadInt32(), tableStyles);
			int count = reader.ReadInt32();
			// The count is read before clearing, and all existing table styles are dropped, so the
			// stream must carry the complete set.
			tableStyles.ClearAllCore();
			for (int i = 0; i < count; i++) {
				TableStyle tableStyle = ReadTableStyle();
				tableStyles.AddCore(tableStyle);
			}
		}
		TableStyle ReadTableStyle() {
			int id = reader.ReadInt32();
			// builtIn stays null unless the flag says an id follows. TableStyleName.Create
			// combines it with the display name.
			int? builtIn = null;
			bool hasBuiltInValue = reader.ReadBoolean();
			if (hasBuiltInValue)
				builtIn = reader.ReadInt32();
			string displayName = ReadUnicodeString();
			TableStyleElementIndexTableType tableType = (TableStyleElementIndexTableType)reader.ReadInt32();
			TableStyleName name = TableStyleName.Create(builtIn, displayName);
			TableStyle result = new TableStyle(model, name, tableType);
			result.IsHidden = reader.ReadBoolean();
			// Exactly 28 format indexes are read with no count prefix, so this number must match
			// the written layout.
			for (int i = 0; i < 28; i++)
				result.FormatIndexes[i] = reader.ReadInt32();
			RegisterHistoryTarget(id, result);
			return result;
		}
		void ReadSlicerStyles() {
			SlicerStyleCollection styles = model.StyleSheet.SlicerStyles;
			// The default style name is read before the collection is cleared. Slicer styles get
			// no history ids.
			styles.DefaultSlicerStyleName = ReadUnicodeString();
			styles.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				SlicerStyle style = ReadSlicerStyle();
				styles.Add(style);
			}
		}
		SlicerStyle ReadSlicerStyle() {
			SlicerStyle style = new SlicerStyle(ReadUnicodeString());
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				SlicerStyleElement element = ReadSlicerStyleElement();
				style.Elements.Add(element);
			}
			return style;
		}
		/// <summary>
		/// Each element is one type byte followed by an int differential format index.
		/// </summary>
		SlicerStyleElement ReadSlicerStyleElement() {
			SlicerStyleElement result = new SlicerStyleElement();
			result.Type = (SlicerStyleElementType)reader.ReadByte();
			result.DifferentialFormatIndex = reader.ReadInt32();
			return result;
		}
		void ReadOfficeTheme() {
			int count = reader.ReadInt32();
			// A zero length means no theme bytes were stored, and the Office 2007 preset is used
			// instead.
			if (count == 0) {
				model.OfficeTheme = OfficeThemeBuilder<DocumentFormat>.CreateTheme(OfficeThemePreset.Office2007);
				return;
			}
			// The stored bytes are wrapped in a memory stream and handed to XlsThemeImporter,
			// which is built on the model.
			byte[] bytes = reader.ReadBytes(count);
			using (MemoryStream inStream = new MemoryStream(bytes)) {
				XlsThemeImporter importer = new XlsThemeImporter(model);
				importer.Import(inStream);
			}
		}
		#endregion
		/// <summary>
		/// The signature is read as exactly as many ASCII bytes as the expected text has
		/// characters. The version that follows must be exactly 1.
		/// </summary>
		void ReadSignature() {
			byte[] bytesSignature = reader.ReadBytes("SpreadsheetDocumentModel".Length);
			string actualSignature = Encoding.ASCII.GetString(bytesSignature);
			if (actualSignature != "SpreadsheetDocumentModel")
				throw new InvalidDataException("Wrong stream format!");
			int actualVersion = reader.ReadInt32();
			if (actualVersion != 1)
				throw new InvalidDataException("Wrong stream version!");
		}
		/// <summary>
		/// Any version from 1 up to expectedVersion is accepted and returned. For example, with
		/// expectedVersion 1, a stored version of 2 or 0 throws.
		/// </summary>
		int ReadPartHeader(string expectedSignature, int expectedVersion) {
			byte[] bytesSignature = reader.ReadBytes(expectedSignature.Length);
			string actualSignature = Encoding.ASCII.GetString(bytesSignature);
			if (actualSignature != expectedSignature)
				throw new InvalidDataException(string.Format("Wrong stream format! ({0})", expectedSignature));
			int actualVersion = reader.ReadInt32();
			if (actualVersion < 1 || actualVersion > expectedVersion)
				throw new InvalidDataException(string.Format("Wrong stream version! ({0})", expectedSignature));
			return actualVersion;
		}
		#region CheckEmptyContent
		/// <summary>
		/// A model with no sheets gets one new worksheet, marked selected, so the document is never
		/// left without a sheet.
		/// </summary>
		void CheckEmptyContent() {
			if (model.Sheets.Count == 0) {
				Worksheet sheet = new Worksheet(model);
				sheet.IsSelected = true;
				model.Sheets.Add(sheet);
			}
		}
		#endregion
		#region Primitive types
		/// <summary>
		/// The length prefix counts bytes of UTF-16 little-endian text, not characters: "ab" is
		/// stored as length 4. Zero yields an empty string and a negative length yields null, so
		/// the two stay distinct.
		/// </summary>
		string ReadUnicodeString() {
			int length = reader.ReadInt32();
			if (length > 0) {
				byte[] bytes = reader.ReadBytes(length);
				return Encoding.Unicode.GetString(bytes);
			}
			else if (length >= 0)
				return string.Empty;
			else
				return null; 
		}
		/// <summary>
		/// Each item is made with the parameterless constructor and reads its own fields from the
		/// reader before it is added to the cache.
		/// </summary>
		void ReadUniqueItemsCache<T> (UniqueItemsCache<T> cache) where T : ISupportsBinaryReadWrite, ISupportsSizeOf, ICloneable<T>, new() {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				T item = new T();
				item.Read(reader);
				cache.AddItem(item);
			}
		}
		/// <summary>
		/// Type byte 1 is a double, 2 a shared-string index, 3 an inline string, 4 a boolean and 5
		/// an error code byte. Any other byte reads nothing more and returns a default
		/// VariantValue.
		/// </summary>
		VariantValue ReadVariantValue() {
			VariantValue result = new VariantValue();
			byte valueType = reader.ReadByte();
			if (valueType == 1)
				result.NumericValue = reader.ReadDouble();
			else if (valueType == 2)
				result.SetSharedString(model.SharedStringTable, new SharedStringIndex(reader.ReadInt32()));
			else if (valueType == 3)
				result.InlineTextValue = ReadUnicodeString();
			else if (valueType == 4)
				result.BooleanValue = reader.ReadBoolean();
			else if (valueType == 5)
				result.ErrorValue = ErrorConverter.ErrorCodeToCellError(reader.ReadByte());
			return result;
		}
		/// <summary>
		/// Type byte 0 is an empty color, 1 a known-color Int16 and 2 a color name. Any other byte
		/// is followed by a 32-bit ARGB value.
		/// </summary>
		Color ReadColor() {
			byte valueType = reader.ReadByte();
			if (valueType == 0)
				return DXColor.Empty;
			else if (valueType == 1)
				return Color.FromKnownColor((KnownColor)reader.ReadInt16());
			else if (valueType == 2)
				return Color.FromName(ReadUnicodeString());
			return Color.FromArgb(reader.ReadInt32());
		}
		CellRange ReadCellRange(Worksheet sheet) {
			// A leading true flag means null, and then no positions follow.
			bool isNull = reader.ReadBoolean();
			if (isNull)
				return null;
			CellPosition topLeft = CellPosition.Read(reader);
			CellPosition bottomRight = CellPosition.Read(reader);
			return new CellRange(sheet, topLeft, bottomRight);
		}
		CellRange ReadCellRangeWithSheet() {
			Worksheet sheet = GetTargetWorksheet();
			return ReadCellRange(sheet);
		}
		/// <summary>
		/// A count of 1 returns a plain CellRange. Any other count, including 0, builds a
		/// CellUnion. Each inner range carries its own null flag.
		/// </summary>
		CellRangeBase ReadCellRangeBase(Worksheet sheet) {
			bool isNull = reader.ReadBoolean();
			if (isNull)
				return null;
			int count = reader.ReadInt32();
			if (count == 1)
				return ReadCellRange(sheet);
			List<CellRangeBase> ranges = new List<CellRangeBase>(count);
			for (int i = 0; i < count; i++)
				ranges.Add(ReadCellRange(sheet));
			return new CellUnion(sheet, ranges);
		}
		ParsedExpression ReadExpressionBinary() {
			int byteLength = reader.ReadInt32();
			// A zero length gives an empty ParsedExpression, not null.
			// ReadNullableExpressionBinary uses its own flag to produce null.
			if (byteLength == 0)
				return new ParsedExpression();
			byte[] bytes = reader.ReadBytes(byteLength);
			return model.DataContext.RPNContext.BinaryToExpression(bytes);
		}
		ParsedExpression ReadNullableExpressionBinary() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue)
				return ReadExpressionBinary();
			return null;
		}
		/// <summary>
		/// The id is read first and registered last. The expression, cached value and formula text
		/// are read in that order.
		/// </summary>
		void ReadFormulaData(FormulaData formulaData) {
			int id = reader.ReadInt32();
			formulaData.SetExpressionWithoutNotifications(ReadNullableExpressionBinary());
			formulaData.CachedValue = ReadVariantValue();
			formulaData.SetFormulaBodyTemporarily(ReadUnicodeString());
			RegisterHistoryTarget(id, formulaData);
		}
		/// <summary>
		/// Each nullable helper below reads one presence flag, and the value bytes follow only when
		/// it is true.
		/// </summary>
		byte[] ReadByteArray() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				int length = reader.ReadInt32();
				return reader.ReadBytes(length);
			}
			return null;
		}
		int[] ReadIntArray() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				int num = reader.ReadInt32();
				int[] arr = new int[num];
				for (int i = 0; i < num; i++)
					arr[i] = reader.ReadInt32();
				return arr;
			}
			return null;
		}
		int?[] ReadIntNullableArray() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				int num = reader.ReadInt32();
				int?[] arr = new int?[num];
				for (int i = 0; i < num; i++) {
					// Each element has its own presence flag, so the array may mix null and
					// present values.
					bool hasValue2 = reader.ReadBoolean();
					if (hasValue2)
						arr[i] = reader.ReadInt32();
					else
						arr[i] = null;
				}
				return arr;
			}
			return null;
		}
		bool? ReadNullableBool() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				return reader.ReadBoolean();
			}
			return null;
		}
		float? ReadNullableFloat() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				return reader.ReadSingle();
			}
			return null;
		}
		int? ReadNullableInt() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				return reader.ReadInt32();
			}
			return null;
		}
		long? ReadNullableLong() {
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				return reader.ReadInt64();
			}
			return null;
		}
		/// <summary>
		/// Returns true when the stored null flag is false, meaning content follows.
		/// </summary>
		bool ShouldReadContent() {
			bool isNull = reader.ReadBoolean();
			return !isNull;
		}
		#endregion
		#region ReadDrawingVml
		void ReadVmlDrawing(InternalSheetBase sheet) {
			bool hasVmlDrawing = reader.ReadBoolean();
			if (!hasVmlDrawing)
				return;
			// An existing VmlDrawing is reused and only its parts are refilled; one is created
			// only when the sheet has none.
			if (sheet.VmlDrawing == null)
				sheet.VmlDrawing = new VmlDrawing(sheet);
			VmlDrawing vmlDrawing = sheet.VmlDrawing;
			ReadVmlShapeLayout(vmlDrawing.ShapeLayout);
			ReadVmlShapeTypes(vmlDrawing.ShapeTypes);
			ReadVmlShapes(vmlDrawing.Shapes, sheet);
		}
		void ReadVmlShapeLayout(VmlShapeLayout layout) {
			layout.ExtensionHandlingBehavior = (VmlExtensionHandlingBehavior)reader.ReadByte();
			layout.Idmap.ExtensionHandlingBehavior = (VmlExtensionHandlingBehavior)reader.ReadByte();
			layout.Idmap.Data = ReadUnicodeString();
		}
		/// <summary>
		/// The collection is cleared first. Each shape type's fields are read in the fixed sequence
		/// below, and several nested readers consume their own flag-prefixed data.
		/// </summary>
		void ReadVmlShapeTypes(VmlShapeTypeCollection collection) {
			collection.Clear();
			int num = reader.ReadInt32();
			for (int i = 0; i < num; i++) {
				VmlShapeType shapeType = new VmlShapeType(model);
				shapeType.Id = ReadUnicodeString();
				shapeType.Path = ReadUnicodeString();
				shapeType.Spt = reader.ReadSingle();
				ReadVmlCoordUnit(shapeType.CoordOrigin);
				ReadVmlCoordUnit(shapeType.CoordSize);
				shapeType.AdjustValues = ReadIntNullableArray();
				shapeType.BlackAndWhiteMode = (VmlBlackAndWhiteMode)reader.ReadByte();
				shapeType.Filled = ReadNullableBool();
				shapeType.FillColor = ReadColor();
				shapeType.Fill = ReadVmlShapeFillProperties();
				shapeType.Stroked = ReadNullableBool();
				shapeType.StrokeColor = ReadColor();
				shapeType.StrokeWeight = reader.ReadInt32();
				shapeType.Stroke = ReadVmlLineStrokeSettings();
				shapeType.Formulas = ReadVmlSingleFormulas();
				shapeType.ShapePath = ReadVmlShapePath();
				shapeType.ShadowEffect = ReadVmlShadowEffect();
				shapeType.ShapeProtections = ReadVmlShapeProtections();
				collection.Add(shapeType);
			}
		}
		void ReadVmlShapes(VmlShapeCollection collection, InternalSheetBase sheet) {
			collection.Clear();
			int num = reader.ReadInt32();
			for (int i = 0; i < num; i++) {
				// Each shape is stored as an id, a drawing-type byte and its body. It is keyed by
				// that id in the inner collection.
				int id = reader.ReadInt32();
				VmlDrawingType drawingType = (VmlDrawingType)reader.ReadByte();
				VmlShape vmlShape = CreateVmlShape(drawingType, sheet);
				ReadVmlShape(vmlShape);
				collection.InnerCollection.Add(id, vmlShape);
			}
			// LastIndex is stored after all shapes and is set directly rather than derived from
			// the ids.
			collection.LastIndex = reader.ReadInt32();
		}
		/// <summary>
		/// Any drawing type other than the two rectangle kinds falls back to a plain VmlShape.
		/// </summary>
		VmlShape CreateVmlShape(VmlDrawingType drawingType, InternalSheetBase sheet) {
			switch (drawingType) {
				case VmlDrawingType.Rectangle:
					return new VmlRectangle(sheet);
				case VmlDrawingType.RoundRectangle:
					return new VmlRoundRectangle(sheet);
				default:
					return new VmlShape(sheet);
			}
		}
		void ReadVmlCoordUnit(VmlCoordUnit unit) {
			unit.X = reader.ReadInt32();
			unit.Y = reader.ReadInt32();
		}
		VmlShapeFillProperties ReadVmlShapeFillProperties() {
			// A false flag means no fill properties follow and null is returned. Otherwise
			// ReadVmlShapeFillPropertiesCore reads the body into a new instance.
			bool hasValue = reader.ReadBoolean();
			if (hasValue) {
				VmlShapeFillProperties shapeFill = new VmlShapeFillProperties(model);
				ReadVmlShapeFillPropertiesCore(shapeFill);
				return shapeFill;
			}
			return null;
		}
		#endregion
	}
	#endregion
}
