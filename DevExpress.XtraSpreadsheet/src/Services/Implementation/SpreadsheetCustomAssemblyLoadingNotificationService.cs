/*
 * Asks the user, through the spreadsheet control's OK/Cancel message, whether a custom assembly at
 * a given path may be loaded.
 */
namespace DevExpress.XtraSpreadsheet.Services.Implementation {
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Localization;
	#region SpreadsheetCustomAssemblyLoadingNotificationService
	public class SpreadsheetCustomAssemblyLoadingNotificationService : ICustomAssemblyLoadingNotificationService {
		readonly ISpreadsheetControl control;
		/// <summary>
		/// The control is required because every approval request is routed through it.
		/// </summary>
		public SpreadsheetCustomAssemblyLoadingNotificationService(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		#region ICustomAssemblyLoadingNotificationService Members
		/// <summary>
		/// The localized warning text is formatted with the path, and the result is whatever the
		/// control's OK/Cancel message returns.
		/// </summary>
		public bool RequestApproval(string assemblyPath) {
			string message = string.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_CustomAssemblyWarning), assemblyPath);
			return control.ShowOkCancelMessage(message);
		}
		#endregion
	}
	#endregion
}
