/*
 * Keeps at most one header or footer picture per HeaderFooterType, in a dictionary, for a sheet or
 * other document model part. The public Add and Remove create a history item, add it to the
 * document's history and execute it. AddCore and RemoveCore change the dictionary directly,
 * without history, and RemoveCore raises OnRemove first. CopyFrom replaces the whole content with
 * clones of another collection inside one update.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    using System;
    using System.Collections.Generic;
    using DevExpress.Office;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Forms;
    using DevExpress.XtraSpreadsheet.Model.History;
    using DevExpress.Office.Utils;

    public class HFPictureCollection : IEnumerable<HFPicture>, IHFPictureOwner {
        readonly IDocumentModelPart documentModelPart;
        readonly Dictionary<HeaderFooterType, HFPicture> dictionary;

        event HFPictureCollectionRemoveEventHandler onRemove;
        public HFPictureCollection(IDocumentModelPart documentModelPart) {
            Guard.ArgumentNotNull(documentModelPart, "documentModelPart");
            this.documentModelPart = documentModelPart;
            this.dictionary = new Dictionary<HeaderFooterType, HFPicture>();
        }
        #region Properties
        public IDocumentModel DocumentModel { get { return documentModelPart.DocumentModel; } }
        internal InternalSheetBase Sheet { get { return documentModelPart as InternalSheetBase; } }

        /// <summary>
        /// Returns null when no picture has that type.
        /// </summary>
        public HFPicture this[HeaderFooterType type] { get { return TryGetItem(type); } }
        #endregion
        #region IList<HFPicture> Members
        public void Add(HFPicture item) {
            Guard.ArgumentNotNull(item, "item");
            HFPictureCollectionAddHistoryItem historyItem = new HFPictureCollectionAddHistoryItem(DocumentModel, this, item);
            DocumentModel.History.Add(historyItem);
            historyItem.Execute();
        }
        /// <summary>
        /// Dictionary.Add throws when a picture of the same type is already present.
        /// </summary>
        internal void AddCore(HFPicture item) {
            dictionary.Add(item.Type, item);
        }
        /// <summary>
        /// Does nothing when no picture has that type, and adds no history item in that case.
        /// </summary>
        public void Remove(HeaderFooterType type) {
            HFPicture item = TryGetItem(type);
            if (item != null) {
                HFPictureCollectionRemoveHistoryItem historyItem = new HFPictureCollectionRemoveHistoryItem(DocumentModel, this, item);
                DocumentModel.History.Add(historyItem);
                historyItem.Execute();
            }
        }
        /// <summary>
        /// The event fires while the picture is still in the dictionary, so handlers can still look
        /// it up by type.
        /// </summary>
        internal void RemoveCore(HeaderFooterType type) {
            RaiseRemove(type);
            dictionary.Remove(type);
        }
        HFPicture TryGetItem(HeaderFooterType type) {
            HFPicture result;
            return dictionary.TryGetValue(type, out result) ? result : null;
        }
        #endregion
        #region IEnumerable<HFPicture> Members
        /// <summary>
        /// Enumeration follows the dictionary's value order, not the order of the header/footer
        /// types.
        /// </summary>
        public IEnumerator<HFPicture> GetEnumerator() {
            return dictionary.Values.GetEnumerator();
        }
        #endregion
        #region IEnumerable Members
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        #endregion
        public int Count { get { return dictionary.Count; } }
        #region IHFPictureOwner Members
        public event HFPictureCollectionRemoveEventHandler OnRemove {
            add { onRemove += value; }
            remove { onRemove -= value; }
        }
        protected internal void RaiseRemove(HeaderFooterType type) {
            if (onRemove != null)
                onRemove(this, new HFPictureCollectionRemoveEventArgs(type));
        }
        #endregion
        /// <summary>
        /// Returns without changes when this collection does not belong to an InternalSheetBase.
        /// Removals and additions go through the public methods, so each one creates a history
        /// item. Every added picture is a clone bound to this sheet.
        /// </summary>
        public void CopyFrom(HFPictureCollection other) {
            Guard.ArgumentNotNull(other, "other");
            InternalSheetBase sheet = documentModelPart as InternalSheetBase;
            if (sheet == null)
                return;
            DocumentModel.BeginUpdate();
            try {
                // Remove changes the dictionary, so the pictures to remove are enumerated from a
                // copy of the collection.
                foreach (HFPicture picture in new List<HFPicture>(this))
                    Remove(picture.Type);
                foreach (HFPicture picture in other)
                    Add(picture.CloneTo(sheet));
            }
            finally {
                DocumentModel.EndUpdate();
            }
        }
        public bool ContainsKey(HeaderFooterType type) {
            return dictionary.ContainsKey(type);
        }
        /// <summary>
        /// Builds the picture for this part cast to Worksheet, then adds it through the history
        /// path above.
        /// </summary>
        public void Add(OfficeImage image, HeaderFooterType type) {
            HFPicture picture = new HFPicture(documentModelPart as Worksheet, image, type);
            Add(picture);
        }
    }
}
