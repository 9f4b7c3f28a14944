/*
 * Fixes the spreadsheet's change-action type on the generic undoable index-based object, returns
 * its part and document model as spreadsheet types, and sends applied changes to that part. The
 * DocumentModel cast throws InvalidCastException when the underlying model is not a spreadsheet
 * DocumentModel.
 */
#region Using Directives
using System;
using DevExpress.Office.History;
using DevExpress.Office;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class SpreadsheetUndoableIndexBasedObject<T> : UndoableIndexBasedObject<T, DocumentModelChangeActions> where T : ICloneable<T>, ISupportsCopyFrom<T>, ISupportsSizeOf {
		protected SpreadsheetUndoableIndexBasedObject(IDocumentModelPartWithApplyChanges part)
			: base(part) {
		}
		public new IDocumentModelPartWithApplyChanges DocumentModelPart { get { return (IDocumentModelPartWithApplyChanges)base.DocumentModelPart; } }
		public new DocumentModel DocumentModel { get { return (DocumentModel)DocumentModelBase; } }
		protected IDocumentModel DocumentModelBase { get { return base.DocumentModel; } }
		/// <summary>
		/// Within one document model the base copy is used; across models the Info values
		/// themselves are copied while both objects are inside an update, and the finally block
		/// ends both updates even when the copy throws.
		/// </summary>
		public virtual void CopyFrom(SpreadsheetUndoableIndexBasedObject<T> sourceItem) {
			if (sourceItem.DocumentModelBase == DocumentModelBase) {
				base.CopyFrom(sourceItem);
				return;
			}
			BeginUpdate();
			sourceItem.BeginUpdate();
			try {
				Info.CopyFrom(sourceItem.Info);
			} finally {
				EndUpdate();
				sourceItem.EndUpdate();
			}
		}
		protected override void ApplyChanges(DocumentModelChangeActions changeActions) {
			DocumentModelPart.ApplyChanges(changeActions);
		}
	}
}
