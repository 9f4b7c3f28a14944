/*
 * Maps each key to one value or to a group of values sharing that key, while reads expose only a
 * single primary item per key. The values implement IMultipleDictionaryItem, so a stored entry is
 * either a lone value or a group object such as MultipleDictionaryItemList. Add and Remove replace
 * the stored entry with whatever the entry's own Add or Remove returns. MultipleDictionaryItemList
 * grows on Add and, on Remove, collapses to its last remaining value or to null when emptied.
 */
#region Using
using System;
using System.Collections;
using System.Collections.Generic;
#endregion
namespace DevExpress.XtraSpreadsheet.Utils {
	#region MultipleDictionary<TKey,TValue>
	public class MultipleDictionary<TKey, TValue> where TValue : IMultipleDictionaryItem<TValue> {
		Dictionary<TKey, IMultipleDictionaryItem<TValue>> innerDictionary = new Dictionary<TKey, IMultipleDictionaryItem<TValue>>();
		/// <summary>
		/// Get returns only the entry's primary item; set replaces the whole entry for the key and
		/// discards any values grouped under it.
		/// </summary>
		public TValue this[TKey key] {
			get { return innerDictionary[key].GetPrimaryItem(); }
			set { innerDictionary[key] = value; }
		}
		public int Count {
			get { return innerDictionary.Count; }
		}
		public bool IsReadOnly {
			get { return ((ICollection<KeyValuePair<TKey, IMultipleDictionaryItem<TValue>>>)innerDictionary).IsReadOnly; }
		}
		public ICollection<TKey> Keys {
			get { return innerDictionary.Keys; }
		}
		/// <summary>
		/// An existing entry is replaced by the result of its own Add;
		/// MultipleDictionaryItemList.Add appends and returns itself.
		/// </summary>
		public void Add(TKey key, TValue value) {
			IMultipleDictionaryItem<TValue> original = null;
			if (innerDictionary.TryGetValue(key, out original))
				innerDictionary[key] = original.Add(value);
			else
				innerDictionary.Add(key, value);
		}
		public void Clear() {
			innerDictionary.Clear();
		}
		/// <summary>
		/// Only the key is checked; the value in item is ignored.
		/// </summary>
		public bool Contains(KeyValuePair<TKey, TValue> item) {
			return innerDictionary.ContainsKey(item.Key);
		}
		public bool ContainsKey(TKey key) {
			return innerDictionary.ContainsKey(key);
		}
		/// <summary>
		/// No bounds check is made: the array must have room for Count pairs starting at
		/// arrayIndex, and each pair carries only the primary item.
		/// </summary>
		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) {
			foreach (KeyValuePair<TKey, IMultipleDictionaryItem<TValue>> pair in innerDictionary)
				array[arrayIndex++] = new KeyValuePair<TKey, TValue>(pair.Key, pair.Value.GetPrimaryItem());
		}
		public bool Remove(TKey key) {
			return innerDictionary.Remove(key);
		}
		/// <summary>
		/// Returns true whenever the key is present, even if the entry's Remove found nothing to
		/// take out; a null result from that Remove drops the key.
		/// </summary>
		public bool Remove(TKey key, TValue value) {
			IMultipleDictionaryItem<TValue> original = null;
			if (innerDictionary.TryGetValue(key, out original)) {
				IMultipleDictionaryItem<TValue> modified = original.Remove(value);
				if (modified == null)
					innerDictionary.Remove(key);
				else if (!Object.ReferenceEquals(original, value))
					innerDictionary[key] = modified;
				return true;
			}
			return false;
		}
		public bool TryGetValue(TKey key, out TValue value) {
			IMultipleDictionaryItem<TValue> item = null;
			if (innerDictionary.TryGetValue(key, out item)) {
				value = item.GetPrimaryItem();
				return true;
			}
			value = default(TValue);
			return false;
		}
	}
	#endregion
	#region MultipleDictionaryItemList<TValue>
	public class MultipleDictionaryItemList<TValue> : IMultipleDictionaryItem<TValue> where TValue : IMultipleDictionaryItem<TValue> {
		readonly List<TValue> innerList = new List<TValue>();
		#region Properties
		public int Count { get { return InnerList.Count; } }
		protected List<TValue> InnerList { get { return innerList; } }
		#endregion
		public IMultipleDictionaryItem<TValue> Add(TValue item) {
			InnerList.Add(item);
			return this;
		}
		/// <summary>
		/// After removal, a single remaining value is returned in place of the list and an empty
		/// list yields null, which MultipleDictionary.Remove takes as the signal to drop the key.
		/// </summary>
		public IMultipleDictionaryItem<TValue> Remove(TValue item) {
			RemoveCore(item);
			if (Count == 1)
				return InnerList[0];
			else if (Count == 0)
				return null;
			else
				return this;
		}
		protected virtual void RemoveCore(TValue item) {
			InnerList.Remove(item);
		}
		/// <summary>
		/// The earliest remaining value is primary; calling this on an empty list throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public virtual TValue GetPrimaryItem() {
			return InnerList[0];
		}
	}
	#endregion
}
