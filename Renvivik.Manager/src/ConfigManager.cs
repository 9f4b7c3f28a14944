/*
 * Supplies application settings. Database, report and debug values come straight from the
 * config-file sections on SessionManager.Model; most other settings are looked up through
 * GetConfigValue by a pipe-separated key plus a default. Per-user "selection history" preferences
 * put the user name, or "[USER]" when it is blank, into that key. Most setters first write a
 * CacheManager entry under a key built from ConfigManager, GetConfigValue, the full key and a
 * default suffix, then save the value through DataAccessManager.SetConfigValue or this class's
 * SetConfigValue. Almost every method reads SessionManager.Model, so that model must be set up
 * before any of them is called, as the example program does right after sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QUATAVIO.WebControls;
using System.Web.UI;
using System.Collections;
using System.Drawing;
using System.Web;
using log4net;
using Renvivik.Interface;
using System.Security.Cryptography;
using DevExpress.Web;
using Renvivik.Extensions;
using Renvivik.Database;
using System.Web.UI.WebControls;
using Renvivik.Attributes.ConfigFile;
using Renvivik.Model;
using System.Reflection;
using Renvivik.Common.Database;
using Renvivik.Common.PelnoVio;
using Renvivik.Model.SAML;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
    public static partial class ConfigManager
    {
        /// <summary>
        /// Selection-history key formats; {0} is replaced by the user name, or "[USER]" when the
        /// session has none, so each user keeps their own stored value.
        /// </summary>
        private const string __key_timesheets_userealtimecalculation = "SelectionHistory|Timesheets|{0}|UseRealtimeCalculation";

        /// <summary>
        /// The timesheet and staff-schedule keys are only ever filled by
        /// GetSelectionHistoryTimesheetFlag and SetSelectionHistoryTimesheetFlag. Each public pair
        /// hands both helpers the same constant, so the reader and the writer build the same full
        /// key for a given user.
        /// </summary>
        private const string __key_staffschedule_staff_showapproved = "SelectionHistory|TimesheetsStaff|{0}|ShowApproved";
        private const string __key_staffschedule_staff_showdenied = "SelectionHistory|TimesheetsStaff|{0}|ShowDenied";
        private const string __key_timesheet_admin_showapproved = "SelectionHistory|TimesheetsAdmin|{0}|ShowApproved";
        private const string __key_timesheet_admin_showmoreinformation = "SelectionHistory|TimesheetsAdmin|{0}|ShowMoreInformation";
        private const string __key_timesheet_admin_showdenied = "SelectionHistory|TimesheetsAdmin|{0}|ShowDenied";
        private const string __key_staffschedule_showtimetabledclasses = "SelectionHistory|StaffSchedule|{0}|ShowTimetabledClasses";

        /// <summary>
        /// Casts the loaded database config file to the interface that exposes the server; the cast
        /// throws if the config object does not implement it.
        /// </summary>
        public static string GetDatabaseServer()
        {
            // Nothing here is cached. Each call reads the property from whichever config object
            // the session model holds at that moment, so every database and server getter needs
            // SessionManager.Model to be in place first.
            return ((IConfigFileSynergyOne)SessionManager.Model.ConfigFileDatabase).DatabaseServer;
        }

        /// <summary>
        /// With SingleDatabaseFlag set, finance data lives in the main database, so the main server
        /// is returned and the finance server setting is never read.
        /// </summary>
        public static string GetDatabaseServerFinance()
        {
            if (SessionManager.Model.ConfigFileDatabase.SingleDatabaseFlag)
                return ((IConfigFileSynergyOne)SessionManager.Model.ConfigFileDatabase).DatabaseServer;
            // Without the single-database flag, the config object must also implement
            // IConfigFileSynergyOneFinance, or this cast throws InvalidCastException.
            return ((IConfigFileSynergyOneFinance)SessionManager.Model.ConfigFileDatabase).DatabaseServerFinance;
        }

        public static string GetDatabaseServerMedia()
        {
            // Media has no single-database fallback, unlike finance, so the config object must
            // implement IConfigFileSynergyOneMedia whatever SingleDatabaseFlag says.
            return ((IConfigFileSynergyOneMedia)SessionManager.Model.ConfigFileDatabase).DatabaseServerMedia;
        }

        public static string GetDatabaseName()
        {
            // The example program pairs this name with GetDatabaseServer to build its
            // ConnectionProperties for the lookup-table read.
            return ((IConfigFileSynergyOne)SessionManager.Model.ConfigFileDatabase).DatabaseName;
        }

        /// <summary>
        /// Index 0 is the main database, 1 finance and 2 media; any other index yields an empty
        /// string instead of throwing.
        /// </summary>
        public static string GetDatabaseName(int aDBindex)
        {
            if (aDBindex == 0)
                return GetDatabaseName();
            // Index 1 goes through GetDatabaseNameFinance. Unlike GetDatabaseServerFinance, that
            // getter always casts to the finance interface and has no single-database fallback.
            if (aDBindex == 1)
                return GetDatabaseNameFinance();
            if (aDBindex == 2)
                return GetDatabaseNameMedia();
            return "";
        }

        public static string GetDatabaseNameFinance()
        {
            // Reads the finance database name straight from the finance interface; the cast throws
            // InvalidCastException if the config object doesn't implement it.
            return ((IConfigFileSynergyOneFinance)SessionManager.Model.ConfigFileDatabase).DatabaseNameFinance;
        }

        public static string GetDatabaseNameMedia()
        {
            return ((IConfigFileSynergyOneMedia)SessionManager.Model.ConfigFileDatabase).DatabaseNameMedia;
        }

        public static string GetReportDatabaseServer()
        {
            // The report server comes from the same main config interface as the database server,
            // so it needs no extra interface.
            return ((IConfigFileSynergyOne)SessionManager.Model.ConfigFileDatabase).ReportDatabaseServer;
        }

        /// <summary>
        /// Any failure reading the debug section, including a missing model or section, counts as
        /// "off", so detailed database errors are shown only when explicitly enabled.
        /// </summary>
        public static bool GetShowDetailedDBErrorsFlag()
        {
            try
            {
                return SessionManager.Model.ConfigFileDebug.ShowDetailedDBErrorsFlag;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Falls back to false on any exception, so connection strings are shown on login errors
        /// only when the setting is read successfully and set.
        /// </summary>
        public static bool GetShowConnectionStringIfLoginErrorFlag()
        {
            try
            {
                return SessionManager.Model.ConfigFileDebug.ShowConnectionStringIfLoginErrorFlag;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// An empty message is returned whenever the web config section can't be read, so the login
        /// page still renders.
        /// </summary>
        public static string GetLoginMessage()
        {
            try
            {
                return SessionManager.Model.ConfigFileWeb.LoginMessage;
            }
            catch
            {
                return "";
            }
        }

        public static string GetLogoutMessage()
        {
            // The stored value is treated as HTML, as the default shows: a link back to login.aspx
            // followed by a paragraph. The example program reads the same key through
            // ServiceSuiteGetConfigValue with an empty default.
            return GetConfigValue("PelnoVio|System|LogoutCustomHtml", "<a href='login.aspx'>Click here to return to the login page.</a> <p>You have successfully been logged out of PelnoVio.</p>").IToString("");
        }

        public static void SetConfigFileName(string aFileName)
        {
            // This method only assigns the file name. RefreshConfigFile is the separate call that
            // makes the model run ConfigFileRefresh.
            SessionManager.Model.ConfigFileSettings.FileName = aFileName;
        }

        public static void RefreshConfigFile()
        {
            SessionManager.Model.ConfigFileRefresh();
        }

        /// <summary>
        /// Ensures a single trailing slash so callers can append relative paths; an empty setting
        /// becomes "/".
        /// </summary>
        public static string GetCoreAPIURL()
        {
            string url = GetConfigValue("Middleware|Core|URL", "").ToString();
            if (!url.IEndsWith("/", true))
                url = string.Format("{0}/", url);
            return url;
        }

        public static string GetBoardersOnlyGroupCode()
        {
            return GetConfigValue("Students|BoardersOnly|GroupCode", "False").ToString();
        }

        public static bool GetNoCampusFlag()
        {
            // When GetConfigValue yields a string, Convert.ToBoolean accepts only "True" or
            // "False", in any case, and throws FormatException on other text such as "1". A null
            // result converts to false. The same applies to every Convert.ToBoolean getter below.
            return Convert.ToBoolean(GetConfigValue("Students|NoCampus", "False"));
        }

        public static bool GetAttendancesGridShowClassStatusFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|Grid|ShowClassStatus", "False"));
        }

        public static bool GetAttendancesGridShowAbsenceTypeFlag()
        {
            // Of the grid column switches, class status defaults off, while absence type, absence
            // reason, absence comment and non-attend reason all default on.
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|Grid|ShowPossibleAbsenceCode", "True"));
        }

        public static bool GetAttendancesGridShowAbsenceReasonFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|Grid|ShowPossibleReasonCode", "True"));
        }

        public static bool GetAttendancesGridShowAbsenceCommentFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|Grid|ShowPossibleDescription", "True"));
        }

        public static bool GetAttendancesGridShowPossibleNonAttendReasonFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|Grid|ShowPossibleNonAttendReason", "True"));
        }

        /// <summary>
        /// The config switch is checked first; when it is on, the button still shows only if the
        /// user may insert pastoral care records or holds either superuser right.
        /// </summary>
        public static bool GetAttendancesGridShowPastoralCareButtonFlag()
        {
            if (!Convert.ToBoolean(GetConfigValue("Students|Attendances|Grid|ShowPastoralCareButton", "True")))
                return false;

            // A right to select or to insert on the superuser item counts. So a user who can only
            // view superuser records still gets the button when the config switch is on.
            bool superUserFlag = SecurityManager.CanSelect("SEC_STUDEN_PASTORALCARE_MAINT_SUPERUSER") || SecurityManager.CanInsert("SEC_STUDEN_PASTORALCARE_MAINT_SUPERUSER");
            // Without either superuser right, the plain insert right on pastoral care records
            // decides the result.
            return SecurityManager.CanInsert("SEC_STUDEN_PASTORALCARE_MAINT") || superUserFlag;
        }

        public static bool GetAttendancesGridShowDeleteButtonFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|ShowDeleteButtonFlag", "False"));
        }

        public static bool GetAttendancesConfirmStudentsPresentPromptFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|ConfirmStudentsPresentPromptFlag", "True"));
        }

        /// <summary>
        /// This reads the same key as GetTreatBlankAsAttendedFlag but defaults to "True". The two
        /// share neither a default nor, by the key layout, a cache entry, so each default applies
        /// independently when the key is unset.
        /// </summary>
        public static bool GetAttendancesTreatBlankAsAttendedFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|TreatBlankAsAttendedFlag", "True"));
        }

        public static bool GetAttendancesConfirmStudentsPresentPromptShowPresentFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|ConfirmStudentsPresentPromptShowPresentFlag", "True"));
        }

        public static bool GetAttendanceEnableAttendanceOfficerModeFlag()
        {
            // The typed overload takes a bool default, so no string conversion happens here.
            // Turning the stored value into a bool is left to GetConfigValue<T>.
            return GetConfigValue<bool>("Students|Attendances|EnableAttendanceOfficerModeFlag", false);
        }

        public static bool GetDefaultAttendanceOfficerFlag()
        {
            return GetConfigValue<bool>("Students|Attendances|DefaultAttendanceOfficerFlag", false);
        }

        public static bool GetShowDailyAttendanceStringColumnFlag()
        {
            return GetConfigValue<bool>("Students|Attendances|PelnoVio|ShowDailyAttendanceStringColumnFlag", true);
        }

        /// <summary>
        /// An IconAlertsDisplay value of 0 hides the icons regardless of the PelnoVio flag; -1, the
        /// value when the key is unset, leaves the decision to that flag.
        /// </summary>
        public static bool GetShowStudentAlertIcons()
        {
            if (GetConfigValue<int>("Students|Attendances|Grid|IconAlertsDisplay", -1) == 0)
                return false;
            // Any IconAlertsDisplay value other than 0 defers to this flag, not just the unset -1.
            // For example, 1 or 2 both lead here.
            return GetConfigValue<bool>("PelnoVio|Students|Attendances|ShowStudentAlertIcons", false);
        }

        public static bool GetAttendanceAddAnyStudentFlag()
        {
            return GetConfigValue<bool>("Students|Attendances|AddAnyStudentFlag", false);
        }

        public static bool GetAttendanceModifyPromptReasonFlag
        {
            // Declared as a property although it is named like the getter methods around it. Each
            // read calls GetConfigValue again.
            get { return GetConfigValue<bool>("Students|Attendances|ModifyAttendancePromptReasonFlag", false); }
        }

        public static bool GetShowAlertsCheckboxStickyControlEnabledFlag()
        {
            return GetConfigValue<bool>("Pelnovio|AttendanceMaint|ShowAlertsCheckbox|StickyControlEnabledFlag", true);
        }

        public static bool GetAttendancesHideFileYearAndSemester()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|HideFileYearAndSemester", "False"));
        }

        /// <summary>
        /// Same key as GetAttendancesTreatBlankAsAttendedFlag but defaults to "False"; the default
        /// is part of the cache key, so the two calls are cached separately.
        /// </summary>
        public static bool GetTreatBlankAsAttendedFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Students|Attendances|TreatBlankAsAttendedFlag", "False"));
        }

        public static bool GetMessageLogRecordCrystalReport()
        {
            return GetConfigValue<bool>("System|MessageLog|Record|CrystalReport", true);
        }

        public static bool GetMessageLogRecordSSRS()
        {
            // The three message-log switches all default on. InsertMessageTraceSSRS at the end of
            // this class reads the SSRS switch and the SSRS debug switch.
            return GetConfigValue<bool>("System|MessageLog|Record|SSRS", true);
        }

        public static bool GetMessageLogRecordSSRSDebug()
        {
            return GetConfigValue<bool>("System|MessageLog|Record|SSRS|Debug", true);
        }

        public static bool GetIsQUATAVIO()
        {
            // The == comparison is ordinal and case-sensitive, so a client code stored as
            // "quatavio" gives false.
            return GetClientCode() == "QUATAVIO";
        }

        public static string GetClientCode()
        {
            return GetConfigValue("SYSTEM|INSTALL|CLIENTCODE", "").ToString();
        }

        /// <summary>
        /// The client name is read once per session model; an empty or whitespace name triggers an
        /// uncached read, and the result is stored on the model.
        /// </summary>
        public static string GetClientName()
        {
            string clientName = SessionManager.Model.ClientName;
            if (clientName.IIsNullOrEmpty(true))
            {
                clientName = GetConfigValue("SYSTEM|INSTALL|NAME", "", false).ToString();
                // Storing the name on the model means later calls in the same session skip
                // GetConfigValue entirely, as long as ClientName stays non-blank.
                SessionManager.Model.ClientName = clientName;
            }
            return clientName;
        }

        /// <summary>
        /// Compression stays on if the setting can't be read or converted.
        /// </summary>
        public static bool GetViewStateCompressionEnabled()
        {
            try
            {
                return GetConfigValue<bool>("PelnoVio|System|ViewState|Compression|Enabled", true);
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws on an empty or non-numeric value, so a missing version setting
        /// surfaces as an exception, not 0.
        /// </summary>
        public static int GetDatabaseVersion()
        {
            return Convert.ToInt32(GetConfigValue("System|Network|Version|DataStructure", ""));
        }

        /// <summary>
        /// A value of 0 means no override for database-authenticated sessions, judging by the key;
        /// Windows-authenticated sessions default to 300.
        /// </summary>
        public static int GetPelnoVioSessionTimeoutMinutes()
        {
            return Convert.ToInt32(GetConfigValue("PelnoVio|System|Session|OverrideTimeoutMinutes|DBAuthentication", "0"));
        }

        public static int GetPelnoVioSessionTimeoutMinutesWindowsAuth()
        {
            // The Windows-authentication default of 300 minutes is five hours; the
            // database-authentication default of 0 comes from the key above.
            return Convert.ToInt32(GetConfigValue("PelnoVio|System|Session|OverrideTimeoutMinutes|WindowsAuthentication", "300"));
        }

        public static int GetPelnoVioResultsMaintAutoSubmitEveryXMinutes()
        {
            // Both results-entry timers go through Convert.ToInt32, which throws FormatException
            // on non-numeric text. The defaults are 18 minutes for auto-submit and 60 seconds for
            // extending the lock.
            return Convert.ToInt32(GetConfigValue("PelnoVio|StudentResultsMaint|Submit|AutoSubmitEveryXMinutes", "18"));
        }

        public static int GetStudentResultsMaintLockExtendSeconds()
        {
            return Convert.ToInt32(GetConfigValue("StudentResultsMaint|Lock|ExtendSeconds", "60"));
        }

        public static bool GetPelnoVioResultsMaintResultDropdownShowCodeAndDescriptionFlag()
        {
            // The lowercase "false" default parses the same as "False", since boolean parsing
            // ignores case.
            return Convert.ToBoolean(GetConfigValue("PelnoVio|StudentResultsMaint|Results|DropdownShowCodeAndDescriptionFlag", "false"));
        }

        public static bool GetPelnoVioResultsMaintPromptIfNotSubmittedFlag()
        {
            return Convert.ToBoolean(GetConfigValue("PelnoVio|StudentResultsMaint|Submit|PromptUserToSubmitOnUnload", "False"));
        }

        public static string GetPelnoVioResultsMaintPromptIfNotSubmittedMessage()
        {
            // A stored value replaces the default text in full. The default has CRLF line breaks
            // and dashed rule lines around the warning.
            return GetConfigValue("PelnoVio|StudentResultsMaint|Submit|PromptUserToSubmitOnUnload|Message", "-------------------------------------------------------------------\r\nSTOP - RENVIVIK RESULTS NOT SAVED \r\n\r\nIf you click OK you will LOSE all results just entered.\r\n\r\nYou MUST Click Cancel and then press Save All to save your results.\r\n------------------------------------------------------------------").ToString();
        }

        public static bool GetPelnoVioMaintenanceNavBarSaveToSessionFlag()
        {
            return Convert.ToBoolean(GetConfigValue("PelnoVio|Maintenance|NavBar|SaveToSessionFlag", "False"));
        }

        public static string GetFileSemesterDesc()
        {
            // Uses the five-argument GetConfigValue overload, which takes the key as separate
            // parts instead of one pipe-joined string. The last argument is an empty default.
            return GetConfigValue("Students", "FileSem", "Description", "", "").ToString();
        }

        /// <summary>
        /// Falls back to "Sem" when the short description is blank, so labels are never empty.
        /// </summary>
        public static string GetFileSemesterShortDesc()
        {
            string description = GetConfigValue("Students", "FileSem", "DescriptionSHORT", "", "").ToString();
            if (string.IsNullOrEmpty(description))
                description = "Sem";
            return description;
        }

        public static bool GetSMTPLogFlag()
        {
            return Convert.ToBoolean(GetConfigValue("System|Email|SMTPLog|Active", "False"));
        }

        public static bool GetRalbetoEnabledFlag()
        {
            return Convert.ToBoolean(GetConfigValue("System|RALBETO|Enabled", "False"));
        }

        /// <summary>
        /// The out flag reports whether the value is centrally managed; it is cached next to the
        /// value, so repeated calls return the same flag without a database read.
        /// </summary>
        public static bool GetRalbetoEnabledFlag(out bool centrallyManagedFlag)
        {
            return Convert.ToBoolean(GetConfigValue("System|RALBETO|Enabled", "False", out centrallyManagedFlag));
        }

        public static string GetRalbetoServerName()
        {
            // Each RALBETO setting has a pair of getters. The out-parameter form reads the same
            // key with the same default as the plain form, and also reports whether the value is
            // centrally managed.
            return GetConfigValue("System|RALBETO|Server|Name", "").ToString();
        }

        public static string GetRalbetoServerName(out bool centrallyManagedFlag)
        {
            return GetConfigValue("System|RALBETO|Server|Name", "", out centrallyManagedFlag).ToString();
        }

        public static int GetRalbetoServerPort()
        {
            // An unset port returns the default 0 without an exception, but non-numeric text still
            // throws FormatException from Convert.ToInt32.
            return Convert.ToInt32(GetConfigValue("System|RALBETO|Server|Port", "0"));
        }

        public static int GetRalbetoServerPort(out bool centrallyManagedFlag)
        {
            return Convert.ToInt32(GetConfigValue("System|RALBETO|Server|Port", "0", out centrallyManagedFlag));
        }

        public static string GetRalbetoGateway()
        {
            return GetConfigValue("System|RALBETO|Gateway", "").ToString();
        }

        public static string GetRalbetoGateway(out bool centrallyManagedFlag)
        {
            return GetConfigValue("System|RALBETO|Gateway", "", out centrallyManagedFlag).ToString();
        }

        public static string GetRalbetoTerminationString()
        {
            return GetConfigValue("System|RALBETO|TerminationString", "").ToString();
        }

        public static string GetRalbetoTerminationString(out bool centrallyManagedFlag)
        {
            return GetConfigValue("System|RALBETO|TerminationString", "", out centrallyManagedFlag).ToString();
        }

        public static int GetRalbetoTLSMode()
        {
            // The RALBETO TLS setting is read as a number, whereas the email TLS setting further
            // down is read as a bool.
            return Convert.ToInt32(GetConfigValue("System|RALBETO|Server|TLS", "0"));
        }

        public static int GetRalbetoCharacterCount()
        {
            return Convert.ToInt32(GetConfigValue("System|RALBETO|CharacterCount", "0"));
        }

        public static int GetRalbetoCharacterCount(out bool centrallyManagedFlag)
        {
            return Convert.ToInt32(GetConfigValue("System|RALBETO|CharacterCount", "0", out centrallyManagedFlag));
        }

        public static bool GetFaxEnabledFlag()
        {
            // The fax settings use the same four-part layout as the RALBETO ones (enabled, server
            // name, port, gateway), but have no centrally-managed overloads.
            return Convert.ToBoolean(GetConfigValue("System|Fax|Enabled", "False"));
        }

        public static string GetFaxServerName()
        {
            return GetConfigValue("System|Fax|Server|Name", "").ToString();
        }

        public static int GetFaxServerPort()
        {
            return Convert.ToInt32(GetConfigValue("System|Fax|Server|Port", "0"));
        }

        public static string GetFaxGateway()
        {
            return GetConfigValue("System|Fax|Gateway", "").ToString();
        }

        /// <summary>
        /// A start page chosen at login wins; the configured page, default welcome.aspx, is only a
        /// fallback.
        /// </summary>
        public static string GetStartPage()
        {
            string startPage = LoginManager.GetStartPage();
            if (!startPage.IIsNullOrEmpty(true))
                return startPage;
            return GetConfigValue("PelnoVio|AfterAuthentication|StartPage", "welcome.aspx").ToString();
        }

        /// <summary>
        /// Appends a trailing backslash so report file names can be concatenated directly.
        /// </summary>
        public static string GetReportsPath()
        {
            string reportsPath = SessionManager.Model.ConfigFileReport.ReportsPath;
            if (!reportsPath.EndsWith("\\"))
                reportsPath += "\\";
            return reportsPath;
        }

        public static string GetReportUserName()
        {
            return SessionManager.Model.ConfigFileReport.ReportUserName;
        }

        /// <summary>
        /// Both report credentials come from the report section of the loaded config file, not from
        /// GetConfigValue. The password property read here is the decrypted one.
        /// </summary>
        public static string GetReportPassword()
        {
            return SessionManager.Model.ConfigFileReport.ReportPasswordDecrypted;
        }

        public static string GetOutgoingEmailServer()
        {
            return GetConfigValue("PelnoVio|Email|ServerName", "").ToString();
        }

        public static string GetOutgoingEmailServer(out bool centrallyManagedFlag)
        {
            return GetConfigValue("PelnoVio|Email|ServerName", "", out centrallyManagedFlag).ToString();
        }

        /// <summary>
        /// TryParse leaves port at 0 for a non-numeric setting instead of throwing, so callers must
        /// treat 0 as unset.
        /// </summary>
        public static int GetOutgoingEmailPort()
        {
            // For example, an unset key gives "25", which parses to 25, while a stored "abc"
            // leaves port at 0.
            int port = 0;
            int.TryParse(GetConfigValue("PelnoVio|Email|PortNumber", "25").ToString(), out port);
            return port;
        }

        public static int GetOutgoingEmailPort(out bool centrallyManagedFlag)
        {
            int port = 0;
            // Same parsing as the plain overload; the out flag is filled by GetConfigValue before
            // TryParse runs.
            int.TryParse(GetConfigValue("PelnoVio|Email|PortNumber", "25", out centrallyManagedFlag).ToString(), out port);
            return port;
        }

        public static string GetOutgoingEmailUserName()
        {
            // The mail account name and password are plain config values with empty defaults, read
            // the same way as the server name.
            return GetConfigValue("PelnoVio|Email|UserName", "").ToString();
        }

        public static string GetOutgoingEmailUserPassword()
        {
            return GetConfigValue("PelnoVio|Email|Password", "").ToString();
        }

        public static bool GetOutgoingEmailTLSMode()
        {
            // Unlike the RALBETO TLS mode, this comes back as a bool. The default "0" is passed
            // through IToBool.
            return GetConfigValue("PelnoVio|Email|Server|TLS", "0").IToBool();
        }

        public static int GetNumberOfEmailsBeforePause()
        {
            return Convert.ToInt32(GetConfigValue("System|Email|Pause|NumberOfEmailsBeforePausing", "0"));
        }

        public static int GetNumberOfEmailsBeforePause(out bool centrallyManagedFlag)
        {
            return Convert.ToInt32(GetConfigValue("System|Email|Pause|NumberOfEmailsBeforePausing", "0", out centrallyManagedFlag));
        }

        public static int GetPauseDurationMilliSeconds()
        {
            // The email pause count and pause length both default to 0 and both go through
            // Convert.ToInt32.
            return Convert.ToInt32(GetConfigValue("System|Email|Pause|PauseDurationInMilliseconds", "0"));
        }

        public static int GetPauseDurationMilliSeconds(out bool centrallyManagedFlag)
        {
            return Convert.ToInt32(GetConfigValue("System|Email|Pause|PauseDurationInMilliseconds", "0", out centrallyManagedFlag));
        }

        public static bool GetPelnoVioHeaderHideTitleBarFlag()
        {
            return GetConfigValue<bool>("PelnoVio|System|Header|HideTitleBarFlag", false);
        }

        public static string GetEmailOverrideSenderText()
        {
            return GetConfigValue("System|Email|OverrideSenderText", string.Empty).IToString();
        }

        public static string GetRALBETOOverrideSenderText()
        {
            return GetConfigValue("System|RALBETO|OverrideSenderText", string.Empty).IToString();
        }

        public static bool GetQUATAVIOFlag()
        {
            // This reads its own one-segment key. It is separate from GetIsQUATAVIO, which
            // compares the client code instead.
            return GetConfigValue("QUATAVIOFlag", "0").IToBool();
        }

        public static string GetDefaultDocumentClassification()
        {
            return GetConfigValue("System|Document|Default|Classification", string.Empty).ToString();
        }

        /// <summary>
        /// Builds a key whose {0} slot is kept for the user name; e.g. with "ShowPhotos" on page
        /// Foo it yields "SelectionHistory|Foo|{0}|ShowPhotos".
        /// </summary>
        public static string CreateSelectionKey(string key4)
        {
            // The resulting key is meant for the GetSelectionHistory and SetSelectionHistory
            // overloads, which refuse any key without {0}.
            return "SelectionHistory|{0}|{1}|{2}".IFormat(PageManager.GetCurrentPageName(), "{0}", key4);
        }

        public static bool GetSelectionHistoryAttendancesAttendanceOfficerChecked()
        {
            string userName = SessionManager.Model.UserName;
            // Only an exactly empty name is swapped for "[USER]". A null UserName is concatenated
            // as an empty string, which gives "SelectionHistory|AttMma||AttendanceOfficerChecked".
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue<bool>("SelectionHistory|AttMma|" + userName + "|AttendanceOfficerChecked", true);
        }

        /// <summary>
        /// The cached entry is written under the same key the getter would use with a "False"
        /// default, so this session sees the new value before the database round trip.
        /// </summary>
        public static void SetSelectionHistoryAttendancesAttendanceOfficerChecked(string aValueStr)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = "SelectionHistory|AttMma|" + userName + "|AttendanceOfficerChecked";
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aValueStr, CacheScope.Session);
            // This goes through this class's own SetConfigValue overload with a type name. Many
            // other setters call DataAccessManager.SetConfigValue directly and pass an empty
            // fourth argument.
            SetConfigValue(fullKey, aValueStr, "BIT");
        }

        public static bool GetSelectionHistoryAttendancesShowPhotosFlag()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue("SelectionHistory|ATT|" + userName + "|ShowPhotosFlag", "False", false));
        }

        public static bool GetWebEndpointsAuthorisationFlag()
        {
            return Convert.ToBoolean(GetConfigValue("PelnoVio|WebEndpoints|Authorisation|Enabled", "False", false));
        }

        public static bool GetSelectionHistoryAttendancesShowAlerts()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue("SelectionHistory|ATT|" + userName + "|ShowAlertsIcons", "true", false));
        }

        /// <summary>
        /// The stale session entry is removed before the new one is added, so a read in the same
        /// request returns the new value.
        /// </summary>
        public static void SetSelectionHistoryAttendancesShowPhotosFlag(string aValueStr)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = "SelectionHistory|ATT|" + userName + "|ShowPhotosFlag";
            string cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False");
            CacheManager.Remove(cacheKey);
            CacheManager.Add(cacheKey, aValueStr, CacheScope.Session);
            // The database write comes after the cache update. If it throws, this session still
            // reads the new value from the cache until the 10-minute sliding expiry of
            // CacheScope.Session lapses.
            DataAccessManager.SetConfigValue(fullKey, aValueStr, "BIT", "");
        }

        public static void SetSelectionHistoryAttendancesShowAlertIconsFlag(string aValueStr)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = "SelectionHistory|ATT|" + userName + "|ShowAlertsIcons";
            string cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False");
            CacheManager.Remove(cacheKey);
            CacheManager.Add(cacheKey, aValueStr, CacheScope.Session);
            // Same order as the photos setter: remove the old cache entry, add the new value, then
            // save it as BIT.
            DataAccessManager.SetConfigValue(fullKey, aValueStr, "BIT", "");
        }

        /// <summary>
        /// The key must contain {0}; the user name is filled in there, taken from the session
        /// model, otherwise from conn, otherwise "[USER]". A model with a blank user name also ends
        /// up with "[USER]".
        /// </summary>
        public static T GetSelectionHistory<T>(string aKey, T aDefaultValue, ConnectionProperties conn = null)
        {
            // Rejects keys without a placeholder, since formatting them would drop the user and
            // share one value across every user.
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            // A session model with a user name wins over conn; a blank name everywhere gives "[USER]".
            string userName = "[USER]";
            // The model is tested for null before UserName is read, so this overload still works
            // without a session model when conn carries a user name.
            if (SessionManager.Model != null && !SessionManager.Model.UserName.IIsNullOrEmpty(true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !conn.UserName.IIsNullOrEmpty(true))
                userName = conn.UserName;

            if (userName.IIsNullOrEmpty(true))
                userName = "[USER]";

            // For example, key "SelectionHistory|Foo|{0}|X" read by user jsmith looks up
            // "SelectionHistory|Foo|jsmith|X". A user named "[USER]" would share the fallback
            // entry.
            return GetConfigValue<T>(string.Format(aKey, userName), aDefaultValue);
        }

        public static object GetSelectionHistory(string aKey, object aDefaultValue, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = "[USER]";
            if (SessionManager.Model != null && !SessionManager.Model.UserName.IIsNullOrEmpty(true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !conn.UserName.IIsNullOrEmpty(true))
                userName = conn.UserName;

            if (userName.IIsNullOrEmpty(true))
                userName = "[USER]";

            // The default is turned into text with IToString before the read. The cast of conn to
            // the read-only interface picks the connection-aware GetConfigValue overload.
            return GetConfigValue(string.Format(aKey, userName), aDefaultValue.IToString(""), (IConnectionPropertiesReadOnly)conn);
        }

        public static bool GetSelectionHistory(string aKey, bool aDefaultValue, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = "[USER]";
            if (SessionManager.Model != null && !SessionManager.Model.UserName.IIsNullOrEmpty(true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !conn.UserName.IIsNullOrEmpty(true))
                userName = conn.UserName;

            if (userName.IIsNullOrEmpty(true))
                userName = "[USER]";

            // A bool default selects the bool, connection-aware overload of GetConfigValue, so no
            // Convert.ToBoolean is needed here.
            return GetConfigValue(string.Format(aKey, userName), aDefaultValue, (IConnectionPropertiesReadOnly)conn);
        }

        public static string GetSelectionHistory(string aKey, string aDefaultValue, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = "[USER]";
            if (SessionManager.Model != null && !SessionManager.Model.UserName.IIsNullOrEmpty(true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !conn.UserName.IIsNullOrEmpty(true))
                userName = conn.UserName;

            if (userName.IIsNullOrEmpty(true))
                userName = "[USER]";

            // The string overload calls ToString on the result, so a null from GetConfigValue
            // would throw here instead of returning null.
            return GetConfigValue(string.Format(aKey, userName), aDefaultValue, (IConnectionPropertiesReadOnly)conn).ToString();
        }

        public static int GetSelectionHistory(string aKey, int aDefaultValue, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = "[USER]";
            if (SessionManager.Model != null && !SessionManager.Model.UserName.IIsNullOrEmpty(true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !conn.UserName.IIsNullOrEmpty(true))
                userName = conn.UserName;

            if (userName.IIsNullOrEmpty(true))
                userName = "[USER]";

            // The int overload passes the int default straight to the matching GetConfigValue
            // overload; no conversion is done in this method.
            return GetConfigValue(string.Format(aKey, userName), aDefaultValue, (IConnectionPropertiesReadOnly)conn);
        }

        /// <summary>
        /// Caches the value under the default-less key used by the bool getter overload, then
        /// persists it as BIT so later database reads parse it as a boolean.
        /// </summary>
        public static void SetSelectionHistory(string aKey, bool aValue, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = "[USER]";
            if (SessionManager.Model != null && !SessionManager.Model.UserName.IIsNullOrEmpty(true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !conn.UserName.IIsNullOrEmpty(true))
                userName = conn.UserName;

            if (userName.IIsNullOrEmpty(true))
                userName = "[USER]";

            // Fills {0} with the resolved user name; the result is both the database key and the
            // last argument of the cache key.
            string fullKey = aKey.IFormat(userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey), aValue, CacheScope.Session);
            // The value is written as bool.ToString, "True" or "False", tagged with the BIT name
            // from DatabaseEnums.ConfigDataType. conn is passed on, so the write can use the
            // caller's connection.
            DataAccessManager.SetConfigValue(fullKey, aValue.ToString(), DatabaseEnums.ConfigDataType.BIT.ToString(), "", conn);
        }

        /// <summary>
        /// Unlike the bool overload this reads SessionManager.Model directly and ignores conn's
        /// user name, so it needs a session model.
        /// </summary>
        public static void SetSelectionHistory(string aKey, int aValue, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            // A null model throws NullReferenceException here. A null UserName passes the == ""
            // check unchanged, and IFormat then fills {0} with it.
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";

            string fullKey = aKey.IFormat(userName);
            // Cached under the key with the bool.FalseString suffix, then saved as INT through the
            // enum's name.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, bool.FalseString), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue.ToString(), DatabaseEnums.ConfigDataType.INT.ToString(), "", conn);
        }

        public static void SetSelectionHistory(string aKey, object aValue, string configValueType, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";

            string fullKey = aKey.IFormat(userName);
            // The cache entry holds aValue unchanged, while the database gets its IToString text.
            // configValueType is passed through as the stored type name without any check.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, bool.FalseString), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue.IToString(""), configValueType, "", conn);
        }

        /// <summary>
        /// appendFalseString picks which cache key is refreshed: with "False" it matches getters
        /// called with a "False" default, without it matches getters called with no default in the
        /// key.
        /// </summary>
        public static void SetSelectionHistory(string aKey, string aValue, bool appendFalseString, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";

            string fullKey = aKey.IFormat(userName);
            string cacheKey = string.Empty;
            if (appendFalseString)
                cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, bool.FalseString);
            else
                cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey);

            CacheManager.Add(cacheKey, aValue, CacheScope.Session);
            // Saved with the STR type whichever cache key was chosen above.
            DataAccessManager.SetConfigValue(fullKey, aValue, DatabaseEnums.ConfigDataType.STR.ToString(), "", conn);
        }

        public static void SetSelectionHistory(string aKey, string aValue, ConnectionProperties conn = null)
        {
            if (!aKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";

            string fullKey = aKey.IFormat(userName);
            // Always uses the "False"-suffixed cache key, like the appendFalseString true form of
            // the overload above.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, bool.FalseString), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue, DatabaseEnums.ConfigDataType.STR.ToString(), "", conn);
        }

        public static bool GetSelectionHistoryStudyPeriodShowPhotosFlag()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue("SelectionHistory|AttStudyPeriod|" + userName + "|ShowPhotosFlag", "False", false));
        }

        public static void SetSelectionHistoryStudyPeriodShowPhotosFlag(bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = "SelectionHistory|AttStudyPeriod|" + userName + "|ShowPhotosFlag";
            string cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False");
            CacheManager.Remove(cacheKey);
            // Both the cache and the database get the bool's ToString text, "True" or "False". A
            // later cache hit therefore yields a string, which Convert.ToBoolean in the getter
            // parses.
            CacheManager.Add(cacheKey, aValue.ToString(), CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue.ToString(), "BIT", "");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowLeft(bool aValue)
        {
            // Each results-entry pair below goes through the two private helpers further down. The
            // setting name becomes the last key segment under
            // "SelectionHistory|RepStudResults|<user>|".
            SetSelectionHistoryStudentResultsMaintFlag("ShowLeft", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowLeft()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowLeft", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowNonAssessable(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowNonAssessable", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowNonAssessable()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowNonAssessable", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowPhotos(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowPhotos", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowPhotos()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowPhotos", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintLargeOrTooltipPhotos(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("LargeOrTooltipPhotos", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintLargeOrTooltipPhotos()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("LargeOrTooltipPhotos", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintOverallCommentsOrResultView(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("OverallCommentsOrResultView", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintOverallCommentsOrResultView()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("OverallCommentsOrResultView", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowDates(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowDates", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowDates()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowDates", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowPrintFlag(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowPrintFlag", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowPrintFlag()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowPrintFlag", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowTopicComments(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowTopicComments", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowTopicComments()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowTopicComments", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowClassComments(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowClassComments", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowClassComments()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowClassComments", "False");
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowCommentsFormatted()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowCommentsFormatted", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintShowCommentsFormatted(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowCommentsFormatted", aValue);
        }

        public static void SetSelectionHistoryStudentResultsMaintShowResultClassification(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("ShowResultClassification", aValue);
        }

        public static bool GetSelectionHistoryStudentResultsMaintShowResultClassification()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("ShowResultClassification", "False");
        }

        public static void SetSelectionHistoryStudentResultsMaintAssessAreaFilterByResultGroupOrSelection(bool aValue)
        {
            SetSelectionHistoryStudentResultsMaintFlag("AssessAreaFilterByResultGroupOrSelection", aValue);
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = "SelectionHistory|RepStudResults|" + userName + "|AssessAreaFilterByResultGroupOrSelection";
            // The shared helper above wrote the "False"-suffixed entry. This getter reads with a
            // "True" default, so its entry is removed here and the next read goes back to
            // GetConfigValue.
            CacheManager.Remove(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "True"));
        }

        public static bool GetSelectionHistoryStudentResultsMaintAssessAreaFilterByResultGroupOrSelection()
        {
            return GetSelectionHistoryStudentResultsMaintFlag("AssessAreaFilterByResultGroupOrSelection", "True");
        }

        /// <summary>
        /// Shared writer for results-entry flags; the cache key carries "False" to match
        /// GetSelectionHistoryStudentResultsMaintFlag reads whose default is "False".
        /// </summary>
        private static void SetSelectionHistoryStudentResultsMaintFlag(string settingName, bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = "SelectionHistory|RepStudResults|" + userName + "|" + settingName;
            string cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False");
            CacheManager.Remove(cacheKey);
            // The cache gets the bool itself, while the database gets "True" or "False" text.
            // Convert.ToBoolean in the getter handles both forms.
            CacheManager.Add(cacheKey, aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue ? "True" : "False", "BIT", "");
        }

        /// <summary>
        /// settingName is appended after the user segment; e.g. user "jsmith" with "ShowDates"
        /// reads "SelectionHistory|RepStudResults|jsmith|ShowDates".
        /// </summary>
        private static bool GetSelectionHistoryStudentResultsMaintFlag(string settingName, string defaultValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue("SelectionHistory|RepStudResults|" + userName + "|" + settingName, defaultValue));
        }

        /// <summary>
        /// The sequence number is part of the key, so each assessment keeps its own group choice;
        /// e.g. seq 12 gives "...|AssessmentSeq12AssessAreaResultGroup". "(Unlocked)" matches the
        /// getter's default in the cache key.
        /// </summary>
        public static void SetSelectionHistoryStudentResultsMaintAssessAreaResultGroup(int aSubjAssessmentsSeq, string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|RepStudResults|{0}|AssessmentSeq{1}AssessAreaResultGroup", userName, aSubjAssessmentsSeq.ToString());
            string cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "(Unlocked)");
            CacheManager.Remove(cacheKey);
            CacheManager.Add(cacheKey, aValue, CacheScope.Session);
            // Saved as STR, so any group name, including "(Unlocked)", is stored as text.
            DataAccessManager.SetConfigValue(fullKey, aValue, "STR", "");
        }

        public static string GetSelectionHistoryStudentResultsMaintAssessAreaResultGroup(int aSubjAssessmentsSeq)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|AssessmentSeq{1}AssessAreaResultGroup", userName, aSubjAssessmentsSeq.ToString()), "(Unlocked)").ToString();
        }

        public static void SetSelectionHistoryStudentResultsMaintAssessAreaSelection(int aSubjAssessmentsSeq, string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|RepStudResults|{0}|AssessmentSeq{1}AssessAreaSelectionCSV", userName, aSubjAssessmentsSeq.ToString());
            // No Remove comes first here, since MemoryCache.Set, which CacheManager.Add calls,
            // replaces any entry under the same key. The "" suffix matches the getter's empty
            // default.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, ""), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue, "STR", "");
        }

        public static string GetSelectionHistoryStudentResultsMaintAssessAreaSelection(int aSubjAssessmentsSeq)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // The selection stays one comma-separated string here; splitting it is left to the
            // caller.
            return GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|AssessmentSeq{1}AssessAreaSelectionCSV", userName, aSubjAssessmentsSeq.ToString()), "").ToString();
        }

        /// <summary>
        /// Only the cache entry is dropped, not replaced, so the next read goes back to the
        /// database for the new value.
        /// </summary>
        public static void SetSelectionHistoryStudentResultsMaintResultType(string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|RepStudResults|{0}|ResultType", userName);
            CacheManager.Remove(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, ""));
            DataAccessManager.SetConfigValue(fullKey, aValue, "STR", "");
        }

        public static string GetSelectionHistoryStudentResultsMaintResultType()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // The empty default matches the "" suffix the setter removes, so after a write the
            // next call misses the cache and reads again.
            return GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|ResultType", userName), "").ToString();
        }

        /// <summary>
        /// No cache update here; the getter reads past the cache (aGetFromCacheFlag false), so the
        /// new value is picked up next read.
        /// </summary>
        public static void SetSelectionHistoryStudentResultsMaintHistoryShowOverallCommentOnly(bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            DataAccessManager.SetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryShowOverallCommentOnly", userName), aValue ? "True" : "False", "BIT", "");
        }

        public static bool GetSelectionHistoryStudentResultsMaintHistoryShowOverallCommentOnly()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryShowOverallCommentOnly", userName), "False", false));
        }

        public static void SetSelectionHistoryStudentResultsMaintHistoryIncludeClassComments(bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // Like the other history flags in this group, this is written only to the database, as
            // "True" or "False" with type BIT, and read with the three-argument GetConfigValue
            // form.
            DataAccessManager.SetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryIncludeClassComments", userName), aValue ? "True" : "False", "BIT", "");
        }

        public static bool GetSelectionHistoryStudentResultsMaintHistoryIncludeClassComments()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryIncludeClassComments", userName), "False", false));
        }

        public static void SetSelectionHistoryStudentResultsMaintHistoryIncludeResults(bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            DataAccessManager.SetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryIncludeResults", userName), aValue ? "True" : "False", "BIT", "");
        }

        public static bool GetSelectionHistoryStudentResultsMaintHistoryIncludeResults()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryIncludeResults", userName), "False", false));
        }

        /// <summary>
        /// The removed cache key uses the current default file type; if that default changes
        /// between read and write, the old entry survives until it expires.
        /// </summary>
        public static void SetSelectionHistoryStudentResultsMaintHistoryFileType(string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|RepStudResults|{0}|HistoryFileType", userName);
            CacheManager.Remove(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, LoginManager.GetDefaultFileType()));
            DataAccessManager.SetConfigValue(fullKey, aValue, "STR", "");
        }

        public static string GetSelectionHistoryStudentResultsMaintHistoryFileType()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // LoginManager.GetDefaultFileType() is called on every read to supply the default, and
            // the setter calls it again to build the cache key it removes.
            return GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryFileType", userName), LoginManager.GetDefaultFileType()).ToString();
        }

        public static void SetSelectionHistoryStudentResultsMaintHistoryResultType(string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // No cache step here; the value goes through this class's SetConfigValue with the STR
            // type name.
            SetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryResultType", userName), aValue, "STR");
        }

        public static string GetSelectionHistoryStudentResultsMaintHistoryResultType()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryResultType", userName), "").ToString();
        }

        public static void SetSelectionHistoryStudentResultsMaintHistoryClassesCriteria(string val)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // The criteria string is stored as STR. The getter reads it back with
            // Convert.ToString, which turns a null result into an empty string.
            DataAccessManager.SetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryClassesCriteria", userName), val, "STR", "");
        }

        public static string GetSelectionHistoryStudentResultsMaintHistoryClassesCriteria()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToString(GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryClassesCriteria", userName), "", false));
        }

        public static void SetSelectionHistoryStudentResultsMaintHistoryShowNonAcademic(bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            DataAccessManager.SetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryShowNonAcademic", userName), aValue ? "True" : "False", "BIT", "");
        }

        public static bool GetSelectionHistoryStudentResultsMaintHistoryShowNonAcademic()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryShowNonAcademic", userName), "False", false));
        }

        public static void SetSelectionHistoryStudentResultsMaintHistoryAssessableOnly(bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            DataAccessManager.SetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryAssessableOnly", userName), aValue ? "True" : "False", "BIT", "");
        }

        public static bool GetSelectionHistoryStudentResultsMaintHistoryAssessableOnly()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|RepStudResults|{0}|HistoryAssessableOnly", userName), "False", false));
        }

        public static void SetSelectionHistoryStudentResultsHistoryMaintAssessAreaResultGroup(int aSubjAssessmentsSeq, string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|RepStudResultsHistory|{0}|AssessmentSeq{1}AssessAreaResultGroup", userName, aSubjAssessmentsSeq.ToString());
            // The RepStudResultsHistory segment keeps these group choices apart from the
            // RepStudResults ones above that have the same assessment sequence number.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "(Unlocked)"), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue, "STR", "");
        }

        public static string GetSelectionHistoryStudentResultsMaintHistoryAssessAreaResultGroup(int aSubjAssessmentsSeq)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|RepStudResultsHistory|{0}|AssessmentSeq{1}AssessAreaResultGroup", userName, aSubjAssessmentsSeq.ToString()), "(Unlocked)").ToString();
        }

        public static string GetSelectionHistorySysEmailMessageType()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // Defaults to "PlainText" when the user has no stored message type.
            return GetConfigValue(string.Format("SelectionHistory|SysEmail|{0}|MessageType", userName), "PlainText", false).ToString();
        }

        public static bool IsEmailHtml()
        {
            // This setting is shared by all users: the key has no user segment. ToString runs
            // before IToBool, so the default text "false" is what gets converted when the key is
            // unset.
            return GetConfigValue("System|Email|Option|ShowFirstHTMLEditorFlag", "false", false).ToString().IToBool();
        }

        public static string FirstDayOfWeek()
        {
            // Returns the stored day text; the default is "Mon".
            return GetConfigValue("System|FirstDayOfWeek", "Mon").ToString();
        }

        public static void SetSelectionHistorySysEmailMessageType(string aMessageType)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|SysEmail|{0}|MessageType", userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aMessageType, CacheScope.Session);
            // Cached for this session under the "False"-suffixed key, then saved through this
            // class's SetConfigValue with type name "STRING".
            SetConfigValue(fullKey, aMessageType, "STRING");
        }

        public static string GetSelectionHistorySysEmailMessageCopyOptions()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // The setter below builds the identical key. The default is the name of the BCC member
            // of RenvivikEmailMessage.CopyOptions.
            return GetConfigValue(string.Format("SelectionHistory|SysEmail|{0}|MessageCopyOpion", userName), RenvivikEmailMessage.CopyOptions.BCC.ToString(), false).ToString();
        }

        public static void SetSelectionHistorySysEmailMessageCopyOptions(string aMessageCopyOption)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|SysEmail|{0}|MessageCopyOpion", userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aMessageCopyOption, CacheScope.Session);
            SetConfigValue(fullKey, aMessageCopyOption, "STRING");
        }

        public static bool GetSelectionHistoryClassAllocationIncludeAllocatedStudentsFlag()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|ClassAllocation|{0}|IncludeAllocatedStudentsFlag", userName), "false", false));
        }

        public static void SetSelectionHistoryClassAllocationIncludeAllocatedStudentsFlag(bool aIncludeAllocatedStudentsFlag)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // Written through SetConfigValue as the bool's ToString text, with no cache entry
            // added.
            SetConfigValue(string.Format("SelectionHistory|ClassAllocation|{0}|IncludeAllocatedStudentsFlag", userName), aIncludeAllocatedStudentsFlag.ToString(), "BIT");
        }

        public static string GetSelectionHistoryClassAllocationStudentFilter()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|ClassAllocation|{0}|StudentFilter", userName), "NoFilter").ToString();
        }

        public static void SetSelectionHistoryClassAllocationStudentFilter(string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|ClassAllocation|{0}|StudentFilter", userName);
            // The "NoFilter" suffix matches the getter's default, so the getter finds this entry
            // in the cache after a write.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "NoFilter"), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue, "STRING", "");
        }

        public static int GetSelectionHistoryClassAllocationNoOfColumnsToDisplay()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // Defaults to 2 columns; Convert.ToInt32 throws FormatException on non-numeric text.
            return Convert.ToInt32(GetConfigValue(string.Format("SelectionHistory|ClassAllocation|{0}|NoOfColumnsToDisplay", userName), "2", false));
        }

        public static void SetSelectionHistoryClassAllocationNoOfColumnsToDisplay(string aNoOfColumns)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // aNoOfColumns is already a string; it is stored with type INT and no cache step.
            SetConfigValue(string.Format("SelectionHistory|ClassAllocation|{0}|NoOfColumnsToDisplay", userName), aNoOfColumns.ToString(), "INT");
        }

        public static bool GetSelectionHistoryClassAllocationShowStudentInSearchGridOnly()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|ClassAllocation|{0}|ShowStudentInSearchGridOnly", userName), "False", false));
        }

        public static void SetSelectionHistoryClassAllocationShowStudentInSearchGridOnly(bool aShowStudentInSearchGridOnly)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            SetConfigValue(string.Format("SelectionHistory|ClassAllocation|{0}|ShowStudentInSearchGridOnly", userName), aShowStudentInSearchGridOnly.ToString(), "BIT");
        }

        public static string GetSelectionHistoryEmailAuthenticationSettings()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // Defaults to "none" when the user has never chosen an authentication type.
            return Convert.ToString(GetConfigValue(string.Format("SelectionHistory|SYSEMAIL|{0}|AuthenticationType", userName), "none", false));
        }

        public static void SetSelectionHistoryEmailAuthenticationSettings(string authenticationType)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            SetConfigValue(string.Format("SelectionHistory|SYSEMAIL|{0}|AuthenticationType", userName), authenticationType.ToString(), "STRING");
        }

        /// <summary>
        /// Turns a page name into its ASP.NET class-name form and leaves {0} for the login name;
        /// e.g. "studentmaint.aspx" becomes
        /// "SelectionHistory|ASP.studentmaint_aspx|{0}|SuppressAlert".
        /// </summary>
        public static string GenerateSelectionHistoryStudentAlertsForPageKey(string pageName)
        {
            // Every dot is replaced, so "a.b.aspx" becomes "ASP.a_b_aspx", and the key then uses
            // that as its page segment.
            pageName = "ASP." + pageName.Replace(".", "_");
            // _loginName_ stands in for {0} during the first format so that placeholder survives
            // until the user name is filled in.
            return "SelectionHistory|{0}|_loginName_|SuppressAlert".IFormat(pageName).Replace("_loginName_", "{0}");
        }

        public static string GetSelectionHistoryViewStudentResultsResultType()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|ViewStudentResults|{0}|ResultType", userName), "", false).ToString();
        }

        public static void SetSelectionHistoryViewStudentResultsResultType(string aResultType)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|ViewStudentResults|{0}|ResultType", userName);
            // The view-results setters all cache under the "False"-suffixed key, then save through
            // this class's SetConfigValue, as text or as the bool's ToString.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aResultType, CacheScope.Session);
            SetConfigValue(fullKey, aResultType, "STRING");
        }

        public static string GetSelectionHistoryViewStudentResultsResultGroup()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            // Defaults to "(All)" when no result group is stored.
            return GetConfigValue(string.Format("SelectionHistory|ViewStudentResults|{0}|ResultGroup", userName), "(All)", false).ToString();
        }

        public static void SetSelectionHistoryViewStudentResultsResultGroup(string aResultGroup)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|ViewStudentResults|{0}|ResultGroup", userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aResultGroup, CacheScope.Session);
            SetConfigValue(fullKey, aResultGroup, "STRING");
        }

        public static bool GetSelectionHistoryViewStudentResultsExpandAllRows()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|ViewStudentResults|{0}|ExpandAllRows", userName), "false", false));
        }

        public static void SetSelectionHistoryViewStudentResultsExpandAllRows(bool aExpandAllRows)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|ViewStudentResults|{0}|ExpandAllRows", userName);
            // The cache gets the bool, while the stored value is its ToString text with type BIT.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aExpandAllRows, CacheScope.Session);
            SetConfigValue(fullKey, aExpandAllRows.ToString(), "BIT");
        }

        public static bool GetSelectionHistoryViewStudentResultsShowOverallComments()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|ViewStudentResults|{0}|ShowOverallComments", userName), "true", false));
        }

        public static void SetSelectionHistoryViewStudentResultsShowOverallComments(bool aShowOverallComments)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|ViewStudentResults|{0}|ShowOverallComments", userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aShowOverallComments, CacheScope.Session);
            SetConfigValue(fullKey, aShowOverallComments.ToString(), "BIT");
        }

        public static bool GetSelectionHistoryViewStudentResultsShowTopicComments()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|ViewStudentResults|{0}|ShowTopicComments", userName), "true", false));
        }

        public static void SetSelectionHistoryViewStudentResultsShowTopicComments(bool aShowTopicComments)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|ViewStudentResults|{0}|ShowTopicComments", userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aShowTopicComments, CacheScope.Session);
            SetConfigValue(fullKey, aShowTopicComments.ToString(), "BIT");
        }

        public static string GetSelectionHistoryUnaccountedStudentsCampus()
        {
            // The unaccounted-students getters and setters pass only the last key segment to the
            // two shared helpers below, which add the user name.
            return GetSelectionHistoryUnaccountedStudents("StudentCampus");
        }

        public static void SetSelectionHistoryUnaccountedStudentsCampus(string aStudentCampus)
        {
            SetSelectionHistoryUnaccountedStudents("StudentCampus", aStudentCampus);
        }

        public static string GetSelectionHistoryUnaccountedStudentsYearLevelFrom()
        {
            return GetSelectionHistoryUnaccountedStudents("YearLevelFrom");
        }

        public static void SetSelectionHistoryUnaccountedStudentsYearLevelFrom(string aYearLevelFrom)
        {
            SetSelectionHistoryUnaccountedStudents("YearLevelFrom", aYearLevelFrom);
        }

        public static string GetSelectionHistoryUnaccountedStudentsYearLevelTo()
        {
            return GetSelectionHistoryUnaccountedStudents("YearLevelTo");
        }

        public static void SetSelectionHistoryUnaccountedStudentsYearLevelTo(string aYearLevelTo)
        {
            SetSelectionHistoryUnaccountedStudents("YearLevelTo", aYearLevelTo);
        }

        public static string GetSelectionHistoryUnaccountedStudentsForm()
        {
            return GetSelectionHistoryUnaccountedStudents("Form");
        }

        public static void SetSelectionHistoryUnaccountedStudentsForm(string aForm)
        {
            SetSelectionHistoryUnaccountedStudents("Form", aForm);
        }

        public static string GetSelectionHistoryUnaccountedStudentsTutorGroup()
        {
            return GetSelectionHistoryUnaccountedStudents("TutorGroup");
        }

        public static void SetSelectionHistoryUnaccountedStudentsTutorGroup(string aTutorGroup)
        {
            SetSelectionHistoryUnaccountedStudents("TutorGroup", aTutorGroup);
        }

        public static string GetSelectionHistoryUnaccountedStudentsHouse()
        {
            return GetSelectionHistoryUnaccountedStudents("House");
        }

        public static void SetSelectionHistoryUnaccountedStudentsHouse(string aHouse)
        {
            SetSelectionHistoryUnaccountedStudents("House", aHouse);
        }

        /// <summary>
        /// Shared reader for the unaccounted-students filters; an unset filter returns an empty
        /// string.
        /// </summary>
        private static string GetSelectionHistoryUnaccountedStudents(string settingName)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|UnaccountedStudents|{0}|{1}", userName, settingName), "").ToString();
        }

        private static void SetSelectionHistoryUnaccountedStudents(string settingName, string aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|UnaccountedStudents|{0}|{1}", userName, settingName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aValue, CacheScope.Session);
            // Cached for this session, then saved through this class's SetConfigValue with type
            // name "STRING".
            SetConfigValue(fullKey, aValue, "STRING");
        }

        public static bool GetSelectionHistoryDefaultWindowsEmailClientFlag()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return Convert.ToBoolean(GetConfigValue(string.Format("SelectionHistory|SysEmail|{0}|DefaultWindowsEmailClientFlag", userName), "False", false));
        }

        public static void SetSelectionHistoryDefaultWindowsEmailClientFlag(bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|SysEmail|{0}|DefaultWindowsEmailClientFlag", userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aValue, CacheScope.Session);
            // The bool goes into the cache as a bool and into the database as "True" or "False"
            // with type BIT.
            DataAccessManager.SetConfigValue(fullKey, aValue.ToString(), "BIT", "");
        }

        public static bool GetAutoSpellCheckFlag()
        {
            // Both spell-check switches default off, and both use the typed bool overload.
            return GetConfigValue<bool>("StudentResultsMaint|AutoSpellCheck", false);
        }

        public static bool GetAutoSpellCheckIncludingTopicCommentFlag()
        {
            return GetConfigValue<bool>("StudentResultsMaint|AutoSpellCheckIncTopicComment", false);
        }

        /// <summary>
        /// Reads the five-part form of Students|NoCampus; the value must convert to Int16, and only
        /// 1 counts as multi-campus.
        /// </summary>
        public static bool GetMultiCampusFlag()
        {
            return Convert.ToInt16(GetConfigValue("Students", "NoCampus", "", "", "")) == 1;
        }

        public static int GetStudentResultsMaintWebPhotoHeight()
        {
            // Both image heights default to 100. The grid image width defaults to 0, while the
            // tooltip image width defaults to 100.
            return Convert.ToInt32(GetConfigValue("StudentResultsMaint|Image|Height", "100"));
        }

        public static int GetStudentResultsMaintWebPhotoWidth()
        {
            return Convert.ToInt32(GetConfigValue("StudentResultsMaint|Image|Width", "0"));
        }

        public static int GetStudentResultsMaintWebToolTipPhotoHeight()
        {
            return Convert.ToInt32(GetConfigValue("StudentResultsMaint|ToolTipImage|Height", "100"));
        }

        public static int GetStudentResultsMaintWebToolTipPhotoWidth()
        {
            return Convert.ToInt32(GetConfigValue("StudentResultsMaint|ToolTipImage|Width", "100"));
        }

        public static string GetStudentResultsMaintShowLeftStickyControlMode()
        {
            // Each filter on the results page has its own sticky-control mode. All of them default
            // to "EnableSticky" and come back as text for the caller to compare.
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowLeft|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowNonAssessableStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowNonAssessable|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowPhotosStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowPhotos|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintLargeOrTooltipPhotosStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|LargeOrTooltipPhotos|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintOverallCommentsOrResultViewStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|OverallCommentsOrResultView|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowDatesStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowDates|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowPrintFlagStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowPrintFlag|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowTopicCommentsStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowTopicComments|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowClassCommentsStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowClassComments|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowResultClassificationStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowResultClassification|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintAssessAreaFilterByResultGroupOrSelectionStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|AssessAreaFilterByResultGroupOrSelection|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintAssessAreaResultGroupStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|AssessAreaResultGroup|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintAssessAreaSelectionStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|AssessAreaSelection|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsMaintShowCommentsFormattedStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|ShowCommentsFormatted|StickyControlMode", "EnableSticky").ToString();
        }

        public static string GetStudentResultsHistoryStickyControlMode()
        {
            return GetConfigValue("StudentResultsMaint|FilterCriteria|History|StickyControlMode", "EnableSticky").ToString();
        }

        public static bool GetStudentResultsMaintSaveEverythingModeFlag()
        {
            // ToString runs before Convert.ToBoolean, so a null result throws
            // NullReferenceException instead of converting to false.
            return Convert.ToBoolean(GetConfigValue("PelnoVio|StudentResultsMaint|Submit|SaveEverythingModeFlag", "false").ToString());
        }

        public static bool GetStudentResultsMaintCommPortalMarkbookPublishFlag()
        {
            // Any display mode other than 0 counts as publishing, so the default 2 gives true.
            return GetConfigValue<int>("CommunityPortal|Students|Results|Markbook|DisplayMode", 2) != 0;
        }

        /// <summary>
        /// Values that fail to read or convert fall back to Auto with a debug log entry; the stored
        /// default is 2.
        /// </summary>
        public static PelnoVioEnums.UseResultsFast GetStudentResultsMaintFastMode()
        {
            try
            {
                return (PelnoVioEnums.UseResultsFast)GetConfigValue<int>("PelnoVio|StudentResultsMaint|UseResultsFast", 2);
            }
            catch (Exception ex)
            {
                // The failure is logged only at Debug level, through m_logger, the static field at
                // the end of this class.
                m_logger.Debug(ex.Message, ex);
                return PelnoVioEnums.UseResultsFast.Auto;
            }
        }

        public static bool GetAutoRunResultCalcProcFlag()
        {
            return GetConfigValue("StudentResultsMaint|AutoRunResultCalcProcFlag", "false").IToBool();
        }

        public static bool GetStudentMaintShowUnder18Flag()
        {
            return Convert.ToBoolean(GetConfigValue("Pelnovio|StudentMaint|CustomIcon|ShowUnder18Flag", "false").ToString());
        }

        public static bool GetContactsAutoExpandGrid()
        {
            // IToBool is given false as its fallback, alongside the "false" default text.
            return GetConfigValue("PelnoVio|Students|Contacts|AutoExpandGridFlag", "false").IToBool(false);
        }

        public static bool StaffMaintShowStaffSchedulePageFlag()
        {
            // The staff maintenance settings are read as Convert.ToBoolean flags and an IToString
            // caption with an empty fallback.
            return Convert.ToBoolean(GetConfigValue("StaffMaint|StaffSchedulePage|ShowInPelnovioFlag", "False"));
        }

        public static string StaffExternalRegistrationNumberCaption()
        {
            return GetConfigValue("StaffMaint|ExternalRegNumber|Caption", "").IToString("");
        }

        public static bool StaffExternalRegistrationNumberReadOnly()
        {
            return Convert.ToBoolean(GetConfigValue("StaffMaint|ExternalRegNumber|ReadOnly", "False"));
        }

        public static int GetPasswordMinLength()
        {
            // The password rules all default to 0 and go through Convert.ToInt32, which throws
            // FormatException on non-numeric text.
            return Convert.ToInt32(GetConfigValue("System|Password|MinLength", "0"));
        }

        public static int GetPasswordMinNumericCount()
        {
            return Convert.ToInt32(GetConfigValue("System|Password|MinNumericCount", "0"));
        }

        public static int GetPasswordMinNonAlphaNumCount()
        {
            return Convert.ToInt32(GetConfigValue("System|Password|MinNonAlphaNumCount", "0"));
        }

        public static int GetPasswordExpireWarnDays()
        {
            return Convert.ToInt32(GetConfigValue("System|Password|ExpireWarnDays", "0"));
        }

        public static int GetPasswordMaxAgeDays()
        {
            return Convert.ToInt32(GetConfigValue("System|Password|MaxAgeDays", "0"));
        }

        public static AccountSettings GetSAMLAccountSettings()
        {
            // The web config section must implement IConfigSAML, or this cast throws
            // InvalidCastException.
            IConfigSAML saml = (IConfigSAML)SessionManager.Model.ConfigFileWeb;
            // The ten values are passed by position, so their order must match the AccountSettings
            // constructor's parameters.
            return new AccountSettings(saml.SAMLLoginX509CertificatePath, saml.SAMLLoginDestination, saml.SAMLLogoutDestination, saml.SAMLClaimAttributeName, saml.SAMLRequestFormat, saml.SAMLLogoutX509CertificatePath, saml.SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted, saml.SAMLIDPUserHomePageUrl, saml.SAMLRequestedAuthnContexts, saml.SAMLComparisonModeEnum);
        }

        /// <summary>
        /// The user name is swapped to "System User" around the feature-toggle read and restored in
        /// finally, so the user name is put back even if the read throws.
        /// </summary>
        public static AuthenticationRequest GetSAMLAuthenticationRequest(AccountSettings accountSettings)
        {
            string originalUserName = SessionManager.Model.UserName;
            try
            {
                SessionManager.Model.UserName = "System User";
                // The toggle's result is written onto the accountSettings object passed in, so the
                // caller's object is changed before the request is built.
                accountSettings.IssueInstant24hrFormat = GetConfigValue<bool>("FeatureToggle|SAML|24hrIssueInstant|Enabled", false);
            }
            finally
            {
                SessionManager.Model.UserName = originalUserName;
            }

            // The login destination is read again from the web config and passed with "PelnoVio"
            // to build the AppSettings for the request.
            return new AuthenticationRequest(new AppSettings(((IConfigSAML)SessionManager.Model.ConfigFileWeb).SAMLLoginDestination, "PelnoVio"), accountSettings);
        }

        public static bool GetStaffKioskMyLeaveStickyControlsEnabledFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Pelnovio|StaffKiosk|MyLeave|StickyControlEnabledFlag", "true").ToString());
        }

        public static int GetStaffKioskMyDetailsPersonalDetailsUpdateMode()
        {
            // Each My Details section has its own update-mode integer, default 0, read with
            // Convert.ToInt32.
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|Details", "0"));
        }

        public static int GetStaffKioskMyDetailsAddressDetailsUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|Address", "0"));
        }

        public static int GetStaffKioskMyDetailsContact_HomePhoneUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|ContactHomePhone", "0"));
        }

        public static int GetStaffKioskMyDetailsContact_WorkPhoneUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|ContactWorkPhone", "0"));
        }

        public static int GetStaffKioskMyDetailsContact_PrivateMobileUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|ContactPrivateMobile", "0"));
        }

        public static int GetStaffKioskMyDetailsContact_WorkMobileUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|ContactWorkMobile", "0"));
        }

        public static int GetStaffKioskMyDetailsContact_HomeEmailUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|ContactHomeEmail", "0"));
        }

        public static int GetStaffKioskMyDetailsContact_WorkEmailUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|ContactWorkEmail", "0"));
        }

        public static int GetStaffKioskDetailsEmergencyContactsUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|EmergencyContacts", "0"));
        }

        public static int GetStaffKioskDetailsDoctorsUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|Doctors", "0"));
        }

        public static int GetStaffKioskDetailsVehiclesUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|Vehicles", "0"));
        }

        public static int GetStaffKioskDetailsQualificationsUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|Qualifications", "0"));
        }

        public static string GetStaffKioskDetailsEmailApproverAddress()
        {
            // The approver address and the subject use kiosk-specific keys, while the sender
            // address and name below use Pelnovio|Email keys.
            return Convert.ToString(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|Email|ApproverAddress", string.Empty));
        }

        public static string GetStaffKioskDetailsEmailSenderAddress()
        {
            return Convert.ToString(GetConfigValue("Pelnovio|Email|FromAddress", string.Empty));
        }

        public static string GetStaffKioskDetailsEmailSenderName()
        {
            return Convert.ToString(GetConfigValue("Pelnovio|Email|FromName", string.Empty));
        }

        public static string GetStaffKioskDetailsEmailSubject()
        {
            return Convert.ToString(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|Email|Subject", string.Empty));
        }

        public static int GetStaffKioskDetailsSkillsUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|Skills", "0"));
        }

        public static int GetStaffKioskDetailsInternationalUpdateMode()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|StaffKiosk|MyDetails|UpdateMode|International", "0"));
        }

        public static string GetEmailMailPorfileRenvivikUpgrade()
        {
            return Convert.ToString(GetConfigValue("System|Email|MailProfile|RenvivikUpgrade", ""));
        }

        /// <summary>
        /// Keyed by login name rather than user name, unlike most selection history here; -1 is the
        /// "nothing selected" default shared with the getter.
        /// </summary>
        public static void SetSelectionHistoryStaffKioskLeaveEntitlementSelectionSeq(int aValue)
        {
            string loginName = SessionManager.Model.LoginName;
            if (loginName == "")
                loginName = "[USER]";
            string fullKey = string.Format("SelectionHistory|StaffKiosk|{0}|LeaveEntitlementSelectionSeq", loginName);
            // The cache key has no default suffix, the same form StoreConfigValue uses for
            // preloaded keys. The value is cached as an int and saved as INT.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue.ToString(), "INT", "");
        }

        public static int GetSelectionHistoryStaffKioskLeaveEntitlementSelectionSeq()
        {
            string loginName = SessionManager.Model.LoginName;
            if (loginName == "")
                loginName = "[USER]";
            return GetConfigValue<int>(string.Format("SelectionHistory|StaffKiosk|{0}|LeaveEntitlementSelectionSeq", loginName), -1);
        }

        public static string GetStaffKioskMyBankDetails_FormURL()
        {
            // The ?? turns a null result into "" before ToString, so this getter never throws on
            // an unset value.
            return (GetConfigValue("Pelnovio|StaffKiosk|MyBankDetails|Form|URL", "") ?? "").ToString();
        }

        public static string GetStaffKioskMyBankDetails_FormURLText()
        {
            // Here the default text is used both as the GetConfigValue default and as the fallback
            // for a null result.
            return (GetConfigValue("Pelnovio|StaffKiosk|MyBankDetails|Form|URLText", "Bank Details Change Form") ?? "Bank Details Change Form").ToString();
        }

        /// <summary>
        /// Uses LoginName without the "[USER]" substitution the other getters apply.
        /// </summary>
        public static string GetSelectionHistoryCreateAbsenceLastAbsenceEventType()
        {
            return GetConfigValue(string.Format("SelectionHistory|AttMab|{0}|CreateAbsenceLastAbsenceEventType", SessionManager.Model.LoginName), string.Empty).ToString();
        }

        public static void SetSelectionHistoryCreateAbsenceLastAbsenceEventType(string value)
        {
            string fullKey = string.Format("SelectionHistory|AttMab|{0}|CreateAbsenceLastAbsenceEventType", SessionManager.Model.LoginName);
            // The string.Empty suffix matches the getter's default. The remove then add replaces
            // the entry for this session before the database write.
            string cacheKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, string.Empty);
            CacheManager.Remove(cacheKey);
            CacheManager.Add(cacheKey, value, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, value.ToString(), "STR", string.Empty);
        }

        public static int GetAbsenceEventsAutoSupersedeThresholdMinutes()
        {
            // The supersede threshold defaults to 30 minutes.
            return Convert.ToInt32(GetConfigValue("AbsenceEvents|AutoSupersedeAnAbsenceEvent|ThresholdMinutes", "30"));
        }

        public static int GetAbsenceEventsCreateAbsenceEventsDefaultSubmitButton()
        {
            return Convert.ToInt32(GetConfigValue("Pelnovio|AbsenceEvents|CreateAbsenceEvents|DefaultSubmitButton", "0"));
        }

        /// <summary>
        /// Splits "type|module|r1|r2|r3" into its parts, with missing trailing parts as empty
        /// strings; e.g. "Help|Students" gives resource1 to resource3 empty.
        /// </summary>
        public static string GetConfigResourcePelnoVioHelpUrl(string aFullResourceString)
        {
            string[] parts = aFullResourceString.Split('|');
            string resourceType = parts.Length != 0 ? parts[0] : "";
            string module = parts.Length > 1 ? parts[1] : "";
            string resource1 = parts.Length > 2 ? parts[2] : "";
            string resource2 = parts.Length > 3 ? parts[3] : "";
            string resource3 = parts.Length > 4 ? parts[4] : "";
            // The sequence is null here, so the cache key starts with "null" and is followed by
            // the five parts.
            return GetConfigResource(null, resourceType, module, resource1, resource2, resource3);
        }

        public static string GetConfigResourcePelnoVioHelpUrl(int aConfigResourcesSeq)
        {
            // The five name parts are empty here, so only the sequence sets these cache entries
            // apart.
            return GetConfigResource(aConfigResourcesSeq, "", "", "", "", "");
        }

        /// <summary>
        /// Results are cached application-wide as strings, keyed by every argument; a null sequence
        /// is keyed as "null", so lookups by sequence and by name are cached separately.
        /// </summary>
        public static string GetConfigResource(int? aConfigResourcesSeq, string aResourceType, string aModule, string aResource1, string aResource2, string aResource3)
        {
            string key = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigResource), aConfigResourcesSeq.HasValue ? aConfigResourcesSeq.Value.ToString() : "null", aResourceType, aModule, aResource1, aResource2, aResource3);
            // CacheManager.Get checks the session by default, so this throws
            // PelnovioSessionTimeOutException when no user is logged in.
            object result = CacheManager.Get(key);
            if (result == null)
            {
                result = DataAccessManager.GetConfigResource(aConfigResourcesSeq, aResourceType, aModule, aResource1, aResource2, aResource3);
                // The string form goes into the cache, so cache hits and fresh reads both return
                // the same text through ToString.
                CacheManager.Add(key, result.ToString(), CacheScope.Application);
            }

            return result.ToString();
        }

        public static int GetAutoSelectNextPeriodThresholdMinutes()
        {
            // The next-period threshold defaults to 0 and the period dropdown switch defaults off.
            return GetConfigValue<int>("Students|Attendances|StudyPeriod|AutoSelectNextPeriodThresholdMinutes", 0);
        }

        public static bool GetStudyPeriodStudentCanChangePeriodFlag()
        {
            return GetConfigValue<bool>("Students|Attendances|StudyPeriod|StudentCanChangePeriodDropdownFlag", false);
        }

        /// <summary>
        /// Maintenance page resources are cached under keys containing "__MaintPageResources";
        /// clearing them after the write makes pages rebuild their tabs.
        /// </summary>
        public static void SetConfigTabs(string fullKeyWithValuesCSV)
        {
            DataAccessManager.SetConfigTabs(fullKeyWithValuesCSV);
            // The key match is a case-insensitive substring test, so every cached key containing
            // this text is removed, whatever its scope.
            CacheManager.ClearKeysWith("__MaintPageResources");
        }

        public static void SetConfigTabsToDefaults(string baseResources, string username)
        {
            DataAccessManager.SetConfigTabsToDefaults(baseResources, username);
            CacheManager.ClearKeysWith("__MaintPageResources");
        }

        public static string GetSelectionHistoryClassMaintTimetableGroup()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|RepMcl|{0}|TimetableGroup", userName), "", false).ToString();
        }

        public static void SetSelectionHistoryClassMaintTimetableGroup(string aGroup)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|RepMcl|{0}|TimetableGroup", userName);
            // Cached for this session, then saved through SetConfigValue as STRING; the room
            // setter below follows the same order.
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aGroup, CacheScope.Session);
            SetConfigValue(fullKey, aGroup, "STRING");
        }

        public static string GetSelectionHistoryClassMaintTimetableRoom()
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format("SelectionHistory|RepMcl|{0}|TimetableRoom", userName), "", false).ToString();
        }

        public static void SetSelectionHistoryClassMaintTimetableRoom(string aRoom)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format("SelectionHistory|RepMcl|{0}|TimetableRoom", userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aRoom, CacheScope.Session);
            SetConfigValue(fullKey, aRoom, "STRING");
        }

        public static bool GetIsModuleTimesheetInstalled()
        {
            // The module name comes from RenvivikXMLUtils.ReadXMLString and not from a literal,
            // and is then checked with GetIsModuleInstalled.
            return GetIsModuleInstalled(RenvivikXMLUtils.ReadXMLString("Payroll_Timesheets"));
        }

        public static bool GetTimesheetsShowEndTime()
        {
            return GetConfigValue<bool>("Timesheet|Show|EndTime", true);
        }

        public static string GetTimesheetsFormatDateTime()
        {
            // The fallback given to IToString equals the default, so an unset or null value still
            // yields that date format.
            return GetConfigValue("Timesheet|Format|DateTime", "ddd, dd/MM/yy").IToString("ddd, dd/MM/yy");
        }

        public static bool GetTimesheetsCalculationUseBreak()
        {
            return GetConfigValue<bool>("Timesheet|Calculation|UseBreak", false);
        }

        public static bool GetSelectionHistoryTimesheetsUseRealtimeCalculation()
        {
            // Each timesheet and staff-schedule pair passes one of the key constants declared at
            // the top to the shared helpers.
            return GetSelectionHistoryTimesheetFlag(__key_timesheets_userealtimecalculation);
        }

        public static void SetSelectionHistoryTimesheetsUseRealtimeCalculation(bool aValue)
        {
            SetSelectionHistoryTimesheetFlag(__key_timesheets_userealtimecalculation, aValue);
        }

        public static bool GetSelectionHistoryTimesheetsStaffsShowApproved()
        {
            return GetSelectionHistoryTimesheetFlag(__key_staffschedule_staff_showapproved);
        }

        public static void SetSelectionHistoryTimesheetsStaffsShowApproved(bool aValue)
        {
            SetSelectionHistoryTimesheetFlag(__key_staffschedule_staff_showapproved, aValue);
        }

        public static bool GetSelectionHistoryTimesheetsStaffsShowDenied()
        {
            return GetSelectionHistoryTimesheetFlag(__key_staffschedule_staff_showdenied);
        }

        public static void SetSelectionHistoryTimesheetsStaffsShowDenied(bool aValue)
        {
            SetSelectionHistoryTimesheetFlag(__key_staffschedule_staff_showdenied, aValue);
        }

        public static bool GetSelectionHistoryTimesheetsAdminShowApproved()
        {
            return GetSelectionHistoryTimesheetFlag(__key_timesheet_admin_showapproved);
        }

        public static bool GetSelectionHistoryTimesheetsAdminShowMoreInformation()
        {
            return GetSelectionHistoryTimesheetFlag(__key_timesheet_admin_showmoreinformation);
        }

        public static void SetSelectionHistoryTimesheetsAdminShowApproved(bool aValue)
        {
            SetSelectionHistoryTimesheetFlag(__key_timesheet_admin_showapproved, aValue);
        }

        public static void SetSelectionHistoryTimesheetsAdminShowMoreInformation(bool aValue)
        {
            SetSelectionHistoryTimesheetFlag(__key_timesheet_admin_showmoreinformation, aValue);
        }

        public static bool GetSelectionHistoryTimesheetsAdminShowDenied()
        {
            return GetSelectionHistoryTimesheetFlag(__key_timesheet_admin_showdenied);
        }

        public static void SetSelectionHistoryTimesheetsAdminShowDenied(bool aValue)
        {
            SetSelectionHistoryTimesheetFlag(__key_timesheet_admin_showdenied, aValue);
        }

        public static bool GetSelectionHistoryStaffScheduleShowTimetabledClasses()
        {
            return GetSelectionHistoryTimesheetFlag(__key_staffschedule_showtimetabledclasses);
        }

        public static void SetSelectionHistoryStaffScheduleShowTimetabledClasses(bool aValue)
        {
            SetSelectionHistoryTimesheetFlag(__key_staffschedule_showtimetabledclasses, aValue);
        }

        /// <summary>
        /// Shared timesheet flag reader; an unset key, or one that can't be read as a boolean,
        /// returns false.
        /// </summary>
        private static bool GetSelectionHistoryTimesheetFlag(string keyFormat)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            return GetConfigValue(string.Format(keyFormat, userName), "False").IToBool();
        }

        /// <summary>
        /// Writes the "False"-default cache entry so this session sees the change immediately, then
        /// persists "True"/"False" as BIT.
        /// </summary>
        private static void SetSelectionHistoryTimesheetFlag(string keyFormat, bool aValue)
        {
            string userName = SessionManager.Model.UserName;
            if (userName == "")
                userName = "[USER]";
            string fullKey = string.Format(keyFormat, userName);
            CacheManager.Add(CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, "False"), aValue, CacheScope.Session);
            DataAccessManager.SetConfigValue(fullKey, aValue ? bool.TrueString : bool.FalseString, "BIT", "");
        }

        public static bool GetStaffScheduleAttendanceDefaultAttendedFlag()
        {
            return Convert.ToBoolean(GetConfigValue("StaffSchedule|Attendance|DefaultAttended", "False"));
        }

        public static DataTable GetMedicalMaintenanceSummarySortOrder()
        {
            // Delegates to MedicalManager; no config key is read here despite the name.
            return MedicalManager.GetMedicalSummarySortOrder();
        }

        public static bool GetSelectionHistoryGeneralLedgerBudgetActualShowAllSeries()
        {
            // GetUser() supplies the user segment for the general ledger and pastoral care keys,
            // instead of the UserName check used elsewhere.
            return GetConfigValue<bool>(string.Format("SelectionHistory|GEN|{0}|BudgetActualShowAllSeries", GetUser()), false);
        }

        public static bool GetSelectionHistoryGeneralLedgerBudgetActualShowGraph()
        {
            return GetConfigValue<bool>(string.Format("SelectionHistory|GEN|{0}|BudgetActualShowGraph", GetUser()), true);
        }

        public static bool GetSelectionHistoryGeneralLedgerBudgetActualShowTrendLine()
        {
            return GetConfigValue<bool>(string.Format("SelectionHistory|GEN|{0}|BudgetActualShowTrendLine", GetUser()), false);
        }

        public static bool GetSelectionHistoryGeneralLedgerBudgetActualShowSeries(string seriesName)
        {
            // Spaces are removed from the series name, so "Actual Spend" gives the key segment
            // "BudgetActualShowSeriesActualSpend".
            return GetConfigValue<bool>(string.Format("SelectionHistory|GEN|{0}|BudgetActualShowSeries{1}", GetUser(), seriesName.Replace(" ", "")), false);
        }

        public static bool GetSelectionHistoryPastoralCareShowPhotos()
        {
            return GetConfigValue<bool>(string.Format("SelectionHistory|PastoralCare|{0}|ShowPhotos", GetUser()), false);
        }

        public static void SetSelectionHistoryPastoralCareShowPhotos(bool isShowPhotos)
        {
            // Written through SetConfigValue with no cache step, as the bool's IToString text and
            // type BIT.
            SetConfigValue(string.Format("SelectionHistory|PastoralCare|{0}|ShowPhotos", GetUser()), isShowPhotos.IToString(), "BIT");
        }

        public static void SetSelectionHistoryPastoralCareFilteredListViewShowAll(bool showAllFlag)
        {
            // SelectionHistoryManager fills the {0} placeholder. The bool is stored with type
            // "STR" and is read back through IToBool with true as the fallback.
            SelectionHistoryManager.Set("SelectionHistory|PastoralCare|{0}|FilteredListViewShowAll", showAllFlag, "STR", null);
        }

        public static bool GetSelectionHistoryPastoralCareFilteredListViewShowAll()
        {
            return SelectionHistoryManager.Get("SelectionHistory|PastoralCare|{0}|FilteredListViewShowAll", true, null).IToBool(true);
        }

        public static string GetCountryCode()
        {
            return GetConfigValue("System|Default|CountryCode", "true").ToString();
        }

        public static string GetInstallCountryCode()
        {
            return GetConfigValue("System|Install|CountryCode", "true").ToString();
        }

        public static bool IsUpper()
        {
            // ToString runs first, so a null result throws. The "true" default parses to true.
            return Convert.ToBoolean(GetConfigValue("Community|Addresses|SuburbUpperCaseFlag", "true").ToString());
        }

        public static bool GetRatAutoCheckUpdatesFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Community|Addresses|RAT|AutoCheckUpdates", "False"));
        }

        public static bool GetRatEnforceFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Community|Addresses|RAT|Enforce", "False"));
        }

        public static bool GetRatInstalledFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Community|Addresses|RAT|Installed", "False"));
        }

        /// <summary>
        /// Non-numeric values, including the "False" default, convert to 25 through IToInt.
        /// </summary>
        public static int GetRatReturnMaxResultsNumber()
        {
            return GetConfigValue("PelnoVio|RAT|ReturnResultsNumber", "False").IToInt(25);
        }

        public static string GetRATWebServiceAddress()
        {
            return GetConfigValue("PelnoVio|RAT|WebServiceAddress", "False").IToString();
        }

        public static bool GetRatEnabledFlag()
        {
            return GetConfigValue("PelnoVio|RAT|EnabledFlag", "False").IToBool(false);
        }

        public static string GetRatClientKey()
        {
            return GetConfigValue("PelnoVio|RAT|ClientKey", "False").IToString();
        }

        /// <summary>
        /// Cached per session by user name plus the JSON of the parameters, so different filters
        /// give separate entries; with no parameters the JSON part is empty.
        /// </summary>
        public static IEnumerable<IConfigUsers> GetConfigUser(Dictionary<string, object> inputParams = null, ConnectionProperties conn = null)
        {
            string inputParamsJson = "";
            if (inputParams.IAny())
                inputParamsJson = inputParams.IToJSON();

            // conn's user name takes priority over the session user when a connection is passed.
            string userName = "";
            if (conn != null)
                userName = conn.UserName;
            else
                userName = SessionManager.Model.UserName;

            // Type.ToString gives the full name including the namespace, unlike the nameof short
            // names used elsewhere, so these keys don't match ConfigManager keys built with
            // nameof.
            string cacheKey = CacheManager.GenerateApplicationKey(MethodBase.GetCurrentMethod().DeclaringType.ToString(), MethodBase.GetCurrentMethod().Name, userName, inputParamsJson);
            // The as-cast makes a cached value of any other type count as a miss. CacheManager.Get
            // also throws when no user is logged in.
            IEnumerable<IConfigUsers> configUsers = CacheManager.Get(cacheKey) as IEnumerable<IConfigUsers>;
            if (configUsers == null)
            {
                configUsers = DataAccessManager.Query<ConfigUsers>("spgConfigUser", conn, inputParams);
                // Cached with the Session policy, a 10-minute sliding expiry, under a key that
                // includes the user name and the parameter JSON.
                CacheManager.Add(cacheKey, configUsers, CacheScope.Session);
            }

            return configUsers;
        }

        public static int GetTagListSearchGridPageSize()
        {
            return GetConfigValue<int>("PelnoVio|TagList|Paging|Size", 20);
        }

        public static bool GetTagListPagingEnabled()
        {
            return GetConfigValue<bool>("PelnoVio|TagList|Paging|EnabledFlag", false);
        }

        public static bool GetReportsNewWindow()
        {
            return GetConfigValue<bool>("PelnoVio|System|ReportsNewWindow", true);
        }

        public static bool GetCalendarEnabled()
        {
            // The key ends in two empty segments and is passed exactly as written.
            return GetConfigValue<bool>("System|Calendar|Enabled||", false);
        }

        public static bool GetObjectsBookingDefaultBookedByUserFlag()
        {
            return Convert.ToBoolean(GetConfigValue("Objects|Booking|Default|BookedByUser", "false").ToString());
        }

        public static bool MaintenanceTabAutoCollapse()
        {
            // The result is negated: tabs auto-collapse unless several open tabs are allowed, so
            // the default false gives true.
            return !GetConfigValue<bool>("PelnoVio|Maintenance|AllowMultiTabOpen", false);
        }

        public static string GetCommunityAddressesUserFlag(int key4)
        {
            // IFormat puts the number in the last segment; for example, 3 gives
            // "Community|Addresses|UserFlag|3".
            return GetConfigValue("Community|Addresses|UserFlag|{0}".IFormat(key4), string.Empty).ToString();
        }

        public static string GetCommunityCommunityUserFlag(int key4)
        {
            return GetConfigValue("Community|Community|UserFlag|{0}".IFormat(key4), string.Empty).ToString();
        }

        public static string GetActionMessageDescriptionStyle()
        {
            return GetConfigValue("System|ActionCentre|HtmlStyle|Web", string.Empty).ToString();
        }

        /// <summary>
        /// Preloads every config key into the cache once per scope: application-wide keys once for
        /// the application, session keys once per session.
        /// </summary>
        public static void StoreAllConfigValues()
        {
            StoreConfigValue("StoreAllConfigValuesApplication", CacheScope.Application);
            StoreConfigValue("StoreAllConfigValuesSession", CacheScope.Session);
        }

        /// <summary>
        /// The "stored" marker is set before loading, so a concurrent caller doesn't load again. If
        /// loading fails partway, the marker remains and the rest is fetched key by key on demand.
        /// </summary>
        private static void StoreConfigValue(string cacheKeyFunctionName, CacheScope scope)
        {
            // Both scopes build their marker with GenerateApplicationKey, and only the function
            // name passed in tells them apart.
            string storedKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), cacheKeyFunctionName);
            // CacheManager.Get checks the session by default, so preloading needs a signed-in user
            // or it throws PelnovioSessionTimeOutException.
            bool alreadyStored = CacheManager.Get(storedKey).IToBool();
            bool applicationScope = scope == CacheScope.Application;

            if (!alreadyStored)
            {
                CacheManager.Add(storedKey, true, scope);
                // applicationScope picks which set of config rows the data layer returns for this
                // pass.
                DataRowCollection rows = DataAccessManager.GetAllConfigKeyValues(applicationScope).Rows;
                object value = null;
                foreach (DataRow row in rows)
                {
                    // Entries are keyed by full key alone, matching the default-less key used by
                    // GetConfigValue<T> and the bool overload, not the overloads that add the
                    // default to the key.
                    string key = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), row["FullKey"].IToString());
                    // A database NULL arrives as DBNull.Value, which CacheManager.Add stores,
                    // since Add only skips a null reference.
                    value = row["Value"];
                    CacheManager.Add(key, value, scope);
                }
            }
        }

        public static string GetIdamWSDL()
        {
            return GetConfigValue("SYSTEM|IDAM|WSDL", "").ToString();
        }

        /// <summary>
        /// Logging failures are written to log4net and swallowed so they never break report runs.
        /// Advanced messages are recorded only when SSRS debug logging is on.
        /// </summary>
        public static void InsertMessageTraceSSRS(string message, bool advancedMessageFlag = false, ConnectionProperties conn = null)
        {
            try
            {
                if (GetMessageLogRecordSSRS())
                {
                    if (!advancedMessageFlag || GetMessageLogRecordSSRSDebug())
                        DataAccessManager.InsertMessage("SSRS", message, "", "SSRS", "", conn);
                }
            }
            catch (Exception ex)
            {
                // Logged at Error level through m_logger, and the exception goes no further.
                m_logger.Error(ex.Message, ex);
            }
        }

        public static bool GetAddressVaidationEnabledFlag()
        {
            // The address validation flags default to empty text, and IToBool is given false as
            // its fallback.
            return GetConfigValue("AddressValidation|EnabledFlag", string.Empty).IToBool(false);
        }

        public static bool GetAddressVaidationConfirmationFlag()
        {
            return GetConfigValue("AddressValidation|ConfirmOnValidate", string.Empty).IToBool(false);
        }

        public static bool GetAddressValidationEnabledPelnoVio()
        {
            return GetConfigValue("AddressValidation|Module|PelnoVio", string.Empty).IToBool(false);
        }

        /// <summary>
        /// Declared last, but as a static readonly field it is set up before the catch blocks above
        /// first use it.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
