/*
 * Holds one portal user's state: login and email fields, the selected community member, student
 * and file-period values, admin fallback identity, transaction and payment data, SQL connections,
 * SAML values and excursion step counters. Most members are plain stored fields. The derived ones
 * read CommunityPortalContactsList together with SelectedCommunityID, so those two are the state
 * that CurrentStudentID, FutureStudentID, CurrentFileYear, CurrentFileSemester and
 * SelectedCommunityMemeberType depend on. Several getters create or seed their value on first
 * read, so reading can change state: the config record, session GUID, menu tracker, absence year
 * and the selected community ID. WindowsName, ClientIPAddress and ClientMachineName read
 * HttpContext.Current, so they only work during a request.
 */
namespace Renvivik.Model
{
    #region Using Directives 

    using Renvivik.Common;
    using Renvivik.Common.SynComPort;
    using Renvivik.Extensions;
    using Renvivik.Interface;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Net;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.UI.HtmlControls;

    #endregion Using Directives

    /// <summary>
    /// Session-scoped model implementing ISessionSAMLModel; it performs no database or network work
    /// itself except the reverse DNS lookup in ClientMachineName.
    /// </summary>
    public class PortalSessionModel : ISessionSAMLModel
    {
        public enum StudentCFP { Current, Future, Past, Unknown, All, NotAStudent }
        private string m_EmailNameFrom = "";
        private string m_EmailAddressFrom = "";
        private string m_EmailAddressTo = "";
        private string m_EmailSubject = "";
        private string m_EmailBody = "";
        private int m_UserID = 0;
        private string m_UserLogin = "";
        private string m_UserPassword = "";
        private string m_SessionAuthenticationUserIDOrName = "";
        private bool m_HideHeaderFlag = false;
        private string m_ExceptionMessage = "";
        /// <summary>
        /// File year and semester here are session-wide fallbacks, used only when the current
        /// student's own values are 0.
        /// </summary>
        private int m_CurrentFileYear = 0;
        private int m_CurrentFileSemester = 0;
        private int m_CurrentAbsenceYear = 0;
        private bool m_UserIsStudentFlag = false;
        private bool m_UserHasDefaultEmailFlag = false;
        /// <summary>
        /// The model only stores these three connections; nothing in this class opens, closes or
        /// disposes them.
        /// </summary>
        private SqlConnection m_SqlConnection = null;
        private SqlConnection m_FinSqlConnection = null;
        private SqlConnection m_MedSqlConnection = null;
        private PortalConfigSettingsRecord m_PortalConfigSettingsRecord = null;
        private string m_SecurityTokenGuidStr = "";
        /// <summary>
        /// Exposed through a get-only property, so callers add to and read this same instance
        /// rather than replacing it.
        /// </summary>
        private NameValueCollection m_EmbeddedReportsNameTextValueCollection = new NameValueCollection();

        private int m_CurrentDebtorStudentID = 0;

        /// <summary>
        /// Holds the logged in users debtor ID
        /// </summary>
        private int _debtorID = 0;

        private List<StudentRecord> m_StudentRecordList = new List<StudentRecord>();

        /// <summary>
        /// Stays null until a caller assigns a table; the getter does not create one.
        /// </summary>
        private DataTable _StudentDebtorIdTable = null; 

        /// <summary>
        /// Lookups use both the key and ContactModel.CommunityID. CurrentStudentID and
        /// CurrentFileYear match on the key, while SelectedCommunityID and
        /// IsValidFamilyCommunityMemberID match on CommunityID, so the properties agree only when
        /// each key equals its contact's CommunityID.
        /// </summary>
        private Dictionary<int, ContactModel> _ComPortalContactsList = new Dictionary<int, ContactModel>();

        private int _SelectedCommunityID = 0;

        /// <summary>
        /// document id
        /// </summary>
        private int m_SelectedtDocumentSeq = 0; 

        /// <summary>
        /// Currently selected index for the date range ddl in documents page
        /// </summary>
        private int m_DocsPageDateRangeSelectedIndex = 0;

        /// <summary>
        /// Get-only like the embedded reports collection; the same instance lives for the whole
        /// session.
        /// </summary>
        private NameValueCollection m_FamilyIDAndNameNameValueCollection = new NameValueCollection();

        /// <summary>
        /// The currently selected top item from the recipients list on the statements and balance letters page
        /// </summary>
        private int m_selectedStatementBalancesRecipientsSeq = 0;

