/*
 * Part of ModelImporter that rebuilds pivot table structures and chartsheet properties from the
 * reader stream. Collection readers share one pattern: they read an Int32 id and pass it with the
 * collection to RegisterHistoryTarget, read a count, then read that many items and append each
 * with AddCore. Item readers construct the object with placeholder arguments, register their own
 * id, then set each property through its Core setter. Values are positional and untagged, so each
 * method must read exactly the fields the stream holds, in order, or every later read is
 * misaligned. Layout items and the calculated cache carry no ids.
 */
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	public partial class ModelImporter {
		private void ReadPivotPageFields(PivotPageFieldCollection pageFields, PivotTable table) {
			RegisterHistoryTarget(reader.ReadInt32(), pageFields);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotPageField item = ReadPivotPageField(table);
				pageFields.AddCore(item);
			}
		}
		private PivotPageField ReadPivotPageField(PivotTable table) {
			// The -1 is a placeholder that ReadPivotFieldReference overwrites with the stream's
			// field index. A page field reads two ids: its own, then the one
			// ReadPivotFieldReference registers for the same object.
			PivotPageField result = new PivotPageField(table, -1);			
			RegisterHistoryTarget(reader.ReadInt32(), result);
			ReadPivotFieldReference(result);
			result.SetHierarchyDisplayNameCore(ReadUnicodeString());
			result.SetHierarchyUniqueNameCore(ReadUnicodeString());
			result.SetHierarchyIndexCore(reader.ReadInt32());
			result.SetItemIndexCore(reader.ReadInt32());
			return result;
		}
		private void ReadPivotFieldReference(PivotFieldReference reference) {
			RegisterHistoryTarget(reader.ReadInt32(), reference);
			reference.SetFieldIndexCore(reader.ReadInt32());
		}
		private void ReadPivotTableColumnRowFieldIndices(PivotTableColumnRowFieldIndices fields) {
			RegisterHistoryTarget(reader.ReadInt32(), fields);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				// Each entry is a bare field reference built with a placeholder index of -1, which
				// ReadPivotFieldReference replaces.
				PivotFieldReference index = new PivotFieldReference(-1);
				ReadPivotFieldReference(index);
				fields.AddCore(index);
			}
		}
		private void ReadPivotDataFields(PivotDataFieldCollection dataFields, PivotTable table) {
			RegisterHistoryTarget(reader.ReadInt32(), dataFields);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotDataField item = ReadPivotDataField(table);
				dataFields.AddCore(item);
			}
		}
		private PivotDataField ReadPivotDataField(PivotTable table) {
			PivotDataField result = new PivotDataField(table, -1);
			// As with page fields, this object registers two ids, its own and then its field
			// reference's. The rest follows in order: name, base field, base item, number format
			// index, a show-as byte and an Int16 subtotal function.
			RegisterHistoryTarget(reader.ReadInt32(), result);
			ReadPivotFieldReference(result);
			result.SetNameCore(ReadUnicodeString());
			result.SetBaseFieldCore(reader.ReadInt32());
			result.SetBaseItemCore(reader.ReadInt32());
			result.SetNumberFormatIndexCore(reader.ReadInt32());
			result.SetShowDataAsCore((PivotShowDataAs)reader.ReadByte());
			result.SetSubtotalCore((PivotDataConsolidateFunction)reader.ReadInt16());
			return result;
		}
		private void ReadPivotFormats(PivotFormatCollection formats, Worksheet sheet) {
			RegisterHistoryTarget(reader.ReadInt32(), formats);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotFormat item = ReadPivotFormat(sheet);
				formats.AddCore(item);
			}
		}
		private PivotFormat ReadPivotFormat(Worksheet sheet) {
			PivotFormat result = new PivotFormat(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			// The format's index comes before its pivot area, and the action byte comes after it.
			result.SetIndexInitial(reader.ReadInt32());
			ReadPivotArea(result.PivotArea, sheet);
			result.SetFormatActionCore(reader.ReadByte());
			return result;
		}
		private void ReadPivotConditionalFormats(PivotConditionalFormatCollection conditionalFormats, Worksheet sheet) {
			RegisterHistoryTarget(reader.ReadInt32(), conditionalFormats);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotConditionalFormat item = ReadPivotConditionalFormat(sheet);
				conditionalFormats.AddCore(item);
			}
		}
		private PivotConditionalFormat ReadPivotConditionalFormat(Worksheet sheet) {
			PivotConditionalFormat result = new PivotConditionalFormat(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			result.SetPriorityCore(reader.ReadInt32());
			result.SetScopeCore(reader.ReadByte());
			result.SetTypeCore(reader.ReadByte());
			ReadPivotAreas(sheet, result.PivotAreas);
			return result;
		}
		private void ReadPivotAreas(Worksheet sheet, PivotAreaCollection areas) {
			RegisterHistoryTarget(reader.ReadInt32(), areas);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotArea item = new PivotArea(model);
				ReadPivotArea(item, sheet);
				areas.AddCore(item);
			}
		}
		private void ReadPivotChartFormats(PivotChartFormatsCollection chartFormats, Worksheet sheet) {
			RegisterHistoryTarget(reader.ReadInt32(), chartFormats);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotChartFormat item = ReadPivotChartFormat(sheet);
				chartFormats.AddCore(item);
			}
		}
		private PivotChartFormat ReadPivotChartFormat(Worksheet sheet) {
			PivotChartFormat result = new PivotChartFormat(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			// Unlike PivotFormat, the chart format's pivot area follows its id directly, ahead of
			// chart index, format id and series flag.
			ReadPivotArea(result.PivotArea, sheet);
			result.SetChartIndexCore(reader.ReadInt32());
			result.SetPivotFormatIdCore(reader.ReadInt32());
			result.SetSeriesFormatCore(reader.ReadBoolean());
			return result;
		}
		private void ReadPivotHierarchies(PivotHierarchyCollection hierarchies) {
			RegisterHistoryTarget(reader.ReadInt32(), hierarchies);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotHierarchy hierarchy = ReadPivotHierarchy();
				hierarchies.AddCore(hierarchy);
			}
		}
		private PivotHierarchy ReadPivotHierarchy() {
			PivotHierarchy result = new PivotHierarchy(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			// The member list has its own id, separate from the hierarchy's.
			RegisterHistoryTarget(reader.ReadInt32(), result.Members);
			int memberCount = reader.ReadInt32();
			for (int i = 0; i < memberCount; i++) {
				((UndoableCollection<string>)result.Members).AddCore(ReadUnicodeString());
			}
			ReadMemberProperties(result.MemberProperties);
			result.SetCaptionCore(ReadUnicodeString());
			result.PackedValues = reader.ReadUInt32();
			result.SetLevelMembersCore(ReadNullableInt());
			return result;
		}
		private void ReadMemberProperties(MemberPropertiesCollection memberProperties) {
			RegisterHistoryTarget(reader.ReadInt32(), memberProperties);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				MemberProperty item = ReadMemberProperty();
				memberProperties.AddCore(item);
			}
		}
		private MemberProperty ReadMemberProperty() {
			MemberProperty result = new MemberProperty(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			result.SetNameCore(ReadUnicodeString());
			// Four optional Int64 values go through ReadNullableLong, while the field index after
			// them is a plain Int64 that is always present.
			result.SetNameLenCore(ReadNullableLong());
			result.SetPropertyNameCharacterIndexCore(ReadNullableLong());
			result.SetPropertyNameLengthCore(ReadNullableLong());
			result.SetLevelIndexCore(ReadNullableLong());
			result.SetFieldIndexCore(reader.ReadInt64());
			result.PackedValues = reader.ReadUInt32();
			return result;
		}
		private void ReadHierarchiesUsage(UndoableCollection<int> hierarchiesUsage) {
			RegisterHistoryTarget(reader.ReadInt32(), hierarchiesUsage);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				hierarchiesUsage.AddCore(reader.ReadInt32());
			}
		}
		private void ReadPivotCalculationInfo(PivotCalculationInfo info) {
			// No id is read here. The order is column items, row items, the optional calculated
			// cache, the out-of-date state byte and the manual-update flag.
			ReadPivotLayoutItems(info.ColumnItems);
			ReadPivotLayoutItems(info.RowItems);
			info.SetCalculatedCacheCore(ReadPivotCalculationCache(info.PivotTable));
			info.State = (PivotTableOutOfDateState)reader.ReadByte();
			info.ManualUpdate = reader.ReadBoolean();
		}
		private void ReadPivotLayoutItems(PivotLayoutItems items) {
			int rowCount = reader.ReadInt32();
			for (int i = 0; i < rowCount; i++) {
				IPivotLayoutItem pivotLayoutItem = ReadPivotLayoutItem();
				items.Add(pivotLayoutItem);
			}
		}
		private IPivotLayoutItem ReadPivotLayoutItem() {
			// Each layout item is an Int16 item type, a count-prefixed list of Int32 child
			// indices, a data field index and a parent index, all handed to
			// PivotLayoutItemFactory.CreateInstance.
			PivotFieldItemType type = (PivotFieldItemType)reader.ReadInt16();
			int itemCount = reader.ReadInt32();
			int[] childIndices = new int[itemCount];
			for (int i = 0; i < itemCount; i++) {
				childIndices[i] = reader.ReadInt32();
			}
			int dataFieldIndex = reader.ReadInt32();
			int parentIndex = reader.ReadInt32();
			return PivotLayoutItemFactory.CreateInstance(childIndices, dataFieldIndex, parentIndex, type);
		}
		private PivotCalculatedCache ReadPivotCalculationCache(PivotTable pivotTable) {
			// A true flag means no cache and returns null, the opposite sense to the flag in the
			// ReadNullableInt extension.
			if (reader.ReadBoolean())
				return null;
			// Key field indices come from the table as it stands at this point in the import, not
			// from the stream.
			PivotCalculatedCache result = new PivotCalculatedCache(pivotTable, pivotTable.GetKeyFieldIndices());
			ReadCellValues(result.CellValues);
			ReadCellValues(result.Subtotals);
			// Row grand totals come before column grand totals, and each may be null on its own.
			result.RowGrandTotals = ReadAxisGrandTotals();
			result.ColumnGrandTotals = ReadAxisGrandTotals();
			return result;
		}
		private void ReadCellValues(Dictionary<PivotDataKey, PivotCellCalculationInfo> cellValues) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				// Each entry is an Int32-array key followed by its cell info. Dictionary.Add
				// throws ArgumentException if two entries carry equal keys.
				PivotDataKey key = new PivotDataKey(ReadIntArray());
				PivotCellCalculationInfo value = ReadPivotCellCalculationInfo();
				cellValues.Add(key, value);
			}
		}
		private PivotCellCalculationInfo ReadPivotCellCalculationInfo() {
			// The filter flag comes before the data field count but is applied only after the info
			// is built from the array.
			bool passedFilters = reader.ReadBoolean();
			int passedCount = reader.ReadInt32();
			IPivotCellDataFieldCalculationInfo[] dataFields = new IPivotCellDataFieldCalculationInfo[passedCount];
			for (int i = 0; i < passedCount; i++) {
				dataFields[i] = ReadIPivotCellDataFieldCalculationInfo();
			}
			var result = new PivotCellCalculationInfo(dataFields);
			result.PassedFilters = passedFilters;
			return result;
		}
		private IPivotCellDataFieldCalculationInfo ReadIPivotCellDataFieldCalculationInfo() {
			// Code 0 reads a calculated item value, which is one variant value. Code 1 reads full
			// aggregate statistics. Any other code throws with the code in the message.
			byte typeCode = reader.ReadByte();
			switch (typeCode) {
				case 0:
					return ReadPivotCalculatedItemValue();
				case 1:
					return ReadPivotCellDataFieldCalculationInfo();
				default:
					throw new InvalidOperationException("Invalid IPivotCellDataFieldCalculationInfo typeCode:" + typeCode);
			}
		}
		private PivotCalculatedItemValue ReadPivotCalculatedItemValue() {
			return new PivotCalculatedItemValue(ReadVariantValue());
		}
		private PivotCellDataFieldCalculationInfo ReadPivotCellDataFieldCalculationInfo() {
			PivotCellDataFieldCalculationInfo result = new PivotCellDataFieldCalculationInfo();
			// The Int16 is sign-extended, so -1 in the stream means no error and leaves ErrorValue
			// as constructed. Any other code is converted to a cell error.
			int errorValueCode = reader.ReadInt16();
			if (errorValueCode != -1) {
				result.ErrorValue = ErrorConverter.ErrorCodeToCellError(errorValueCode);
			}
			result.Count = reader.ReadInt32();
			result.CountNumbers = reader.ReadInt32();
			result.Sum = reader.ReadDouble();
			result.Min = reader.ReadDouble();
			result.Max = reader.ReadDouble();
			result.Product = reader.ReadDouble();
			result.Variance = reader.ReadDouble();
			result.UseCalculatedValueBehaviour = reader.ReadBoolean();
			return result;
		}
		private AxisGrandTotals ReadAxisGrandTotals() {
			// A true flag returns null with nothing more read.
			if (reader.ReadBoolean())
				return null;
			int levelCount = reader.ReadInt32();
			// The constructor is given the level count, and one cell-value dictionary per level is
			// then read into Levels[i]. For example, a count of 2 means two dictionaries follow,
			// level 0 first.
			AxisGrandTotals result = new AxisGrandTotals(levelCount);
			for (int i = 0; i < levelCount; i++) {
				ReadCellValues(result.Levels[i]);
			}
			return result;
		}
		private void ReadPivotTableStyleInfo(PivotTableStyleInfo info) {
			RegisterHistoryTarget(reader.ReadInt32(), info);
			info.SetStyleNameCore(ReadUnicodeString());
			// Packed values take a single byte here, not the UInt32 used for hierarchies and
			// member properties.
			info.PackedValues = reader.ReadByte();
		}
		private void ReadPivotUISettings(PivotTableUISettings settings) {
			// UI settings carry no id. After the source name and flag comes a count of field-list
			// entities, each a string name and an Int32 entity type.
			settings.SourceDataName = ReadUnicodeString();
			settings.RelNeededHidden = reader.ReadBoolean();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				String name = ReadUnicodeString();
				int entityType = reader.ReadInt32();
				FieldListActiveTabTopLevelEntity fieldList = new FieldListActiveTabTopLevelEntity(name, (FieldListActiveTabTopLevelEntityType)entityType);
				settings.Entities.Add(fieldList);
			}
		}
		private void ReadChartCheetProperties(Chartsheet sheet) {
			ChartsheetProperties properties = sheet.Properties;
			properties.CodeName = ReadUnicodeString();
			properties.TabColorIndex = reader.ReadInt32();
			// Format properties, margins, protection and print setup each take an id followed by
			// an initial index. Header/footer options sit between margins and protection, and
			// printer settings between protection and print setup.
			RegisterHistoryTarget(reader.ReadInt32(), properties.FormatProperties);
			properties.FormatProperties.SetIndexInitial(reader.ReadInt32());
			RegisterHistoryTarget(reader.ReadInt32(), properties.Margins);
			properties.Margins.SetIndexInitial(reader.ReadInt32());
			ReadHeaderFooterOptions(properties.HeaderFooter);
			RegisterHistoryTarget(reader.ReadInt32(), properties.Protection);
			properties.Protection.SetIndexInitial(reader.ReadInt32());
			// A length of 0 or less stores null rather than an empty array, and then no bytes
			// follow.
			int printerSettingsLength = reader.ReadInt32();
			if (printerSettingsLength > 0)
				properties.PrinterSettings = reader.ReadBytes(printerSettingsLength);
			else
				properties.PrinterSettings = null;
			RegisterHistoryTarget(reader.ReadInt32(), properties.PrintSetup);
			properties.PrintSetup.SetIndexInitial(reader.ReadInt32());
			// The chartsheet view ends the record: tab selection, zoom-to-fit, workbook view id
			// and zoom scale.
			properties.ChartsheetView.TabSelected = reader.ReadBoolean();
			properties.ChartsheetView.SetZoomToFitCore(reader.ReadBoolean());
			properties.ChartsheetView.WorkbookViewId = reader.ReadInt32();
			properties.ChartsheetView.SetZoomScaleCore(reader.ReadInt32());
		}
	}
}
