using System;
using System.Globalization;
using System.IO;
using System.Security.Principal;
using System.Linq;

namespace Renvivik.Common.SynComPort
{
    public class PortalGlobal
    {
        /// <summary>
        /// These numbers equal the LoginMode enum values below. A short constant and its enum
        /// member must change together, or casts between them will pick the wrong mode.
        /// </summary>
        public const short LoginModeWindowsAuthMapToNetworkLoginName1 = 1;
        public const short LoginModeWindowsAuthMapToCommunityID2 = 2;
        public const short LoginModeDatabaseAuthCommunityIDRequiresPassword4 = 4;
        public const short LoginModeDatabaseAuthNetworkLoginNameRequiresPassword9 = 9;
        public const short LoginModeHandoverToSessionUserIDorNameMapToNetworkLoginName7 = 7;
        public const short LoginModeHandoverToSessionUserIDorNameMapToCommunityID8 = 8;
        public const short LoginModeRegistryTest3 = 3;
        public const short LoginModeVendorAuthenticateWebServiceMapToID10 = 10;
        public const short LoginModeVendorAuthenticateWebServiceMapToNetworkLoginName11 = 11;
        public const short LoginModeD2LWebServiceAuthenticateMapToID12 = 12;
        public const short LoginModeD2LWebServiceAuthenticateMapToNetworkLoginName13 = 13;
        public const short LoginModeSAMLBasedSSO14 = 14;   // This is vendor based (Ellucian)
        public const short LoginModeSAMLBasedSSOAAD15 = 15;   // THis is Microsoft Azure Active Directory

        /// <summary>
        /// Event source that ignores a handler that is already subscribed. A cache-clear trigger
        /// then calls each subscriber once, however often it registers.
        /// </summary>
        public class Observable
        {
            private EventHandler m_OnTrigger;

            public event EventHandler OnTrigger
            {
                add
                {
                    // Delegate equality is by target and method. The same method on two different
                    // instances still subscribes twice.
                    if (m_OnTrigger == null
                        || !m_OnTrigger.GetInvocationList().Contains(value))
                    {
                        m_OnTrigger += value;
                    }
                }
                // Removal needs no guard. Subtracting a handler that was never added leaves the
                // list unchanged, and removing the last handler sets the field back to null.
                remove { m_OnTrigger -= value; }
            }