        /// <summary>
        /// The admin id to fall back on after having logged in to another account
        /// </summary>

        private int _persistantAdminID = 0;
        /// <summary>
        /// The admin fore name to fall back after having logged in to another account
        /// </summary>
        private string _persistantAdminName = string.Empty; 

        /// <summary>
        /// Current transaction header data for the sessions lifetime
        /// </summary>
        private TransactionModel m_transaction = null;

        /// <summary>
        /// Existing transaction header, if on using the portal to edit a transaction. This can be used to access posting
        /// account data within the existing transaciton when doing validation for the 'NEW' transaciton data.
        /// </summary>
        private TransactionModel m_existingTransaction = null;


        private decimal m_paymentAmount = 0.0M;

        private string m_crnAction = string.Empty;
        
        private string m_SAML_SessionIndex = string.Empty;
        private string m_SAML_NameIDValue = string.Empty;

        private string m_CurrentSchemaName = string.Empty;

        private bool _adminCacheEnabled = false;
        /// <summary>
        /// When true, IsValidFamilyCommunityMemberID accepts any ID, so SelectedCommunityID returns
        /// whatever was stored without checking it against the contact list.
        /// </summary>
        private bool _isCurrentUserAnAdmin = false;

        /// <summary>
        /// Guid.Empty marks "not yet generated"; PortalSessionGUID replaces it on first read.
        /// </summary>
        private Guid _portalSessionID = Guid.Empty;
        private string _portalPageLoadEventValue = string.Empty;

        private DebtorSelections _installmentSelections;

        private string m_TenantCode = string.Empty;
        private string m_Template = string.Empty;

        private string _synComPortVersion = string.Empty;

        public string EmailUserName
        {
            get { return m_EmailNameFrom; }
            set { m_EmailNameFrom = value; }
        }

        public string EmailAddressFrom
        {
            get { return m_EmailAddressFrom; }
            set { m_EmailAddressFrom = value; }
        }

        public string EmailAddressTo
        {
            get { return m_EmailAddressTo; }
            set { m_EmailAddressTo = value; }
        }

        public string EmailSubject
        {
            get { return m_EmailSubject; }
            set { m_EmailSubject = value; }
        }

        public string EmailBody
        {
            get { return m_EmailBody; }
            set { m_EmailBody = value; }
        }

        public Int32 CurrentLoggedInUserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }

        /// <summary>
        /// The getter falls back and repairs the stored value. If the stored ID is valid it is
        /// returned. Otherwise the first contact the dictionary enumerates becomes the selection
        /// and is written back. With no contacts it returns 0 but leaves the field unchanged.
        /// Example: stored 99, contacts {12, 15}, not admin: 99 is invalid, so 12 is stored and
        /// returned.
        /// </summary>
        public int SelectedCommunityID 
        {
            get 
            {
                if (IsValidFamilyCommunityMemberID(_SelectedCommunityID))
                    return _SelectedCommunityID;

                if (CommunityPortalContactsList.Count != 0)
                {
                    // Storing the fallback means later reads return the same member even if the
                    // dictionary is later changed to add others.
                    _SelectedCommunityID = CommunityPortalContactsList.First().Value.CommunityID;
                    return _SelectedCommunityID;
                }

                return 0;
            }
            set { _SelectedCommunityID = value; }
        }

        public string UserLogin
        {
            get { return m_UserLogin; }
            set { m_UserLogin = value; }
        }

        public string UserPassword
        {
            get { return m_UserPassword; }
            set { m_UserPassword = value; }
        }

        public string WindowsName
        {
            get
            {
                // Outside a request HttpContext.Current is null, so this line throws there.
                var winName = HttpContext.Current.User.Identity.Name;

                // Unless the config asks to keep the domain prefix, everything up to and including
                // each backslash is removed. For example "CORP\jsmith" becomes "jsmith", and a
                // name with two backslashes is stripped to the text after the last one.
                if (!this.PortalConfigSettingsRecord.PrefixDomainNameFlag)
                    while (winName.IndexOf("\\") > -1)
                        winName = winName.Remove(0, (winName.IndexOf("\\") + 1));

                return winName;
            }
        }

        public string SecurityTokenGuidStr
        {
            get
            {
                string customerId = m_SecurityTokenGuidStr;

                // Turns a null assignment into an empty string, so readers never see null.
                if (string.IsNullOrEmpty(customerId))
                    customerId = "";

                return customerId;
            }
            set { m_SecurityTokenGuidStr = value; }
        }

