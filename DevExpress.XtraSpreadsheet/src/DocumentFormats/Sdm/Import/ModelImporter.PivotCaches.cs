/*
 * Rebuilds pivot cache structures and the shared string table from a sequential binary stream,
 * with one read method per model object that fills a new or supplied object in a fixed field
 * order. Composite readers call smaller ones in sequence, so a cache field pulls in its shared
 * items, field group and member property map. Record values are built in three layers: two ordinal
 * flags, then member property indexes and a caption, then formatting and tuples. Every collection
 * is stored as an Int32 count followed by that many entries, and several OLAP sections return null
 * without reading when ShouldReadContent is false. Nothing in the stream marks field boundaries,
 * so changing the order or type of any read shifts every later value.
 */
#region #Using Directives
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office;
using DevExpress.Office.History;
#endregion #Using Directives
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	#region ModelImporter
	public partial class ModelImporter : IHistoryReader {
		#region PivotCache
		#region PivotCacheRecordBooleanValue
		/// <summary>
		/// Boolean values use the middle header layer: ordinal flags, optional member property
		/// indexes and a caption, then the Boolean itself. Unlike numeric or character values, no
		/// formatting block is read for this kind.
		/// </summary>
		PivotCacheRecordBooleanValue ReadPivotCacheRecordBooleanValue() {
			PivotCacheRecordBooleanValue result = new PivotCacheRecordBooleanValue();
			ReadPivotCacheRecordValueBase(result);
			result.Value = reader.ReadBoolean();
			return result;
		}
		#endregion
		#region PivotCacheRecordDateTimeValue
		/// <summary>
		/// The date is kept as the Double read after the shared header, not as a DateTime. The
		/// layout matches the Boolean reader except for the payload type.
		/// </summary>
		PivotCacheRecordDateTimeValue ReadPivotCacheRecordDateTimeValue() {
			PivotCacheRecordDateTimeValue result = new PivotCacheRecordDateTimeValue();
			ReadPivotCacheRecordValueBase(result);
			result.Value = reader.ReadDouble();
			return result;
		}
		#endregion
		#region PivotCacheRecordErrorValue
		/// <summary>
		/// A complete variant is read after the formatted header, but only its ErrorValue is kept.
		/// Whatever else that variant carries is consumed from the stream and dropped.
		/// </summary>
		PivotCacheRecordErrorValue ReadPivotCacheRecordErrorValue() {
			PivotCacheRecordErrorValue result = new PivotCacheRecordErrorValue();
			ReadPivotCacheRecordFormattedValue(result);
			result.Value = ReadVariantValue().ErrorValue;
			return result;
		}
		#endregion
		#region PivotCacheRecordEmptyValue
		/// <summary>
		/// An empty value has no payload. Reading the formatted header alone still advances the
		/// stream past its flags, caption, colors, format index and tuples.
		/// </summary>
		PivotCacheRecordEmptyValue ReadPivotCacheRecordEmptyValue() {
			PivotCacheRecordEmptyValue result = new PivotCacheRecordEmptyValue();
			ReadPivotCacheRecordFormattedValue(result);
			return result;
		}
		#endregion
		#region PivotCacheRecordNumericValue
		/// <summary>
		/// Same layout as the character reader, except that the payload is one Double instead of a
		/// string.
		/// </summary>
		PivotCacheRecordNumericValue ReadPivotCacheRecordNumericValue() {
			PivotCacheRecordNumericValue result = new PivotCacheRecordNumericValue();
			ReadPivotCacheRecordFormattedValue(result);
			result.Value = reader.ReadDouble();
			return result;
		}
		#endregion
		#region PivotCacheRecordCharacterValue
		/// <summary>
		/// The caption read in the header and the string payload read here are separate strings,
		/// and the caption comes first.
		/// </summary>
		PivotCacheRecordCharacterValue ReadPivotCacheRecordCharacterValue() {
			PivotCacheRecordCharacterValue result = new PivotCacheRecordCharacterValue();
			ReadPivotCacheRecordFormattedValue(result);
			result.Value = ReadUnicodeString();
			return result;
		}
		#endregion
		#region PivotCacheRecordOrdinalBooleanValue
		/// <summary>
		/// Ordinal variants read only the two flags from ReadPivotCacheRecordOrdinalValueBase
		/// before their payload. An ordinal Boolean consumes IsCalculatedItem, IsUnusedItem, then
		/// the value, with no caption or member property indexes, unlike
		/// ReadPivotCacheRecordBooleanValue.
		/// </summary>
		PivotCacheRecordOrdinalBooleanValue ReadPivotCacheRecordOrdinalBooleanValue() {
			PivotCacheRecordOrdinalBooleanValue result = new PivotCacheRecordOrdinalBooleanValue();
			ReadPivotCacheRecordOrdinalValueBase(result);
			result.Value = reader.ReadBoolean();
			return result;
		}
		#endregion
		#region PivotCacheRecordOrdinalDateTimeValue
		PivotCacheRecordOrdinalDateTimeValue ReadPivotCacheRecordOrdinalDateTimeValue() {
			PivotCacheRecordOrdinalDateTimeValue result = new PivotCacheRecordOrdinalDateTimeValue();
			ReadPivotCacheRecordOrdinalValueBase(result);
			result.Value = reader.ReadDouble();
			return result;
		}
		#endregion
		#region PivotCacheRecordOrdinalErrorValue
		/// <summary>
		/// As in the formatted error reader, the full variant is read and only its ErrorValue is
		/// stored.
		/// </summary>
		PivotCacheRecordOrdinalErrorValue ReadPivotCacheRecordOrdinalErrorValue() {
			PivotCacheRecordOrdinalErrorValue result = new PivotCacheRecordOrdinalErrorValue();
			ReadPivotCacheRecordOrdinalValueBase(result);
			result.Value = ReadVariantValue().ErrorValue;
			return result;
		}
		#endregion
		#region PivotCacheRecordOrdinalEmptyValue
		PivotCacheRecordOrdinalEmptyValue ReadPivotCacheRecordOrdinalEmptyValue() {
			// A new object is used here so each value keeps its own flags, and the two flag bytes are
			// read into it so the next value starts at the right offset in the stream.
			PivotCacheRecordOrdinalEmptyValue result = new PivotCacheRecordOrdinalEmptyValue();
			ReadPivotCacheRecordOrdinalValueBase(result);
			return result;
		}
		#endregion
		#region PivotCacheRecordOrdinalNumericValue
		/// <summary>
		/// Two flags, then one Double. ReadPivotCacheRecordNumericValue reads the whole formatted
		/// header before the same Double.
		/// </summary>
		PivotCacheRecordOrdinalNumericValue ReadPivotCacheRecordOrdinalNumericValue() {
			PivotCacheRecordOrdinalNumericValue result = new PivotCacheRecordOrdinalNumericValue();
			ReadPivotCacheRecordOrdinalValueBase(result);
			result.Value = reader.ReadDouble();
			return result;
		}
		#endregion
		#region PivotCacheRecordOrdinalCharacterValue
		PivotCacheRecordOrdinalCharacterValue ReadPivotCacheRecordOrdinalCharacterValue() {
			PivotCacheRecordOrdinalCharacterValue result = new PivotCacheRecordOrdinalCharacterValue();
			ReadPivotCacheRecordOrdinalValueBase(result);
			result.Value = ReadUnicodeString();
			return result;
		}
		#endregion
		#region PivotCacheRecordBase
		/// <summary>
		/// This is the outermost header layer, and it delegates first to
		/// ReadPivotCacheRecordValueBase. After the two flags, optional indexes and caption come
		/// four style flags, background and foreground colors, a nullable format index and a count
		/// of tuple collections. Each tuple collection has its own inner count. For example, an
		/// outer count of 2 with inner counts 1 and 3 reads four PivotTuple entries into two
		/// collections.
		/// </summary>
		void ReadPivotCacheRecordFormattedValue(PivotCacheRecordFormattedValue value) {
			ReadPivotCacheRecordValueBase(value);
			value.Bold = reader.ReadBoolean();
			value.Italic = reader.ReadBoolean();
			value.Underline = reader.ReadBoolean();
			value.Strikethrough = reader.ReadBoolean();
			value.BackgroundColor = ReadColor();
			value.ForegroundColor = ReadColor();
			value.FormatIndex = ReadNullableInt();
			int tupleCount = reader.ReadInt32();
			for (int i = 0; i < tupleCount; i++) {
				PivotTupleCollection tuples = new PivotTupleCollection();
				ReadPivotTupleCollection(tuples);
				value.Tuples.Add(tuples);
			}
		}
		/// <summary>
		/// This is the middle layer. MemberPropertyIndexes gets a fresh list only when
		/// ShouldReadContent returns true, and then the count is read first and used as the list
		/// capacity. When it returns false, no count or indexes are consumed and the property is
		/// not assigned here. The caption is read in both cases.
		/// </summary>
		void ReadPivotCacheRecordValueBase(PivotCacheRecordValueBase value) {
			ReadPivotCacheRecordOrdinalValueBase(value);
			if (ShouldReadContent()) {
				int memberPropertyIndexCount = reader.ReadInt32();
				value.MemberPropertyIndexes = new List<int>(memberPropertyIndexCount);
				for (int i = 0; i < memberPropertyIndexCount; i++) {
					value.MemberPropertyIndexes.Add(reader.ReadInt32());
				}
			}
			value.Caption = ReadUnicodeString();
		}
		/// <summary>
		/// This is the innermost layer, shared by every value kind, so these two flags are always
		/// the first fields of a value in the stream.
		/// </summary>
		void ReadPivotCacheRecordOrdinalValueBase(PivotCacheRecordOrdinalValueBase value) {
			value.IsCalculatedItem = reader.ReadBoolean();
			value.IsUnusedItem = reader.ReadBoolean();
		}
		#endregion
		#region PivotCacheFields
		/// <summary>
		/// The Int32 passed to RegisterHistoryTarget comes before the field count, so the
		/// collection is registered before any field is read. Fields are added through AddCore in
		/// stream order.
		/// </summary>
		void ReadPivotCacheFields(PivotCacheFieldsCollection fields) {
			RegisterHistoryTarget(reader.ReadInt32(), fields);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				IPivotCacheField pivotCacheField = ReadPivotCacheField();
				fields.AddCore(pivotCacheField);
			}
		}
		/// <summary>
		/// Nested structures come first and scalars after, so shared items, the field group and the
		/// member property map are fully read before DatabaseField. The field registers right after
		/// construction, before its children register theirs.
		/// </summary>
		IPivotCacheField ReadPivotCacheField() {
			PivotCacheField result = new PivotCacheField(model);
			RegisterHistoryTarget(reader.ReadInt32(), result);
			ReadPivotCacheSharedItems(result.SharedItems);
			ReadPivotCacheFieldGroup(result.FieldGroup);
			ReadPivotCacheMemberPropertiesMap(result.MemberPropertiesMap);
			result.DatabaseField = reader.ReadBoolean();
			result.MemberPropertyField = reader.ReadBoolean();
			result.ServerField = reader.ReadBoolean();
			result.UniqueList = reader.ReadBoolean();
			result.Hierarchy = reader.ReadInt32();
			result.HierarchyLevel = reader.ReadInt32();
			result.NumberFormatIndex = reader.ReadInt32();
			// The flag is true when no formula follows. Only when it is false is FormulaData
			// created and then filled from the stream; a true flag consumes nothing more before
			// the name.
			bool formulaIsNull = reader.ReadBoolean();
			if (!formulaIsNull) {
				result.CreateFormulaData();
				ReadFormulaData(result.FormulaData);
			}
			result.Name = ReadUnicodeString();
			result.PropertyName = ReadUnicodeString();
			result.Caption = ReadUnicodeString();
			// SqlType takes one byte, which is cast straight to SqlDataType.
			result.SqlType = (SqlDataType)reader.ReadByte();
			return result;
		}
		void ReadPivotCacheSharedItems(PivotCacheSharedItemsCollection items) {
			RegisterHistoryTarget(reader.ReadInt32(), items);
			// C# evaluates arguments left to right, so the stream order is the flags byte, then
			// the first Double, then the second. Swapping the two ReadDouble arguments would swap
			// the values given to Initialize without changing which data is read.
			items.Initialize((PivotCacheSharedItemsCollectionFlags)reader.ReadByte(), reader.ReadDouble(), reader.ReadDouble());
			int count = reader.ReadInt32();
			// Each shared item may be any record value kind and is read by
			// ReadPivotCacheRecordValue. Items are added in stream order, and a count of zero
			// leaves the collection with no added items.
			for (int i = 0; i < count; i++) {
				IPivotCacheRecordValue value = ReadPivotCacheRecordValue();
				items.Add(value);
			}
		}
		/// <summary>
		/// The order is discrete grouping, range grouping, group items, then FieldBase and Parent.
		/// Each sub-object carries its own registration Int32 ahead of its content.
		/// </summary>
		void ReadPivotCacheFieldGroup(PivotCacheFieldGroup fieldGroup) {
			RegisterHistoryTarget(reader.ReadInt32(), fieldGroup);
			ReadPivotCacheDiscreteGroupingProperties(fieldGroup.DiscreteGroupingProperties);
			ReadPivotCacheRangeGroupingProperties(fieldGroup.RangeGroupingProperties);
			ReadPivotCacheGroupItems(fieldGroup.GroupItems);
			fieldGroup.FieldBase = reader.ReadInt32();
			fieldGroup.Parent = reader.ReadInt32();
		}
		/// <summary>
		/// Discrete grouping is a flat list of Int32 values, added through AddCore in stream order.
		/// </summary>
		void ReadPivotCacheDiscreteGroupingProperties(PivotCacheDiscreteGroupingProperties properties) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				properties.AddCore(reader.ReadInt32());
			}
		}
		/// <summary>
		/// Six values in fixed order: two Booleans, the GroupBy byte, then GroupInterval,
		/// StartValue and EndValue as Doubles.
		/// </summary>
		void ReadPivotCacheRangeGroupingProperties(PivotCacheRangeGroupingProperties rangeGroupingProperties) {
			RegisterHistoryTarget(reader.ReadInt32(), rangeGroupingProperties);
			rangeGroupingProperties.AutoStart = reader.ReadBoolean();
			rangeGroupingProperties.AutoEnd = reader.ReadBoolean();
			rangeGroupingProperties.GroupBy = (PivotCacheGroupValuesBy)reader.ReadByte();
			rangeGroupingProperties.GroupInterval = reader.ReadDouble();
			rangeGroupingProperties.StartValue = reader.ReadDouble();
			rangeGroupingProperties.EndValue = reader.ReadDouble();
		}
		/// <summary>
		/// Group items are full record values, like shared items, and the collection is registered
		/// once before its count.
		/// </summary>
		void ReadPivotCacheGroupItems(PivotCacheGroupItems groupItems) {
			RegisterHistoryTarget(reader.ReadInt32(), groupItems);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				IPivotCacheRecordValue value = ReadPivotCacheRecordValue();
				groupItems.AddCore(value);
			}
		}
		/// <summary>
		/// Unlike its sibling collections, this map is not passed to RegisterHistoryTarget, so no
		/// registration Int32 precedes its count.
		/// </summary>
		void ReadPivotCacheMemberPropertiesMap(PivotCacheMemberPropertiesMap map) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				map.Add(reader.ReadInt32());
			}
		}
		void ReadPivotCacheCalculatedItems(PivotCacheCalculatedItemCollection calculatedItems) {
			RegisterHistoryTarget(reader.ReadInt32(), calculatedItems);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheCalculatedItem item = ReadPivotCacheCalculatedItem();
				calculatedItems.AddCore(item);
			}
		}
		/// <summary>
		/// Calculated items reuse ReadPivotArea with a null sheet, so the area's cell range is read
		/// without a worksheet. The item's field index and formula data follow the area.
		/// </summary>
		PivotCacheCalculatedItem ReadPivotCacheCalculatedItem() {
			PivotCacheCalculatedItem pivotCacheCalculatedItem = new PivotCacheCalculatedItem(model);
			this.RegisterHistoryTarget(reader.ReadInt32(), pivotCacheCalculatedItem);
			ReadPivotArea(pivotCacheCalculatedItem.PivotArea, null);
			pivotCacheCalculatedItem.Field = reader.ReadInt32();
			ReadFormulaData(pivotCacheCalculatedItem.FormulaData);
			return pivotCacheCalculatedItem;
		}
		#endregion
		#region PivotTupleCache
		/// <summary>
		/// When ShouldReadContent is false, nothing is read and the caller gets null rather than an
		/// empty cache. Otherwise four sections follow in fixed order, each with its own count:
		/// entries, sets, queries, then server formats.
		/// </summary>
		PivotTupleCache ReadPivotTupleCache() {
			if (!ShouldReadContent()) {
				return null;
			}
			PivotTupleCache tupleCache = new PivotTupleCache();
			ReadPivotTupleCacheEntries(tupleCache.Entries);
			ReadPivotTupleCacheSets(tupleCache.Sets);
			ReadPivotTupleCacheQueries(tupleCache.QueryCache);
			ReadPivotTupleCacheServerFormats(tupleCache.ServerFormats);
			return tupleCache;
		}
		void ReadPivotTupleCacheEntries(PivotTupleCacheEntries entries) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				IPivotCacheRecordValue item = ReadPivotCacheRecordValue();
				entries.Add(item);
			}
		}
		void ReadPivotTupleCacheSets(PivotTupleCacheSets sets) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotTupleCacheSet set = ReadPivotTupleCacheSet();
				sets.Add(set);
			}
		}
		/// <summary>
		/// After the set's Tuples, SortByTuple is read as one more collection with no outer count.
		/// A set with two tuple collections is therefore followed by three inner counts in total.
		/// </summary>
		PivotTupleCacheSet ReadPivotTupleCacheSet() {
			PivotTupleCacheSet set = new PivotTupleCacheSet();
			set.MaxRank = reader.ReadInt32();
			set.SetDefinition = ReadUnicodeString();
			set.SortType = (PivotTupleCacheSetSortOrder)reader.ReadByte();
			set.QueryFailed = reader.ReadBoolean();
			int tupleCount = reader.ReadInt32();
			for (int i = 0; i < tupleCount; i++) {
				PivotTupleCollection tuple = new PivotTupleCollection();
				ReadPivotTupleCollection(tuple);
				set.Tuples.Add(tuple);
			}
			ReadPivotTupleCollection(set.SortByTuple);
			return set;
		}
		void ReadPivotTupleCollection(PivotTupleCollection collection) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotTuple tuple = ReadPivotTuple();
				collection.Add(tuple);
			}
		}
		/// <summary>
		/// Each tuple is three Int32 values, in the order item, field, hierarchy.
		/// </summary>
		PivotTuple ReadPivotTuple() {
			PivotTuple tuple = new PivotTuple();
			tuple.ItemIndex = reader.ReadInt32();
			tuple.FieldIndex = reader.ReadInt32();
			tuple.HierarchyIndex = reader.ReadInt32();
			return tuple;
		}
		void ReadPivotTupleCacheQueries(PivotTupleCacheQueries queryCache) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotTupleCacheQuery query = ReadPivotTupleCacheQuery();
				queryCache.Add(query);
			}
		}
		/// <summary>
		/// The MDX text comes before its tuple collection.
		/// </summary>
		PivotTupleCacheQuery ReadPivotTupleCacheQuery() {
			PivotTupleCacheQuery query = new PivotTupleCacheQuery();
			query.Mdx = ReadUnicodeString();
			ReadPivotTupleCollection(query.Tuples);
			return query;
		}
		void ReadPivotTupleCacheServerFormats(PivotTupleCacheServerFormats serverFormats) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotTupleCacheServerFormat serverFormat = ReadPivotTupleCacheServerFormat();
				serverFormats.Add(serverFormat);
			}
		}
		/// <summary>
		/// The culture string comes first, then the format string.
		/// </summary>
		PivotTupleCacheServerFormat ReadPivotTupleCacheServerFormat() {
			PivotTupleCacheServerFormat serverFormat = new PivotTupleCacheServerFormat();
			serverFormat.Culture = ReadUnicodeString();
			serverFormat.Format = ReadUnicodeString();
			return serverFormat;
		}
		#endregion
		#region PivotCacheCalculatedMemberCollection
		/// <summary>
		/// Returns null without reading when ShouldReadContent is false. The same gate guards the
		/// hierarchy, KPI, dimension, measure group and dimension map readers below.
		/// </summary>
		PivotCacheCalculatedMemberCollection ReadPivotCacheCalculatedMembers() {
			if (!ShouldReadContent()) {
				return null;
			}
			PivotCacheCalculatedMemberCollection calculatedMembers = new PivotCacheCalculatedMemberCollection();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheCalculatedMember calculatedMember = ReadPivotCacheCalculatedMember();
				calculatedMembers.Add(calculatedMember);
			}
			return calculatedMembers;
		}
		/// <summary>
		/// Five strings, then SolveOrder as an Int32, then the Set flag.
		/// </summary>
		PivotCacheCalculatedMember ReadPivotCacheCalculatedMember() {
			PivotCacheCalculatedMember member = new PivotCacheCalculatedMember();
			member.Name = ReadUnicodeString();
			member.Mdx = ReadUnicodeString();
			member.MemberName = ReadUnicodeString();
			member.Hierarchy = ReadUnicodeString();
			member.Parent = ReadUnicodeString();
			member.SolveOrder = reader.ReadInt32();
			member.Set = reader.ReadBoolean();
			return member;
		}
		#endregion
		#region PivotCacheHierarchyCollection
		PivotCacheHierarchyCollection ReadPivotCacheHierarchies() {
			if (!ShouldReadContent()) {
				return null;
			}
			PivotCacheHierarchyCollection hierarchies = new PivotCacheHierarchyCollection();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheHierarchy hierarchy = ReadPivotCacheHierarchy();
				hierarchies.Add(hierarchy);
			}
			return hierarchies;
		}
		/// <summary>
		/// Ten Boolean flags, four Int32 values and eight strings are read in this order, followed
		/// by the field usage list and the grouping levels. Grouping levels nest three deep, from
		/// level to group to member, each with its own count.
		/// </summary>
		PivotCacheHierarchy ReadPivotCacheHierarchy() {
			PivotCacheHierarchy hierarchy = new PivotCacheHierarchy();
			hierarchy.IsMeasure = reader.ReadBoolean();
			hierarchy.IsSet = reader.ReadBoolean();
			hierarchy.Attribute = reader.ReadBoolean();
			hierarchy.Time = reader.ReadBoolean();
			hierarchy.IsKeyAttribute = reader.ReadBoolean();
			hierarchy.Measures = reader.ReadBoolean();
			hierarchy.OneField = reader.ReadBoolean();
			hierarchy.Unbalanced = reader.ReadBoolean();
			hierarchy.UnbalancedGroup = reader.ReadBoolean();
			hierarchy.Hidden = reader.ReadBoolean();
			hierarchy.ParentSet = reader.ReadInt32();
			hierarchy.KpiIconSet = reader.ReadInt32();
			hierarchy.MemberValueDataType = reader.ReadInt32();
			hierarchy.AggregatedColumn = reader.ReadInt32();
			hierarchy.UniqueName = ReadUnicodeString();
			hierarchy.Caption = ReadUnicodeString();
			hierarchy.DefaultMemberUniqueName = ReadUnicodeString();
			hierarchy.AllUniqueName = ReadUnicodeString();
			hierarchy.AllCaption = ReadUnicodeString();
			hierarchy.DimensionUniqueName = ReadUnicodeString();
			hierarchy.DisplayFolder = ReadUnicodeString();
			hierarchy.MeasureGroupName = ReadUnicodeString();
			ReadPivotCacheFieldsUsage(hierarchy.FieldsUsage);
			ReadPivotCacheGroupingLevels(hierarchy.GroupingLevels);
			return hierarchy;
		}
		void ReadPivotCacheFieldsUsage(PivotCacheFieldUsageCollection fieldsUsage) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				fieldsUsage.Add(reader.ReadInt32());
			}
		}
		/// <summary>
		/// Returns the same collection it was given, after appending the levels it read.
		/// </summary>
		PivotCacheGroupingLevelCollection ReadPivotCacheGroupingLevels(PivotCacheGroupingLevelCollection groupingLevels) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheGroupingLevel groupingLevel = ReadPivotCacheGroupingLevel();
				groupingLevels.Add(groupingLevel);
			}
			return groupingLevels;
		}
		PivotCacheGroupingLevel ReadPivotCacheGroupingLevel() {
			PivotCacheGroupingLevel groupingLevel = new PivotCacheGroupingLevel();
			groupingLevel.CustomRollUp = reader.ReadBoolean();
			groupingLevel.User = reader.ReadBoolean();
			groupingLevel.Caption = ReadUnicodeString();
			groupingLevel.UniqueName = ReadUnicodeString();
			ReadPivotCacheGroups(groupingLevel.Groups);
			return groupingLevel;
		}
		void ReadPivotCacheGroups(PivotCacheGroupCollection groups) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheGroup group = ReadPivotCacheGroup();
				groups.Add(group);
			}
		}
		/// <summary>
		/// The Id comes first, then four strings, then the member list.
		/// </summary>
		PivotCacheGroup ReadPivotCacheGroup() {
			PivotCacheGroup group = new PivotCacheGroup();
			group.Id = reader.ReadInt32();
			group.Caption = ReadUnicodeString();
			group.Name = ReadUnicodeString();
			group.UniqueName = ReadUnicodeString();
			group.UniqueParent = ReadUnicodeString();
			ReadPivotCacheGroupMembers(group.Members);
			return group;
		}
		void ReadPivotCacheGroupMembers(PivotCacheGroupMemberCollection members) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheGroupMember member = ReadPivotCacheGroupMember();
				members.Add(member);
			}
		}
		PivotCacheGroupMember ReadPivotCacheGroupMember() {
			PivotCacheGroupMember groupMember = new PivotCacheGroupMember();
			groupMember.Group = reader.ReadBoolean();
			groupMember.UniqueName = ReadUnicodeString();
			return groupMember;
		}
		#endregion
		#region PivotCacheKpiCollection
		PivotCacheKpiCollection ReadPivotCacheKpis() {
			if (!ShouldReadContent()) {
				return null;
			}
			PivotCacheKpiCollection kpis = new PivotCacheKpiCollection();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheKpi kpi = ReadPivotCacheKpi();
				kpis.Add(kpi);
			}
			return kpis;
		}
		/// <summary>
		/// Eleven strings and nothing else, so a KPI has no count or flag of its own.
		/// </summary>
		PivotCacheKpi ReadPivotCacheKpi() {
			PivotCacheKpi kpi = new PivotCacheKpi();
			kpi.UniqueName = ReadUnicodeString();
			kpi.Caption = ReadUnicodeString();
			kpi.DisplayFolder = ReadUnicodeString();
			kpi.MeasureGroupName = ReadUnicodeString();
			kpi.Parent = ReadUnicodeString();
			kpi.ValueUniqueName = ReadUnicodeString();
			kpi.GoalUniqueName = ReadUnicodeString();
			kpi.StatusUniqueName = ReadUnicodeString();
			kpi.TrendUniqueName = ReadUnicodeString();
			kpi.WeightUniqueName = ReadUnicodeString();
			kpi.TimeMemberUniqueName = ReadUnicodeString();
			return kpi;
		}
		#endregion
		#region PivotCacheDimensionCollection
		PivotCacheDimensionCollection ReadPivotCacheDimensions() {
			if (!ShouldReadContent()) {
				return null;
			}
			PivotCacheDimensionCollection dimensions = new PivotCacheDimensionCollection();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheDimension dimension = ReadPivotCacheDimension();
				dimensions.Add(dimension);
			}
			return dimensions;
		}
		/// <summary>
		/// The measure flag comes before the three strings.
		/// </summary>
		PivotCacheDimension ReadPivotCacheDimension() {
			PivotCacheDimension dimension = new PivotCacheDimension();
			dimension.Measure = reader.ReadBoolean();
			dimension.Caption = ReadUnicodeString();
			dimension.Name = ReadUnicodeString();
			dimension.UniqueName = ReadUnicodeString();
			return dimension;
		}
		#endregion
		#region PivotCacheMeasureGroupCollection
		PivotCacheMeasureGroupCollection ReadPivotCacheMeasureGroups() {
			if (!ShouldReadContent()) {
				return null;
			}
			PivotCacheMeasureGroupCollection measureGroups = new PivotCacheMeasureGroupCollection();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheMeasureGroup group = ReadPivotCacheMeasureGroup();
				measureGroups.Add(group);
			}
			return measureGroups;
		}
		PivotCacheMeasureGroup ReadPivotCacheMeasureGroup() {
			PivotCacheMeasureGroup group = new PivotCacheMeasureGroup();
			group.Caption = ReadUnicodeString();
			group.Name = ReadUnicodeString();
			return group;
		}
		#endregion
		#region PivotCacheDimensionMapCollection
		PivotCacheDimensionMapCollection ReadPivotCacheDimensionMaps() {
			if (!ShouldReadContent()) {
				return null;
			}
			PivotCacheDimensionMapCollection maps = new PivotCacheDimensionMapCollection();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotCacheDimensionMap map = ReadPivotCacheDimensionMap();
				maps.Add(map);
			}
			return maps;
		}
		/// <summary>
		/// Two Int32 values: dimension first, measure group second.
		/// </summary>
		PivotCacheDimensionMap ReadPivotCacheDimensionMap() {
			PivotCacheDimensionMap map = new PivotCacheDimensionMap();
			map.Dimension = reader.ReadInt32();
			map.MeasureGroup = reader.ReadInt32();
			return map;
		}
		#endregion
		/// <summary>
		/// The area is registered before its references, and the sheet argument is used only by
		/// ReadCellRange for the final Range. PackedValues is read here as an unsigned Int32, while
		/// PivotAreaReference reads its own PackedValues as a signed Int32.
		/// </summary>
		void ReadPivotArea(PivotArea area, Worksheet sheet) {
			RegisterHistoryTarget(reader.ReadInt32(), area);
			ReadPivotAreaReferences(area.References);
			area.Field = ReadNullableInt();
			area.FieldPosition = ReadNullableInt();
			area.PackedValues = reader.ReadUInt32();
			area.Range = ReadCellRange(sheet);
		}
		void ReadPivotAreaReferences(PivotAreaReferenceCollection references) {
			RegisterHistoryTarget(reader.ReadInt32(), references);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				PivotAreaReference pivotAreaReference = ReadPivotAreaReference();
				references.AddCore(pivotAreaReference);
			}
		}
		/// <summary>
		/// Two registration Int32 values come first, one for the reference and one for its
		/// SharedItemsIndex, and each index entry is an Int64. For example, a count of 3 reads
		/// three Int64 values, then the signed Int32 PackedValues and the nullable long Field.
		/// </summary>
		PivotAreaReference ReadPivotAreaReference() {
			PivotAreaReference pivotAreaReference = new PivotAreaReference(this.model);
			this.RegisterHistoryTarget(reader.ReadInt32(), pivotAreaReference);
			this.RegisterHistoryTarget(reader.ReadInt32(), pivotAreaReference.SharedItemsIndex);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				pivotAreaReference.SharedItemsIndex.AddCore(reader.ReadInt64());
			}
			pivotAreaReference.PackedValues = reader.ReadInt32();
			pivotAreaReference.Field = ReadNullableLong();
			return pivotAreaReference;
		}
		#endregion
		#region ImportSharedStrings
		/// <summary>
		/// The part header is read through ReadPartHeader with the name SharedStrings and the
		/// number 1 before any table content.
		/// </summary>
		void ImportSharedStrings() {
			ReadPartHeader("SharedStrings", 1);
			ReadSharedStrings();
		}
		/// <summary>
		/// Each entry starts with a Boolean. True means one plain string follows; false means a
		/// part count follows, then for each part an Int32 passed to SetIndexInitial and then its
		/// text. For example, count 2 with entries true, "a" and false, 2, (5, "b"), (7, "c") adds
		/// one plain item and one formatted item with two parts. Items are appended to the model's
		/// table in stream order.
		/// </summary>
		void ReadSharedStrings() {
			SharedStringTable stringTable = model.SharedStringTable;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				bool isPlainText = reader.ReadBoolean();
				if (isPlainText) {
					PlainTextStringItem item = new PlainTextStringItem();
					item.Content = ReadUnicodeString();
					stringTable.Add(item);
				}
				else {
					FormattedStringItem item = new FormattedStringItem(model);
					int partsCount = reader.ReadInt32();
					for (int j = 0; j < partsCount; j++) {
						FormattedStringItemPart part = item.AddNewFormattedStringItemPart();
						part.SetIndexInitial(reader.ReadInt32());
						part.Content = ReadUnicodeString();
					}
					stringTable.Add(item);
				}
			}
		}
		#endregion
	}
	#endregion
}
