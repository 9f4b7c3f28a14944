/*
 * Writes the pivot cache, shared string, slicer and slicer cache parts of the workbook model into
 * the binary stream held in the shared writer field, reading workbook data from the shared model
 * field. The layout is positional: most collections are written as an Int32-style count followed
 * by their items in index order, and many objects are preceded by WritePersistentId. The reading
 * side must consume the same fields in the same order, because nothing names them. Pivot cache
 * record values come in through the public Visit overloads of the record value visitor, which
 * write a common header through private Visit overloads and then the value itself. Shared strings
 * and slicer caches each begin with WritePartHeader, while slicers are written sheet by sheet.
 */
#region #using Directives
using System;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
#endregion

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	#region ModelExporter
	public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor, IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		#region IPivotCacheRecordValueVisitor Members
		/// <summary>
		/// An error value is written as the formatted header followed by the error, passed to
		/// WriteVariantValue as the inner Value of the value's Value property.
		/// </summary>
		public void Visit(PivotCacheRecordErrorValue value) {
			Visit((PivotCacheRecordFormattedValue)value);
			WriteVariantValue(value.Value.Value);
		}
		/// <summary>
		/// A character value is the formatted header followed by its text. WriteUnicodeString is
		/// used here and for the caption inside the header.
		/// </summary>
		public void Visit(PivotCacheRecordCharacterValue value) {
			Visit((PivotCacheRecordFormattedValue)value);
			WriteUnicodeString(value.Value);
		}
		/// <summary>
		/// Layout for every ordinal value: a true flag, IsCalculatedItem and IsUnusedItem, then the
		/// payload. For a numeric value that gives true, false, false, 12.5 when neither flag is
		/// set.
		/// </summary>
		public void Visit(PivotCacheRecordOrdinalBooleanValue value) {
			Visit((PivotCacheRecordOrdinalValueBase)value);
			writer.Write(value.Value);
		}
		public void Visit(PivotCacheRecordOrdinalDateTimeValue value) {
			Visit((PivotCacheRecordOrdinalValueBase)value);
			writer.Write(value.Value);
		}
		/// <summary>
		/// An empty ordinal value has no payload, so it takes exactly three booleans: the true
		/// marker and the two item flags.
		/// </summary>
		public void Visit(PivotCacheRecordOrdinalEmptyValue value) {
			Visit((PivotCacheRecordOrdinalValueBase)value);
		}
		public void Visit(PivotCacheRecordOrdinalNumericValue value) {
			Visit((PivotCacheRecordOrdinalValueBase)value);
			writer.Write(value.Value);
		}
		public void Visit(PivotCacheRecordOrdinalErrorValue value) {
			Visit((PivotCacheRecordOrdinalValueBase)value);
			WriteVariantValue(value.Value.Value);
		}
		public void Visit(PivotCacheRecordOrdinalCharacterValue value) {
			Visit((PivotCacheRecordOrdinalValueBase)value);
			WriteUnicodeString(value.Value);
		}
		#endregion

		/// <summary>
		/// The leading boolean tells the two record layouts apart. It is true here for the short
		/// ordinal header, and Visit(PivotCacheRecordFormattedValue) writes false before its longer
		/// header.
		/// </summary>
		void Visit(PivotCacheRecordOrdinalValueBase value) {
			writer.Write(true);
			VisitCore(value);
		}
		/// <summary>
		/// Shared by both headers: these two flags always follow the layout marker directly, so the
		/// reader can take them before branching on the rest.
		/// </summary>
		void VisitCore(PivotCacheRecordOrdinalValueBase value) {
			writer.Write(value.IsCalculatedItem);
			writer.Write(value.IsUnusedItem);
		}
		/// <summary>
		/// Writes the part common to formatted values. This is the same two flags as ordinal
		/// values, the optional member property index list and the caption. When ShouldWriteContent
		/// rejects the index list, no count or index is written here.
		/// </summary>
		void Visit(PivotCacheRecordValueBase value) {
			VisitCore(value);
			if (ShouldWriteContent(value.MemberPropertyIndexes)) {
				writer.Write(value.MemberPropertyIndexes.Count);
				for (int i = 0; i < value.MemberPropertyIndexes.Count; ++i)
					writer.Write(value.MemberPropertyIndexes[i]);
			}
			WriteUnicodeString(value.Caption);
		}
		/// <summary>
		/// Writes the full header of a formatted value in this order: false marker, flags, member
		/// property indexes, caption, four font style booleans, background and foreground colours,
		/// nullable format index, then a count of tuple collections and each collection. Callers
		/// append the value payload after this.
		/// </summary>
		void Visit(PivotCacheRecordFormattedValue value) {
			writer.Write(false);
			Visit((PivotCacheRecordValueBase)value);
			writer.Write(value.Bold);
			writer.Write(value.Italic);
			writer.Write(value.Underline);
			writer.Write(value.Strikethrough);
			WriteColor(value.BackgroundColor);
			WriteColor(value.ForegroundColor);
			WriteNullableInt(value.FormatIndex);
			writer.Write(value.Tuples.Count);
			for (int i = 0; i < value.Tuples.Count; ++i)
				WritePivotTupleCollection(value.Tuples[i]);
		}

		/// <summary>
		/// The collection's persistent id comes before the count. Each field is then written
		/// completely before the next one starts, so field i in the stream matches cacheFields[i].
		/// </summary>
		void WritePivotCacheFields(PivotCacheFieldsCollection cacheFields) {
			WritePersistentId(cacheFields);
			int count = cacheFields.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheField(cacheFields[i]);
		}
		/// <summary>
		/// The nested parts (shared items, field group, member property map) come before the
		/// field's own flags and strings. A reader has to finish those nested blocks before it
		/// reaches DatabaseField.
		/// </summary>
		void WritePivotCacheField(IPivotCacheField field) {
			WritePersistentId(field);
			WritePivotCacheSharedItems(field.SharedItems);
			WritePivotCacheFieldGroup(field.FieldGroup);
			WritePivotCacheMemberPropertiesMap(field.MemberPropertiesMap);
			writer.Write(field.DatabaseField);
			writer.Write(field.MemberPropertyField);
			writer.Write(field.ServerField);
			writer.Write(field.UniqueList);
			writer.Write(field.Hierarchy);
			writer.Write(field.HierarchyLevel);
			writer.Write(field.NumberFormatIndex);
			bool hasFormula = field.FormulaData == null;
			writer.Write(hasFormula);
			if (!hasFormula)
				WriteFormulaData(field.FormulaData);
			WriteUnicodeString(field.Name);
			WriteUnicodeString(field.PropertyName);
			WriteUnicodeString(field.Caption);
			// SqlType is narrowed to a single byte.
			writer.Write((byte)field.SqlType);
		}
		/// <summary>
		/// Flags is stored as one byte, and MinValue and MaxValue follow it. Each shared item then
		/// goes through WritePivotCacheRecordValue, so it gets the ordinal or formatted layout that
		/// its visitor overload writes.
		/// </summary>
		void WritePivotCacheSharedItems(PivotCacheSharedItemsCollection sharedItems) {
			WritePersistentId(sharedItems);
			writer.Write((byte)sharedItems.Flags);
			writer.Write(sharedItems.MinValue);
			writer.Write(sharedItems.MaxValue);
			int count = sharedItems.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheRecordValue(sharedItems[i]);
		}
		/// <summary>
		/// A field group always writes all three grouping parts, discrete, range and group items,
		/// in that order, followed by FieldBase and Parent.
		/// </summary>
		void WritePivotCacheFieldGroup(PivotCacheFieldGroup fieldGroup) {
			WritePersistentId(fieldGroup);
			WritePivotCacheDiscreteGroupingProperties(fieldGroup.DiscreteGroupingProperties);
			WritePivotCacheRangeGroupingProperties(fieldGroup.RangeGroupingProperties);
			WritePivotCacheGroupItems(fieldGroup.GroupItems);
			writer.Write(fieldGroup.FieldBase);
			writer.Write(fieldGroup.Parent);
		}
		void WritePivotCacheDiscreteGroupingProperties(PivotCacheDiscreteGroupingProperties discreteGroupingProperties) {
			WritePersistentId(discreteGroupingProperties);
			int count = discreteGroupingProperties.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(discreteGroupingProperties[i]);
		}
		/// <summary>
		/// GroupBy is stored as a byte. The interval and the start and end values follow in the
		/// order the reader expects them.
		/// </summary>
		void WritePivotCacheRangeGroupingProperties(PivotCacheRangeGroupingProperties rangeGroupingProperties) {
			WritePersistentId(rangeGroupingProperties);
			writer.Write(rangeGroupingProperties.AutoStart);
			writer.Write(rangeGroupingProperties.AutoEnd);
			writer.Write((byte)rangeGroupingProperties.GroupBy);
			writer.Write(rangeGroupingProperties.GroupInterval);
			writer.Write(rangeGroupingProperties.StartValue);
			writer.Write(rangeGroupingProperties.EndValue);
		}
		void WritePivotCacheGroupItems(PivotCacheGroupItems groupItems) {
			WritePersistentId(groupItems);
			int count = groupItems.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheRecordValue(groupItems[i]);
		}
		/// <summary>
		/// Unlike the neighbouring collections, the member properties map has no persistent id,
		/// only a count and its entries.
		/// </summary>
		void WritePivotCacheMemberPropertiesMap(PivotCacheMemberPropertiesMap map) {
			int count = map.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(map[i]);
		}
		void WritePivotCacheCalculatedItems(PivotCacheCalculatedItemCollection calculatedItems) {
			WritePersistentId(calculatedItems);
			int count = calculatedItems.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheCalculatedItem(calculatedItems[i]);
		}
		/// <summary>
		/// A calculated item is its persistent id, the pivot area it applies to, the field it
		/// belongs to, and its formula data last.
		/// </summary>
		void WritePivotCacheCalculatedItem(PivotCacheCalculatedItem item) {
			WritePersistentId(item);
			WritePivotArea(item.PivotArea);
			writer.Write(item.Field);
			WriteFormulaData(item.FormulaData);
		}
		/// <summary>
		/// When ShouldWriteContent rejects the tuple cache, nothing is written for it here.
		/// Otherwise the four parts follow in fixed order: entries, sets, queries, server formats.
		/// </summary>
		void WritePivotTupleCache(PivotTupleCache tupleCache) {
			if (!ShouldWriteContent(tupleCache))
				return;
			WritePivotTupleCacheEntries(tupleCache.Entries);
			WritePivotTupleCacheSets(tupleCache.Sets);
			WritePivotTupleCacheQueries(tupleCache.QueryCache);
			WritePivotTupleCacheServerFormats(tupleCache.ServerFormats);
		}
		/// <summary>
		/// Entries are written through WritePivotCacheRecordValue, so each entry gets the same
		/// layout as a shared item.
		/// </summary>
		void WritePivotTupleCacheEntries(PivotTupleCacheEntries entries) {
			int count = entries.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheRecordValue(entries[i]);
		}
		void WritePivotTupleCacheSets(PivotTupleCacheSets sets) {
			int count = sets.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotTupleCacheSet(sets[i]);
		}
		/// <summary>
		/// SortType is stored as a byte. After the set's tuple collections comes SortByTuple, which
		/// is written as one more tuple collection without its own count in the outer list.
		/// </summary>
		void WritePivotTupleCacheSet(PivotTupleCacheSet set) {
			writer.Write(set.MaxRank);
			WriteUnicodeString(set.SetDefinition);
			writer.Write((byte)set.SortType);
			writer.Write(set.QueryFailed);
			int count = set.Tuples.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotTupleCollection(set.Tuples[i]);
			WritePivotTupleCollection(set.SortByTuple);
		}
		/// <summary>
		/// A tuple collection is its count followed by fixed three-value tuples, so its size in the
		/// stream depends only on that count.
		/// </summary>
		void WritePivotTupleCollection(PivotTupleCollection collection) {
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotTuple(collection[i]);
		}
		/// <summary>
		/// Each tuple is exactly three values: item index, field index and hierarchy index.
		/// </summary>
		void WritePivotTuple(PivotTuple tuple) {
			writer.Write(tuple.ItemIndex);
			writer.Write(tuple.FieldIndex);
			writer.Write(tuple.HierarchyIndex);
		}
		void WritePivotTupleCacheQueries(PivotTupleCacheQueries queryCache) {
			int count = queryCache.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotTupleCacheQuery(queryCache[i]);
		}
		/// <summary>
		/// A query stores its MDX text followed by the tuples it produced.
		/// </summary>
		void WritePivotTupleCacheQuery(PivotTupleCacheQuery query) {
			WriteUnicodeString(query.Mdx);
			WritePivotTupleCollection(query.Tuples);
		}
		void WritePivotTupleCacheServerFormats(PivotTupleCacheServerFormats serverFormats) {
			int count = serverFormats.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotTupleCacheServerFormat(serverFormats[i]);
		}
		void WritePivotTupleCacheServerFormat(PivotTupleCacheServerFormat format) {
			WriteUnicodeString(format.Culture);
			WriteUnicodeString(format.Format);
		}
		/// <summary>
		/// Calculated members, hierarchies, KPIs, dimensions, measure groups and dimension maps all
		/// use the same ShouldWriteContent guard before their count. Calculated items and the field
		/// collections above do not use it.
		/// </summary>
		void WritePivotCacheCalculatedMembers(PivotCacheCalculatedMemberCollection calculatedMembers) {
			if (!ShouldWriteContent(calculatedMembers))
				return;
			int count = calculatedMembers.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheCalculatedMember(calculatedMembers[i]);
		}
		void WritePivotCacheCalculatedMember(PivotCacheCalculatedMember member) {
			WriteUnicodeString(member.Name);
			WriteUnicodeString(member.Mdx);
			WriteUnicodeString(member.MemberName);
			WriteUnicodeString(member.Hierarchy);
			WriteUnicodeString(member.Parent);
			writer.Write(member.SolveOrder);
			writer.Write(member.Set);
		}
		void WritePivotCacheHierarchies(PivotCacheHierarchyCollection cacheHierarchies) {
			if (!ShouldWriteContent(cacheHierarchies))
				return;
			int count = cacheHierarchies.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheHierarchy(cacheHierarchies[i]);
		}
		/// <summary>
		/// The fourteen scalar properties come first, then the eight strings, then the fields usage
		/// list and the grouping levels. Moving any of them changes how every later byte is read.
		/// </summary>
		void WritePivotCacheHierarchy(PivotCacheHierarchy hierarchy) {
			writer.Write(hierarchy.IsMeasure);
			writer.Write(hierarchy.IsSet);
			writer.Write(hierarchy.Attribute);
			writer.Write(hierarchy.Time);
			writer.Write(hierarchy.IsKeyAttribute);
			writer.Write(hierarchy.Measures);
			writer.Write(hierarchy.OneField);
			writer.Write(hierarchy.Unbalanced);
			writer.Write(hierarchy.UnbalancedGroup);
			writer.Write(hierarchy.Hidden);
			writer.Write(hierarchy.ParentSet);
			writer.Write(hierarchy.KpiIconSet);
			writer.Write(hierarchy.MemberValueDataType);
			writer.Write(hierarchy.AggregatedColumn);
			WriteUnicodeString(hierarchy.UniqueName);
			WriteUnicodeString(hierarchy.Caption);
			WriteUnicodeString(hierarchy.DefaultMemberUniqueName);
			WriteUnicodeString(hierarchy.AllUniqueName);
			WriteUnicodeString(hierarchy.AllCaption);
			WriteUnicodeString(hierarchy.DimensionUniqueName);
			WriteUnicodeString(hierarchy.DisplayFolder);
			WriteUnicodeString(hierarchy.MeasureGroupName);
			WritePivotCacheFieldsUsage(hierarchy.FieldsUsage);
			WritePivotCacheGroupingLevels(hierarchy.GroupingLevels);
		}
		void WritePivotCacheFieldsUsage(PivotCacheFieldUsageCollection fieldsUsage) {
			int count = fieldsUsage.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(fieldsUsage[i]);
		}
		void WritePivotCacheGroupingLevels(PivotCacheGroupingLevelCollection groupingLevels) {
			int count = groupingLevels.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheGroupingLevel(groupingLevels[i]);
		}
		/// <summary>
		/// A grouping level nests groups, and each group nests members. The counts at each depth
		/// let the reader rebuild the tree without end markers.
		/// </summary>
		void WritePivotCacheGroupingLevel(PivotCacheGroupingLevel level) {
			writer.Write(level.CustomRollUp);
			writer.Write(level.User);
			WriteUnicodeString(level.Caption);
			WriteUnicodeString(level.UniqueName);
			WritePivotCacheGroups(level.Groups);
		}
		void WritePivotCacheGroups(PivotCacheGroupCollection groups) {
			int count = groups.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheGroup(groups[i]);
		}
		void WritePivotCacheGroup(PivotCacheGroup group) {
			writer.Write(group.Id);
			WriteUnicodeString(group.Caption);
			WriteUnicodeString(group.Name);
			WriteUnicodeString(group.UniqueName);
			WriteUnicodeString(group.UniqueParent);
			WritePivotCacheGroupMembers(group.Members);
		}
		void WritePivotCacheGroupMembers(PivotCacheGroupMemberCollection members) {
			int count = members.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheGroupMember(members[i]);
		}
		/// <summary>
		/// A group member records the Group value followed by its unique name.
		/// </summary>
		void WritePivotCacheGroupMember(PivotCacheGroupMember member) {
			writer.Write(member.Group);
			WriteUnicodeString(member.UniqueName);
		}
		void WritePivotCacheKpis(PivotCacheKpiCollection kpis) {
			if (!ShouldWriteContent(kpis))
				return;
			int count = kpis.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheKpi(kpis[i]);
		}
		/// <summary>
		/// A KPI consists only of strings, written in this order: names and captions first, then
		/// the value, goal, status, trend, weight and time member names.
		/// </summary>
		void WritePivotCacheKpi(PivotCacheKpi kpi) {
			WriteUnicodeString(kpi.UniqueName);
			WriteUnicodeString(kpi.Caption);
			WriteUnicodeString(kpi.DisplayFolder);
			WriteUnicodeString(kpi.MeasureGroupName);
			WriteUnicodeString(kpi.Parent);
			WriteUnicodeString(kpi.ValueUniqueName);
			WriteUnicodeString(kpi.GoalUniqueName);
			WriteUnicodeString(kpi.StatusUniqueName);
			WriteUnicodeString(kpi.TrendUniqueName);
			WriteUnicodeString(kpi.WeightUniqueName);
			WriteUnicodeString(kpi.TimeMemberUniqueName);
		}
		void WritePivotCacheDimensions(PivotCacheDimensionCollection dimensions) {
			if (!ShouldWriteContent(dimensions))
				return;
			int count = dimensions.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheDimension(dimensions[i]);
		}
		void WritePivotCacheDimension(PivotCacheDimension dimension) {
			writer.Write(dimension.Measure);
			WriteUnicodeString(dimension.Caption);
			WriteUnicodeString(dimension.Name);
			WriteUnicodeString(dimension.UniqueName);
		}
		void WritePivotCacheMeasureGroups(PivotCacheMeasureGroupCollection groups) {
			if (!ShouldWriteContent(groups))
				return;
			int count = groups.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheMeasureGroup(groups[i]);
		}
		void WritePivotCacheMeasureGroup(PivotCacheMeasureGroup group) {
			WriteUnicodeString(group.Caption);
			WriteUnicodeString(group.Name);
		}
		void WritePivotCacheDimensionMaps(PivotCacheDimensionMapCollection maps) {
			if (!ShouldWriteContent(maps))
				return;
			int count = maps.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotCacheDimensionMap(maps[i]);
		}
		/// <summary>
		/// A dimension map is a pair of values, Dimension then MeasureGroup.
		/// </summary>
		void WritePivotCacheDimensionMap(PivotCacheDimensionMap map) {
			writer.Write(map.Dimension);
			writer.Write(map.MeasureGroup);
		}
		/// <summary>
		/// A pivot area writes its persistent id, its references, two nullable integers, its packed
		/// values and finally its cell range.
		/// </summary>
		void WritePivotArea(PivotArea area) {
			WritePersistentId(area);
			WritePivotAreaReferences(area.References);
			WriteNullableInt(area.Field);
			WriteNullableInt(area.FieldPosition);
			writer.Write(area.PackedValues);
			WriteCellRange(area.Range);
		}
		void WritePivotAreaReferences(PivotAreaReferenceCollection references) {
			WritePersistentId(references);
			int count = references.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WritePivotAreaReference(references[i]);
		}
		/// <summary>
		/// Two persistent ids are written in a row: the first for the reference and the second for
		/// its SharedItemsIndex collection. The index values then follow under their own count, and
		/// the reference ends with a nullable long field.
		/// </summary>
		void WritePivotAreaReference(PivotAreaReference reference) {
			WritePersistentId(reference);
			WritePersistentId(reference.SharedItemsIndex);
			int count = reference.SharedItemsIndex.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(reference.SharedItemsIndex[i]);
			writer.Write(reference.PackedValues);
			WriteNullableLong(reference.Field);
		}
