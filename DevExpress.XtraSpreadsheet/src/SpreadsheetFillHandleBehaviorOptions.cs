/*
 * Stores a single on/off switch for the fill handle and reports changes through the base OnChanged
 * notification; Assign and ResetCore notify, while CopyFrom does not.
 */
#region Using Directives

using System.ComponentModel;

using System.Runtime.InteropServices;

using DevExpress.Utils.Controls;
using DevExpress.Utils;


#endregion

namespace DevExpress.XtraSpreadsheet {
	[ComVisible(true)]
	public class SpreadsheetFillHandleBehaviorOptions : SpreadsheetNotificationOptions {
		#region Fields

		bool enabled;

		#endregion

		/// <summary>
		/// Gets or sets whether the fill handle is enabled.
		/// </summary>
		[
		Description("Gets or sets whether the fill handle is enabled."),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool Enabled {
			get { return enabled; }
			set {
				if (Enabled == value)
					return;
				this.enabled = value;
				// The early return guarantees the value flipped, so the previous value is simply
				// !value.
				OnChanged("Enabled", !value, value);
			}
		}

		protected internal override void ResetCore() {
			// Restores true, matching the DefaultValue attribute; OnChanged fires only if Enabled
			// was false.
			Enabled = true;
		}

		protected internal void CopyFrom(SpreadsheetFillHandleBehaviorOptions value) {
			enabled = value.Enabled;
		}

		public override void Assign(BaseOptions options) {
			base.Assign(options);
			SpreadsheetFillHandleBehaviorOptions value = options as SpreadsheetFillHandleBehaviorOptions;
			if (value == null)
				return;
			Enabled = value.Enabled;
		}
	}
}