        /// <summary>
        /// Falls back to StudentContact when no contact's CommunityID matches the selection,
        /// including when the list is empty. Reading SelectedCommunityID here can itself update the
        /// stored selection.
        /// </summary>
        public PortalGlobal.CommunityMemberTypes SelectedCommunityMemeberType
        {
            get
            {
                var type = PortalGlobal.CommunityMemberTypes.StudentContact;

                if (CommunityPortalContactsList.Where(c => c.Value.CommunityID == SelectedCommunityID).IAny())
                    type = CommunityPortalContactsList.Where(c => c.Value.CommunityID == SelectedCommunityID).First().Value.MemberType;
                
                return type;
            }

        }

        /// <summary>
        /// Returns the selected member when that member's dictionary key matches and the contact is
        /// flagged as a student. Otherwise it returns the CommunityID of the first student-flagged
        /// contact, or 0 when there is none. Example: selected 15 is a parent, contact 12 is a
        /// student, so the result is 12. The setter writes SelectedCommunityID, so it moves the
        /// shared selection and does not set a separate student field.
        /// </summary>
        public int CurrentStudentID
        {
            get
            {
                var studentId = 0;

                if (CommunityPortalContactsList.Count != 0)
                {
                    if (CommunityPortalContactsList.IWhere(c => c.Key == SelectedCommunityID && c.Value.IsStudentFlag).IAny())
                        return SelectedCommunityID;
                    else if (studentId == 0)
                    {
                        if (CommunityPortalContactsList.Where(c => c.Value.IsStudentFlag).Count() > 0)
                            studentId = CommunityPortalContactsList.IWhere(c => c.Value.IsStudentFlag).First().Value.CommunityID.IToInt();
                    }
                }
                return studentId;
            }
            set { SelectedCommunityID = value; }
        }

        /// <summary>
        /// Same selection-then-fallback logic as CurrentStudentID, but it tests
        /// IsFutureStudentFlag. Its setter also writes the shared SelectedCommunityID, so setting
        /// either property changes both results.
        /// </summary>
        public int FutureStudentID
        {
            get
            {
                var studentId = 0;

                if (CommunityPortalContactsList.Count != 0)
                {
                    if (CommunityPortalContactsList.IWhere(c => c.Key == SelectedCommunityID && c.Value.IsFutureStudentFlag).IAny())
                        return SelectedCommunityID;
                    else if (studentId == 0)
                    {
                        if (CommunityPortalContactsList.Where(c => c.Value.IsFutureStudentFlag).Count() > 0)
                            studentId = CommunityPortalContactsList.IWhere(c => c.Value.IsFutureStudentFlag).First().Value.CommunityID.IToInt();
                    }
                }
                return studentId;
            }
            set { SelectedCommunityID = value; }
        }

        public int CurrentDebtorStudentID
        {
            get { return m_CurrentDebtorStudentID; }
            set { m_CurrentDebtorStudentID = value; }
        }

        /// <summary>
        /// Holds the logged in users debtor ID
        /// </summary>
        public int DebtorID
        {
            get { return _debtorID; }
            set { _debtorID = value; }
        }

        public DataTable StudentDebtorIdTable
        {
            get { return _StudentDebtorIdTable; }
            set { _StudentDebtorIdTable = value; }
        }

        public bool IsCurrentUserAnAdmin { get { return _isCurrentUserAnAdmin; } set { _isCurrentUserAnAdmin = value; } } 

        public bool AdminCacheEnabled
        {
            get { return _adminCacheEnabled; }
            set { _adminCacheEnabled = value; }
        }

        public int PersistantAdminID 
        {
            get { return _persistantAdminID; }
            set { _persistantAdminID = value; }
        }

        public string PersistantAdminName 
        {
            get { return _persistantAdminName; }
            set { _persistantAdminName = value; }
        }

        /// <summary>
        /// On first read while still 0, the value is seeded from the session-wide file-year field,
        /// not from the per-student CurrentFileYear. The seed is then kept. Example: field 2024,
        /// absence year 0, so 2024 is stored and returned, and it stays 2024 even if the file year
        /// later changes.
        /// </summary>
        public int CurrentAbsenceYear
        {
            get
            {
                if (m_CurrentAbsenceYear == 0)
                    m_CurrentAbsenceYear = m_CurrentFileYear;
                return m_CurrentAbsenceYear;
            }
            set { m_CurrentAbsenceYear = value; }
        }