            public void Trigger()
            {
                // With no subscribers the field is null, so triggering does nothing.
                if (m_OnTrigger != null)
                    m_OnTrigger(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Zero is the "no flag" value, so HasFlag(CommunityMemberOnlyFlag) is true for every
        /// value. Test it by equality. Combinations add up, for example Student | PastStudent = 2 +
        /// 8 = 10.
        /// </summary>
        [Flags]
        public enum CommunityMemberTypes
        {
            [System.ComponentModel.Description("M")] CommunityMemberOnlyFlag = 0,
            [System.ComponentModel.Description("G")] StudentContact = 1,
            [System.ComponentModel.Description("C")] Student = 2,
            [System.ComponentModel.Description("F")] FutureStudent = 4,
            [System.ComponentModel.Description("P")] PastStudent = 8,
            [System.ComponentModel.Description("A")] AllMembersTypes = 16,
            [System.ComponentModel.Description("S")] SGMC = 32, // members whose calendars only they themselves see
            [System.ComponentModel.Description("T")] Teacher = 64 // a staff member (My Details shows staff details for a parent who is also staff)
        };
        /// <summary>
        /// These are the fields that get constructed and returned after a query of Event Status (EVENTSTATUS)
        /// </summary>
        public enum EventStatusSynergyMeaning
        {
            Default = 0,
            Pending = 1,
            Attend = 2,
            Apology = 3,
            Completed = 4, // the event is over: attendance can no longer change
            LockedAttend = 5, // attendance confirmed and locked
            OnlinePaymentNotReceived = 6, // attending, the online payment not yet received
            ReadyForNextProcess = 7, // attending, ready to be imported
        };

        /// <summary>
        /// Sentinel for "no debtor". Real debtor ids are compared against it, so it must stay
        /// outside the valid id range.
        /// </summary>
        public const int InvalidDebtorId = -1;

        /// <summary>
        /// Lazy creates one shared Observable on first access, with thread-safe initialisation by
        /// default. Every caller subscribes to and triggers that same instance.
        /// </summary>
        private static readonly Lazy<Observable> m_ClearCacheObservable = new Lazy<Observable>(() => new Observable());
        public static Observable ClearCacheObservable
        {
            get
            {
                return m_ClearCacheObservable.Value;
            }
        }

        public enum LoginMode
        {
            Anonymous = 0, // no sign-in configured: visitors are not signed in
            WindowsNetworkLoginName = 1,
            WindowsCommunityID = 2,
            DatabaseCommunityID = 4,
            DatabaseNetworkLoginName = 9,
            HandoverToSessionUserIDorNameMapToNetworkLoginName7 = 7,
            HandoverToSessionUserIDorNameMapToCommunityID8 = 8,
            RegistryTest3 = 3,
            VendorAuthenticateWebServiceMapToID10 = 10,
            VendorAuthenticateWebServiceMapToNetworkLoginName11 = 11,
            D2LWebServiceAuthenticateMapToID12 = 12,
            D2LWebServiceAuthenticateMapToNetworkLoginName13 = 13,
            SAMLBasedSSO14 = 14,
            SAMLBasedSSOAAD15 = 15
        }

        /// <summary>
        /// Several names share a value: Custom and ChangePassword are 120, UserForms and SubPages
        /// are 888, Admin and signon are 999. Converting such a value to text returns only one of
        /// its names, and a switch cannot have a case for each. Negative values mark pages outside
        /// the normal tab order.
        /// </summary>
        public enum PortalTabsEnum
        {
            NoTab = -1, // -1 to show that no current page.
            unknown = 1,
            Login = 0,
            LogoutPortal7 = -3,
            Introduction = 5,
            Results = 10,
            TimeTable = 20,
            PTI = 30,
            PTI_Print = 32,
            Finance = 40,
            Payments = 41,
            MakePayment = 42,
            ManageStoredCards=43,
            MyAccount = 50,
            ContactUs = 60,
            Docs = 75,
            Logout = 80,
            Absences = 90,
            Attendances = 100,
            AttendancesEx = 105,
            ImportObject = 107,
            PaymentReceipt = 110,
            Custom = 120,
            ChangePassword = 120,
            Events = 130,
            PaymentPlans = 140, // This is where the users can view and/or Update Payment Plans.
            PaymentResult = 150,
            SelfAssessment = 160,
            MyDetails = 170,  // THis is the tab number associated with the My Details menu item - used to create the proper URL.
            UserForms = 888,
            ErrorPage = 199,
            Admin = 999,
            SubPages = 888,
            signon = 999,
            showpic = -5,
            AdminConfiguration = -6,
            AdminAbout = -7,
            AdminUserManagement = -8,
            AdminCacheList = -9,
            ReportDisplayPage = -4,
            Email = -2,
            StudentParentContacts = 998,
            ActionCentre = 200,
            Electives = 210,
            Applications = 11, 
            ExcursionDetails = 220, // Similar to PTI drill down on an excursion.
            AdminHandler = 1000,
            NSub = 1001,
            Calendar = 1010,
            Default = -10, // default.aspx, the site's entry page
            AuthenticationFail = -11 // the page a failed sign-in is shown on
        }
        /// <summary>
        /// These code IDs have special meaning to BePoke code.
        /// </summary>
        public enum TransactionType
        {
            None = 0, // No accounts will be created.
            GeneralLedger = 1,
            Donation = 2,
            PledgeReceipt = 3,
            Event = 4,
            Debtor = 5,
            Excursion = 6,
            SelectedOptionPayment = 7,
            OnlineExamTicketReceipt = 8,
            Exchange = 9, // payment type code "EXC"
        }

        /// <summary>
        /// Members after None take implicit values 1 to 5 in declaration order. Inserting or
        /// reordering members changes the stored and serialized numbers.
        /// </summary>
        [Serializable]
        public enum FieldActionTypeEnum
        {
            None = 0,
            Insert,
            Update,
            Delete,
            Link, // Many to Many
            Unlink // Many to Many
        };

        public enum ActionTypeEnum
        {
            None = 0,
            OneToOneFields = 1,
            GridView = 2,
            OneToOneFieldsCancel = 3
        }

        /// <summary>
        /// Tokens are matched literally in page text, so renaming one breaks existing page content
        /// that uses it.
        /// </summary>
        public static string REPLACETXT_LAST_LOGIN_DATE = "{LastLoginDateTimeBeforeToday}";

        public static string REPLACETXT_ACROBAT_DETECT = "{AcrobatDetectDownload}";

        public static string REPLACETXT_STUDENT_NAMES = "{StudentNamesCommaSeparated}";
        public static string REPLACETXT_STUDENT_FULLNAME = "{StudentFullName}";
        public static string REPLACETXT_PREFERRED = "{Preferred}";
        public static string REPLACETXT_SUBMITBUTTON = "{SubmitButton}";
        /// <summary>
        /// The bare names are for markup that adds its own brackets or syntax around the token
        /// name.
        /// </summary>
        public static string REPLACETXT_SUBMITBUTTON_NO_CURLY_BRACKETS = "SubmitButton";
        public static string REPLACETXT_FREETEXT_NO_CURLY_BRACKETS = "FreeText";
		public static string REPLACETXT_FREETEXT_MULTILINE_NO_CURLY_BRACKETS = "FreeTextMultiline"; // Shows textbox with multiple lines
		/// <summary>
		/// Start and end tokens come in pairs that enclose a section; the end token repeats the
		/// name with a leading slash.
		/// </summary>
		public static string REPLACETXT_REPORT_START = "{Report}";
        public static string REPLACETXT_REPORT_END = "{/Report}";
        public static string REPLACETXT_INCLUDEFILE_START = "{IncludeFile}";
        public static string REPLACETXT_INCLUDEFILE_END = "{/IncludeFile}";

        public enum enumPortalSessionEvent // Used for tracing purposes.
        {
            unknown = 0,
            LoginEvent = 10,
            logoutEvent = 20,
            PageLoadEvent = 40,
            ExceptionEvent = 99
        }

        /// <summary>
        /// Values run in sequence but are not flags, so they cannot be combined with bitwise OR.
        /// </summary>
        public enum Permission
        {
            None = 0,
            Select = 1,
            Update = 2,
            Insert = 3,
            Delete = 4,
        }
    }
}
