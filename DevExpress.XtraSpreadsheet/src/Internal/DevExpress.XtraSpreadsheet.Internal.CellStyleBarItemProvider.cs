/*
 * Keeps a bar item owner's list of cell styles matching the current spreadsheet control's
 * document. ChangeControl moves event handlers from the old control to the new one and refills the
 * list. A document load, an empty-document creation, a document clear, or a change to the cell
 * style collection then triggers PopulateItems. PopulateItems empties the owner and re-adds every
 * style that is not hidden. The cached cellStyles reference has to be set before handlers attach
 * to it, and it is re-read after a document clear.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Internal {
    public class CellStyleBarItemProvider {
        /// <summary>
        /// Receives the items. Its IsDesignMode flag stops document and collection events from
        /// rebuilding the list.
        /// </summary>
        ICellStyleBarItemOwner barItemOwner;
        InnerSpreadsheetControl control;
        /// <summary>
        /// Collection that StyleCollectionChanged is attached to. It is replaced only between an
        /// unsubscribe and a subscribe, so the handler is always removed from the same instance it
        /// was added to.
        /// </summary>
        CellStyleCollection cellStyles;
        public CellStyleBarItemProvider(ICellStyleBarItemOwner barItemOwner) {
            this.barItemOwner = barItemOwner;
        }
        /// <summary>
        /// Passing the current control does nothing. Old handlers are detached while this.control
        /// and cellStyles still refer to the old document. For a non-null control, OnControlChanged
        /// sets cellStyles before SubscribeEvents uses it. Passing null only detaches handlers and
        /// leaves the owner's items as they were.
        /// </summary>
        public void ChangeControl(InnerSpreadsheetControl control) {
            if (this.control == control)
                return;
            if (this.control != null)
                UnsubscribeEvents();
            this.control = control;
            if (this.control != null) {
                OnControlChanged();
                SubscribeEvents();
            }
        }
        protected internal void SubscribeEvents() {
            control.DocumentLoaded += StyleGalleryChanged;
            control.EmptyDocumentCreated += StyleGalleryChanged;
            // With no DocumentModel, no DocumentCleared handler is added. UnsubscribeEvents makes
            // the same check, so the two stay symmetric.
            if (control.DocumentModel != null)
                control.DocumentModel.DocumentCleared += OnDocumentCleared;
            SubscribeCollectionsChangedEvents();
        }
        protected internal void SubscribeCollectionsChangedEvents() {
            cellStyles.CollectionChanged += StyleCollectionChanged;
        }
        protected internal void UnsubscribeEvents() {
            control.DocumentLoaded -= StyleGalleryChanged;
            control.EmptyDocumentCreated -= StyleGalleryChanged;
            if (control.DocumentModel != null)
                control.DocumentModel.DocumentCleared -= OnDocumentCleared;
            UnsubscribeCollectionsChangedEvents();
        }
        protected internal void UnsubscribeCollectionsChangedEvents() {
            cellStyles.CollectionChanged -= StyleCollectionChanged;
        }
        /// <summary>
        /// The cleared document can expose a different CellStyles instance. The collection handler
        /// is therefore moved from the old instance to the new one before the list is rebuilt.
        /// </summary>
        void OnDocumentCleared(object sender, EventArgs e) {
            UnsubscribeCollectionsChangedEvents();
            SetStylesCollections();
            SubscribeCollectionsChangedEvents();
            StyleGalleryChanged(sender, e);
        }
        void SetStylesCollections() {
            cellStyles = control.DocumentModel.StyleSheet.CellStyles;
        }
        void StyleGalleryChanged(object sender, EventArgs e) {
            if (!barItemOwner.IsDesignMode)
                PopulateItems();
        }
        /// <summary>
        /// Unlike StyleGalleryChanged, this also skips the rebuild while the model's
        /// IsSetContentMode is set.
        /// </summary>
        void StyleCollectionChanged(object sender, EventArgs e) {
            if (!barItemOwner.IsDesignMode && !control.DocumentModel.IsSetContentMode)
                PopulateItems();
        }
        void OnControlChanged() {
            if (control == null)
                return;
            SetStylesCollections();
            PopulateItems();
        }
        /// <summary>
        /// With no control, the owner is left empty. EndUpdate runs in finally, so the owner's
        /// update pair stays balanced even if adding an item throws.
        /// </summary>
        public void PopulateItems() {
            barItemOwner.BeginUpdate();
            try {
                barItemOwner.ClearItems();
                if (control != null)
                    AddCellStyles();
            }
            finally {
                barItemOwner.EndUpdate();
            }
        }
        /// <summary>
        /// Items are added in collection order, and only styles that pass IsStyleVisible are added.
        /// </summary>
        void AddCellStyles() {
            int count = cellStyles.Count;
            for (int i = 0; i < count; i++) {
                CellStyleBase style = cellStyles[i];
                if (IsStyleVisible(style))
                    barItemOwner.AddItem(style);
            }
        }
        /// <summary>
        /// IsHidden is the only filter: every style that is not hidden is listed.
        /// </summary>
        bool IsStyleVisible(CellStyleBase style) {
            return !style.IsHidden;
        }
    }
}
