/*
 * Holds one spreadsheet notification option, whether certain events also fire for changes made
 * through the API, and reports each real change to the base options through OnChanged.
 */
namespace DevExpress.XtraSpreadsheet {
	using System.ComponentModel;
	using DevExpress.Spreadsheet;
	public class WorkbookEventOptions : SpreadsheetNotificationOptions {
		bool raiseOnModificationsViaAPI;
		[
	Description("Gets or sets whether to raise certain events when changes are made via an API. Normally, these events are fired only when the document is modified by using the control UI."),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		]
		public bool RaiseOnModificationsViaAPI {
			get { return raiseOnModificationsViaAPI; }
			set {
				// Setting the same value returns early, so OnChanged fires only on an actual
				// change.
				if(raiseOnModificationsViaAPI == value)
					return;
				bool oldValue = raiseOnModificationsViaAPI;
				raiseOnModificationsViaAPI = value;
				OnChanged("RaiseOnModificationsViaAPI", oldValue, value);
			}
		}
		/// <summary>
		/// The property is serialized only when true, matching the false default that reset
		/// restores.
		/// </summary>
		internal bool ShouldSerializeRaiseOnModificationsViaAPI() {
			return RaiseOnModificationsViaAPI;
		}
		internal void ResetRaiseOnModificationsViaAPI() {
			RaiseOnModificationsViaAPI = false;
		}
		protected internal override void ResetCore() {
			ResetRaiseOnModificationsViaAPI();
		}
	}
}