#region ExportSharedStrings
		/// <summary>
		/// Starts a part named SharedStrings, passing 1 as the header's second argument, then
		/// writes the table.
		/// </summary>
		void ExportSharedStrings() {
			WritePartHeader("SharedStrings", 1);
			WriteSharedStrings();
		}
		/// <summary>
		/// Strings are written in table order, so a string's position in the stream equals its
		/// index in SharedStringTable.
		/// </summary>
		void WriteSharedStrings() {
			SharedStringTable sharedStringTable = model.SharedStringTable;
			int count = sharedStringTable.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ISharedStringItem item = sharedStringTable[i];
				writer.Write(item.IsPlainText);
				// The IsPlainText boolean written just above chooses the layout. Plain text is a
				// single string, and formatted text is a run count followed by index and content
				// pairs.
				if (item.IsPlainText) {
					WriteUnicodeString(item.Content);
				}
				else {
					// Any item that is not plain text is cast to FormattedStringItem. An item of
					// another type would throw InvalidCastException here.
					FormattedStringItem fsi = (FormattedStringItem)item;
					int runsCount = fsi.RunsCount;
					writer.Write(runsCount);
					// The loop count comes from RunsCount while the parts are read from Items. For
					// two runs, the output is 2, then index and text of part 0, then index and
					// text of part 1.
					for (int j = 0; j < runsCount; j++) {
						FormattedStringItemPart part = fsi.Items[j];
						writer.Write(part.Index);
						WriteUnicodeString(part.Content);
					}
				}
			}
		}
