/*
 * Holds a chart's axes as an undoable collection whose changes can be recorded in document
 * history. It offers lookup by axis type or by index, and it forwards range and sheet change
 * notifications to each axis. Axes can point to the axis they cross, so copying and history
 * serialization both carry that link along with the axis itself. CopyFrom clones the axes first
 * and then rewires the crossing links, so each clone points at a clone rather than at an axis of
 * the source group.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    #region AxisGroup
    public class AxisGroup : DevExpress.Office.UndoableCollection<AxisBase>, DevExpress.Office.ISupportsCopyFrom<AxisGroup>, DevExpress.XtraSpreadsheet.Utils.ISpreadsheetChildObject {
        #region Fields
        readonly IChart parent;
        #endregion

        public AxisGroup(IChart parent)
            : base(parent.DocumentModel) {
            this.parent = parent;
        }

        #region Properties
        #region ISpreadsheetChildObject.Parent
        object DevExpress.XtraSpreadsheet.Utils.ISpreadsheetChildObject.Parent { get { return parent; } }
        #endregion
        protected override bool SupportsHistoryObjects { get { return true; } }
        #endregion

        #region Methods
        /// <summary>
        /// Scans in list order and returns the first axis whose type matches, or null when none
        /// does.
        /// </summary>
        public AxisBase Find(AxisDataType type) {
            foreach (AxisBase axis in InnerList)
                if (axis.AxisType == type)
                    return axis;
            return null;
        }
        /// <summary>
        /// Unlike the indexer, an index outside 0..Count-1 yields null instead of failing.
        /// </summary>
        public AxisBase GetItem(int index) {
            if (index < 0 || index >= Count)
                return null;
            return InnerList[index];
        }
        public void Reverse() {
            // Only a group of exactly two axes is reordered; any other count is left unchanged.
            if (Count != 2)
                return;
            // Moves the second axis to the front, so [A, B] becomes [B, A].
            AxisBase axis = this[1];
            RemoveAt(1);
            Insert(0, axis);
        }

        #region Operations
        public void OnRangeInserting(InsertRangeNotificationContext context) {
            foreach (AxisBase item in InnerList)
                item.OnRangeInserting(context);
        }
        public void OnRangeRemoving(RemoveRangeNotificationContext context) {
            foreach (AxisBase item in InnerList)
                item.OnRangeRemoving(context);
        }
        public void OnSheetRemoving(SheetRemovedFormulaWalker visitor) {
            foreach (AxisBase item in InnerList)
                item.OnSheetRemoving(visitor);
        }
        #endregion

        #region ISupportsCopyFrom<AxisGroup> Members
        /// <summary>
        /// Uses two passes because an axis may cross one that sits later in the source and has not
        /// been cloned yet. For example, with source [X, Y] where X crosses Y, the second pass
        /// finds index 1 and sets this[0].CrossesAxis to this[1]. If a crossing axis is not in the
        /// source group, IndexOf gives -1 and the clone keeps the link CloneTo gave it.
        /// </summary>
        public void CopyFrom(AxisGroup value) {
            DevExpress.Utils.Guard.ArgumentNotNull(value, "value");
            Clear();
            int count = value.Count;
            for (int i = 0; i < count; i++) {
                AxisBase newItem = value[i].CloneTo(parent);
                Add(newItem);
            }
            for (int i = 0; i < count; i++) {
                int crossesIndex = value.IndexOf(value[i].CrossesAxis);
                if (crossesIndex != -1)
                    this[i].CrossesAxis = this[crossesIndex];
            }
        }
        #endregion
        #endregion

        #region Reader/Writer
        /// <summary>
        /// Registers the crossing axis before the item, so both have object ids when SerializeItem
        /// writes them.
        /// </summary>
        protected override void RegisterItem(DevExpress.Office.History.IHistoryWriter writer, AxisBase item) {
            base.RegisterItem(writer, item.CrossesAxis);
            base.RegisterItem(writer, item);
        }
        /// <summary>
        /// Writes the crossing axis id first and the item id second; DeserializeItem reads them
        /// back in the same order.
        /// </summary>
        protected override void SerializeItem(DevExpress.Office.History.IHistoryWriter writer, AxisBase item) {
            writer.Write(writer.GetObjectId(item.CrossesAxis));
            writer.Write(writer.GetObjectId(item));
        }

        public override AxisBase DeserializeItem(DevExpress.Office.History.IHistoryReader reader) {
            AxisBase crossesAxis = reader.GetObject(reader.ReadInt32()) as AxisBase;
            // If either id does not resolve to an AxisBase, the cast yields null; a null item is
            // returned without setting a link.
            AxisBase item = reader.GetObject(reader.ReadInt32()) as AxisBase;
            if (item != null)
                item.CrossesAxis = crossesAxis;
            return item;
        }
        #endregion
    }
    #endregion
}
