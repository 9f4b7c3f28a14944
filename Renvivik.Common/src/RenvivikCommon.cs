using System.ComponentModel;
using System.Text.RegularExpressions;

namespace Renvivik.Common
{
    /// <summary>
    /// Enums and constants shared by every part. Partial, so other parts of this assembly can add
    /// their members in their own files. Enum string values (GetStringValue) come from the
    /// Description attribute, else the member name.
    /// </summary>
    public static partial class RenvivikCommon
    {
        /// <summary>
        /// Name of the one database that serves several tenants (multi-tenant installs).
        /// </summary>
        public const string RenvivikSharedDatabaseName = "RenvivikShared";

        /// <summary>
        /// Key for values the product encrypts for itself (e.g. token keys).
        /// </summary>
        public const string CommonEncryptionKey = "{ENCRYPTION-KEY-PLACEHOLDER}";

        /// <summary>
        /// A "dbo." schema prefix, bracketed or not, in any case.
        /// </summary>
        public static readonly Regex RegexDbo = new Regex(@"\[?\bdbo\]?\.", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// An external test area column, e.g. "area_12"; group 1 is the area.
        /// </summary>
        public static readonly Regex RegexExternalTestAreaSeq = new Regex(@"area_(\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// A line feed not preceded by a carriage return.
        /// </summary>
        public static readonly Regex RegexNewLineWithoutCarriageReturn = new Regex(@"(?<!\r)\n", RegexOptions.Compiled);

        /// <summary>
        /// The SQL Server workstation id of a connection: application and user, at most 128
        /// characters.
        /// </summary>
        public static string ConstructWorkstationId(string applicationName, string userName)
        {
            string id = string.Format("{0}_{1}", applicationName, userName);
            return id.Length > 128 ? id.Substring(0, 128) : id;
        }

        public enum IgnoreCache
        {
            False = 0,
            True = 1,
            Yes = True,
        }

        /// <summary>
        /// Central (portal-wide) settings.
        /// </summary>
        public static class Central
        {
            /// <summary>
            /// The portal's AuthenticationMode values (PortalGlobal.LoginMode) whose users sign in on
            /// the portal's own login page: by Community.ID (4) or by network login name (9).
            /// </summary>
            public enum AuthenticationModeType
            {
                Renvivik = 4,
                MultiTenant = 9,
            }
        }

        public enum ResetCache
        {
            False = 0,
            True = 1,
        }

        /// <summary>
        /// Whom a notification went to (logged with it).
        /// </summary>
        public enum NotificationContactOptions
        {
            CurrentLoggedInIndividual = 0,
            RALBETO = 1,
        }

        /// <summary>
        /// Community correspondence type codes (G: general).
        /// </summary>
        public enum CorrespondenceTypes
        {
            G,
        }

        /// <summary>
        /// The AuthenticationMode config value; GetStringValue gives the code stored in the file.
        /// </summary>
        public enum AuthenticationMethodEnum
        {
            [Description("B")] StandardUseConnectionAccount,
            [Description("W")] WindowsAuthentication,
            [Description("S")] SqlLogInAuthentication,
            [Description("BP")] StandardUseConnectionAccountEncryptPw,
            [Description("WP")] AutoLogUserIntoDb,
            [Description("WPI")] AutoLogUserIntoDbWi,
            [Description("STP")] StandardRequiresUserAndPw,
            [Description("SAML")] SAML,
            [Description("SAMLAAD")] SAMLAAD,
            [Description("ADLookup")] ADLookup,
            [Description("O")] OverrideAuthentication,
            [Description("AD")] AD,
            [Description("ADAndSQL")] ADAndSQL,
            [Description("ADNoPassword")] ADNoPassword,
            [Description("ADThenSQL")] ADThenSQL,
            [Description("SQLAndAD")] SQLAndAD,
            [Description("TenantADLookup")] TenantADLookup,
            [Description("Windows")] Windows,
            [Description("WindowsAD")] WindowsAD,
            [Description("WindowsThenAAD")] WindowsThenAAD,
            [Description("FormsThenWindows")] FormsThenWindows,
            [Description("FormsThenWindowsCloud")] FormsThenWindowsCloud,
            [Description("Okta")] Okta,
            [Description("ClientOffline")] ClientOffline,
            [Description("IntegrationRequest")] IntegrationRequest,
            [Description("SSO")] SingleSignOnWithoutAuthorisations,
            [Description("SSOA")] SingleSignOnWithAuthorisations,
        }

        /// <summary>
        /// The product's applications; the SQL application name and approle come from
        /// IGetApproleInfo.
        /// </summary>
        public enum QUATAVIOApplication
        {
            NotSet,
            Unspecified,
            Unknown,
            NonApplicable,
            Core,
            MainGUI,
            DataWare,
            Efinance,
            HiReadOnly,
            PelnoVio,
            Portal,
            SynCommunityPortal,
            SynCommunityPortalBase,
            BrowserClient,
            Centralised,
            MobileSave,
            SchoolAdmin,
            SynReg,
            WebApi,
            WebService,
        }

        /// <summary>
        /// Which database a call goes to. The builders default to UnknownDB and send it, like the
        /// main database's other names, to the main database: they are one value.
        /// </summary>
        public enum DatabaseType
        {
            SynergyOne = 0,
            Finance = 1,
            Media = 2,
            SynergyOneFinance = 3,
            SynergyOneMedia = 4,
            SynergyOneWrite = 5,
            Renvivik = SynergyOne,
            UnknownDB = SynergyOne,
            Unknown = SynergyOne,
            Server = SynergyOne,
            Ultra = SynergyOne,
            CAMM = SynergyOne,
            SchoolAdmin = SynergyOne,
        }

        public enum Log4NetTypeEnum
        {
            Debug,
            Info,
            Warn,
            Error,
            Fatal,
            DEBUG = Debug,
            INFO = Info,
            WARN = Warn,
            ERROR = Error,
            FATAL = Fatal,
        }

        public enum SamlBinding
        {
            HttpRedirect,
            HttpPost,
            Artifact,
            Redirect = HttpRedirect,
            Post = HttpPost,
            HTTPRedirect = HttpRedirect,
            HTTPPost = HttpPost,
        }

        public enum SamlMessageType
        {
            Request,
            Response,
            // the login request (AuthnRequest) travels as a SAMLRequest like any other request
            SamlAuthRequest = Request,
        }

        public enum SamlRequestAuthnContext
        {
            Exact,
            Minimum,
            Maximum,
            BestMatch,
        }

        public enum VerionStaleLevels
        {
            Current,
            Fresh,
            Ok,
            Getting_Old,
            Showing_Its_Age,
            Warning,
            Stale,
            Danger,
            SuperStale,
            StaleTooOld,
            Critically_Out_of_Date,
        }

        /// <summary>
        /// How a portal menu is rendered; GetStringValue gives the wrapping HTML tag.
        /// </summary>
        public enum PortalMenuRenderTypes
        {
            [Description("ul")] IS_LIST,
            [Description("table")] IS_TABLE,
            [Description("div")] Both,
            [Description("div")] Team,
        }

        public enum SynApplication
        {
            PelnoVioCrystal,
            Service,
        }

        /// <summary>
        /// SQL application name and application role of one application.
        /// </summary>
        public class ApproleInfo
        {
            public string ApplicationNameSql { get; set; }
            public string ApproleName { get; set; }
            public string ApprolePassword { get; set; }
        }

        /// <summary>
        /// The approle an application sets on its connections; the role password is the
        /// installation's (placeholder).
        /// </summary>
        public static ApproleInfo IGetApproleInfo(QUATAVIOApplication application)
        {
            return new ApproleInfo
            {
                ApplicationNameSql = "Renvivik " + application.ToString(),
                ApproleName = "Renvivik" + application.ToString(),
                ApprolePassword = "{APPROLE-PASSWORD-PLACEHOLDER}",
            };
        }
    }
}