#endregion

		/// <summary>
		/// Slicers are grouped per worksheet in model.Sheets order. Each sheet writes a persistent
		/// id and a count even when it has no slicers, and no part header is written here.
		/// </summary>
		void ExportSlicers() {
			for (int i = 0; i < model.Sheets.Count; i++) {
				Worksheet sheet = model.Sheets[i];
				SlicerCollection slicers = sheet.Slicers;
				WritePersistentId(slicers);
				int count = slicers.Count;
				writer.Write(count);
				for (int j = 0; j < count; j++)
					WriteSlicer(slicers[j]);
			}
		}
		void WriteSlicer(Slicer slicer) {
			WritePersistentId(slicer);
			WriteUnicodeString(slicer.Name);
			// The cache is not written inline but as its position in model.SlicerCaches, which
			// ExportSlicerCaches writes in the same order.
			writer.Write(model.SlicerCaches.IndexOf(slicer.Cache));
			writer.Write(slicer.Locked);
			writer.Write(slicer.ShowCaption);
			writer.Write(slicer.StartItem);
			writer.Write(slicer.RowHeight);
			writer.Write(slicer.ColumnCount);
			writer.Write(slicer.OlapLevel);
			WriteUnicodeString(slicer.Caption);
			WriteUnicodeString(slicer.StyleName);
			// Links the slicer to its drawing through the floating object's position in its
			// collection.
			writer.Write(slicer.FloatingObject.IndexInCollection);
		}
		/// <summary>
		/// Same property order as WriteSlicer, except that the cache index and the floating object
		/// index are left out. Only the slicer's own settings are recorded.
		/// </summary>
		void WriteSlicerForHistory(Slicer slicer) {
			WritePersistentId(slicer);
			WriteUnicodeString(slicer.Name);
			writer.Write(slicer.Locked);
			writer.Write(slicer.ShowCaption);
			writer.Write(slicer.StartItem);
			writer.Write(slicer.RowHeight);
			writer.Write(slicer.ColumnCount);
			writer.Write(slicer.OlapLevel);
			WriteUnicodeString(slicer.Caption);
			WriteUnicodeString(slicer.StyleName);
		}

		/// <summary>
		/// Slicer caches get their own part, with a persistent id for the collection and then each
		/// cache by index.
		/// </summary>
		void ExportSlicerCaches() {
			WritePartHeader("SlicerCache", 1);
			WritePersistentId(model.SlicerCaches);
			int count = model.SlicerCaches.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteSlicerCache(model.SlicerCaches[i]);
		}
		/// <summary>
		/// The boolean records which subtype follows. The calls below resolve at compile time to
		/// the TableSlicerCache or PivotSlicerCache overloads by the static type of their argument,
		/// not back into this method.
		/// </summary>
		void WriteSlicerCache(SlicerCache cache) {
			WritePersistentId(cache);
			WriteUnicodeString(cache.Name);
			TableSlicerCache tableSlicerCache = cache as TableSlicerCache;
			bool hasTable = tableSlicerCache != null;
			writer.Write(hasTable);
			if (hasTable)
				WriteSlicerCache(tableSlicerCache);
			else
				WriteSlicerCache(cache as PivotSlicerCache);
		}
		/// <summary>
		/// A table cache locates its column by three numbers: the sheet id, the table's index in
		/// that sheet's Tables, and the column's index in the table's Columns. Sort order and cross
		/// filter are stored as bytes.
		/// </summary>
		void WriteSlicerCache(TableSlicerCache cache) {
			writer.Write(cache.Column.Table.Worksheet.SheetId);
			writer.Write(cache.Column.Table.Worksheet.Tables.IndexOf(cache.Column.Table));
			writer.Write(cache.Column.Table.Columns.IndexOf(cache.Column));
			writer.Write((byte)cache.SortOrder);
			writer.Write(cache.CustomListSort);
			writer.Write((byte)cache.CrossFilter);
		}
		void WriteSlicerCache(PivotSlicerCache cache) {
			WriteSlicerCachePivotTables(cache.PivotTables);
			WriteSlicerCacheData(cache.Data);
			WriteUnicodeString(cache.FieldName);
		}
		/// <summary>
		/// Each pivot table is stored as its sheet id plus its index in that sheet's PivotTables,
		/// rather than as the table itself.
		/// </summary>
		void WriteSlicerCachePivotTables(SlicerCachePivotTableCollection tables) {
			WritePersistentId(tables);
			int count = tables.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				PivotTable pivotTable = tables[i];
				writer.Write(pivotTable.Worksheet.SheetId);
				writer.Write(pivotTable.Worksheet.PivotTables.IndexOf(pivotTable));
			}
		}
		/// <summary>
		/// As with slicer caches, a leading boolean marks OLAP data. Non-OLAP data goes to the
		/// overload taking SlicerCacheData.
		/// </summary>
		void WriteSlicerCacheData(ISlicerCacheData data) {
			OlapSlicerCacheData olapSlicerCacheData = data as OlapSlicerCacheData;
			bool hasOlapCacheData = olapSlicerCacheData != null;
			writer.Write(hasOlapCacheData);
			if (hasOlapCacheData)
				WriteSlicerCacheData(olapSlicerCacheData);
			else
				WriteSlicerCacheData(data as SlicerCacheData);
		}
		/// <summary>
		/// OLAP slicer data refers to its pivot cache by position in model.PivotCaches, followed by
		/// its levels and its selections.
		/// </summary>
		void WriteSlicerCacheData(OlapSlicerCacheData data) {
			WritePersistentId(data);
			writer.Write(model.PivotCaches.IndexOf(data.PivotCache));
			WriteOlapSlicerCacheLevels(data.Levels);
			WriteOlapSlicerCacheSelections(data.Selections);
		}
		void WriteOlapSlicerCacheLevels(OlapSlicerCacheLevels levels) {
			int count = levels.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteOlapSlicerCacheLevel(levels[i]);
		}
		/// <summary>
		/// The level's own Count is written before the ranges, separately from the range count that
		/// WriteOlapSlicerCacheRanges writes. Sort order and cross filter are stored as bytes after
		/// the ranges.
		/// </summary>
		void WriteOlapSlicerCacheLevel(OlapSlicerCacheLevel level) {
			WriteUnicodeString(level.Name);
			WriteUnicodeString(level.SourceCaption);
			writer.Write(level.Count);
			WriteOlapSlicerCacheRanges(level.Ranges);
			writer.Write((byte)level.SortOrder);
			writer.Write((byte)level.CrossFilter);
		}
		void WriteOlapSlicerCacheRanges(OlapSlicerCacheRanges ranges) {
			int count = ranges.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteOlapSlicerCacheRange(ranges[i]);
		}
		/// <summary>
		/// A range stores its StartItem followed by the counted list of items it holds.
		/// </summary>
		void WriteOlapSlicerCacheRange(OlapSlicerCacheRange range) {
			writer.Write(range.StartItem);
			WriteOlapSlicerCacheItems(range.Items);
		}
		void WriteOlapSlicerCacheItems(OlapSlicerCacheItemCollection items) {
			int count = items.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteOlapSlicerCacheItem(items[i]);
		}
		/// <summary>
		/// An item stores its MDX name, its parent's MDX name, its caption and the NoData flag, in
		/// that order.
		/// </summary>
		void WriteOlapSlicerCacheItem(OlapSlicerCacheItem item) {
			WriteUnicodeString(item.MdxName);
			WriteUnicodeString(item.MdxParentName);
			WriteUnicodeString(item.Caption);
			writer.Write(item.NoData);
		}
		/// <summary>
		/// Selections follow the same count-then-items pattern, with each selection written by
		/// WriteOlapSlicerCacheSelection.
		/// </summary>
		void WriteOlapSlicerCacheSelections(OlapSlicerCacheSelections selections) {
			int count = selections.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteOlapSlicerCacheSelection(selections[i]);
		}
	}
#endregion
}
