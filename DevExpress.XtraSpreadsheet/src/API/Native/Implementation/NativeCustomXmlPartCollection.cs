/*
 * Exposes a workbook's custom XML parts through the public collection interface by keeping two
 * lists in step. The model's list holds the parts themselves; the public Add, Insert, RemoveAt and
 * Clear change it and then mark the workbook modified. An inner list holds wrapper objects, which
 * indexing, enumeration and searching read. The Core methods change only the inner list, one model
 * change each, while Populate rebuilds it from the model and Invalidate empties it. Count and
 * index checks use the model's count, so every read assumes the inner list matches the model
 * position by position.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Serialization;
	using DevExpress.Office;
	using DevExpress.Office.Internal;
	using DevExpress.Office.Utils;
	using DevExpress.Spreadsheet;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Utils;
	internal class NativeCustomXmlPartCollection : CustomXmlPartCollection, ISimpleCollection<ICustomXmlPart> {
		/// <summary>
		/// Wrappers handed to callers, at the same positions as the model's parts.
		/// </summary>
		readonly List<NativeCustomXmlPart> innerList;
		readonly NativeWorkbook nativeWorkbook;
		protected internal NativeWorkbook NativeWorkbook { get { return nativeWorkbook; } }
		protected internal DocumentModel ModelWorkbook { get { return (DocumentModel)nativeWorkbook.Model; } }
		List<NativeCustomXmlPart> InnerList { get { return innerList; } }
		/// <summary>
		/// Counts the model's parts, not the wrappers; InnerListCount can differ, for example being
		/// 0 after Invalidate until Populate runs.
		/// </summary>
		public int Count { get { return ModelWorkbook.CustomXmlParts.Count; } }
		public int InnerListCount { get { return InnerList.Count; } }
		public ICustomXmlPart this[int index] {
			get {
				// Bounds come from the model's count, but the value is read from the inner list.
				this.CheckXmlPartIndexArgument(index);
				return InnerList[index];
			}
		}
		object ICollection.SyncRoot { get { return ((ICollection)innerList).SyncRoot;} }
		bool ICollection.IsSynchronized { get { return ((ICollection)innerList).IsSynchronized; } }
		void ICollection.CopyTo(Array array, int index) {
			Array.Copy(innerList.ToArray(), 0, array, index, innerList.Count);
		}
		public IEnumerator<ICustomXmlPart> GetEnumerator() {
			return new EnumeratorAdapter<ICustomXmlPart, NativeCustomXmlPart>(InnerList.GetEnumerator());
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return (System.Collections.IEnumerator)InnerList.GetEnumerator();
		}
		public NativeCustomXmlPartCollection(NativeWorkbook workbook) {
			this.nativeWorkbook = workbook;
			this.innerList = new List<NativeCustomXmlPart>();
		}
		public ICustomXmlPart Add() {
			ModelWorkbook.CustomXmlParts.Add(new CustomXmlPart());
			ModelWorkbook.ChangeInnerModified(true);
			// Count - 1 addresses the part just appended: with two parts already present it is 3 -
			// 1 = 2.
			return this[Count - 1];
		}
		public ICustomXmlPart Add(XmlDocument document) {
			ModelWorkbook.CustomXmlParts.Add(new CustomXmlPart(document));
			ModelWorkbook.ChangeInnerModified(true);
			return this[Count - 1];
		}
		public ICustomXmlPart Add(string content) {
			CustomXmlPart customXmlPart = new CustomXmlPart();
			// The string is parsed into an XmlDocument before the part joins the model.
			customXmlPart.CustomXmlPartDocument = DevExpress.Utils.SafeXml.CreateDocument(content, null);
			ModelWorkbook.CustomXmlParts.Add(customXmlPart);
			ModelWorkbook.ChangeInnerModified(true);
			return this[Count - 1];
		}
		/// <summary>
		/// Builds a new wrapper carrying the item's GUID and document, so the inner list holds
		/// wrappers rather than the model's own part objects.
		/// </summary>
		NativeCustomXmlPart MoveToNative(ICustomXmlPart item) {
			NativeCustomXmlPart customXmlPart = new NativeCustomXmlPart();
			customXmlPart.CustomXmlGuid = item.CustomXmlGuid;
			customXmlPart.CustomXmlPartDocument = item.CustomXmlPartDocument;
			return customXmlPart;
		}
		protected internal void AddCore(ICustomXmlPart item) {
			innerList.Add(MoveToNative(item));
		}
		public ICustomXmlPart Insert(int index) {
			ModelWorkbook.CustomXmlParts.Insert(index, new CustomXmlPart());
			ModelWorkbook.ChangeInnerModified(true);
			// The new part sits at index, so the same index retrieves its wrapper.
			return this[index];
		}
		public ICustomXmlPart Insert(int index, XmlDocument document) {
			ModelWorkbook.CustomXmlParts.Insert(index, new CustomXmlPart(document));
			ModelWorkbook.ChangeInnerModified(true);
			return this[index];
		}
		public ICustomXmlPart Insert(int index, string content) {
			CustomXmlPart customXmlPart = new CustomXmlPart();
			customXmlPart.CustomXmlPartDocument = DevExpress.Utils.SafeXml.CreateDocument(content, null);
			ModelWorkbook.CustomXmlParts.Insert(index, customXmlPart);
			ModelWorkbook.ChangeInnerModified(true);
			return this[index];
		}
		protected internal void InsertCore(int index, ICustomXmlPart item) {
			innerList.Insert(index, MoveToNative(item));
		}
		public void RemoveAt(int index) {
			ModelWorkbook.CustomXmlParts.RemoveAt(index);
			ModelWorkbook.ChangeInnerModified(true);
		}
		/// <summary>
		/// When no entry matches, the loop ends with index equal to Count, and nothing is
		/// removed.
		/// </summary>
		public void Remove(ICustomXmlPart customXmlPart) {
			int index = 0;
			// Matching uses Equals on each wrapper, and the first match wins when duplicates
			// exist.
			for (; index < Count; index++)
				if (this[index].Equals(customXmlPart))
					break;
			if (index < Count)
				RemoveAt(index);
		}
		protected internal void RemoveAtCore(int index) {
			innerList.RemoveAt(index);
		}
		public bool Contains(string content) {
			NativeCustomXmlPart eqXmlPart = new NativeCustomXmlPart();
			// A probe part holding only the parsed content is compared against each wrapper.
			eqXmlPart.CustomXmlPartDocument = DevExpress.Utils.SafeXml.CreateDocument(content, null);
			// The enumerator yields ICustomXmlPart, and each item is cast back to the wrapper
			// type.
			foreach (NativeCustomXmlPart item in this)
				if (item.Equals(eqXmlPart))
					return true;
			return false;
		}
		public bool Contains(ICustomXmlPart customXmlPart) {
			foreach (NativeCustomXmlPart item in this)
				if (item.Equals(customXmlPart))
					return true;
			return false;
		}
		public void Clear() {
			// Marks the workbook modified only when parts existed, so clearing an empty collection
			// leaves the flag alone.
			bool changeInnerModified = (Count == 0) ? false : true;
			ModelWorkbook.CustomXmlParts.Clear();
			if (changeInnerModified)
				ModelWorkbook.ChangeInnerModified(true);
		}
		protected internal void ClearCore() {
			this.innerList.Clear();
		}
		public int IndexOf(ICustomXmlPart customXmlPart) {
			for (int i = 0; i < Count; i++)
				if (this[i].Equals(customXmlPart))
					return i;
			return -1;
		}
		public int IndexOf(string content) {
			NativeCustomXmlPart eqXmlPart = new NativeCustomXmlPart();
			eqXmlPart.CustomXmlPartDocument = DevExpress.Utils.SafeXml.CreateDocument(content, null);
			// Returns the first matching position, or -1 when no wrapper equals the probe.
			return IndexOf(eqXmlPart);
		}
		public void Populate() {
			// Clearing first keeps repeated calls from duplicating wrappers; the rebuilt list
			// follows the model's order.
			innerList.Clear();
			foreach (ICustomXmlPart item in ModelWorkbook.CustomXmlParts)
				innerList.Add(MoveToNative(item));
		}
		void CheckXmlPartIndexArgument(int index) {
			// Valid indexes run from 0 to the model's count minus one; anything else throws
			// ArgumentOutOfRangeException for "index".
			if((index < 0) || (index >= ModelWorkbook.CustomXmlParts.Count)) 
				SpreadsheetExceptions.ThrowArgumentOutOfRangeException(XtraSpreadsheetStringId.Msg_ErrorWorksheetIndexOutside, "index");
		}
		protected internal virtual void Invalidate() {
			// Drops only the wrappers and leaves the model untouched, so Count still reports the
			// model's parts.
			InnerList.Clear();
		}
	}
}
