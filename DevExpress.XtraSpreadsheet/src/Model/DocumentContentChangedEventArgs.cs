/*
 * Event data for a document content change, holding one flag set at construction that tells
 * handlers whether binding notifications should be suppressed.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class DocumentContentChangedEventArgs : EventArgs {
		private readonly bool suppressBindingNotifications;
		public DocumentContentChangedEventArgs(bool suppressBindingNotifications) {
			this.suppressBindingNotifications = suppressBindingNotifications;
		}
		public bool SuppressBindingNotifications { get { return this.suppressBindingNotifications; } }
	}
}
