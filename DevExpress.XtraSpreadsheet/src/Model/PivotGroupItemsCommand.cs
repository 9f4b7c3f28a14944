/*
 * Groups a cache field into ranges, either by a numeric interval or by one or more date units.
 * Validate normalizes the interval and bounds, resolves the root field and asks
 * PivotCacheGroupItemsCalculator whether grouping is possible. ExecuteCore first removes every
 * non-database field previously derived from the root while building the field index map, and then
 * groups once per selected unit. The first grouping is stored on the root itself, and each further
 * unit gets a newly inserted field. The static CreateNewField and CorrectFieldName are also used
 * by the range item grouping command.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Services;

namespace DevExpress.XtraSpreadsheet.Model {
    #region PivotGroupItemsCommand
    public class PivotGroupItemsCommand : PivotCacheTransactionCommand {
        #region Fields

        readonly int fieldIndex;
        readonly bool autoStart;
        readonly bool autoEnd;
        double startValue;
        double endValue;
        double interval;
        readonly PivotCacheGroupValuesBy groupBy;

        int baseFieldIndex;
        IPivotCacheField baseField;
        #endregion

        public PivotGroupItemsCommand(int fieldIndex, bool autoStart, bool autoEnd, double startValue, double endValue, double interval, PivotCacheGroupValuesBy groupBy, PivotCache pivotCache, IErrorHandler errorHandler)
            : base(errorHandler, pivotCache) {
            this.fieldIndex = fieldIndex;
            this.autoStart = autoStart;
            this.autoEnd = autoEnd;
            this.startValue = startValue;
            this.endValue = endValue;
            this.interval = interval;
            this.groupBy = groupBy;
        }
        protected internal override bool Validate() {
            if (groupBy != PivotCacheGroupValuesBy.None) {
                if ((groupBy & ~PivotCacheGroupValuesBy.None) != groupBy)
                    Exceptions.ThrowInternalException();
                // Only day grouping keeps a custom interval; any other date unit is forced to 1.
                if (groupBy != PivotCacheGroupValuesBy.Days)
                    interval = 1;
            }

            if (interval <= 0)
                throw new System.ArgumentOutOfRangeException("Interval must be greater than zero.");
            // The day count must be whole: 7 passes and 1.5 throws.
            if (groupBy == PivotCacheGroupValuesBy.Days && Math.Floor(interval) != interval)
                throw new ArgumentException("Day interval must be integer.");

            if (fieldIndex == -2 && !HandleError(new ModelErrorInfo(ModelErrorType.PivotFieldCantBeGrouped)))
                return false;

            baseField = PivotCache.CacheFields[fieldIndex];
            // Grouping always targets the root, so a derived field is replaced by the field its
            // FieldBase names.
            baseFieldIndex = baseField.FieldGroup.FieldBase; ;
            if (baseFieldIndex >= 0)
                baseField = PivotCache.CacheFields[baseFieldIndex];
            else
                baseFieldIndex = fieldIndex;

            // Automatic bounds come from the shared items' min and max. Equal automatic bounds are
            // widened by one so that start stays below end, e.g. 5 and 5 become 5 and 6.
            if (autoStart)
                startValue = baseField.SharedItems.MinValue;
            if (autoEnd)
                endValue = baseField.SharedItems.MaxValue;
            if (autoStart && autoEnd && startValue == endValue)
                endValue = startValue + 1;

            // For date grouping a negative start is clamped to 0 and a negative end becomes start
            // plus interval.
            if (groupBy != PivotCacheGroupValuesBy.None) {
                if (startValue < 0)
                    startValue = 0;
                if (endValue < 0)
                    endValue = startValue + interval;
            }
            
            ModelErrorType errorType = PivotCacheGroupItemsCalculator.CanGroup(baseField, groupBy, startValue, endValue, interval);
            if (errorType != ModelErrorType.None && !HandleError(new ModelErrorInfo(errorType)))
                return false;

            // Checked after CanGroup; a start equal to the end is rejected as well.
            if (startValue >= endValue && !HandleError(new ModelErrorInfo(ModelErrorType.PivotEndNumberMustBeGreaterThanStartNumber)))
                return false;

            return true;
        }
        protected internal override void ExecuteCore() {
            RemoveGroupedFieldsAndPrepareRefreshInfo();
            bool firstGrouping = true;
            // Enum.GetValues returns values in ascending order, and a grouping is made for each
            // value whose bits overlap groupBy; the ref flag lets only the first one reuse the
            // root.
            if (groupBy == PivotCacheGroupValuesBy.None)
                GroupField(groupBy, ref firstGrouping);
            else {
                Array enums = Enum.GetValues(typeof(PivotCacheGroupValuesBy));
                foreach (PivotCacheGroupValuesBy item in enums) {
                    if (((int)groupBy & (int)item) > 0)
                        GroupField(item, ref firstGrouping);
                }
            }
        }
        /// <summary>
        /// The first grouping turns the root into its own range field: items cleared, FieldBase
        /// pointing at itself, Parent reset and its refresh entry told to reset items. Later units
        /// each get a new field named after the unit.
        /// </summary>
        void GroupField(PivotCacheGroupValuesBy item, ref bool firstGrouping) {
            IPivotCacheField field;
            if (firstGrouping) {
                firstGrouping = false;
                field = baseField;
                PivotCacheFieldGroup groupProperties = field.FieldGroup;

                groupProperties.GroupItems.Clear();
                groupProperties.FieldBase = baseFieldIndex;
                groupProperties.Parent = -1;
                RefreshInfo.FieldInfos[baseFieldIndex].ResetFieldItems = true;
            } else {
                string fieldName = GetFieldName(item);
                int newFieldIndex = CreateNewField(fieldName, baseFieldIndex, PivotCache, RefreshInfo, false);
                field = PivotCache.CacheFields[newFieldIndex];
            }

            CreateGrouping(field, item);
        }
        /// <summary>
        /// Drops each non-database field whose FieldBase is the root. The first counter is a
        /// surviving field's position after removals and the second its position before: fields A,
        /// B (from A), C give pairs (0,0) and (1,2).
        /// </summary>
        void RemoveGroupedFieldsAndPrepareRefreshInfo() {
            int newFieldIndex = 0;
            int oldFieldIndex = 0;
            while (oldFieldIndex < PivotCache.CacheFields.Count) {
                IPivotCacheField field = PivotCache.CacheFields[oldFieldIndex];
                if (field.FieldGroup.FieldBase == baseFieldIndex && !field.DatabaseField)
                    PivotCache.CacheFields.RemoveAt(oldFieldIndex);
                else {
                    RefreshInfo.AddNewToOldFieldIndices(oldFieldIndex, newFieldIndex);
                    RefreshInfo.FieldInfos.Add(new PivotTableCacheRefreshFieldInfo() { ItemsIsUpToDate = true });
                    oldFieldIndex++;
                }
                newFieldIndex++;
            }
        }
        /// <summary>
        /// Writes the range settings, then appends one ordinal string item for each value the
        /// calculator returns for this field and the root.
        /// </summary>
        void CreateGrouping(IPivotCacheField field, PivotCacheGroupValuesBy groupFieldBy) {
            PivotCacheRangeGroupingProperties rangeGroupingProperties = field.FieldGroup.RangeGroupingProperties;
            rangeGroupingProperties.AutoEnd = this.autoEnd;
            rangeGroupingProperties.AutoStart = this.autoStart;
            rangeGroupingProperties.GroupBy = groupFieldBy;
            rangeGroupingProperties.GroupInterval = this.interval;
            rangeGroupingProperties.StartValue = startValue;
            rangeGroupingProperties.EndValue = endValue;

            PivotCacheGroupItems fieldGroupItems = field.FieldGroup.GroupItems;
            IEnumerable<string> groupValues = PivotCacheGroupItemsCalculator.GetGroupValues(field, baseField, DocumentModel);
            foreach (string groupValue in groupValues)
                fieldGroupItems.Add(new PivotCacheRecordOrdinalCharacterValue(groupValue));
        }
        /// <summary>
        /// Any unit without a case here, including None, raises an internal exception.
        /// </summary>
        string GetFieldName(PivotCacheGroupValuesBy groupFieldBy) {
            switch (groupFieldBy) {
                case PivotCacheGroupValuesBy.Years: return "Years";
                case PivotCacheGroupValuesBy.Quarters: return "Quarters";
                case PivotCacheGroupValuesBy.Months: return "Months";
                case PivotCacheGroupValuesBy.Days: return "Days";
                case PivotCacheGroupValuesBy.Hours: return "Hours";
                case PivotCacheGroupValuesBy.Minutes: return "Minutes";
                case PivotCacheGroupValuesBy.Seconds: return "Seconds";
            }
            Exceptions.ThrowInternalException();
            return null;
        }

        /// <summary>
        /// Passes the wanted name and all current field names to the document's name creation
        /// service and returns its result; throws if the service is missing.
        /// </summary>
        public static string CorrectFieldName(string fieldName, PivotCache pivotCache) {
            IPivotCacheFieldNameCreationService service = pivotCache.DocumentModel.GetService<IPivotCacheFieldNameCreationService>();
            if (service == null)
                Exceptions.ThrowInvalidOperationException("Name for the field can not be assigned: service is missing.");

            PivotCacheFieldsCollection cacheFields = pivotCache.CacheFields;
            string[] existingFieldNames = new string[cacheFields.Count];
            for (int i = 0; i < cacheFields.Count; i++)
                existingFieldNames[i] = cacheFields[i].Name;

            return service.GetNewName(fieldName, existingFieldNames);
        }
        /// <summary>
        /// AddGroupedField on the refresh info chooses the insertion index. The base's Parent is
        /// set to the new field, and the new field's FieldBase names the root: the base's own
        /// FieldBase if set, otherwise the base index. Repeated calls for one base leave its Parent
        /// at the last field created.
        /// </summary>
        public static int CreateNewField(string fieldName, int baseFieldIndex, PivotCache pivotCache, PivotTableCacheRefreshInfo refreshInfo, bool copyItemsFromBaseField) {
            int newFieldIndex = refreshInfo.AddGroupedField(pivotCache.CacheFields, baseFieldIndex, copyItemsFromBaseField);

            fieldName = CorrectFieldName(fieldName, pivotCache);
            PivotCacheField newField = new PivotCacheField(pivotCache.DocumentModel, fieldName);
            newField.DatabaseField = false;
            pivotCache.CacheFields.Insert(newFieldIndex, newField);

            PivotCacheFieldGroup fieldGroupInfo = pivotCache.CacheFields[baseFieldIndex].FieldGroup;
            fieldGroupInfo.Parent = newFieldIndex;
            newField.FieldGroup.FieldBase = fieldGroupInfo.FieldBase >= 0 ? fieldGroupInfo.FieldBase : baseFieldIndex;

            return newFieldIndex;
        }
    }
    #endregion
}
