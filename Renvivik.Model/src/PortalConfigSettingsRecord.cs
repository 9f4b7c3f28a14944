/*
 * Holds the portal's configuration as one object whose values come from an XML file in a directory
 * read from the registry. Construction picks the directory and then assigns a file name. That
 * assignment reads the file and hands the first row of its first table to LoadRecord. Many getters
 * first call CheckCfgUrlParam: inside a web request that carries a "cfg" query value, it switches
 * the record to that file and reloads it before the value is returned. Getters without that call
 * return whatever the last load left. Derived getters pick the finance and media server and
 * database names, decode passwords once and cache them, and map SAML text settings to enums.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Renvivik.Interface;
using Renvivik.Utilities;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using System.Web;
using System.Configuration;
using System.Data.SqlTypes;

namespace Renvivik.Model
{
    public class PortalConfigSettingsRecord : RenvivikBaseRecord, IConfigSAML, Renvivik.Interface.IConfigFileRecaptcha
    {
        /// <summary>
        /// No code in this class other than SettingsUpdatedFlag reads or writes this field.
        /// </summary>
        private bool m_SettingsUpdatedFlag = false;

        /// <summary>
        /// Stays empty until the first assignment to FileName. The FileName setter compares against
        /// this field to decide whether to reload.
        /// </summary>
        private string m_FileName = "";
        /// <summary>
        /// When filled by GetConfigFileDirectory it ends with a backslash. LoadFromFile
        /// concatenates it directly with the file name, so a value set through Directory needs its
        /// own trailing separator.
        /// </summary>
        private string m_Directory = "";
        /// <summary>
        /// Built by LoadFromFile from m_Directory and m_FileName. It is assigned before the file is
        /// read, so it names the file even when reading fails.
        /// </summary>
        private string m_FullFileName = "";

        private string m_DatabaseServer = "localhost";
        /// <summary>
        /// An empty value here makes DatabaseServerFinance fall back to m_DatabaseServer;
        /// m_DatabaseServerMedia works the same way for DatabaseServerMedia.
        /// </summary>
        private string m_DatabaseServerFinance = "";
        private string m_DatabaseServerMedia = "";
        private string m_DatabaseName = "SynergyOne";
        private string m_DatabaseNameFinance = "SynergyOneFinance";
        private string m_DatabaseNameMedia = "SynergyOneMedia";
        private string m_ReportDatabaseServer = "";

        private int m_AuthenticationMode = PortalGlobal.LoginModeDatabaseAuthCommunityIDRequiresPassword4;
        private string m_SAMLLoginBinding = "";  //can be Redirect or Post
        private string m_SAMLLogoutBinding = "";  //can be Redirect or Post

        private string m_SQLUserName;
        /// <summary>
        /// Encoded text. The readable form is produced on demand into m_SQLUserPasswordDecrypted,
        /// which is a cache that the FileName setter empties whenever the file changes.
        /// </summary>
        private string m_SQLUserPassword;
        private string m_SQLUserPasswordDecrypted;

        private string m_ReportsPath;

        private string m_SMTPServerName;
        private int m_SMTPServerPort;
        private string m_SMTPServerUserName;
        private string m_SMTPServerPassword;
        private int m_SMTPServerTLSMode;

        private int m_TestUserID;

        private System.Array _AdminIPAddressses;

        // SAML 
        private string m_SAMLSSOHttpUrl;
        private string m_SAMLX509CertificatePath;
        private string m_SAMLLogoutX509CertificatePath;
        private string m_SAMLLogoutX509CertificatePrivateKeyPassword;
        /// <summary>
        /// A cache like m_SQLUserPasswordDecrypted. It is filled only when the encoded logout key
        /// password is non-empty.
        /// </summary>
        private string m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted;
        private string m_SAMLIDPUserHomePageUrl;
        private string m_SAMLLogoutHttpUrl;
        private string m_SAMLRequestFormat;
        private string m_SAMLSPIssuer;
        private string m_ClaimAttributeName;
        private string m_SAMLComparisonMode;
        private string m_SAMLRequestedAuthnContexts;

        /// <summary>
        /// Initialised to "finance". Its getter does not call CheckCfgUrlParam, and
        /// SingleDatabaseFlag does not affect it.
        /// </summary>
        private string m_DatabaseSchemaFinance = "finance";

        #region SSP
        private bool m_MultiTenantApplicationFlag = false;
        #endregion

        #region Build param
        private string m_AdditionalResource1 = "";
        private string m_AdditionalResource2 = "";
        private string m_AdditionalResource3 = "";
        private string m_AdditionalResource4 = "";
        private string m_AdditionalResource5 = "";
        #endregion

        #region Recaptcha V3
        private bool m_RecaptchaEnabledFlag = false;
        private string m_RecaptchaPrivateKey = "";
        private string m_RecaptchaPublicKey = "";
        private string m_RecaptchaUrlForVerification = "";
        #endregion

        /// <summary>
        /// Has no initialiser, so it reads 0 until something assigns it.
        /// </summary>
        private int m_TokenHeartbeatRefreshMinutes;

        #region Domain name prefix
        private bool m_PrefixDomainNameFlag = false;
        #endregion

        #region Approle
        /// <summary>
        /// Starts true, unlike the other flags here, which start false.
        /// </summary>
        private bool m_IgnoreApproleFlag = true;
        #endregion

        #region Database pool
        private bool m_DatabasePoolEnabledFlag;
        /// <summary>
        /// Initial pool bounds of 100 and 2. Nothing in this class checks that the minimum stays at
        /// or below the maximum.
        /// </summary>
        private int m_DatabasePoolSizeMax = 100;
        private int m_DatabasePoolSizeMin = 2;


        #endregion


        #region Multi-Subnet Failover
        private bool m_MultiSubnetFailoverEnabledFlag;
        #endregion

        #region SAML legacy
        private bool m_UseSAMLLegacyFlag = false;
        #endregion


        /// <summary>
        /// Sets the directory first, because assigning FileName immediately loads the file and
        /// LoadFromFile builds the path from m_Directory.
        /// </summary>
        public PortalConfigSettingsRecord()
        {
            m_Directory = GetConfigFileDirectory();

            var defaultFileName = "SynCommPortal";

            // A non-empty "SynCommPortalConfigFileName" app setting replaces the default base
            // name. An empty or absent setting keeps "SynCommPortal".
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["SynCommPortalConfigFileName"]))
            {
                defaultFileName = ConfigurationManager.AppSettings["SynCommPortalConfigFileName"];
            }

            // m_FileName starts empty, so this assignment always passes the setter's guard and
            // loads the file. A missing, unreadable or out-of-directory file makes the constructor
            // throw.
            FileName = defaultFileName;
        }

        /// <summary>
        /// Reads the file named by m_Directory and m_FileName into a DataSet and passes its first
        /// data row to LoadRecord. Every failure before or during the read surfaces as one wrapped
        /// exception.
        /// </summary>
        private void LoadFromFile()
        {
            DataSet ds = new DataSet();

            try
            {
                // Appends ".xml" unless the extension already ends with it. "Site" becomes
                // "Site.xml" and "Site.xml" is kept as is. The check is case-sensitive, so
                // "Site.XML" becomes "Site.XML.xml".
                m_FullFileName = m_Directory + (Path.GetExtension(m_FileName).EndsWith(".xml") ? m_FileName : string.Format("{0}.xml", m_FileName));

                // The name may come from the "cfg" query value. This check rejects names whose
                // resolved path leaves the config directory before any read happens.
                if (!IsInsideConfigDirectory(m_FullFileName))
                {
                    throw new Exception("The config file name must refer to a file in the config file directory.");
                }

                ds.ReadXml(m_FullFileName);
            }
            catch (Exception e)
            {
                // Also catches the exception thrown by the directory check, so callers see one
                // message prefixed with the full file name.
                throw new Exception(string.Format("There was a problem accessing the {0} config file. ", m_FullFileName) + e.Message);
            }

            // ds is never null here. If the file yields no tables or no rows, LoadRecord is not
            // called and every field keeps its earlier value.
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first row of the first table is used; any further rows or
                        // tables are ignored.
                        LoadRecord(ds.Tables[0].Rows[0]);
                    }
                }
            }
        }
        /// <summary>
        /// Resolves both paths to absolute form, then tests whether the file path begins with the
        /// directory path. Because GetFullPath collapses ".." segments, a cfg value such as
        /// "..\other" resolves to the parent folder and fails the test.
        /// </summary>
        private bool IsInsideConfigDirectory(string fullFileName)
        {
            // An empty m_Directory is treated as the current directory.
            string directory = string.IsNullOrEmpty(m_Directory) ? "." + Path.DirectorySeparatorChar : m_Directory;
            string fullDirectory = Path.GetFullPath(directory);
            // GetDirectoryName drops the last segment. For "C:\InetPub\wwwRoot\SynCommPortalCfg\"
            // it yields "C:\InetPub\wwwRoot\SynCommPortalCfg", because the trailing separator
            // makes the last segment empty. A directory without a trailing separator, such as
            // "C:\Cfg", yields its parent "C:\". A root returns null, and the full path is used
            // instead.
            string baseDirectory = Path.GetDirectoryName(fullDirectory) ?? fullDirectory;

            // The trailing separator stops a sibling such as "SynCommPortalCfgOld" from matching
            // the prefix "SynCommPortalCfg".
            if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDirectory += Path.DirectorySeparatorChar;
            }

            // The comparison is ordinal and ignores case.
            return Path.GetFullPath(fullFileName).StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Called at the start of many getters. Within a web request whose query string has a "cfg"
        /// value, it assigns that value to FileName, so the record switches to that file. Outside a
        /// request (HttpContext.Current is null) it does nothing.
        /// </summary>
        private void CheckCfgUrlParam()
        {
            if (HttpContext.Current != null && HttpContext.Current.Request.QueryString.Get("cfg") != null) // Load separate config file
            {
                string cfg = HttpContext.Current.Request.QueryString.Get("cfg");
                
                // The setter ignores a name equal to the current one, so repeated reads during the
                // same request reload the file only once.
                this.FileName = cfg; 
            }
        }

        private string GetConfigFileDirectory()
        {
            // Reads "Config File Directory" under the "SynCommPortal" registry key and falls back
            // to the given path when no value is found.
            string configFileDirectoryPath = RenvivikRegistryUtils.GetRegistryValue("SynCommPortal", "Config File Directory", @"C:\InetPub\wwwRoot\SynCommPortalCfg").ToString();

            // Guarantees the trailing backslash that LoadFromFile relies on when concatenating the
            // file name.
            if (!configFileDirectoryPath.EndsWith("\\"))
            {
                configFileDirectoryPath += "\\";
            }

            return configFileDirectoryPath;
        }

        /// <summary>
        /// Reading this property can itself trigger a reload, because it calls CheckCfgUrlParam
        /// first.
        /// </summary>
        public string FileName
        {
            get
            {
                CheckCfgUrlParam();

                if (!String.IsNullOrEmpty(m_FileName))
                {
                    return m_FileName;
                }

                // Returned only while m_FileName is still empty. The constructor always fills
                // m_FileName, so this is not reached after construction.
                return "SynCommPortal";
            }
            set
            {
                // Null, empty or unchanged names are ignored, so no reload happens and the caches
                // survive.
                if (!String.IsNullOrEmpty(value) && m_FileName != value)
                {
                    m_FileName = value;
                    // Both decrypted caches belong to the previous file, so they are cleared and
                    // rebuilt from the new file's encoded values on the next read.
                    m_SQLUserPasswordDecrypted = null;
                    m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted = null;

                    // m_FileName is assigned before loading. If the load throws, the property
                    // already names the new file while the other fields still hold the previous
                    // file's values.
                    LoadFromFile();
                }
            }
        }
        public string FullFileName
        { get { CheckCfgUrlParam();return m_FullFileName; } }
        /// <summary>
        /// The setter never reloads when a file name is already set; the new directory takes effect
        /// at the next file-name change. Only while m_FileName is empty does it assign
        /// "SynCommPort", which loads that file from the new directory.
        /// </summary>
        public string Directory
        {
            get
            {
                CheckCfgUrlParam();
                return m_Directory;
            }
            set
            {
                m_Directory = value;

                if (string.IsNullOrEmpty(m_FileName))
                {
                    FileName = "SynCommPort";
                }
            }
        }

        public string DatabaseServer
        {
            get { CheckCfgUrlParam();return m_DatabaseServer; }
            set { m_DatabaseServer = value; }
        }

        /// <summary>
        /// The main server unless the file names a finance server; with SingleDatabaseFlag always the main one.
        /// </summary>
        public string DatabaseServerFinance
        {
            get 
            {
                CheckCfgUrlParam();
                return SingleDatabaseFlag || string.IsNullOrEmpty(m_DatabaseServerFinance) ? m_DatabaseServer : m_DatabaseServerFinance;
            }
            set { m_DatabaseServerFinance = value; }
        }

        /// <summary>
        /// The main server unless the file names a media server; with SingleDatabaseFlag always the main one.
        /// </summary>
        public string DatabaseServerMedia
        {
            get
            {
                CheckCfgUrlParam();
                return SingleDatabaseFlag || string.IsNullOrEmpty(m_DatabaseServerMedia) ? m_DatabaseServer : m_DatabaseServerMedia;
            }
            set { m_DatabaseServerMedia = value; }
        }

        public string DatabaseName
        {
            get { CheckCfgUrlParam();return m_DatabaseName; }
            set { m_DatabaseName = value; }
        }

        /// <summary>
        /// With SingleDatabaseFlag it returns the main database name. Otherwise it returns the
        /// finance name as stored, with no fallback when that name is empty, unlike
        /// DatabaseServerFinance.
        /// </summary>
        public string DatabaseNameFinance
        {
            get 
            { 
                CheckCfgUrlParam();
                return SingleDatabaseFlag ? m_DatabaseName : m_DatabaseNameFinance; 
            }
            set { m_DatabaseNameFinance = value; }
        }

        /// <summary>
        /// Follows the same rule as DatabaseNameFinance, using the media name.
        /// </summary>
        public string DatabaseNameMedia
        {
            get 
            {
                CheckCfgUrlParam();
                return SingleDatabaseFlag ? m_DatabaseName : m_DatabaseNameMedia; 
            }
            set { m_DatabaseNameMedia = value; }
        }

        public string ReportDatabaseServer
        {
            get { CheckCfgUrlParam();return m_ReportDatabaseServer; }
            set { m_ReportDatabaseServer = value; }
        }

        public int AuthenticationMode
        {
            get { CheckCfgUrlParam();return m_AuthenticationMode; }
            set { m_AuthenticationMode = value; }
        }
        /// <summary>
        /// The setter stores the raw text; the getter returns it passed through
        /// RenvivikStringUtils.NormalizePath.
        /// </summary>
        public string ReportsPath
        {
            get { CheckCfgUrlParam();return RenvivikStringUtils.NormalizePath(m_ReportsPath); }
            set { m_ReportsPath = value; }
        }

        public string SQLUserName
        {
            get { CheckCfgUrlParam();return m_SQLUserName; }
            set { m_SQLUserName = value; }
        }

        public string SQLUserPassword
        {
            get { CheckCfgUrlParam();return m_SQLUserPassword; }
            set { m_SQLUserPassword = value; }
        }

        public string SQLUserPasswordDecrypted
        {
            get
            {
                // A "cfg" switch to another file empties the cache, so it is checked first.
                CheckCfgUrlParam();
                // The decoder is chosen by SingleDatabaseFlag, which is derived from DatabaseName.
                // An empty decoded result is not cached, so decoding is retried on the next read.
                if (string.IsNullOrEmpty(m_SQLUserPasswordDecrypted))
                {
                    m_SQLUserPasswordDecrypted = SingleDatabaseFlag ? 
                                                RenvivikEncryptUtils.SynDecrypt(m_SQLUserPassword) :
                                                RenvivikEncryptUtils.Decrypt(m_SQLUserPassword);
                }
                return m_SQLUserPasswordDecrypted;
            }
            // Assigning a value replaces the cache directly. That value is kept until the next
            // file-name change clears it.
            set { m_SQLUserPasswordDecrypted = value; }
        }

        /// <summary>
        /// This and the other SMTP properties, TestUserID and AdminIPAddressses do not call
        /// CheckCfgUrlParam. They return the values of the most recently loaded file.
        /// </summary>
        public string SMTPServerName
        {
            get { return m_SMTPServerName; }
            set { m_SMTPServerName = value; }
        }

        public int SMTPServerPort
        {
            get { return m_SMTPServerPort; }
            set { m_SMTPServerPort = value; }
        }

        public string SMTPServerUserName
        {
            get { return m_SMTPServerUserName; }
            set { m_SMTPServerUserName = value; }
        }

        public string SMTPServerPassword
        {
            get { return m_SMTPServerPassword; }
            set { m_SMTPServerPassword = value; }
        }

        public int SMTPServerTLSMode
        {
            get { return m_SMTPServerTLSMode; }
            set { m_SMTPServerTLSMode = value; }
        }

        public int TestUserID
        {
            get
            {
                return m_TestUserID;
            }
            set
            {
                m_TestUserID = value;
            }
        }

        public Array AdminIPAddressses
        {
            get { return _AdminIPAddressses; }
            set { _AdminIPAddressses = value; }
        }

        #region Configuration   

        /// <summary>
        /// The auto-properties in this region have no backing fields and no cfg check. They start
        /// false or null until assigned.
        /// </summary>
        public bool ConfigEncryptURLQueryStringEnabledFlag
        {
            get;
            set;
        }

        #region Pages

        public bool PagesAbsencesEnabledFlag
        {
            get;
            set;
        }

        public string PagesAbsencesText
        {
            get;
            set;
        }

        public bool PagesAttendancesEnabledFlag
        {
            get;
            set;
        }

        public string PagesAttendancesText
        {
            get;
            set;
        }

        public bool PagesContactUsEnabledFlag
        {
            get;
            set;
        }

        public string PagesContactUsText
        {
            get;
            set;
        }

        public bool PagesDocsEnabledFlag
        {
            get;
            set;
        }

        public string PagesDocsText
        {
            get;
            set;
        }

        public bool PagesFinanceEnabledFlag
        {
            get;
            set;
        }

        public string PagesFinanceText
        {
            get;
            set;
        }

        public bool PagesManageStoredCardsEnabledFlag
        {
            get;
            set;
        }

        public bool PagesIntroductionEnabledFlag
        {
            get;
            set;
        }

        public string PagesIntroductionText
        {
            get;
            set;
        }

        public bool PagesLogoutEnabledFlag
        {
            get;
            set;
        }

        public string PagesLogoutText
        {
            get;
            set;
        }

        public bool PagesMyAccountEnabledFlag
        {
            get;
            set;
        }

        public string PagesMyAccountText
        {
            get;
            set;
        }

        public bool PagesPTIEnabledFlag
        {
            get;
            set;
        }

        public string PagesPTIText
        {
            get;
            set;
        }

        public bool PagesResultsEnabledFlag
        {
            get;
            set;
        }

        public string PagesResultsText
        {
            get;
            set;
        }

        public bool PagesTimetableEnabledFlag
        {
            get;
            set;
        }

        public string PagesTimetableText
        {
            get;
            set;
        }

        public bool PagesEventsEnabledFlag
        {
            get;
            set;
        }

        public bool PagesMakePaymentEnabledFlag
        {
            get;
            set;
        }

        public bool PagesPaymentsEnabledFlag
        {
            get;
            set;
        }

        public bool PagesPaymentPlansEnabledFlag
        {
            get;
            set;
        }

        public bool PagesSelfAssessmentEnabledFlag
        {
            get;
            set;
        }

        public bool PagesSportsEnabledFlag
        {
            get;
            set;
        }

        public string PagesSportsText
        {
            get;
            set;
        }

        public bool PagesActionCentreEnabledFlag
        {
            get;
            set;
        }

        public bool StudentsEnableMediaFlag
        {
            get;
            set;
        }

        public bool ShowHeaderFlag
        {
            get;
            set;
        }

        public bool ShowMenuFlag
        {
            get;
            set;
        }

        public bool ReportsNewWindowFlag
        {
            get;
            set;
        }
        #endregion
        /// <summary>
        /// Only stores the value. Nothing in this class acts on it.
        /// </summary>
        public bool SettingsUpdatedFlag
        {
            get { return m_SettingsUpdatedFlag; }
            set { m_SettingsUpdatedFlag = value; }
        }

        #endregion

        #region SSO
        /// <summary>
        /// Matching ignores case. Only "post" yields Post; "redirect", the initial empty text and
        /// any other value yield Redirect.
        /// </summary>
        public RenvivikCommon.SamlBinding SAMLLoginBindingEnum
        {
            get
            {
                switch (m_SAMLLoginBinding.ToLower())
                {
                    case "post":
                        return RenvivikCommon.SamlBinding.Post;
                    case "redirect":
                        return RenvivikCommon.SamlBinding.Redirect;

                    default:
                        return RenvivikCommon.SamlBinding.Redirect;
                }
            }
        }

        /// <summary>
        /// Write-only. The stored text is read back only through SAMLLoginBindingEnum.
        /// </summary>
        public string SAMLLoginBinding
        {
            set
            {
                m_SAMLLoginBinding = value;
            }
        }


        /// <summary>
        /// Backed by m_SAMLSSOHttpUrl. Like most SAML properties here, it does not call
        /// CheckCfgUrlParam.
        /// </summary>
        public string SAMLLoginDestination
        {
            get
            {
                return m_SAMLSSOHttpUrl;
            }
            set
            {
                m_SAMLSSOHttpUrl = value;
            }
        }
        public string SAMLLoginX509CertificatePath
        {
            get
            {
                return m_SAMLX509CertificatePath;
            }
            set
            {
                m_SAMLX509CertificatePath = value;
            }
        }

        
        public string SAMLClaimAttributeName
        {
            get
            {
                return m_ClaimAttributeName;
            }
            set
            {
                m_ClaimAttributeName = value;
            }
        }

        /// <summary>
        /// Maps the text with the same rules as SAMLLoginBindingEnum.
        /// </summary>
        public RenvivikCommon.SamlBinding SAMLLogoutBindingEnum
        {
            get
            {
                switch (m_SAMLLogoutBinding.ToLower())
                {
                    case "post":
                        return RenvivikCommon.SamlBinding.Post;
                    case "redirect":
                        return RenvivikCommon.SamlBinding.Redirect;

                    default:
                        return RenvivikCommon.SamlBinding.Redirect;
                }
            }
        }

        /// <summary>
        /// Write-only. The stored text is read back only through SAMLLogoutBindingEnum.
        /// </summary>
        public string SAMLLogoutBinding
        {
            set
            {
                m_SAMLLogoutBinding = value;
            }
        }


        public string SAMLLogoutDestination
        {
            get
            {
                return m_SAMLLogoutHttpUrl;
            }
            set
            {
                m_SAMLLogoutHttpUrl = value;
            }
        }

       
        public string SAMLLogoutX509CertificatePath
        {
            get
            {
                return m_SAMLLogoutX509CertificatePath;
            }
            set
            {
                m_SAMLLogoutX509CertificatePath = value;
            }
        }

        public string SAMLLogoutX509CertificatePrivateKeyPassword
        {
            get
            {
                return m_SAMLLogoutX509CertificatePrivateKeyPassword;
            }
            set
            {
                m_SAMLLogoutX509CertificatePrivateKeyPassword = value;
            }
        }

        /// <summary>
        /// Decodes only when the cache is empty and an encoded value exists, choosing SynDecrypt or
        /// Decrypt by SingleDatabaseFlag. Without an encoded value it returns whatever the cache
        /// holds, which is null after a file change unless it was assigned.
        /// </summary>
        public string SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted
        {
            get
            {
                CheckCfgUrlParam();
                if (string.IsNullOrEmpty(m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted) && !string.IsNullOrEmpty(m_SAMLLogoutX509CertificatePrivateKeyPassword))
                {
                    m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted = SingleDatabaseFlag ? 
                                                                         RenvivikEncryptUtils.SynDecrypt(m_SAMLLogoutX509CertificatePrivateKeyPassword) : 
                                                                         RenvivikEncryptUtils.Decrypt(m_SAMLLogoutX509CertificatePrivateKeyPassword);
                }
                return m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted;
            }
            set
            {
                m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted = value;
            }
        }


        public string SAMLIDPUserHomePageUrl
        {
            get
            {
                return m_SAMLIDPUserHomePageUrl;
            }
            set
            {
                m_SAMLIDPUserHomePageUrl = value;
            }
        }

        
        public string SAMLRequestFormat
        {
            get
            {
                return m_SAMLRequestFormat;
            }
            set
            {
                m_SAMLRequestFormat = value;
            }
        }

        
        public string SAMLSPIssuer
        {
            get
            {
                return m_SAMLSPIssuer;
            }
            set
            {
                m_SAMLSPIssuer = value;
            }
        }

        /// <summary>
        /// Safe for a null setting because of the null-conditional call. Only "exact", in any case,
        /// yields Exact; null, empty and every other text yield Minimum.
        /// </summary>
        public RenvivikCommon.SamlRequestAuthnContext SAMLComparisonModeEnum
        {
            get
            {
                var comparisonModeText = m_SAMLComparisonMode?.ToLowerInvariant();
                if (comparisonModeText == "exact")
                    return RenvivikCommon.SamlRequestAuthnContext.Exact;

                return RenvivikCommon.SamlRequestAuthnContext.Minimum;
            }
        }

        /// <summary>
        /// Write-only. The stored text is read back only through SAMLComparisonModeEnum.
        /// </summary>
        public string SAMLComparisonMode
        {
            set
            {
                m_SAMLComparisonMode = value;
            }
        }

        public string SAMLRequestedAuthnContexts
        {
            get { CheckCfgUrlParam();return m_SAMLRequestedAuthnContexts; }
            set { m_SAMLRequestedAuthnContexts = value; }
        }
        #endregion

        #region SSP
        /// <summary>
        /// Reflects the file selected by a "cfg" query value, because the getter calls
        /// CheckCfgUrlParam first.
        /// </summary>
        public bool MultiTenantApplicationFlag
        {
            get { CheckCfgUrlParam();return m_MultiTenantApplicationFlag; }
            set { m_MultiTenantApplicationFlag = value; }
        }
        #endregion
        /// <summary>
        /// The flag is derived from the name on every read, for example "RenvivikTest" gives true
        /// and "SynergyOne" gives false. The setter discards its value, so assigning it has no
        /// effect. DatabaseName triggers CheckCfgUrlParam, and a null database name would throw
        /// here.
        /// </summary>
        public bool SingleDatabaseFlag
        {
            get { return DatabaseName.ToLower().StartsWith("renvivik"); }
            set { }
        }

        public string DatabaseSchemaFinance
        {
            get { return m_DatabaseSchemaFinance; }
            set { m_DatabaseSchemaFinance = value; }
        }

        public bool PrefixDomainNameFlag
        {
            get { CheckCfgUrlParam();return m_PrefixDomainNameFlag; }
            set { m_PrefixDomainNameFlag = value; }
        }

        public bool IgnoreApproleFlag
        {
            get { CheckCfgUrlParam();return m_IgnoreApproleFlag; }
            set { m_IgnoreApproleFlag = value; }
        }

        #region Database pool
        /// <summary>
        /// Starts false. The pool bounds below default to 100 and 2 and are returned unchanged,
        /// with no range check.
        /// </summary>
        public bool DatabasePoolEnabledFlag
        {
            get { CheckCfgUrlParam();return m_DatabasePoolEnabledFlag; }
            set { m_DatabasePoolEnabledFlag = value; }
        }

        public int DatabasePoolSizeMax
        {
            get { CheckCfgUrlParam();return m_DatabasePoolSizeMax; }
            set { m_DatabasePoolSizeMax = value; }
        }

        public int DatabasePoolSizeMin
        {
            get { CheckCfgUrlParam();return m_DatabasePoolSizeMin; }
            set { m_DatabasePoolSizeMin = value; }
        }

        

        #endregion
        #region Multi-Subnet Failover
        public bool MultiSubnetFailoverEnabledFlag
        {
            get { CheckCfgUrlParam();return m_MultiSubnetFailoverEnabledFlag; }
            set { m_MultiSubnetFailoverEnabledFlag = value; }
        }
        #endregion

        #region SAML legacy
        /// <summary>
        /// Does not call CheckCfgUrlParam, so it keeps the value of the most recently loaded file.
        /// </summary>
        public bool UseSAMLLegacyFlag
        {
            get { return m_UseSAMLLegacyFlag; }
            set { m_UseSAMLLegacyFlag = value; }
        }
        #endregion


        /// <summary>
        /// These five slots hold text from the loaded file and start empty. Each getter re-checks
        /// the "cfg" query value first.
        /// </summary>
        public string AdditionalResource1
        {
            get { CheckCfgUrlParam();return m_AdditionalResource1; }
            set { m_AdditionalResource1 = value; }
        }

        public string AdditionalResource2
        {
            get { CheckCfgUrlParam();return m_AdditionalResource2; }
            set { m_AdditionalResource2 = value; }
        }

        public string AdditionalResource3
        {
            get { CheckCfgUrlParam(); return m_AdditionalResource3; }
            set { m_AdditionalResource3 = value; }
        }

        public string AdditionalResource4
        {
            get { CheckCfgUrlParam(); return m_AdditionalResource4; }
            set { m_AdditionalResource4 = value; }
        }

        public string AdditionalResource5
        {
            get { CheckCfgUrlParam(); return m_AdditionalResource5; }
            set { m_AdditionalResource5 = value; }
        }
        #region Recaptcha V3 
        /// <summary>
        /// These values start false or empty and follow the file selected by a "cfg" query value,
        /// because each getter calls CheckCfgUrlParam first.
        /// </summary>
        public bool RecaptchaEnabledFlag
        {
            get { CheckCfgUrlParam(); return m_RecaptchaEnabledFlag; }
            set { m_RecaptchaEnabledFlag = value; }
        }

        public string RecaptchaPrivateKey
        {
            get { CheckCfgUrlParam(); return m_RecaptchaPrivateKey; }
            set { m_RecaptchaPrivateKey = value; }
        }

        public string RecaptchaPublicKey
        {
            get { CheckCfgUrlParam(); return m_RecaptchaPublicKey; }
            set { m_RecaptchaPublicKey = value; }
        }

        public string RecaptchaUrlForVerification
        {
            get { CheckCfgUrlParam(); return m_RecaptchaUrlForVerification; }
            set { m_RecaptchaUrlForVerification = value; }
        }
        #endregion

        /// <summary>
        /// Reads 0 unless it is assigned, because its backing field has no initialiser.
        /// </summary>
        public int TokenHeartbeatRefreshMinutes
        {
            get { CheckCfgUrlParam(); return m_TokenHeartbeatRefreshMinutes; }
            set { m_TokenHeartbeatRefreshMinutes = value; }
        }
        /// <summary>
        /// An auto-property with no cfg check. It is false until assigned.
        /// </summary>
        public bool IssueInstant24hrFormat
        {
            get;set;
        }
    }
}
