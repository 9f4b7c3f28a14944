/*
 * Holds the new name a user types for a defined name and checks it before it is accepted. Setting
 * Name raises change notification. Validate asks the validator about the current name against the
 * set of used names. On a rejected name it shows a localized warning through the control and
 * returns false. GetOldName returns the name passed in at construction.
 */
using System;
using System.Text;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Services;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class NameForDefinedNameRequestViewModel : ViewModelBase {
		#region Fields
		const XtraSpreadsheetStringId msgInvalid = XtraSpreadsheetStringId.Msg_DefinedNameInvalidName;
		const XtraSpreadsheetStringId msgNameIsUsed = XtraSpreadsheetStringId.Msg_ErrorDefinedNameAlreadyExists;
		readonly IInnerSpreadsheetControlOwner controlOwner;
		readonly IDefinedNameValidator nameValidator;
		readonly IUsedNameSet state;
		string existingName;
		string name = String.Empty;
		#endregion
		/// <summary>
		/// Guard rejects null services and a null or empty existing name before any field is
		/// assigned.
		/// </summary>
		public NameForDefinedNameRequestViewModel(string existingName, IInnerSpreadsheetControlOwner controlOwner, IDefinedNameValidator nameValidator, IUsedNameSet state) {
			Guard.ArgumentNotNull(controlOwner, "controlOwner");
			Guard.ArgumentNotNull(nameValidator, "nameValidator");
			Guard.ArgumentNotNull(state, "state");
			Guard.ArgumentIsNotNullOrEmpty(existingName, "existingName");
			this.controlOwner = controlOwner;
			this.existingName = existingName;
			this.nameValidator = nameValidator;
			this.state = state;
		}
		#region Properties
		public string Name {
			get { return name; }
			set {
				// Assigning an equal string returns early, so no PropertyChanged is raised.
				if(String.Equals(Name, value))
					return;
				name = value;
				OnPropertyChanged("Name");
			}
		}
		#endregion
		public string GetOldName() {
			return existingName;
		}
		/// <summary>
		/// The initial empty name is validated like any other. Any status other than InvalidName or
		/// ExistingName returns true.
		/// </summary>
		public virtual bool Validate() {
			DefinedNameStatus errorID = nameValidator.Validate(name, state);
			if (errorID == DefinedNameStatus.InvalidName) {
				((ISpreadsheetControl)controlOwner).ShowWarningMessage(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_DefinedNameInvalidName));
				return false;
			} else if (errorID == DefinedNameStatus.ExistingName) {
				((ISpreadsheetControl)controlOwner).ShowWarningMessage(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorDefinedNameAlreadyExists));
				return false;
			}
			return true;
		}
	}
}
