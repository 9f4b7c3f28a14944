/*
 * Writes pivot table parts and chartsheet properties into the exporter's sequential `writer`, and
 * defines the options that control model export. Most model-owned parts start with their
 * persistent id. Collections write that id, then an int count, then each item through a dedicated
 * writer, so the stream follows the object tree depth-first. Calculation state has no persistent
 * ids: layout items and cached cell values are written straight out. Per-cell data-field results
 * go through visitor double dispatch, and each result type writes its own tag byte first.
 * ModelExporterOptions holds the history-export switch and a non-negative undo level count.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DD = DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.DrawingML;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office.Model;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model.Sql;
using DevExpress.Utils.Commands;
using DevExpress.Office.History;
using DevExpress.Office.PInvoke;
using DevExpress.Spreadsheet;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	#region ModelExporter
	public partial class ModelExporter :
		IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor,
		IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor,
		IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker,
		IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		#region Pivot
		/// <summary>
		/// Pairs an int type code with a callback taking an object. Both are set only in the
		/// constructor and are read-only afterwards.
		/// </summary>
		class ObjectWriterInfo {
			public ObjectWriterInfo(int typeCode, Action<object> action) {
				this.TypeCode = typeCode;
				this.Action = action;
			}
			public int TypeCode { get; private set; }
			public Action<object> Action { get; private set; }
		}
		private void WritePivotFormat(PivotFormat format) {
			// The id comes first, then the format's index, its pivot area and the format action as
			// a byte.
			WritePersistentId(format);
			writer.Write(format.Index);
			WritePivotArea(format.PivotArea);
			writer.Write((byte)format.FormatAction);
		}
		private void WritePivotConditionalFormats(PivotConditionalFormatCollection conditionalFormats) {
			// Collection layout is persistent id, count, then each conditional format in index
			// order.
			WritePersistentId(conditionalFormats);
			int count = conditionalFormats.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotConditionalFormat(conditionalFormats[i]);
		}
		private void WritePivotConditionalFormat(PivotConditionalFormat format) {
			WritePersistentId(format);
			// Priority, scope and type come before the nested area collection, so the area count
			// sits after these three values in the stream.
			writer.Write(format.Priority);
			writer.Write((byte)format.Scope);
			writer.Write((byte)format.Type);
			WritePivotAreas(format.PivotAreas);
		}
		private void WritePivotAreas(PivotAreaCollection areas) {
			WritePersistentId(areas);
			int count = areas.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotArea(areas[i]);
		}
		private void WritePivotChartFormats(PivotChartFormatsCollection chartFormats) {
			WritePersistentId(chartFormats);
			int count = chartFormats.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotChartFormat(chartFormats[i]);
		}
		private void WritePivotChartFormat(PivotChartFormat format) {
			// The pivot area is written before the numeric chart index, format id and series flag.
			WritePersistentId(format);
			WritePivotArea(format.PivotArea);
			writer.Write(format.ChartIndex);
			writer.Write(format.PivotFormatId);
			writer.Write(format.SeriesFormat);
		}
		private void WritePivotHierarchies(PivotHierarchyCollection hierarchies) {
			WritePersistentId(hierarchies);
			int count = hierarchies.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotHierarchy(hierarchies[i]);
		}
		private void WritePivotHierarchy(PivotHierarchy hierarchy) {
			// The members collection gets its own persistent id ahead of its count and strings.
			// Member properties, caption, packed flags and the nullable level count follow.
			WritePersistentId(hierarchy);
			WritePersistentId(hierarchy.Members);
			int count = hierarchy.Members.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteUnicodeString(hierarchy.Members[i]);
			WriteMemberProperties(hierarchy.MemberProperties);
			WriteUnicodeString(hierarchy.Caption);
			writer.Write(hierarchy.PackedValues);
			WriteNullableInt(hierarchy.LevelMembers);
		}
		private void WriteMemberProperties(MemberPropertiesCollection memberProperties) {
			WritePersistentId(memberProperties);
			int count = memberProperties.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteMemberProperty(memberProperties[i]);
		}
		private void WriteMemberProperty(MemberProperty property) {
			WritePersistentId(property);
			WriteUnicodeString(property.Name);
			// The four length and index values go through the nullable writer, so a missing value
			// stays distinct from zero.
			WriteNullableLong(property.NameLen);
			WriteNullableLong(property.PropertyNameCharacterIndex);
			WriteNullableLong(property.PropertyNameLength);
			WriteNullableLong(property.LevelIndex);
			writer.Write(property.FieldIndex);
			writer.Write(property.PackedValues);
		}
		private void WriteHierarchiesUsage(UndoableCollection<int> hierarchiesUsage) {
			// Only the id, the count and the plain int entries are written; the ints are not
			// resolved to hierarchies here.
			WritePersistentId(hierarchiesUsage);
			int count = hierarchiesUsage.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(hierarchiesUsage[i]);
		}
		private void WritePivotCalculationInfo(PivotCalculationInfo info) {
			// Column items go before row items, then the optional calculated cache, the state as a
			// byte and the manual-update flag. None of these carry a persistent id.
			WritePivotLayoutItems(info.ColumnItems);
			WritePivotLayoutItems(info.RowItems);
			WritePivotCalculationCache(info.CalculatedCache);
			writer.Write((byte)info.State);
			writer.Write(info.ManualUpdate);
		}
		private void WritePivotLayoutItems(PivotLayoutItems items) {
			int count = items.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotLayoutItem(items[i]);
		}
		private void WritePivotLayoutItem(IPivotLayoutItem item) {
			// Per item: type as short, the field item index count and indices, the repeated item
			// count, then the data field index.
			writer.Write((short)item.Type);
			int count = item.PivotFieldItemIndices.Length;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(item.PivotFieldItemIndices[i]);
			writer.Write(item.RepeatedItemsCount);
			writer.Write(item.DataFieldIndex);
		}
		private void WritePivotCalculationCache(PivotCalculatedCache calculationCache) {
			// A null cache writes only true. Otherwise four sections follow: cell values,
			// subtotals, row grand totals, column grand totals.
			bool isNull = calculationCache == null;
			writer.Write(isNull);
			if (isNull)
				return;
			WriteCellValues(calculationCache.CellValues);
			WriteCellValues(calculationCache.Subtotals);
			WriteAxisGrandTotals(calculationCache.RowGrandTotals);
			WriteAxisGrandTotals(calculationCache.ColumnGrandTotals);
		}
		private void WriteCellValues(Dictionary<PivotDataKey, PivotCellCalculationInfo> cellValues) {
			// Entries follow the dictionary's enumeration order. Each key is written as its int
			// item array, then its calculation info.
			writer.Write(cellValues.Count);
			foreach (KeyValuePair<PivotDataKey, PivotCellCalculationInfo> pair in cellValues) {
				WriteIntArray(pair.Key.Items);
				WritePivotCellCalculationInfo(pair.Value);
			}
		}
		private void WritePivotCellCalculationInfo(PivotCellCalculationInfo value) {
			writer.Write(value.PassedFilters);
			int count = value.DataFieldInfos.Length;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				value.DataFieldInfos[i].Visit(this);
		}
		void IPivotCellDataFieldCalculationInfoVisitor.Visit(PivotCalculatedItemValue item) {
			// Tag 0 marks a calculated item value, so a reader can tell it from the full
			// statistics record tagged 1.
			writer.Write((byte)0);
			WriteVariantValue(item.Value);
		}
		void IPivotCellDataFieldCalculationInfoVisitor.Visit(PivotCellDataFieldCalculationInfo item) {
			writer.Write((byte)1);
			// A missing error value is written as -1, so it never collides with a real error code.
			if (item.ErrorValue == null)
				writer.Write((short)-1);
			else
				writer.Write((short)ErrorConverter.ValueToErrorCode(item.ErrorValue.Value));
			// The aggregate statistics follow in a fixed order, ending with the calculated-value
			// behaviour flag.
			writer.Write(item.Count);
			writer.Write(item.CountNumbers);
			writer.Write(item.Sum);
			writer.Write(item.Min);
			writer.Write(item.Max);
			writer.Write(item.Product);
			writer.Write(item.Variance);
			writer.Write(item.UseCalculatedValueBehaviour);
		}
		private void WriteAxisGrandTotals(AxisGrandTotals axisGrandTotals) {
			// Null flag, then the number of levels, then each level's dictionary through the same
			// cell-value writer.
			bool isNull = axisGrandTotals == null;
			writer.Write(isNull);
			if (isNull)
				return;
			int count = axisGrandTotals.Levels.Length;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteCellValues(axisGrandTotals.Levels[i]);
		}
		private void WritePivotTableStyleInfo(PivotTableStyleInfo info) {
			WritePersistentId(info);
			WriteUnicodeString(info.StyleName);
			writer.Write(info.PackedValues);
		}
		private void WritePivotUISettings(PivotTableUISettings settings) {
			WriteUnicodeString(settings.SourceDataName);
			writer.Write(settings.RelNeededHidden);
			int entitiesCount = settings.Entities.Count;
			writer.Write(entitiesCount);
			// Each top-level entity writes its name, then its type as an int.
			for (int i = 0; i < entitiesCount; i++) {
				FieldListActiveTabTopLevelEntity entity = settings.Entities[i];
				WriteUnicodeString(entity.Name);
				writer.Write((int)entity.Type);
			}
		}
		#endregion
		#region Chart

		#region Chartsheet
		/// <summary>
		/// Format properties, margins, protection and print setup are each written as persistent id
		/// followed by their index. Header/footer options come between margins and protection.
		/// </summary>
		void WriteChartCheetProperties(Chartsheet sheet) {
			ChartsheetProperties props = sheet.Properties;
			WriteUnicodeString(props.CodeName);
			writer.Write(props.TabColorIndex);
			WritePersistentId(props.FormatProperties);
			writer.Write(props.FormatProperties.Index);
			WritePersistentId(props.Margins);
			writer.Write(props.Margins.Index);
			WriteHeaderFooterOptions(props.HeaderFooter);
			WritePersistentId(props.Protection);
			writer.Write(props.Protection.Index);
			// Null and empty printer settings both write a count of 0 with no bytes after it.
			int printerSettingsCount = props.PrinterSettings != null ? props.PrinterSettings.Length : 0;
			writer.Write(printerSettingsCount);
			if (printerSettingsCount > 0) {
				writer.Write(props.PrinterSettings);
			}
			WritePersistentId(props.PrintSetup);
			writer.Write(props.PrintSetup.Index);
			// The view fields come last: tab-selected flag, zoom-to-fit flag, workbook view id and
			// zoom scale.
			writer.Write(props.ChartsheetView.TabSelected);
			writer.Write(props.ChartsheetView.ZoomToFit);
			writer.Write(props.ChartsheetView.WorkbookViewId);
			writer.Write(props.ChartsheetView.ZoomScale);
		}
		#endregion
		#endregion
	}
	#endregion

	#region ModelExporterOptions
	/// <summary>
	/// By default history export is on and 10 undo levels are kept.
	/// </summary>
	public class ModelExporterOptions {
		int undoLevels = 10;
		public ModelExporterOptions() {
			this.ExportHistory = true;
		}
		public bool ExportHistory { get; set; }
		public int UndoLevels {
			get { return undoLevels; }
			set {
				// The guard runs before the assignment, so a value it rejects never reaches the
				// field.
				DevExpress.Utils.Guard.ArgumentNonNegative(value, "UndoLevels");
				undoLevels = value;
			}
		}
	}
	#endregion
}
