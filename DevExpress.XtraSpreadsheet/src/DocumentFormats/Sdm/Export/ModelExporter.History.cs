/*
 * Serializes the model's undo history into the binary export stream, limited to a window of the
 * most recent undo levels. RegisterHistory lets each history item in that window register the
 * objects it refers to, and each object gets the next sequential id in historyTargets.
 * ExportHistoryObjects writes those objects with their ancestors ahead of them, and ExportHistory
 * writes the items as type codes plus each item's own payload. Objects are referenced by
 * registered id, with -1 for null or unregistered ones, so registration has to run before writing
 * for real ids to appear. Formula chain precedents and their R-tree index are written recursively
 * through the visitor methods, each prefixed by a one-byte kind code.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;

using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Utils.Trees;
using DevExpress.Office.DrawingML;
using DevExpress.Office.Drawing;

#endregion

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
    #region ModelExporter
    public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor,
        IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker,
        IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
        #region Export

        public ModelExporterOptions Options {
            [DebuggerStepThrough]
            get { return options; }
        }

        /// <summary>
        /// Built on first access, then reused; it maps each concrete history item type to the code
        /// that GetTypeCode writes.
        /// </summary>
        internal Dictionary<Type, int> HistoryTypeCodes {
            get
            {
                if (historyTypeCodes == null)
                    CreateHistoryTypeCodes();
                return historyTypeCodes;
            }
        }

        /// <summary>
        /// Built on first access; it maps an object's exact runtime type to its type code and write
        /// action, so subclasses without their own entry are not found.
        /// </summary>
        Dictionary<Type, ObjectWriterInfo> ObjectWriters {
            get
            {
                if (objectWriters == null)
                    CreateObjectWriters();
                return objectWriters;
            }
        }

        /// <summary>
        /// Returns this, so calls through it reach the explicit IHistoryWriter implementations,
        /// which cannot be called by name on the class itself.
        /// </summary>
        IHistoryWriter HistoryWriter { get { return this; } }
        internal Dictionary<object, int> HistoryTargets { get { return historyTargets; } }
        /// <summary>
        /// Items after CurrentIndex are redo steps and get true. For example, with CurrentIndex 5
        /// and three undo levels, items 3 to 5 register as undo and items from 6 on as redo.
        /// </summary>
        void RegisterHistory() {
            if (!options.ExportHistory)
                return;
            DocumentHistory history = model.History;
            int currentIndex = history.CurrentIndex;
            int startIndex = CalculateStartIndex(currentIndex);
            for (int i = startIndex; i < history.Count; i++)
                history[i].Register(this, i > currentIndex);
        }
        /// <summary>
        /// The ExportHistory flag is written even when it is off, so a reader knows whether a body
        /// follows.
        /// </summary>
        void ExportHistory() {
            WritePartHeader("History", 1);

            writer.Write(options.ExportHistory);
            if (!options.ExportHistory)
                return;

            DocumentHistory history = model.History;
            int startIndex = CalculateStartIndex(history.CurrentIndex);
            // Indices are rebased to the start of the window and negative values are kept. With
            // CurrentIndex 5, UnmodifiedIndex 4, startIndex 3 and Count 8, this writes 2, 1 and 5.
            int currentHistoryIndex = (history.CurrentIndex < 0) ? history.CurrentIndex : history.CurrentIndex - startIndex;
            int unmodifiedIndex = (history.UnmodifiedIndex < 0) ? history.UnmodifiedIndex : history.UnmodifiedIndex - startIndex;
            int countHistoryItems = history.Count - startIndex;

            writer.Write(history.Modified);
            writer.Write(currentHistoryIndex);
            writer.Write(unmodifiedIndex);
            writer.Write(countHistoryItems);

            IHistoryWriter historyEnLoader = this;
            for (int i = startIndex; i < history.Count; i++) {
                HistoryItem item = history[i];
                int typeCode = historyEnLoader.GetTypeCode(item);
                writer.Write(typeCode);
                // A code of -1 means the item's type has no registered code; only the -1 is
                // written and the item's payload is skipped.
                if (typeCode >= 0)
                    item.Write(historyEnLoader);
            }
        }
        /// <summary>
        /// Walks the same window and redo split as RegisterHistory so the objects written match the
        /// ids assigned.
        /// </summary>
        void ExportHistoryObjects() {
            WritePartHeader("HistoryObjects", 1);

            writer.Write(options.ExportHistory);
            if (!options.ExportHistory)
                return;

            DocumentHistory history = model.History;
            int currentIndex = history.CurrentIndex;
            int startIndex = CalculateStartIndex(currentIndex);

            for (int i = startIndex; i < history.Count; i++) {
                HistoryItem item = history[i];
                item.WriteObjects(this, i > currentIndex);
            }
            // Terminates the object list; each object written by WriteObjectCore begins with its
            // type code, so -1 marks the end.
            writer.Write(-1);
        }
        /// <summary>
        /// Writes the registered id or -1. Written ids are added to writtenObjects so that
        /// WriteObject later skips them.
        /// </summary>
        void WritePersistentId(object obj) {
            int objectId;
            if (obj == null || !historyTargets.TryGetValue(obj, out objectId))
                objectId = -1;
            writer.Write(objectId);
            if (objectId != -1 && !writtenObjects.Contains(obj))
                writtenObjects.Add(obj);
        }
        /// <summary>
        /// Keeps at most UndoLevels items ending at currentIndex, clamped at 0. With currentIndex
        /// 10 and UndoLevels 4 the window starts at 7; with currentIndex -1 it starts at 0.
        /// </summary>
        int CalculateStartIndex(int currentIndex) {
            return Math.Max(0, currentIndex - options.UndoLevels + 1);
        }
        /// <summary>
        /// The pair count comes first, so a reader knows how many key and precedent pairs to read.
        /// </summary>
        void WriteCellSinglePrecedents(Dictionary<CellKey, IChainPrecedent> cellSinglePrecedents) {
            writer.Write(cellSinglePrecedents.Count);

            foreach (var item in cellSinglePrecedents) {
                WriteCellKey(item.Key);
                WriteIChainPrecedent(item.Value);
            }
        }
        void WriteCellKey(CellKey key) {
            // The key is stored in its packed long form.
            writer.Write(key.ToLong());
        }

        void WriteIChainPrecedent(IChainPrecedent value) {
            value.Visit(this);
        }

        /// <summary>
        /// The entry count is followed by a pre-order dump of the nodes starting at the root.
        /// </summary>
        void WriteRTree(RTree2D<IChainPrecedent> innerTree) {
            writer.Write(innerTree.Count);
            WriteRTreeNode(innerTree.Root);
        }

        /// <summary>
        /// Each slot writes a presence flag, then whether it is an entry. A null node writes only
        /// false, so empty trees and empty child slots cost one byte.
        /// </summary>
        void WriteRTreeNode(Node node) {
            writer.Write(node != null);
            if (node == null)
                return;
            Entry<IChainPrecedent> entry = node as Entry<IChainPrecedent>;
            if (entry != null) {
                writer.Write(true);
                WriteRTreeEntry(entry);
            }
            else {
                writer.Write(false);
                WriteRTreeNodeCore(node);
            }
        }
        /// <summary>
        /// The node's bounds and children come before its precedent value, and a reader has to
        /// follow the same order.
        /// </summary>
        void WriteRTreeEntry(Entry<IChainPrecedent> entry) {
            WriteRTreeNodeCore(entry);
            WriteIChainPrecedent(entry.Value);
        }
        /// <summary>
        /// Writes the child count, the column, row, width and height bounds, and the leaf flag,
        /// then recurses into every child in order.
        /// </summary>
        void WriteRTreeNodeCore(Node node) {
            int childrenCount = node.Children.Count;
            writer.Write(childrenCount);
            writer.Write(node.ColumnIndex);
            writer.Write(node.RowIndex);
            writer.Write(node.Width);
            writer.Write(node.Height);
            writer.Write(node.IsLeaf);
            for (int i = 0; i < childrenCount; i++)
                WriteRTreeNode(node.Children[i]);
        }
        #endregion

        #region IChainPrecedentVisitor members
        /// <summary>
        /// The element count is followed by each element through its own Visit, so lists nested
        /// inside lists are written recursively.
        /// </summary>
        void IChainPrecedentVisitor.Visit(ChainPrecedentList list) {
            writer.Write((byte)ChainPrecedentCode.PrecedentList);
            writer.Write(list.InnerList.Count);
            foreach (IChainPrecedent item in list.InnerList) {
                item.Visit(this);
            }
        }
        /// <summary>
        /// The host shared formula is written as its registered id rather than its content, so it
        /// resolves against the history objects.
        /// </summary>
        void IChainPrecedentVisitor.Visit(SharedFormulaEnlargedRangeChainPrecedent sharedFormulaEnlargedRangeChainPrecedent) {
            writer.Write((byte)ChainPrecedentCode.SharedFormulaEnlargedRangeChainPrecedent);
            WriteCellRangeWithSheet(sharedFormulaEnlargedRangeChainPrecedent.SourceRange);
            int hostSharedFormulaId = HistoryWriter.GetObjectId(sharedFormulaEnlargedRangeChainPrecedent.HostSharedFormula);
            writer.Write(hostSharedFormulaId);
        }
        void IChainPrecedentVisitor.Visit(ArrayFormulaRangeChainPrecedent arrayFormulaRangeChainPrecedent) {
            writer.Write((byte)ChainPrecedentCode.ArrayFormulaRangeChainPrecedent);
            WriteCellRangeWithSheet(arrayFormulaRangeChainPrecedent.Range);
        }
        void IChainPrecedentVisitor.Visit(RangeChainPrecedent rangeChainPrecedent) {
            writer.Write((byte)ChainPrecedentCode.RangeChainPrecedent);
            WriteCellRangeWithSheet(rangeChainPrecedent.Range);
        }
        /// <summary>
        /// Cells are written only as their registered id, which is -1 if the cell was never
        /// registered.
        /// </summary>
        void IChainPrecedentVisitor.Visit(ICell cell) {
            writer.Write((byte)ChainPrecedentCode.Cell);
            int cellId = HistoryWriter.GetObjectId(cell);
            writer.Write(cellId);
        }
        void IChainPrecedentVisitor.Visit(SharedFormula sharedFormula) {
            writer.Write((byte)ChainPrecedentCode.SharedFormula);
            int sharedFormulaId = HistoryWriter.GetObjectId(sharedFormula);
            writer.Write(sharedFormulaId);
        }
        #endregion

        #region IHistoryWriter
        /// <summary>
        /// Returns -1 for null or for an object never registered.
        /// </summary>
        int IHistoryWriter.GetObjectId(object obj) {
            int result;
            return obj != null && historyTargets.TryGetValue(obj, out result) ? result : -1;
        }

        int IHistoryWriter.GetTypeCode(HistoryItem historyItem) {
            int result;
            return HistoryTypeCodes.TryGetValue(historyItem.GetType(), out result) ? result : -1;
        }

        /// <summary>
        /// Registers every ancestor along the Parent chain, nearest first, before the object
        /// itself. Objects already registered keep their earlier id.
        /// </summary>
        void IHistoryWriter.RegisterObject(object obj) {
            ISpreadsheetChildObject childObject = obj as ISpreadsheetChildObject;
            while (childObject != null) {
                RegisterObjectCore(childObject.Parent);
                childObject = childObject.Parent as ISpreadsheetChildObject;
            }
            RegisterObjectCore(obj);
        }

        void IHistoryWriter.Write(byte[] buffer) {
            WriteByteArray(buffer);
        }
        void IHistoryWriter.Write(string value) {
            WriteUnicodeString(value);
        }
        void IHistoryWriter.Write(double value) {
            writer.Write(value);
        }
        void IHistoryWriter.Write(float value) {
            writer.Write(value);
        }
        void IHistoryWriter.Write(long value) {
            writer.Write(value);
        }
        void IHistoryWriter.Write(int value) {
            writer.Write(value);
        }
        void IHistoryWriter.Write(short value) {
            writer.Write(value);
        }
        void IHistoryWriter.Write(bool value) {
            writer.Write(value);
        }
        void IHistoryWriter.Write(byte value) {
            writer.Write(value);
        }

        /// <summary>
        /// Uses a stack so that the farthest ancestor is popped and written first and the object
        /// itself last. A slicer's cache and floating object are pushed last, so they are written
        /// before everything else, and objects already in writtenObjects are not pushed.
        /// </summary>
        void IHistoryWriter.WriteObject(object obj) {
            Stack<object> objectsStack = new Stack<object>();
            if (!writtenObjects.Contains(obj))
                objectsStack.Push(obj);
            ISpreadsheetChildObject childObject = obj as ISpreadsheetChildObject;
            while (childObject != null) {
                if (!writtenObjects.Contains(childObject.Parent))
                    objectsStack.Push(childObject.Parent);
                childObject = childObject.Parent as ISpreadsheetChildObject;
            }
            Slicer slicer = obj as Slicer;
            if (slicer != null) {
                if (!writtenObjects.Contains(slicer.Cache))
                    objectsStack.Push(slicer.Cache);
                if (!writtenObjects.Contains(slicer.FloatingObject))
                    objectsStack.Push(slicer.FloatingObject);
            }

            while (objectsStack.Count > 0)
                WriteObjectCore(objectsStack.Pop());
        }

        /// <summary>
        /// Ids are consecutive from 0 in registration order, and null is ignored.
        /// </summary>
        void RegisterObjectCore(object obj) {
            if (obj == null)
                return;
            if (historyTargets.ContainsKey(obj))
                return;
            historyTargets.Add(obj, historyTargets.Count);
        }

        /// <summary>
        /// An object of a type with no writer entry is skipped silently, with not even a type code
        /// written.
        /// </summary>
        void WriteObjectCore(object obj) {
            if (obj == null)
                return;
            ObjectWriterInfo info;
            if (!ObjectWriters.TryGetValue(obj.GetType(), out info))
                return;
            writer.Write(info.TypeCode);
            info.Action(obj);
        }
        #endregion
    }
    #endregion
}
