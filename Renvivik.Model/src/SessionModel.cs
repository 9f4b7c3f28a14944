/*
 * Holds the per-user state of a web session in one serializable object: who is signed in and how,
 * links to the loaded configuration, remembered search criteria and result tables, and many small
 * page and grid settings. Most members are plain stored values, but several are worked out on each
 * read. Configuration comes from one lazily built record that is shown through several read-only
 * interfaces. Identity and client-address members read the current HTTP request. The saved-message
 * methods keep their text in the ASP.NET session rather than in fields. Search-criteria models are
 * created on first read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Collections;
using Renvivik.Interface;
using System.Collections.Specialized;
using Renvivik.Common;
using System.Net;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    /// <summary>
    /// The class is marked for runtime serialization, so every instance field, including the
    /// DataTables, lazies and nested models, is part of what a serializer must handle; a field
    /// added here should hold a serializable type.
    /// </summary>
    [Serializable]
    public class SessionModel : ISessionModel, IConnectionPropertiesReadOnly, ISessionSAMLModel
    {
        /// <summary>
        /// Starts empty rather than null, so the UserName getter can fall back to LoginName until a
        /// real user name is assigned.
        /// </summary>
        private string m_UserName = "";
        private string m_LoginName = "";
        private string m_UserPassword = "";
        /// <summary>
        /// -1 is the "no user" value; LoggedFlag treats both -1 and 0 as signed out, so a fresh
        /// instance is never logged in.
        /// </summary>
        private int m_UserID = -1;

        /// <summary>
        /// The config record is only built on first use of m_ConfigFileRec. It is shared by every
        /// ConfigFile* property and by the authentication and database members below, so one record
        /// serves the whole session.
        /// </summary>
        private readonly Lazy<ConfigFileRecord> _ConfigFileRec = new Lazy<ConfigFileRecord>(() => new ConfigFileRecord(null, null));
        /// <summary>
        /// Reading this property forces creation of the lazy record; there is no way to swap in a
        /// different record after construction.
        /// </summary>
        private ConfigFileRecord m_ConfigFileRec => _ConfigFileRec.Value;

        /// <summary>
        /// Reloads the shared record in place. All members that read the config, including
        /// authentication method, database names and flags, see the new values on their next read.
        /// If the record has not been built yet, this call builds it first.
        /// </summary>
        public void ConfigFileRefresh()
        {
            m_ConfigFileRec.Refresh();
        }

        /// <summary>
        /// Used by SynergyOneMobileSvcFacade
        /// </summary>
        public string EncryptedSessionKey { get; set; }

        private string m_MobilePIN;
        /// <summary>
        /// The setter also stamps MobilePINModifiedDate with local DateTime.Now, so MobilePINAge
        /// restarts from zero each time a PIN is assigned, even if the value is unchanged.
        /// </summary>
        public string MobilePIN { get { return m_MobilePIN; } set { m_MobilePIN = value; MobilePINModifiedDate = DateTime.Now; } }
        public string MobileInstallGUID { get; set; }
        public DateTime MobilePINModifiedDate { get; set; }
        /// <summary>
        /// Worked each time from the current local time. For example, a PIN set at 09:00 and read
        /// at 09:30 gives 30 minutes. If no PIN was ever set, the modified date is still
        /// DateTime.MinValue, so the age is very large.
        /// </summary>
        public System.TimeSpan MobilePINAge { get { return DateTime.Now.Subtract(MobilePINModifiedDate); } }

        public string DocManRelatedSeqModuleCode { get; set; }

        /// <summary>
        /// Backed by _pelnoVioVersion, declared further down, which starts as an empty string.
        /// </summary>
        public string PelnoVioVersion { get { return _pelnoVioVersion; } set { _pelnoVioVersion = value; } }
        /// <summary>
        /// Falls back to LoginName only when the stored user name is null or empty and LoginName is
        /// not. With m_UserName "" and m_LoginName "abc", this returns "abc". With both empty, it
        /// returns m_UserName. The setter always writes m_UserName alone.
        /// </summary>
        public string UserName { get { if (string.IsNullOrEmpty(m_UserName) && !string.IsNullOrEmpty(m_LoginName)) { return m_LoginName; } else { return m_UserName; } } set { m_UserName = value; } }
        public string LoginName { get { return m_LoginName; } set { m_LoginName = value; } }
        public string UserPassword { get { return m_UserPassword; } set { m_UserPassword = value; } }
        public int UserID { get { return m_UserID; } set { m_UserID = value; } }
        /// <summary>
        /// Read-only and derived only from m_UserID. It does not look at any authentication flag or
        /// token.
        /// </summary>
        public bool LoggedFlag
        {
            get
            {
                // UserID 0 or -1 means not logged in; any other value, including other negatives,
                // counts as logged in.
                if (m_UserID.IIsIn(0, -1)) { return false; } else { return true; }
            }
        }
        private bool m_AADAuthenticationFlag;
        /// <summary>
        /// A plain stored flag; unlike WindowsAuthenticationFlag, it is not combined with the
        /// configured authentication method.
        /// </summary>
        public bool AADAuthenticationFlag { get { return m_AADAuthenticationFlag; } set { m_AADAuthenticationFlag = value; } }
        private bool m_WindowsAuthenticationFlag;
        /// <summary>
        /// The getter is true when either the stored flag is set or the config says Windows
        /// authentication. Setting it to false cannot override a Windows configuration.
        /// </summary>
        public bool WindowsAuthenticationFlag
        {
            get
            {
                // The config is read on every call, so a ConfigFileRefresh that changes the method
                // takes effect here straight away.
                return m_WindowsAuthenticationFlag || m_ConfigFileRec.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.Windows;
            }
            set { m_WindowsAuthenticationFlag = value; }
        }
        /// <summary>
        /// Chooses between the session's own user name and the request identity, based on the
        /// configured authentication method.
        /// </summary>
        public string WindowsUserName
        {
            get
            {
                // Only these two mixed modes let a stored name take the place of the request
                // identity. Under every other method, the identity name is returned even when
                // m_UserName is set.
                if (m_ConfigFileRec.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.FormsThenWindows ||
                    m_ConfigFileRec.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.WindowsThenAAD)
                {
                    // Reads the field, not the UserName property, so LoginName is never used as a
                    // fallback here.
                    if (!string.IsNullOrEmpty(m_UserName)) { return m_UserName; }
                }
                return HttpContext.Current.User.Identity.Name.ToString();
            }
        }
        public string WindowsUserNameOnly
        {
            get
            {
                string retval = WindowsUserName;
                // Cuts after the first backslash, so "A\B\c" gives "B\c". WindowsUserName is
                // evaluated again for each call here, so each one re-reads config and request.
                if (retval.IndexOf("\\") > -1) { retval = WindowsUserName.Substring(WindowsUserName.IndexOf("\\") + 1); }
                return retval;
            }
        }
        public string WindowsDomainName
        {
            get
            {
                string retval = "";
                if (WindowsUserName.IndexOf("\\") > -1) { retval = WindowsUserName.Substring(0, WindowsUserName.IndexOf("\\")); }
                return retval;
            }
        }

        /// <summary>
        /// Settable application value; QUATAVIOApplication further down exposes the same value
        /// read-only for the connection interface.
        /// </summary>
        public RenvivikCommon.QUATAVIOApplication QUATAVIOApp { get; set; }

        /// <summary>
        /// Backed by m_SelectedFileType in the timetable fields region, which starts null.
        /// </summary>
        public string SelectedFileType { get { return m_SelectedFileType; } set { m_SelectedFileType = value; } }
        /// <summary>
        /// -1 marks "no year selected"; SelectedFileSemester uses the same convention.
        /// </summary>
        private int m_SelectedFileYear = -1;
        public int SelectedFileYear { get { return m_SelectedFileYear; } set { m_SelectedFileYear = value; } }
        private int m_SelectedFileSemester = -1;
        public int SelectedFileSemester { get { return m_SelectedFileSemester; } set { m_SelectedFileSemester = value; } }
        /// <summary>
        /// Public field and property expose the same dictionary. Code that writes either one
        /// affects both, and the setter may replace it with null.
        /// </summary>
        public Dictionary<string, string> m_dicSelectedValueComboxBox = new Dictionary<string, string>();
        public Dictionary<string, string> DicSelectedValueComboxBox
        {
            get
            {
                return m_dicSelectedValueComboxBox;
            }
            set
            {
                m_dicSelectedValueComboxBox = value;
            }
        }

        /// <summary>
        /// Starts null and is never created on demand, so callers must assign a dictionary before
        /// indexing into it.
        /// </summary>
        private Dictionary<string, Dictionary<int, bool>> m_SuppressedAlertsForIdInPage;
        public Dictionary<string, Dictionary<int, bool>> SuppressedAlertsForIdInPage
        {
            get { return m_SuppressedAlertsForIdInPage; }
            set { m_SuppressedAlertsForIdInPage = value; }
        }

        /// <summary>
        /// These six properties all return the same config record typed as different interfaces. A
        /// change seen through one is seen through all.
        /// </summary>
        public IConfigFileDatabase ConfigFileDatabase { get { return m_ConfigFileRec; } }
        public IConfigFileWeb ConfigFileWeb { get { return m_ConfigFileRec; } }
        public IConfigFileWebService ConfigFileWebService { get { return m_ConfigFileRec; } }
        public IConfigFileReport ConfigFileReport { get { return m_ConfigFileRec; } }
        public IConfigFileDebug ConfigFileDebug { get { return m_ConfigFileRec; } }
        public IConfigFileSettings ConfigFileSettings { get { return m_ConfigFileRec; } }

        /// <summary>
        /// Set to true if the Account is flagged to change password at next login 
        /// </summary>
        private bool m_UserPasswordChangeNextLoginFlag;
        public bool UserPasswordChangeNextLoginFlag { get { return m_UserPasswordChangeNextLoginFlag; } set { m_UserPasswordChangeNextLoginFlag = value; } }

        /// <summary>
        /// Set to True when the password has ExpiredDate and need to change Password
        /// An ExpiredDate is greater than the Password Change Period
        /// </summary>
        private bool m_UserPasswordChangeFlag;
        public bool UserPasswordChange { get { return m_UserPasswordChangeFlag; } set { m_UserPasswordChangeFlag = value; } }

        /// <summary>
        /// Set to Password Expired DT when Password Expired
        /// A username & password have a period to change & once it is greater than the param,
        /// this will raise the UserPasswordChange switch.
        /// </summary>
        private DateTime? m_UserPasswordExpiryDate;
        public DateTime? UserPasswordExpiryDate { get { return m_UserPasswordExpiryDate; } set { m_UserPasswordExpiryDate = value; } }
        private string m_EmailAuthenticationLogin = string.Empty;
        /// <summary>
        /// Starts as an empty string rather than null; EmailAuthenticationPassword below uses the
        /// same default.
        /// </summary>
        public string EmailAuthenticationLogin { get { return m_EmailAuthenticationLogin; } set { m_EmailAuthenticationLogin = value; } }
        private string m_EmailAuthenticationPassword = string.Empty;
        public string EmailAuthenticationPassword { get { return m_EmailAuthenticationPassword; } set { m_EmailAuthenticationPassword = value; } }
        private string m_tokenKey;
        public string TokenKey { get { return m_tokenKey; } set { m_tokenKey = value; } }
        private string m_APIToken;
        public string APIToken { get { return m_APIToken; } set { m_APIToken = value; } }
        private DateTime m_TokenExpiry;
        /// <summary>
        /// Never initialised, so until assigned it holds DateTime.MinValue, which is earlier than
        /// any real time.
        /// </summary>
        public DateTime TokenExpiry { get { return m_TokenExpiry; } set { m_TokenExpiry = value; } }

        #region Email Data

        private RenvivikEmailMessage m_RenvivikEmailMessage;
        public RenvivikEmailMessage RenvivikEmailMessage { get { return m_RenvivikEmailMessage; } set { m_RenvivikEmailMessage = value; } }

        private Guid m_EmailSessionGUID = Guid.Empty;
        /// <summary>
        /// Created on first read and then kept, so every later read in the session returns the same
        /// GUID. There is no setter, and Guid.Empty is never returned.
        /// </summary>
        public Guid EmailSessionGUID { get { if (m_EmailSessionGUID == Guid.Empty) { m_EmailSessionGUID = Guid.NewGuid(); } return m_EmailSessionGUID; } }
        /// <summary>
        /// Backed by m_EmailEventArgs in the timetable fields region; it starts null.
        /// </summary>
        public QUATAVIOGridViewArgs EmailEventArgs { get { return m_EmailEventArgs; } set { m_EmailEventArgs = value; } }
        //Used from SynergyOneEmailSpoolSvc
        private List<string> m_EmailAttachmentFileNames;
        /// <summary>
        /// A new empty list is created on read whenever the field is null. Assigning null therefore
        /// just resets to a fresh empty list on the next read.
        /// </summary>
        public List<string> EmailAttachmentFileNames { get { if (m_EmailAttachmentFileNames == null) { m_EmailAttachmentFileNames = new List<string>(); } return m_EmailAttachmentFileNames; } set { m_EmailAttachmentFileNames = value; } }
        #endregion

        private int m_wkAttendanceMasterSeq;
        public int wkAttendanceMasterSeq { get { return m_wkAttendanceMasterSeq; } set { m_wkAttendanceMasterSeq = value; } }
        private string m_ErrorMessage = "";
        public string ErrorMessage { get { return m_ErrorMessage; } set { m_ErrorMessage = value; } }
        /// <summary>
        /// The default is a markup fragment rather than a URL. Callers that insert this value into
        /// a page get that fragment until they assign their own.
        /// </summary>
        private string m_ErrorRedirectUrl = "'onClick='javascript:history.back(1); return false;'";
        public string ErrorRedirectUrl { get { return m_ErrorRedirectUrl; } set { m_ErrorRedirectUrl = value; } }

        /// <summary>
        /// Typed as object, so callers cast it to whatever report document type they stored. The
        /// backing field lives in the holding variables region.
        /// </summary>
        public object CrystalReportDocObj { get { return m_CrystalReportDocObj; } set { m_CrystalReportDocObj = value; } }

        private AvailableReportCriteriaModel m_AvailableReportsCriteriaModel;
        public AvailableReportCriteriaModel AvailableReportsCriteriaModel { get { return m_AvailableReportsCriteriaModel; } set { m_AvailableReportsCriteriaModel = value; } }
        private bool m_SSRSSShowGraphSessionFlag;
        /// <summary>
        /// Stored in m_SSRSSShowGraphSessionFlag; the property and field names differ but refer to
        /// the same value.
        /// </summary>
        public bool SSRSSDisplayFlag { get { return m_SSRSSShowGraphSessionFlag; } set { m_SSRSSShowGraphSessionFlag = value; } }

        /// <summary>
        /// Whole DataTables are kept on the session object, so results survive between requests and
        /// their rows live as long as the session. Each starts null.
        /// </summary>
        public DataTable StudentSearchDataTable { get { return m_StudentSearchDataTable; } set { m_StudentSearchDataTable = value; } }
        public DataTable StaffSearchDataTable { get { return m_StaffSearchDataTable; } set { m_StaffSearchDataTable = value; } }
        public DataTable SubjectClassesSearchDataTable { get { return m_SubjectClassesSearchDataTable; } set { m_SubjectClassesSearchDataTable = value; } }
        public DataTable CourseSearchDataTable { get { return m_CourseSearchDataTable; } set { m_CourseSearchDataTable = value; } }
        public DataTable LearningAreaSearchDataTable { get { return m_LearningAreaSearchDataTable; } set { m_LearningAreaSearchDataTable = value; } }
        /// <summary>
        /// Any enumerable of key/value pairs can be stored; it is kept as given, with no copy taken
        /// here.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> ExternalTestMaintSearchCriteria { get; set; }
        public DataTable ExternalTestMaintSearchData { get; set; }
        public DataTable SubjectAssessmentAreaSearchDataTable { get { return m_SubjectAssessmentAreaSearchDataTable; } set { m_SubjectAssessmentAreaSearchDataTable = value; } }
        /// <summary>
        /// Auto-property with no default; it is null until a caller loads the nav bar table.
        /// </summary>
        public DataTable VisibleNavBarsDataTable { get; set; }

        /// <summary>
        /// Timetable search values are stored in fields declared in the timetable and attendance
        /// region near the end of the class.
        /// </summary>
        public int TimeTableID { get { return m_TimeTableID; } set { m_TimeTableID = value; } }
        public int TimeTableAttendanceStaffID { get { return m_TimeTableAttendanceStaffID; } set { m_TimeTableAttendanceStaffID = value; } }
        public string TimeTableSearchFileType { get { return m_TimeTableSearchFileType; } set { m_TimeTableSearchFileType = value; } }
        public string TimeTableSearchTimeTableGroup { get { return m_TimeTableSearchTimeTableGroup; } set { m_TimeTableSearchTimeTableGroup = value; } }
        public string TimeTableSearchStaffCode { get { return m_TimeTableSearchStaffCode; } set { m_TimeTableSearchStaffCode = value; } }
        /// <summary>
        /// Defaults to DateTime.MinValue through an explicit initialiser on
        /// m_TimeTableSearchTimeTableDate.
        /// </summary>
        public DateTime TimeTableSearchTimeTableDate { get { return m_TimeTableSearchTimeTableDate; } set { m_TimeTableSearchTimeTableDate = value; } }

        public int AttendanceSearchFileYear { get { return m_AttendanceSearchFileYear; } set { m_AttendanceSearchFileYear = value; } }
        public int AttendanceSearchFileSemester { get { return m_AttendanceSearchFileSemester; } set { m_AttendanceSearchFileSemester = value; } }
        public string AttendanceSearchFileType { get { return m_AttendanceSearchFileType; } set { m_AttendanceSearchFileType = value; } }
        public string AttendanceSearchTimetableGroup { get { return m_AttendanceSearchTimetableGroup; } set { m_AttendanceSearchTimetableGroup = value; } }
        public string AttendanceSearchStaffCode { get { return m_AttendanceSearchStaffCode; } set { m_AttendanceSearchStaffCode = value; } }
        /// <summary>
        /// No initialiser, so an unset search date is default(DateTime), which equals
        /// DateTime.MinValue.
        /// </summary>
        public DateTime AttendanceSearchDate { get { return m_AttendanceSearchDate; } set { m_AttendanceSearchDate = value; } }
        /// <summary>
        /// Holds the staff ID to submit attendance as, separate from AttendanceSubmitStaffID; both
        /// default to 0.
        /// </summary>
        public int AttendanceSubmitAsAnotherStaffID { get { return m_AttendanceSubmitAsAnotherStaffID; } set { m_AttendanceSubmitAsAnotherStaffID = value; } }
        public int AttendanceSubmitStaffID { get { return m_AttendanceSubmitStaffID; } set { m_AttendanceSubmitStaffID = value; } }

        private int m_UserFormConfigResourcesSeq;
        public int UserFormConfigResourcesSeq { get { return m_UserFormConfigResourcesSeq; } set { m_UserFormConfigResourcesSeq = value; } }

        /// <summary>
        /// A null, empty, or blank value is replaced by "PelnoVio" on read and stored, so the getter
        /// always returns a non-empty value.
        /// </summary>
        public string UserFormApplicationType { get { if (StringX.IIsNullOrEmpty(m_UserFormApplicationType, true)) { m_UserFormApplicationType = "PelnoVio"; } return m_UserFormApplicationType; }   set { m_UserFormApplicationType = value; } }

        /// <summary>
        /// Auto-property, null until set.
        /// </summary>
        public string DocManModuleRef { get; set; }

        /// <summary>
        /// Returns the name of the database server being used, as read from the Config.XML
        /// </summary>
        public string DatabaseServer { get { return ConfigFileDatabase.DatabaseServer; } }

        /// <summary>
        /// Returns the name of the database being used, as read from the Config.XML
        /// </summary>
        public string DatabaseName { get { return ConfigFileDatabase.DatabaseName; } }

        private const int DEFAULT_COMMAND_TIMEOUT_SECONDS = 30; // adjust connectionstring CommandTimeOut default if needed
        /// <summary>
        /// Always 30, taken from the constant; there is no setter and it does not read the config.
        /// </summary>
        public int CommandTimeoutSeconds { get { return DEFAULT_COMMAND_TIMEOUT_SECONDS; } }

        /// <summary>
        /// Returns the name of the media database server being used, as read from the Config.XML
        /// </summary>
        public string MediaDatabaseServer { get { return ConfigFileDatabase.DatabaseServerMedia; } }

        /// <summary>
        /// Returns the name of the media database being used, as read from the Config.XML
        /// </summary>
        public string MediaDatabaseName { get { return ConfigFileDatabase.DatabaseNameMedia; } }

        /// <summary>
        /// Passed through from the config record unchanged.
        /// </summary>
        public string AuthenticationMode { get { return ConfigFileDatabase.AuthenticationMode; } }
        /// <summary>
        /// Returns the name of the finance database server being used, as read from the Config.XML
        /// </summary>
        public string FinanceDatabaseServer { get { return ConfigFileDatabase.DatabaseServerFinance; } }

        /// <summary>
        /// Returns the name of the finance database being used, as read from the Config.XML
        /// </summary>
        public string FinanceDatabaseName { get { return ConfigFileDatabase.DatabaseNameFinance; } }

        /// <summary>
        /// Returns the name of the database and/or instance used for reporting, as read from the Config.XML
        /// </summary>
        public string ReportDatabaseServer { get { return ConfigFileDatabase.ReportDatabaseServer; } }

        /// <summary>
        /// Same value as QUATAVIOApp, exposed without a setter.
        /// </summary>
        public RenvivikCommon.QUATAVIOApplication QUATAVIOApplication { get { return QUATAVIOApp; } }
        public bool MultiTenantApplicationFlag
        {
            // Both multi-tenant and single-database flags come from config on every read.
            // TenantCode and SchoolName depend on the multi-tenant flag.
            get { return ConfigFileDatabase.MultiTenantApplicationFlag; }
        }
        public bool SingleDatabaseFlag { get { return ConfigFileDatabase.SingleDatabaseFlag; } }

        public string DatabaseSchemaFinance
        {
            get
            {
                // A null, empty or (with the true argument) blank schema name in config becomes
                // "finance". Any other value is returned as configured.
                if (StringX.IIsNullOrEmpty(ConfigFileDatabase.DatabaseSchemaFinance, true)) { return "finance"; } else { return ConfigFileDatabase.DatabaseSchemaFinance; }
            }
        }        

        #region Properties extracted from Tree controls
        /// <summary>
        /// Values below hold the selection last made in the results-maintenance tree and criteria
        /// controls.
        /// </summary>
        private int m_StuResultsMaintSubjectClassesSeq;
        public int StuResultsMaintSubjectClassesSeq { get { return m_StuResultsMaintSubjectClassesSeq; } set { m_StuResultsMaintSubjectClassesSeq = value; } }
        private int m_StuResultsMaintStaffID;
        public int StuResultsMaintStaffID { get { return m_StuResultsMaintStaffID; } set { m_StuResultsMaintStaffID = value; } }
        private int m_UserControlCriteriaFileYear;
        /// <summary>
        /// Criteria defaults are file type "A" and semester 1, while the year starts at 0 because
        /// it has no initialiser.
        /// </summary>
        private string m_UserControlCriteriaFileType = "A";
        private int m_UserControlCriteriaFileSemester = 1;
        public string UserControlCriteriaFileType { get { return m_UserControlCriteriaFileType; } set { m_UserControlCriteriaFileType = value; } }
        public int UserControlCriteriaFileYear { get { return m_UserControlCriteriaFileYear; } set { m_UserControlCriteriaFileYear = value; } }
        public int UserControlCriteriaFileSemester { get { return m_UserControlCriteriaFileSemester; } set { m_UserControlCriteriaFileSemester = value; } }

        //BulkSetSubjectAssessArea
        private int m_StuResultsMaintBulkSetSubjectAssessAreaGUID;
        /// <summary>
        /// Despite its name, this holds an int, defaulting to 0.
        /// </summary>
        public int StuResultsMaintBulkSetSubjectAssessAreaGUID { get { return m_StuResultsMaintBulkSetSubjectAssessAreaGUID; } set { m_StuResultsMaintBulkSetSubjectAssessAreaGUID = value; } }

        /// <summary>
        /// The five assessment-code flags below are backed by fields declared after them, and all
        /// start false.
        /// </summary>
        public bool StuResultsMaintAssessmentCodePrintSelectableFlag
        {
            get { return m_StuResultsMaintAssessmentCodePrintSelectableFlag; }
            set { m_StuResultsMaintAssessmentCodePrintSelectableFlag = value; }
        }

        public bool StuResultsMaintAssessmentCodeResultDatesUsedFlag
        {
            get { return m_StuResultsMaintAssessmentCodeResultDatesUsedFlag; }
            set { m_StuResultsMaintAssessmentCodeResultDatesUsedFlag = value; }
        }

        public bool StuResultsMaintAssessmentCodeShowResultClassificationFlag
        {
            get { return m_StuResultsMaintAssessmentCodeShowResultClassificationFlag; }
            set { m_StuResultsMaintAssessmentCodeShowResultClassificationFlag = value; }
        }

        public bool StuResultsMaintAssessmentCodeCommentsUsedFlag
        {
            get { return m_StuResultsMaintAssessmentCodeCommentsUsedFlag; }
            set { m_StuResultsMaintAssessmentCodeCommentsUsedFlag = value; }
        }
        public bool StuResultsMaintAssessmentCodeTopicCommentsUsedFlag
        {
            get { return m_StuResultsMaintAssessmentCodeTopicCommentsUsedFlag; }
            set { m_StuResultsMaintAssessmentCodeTopicCommentsUsedFlag = value; }
        }
        private bool m_StuResultsMaintAssessmentCodePrintSelectableFlag;
        private bool m_StuResultsMaintAssessmentCodeResultDatesUsedFlag;
        private bool m_StuResultsMaintAssessmentCodeShowResultClassificationFlag;
        private bool m_StuResultsMaintAssessmentCodeCommentsUsedFlag;
        private bool m_StuResultsMaintAssessmentCodeTopicCommentsUsedFlag;

        private string m_StuResultsMaintBulkSetErrorMessage = "";
        public string StuResultsMaintBulkSetErrorMessage { get { return m_StuResultsMaintBulkSetErrorMessage; } set { m_StuResultsMaintBulkSetErrorMessage = value; } }

        /// <summary>
        /// Starts true, unlike the other bulk-set flags; NCEAUpdatePermissionFlag below also starts
        /// true.
        /// </summary>
        private bool m_StuResultsMaintBulkSetResultsEntryAreaFlag = true;
        public bool StuResultsMaintBulkSetResultsEntryAreaFlag { get { return m_StuResultsMaintBulkSetResultsEntryAreaFlag; } set { m_StuResultsMaintBulkSetResultsEntryAreaFlag = value; } }
        private bool m_StuResultsMaintNCEAAssessmentCodeFlag;
        public bool StuResultsMaintNCEAAssessmentCodeFlag { get { return m_StuResultsMaintNCEAAssessmentCodeFlag; } set { m_StuResultsMaintNCEAAssessmentCodeFlag = value; } }
        private bool m_StuResultsMaintNCEAUpdatePermissionFlag = true;
        public bool StuResultsMaintNCEAUpdatePermissionFlag { get { return m_StuResultsMaintNCEAUpdatePermissionFlag; } set { m_StuResultsMaintNCEAUpdatePermissionFlag = value; } }

        //single student last saved message
        public string GetStuResultsMaintSingleStudentLastSavedMsg(string aSubjectClassesSeq)
        {
            // The key is a fixed prefix plus the seq text, so seq "42" gives
            // "LastSingleStuResultsSavedMsgForSubjectClassesSeq42". A null seq is formatted as
            // empty and gives the bare prefix. The four message pairs use different prefixes, so
            // their keys never collide.
            string SessionKeyName = string.Format("LastSingleStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            string retval = "";
            // Returns "" when the key is absent; otherwise ToString of whatever was stored.
            // Requires a current HTTP context with session state enabled.
            if (HttpContext.Current.Session[SessionKeyName] != null) { retval = HttpContext.Current.Session[SessionKeyName].ToString(); }
            return retval;
        }
        public void SetStuResultsMaintSingleStudentLastSavedMsg(string aSubjectClassesSeq, string aMsg)
        {
            string SessionKeyName = string.Format("LastSingleStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            // Writes into the ASP.NET session, not into this object, so the message lives in the
            // session store alongside this model. Assigning null clears what the getter will find.
            HttpContext.Current.Session[SessionKeyName] = aMsg;
        }

        //class last saved message
        public string GetStuResultsMaintClassLastSavedMsg(string aSubjectClassesSeq)
        {
            // Same pattern as the single-student message, with a class-level prefix, so class and
            // single-student messages for the same seq are kept apart.
            string SessionKeyName = string.Format("LastClassStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            string retval = "";
            if (HttpContext.Current.Session[SessionKeyName] != null) { retval = HttpContext.Current.Session[SessionKeyName].ToString(); }
            return retval;
        }
        public void SetStuResultsMaintClassLastSavedMsg(string aSubjectClassesSeq, string aMsg)
        {
            string SessionKeyName = string.Format("LastClassStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            HttpContext.Current.Session[SessionKeyName] = aMsg;
        }

        //assessment saved msg
        public string GetStuResultsMaintAssessmentLastSavedMsg(string aSubjectClassesSeq)
        {
            // Assessment messages use their own prefix; for a seq of "7", the key is
            // "LastAssessmentStuResultsSavedMsgForSubjectClassesSeq7".
            string SessionKeyName = string.Format("LastAssessmentStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            string retval = "";
            if (HttpContext.Current.Session[SessionKeyName] != null) { retval = HttpContext.Current.Session[SessionKeyName].ToString(); }
            return retval;
        }

        public void SetStuResultsMaintAssessmentLastSavedMsg(string aSubjectClassesSeq, string aMsg)
        {
            string SessionKeyName = string.Format("LastAssessmentStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            HttpContext.Current.Session[SessionKeyName] = aMsg;
        }

        //mark book saved msg
        public string GetStuResultsMaintMarkBookLastSavedMsg(string aSubjectClassesSeq)
        {
            // Mark-book messages use a fourth prefix. Set and get must be given the same seq text,
            // since "7" and "07" build different keys.
            string SessionKeyName = string.Format("LastMarkBookStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            string retval = "";
            if (HttpContext.Current.Session[SessionKeyName] != null) { retval = HttpContext.Current.Session[SessionKeyName].ToString(); }
            return retval;
        }
        public void SetStuResultsMaintMarkBookLastSavedMsg(string aSubjectClassesSeq, string aMsg)
        {
            string SessionKeyName = string.Format("LastMarkBookStuResultsSavedMsgForSubjectClassesSeq{0}", aSubjectClassesSeq);
            HttpContext.Current.Session[SessionKeyName] = aMsg;
        }

        /// <summary>
        /// Auto-property defaulting to 0.
        /// </summary>
        public int StuResultsMaintSelectedStudentID { get; set; }

        //key results entry settings
        public string StudentResultsMaintShowLeftStickyControlMode { get; set; }
        public string StudentResultsMaintShowNonAssessableStickyControlMode { get; set; }
        public string StudentResultsMaintShowPhotosStickyControlMode { get; set; }
        public string StudentResultsMaintLargeOrTooltipPhotosStickyControlMode { get; set; }
        public string StudentResultsMaintOverallCommentsOrResultViewStickyControlMode { get; set; }
        public string StudentResultsMaintShowDatesStickyControlMode { get; set; }
        public string StudentResultsMaintShowPrintFlagStickyControlMode { get; set; }
        public string StudentResultsMaintShowTopicCommentsStickyControlMode { get; set; }
        public string StudentResultsMaintShowClassCommentsStickyControlMode { get; set; }
        public string StudentResultsMaintShowResultClassificationStickyControlMode { get; set; }
        public string StudentResultsMaintAssessAreaResultGroupStickyControlMode { get; set; }
        public string StudentResultsMaintAssessAreaSelectionStickyControlMode { get; set; }
        public string StudentResultsMaintHistoryStickyControlMode { get; set; }

        //selection history
        public string SelectionHistoryStudentResultsMaintShowLeft { get; set; }
        public string SelectionHistoryStudentResultsMaintShowNonAssessable { get; set; }
        public string SelectionHistoryStudentResultsMaintShowPhotos { get; set; }
        public string SelectionHistoryStudentResultsMaintLargeOrTooltipPhotos { get; set; }
        public string SelectionHistoryStudentResultsMaintOverallCommentsOrResultView { get; set; }
        public string SelectionHistoryStudentResultsMaintShowDates { get; set; }
        public string SelectionHistoryStudentResultsMaintShowTopicComments { get; set; }
        public string SelectionHistoryStudentResultsMaintShowClassComments { get; set; }
        public string SelectionHistoryStudentResultsMaintShowResultClassification { get; set; }

        #endregion

        #region Page properties extracted from open pages
        /// <summary>
        /// Comment bank state: the student ID defaults to 0 and the text and control ID to empty
        /// strings, not null.
        /// </summary>
        private int m_CommentBankStudentID;
        public int CommentBankStudentID { get { return m_CommentBankStudentID; } set { m_CommentBankStudentID = value; } }
        private string m_CommentBankText = "";
        public string CommentBankText { get { return m_CommentBankText; } set { m_CommentBankText = value; } }
        private string m_CommentBankControlID = "";
        public string CommentBankControlID { get { return m_CommentBankControlID; } set { m_CommentBankControlID = value; } }

        private string m_ResultComment = "";
        public string ResultComment { get { return m_ResultComment; } set { m_ResultComment = value; } }

        private string m_ResultCommentGender = "";
        public string ResultCommentGender { get { return m_ResultCommentGender; } set { m_ResultCommentGender = value; } }

        private string m_ResultCommentGenderSynergyMeaning = "";
        public string ResultCommentGenderSynergyMeaning { get { return m_ResultCommentGenderSynergyMeaning; } set { m_ResultCommentGenderSynergyMeaning = value; } }

        /// <summary>
        /// NotSelected is -1 and the real modes run from 0 to 11. The explicit numbers fix each
        /// member's integer value, so code that stores or compares the numbers depends on them
        /// staying as they are.
        /// </summary>
        public enum StudentResultsEntryModeEnum
        {
            NotSelected = -1,
            SingleStudent = 0,
            AllStudents = 1,
            Assessment = 2,
            Markbook = 3,
            MarkbookMaint = 4,
            History = 5,
            Utilities = 6,
            ExternalTests = 7,
            ExternalTestsResults = 8,
            AllStudentsNew = 9,
            PTI = 10,
            AssessmentNew = 11
        }
        /// <summary>
        /// Nested holder of display strings: two titles and a virtual path to a criteria user form.
        /// </summary>
        public class TStudentResultsRenderInfo
        {
            public string SearchCriteriaTitle { get; set; }
            public string SearchCriteriaUserFormVirtualPath { get; set; }
            public string RoundPanelTitle { get; set; }
        }

        /// <summary>
        /// A new session starts in NotSelected mode until a page chooses one.
        /// </summary>
        private StudentResultsEntryModeEnum m_StudentResultsEntryMode = StudentResultsEntryModeEnum.NotSelected;
        public StudentResultsEntryModeEnum StudentResultsEntryMode { get { return m_StudentResultsEntryMode; } set { m_StudentResultsEntryMode = value; } }

        private string m_StudentCriteriaActiveStudent = "";

        private string m_UrlReferrer = "";
        public string UrlReferrer { get { return m_UrlReferrer; } set { m_UrlReferrer = value; } }
        #endregion

        #region StudentCriteria properties
        private string m_DefaultCampus;
        public string DefaultCampus { get { return m_DefaultCampus; } set { m_DefaultCampus = value; } }
        /// <summary>
        /// Nullable, so "not yet set" (null) is kept separate from an explicit false.
        /// </summary>
        public bool? DefaultStudentCriteriaActiveFlag { get; set; }
        public bool PrioritiseStandardReport { get; set; }

        private bool m_HideHeaderMenuFlag;
        public bool HideHeaderMenuFlag { get { return m_HideHeaderMenuFlag; } set { m_HideHeaderMenuFlag = value; } }
        private bool m_HideHeaderTitleFlag;
        public bool HideHeaderTitleFlag { get { return m_HideHeaderTitleFlag; } set { m_HideHeaderTitleFlag = value; } }
        public string StudentCriteriaFileType { get; set; }
        public int StudentCriteriaID { get; set; }
        public string StudentCriteriaStudCode { get; set; }
        public string StudentCriteriaCampus { get; set; }
        public string StudentCriteriaYearLevel { get; set; }
        public string StudentCriteriaSurname { get; set; }
        public int StudentCriteriaFileYear { get; set; }
        public int StudentCriteriaFileSemester { get; set; }
        public string StudentCriteriaPreferred { get; set; }
        public string StudentCriteriaForm { get; set; }
        public string StudentCriteriaTutorGroup { get; set; }
        public string StudentCriteriaHouse { get; set; }
        public string StudentCriteriaBoarder { get; set; }
        public string StudentCriteriaBoardingHouse { get; set; }
        public string StudentCriteriaBoarderType { get; set; }
        public string StudentCriteriaGender { get; set; }
        public string StudentCriteriaStatus { get; set; }
        public string StudentCriteriaClassCampus { get; set; }
        public string StudentCriteriaClassCode { get; set; }
        public string StudentCriteriaStaffCode { get; set; }
        public string StudentCriteriaFullFee { get; set; }
        public string StudentCriteriaContactSurname { get; set; }
        public string StudentCriteriaContactPreferred { get; set; }
        public string StudentCriteriaCourseCode { get; set; }           //user selecting a course in 'Searching' dropdown list
        public string StudentCriteriaLinkedCourseCode { get; set; }
        public string StudentCriteriaCourseStatus { get; set; }
        public string StudentCriteriaSubSchoolCode { get; set; }
        /// <summary>
        /// Backed by m_StudentCriteriaActiveStudent, which starts as an empty string; the other
        /// student criteria strings here start null.
        /// </summary>
        public string StudentCriteriaActiveStudent { get { return m_StudentCriteriaActiveStudent; } set { m_StudentCriteriaActiveStudent = value; } }
        public bool StudentCriteriaTagListFlag { get; set; }
        public string StudentCriteriaGovernmentStudentNumber { get; set; }
        public string StudentCriteriaActivity { get; set; }
        public string StudentCriteriaActivityStatus { get; set; }
        public int StudentCriteriaActivityByID { get; set; }
        public bool StudentCriteriaActivityFollowUpFlag { get; set; }
        public int StudentCriteriaActivityFollowUpID { get; set; }
        public string StudentCriteriaActivityFollowUpDate { get; set; }
        public string StudentCriteriaStudentClasses { get; set; }
        public DateTime? PastoralCareDateFrom { get; set; }
        public DateTime? PastoralCareDateTo { get; set; }

        private StudentSearchCriteriaModel _studentSearchCriteraModel;
        public StudentSearchCriteriaModel StudentSearchCriteriaModel
        {
            get
            {
                // Created on first read, so the getter never returns null. Assigning null makes
                // the next read create a fresh empty model.
                if (_studentSearchCriteraModel == null) { _studentSearchCriteraModel = new StudentSearchCriteriaModel(); }
                return _studentSearchCriteraModel;
            }
            set
            {
                _studentSearchCriteraModel = value;
            }
        }

        #region Poorly Programmed Properties.

        /// <summary>
        /// Results criteria auto-properties default to null, 0 or false.
        /// </summary>
        public string ResultsCriteriaFileType { get; set; }
        public int ResultsCriteriaID { get; set; }
        public string ResultsCriteriaStaffCode { get; set; }
        public string ResultsCriteriaCampus { get; set; }
        public string ResultsCriteriaDescription { get; set; }
        public string ResultsCriteriaYearLevel { get; set; }
        public string ResultsCriteriaSubjectAssessmentCode { get; set; }
        public bool ResultsCriteriaIncludeAnnualFlag { get; set; }
        public int ResultsCriteriaSelectedFileYear { get; set; }
        public int ResultsCriteriaSelectedFileSemester { get; set; }
        /// <summary>
        /// Purchase order and results-order values start at -1 and are exposed through properties
        /// declared elsewhere in the class.
        /// </summary>
        private int _purchaseOrderCurrentLineNumber = -1;
        private int _purchaseOrderCurrentOrderNumber = -1;
        private int _resultsOrderForSeq = -1;
        public int ResultsOrderForSeq { get { return _resultsOrderForSeq; } set { _resultsOrderForSeq = value; } }
        public string ResultsOrderBy { get; set; }
        private bool _resultsRankResults = false;
        public bool ResultsRankResults { get { return _resultsRankResults; } set { _resultsRankResults = value; } }

        /// <summary>
        /// Substitution date criteria default to DateTime.MinValue until assigned.
        /// </summary>
        public int SubstitutionsCriteriaStaffID { get; set; }
        public DateTime SubstitutionsCriteriaDateFrom { get; set; }
        public DateTime SubstitutionsCriteriaDateTo { get; set; }
        public string SubstitutionsCriteriaStaffCode { get; set; }

        #endregion

        //section ClassSearchCriteriaModel

        private ClassSearchCriteriaModel m_ClassSearchCriteriaModel;
        public ClassSearchCriteriaModel ClassSearchCriteriaModel
        {
            get
            {
                // Same create-on-first-read rule as the student criteria model. The course,
                // learning-area, subject-assessment-area and general-ledger models below follow it
                // too.
                if (m_ClassSearchCriteriaModel != null) { return m_ClassSearchCriteriaModel; }
                m_ClassSearchCriteriaModel = new ClassSearchCriteriaModel();
                return m_ClassSearchCriteriaModel;
            }
            set
            {
                m_ClassSearchCriteriaModel = value;
            }
        }

        private CourseSearchCriteriaModel m_CourseSearchCriteriaModel;
        public CourseSearchCriteriaModel CourseSearchCriteriaModel
        {
            get
            {
                if (m_CourseSearchCriteriaModel != null) { return m_CourseSearchCriteriaModel; }
                m_CourseSearchCriteriaModel = new CourseSearchCriteriaModel();
                return m_CourseSearchCriteriaModel;
            }
            set
            {
                m_CourseSearchCriteriaModel = value;
            }
        }

        private LearningAreaSearchCriteriaModel m_LearningAreaSearchCriteriaModel;
        public LearningAreaSearchCriteriaModel LearningAreaSearchCriteriaModel
        {
            get
            {
                if (m_LearningAreaSearchCriteriaModel != null) { return m_LearningAreaSearchCriteriaModel; }
                m_LearningAreaSearchCriteriaModel = new LearningAreaSearchCriteriaModel();
                return m_LearningAreaSearchCriteriaModel;
            }
            set
            {
                m_LearningAreaSearchCriteriaModel = value;
            }
        }

        private SubjectAssessmentAreaSearchCriteriaModel m_SubjectAssessmentAreaSearchCriteriaModel;
        public SubjectAssessmentAreaSearchCriteriaModel SubjectAssessmentAreaSearchCriteriaModel
        {
            get
            {
                if (m_SubjectAssessmentAreaSearchCriteriaModel != null) { return m_SubjectAssessmentAreaSearchCriteriaModel; }
                m_SubjectAssessmentAreaSearchCriteriaModel = new SubjectAssessmentAreaSearchCriteriaModel();
                return m_SubjectAssessmentAreaSearchCriteriaModel;
            }
            set
            {
                m_SubjectAssessmentAreaSearchCriteriaModel = value;
            }
        }

        /// <summary>
        /// Unlike the lazily created criteria models, this one is an auto-property and stays null
        /// until assigned.
        /// </summary>
        public PurchaseOrderSearchModel PurchaseOrderSearchModel { get; set; }
        /// <summary>
        /// Returns -1 until a purchase order is selected; SelectedPurchaseOrderLineNumber uses the
        /// same -1 default.
        /// </summary>
        public int SelectedPurchaseOrderNumber { get { return _purchaseOrderCurrentOrderNumber; } set { _purchaseOrderCurrentOrderNumber = value; } }
        public int SelectedPurchaseOrderLineNumber { get { return _purchaseOrderCurrentLineNumber; } set { _purchaseOrderCurrentLineNumber = value; } }

        private GeneralLedgerSearchCriteriaModel m_generalLedgerSearchCriteriaModel;
        public GeneralLedgerSearchCriteriaModel GeneralLedgerSearchCriteriaModel
        {
            get
            {
                if (m_generalLedgerSearchCriteriaModel != null) { return m_generalLedgerSearchCriteriaModel; }
                m_generalLedgerSearchCriteriaModel = new GeneralLedgerSearchCriteriaModel();
                return m_generalLedgerSearchCriteriaModel;
            }
            set
            {
                m_generalLedgerSearchCriteriaModel = value;
            }
        }

        #region Staff and booking criteria
        public int StaffCriteriaID { get; set; }
        public string StaffCriteriaCampus { get; set; }
        public string StaffCriteriaForm { get; set; }
        public string StaffCriteriaHouse { get; set; }
        public string StaffCriteriaSurname { get; set; }
        public string StaffCriteriaPreferred { get; set; }
        public string StaffCriteriaStaffCode { get; set; }
        public string StaffCriteriaStaffDepartment { get; set; }
        public string StaffCriteriaStaffCategory { get; set; }
        public string StaffCriteriaStaffActive { get; set; }
        public string StaffCriteriaStaffTeaching { get; set; }
        public string StaffCriteriaStaffVehicle { get; set; }
        public string StaffCriteriaRegNo { get; set; }
        /// <summary>
        /// Nullable, so "no staff chosen" is null rather than 0.
        /// </summary>
        public int? StaffScheduleStaffID { get; set; }

        //CreateBookingSearchCriteria

        private CreateBookingSearchCriteriaModel m_CreateBookingSearchCriteriaModel;
        public CreateBookingSearchCriteriaModel CreateBookingSearchCriteriaModel
        {
            // Not created on demand, so it can return null; the booking list model below behaves
            // the same way.
            get { return m_CreateBookingSearchCriteriaModel; }
            set { m_CreateBookingSearchCriteriaModel = value; }
        }

        //BookingListSearchCriteria

        private BookingListSearchCriteriaModel m_BookingListSearchCriteriaModel;
        public BookingListSearchCriteriaModel BookingListSearchCriteriaModel
        {
            get { return m_BookingListSearchCriteriaModel; }
            set { m_BookingListSearchCriteriaModel = value; }
        }

        /// <summary>
        /// Booking calendar, availability and absence-event criteria are typed as interfaces and
        /// are null until assigned.
        /// </summary>
        public IBookingCalendarSearchCriteriaModel BookingCalendarSearchCriteriaModel { get; set; }
        public IBookingAvailabilitySearchCriteriaModel BookingAvailabilitySearchCriteriaModel { get; set; }
        public IAbsenceEventsSearchCriteriaModel AbsenceEventsSearchCriteriaModel { get; set; }

        #endregion

        public int StudyPeriodTimeTableCriteriaStaffID { get; set; }

        //for the pop up of the ResultsEntry Comment Bank. It remembers what comment box it needs to assign a comment to.
        public int CommentBoxIndex { get; set; }

        //for remembering StudentID when viewing VBCGridView on Student Results-My Grades. Can't do it on the VBCGridView cos it changes each time
        public int ViewStudentResultsSelectedStudentID { get; set; }

        //for CommunityCareReferral
        public CommunityModel CommunityModel { get; set; }
        /// <summary>
        /// Starts as an empty string, not null.
        /// </summary>
        private string m_CreateCommunityReferralPage = String.Empty;
        public string CreateCommunityReferralPage { get { return m_CreateCommunityReferralPage; } set { m_CreateCommunityReferralPage = value; } }

        //used for KnowledgeNorms
        private int m_SelectedSubjectAsseessmentAreaGUID;
        /// <summary>
        /// Stored as an int despite its name; it defaults to 0.
        /// </summary>
        public int SelectedSubjectAsseessmentAreaGUID { get { return m_SelectedSubjectAsseessmentAreaGUID; } set { m_SelectedSubjectAsseessmentAreaGUID = value; } }
        #endregion
        public string StartPage { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// Works out a client machine name on each read, and returns an empty string instead of
        /// throwing.
        /// </summary>
        public string ClientMachineName
        {
            get
            {
                string retval = string.Empty;
                try
                {
                    // Only the FormsThenWindowsCloud method resolves the client address through
                    // DNS. Every other method returns the name of the machine running this code.
                    if (ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.FormsThenWindowsCloud)
                    {
                        // A reverse DNS lookup of ClientIPAddress; this can take time and can
                        // throw, which the catch below turns into "".
                        retval = Dns.GetHostEntry(ClientIPAddress).HostName;
                        if (retval.Contains("."))
                        {
                            // Keeps only the first label, so "pc01.example.local" becomes "pc01".
                            retval = retval.Substring(0, retval.IndexOf("."));
                        }
                    }
                    else
                    { retval = Environment.MachineName; }
                }
                catch { retval = string.Empty; }
                // Any exception in either branch leaves an empty string here.
                return retval;
            }
        }

        public string ClientIPAddress
        {
            get
            {
                // With no current HTTP context, for example outside a web request, the address is
                // "".
                if (HttpContext.Current == null) { return ""; }

                //Proxy servers and load balancers pass the client address in X-Forwarded-For
                NameValueCollection serverVariables = HttpContext.Current.Request.ServerVariables;
                // May be null when no proxy sets the header.
                string XForwardedFor = serverVariables["HTTP_X_FORWARDED_FOR"];
                string userIP = serverVariables["REMOTE_ADDR"];

                // The header is used only when the extension reports it as non-empty; otherwise
                // REMOTE_ADDR is returned as is.
                if (!XForwardedFor.IIsNullOrEmpty(true))
                {
                    try { userIP = XForwardedFor.ISplit(',').ToArray()[0]; } //Use the first IP address. X-Forwarded-For: client, proxy1, proxy2
                    catch { userIP = serverVariables["REMOTE_ADDR"]; }
                }

                // May be null when neither server variable is present.
                return userIP;
            }
        }
        public bool ShowSystemMessages
        {
            get { return _showSystemMessages; }
            set { _showSystemMessages = value; }
        }

        /// <summary>
        /// System messages are shown by default; the shutdown start and end lists below start null.
        /// </summary>
        private bool _showSystemMessages = true;
        private ArrayList _systemShutDownStart;
        private ArrayList _systemShutDownEnd;

        public ArrayList SystemShutDownStart
        {
            get
            {
                return _systemShutDownStart;
            }
            set
            {
                _systemShutDownStart = value;
            }
        }

        public ArrayList SystemShutDownEnd
        {
            get
            {
                return _systemShutDownEnd;
            }
            set
            {
                _systemShutDownEnd = value;
            }
        }

        public ArrayList StudentAlertMessagesHideList { get; set; }
        /// <summary>
        /// Starts 100 days before the object was created, so it already lies in the past when the
        /// session begins.
        /// </summary>
        private DateTime _systemShutdownMessageSleep = DateTime.Now.AddDays(-100);

        private readonly Lazy<Dictionary<string, string>> _PopupAlertHiddenList = new Lazy<Dictionary<string, string>>(() => new Dictionary<string, string>());
        /// <summary>
        /// Created on first read and never null. There is no setter, so callers add to and remove
        /// from the same dictionary.
        /// </summary>
        public Dictionary<string, string> PopupAlertHiddenList { get { return _PopupAlertHiddenList.Value; } }

        public DateTime SystemShutdownMessageSleep
        {
            get { return _systemShutdownMessageSleep; }
            set { _systemShutdownMessageSleep = value; }
        }

        /// <summary>
        /// Backing field for PelnoVioVersion near the top of the class.
        /// </summary>
        private string _pelnoVioVersion = string.Empty;
        private string m_CurrentSchemaName = string.Empty;

        public string CurrentSchemaName
        {
            get { return m_CurrentSchemaName; }
            set { m_CurrentSchemaName = value; }
        }

        //for showing version
        public bool ShowVersionInfoFlag { get; set; }

        #region User form and sports properties

        /// <summary>
        /// Backing field for UserFormApplicationType. It starts empty, so the first read of that
        /// property stores the default.
        /// </summary>
        private string m_UserFormApplicationType = string.Empty;
        /// <summary>
        /// Backed by m_spsFileTypeProgramModel, which is created at construction, so the getter
        /// returns an instance until null is assigned.
        /// </summary>
        public SpsFileTypeProgram spsFileTypeProgramModel
        {
            get
            {
                return m_spsFileTypeProgramModel;
            }
            set
            {
                m_spsFileTypeProgramModel = value;
            }
        }

        #region New properties for SportsCocurricularClasses

        /// <summary>
        /// Created at construction rather than on first read; it can still be set to null.
        /// </summary>
        private SportsCocurricularClassSearchCriteriaModel m_SportsCocurricularClassSearchCriteriaModel = new SportsCocurricularClassSearchCriteriaModel();
        public SportsCocurricularClassSearchCriteriaModel SportsCocurricularClassSearchCriteriaModel { get { return m_SportsCocurricularClassSearchCriteriaModel; } set { m_SportsCocurricularClassSearchCriteriaModel = value; } }
        private SpsFileTypeProgram m_spsFileTypeProgramModel = new SpsFileTypeProgram();

        public DataTable SportsCoCurricularSubjectClassesSearchDataTable { get; set; }
        public int StudentId { get; set; }
        public int EventsSeq { get; set; }
        public int SubjectClassesSeq { get; set; }
        #endregion New properties for SportsCocurricularClasses

        #region: Holding variables
        /// <summary>
        /// Holding fields for properties declared near the top of the class; the DataTables all
        /// start null.
        /// </summary>
        private object m_CrystalReportDocObj;

        private DataTable m_StudentSearchDataTable;
        private DataTable m_StaffSearchDataTable;
        private DataTable m_CourseSearchDataTable;
        private DataTable m_LearningAreaSearchDataTable;
        private DataTable m_SubjectAssessmentAreaSearchDataTable;
        private DataTable m_SubjectClassesSearchDataTable;

        #endregion: Holding variables

        #region Timetable and attendance fields
        private string m_SelectedFileType;
        private string m_TimeTableSearchFileType;
        private string m_TimeTableSearchTimeTableGroup;
        private string m_TimeTableSearchStaffCode;
        private int m_TimeTableID;
        private int m_TimeTableAttendanceStaffID;
        private int m_AttendanceSearchFileYear;
        private int m_AttendanceSearchFileSemester;
        private string m_AttendanceSearchFileType;
        private string m_AttendanceSearchTimetableGroup;
        private string m_AttendanceSearchStaffCode;
        private DateTime m_AttendanceSearchDate;
        private int m_AttendanceSubmitAsAnotherStaffID;                    //Submit As another Staff ID
        private int m_AttendanceSubmitStaffID;
        /// <summary>
        /// Explicitly set to DateTime.MinValue as the "no date" value for the timetable date
        /// search.
        /// </summary>
        private DateTime m_TimeTableSearchTimeTableDate = DateTime.MinValue;
        private QUATAVIOGridViewArgs m_EmailEventArgs;
        #endregion

        #region SAML properties
        /// <summary>
        /// SAML session index and claim value are kept as plain strings for the session.
        /// </summary>
        private string m_SAML_SessionIndex;
        private string m_SAML_NameIDValue;

        public string SAML_SessionIndex
        {
            get { return m_SAML_SessionIndex; }
            set { m_SAML_SessionIndex = value; }
        }

        /// <summary>
        /// This property reads and writes m_SAML_NameIDValue, so the claim attribute and the name
        /// ID field are the same storage.
        /// </summary>
        public string SAML_ClaimAttributeValue
        {
            get { return m_SAML_NameIDValue; }
            set { m_SAML_NameIDValue = value; }
        }

        /// <summary>
        /// Public field rather than a property, so callers assign it directly; it starts null.
        /// </summary>
        public IRenvivikImpersonatedWindowsUser RenvivikImpersonatedWindowsUser;
        #endregion

        /// <summary>
        /// Set this to store db/schema name, required by api's. This will alandon store db/schema name using cookies for the below use case:
        /// changing school context for Admin users
        /// </summary>
        public string TenantCode { get { if (!MultiTenantApplicationFlag) { return string.Empty; } else { return _TenantCode; } } set { _TenantCode = value; } }

        /// <summary>
        /// This is to capture databaseschema/schoolname in Attendance Note Email
        /// </summary>
        public string SchoolName { get { if (!MultiTenantApplicationFlag) { return string.Empty; } else { return _SchoolName; } } set { _SchoolName = value; } }
        /// <summary>
        /// Backing field for SchoolName. The getter returns it only when MultiTenantApplicationFlag
        /// is true and returns "" otherwise, but the setter always stores the value, so it
        /// reappears if the flag later reads true.
        /// </summary>
        private string _SchoolName;
        public string Template { get; set; }
        /// <summary>
        /// Backing field for TenantCode. It has the same multi-tenant gate as SchoolName, but
        /// starts as "" rather than null.
        /// </summary>
        private string _TenantCode = "";
        /// <summary>
        /// Nullable, starting null, so "not yet determined" is kept separate from false.
        /// </summary>
        public bool? IsActionCentreEnabledForUserFlag { get { return isActionCentreEnabledForUserFlag; } set { isActionCentreEnabledForUserFlag = value; } }
        private bool? isActionCentreEnabledForUserFlag = null;
        #endregion

        /// <summary>
        /// Auto-property, null until assigned. Permissions are looked up by string key.
        /// </summary>
        public Dictionary<string, SecurityModel.PermissionType> Permission { get; set; }
    }
}
