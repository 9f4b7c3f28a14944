/*
 * Holds one row of per-user configuration as auto-properties implementing IConfigUsers, with no
 * logic. It covers login identity, a file type, year and semester, menu and editor preferences,
 * password and login dates, and TOTP settings.
 */
using System;
using Renvivik.Interface;

namespace Renvivik.Model
{
    /// <summary>
    /// Model for table ConfigUsers.
    /// </summary>
    public class ConfigUsers : IConfigUsers
    {
        public int ID { get; set; }
        public string LoginName { get; set; }
        public string FileType { get; set; }
        /// <summary>
        /// FileYear and FileSemester are short, like the same-named properties of SpsFileSemester.
        /// </summary>
        public short FileYear { get; set; }
        public short FileSemester { get; set; }
        public bool DropDownMenuFlag { get; set; }
        public bool InitialEditFlag { get; set; }
        public bool InititalIDSearchFlag { get; set; }
        /// <summary>
        /// MenuToolbarStyle and MenuToolbarImages are bytes, so they hold only 0 to 255.
        /// </summary>
        public byte MenuToolbarStyle { get; set; }
        public bool MenuToolbarCaptionsFlag { get; set; }
        public bool DialogBeepFlag { get; set; }
        public string SpellCheckerCode { get; set; }
        public string DefaultCampus { get; set; }
        public bool AutoShowFavouriteReportsFlag { get; set; }
        public bool OverrideAutoShutdownFlag { get; set; }
        /// <summary>
        /// The minutes value is independent of OverrideAutoShutdownFlag and keeps its value even
        /// when the flag is false.
        /// </summary>
        public int OverrideAutoShutdownMinutes { get; set; }
        /// <summary>
        /// Null means no date is recorded, whereas the bool flags default to false.
        /// </summary>
        public DateTime? LastLoginDate { get; set; }
        public DateTime? LastPasswordChangeDate { get; set; }
        public bool PasswordChangeNextLoginFlag { get; set; }
        public bool PasswordNeverExpiresFlag { get; set; }
        public DateTime? PasswordExpiryDate { get; set; }
        public bool DefaultCampusEnforcedFlag { get; set; }
        public bool StudentSearchDefaultActiveFlag { get; set; }
        public DateTime? DefaultStartTime { get; set; }
        public string PelnoVioStartPage { get; set; }
        public bool AllowOutlookDragDropFlag { get; set; }
        public bool OverrideDefaultDocumentClassificationFlag { get; set; }
        public string DefaultDocumentClassificationCode { get; set; }
        /// <summary>
        /// These strings sit beside AutoSpellCheckEmailFlag and ShowFirstHTMLEditorFlag as separate
        /// properties, and nothing here keeps the two forms in step.
        /// </summary>
        public string AutoSpellCheckEmail { get; set; }
        public string ShowInitialEmailEditor { get; set; }
        public bool AutoSpellCheckEmailFlag { get; set; }
        public bool ShowFirstHTMLEditorFlag { get; set; }
        public byte MenuToolbarImages { get; set; }
        public bool TOTPEnabledFlag { get; set; }
        public bool TOTPVerifiedFlag { get; set; }
        /// <summary>
        /// The key is kept in a plain string, as given.
        /// </summary>
        public string TOTPKey { get; set; }

        /// <summary>
        /// SchemaName and TenantCode follow the other columns, and nothing in this type sets them.
        /// </summary>
        public string SchemaName { get; set; }
        public string TenantCode { get; set; }
    }
}
