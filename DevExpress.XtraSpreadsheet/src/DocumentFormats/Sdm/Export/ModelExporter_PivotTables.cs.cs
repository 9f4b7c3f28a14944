/*
 * Serializes a worksheet's pivot tables as a count followed by the tables. Each table holds its
 * name, a cache reference, its location, filters, fields, page, row, column and data fields,
 * formats, hierarchies, calculation and style settings, and a block of caption and style strings.
 * Each collection writes its persistent id and count before its items, and each item starts with
 * its own id, so nesting is recovered purely by order. Pivot filters reuse the auto-filter body
 * from WriteAutoFilterBase.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	public partial class ModelExporter {
		void WritePivotTables(Worksheet sheet) {
			PivotTableCollection collection = sheet.PivotTables;
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotTable(collection[i]);
			}
		}
		void WritePivotTable(PivotTable table) {
			WritePersistentId(table);
			WriteUnicodeString(table.Name);
			// The cache is not written inline; the value recorded for it in exportedPivotCaches
			// stands for it, so the cache needs an entry there when the table is written.
			writer.Write(exportedPivotCaches[table.Cache]);
			WritePivotTableLocation(table.Location);
			writer.Write(table.Index);
			WritePivotFilterCollection(table.Filters);
			WritePivotFields(table.Fields);
			WritePivotPageFields(table.PageFields);
			// Column fields come before row fields, and both use the same writer, so only their
			// position tells them apart.
			WritePivotTableColumnRowFieldIndices(table.ColumnFields);
			WritePivotTableColumnRowFieldIndices(table.RowFields);
			WritePivotDataFields(table.DataFields);
			WritePivotFormats(table.Formats);
			WritePivotConditionalFormats(table.ConditionalFormats);
			WritePivotChartFormats(table.ChartFormats);
			WritePivotHierarchies(table.Hierarchies);
			// Likewise, row hierarchy usage precedes column hierarchy usage.
			WriteHierarchiesUsage(table.RowHierarchiesUsage);
			WriteHierarchiesUsage(table.ColHierarchiesUsage);
			WritePivotCalculationInfo(table.CalculationInfo);
			WritePivotTableStyleInfo(table.StyleInfo);
			WritePivotUISettings(table.UISettings);
			// The strings from here to the end have a fixed order and no count, with one entry per
			// property.
			WriteUnicodeString(table.DataCaption);
			WriteUnicodeString(table.ColHeaderCaption);
			WriteUnicodeString(table.ErrorCaption);
			WriteUnicodeString(table.GrandTotalCaption);
			WriteUnicodeString(table.MissingCaption);
			WriteUnicodeString(table.PageStyle);
			WriteUnicodeString(table.PivotTableStyle);
			WriteUnicodeString(table.RowHeaderCaption);
			WriteUnicodeString(table.Tag);
			WriteUnicodeString(table.VacatedStyle);
			WriteUnicodeString(table.AltText);
			WriteUnicodeString(table.AltTextSummary);
		}
		void WritePivotTableLocation(PivotTableLocation location) {
			WritePersistentId(location);
			WriteCellRange(location.Range);
			WriteCellRangeBase(location.PageFieldsRange);
			WriteCellRangeBase(location.WholeRange);
			writer.Write(location.FirstHeaderRow);
			writer.Write(location.FirstDataRow);
			writer.Write(location.FirstDataColumn);
			writer.Write(location.RowPageCount);
			writer.Write(location.ColumnPageCount);
		}
		void WritePivotFilterCollection(PivotFilterCollection filters) {
			WritePersistentId(filters);
			int count = filters.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotFilter(filters[i]);
			}
		}
		void WritePivotFilter(PivotFilter filter) {
			WritePersistentId(filter);
			// These three optional indexes go through WriteNullableInt, while the remaining
			// indexes are written as plain values.
			WriteNullableInt(filter.MeasureFieldIndex);
			WriteNullableInt(filter.MeasureIndex);
			WriteNullableInt(filter.MemberPropertyFieldId);
			writer.Write(filter.FieldIndex);
			writer.Write(filter.PivotFilterId);
			writer.Write(filter.EvalOrder);
			WriteUnicodeString(filter.Description);
			WriteUnicodeString(filter.Name);
			WriteUnicodeString(filter.LabelPivot);
			WriteUnicodeString(filter.LabelPivotFilter);
			writer.Write((byte)filter.FilterType);
			WritePivotAutoFilter(filter.AutoFilter);
		}
		void WritePivotAutoFilter(PivotAutoFilter filter) {
			WriteAutoFilterBase(filter);
		}
		void WritePivotFields(PivotFieldCollection fields) {
			WritePersistentId(fields);
			int count = fields.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotField(fields[i]);
			}
		}
		void WritePivotField(PivotField field) {
			WritePersistentId(field);
			writer.Write(field.Index);
			WritePivotItems(field.Items);
			WritePivotArea(field.SortArea);
			WriteUnicodeString(field.Name);
			WriteUnicodeString(field.SubtotalCaption);
			WriteUnicodeString(field.UniqueMemberProperty);
		}
		void WritePivotItems(PivotItemCollection items) {
			WritePersistentId(items);
			int count = items.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotItem(items[i]);
			}
		}
		void WritePivotItem(PivotItem item) {
			WritePersistentId(item);
			// PackedValues is written as a single value, not split into its parts.
			writer.Write(item.PackedValues);
			writer.Write(item.ItemIndex);
			WriteUnicodeString(item.ItemUserCaption);
		}
		void WritePivotPageFields(PivotPageFieldCollection pageFields) {
			WritePersistentId(pageFields);
			int count = pageFields.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotPageField(pageFields[i]);
			}
		}
		void WritePivotPageField(PivotPageField field) {
			WritePersistentId(field);
			// The page field is passed as its field reference, so its persistent id appears twice:
			// once above and again at the start of the reference.
			WritePivotFieldReference(field);
			WriteUnicodeString(field.HierarchyDisplayName);
			WriteUnicodeString(field.HierarchyUniqueName);
			writer.Write(field.HierarchyIndex);
			writer.Write(field.ItemIndex);
		}
		void WritePivotFieldReference(PivotFieldReference reference) {
			WritePersistentId(reference);
			writer.Write(reference.FieldIndex);
		}
		void WritePivotTableColumnRowFieldIndices(PivotTableColumnRowFieldIndices fields) {
			WritePersistentId(fields);
			int count = fields.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotFieldReference(fields[i]);
			}
		}
		void WritePivotDataFields(PivotDataFieldCollection dataFields) {
			WritePersistentId(dataFields);
			int count = dataFields.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotDataField(dataFields[i]);
			}
		}
		void WritePivotDataField(PivotDataField field) {
			WritePersistentId(field);
			// As with page fields, the persistent id is written both here and inside the
			// reference, followed by the field index.
			WritePivotFieldReference(field);
			WriteUnicodeString(field.Name);
			writer.Write(field.BaseField);
			writer.Write(field.BaseItem);
			writer.Write(field.NumberFormatIndex);
			writer.Write((byte)field.ShowDataAs);
			// ShowDataAs is narrowed to a byte, but Subtotal to a short.
			writer.Write((short)field.Subtotal);
		}
		void WritePivotFormats(PivotFormatCollection formats) {
			WritePersistentId(formats);
			int count = formats.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				WritePivotFormat(formats[i]);
			}
		}
	}
}
