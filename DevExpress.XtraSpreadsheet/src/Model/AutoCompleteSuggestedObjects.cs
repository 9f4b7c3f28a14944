/*
 * Collects autocomplete suggestions in a list that passes every IList member through to an inner
 * List. Sort orders the suggestions by name, ignoring case and using the invariant culture, and
 * breaks ties by object type. BestMatchObjectIndex is a plain settable number. Nothing here keeps
 * it in step with Sort, Insert or Remove, so callers that reorder the list must update it
 * themselves.
 */
namespace DevExpress.XtraSpreadsheet.Model
{
    #region using
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using DevExpress;
    using DevExpress.Data.Utils;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Commands.Internal;
    #endregion
    public class AutoCompleteSuggestedObjects : IList<AutoCompleteSuggestedObject>
    {
        private readonly List<AutoCompleteSuggestedObject> innerList;

        public int BestMatchObjectIndex { get; set; }

        public AutoCompleteSuggestedObjects()
        {
            innerList = new List<AutoCompleteSuggestedObject>();
        }

        #region IList<AutoCompleteSuggestedObject> Members

        public AutoCompleteSuggestedObject this[int index]
        {
            get { return innerList[index]; }
            set { innerList[index] = value; }
        }

        public int Count { get { return innerList.Count; } }

        /// <summary>
        /// Reads IsReadOnly through the interface, because List exposes it only as an explicit
        /// interface member; it reports false.
        /// </summary>
        public bool IsReadOnly { get { return ((IList<AutoCompleteSuggestedObject>)innerList).IsReadOnly; } }

        public void Add(AutoCompleteSuggestedObject item)
        {
            innerList.Add(item);
        }

        public void Clear()
        {
            innerList.Clear();
        }

        public bool Contains(AutoCompleteSuggestedObject item)
        {
            return innerList.Contains(item);
        }

        public void CopyTo(AutoCompleteSuggestedObject[] array, int arrayIndex)
        {
            innerList.CopyTo(array, arrayIndex);
        }

        public IEnumerator<AutoCompleteSuggestedObject> GetEnumerator()
        {
            return innerList.GetEnumerator();
        }

        public int IndexOf(AutoCompleteSuggestedObject item)
        {
            return innerList.IndexOf(item);
        }

        public void Insert(int index, AutoCompleteSuggestedObject item)
        {
            innerList.Insert(index, item);
        }

        public bool Remove(AutoCompleteSuggestedObject item)
        {
            return innerList.Remove(item);
        }

        public void RemoveAt(int index)
        {
            innerList.RemoveAt(index);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return innerList.GetEnumerator();
        }
        #endregion

        public void Sort()
        {
            // Sorts in place with the comparison below, so existing indexes, including
            // BestMatchObjectIndex, can then point at other items.
            innerList.Sort(CompareAutoCompleteSuggestedObjects);
        }

        int CompareAutoCompleteSuggestedObjects(AutoCompleteSuggestedObject x, AutoCompleteSuggestedObject y)
        {
            // Names such as "sum" and "SUM" compare equal here, so the order between them is then
            // decided by ObjectType's CompareTo.
            int result = x.Name.CompareInvariantCultureIgnoreCase(y.Name);
            if (result == 0)
                result = x.ObjectType.CompareTo(y.ObjectType);
            return result;
        }
    }
}
