/*
 * Builds a list of fifteen named permissions from the active worksheet's protection options and
 * writes the user's choices back when changes are applied. Each entry stores the opposite of a
 * "Locked" flag, so the list states what is allowed rather than what is locked.
 * PopulatePermissions runs once in the constructor. ApplyPermissions, called from the base class's
 * ApplyChanges, reads the same entries back by position, so both methods depend on one shared
 * order.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using System.Collections.Generic;
    using DevExpress.XtraSpreadsheet.Localization;
    using DevExpress.XtraSpreadsheet.Model;
    public class ProtectSheetViewModel : ProtectSheetViewModelBase {
        /// <summary>
        /// Exposed directly through Permissions so the UI can toggle IsAllowed on each item, but
        /// the list must keep its fifteen entries in the order PopulatePermissions creates them.
        /// </summary>
        readonly List<ProtectedSheetPermission> permissions;
        bool isProtected = true;
        public ProtectSheetViewModel(ISpreadsheetControl control): base(control) {
            this.permissions = new List<ProtectedSheetPermission>();
            PopulatePermissions();
        }
        public bool IsProtected {
            get { return isProtected; }
            set {
                if (IsProtected == value)
                    return;
                isProtected = value;
                OnPropertyChanged("IsProtected");
            }
        }
        public List<ProtectedSheetPermission> Permissions {
            get { return permissions; }
        }
        WorksheetProtectionOptions Protection {
            get { return (WorksheetProtectionOptions)base.Protection; }
        }
        /// <summary>
        /// The caption is resolved through the localizer when the entry is created, so Name holds
        /// text in the current UI language rather than the id.
        /// </summary>
        protected void AppendPermission(XtraSpreadsheetStringId nameId, bool isAllowed) {
            permissions.Add(new ProtectedSheetPermission(XtraSpreadsheetLocalizer.GetString(nameId), isAllowed));
        }
        /// <summary>
        /// Reads the options only once, at construction, so changes made to the sheet's protection
        /// afterwards are not reflected in the list. For example, a sheet with SortLocked true
        /// yields entry 10 with IsAllowed false.
        /// </summary>
        void PopulatePermissions() {
            WorksheetProtectionOptions options = this.Protection;
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionSelectLockedCells, !options.SelectLockedCellsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionSelectUnlockedCells, !options.SelectUnlockedCellsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionFormatCells, !options.FormatCellsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionFormatColumns, !options.FormatColumnsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionFormatRows, !options.FormatRowsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionInsertColumns, !options.InsertColumnsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionInsertRows, !options.InsertRowsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionInsertHyperlinks, !options.InsertHyperlinksLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionDeleteColumns, !options.DeleteColumnsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionDeleteRows, !options.DeleteRowsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionSort, !options.SortLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionAutoFilter, !options.AutoFiltersLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionPivotTable, !options.PivotTablesLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionEditObjects, !options.ObjectsLocked);
            AppendPermission(XtraSpreadsheetStringId.Caption_PermissionEditScenarios, !options.ScenariosLocked);
        }
        /// <summary>
        /// Each index here must match the append order above; inserting or reordering a permission
        /// in one method but not the other writes a choice into the wrong option. Continuing the
        /// example, if the user ticks entry 10, SortLocked becomes false.
        /// </summary>
        protected override void ApplyPermissions() {
            WorksheetProtectionOptions options = this.Protection;
            options.SelectLockedCellsLocked = !Permissions[0].IsAllowed;
            options.SelectUnlockedCellsLocked = !Permissions[1].IsAllowed;
            options.FormatCellsLocked = !Permissions[2].IsAllowed;
            options.FormatColumnsLocked = !Permissions[3].IsAllowed;
            options.FormatRowsLocked = !Permissions[4].IsAllowed;
            options.InsertColumnsLocked = !Permissions[5].IsAllowed;
            options.InsertRowsLocked = !Permissions[6].IsAllowed;
            options.InsertHyperlinksLocked = !Permissions[7].IsAllowed;
            options.DeleteColumnsLocked = !Permissions[8].IsAllowed;
            options.DeleteRowsLocked = !Permissions[9].IsAllowed;
            options.SortLocked = !Permissions[10].IsAllowed;
            options.AutoFiltersLocked = !Permissions[11].IsAllowed;
            options.PivotTablesLocked = !Permissions[12].IsAllowed;
            options.ObjectsLocked = !Permissions[13].IsAllowed;
            options.ScenariosLocked = !Permissions[14].IsAllowed;
        }
    }
}
