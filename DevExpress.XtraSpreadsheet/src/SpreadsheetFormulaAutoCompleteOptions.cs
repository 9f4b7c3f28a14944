/*
 * Holds the formula AutoComplete settings. Each setter returns early when the value is unchanged;
 * otherwise it raises OnChanged with the property name, old value and new value. A reset restores
 * Enabled to true and SearchMode to StartsWith.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing.Design;
#endregion
namespace DevExpress.XtraSpreadsheet {
	#region SpreadsheetFormulaAutoCompleteOptions
	public class SpreadsheetFormulaAutoCompleteOptions : SpreadsheetNotificationOptions {
		bool enabled;
		FormulaAutoCompleteSearchMode searchMode;
		[Description("Gets or sets a value indicating whether the Formula AutoComplete feature is enabled.")]
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool Enabled {
			get { return enabled; }
			set {
				if (enabled == value)
					return;
				bool oldValue = enabled;
				enabled = value;
				OnChanged("Enabled", oldValue, value);
			}
		}
		[Description("Gets or sets a value that specifies what items should appear in the Formula AutoComplete drop-down list.")]
		[DefaultValue(FormulaAutoCompleteSearchMode.StartsWith), NotifyParentProperty(true)]
		public FormulaAutoCompleteSearchMode SearchMode {
			get { return searchMode; }
			set {
				if (searchMode == value)
					return;
				FormulaAutoCompleteSearchMode oldValue = searchMode;
				searchMode = value;
				OnChanged("SearchMode", oldValue, value);
			}
		}
		#region ResetXXX methods
		protected internal override void ResetCore() {
			// The reset goes through the property setters, so a change notification is raised for
			// each value that actually differs.
			Enabled = true;
			SearchMode = FormulaAutoCompleteSearchMode.StartsWith;
		}
		#endregion
		protected internal void CopyFrom(SpreadsheetFormulaAutoCompleteOptions value) {
			// The enabled field is written directly, so copying raises no Enabled notification,
			// while SearchMode goes through its setter and can raise one.
			this.enabled = value.Enabled;
			this.SearchMode = value.SearchMode;
		}
	}
	#endregion
}