        public bool UserIsStudentFlag
        {
            get { return m_UserIsStudentFlag; }
            set { m_UserIsStudentFlag = value; }
        }

        public bool UserHasDefaultEmailFlag
        {
            get { return m_UserHasDefaultEmailFlag; }
            set { m_UserHasDefaultEmailFlag = value; }
        }

        public List<StudentRecord> StudentRecordList
        {
            get { return m_StudentRecordList; }
            set { m_StudentRecordList = value; }
        }

        /// <summary>
        /// Keyvalend of community ID & ContactModel
        /// </summary>
        public Dictionary<int,ContactModel> CommunityPortalContactsList
        {
            get { return _ComPortalContactsList; }
            set {  _ComPortalContactsList= value; }
        }

        /// <summary>
        /// The current page's contact list
        /// </summary>
        public List<ContactModel> CurrentPageContactsList { get; set; }

        /// <summary>
        /// Return if id is valid and exists in session contact list
        /// </summary>
        /// <param name="IdToCheck"></param>
        /// <returns></returns>
        public bool IsValidFamilyCommunityMemberID(int IdToCheck)
        {
            // An admin gets true for every ID, including 0. A non-admin gets true only when some
            // contact's CommunityID equals the ID, so an empty list gives false.
            var valid = false;

            if (!_isCurrentUserAnAdmin)
            {
                if (CommunityPortalContactsList.IAny())
                {
                    valid = CommunityPortalContactsList
                        .Where(c => c.Value.CommunityID == IdToCheck)
                        .IAny();
                }
            }
            else
                valid = true;

            return valid;
        }

        public NameValueCollection FamilyIDAndNameNameValueCollection
        {
            get { return m_FamilyIDAndNameNameValueCollection; }
        }

        public string SessionAuthUserIDOrName
        {
            get { return m_SessionAuthenticationUserIDOrName; }
        }

        /// <summary>
        /// Writable counterpart of SessionAuthUserIDOrName; both read the same field.
        /// </summary>
        public string ApplicationPriavteSessionAuthUserIDOrName
        {
            get { return m_SessionAuthenticationUserIDOrName; }
            set { if (m_SessionAuthenticationUserIDOrName != value) m_SessionAuthenticationUserIDOrName = value; }
        }

        public bool MultiTenantFlag
        {
            // Read through the lazy property: a session model made fresh by a logout has no record yet
            // (the logout page's header asks for the site folder before anything reads the config).
            get { return PortalConfigSettingsRecord.MultiTenantApplicationFlag; }
        }

        public string SAML_SessionIndex
        {
            get
            {
                return m_SAML_SessionIndex;
            }
            set
            {
                m_SAML_SessionIndex = value;
            }
        }

        public string SAML_ClaimAttributeValue
        {
            get
            {
                return m_SAML_NameIDValue;
            }
            set
            {
                m_SAML_NameIDValue = value;
            }
        }


        public bool HideHeaderFlag
        {
            get { return m_HideHeaderFlag; }
            set { m_HideHeaderFlag = value; }
        }

        public string ExceptionMessage
        {
            get { return m_ExceptionMessage; }
            set { m_ExceptionMessage = value; }
        }

        public Exception ExceptionForErrorPage { get; set; }
        public string ExcpetionOfendingPage { get; set; }

        /// <summary>
        /// Returns the same stored text as ExceptionMessage, with no conversion in this property.
        /// </summary>
        public string ExceptionMessageHTML
        {
            get
            {
                return m_ExceptionMessage;
            }
        }

        /// <summary>
        /// Constant value that does not depend on any session state.
        /// </summary>
        public string ExceptionRedirectHtml
        {
            get
            {
                return "back";
            }
        }

        /// <summary>
        /// Uses the per-student value for the contact keyed by CurrentStudentID. It falls back to
        /// the session-wide field when that contact is missing or its value is 0. The setter only
        /// changes the fallback, so a student with a nonzero year ignores it. Example: student year
        /// 0 and field 2023 give 2023.
        /// </summary>
        public int CurrentFileYear
        {
            get
            {
                var fileYear = 0;
                var students = CommunityPortalContactsList;

                if (students != null && students.ContainsKey(CurrentStudentID))
                    fileYear = students[CurrentStudentID].CurrentFileYearStudent;

                if (fileYear == 0)
                    fileYear = m_CurrentFileYear;

                return fileYear;
            }
            set { m_CurrentFileYear = value; }
        }

        /// <summary>
        /// Works the same way as CurrentFileYear, using the contact's CurrentFileSemesterStudent
        /// with the session-wide semester as fallback.
        /// </summary>
        public int CurrentFileSemester
        {
            get
            {
                var sem = 0;
                var students = CommunityPortalContactsList;

                if (students != null && students.ContainsKey(CurrentStudentID))
                    sem = students[CurrentStudentID].CurrentFileSemesterStudent;

                if (sem == 0)
                    sem = m_CurrentFileSemester;

                return sem;
            }
            set { m_CurrentFileSemester = value; }
        }

        /// <summary>
        /// The getter creates a default record on first read. The setter only takes effect while
        /// the field is still null. So a record must be assigned before anything reads this
        /// property, including MultiTenantFlag and SiteFolder. After that, every assignment is
        /// ignored.
        /// </summary>
        public PortalConfigSettingsRecord PortalConfigSettingsRecord
        {
            get
            {
                if (m_PortalConfigSettingsRecord == null)
                    m_PortalConfigSettingsRecord = new PortalConfigSettingsRecord();

                return m_PortalConfigSettingsRecord;
            }
            set
            {
                if (m_PortalConfigSettingsRecord == null)
                    m_PortalConfigSettingsRecord = value;
            }
        }

        public SqlConnection SqlConnection
        {
            get { return m_SqlConnection; }
            set { m_SqlConnection = value; }
        }

        public SqlConnection FinSqlConnection
        {
            get { return m_FinSqlConnection; }
            set { m_FinSqlConnection = value; }
        }

        public SqlConnection MedSqlConnection
        {
            get { return m_MedSqlConnection; }
            set { m_MedSqlConnection = value; }
        }

        public NameValueCollection EmbeddedReportsNameTextValueCollection
        {
            get { return m_EmbeddedReportsNameTextValueCollection; }
        }

        public int SelectedtDocumentSeq
        {
            get { return m_SelectedtDocumentSeq; }
            set { m_SelectedtDocumentSeq = value; }
        }

        public bool SelectedtDocumentStudentReportsArchiveFlag {get; set;}

        public int DocsPageDateRangeSelectedIndex
        {
            get { return m_DocsPageDateRangeSelectedIndex; }
            set { m_DocsPageDateRangeSelectedIndex = value; }
        }

        public int SelectedStatementBalancesRecipientsSeq
        {
            get { return m_selectedStatementBalancesRecipientsSeq; }
            set { m_selectedStatementBalancesRecipientsSeq = value; }
        }

        public int PaymentGatewayLogSeq
        {
            get; 
            set;
        }
        /// <summary>
        /// Voluntary contribution flag
        /// </summary>
        private bool m_voluntaryContirbutionFlag = false;
        public bool VoluntaryContirbutionFlag
        {
            get { return m_voluntaryContirbutionFlag; }
            set { m_voluntaryContirbutionFlag = value; }
        }

        public DebtorSelections InstallmentSelections
        {
            get { return _installmentSelections; }
            set { _installmentSelections = value; }
        }

        public string LoggedInAsUserHistory {get; set;}

        public string SearchString { get; set; }
        public string RenvivikHandoverGUID { get; set; }

        /// <summary>
        /// Reverse DNS lookup on the client IP, keeping the text before the first dot. For example
        /// "pc01.campus.local" gives "pc01". Any exception from the lookup, including one from
        /// reading ClientIPAddress, results in an empty string. The lookup runs on every read, with
        /// no caching.
        /// </summary>
        public string ClientMachineName
        {
            get
            {
                string strHost = String.Empty;
                try
                {
                    strHost = Dns.GetHostEntry(ClientIPAddress).HostName;
                    if(strHost.Contains("."))
                        strHost = strHost.Substring(0, strHost.IndexOf("."));
                }
                catch
                {
                    strHost = string.Empty;
                }
                return strHost;
            }
        }

        public string ClientIPAddress
        {
            get
            {
                //Retrieves the IP Address
                NameValueCollection serverVars = HttpContext.Current.Request.ServerVariables;
                string fstHeaderVal = serverVars["HTTP_X_FORWARDED_FOR"];
                //valIp is the client ip if not forwarded from a proxy.
                string valIp = serverVars["REMOTE_ADDR"];

                //use the forwarded value when one is present
                if (!fstHeaderVal.IIsNullOrEmpty(true))
                {
                    try
                    {
                        valIp = fstHeaderVal.Split(',')[0]; //parses the first forwarded value (first value is the origin)
                    }
                    catch
                    {
                        valIp = serverVars["REMOTE_ADDR"]; //couldn't parse the forwarded value
                    }
                }
                return valIp;
            }
        }

        public string CurrentSchemaName
        {
            get { return m_CurrentSchemaName; }
            set { m_CurrentSchemaName = value; }
        }

        /// <summary>
        /// A multi-tenant site puts TenantCode in the {0} slot, so tenant "ABC" gives
        /// "~/Site/ABC/". A single-tenant site always gives "~/Site/". Reading this property goes
        /// through PortalConfigSettingsRecord, so it can create the default record.
        /// </summary>
        public string SiteFolder
        {
            get
            {
                if (MultiTenantFlag)
                    return "~/Site/{0}/".IFormat(new object[] { TenantCode });
                else
                    return "~/Site/";
            }
        }

        public decimal PaymentAmount
        {
            get { return m_paymentAmount; }
            set { m_paymentAmount = value; }
        }

        public string CRNAction
        {
            get { return m_crnAction; }
            set { m_crnAction = value; }
        }

        public TransactionModel Transaction
        {
            get { return m_transaction; }
            set { m_transaction = value; }
        }

        public TransactionModel ExistingTransaction
        {
            get { return m_existingTransaction; }
            set { m_existingTransaction = value; }
        }

        /// <summary>
        /// Generated on first read and stable for the life of this model instance; there is no
        /// setter, so it can only change if a new model is created.
        /// </summary>
        public Guid PortalSessionGUID
        {
            get
            {
                if (_portalSessionID == Guid.Empty)
                    _portalSessionID = Guid.NewGuid();

                return _portalSessionID;
            }
        }

        public string PortalPageEventValue
        {
            get { return _portalPageLoadEventValue; }
            set { _portalPageLoadEventValue = value; }
        }

        public string SSOLoginNameID { get; set; }

        public string TenantCode 
        {
            get { return m_TenantCode; }
            set { m_TenantCode = value; }
        }

        public string Template
        {
            get { return m_Template; }
            set { m_Template = value; }
        }

        //---------------------------------------------------------------------------
        //Excursion Properties
         private bool? _isActionCentreEnabledForCommunityMemberFlag;
         private int _excursionSeq;
         private int _excursionStepsCompleted;
         private int _excursionStepCurrent;
         public bool _myDetailsIntSelection;
         private Dictionary<int, string> _excursionMenuTracker;


         public bool? IsActionCentreEnabledForCommunityMemberFlag 
         { 
             get { return _isActionCentreEnabledForCommunityMemberFlag; }
             set { _isActionCentreEnabledForCommunityMemberFlag = value; }
         }
         public int ExcursionSeq
         {
             get { return _excursionSeq; }
             set { _excursionSeq = value; }
         }
         public int ExcursionStepsCompleted
         {
             get { return _excursionStepsCompleted; }
             set { _excursionStepsCompleted = value; }
         }
         public int ExcursionStepCurrent
         {
             get { return _excursionStepCurrent; }
             set { _excursionStepCurrent = value; }
         }

         /// <summary>
         /// One-way latch: once the stored value is true, later assignments are ignored, so it can
         /// go from false to true but never back through this setter.
         /// </summary>
         public bool MyDetailsIntSelection
         {
             get { return _myDetailsIntSelection; }
             set
             {
                 //stop the value from being modified on further requests.
                 if (_myDetailsIntSelection)
                     return;
                 _myDetailsIntSelection = value;
             }
         }

         //---------------------------------------------------------------------------
         public Dictionary<int, string> ExcursionMenuTracker
         {
             get
             {
                 if (_excursionMenuTracker == null)
                     _excursionMenuTracker = new Dictionary<int, string>();

                 return _excursionMenuTracker;
             }
             set { _excursionMenuTracker = value; }
         }

         public string SynComPortVersion
         {
             get { return _synComPortVersion; }
             set { _synComPortVersion = value; }
         }

         public bool ShowVersionInfoFlag { get; set; }
        //---------------------------------------------------------------------------

         public string TokenKey { get; set; }
    }
}
