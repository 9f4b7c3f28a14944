/*
 * Loads one XML configuration file into a settings object and serves its values through properties
 * that many interfaces group. The directory comes from a settings object or the registry helper.
 * The file name comes from defaults, app settings or a "cfg" query string value, and assigning a
 * new name to FileName reads the file with DataSet.ReadXml and passes its first row to the base
 * class's LoadRecord. Most getters call CheckCfgUrlParam first, so a web request carrying a
 * different cfg value reloads the whole object from that file before the value is returned, and
 * the cached decrypted passwords are cleared on that switch. Encrypted values go through one of
 * two decrypt helpers, chosen by SingleDatabaseFlag, which depends on the loaded database name.
 */
namespace Renvivik.Model
{
	using System.Configuration;
	using System.Data;
	using System.IO;
	using System.Reflection;
	using System.Web;
	using Extensions;
	using Interface;
	using Renvivik.Common;
	using Renvivik.Utilities;
	using AuthenticationMethodEnum = Renvivik.Common.RenvivikCommon.AuthenticationMethodEnum;
	using SamlBinding = Renvivik.Common.RenvivikCommon.SamlBinding;
	using SamlRequestAuthnContext = Renvivik.Common.RenvivikCommon.SamlRequestAuthnContext;
	/// <summary>
	/// This class manages the Renvivik.xml configuration file
	/// The public properties of this class such as AuthenticationMode
	/// are driven from the settings in the Renvivik.xml config file
	/// </summary>
	public class ConfigFileRecord : RenvivikBaseRecord, IConfigFileDatabase, IConfigFileSynergyOne, IConfigFileSynergyOneFinance,
	                                IConfigFileSynergyOneMedia,
	                                IConfigFileDatabaseCommon, IApproleOverride,
	                                IConfigFileReport,
	                                IConfigFileWebService, IConfigFileDebug, IConfigFileRecaptcha, IConfigFileWeb, IConfigSAML, IConfigFileSettings, IConfigFileLoggingCredentials,
	                                System.ComponentModel.INotifyPropertyChanged
	{
		#region Member Variables

		private const string __PelnoVioEsentFilename = "PelnoVioEsent";

		/// <summary>
		/// Like the other initialised fields below, this holds its default only until LoadRecord
		/// fills values from the file's first row.
		/// </summary>
		private bool m_MultiTenantApplicationFlag = false;

		private bool m_FinancePermissionFlag = false;
		private bool m_ShowDetailedDBErrorsFlag = false;
		private bool m_ShowConnectionStringIfLoginErrorFlag = false;

		private string m_ReportsPath = "";
		private string m_ReportPasswordDecrypted = "";

		private string m_ReportFinanceUserName = "";
		private string m_ReportFinancePassword = "";
		private string m_ReportFinancePasswordDecrypted = "";
		private bool m_ShowExceptionStackTraceFlag = false;
		private bool m_ShowExceptionLoadedModulesFlag = false;

		private string m_SAMLLoginDestination;
		private string m_SAMLLogoutHttpUrl;
		private string m_SAMLLoginX509CertificatePath;
		private string m_SAMLLogoutX509CertificatePath;
		private string m_SAMLLogoutX509CertificatePrivateKeyPassword;
		private string m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted;
		private string m_SAMLIDPUserHomePageUrl;
		private bool m_UseSAMLLegacyFlag;
		private string m_SAMLRequestFormat;
		private string m_SAMLComparisonMode;
		private string m_PelnoVioLoginHttpUrl;
		private string m_SAMLClaimAttributeName;
		private string m_SAMLSPIssuer;
		private string m_SignatureAlgorithm;

		private bool m_SSRSEnabledFlag;

		private bool _PokeSsrsOnStartUpFlag;

		private bool m_RecaptchaEnabledFlag;

		private bool m_WebServiceSecureRequestOnlyFlag;
		private bool m_WebServiceMobileLocalDbEnabledFlag;
		private string m_WebServiceDataSetName;
		private string m_WebServiceDataTableName;
		private bool m_WebServiceAdministrationProductFlag;

		private bool m_TOTPEnabledFlag;

		private bool m_MultiSubnetFailoverEnabledFlag;

		/// <summary>
		/// Name as last assigned, with or without the .xml extension; while it is empty nothing has
		/// been loaded, and the FileName getter reports the default name instead.
		/// </summary>
		private string m_FileName = "";
		private string m_Directory = "";
		/// <summary>
		/// Path of the file actually read, set by LoadFromFile; it stays empty until the first load
		/// and can point into the application root when the fallback there was used.
		/// </summary>
		private string m_FullFileName = "";
		/// <summary>
		/// Server and database defaults used until the file supplies values; DatabaseName also
		/// decides SingleDatabaseFlag, so the default "SynergyOne" means separate finance and media
		/// databases.
		/// </summary>
		private string m_DatabaseServer = "localhost";
		private string m_DatabaseName = "SynergyOne";
		private string m_DatabaseNameFinance = "SynergyOneFinance";
		private string m_DatabaseNameMedia = "SynergyOneMedia";

		private string m_ReportDatabaseServer = "";

		/// <summary>
		/// Connection pool settings handed out as read; nothing here checks that the minimum stays
		/// at or below the maximum.
		/// </summary>
		private bool m_DatabasePoolEnabledFlag = true;
		private int m_DatabasePoolSizeMax = 100;
		private int m_DatabasePoolSizeMin = 2;
		private string m_DatabaseSchemaFinance = "finance";
		/// <summary>
		/// The default "B" maps to StandardUseConnectionAccount in AuthenticationMethod.
		/// </summary>
		private string m_AuthenticationModeStr = "B";

		private string m_LoginMessage = "";
		private string m_ConfigDescription = "";
		private string m_MenuColour = "";
		private string m_HeaderColour = "";

		private string m_ReportUserName = "";
		private string m_ReportPassword = "";
		private string m_TitleImageLeftUrl = "images/hdr1.jpg";
		private string m_TitleImageRightUrl = "images/hdr2.gif";

		private string m_WebServiceSQLUserName = "";
		private string m_WebServiceSQLPassword = "";
		private string m_WebServiceSQLPasswordDecrypted = "";

		private string m_OriginalWebServiceSQLUserName = "";
		private string m_OriginalWebServiceSQLPasswordDecrypted = "";
		private string m_OriginalWebServiceSQLServerName = "";

		private string m_DomainNamePrefix = "";
		private string m_OverrideUserName = "";
		private string m_OverridePassword = "";

		private string m_OverrideAppRole = "";
		private string m_OverrideAppRolePassword = "";

		private string m_ConfigGroupSecurityGroupsCSV = "";

		private string m_DefaultPage = "";

		private string m_SAMLLoginBinding = "";
		private string m_SAMLLogoutBinding = "";
		private string m_SAMLRequestedAuthnContexts = "";

		private string m_SSRSURL = "";

		private string m_RecaptchaPublicKey = "";
		private string m_RecaptchaPrivateKey = "";
		private string m_RecaptchaUrlForVerification = "";

		private string m_WebServiceRegSQLUserName = "";
		private string m_WebServiceRegSQLPassword = "";
		private string m_WebServiceMobileLocalDbLocation = "";
		/// <summary>
		/// Session length in seconds for the mobile SQLite store; 1800 is thirty minutes.
		/// </summary>
		private int _webServiceMobileSqliteSessionSeconds = 1800;
		private string _webServiceMobileSqlitePath = "";

		private string m_RenvivikWebServiceAuthorisationUrl = "";

		private string m_RenvivikWebServiceAuthorisationVendorTokenGuid = "";
		private string m_RenvivikWebServiceAuthorisationVendorPassword = "";

		private string m_SynAPIAddress = string.Empty;

		private string m_SynAPIVendorTokenGUID = string.Empty;

		private string m_SynAPIVendorPassword = string.Empty;

		/// <summary>
		/// Type handed to LoadRecord on each load; the second constructor replaces it, and
		/// LoadFromFile falls back to this class if it is null.
		/// </summary>
		private System.Type typeToBeReflected = typeof(ConfigFileRecord);

		private string m_DatabaseUserName = string.Empty;
		private string m_DatabasePassword = string.Empty;

		private string m_DatabaseUserNameFin = string.Empty;
		private string m_DatabasePasswordFin = string.Empty;

		private string m_AADInstance = string.Empty;

		private string m_Tenant = string.Empty;

		private string m_ClientId = string.Empty;

		private string m_AppResourceId = string.Empty;

		private string m_AppBaseAddress = string.Empty;

		private string m_WebServiceMobileEncryptionMode = string.Empty;

		private string m_SynCoreAPIUserName = string.Empty;
		private string m_SynCoreAPIPassword = string.Empty;
		private string m_SynCoreAPIPasswordDecrypted = string.Empty;

		#endregion

		/// <summary>
		/// This method creates a Config file object and loads in the 
		/// values from the Synergyts.xml config file
		/// 
		/// Enhancement 1:
		///	The Configfile directory can also be overridden by an entry in the registry e.g.
		///
		/// For Development
		///Computer\HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Renvivik\PelnoVio
		///
		///Name: Config File Directory
		///Type: String
		///Data: c://Renvivik/Program/PelnoVio/Config
		/// </summary>
		public ConfigFileRecord(System.ComponentModel.PropertyChangedEventHandler propertyChanged = null,
		                        ConfigFileSetting configFileSetting = null)
		{
			// An empty settings object lets the lookups below read its members without separate
			// null checks.
			if (configFileSetting == null)
			{
				configFileSetting = new ConfigFileSetting();
			}

			// Attached before the FileName assignment at the end of the constructor, so the
			// handler is already in place when the file loads.
			if (propertyChanged != null)
			{
				this.PropertyChanged += propertyChanged;
			}

			// Set before FileName triggers the load, so these act as defaults that the loaded
			// record can overwrite.
			RecaptchaEnabledFlag = false;
			RecaptchaPrivateKey = "";
			RecaptchaPublicKey = "";
			RecaptchaUrlForVerification = "https://www.google.com/recaptcha/api/verify";

			// A directory given in the settings object wins; otherwise the registry-based
			// directory is used.
			m_Directory = configFileSetting.defaultConfigFileDirectory.IIsNullOrEmpty() ? GetConfigFileDirectory() : configFileSetting.defaultConfigFileDirectory;

			var configFileName = configFileSetting.defaultConfigFileName.IIsNullOrEmpty() ? "Renvivik" : configFileSetting.defaultConfigFileName;

			// Precedence runs from the settings object's app-settings name, to the
			// "RenvivikConfigFileName" app setting, to the default name; for example, an empty
			// settings object plus an app setting of "site2" gives "site2".
			var configFileNameFromSettings = configFileSetting.appSettingsConfigFileName.IIsNullOrEmpty() ? ConfigurationManager.AppSettings["RenvivikConfigFileName"] : configFileSetting.appSettingsConfigFileName;
			configFileName = !configFileNameFromSettings.IIsNullOrEmpty() ? configFileNameFromSettings : configFileName;

			try
			{
				// A cfg query value overrides every earlier choice, so "?cfg=test" selects
				// test.xml. An empty "?cfg=" sets the name to "", which the FileName setter
				// ignores, so no file is loaded.
				if (HttpContext.Current != null && HttpContext.Current.Request.QueryString.Get("cfg") != null)
				{
					// Reading Request can throw when no request is available, for example during
					// application start; the catch then keeps the name chosen above.
					configFileName = HttpContext.Current.Request.QueryString.Get("cfg");
				}
			}
			catch (System.Exception)
			{
				// ignored
			}

			// m_FileName is still empty here, so any non-empty name passes the setter's change
			// check and LoadFromFile runs now; a load failure escapes the constructor.
			this.FileName = configFileName;
		}
		
		/// <summary>
		/// Takes its directory only from the registry and its name only from app settings, ignoring
		/// the cfg query at construction; the type is stored first because the FileName assignment
		/// below loads the file using it.
		/// </summary>
		public ConfigFileRecord(System.Type typeToBeReflected)
		{
			this.typeToBeReflected = typeToBeReflected;
			m_Directory = GetConfigFileDirectory();

			string defaultFileName = "Renvivik";
			if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["RenvivikConfigFileName"]))
			{
				defaultFileName = ConfigurationManager.AppSettings["RenvivikConfigFileName"];
			}
			this.FileName = defaultFileName;
		}

		/// <summary>
		/// This method refreshes the properties from the Config file 
		/// </summary>
		public void Refresh()
		{
			// Re-reads the file under the current name and directory; unlike a FileName change, it
			// does not clear the cached decrypted passwords.
			LoadFromFile();
		}

		private void LoadFromFile()
		{
			System.Data.DataSet ds = new System.Data.DataSet();
			try
			{
				// Lowercases, strips every ".xml" and then appends one, so "Site.XML" and "site"
				// both become "site.xml". The lowering happens before Replace, so an upper-case
				// extension is stripped too.
				var configFileName = $"{m_FileName.ToString().ToLower().Replace(".xml", string.Empty)}.xml";
				m_FullFileName = System.IO.Path.Combine(m_Directory, configFileName);

				// Rejects names such as "..\\other" that resolve outside m_Directory; the
				// exception is caught below and rethrown with the path in its message.
				if (!IsInsideDirectory(m_Directory, m_FullFileName))
				{
					throw new System.ApplicationException("The config file name must refer to a file inside the config directory.");
				}

				// Check if cfg file exists in application root
				if (!System.IO.File.Exists(m_FullFileName))
				{
					string appRoot = System.AppDomain.CurrentDomain.BaseDirectory;
					string appRootFile = System.IO.Path.Combine(appRoot, configFileName);
					if (IsInsideDirectory(appRoot, appRootFile) && System.IO.File.Exists(appRootFile))
					{
						m_FullFileName = appRootFile;
					}
				}

				// Logging works here even during construction, because the static logger is
				// initialised before any instance is built.
				_log.DebugFormat("Using config file in: [{0}]", m_FullFileName);

				// ReadXml turns the file's elements into tables; a missing or malformed file
				// throws and is wrapped just below.
				ds.ReadXml(m_FullFileName);
			}
			catch (System.Exception ex)
			{
				// Every failure in the block, including the directory check, surfaces as one
				// ApplicationException carrying the attempted path.
				throw new System.ApplicationException("There was a problem accessing the " + m_FullFileName + " config file. " + ex.Message);
			}

			// Only the first row of the first table is used. An empty table leaves every property
			// at its previous value and skips validation.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				var typeToLoad = typeof(ConfigFileRecord);
				if (typeToBeReflected != null)
				{
					typeToLoad = typeToBeReflected;
				}

				// LoadRecord belongs to the base class and receives the row together with the type
				// it should map it onto.
				LoadRecord(ds.Tables[0].Rows[0], typeToLoad);

				// Runs only after a row was loaded, so it checks values from the file just read.
				this.ValidateConfigModel();
			}
		}

		/// <summary>
		/// Normalises both paths with GetFullPath and then compares prefixes without regard to
		/// case. For example, directory "C:\\Cfg" with path "C:\\Cfg\\..\\x.xml" gives "C:\\x.xml",
		/// which lacks the "C:\\Cfg\\" prefix, so the result is false. An empty directory means the
		/// current working directory.
		/// </summary>
		private static bool IsInsideDirectory(string directory, string path)
		{
			string baseDirectory = System.IO.Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
			// The trailing separator stops a sibling such as "C:\\CfgOther\\a.xml" from matching
			// the base "C:\\Cfg".
			if (!baseDirectory.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			{
				baseDirectory += System.IO.Path.DirectorySeparatorChar;
			}
			string fullPath = System.IO.Path.GetFullPath(path);
			return fullPath.StartsWith(baseDirectory, System.StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Only logs an error and lets loading continue; DatabasePassword is filled in this class
		/// by the OverridePassword setter.
		/// </summary>
		private void ValidateConfigModel()
		{
			// Covers both the SAML and SAMLAAD modes, unlike SAMLAuthenticationFlag, which covers
			// only SAML.
			if (this.AuthenticationMethod.IIsIn(AuthenticationMethodEnum.SAML, AuthenticationMethodEnum.SAMLAAD)
			    && this.DatabasePassword.IIsNullOrEmpty())
			{
				_log.Error("Database main user password cannot be empty in config file.");
			}
		}

		/// <summary>
		/// If  the ?cfg= query string paramenter is passed 
		/// then this method sets the FileName accordingly
		/// </summary>
		private void CheckCfgUrlParam()
		{
			//If we are in a WebService Call - then just return
			if (HttpContext.Current == null)
			{
				// Outside a web request there is no query string, so the loaded file stays as it
				// is.
				return;
			}

			// A cfg value equal to the current name makes the FileName setter do nothing, so
			// repeated getter calls within one request cost only the query lookup. A different
			// value reloads the file and clears the decrypted caches. If that load throws, the
			// catch below swallows the error, leaving m_FileName at the new value while the
			// properties keep what the previous load set.
			try
			{
				if (HttpContext.Current.Request.QueryString.Get("cfg") != null)
				{
					string strConfigFileName = HttpContext.Current.Request.QueryString.Get("cfg");
					FileName = strConfigFileName;
				}
			}
			catch
			{
				//don't do anything - so that if call frm app in outside of Web Environment - it won't break
			}
		}

		/// <summary>
		/// This method works out the default config file directory
		/// This can either be stored: 
		/// 1) In the regisitery
		/// 2) The website root /config directory
		/// </summary>
		private string GetConfigFileDirectory()
		{
			// Asks the registry helper for the "Config File Directory" value under PelnoVio,
			// passing a fallback path.
			string directory = (RenvivikRegistryUtils.GetRegistryValue(@"PelnoVio", "Config File Directory", @"C:\InetPub\wwwRoot\PelnovioCfg")).ToString();
			// Appends a backslash so the value always ends in one, for example "D:\\Cfg" becomes
			// "D:\\Cfg\\".
			if (!directory.EndsWith("\\"))
			{
				directory += "\\";
			}
			return directory;
		}

		public string LoggingUserName { get; set; }
		public string LoggingUserPassword { get; set; }

		/// <summary>
		/// Decrypted on every read, with no cache; the helper is picked by SingleDatabaseFlag like
		/// every other decrypted value here.
		/// </summary>
		public string LoggingUserPasswordDecrypted
		{
			get
			{
				if (!this.SingleDatabaseFlag)
				{
					return RenvivikEncryptUtils.Decrypt(this.LoggingUserPassword);
				}
				else
				{
					// The single-database form uses SynDecrypt with a fixed key string, the same
					// one each decrypting member below passes.
					return RenvivikEncryptUtils.SynDecrypt(this.LoggingUserPassword, "{00000000-0000-0000-0000-000000000000}");
				}
			}
		}

		public string FinanceEntityDescription { get; set; } = "";

		#region file name information
		public string FileName
		{
			get
			{
				// Can reload the object from a new cfg file before answering; an empty stored name
				// reports the default name.
				CheckCfgUrlParam();
				return !string.IsNullOrEmpty(m_FileName) ? m_FileName : "Renvivik";
			}
			set
			{
				// Null, empty or unchanged values are ignored, so setting the same name again
				// never re-reads the file; Refresh does that.
				if (!string.IsNullOrEmpty(value) && m_FileName != value)
				{
					m_FileName = value;
					// Clears the decrypted caches before reloading, so their getters decrypt the
					// new file's values on next use rather than returning the old file's results.
					m_ReportPasswordDecrypted = "";
					m_ReportFinancePasswordDecrypted = "";
					m_WebServiceSQLPasswordDecrypted = "";
					m_SynCoreAPIPasswordDecrypted = "";
					LoadFromFile();
				}
			}
		}

		public string FullFileName
		{
			get
			{
				// Calling CheckCfgUrlParam first means a pending cfg switch has already updated
				// this path before it is returned.
				CheckCfgUrlParam();
				return m_FullFileName;
			}
		}

		public string Directory
		{
			get
			{
				CheckCfgUrlParam();
				return m_Directory;
			}
			set
			{
				// A new directory triggers a load only when no file name has been set yet;
				// otherwise it takes effect on the next Refresh or name change.
				m_Directory = value;
				if (string.IsNullOrEmpty(m_FileName))
				{
					FileName = "Renvivik";
				}
			}
		}

		public string DatabaseServer
		{
			get
			{
				CheckCfgUrlParam();
				return m_DatabaseServer;
			}
			set
			{
				// Values pass through ITrim before they are stored; the finance and media servers
				// read this same field.
				m_DatabaseServer = value.ITrim();
			}
		}

		public string DatabaseServerFinance
		{
			get
			{
				CheckCfgUrlParam();
				// Finance and media have no server setting of their own and always return the main
				// database server.
				return m_DatabaseServer;
			}
		}

		public string DatabaseServerMedia
		{
			get
			{
				CheckCfgUrlParam();
				return m_DatabaseServer;
			}
		}

		public string DatabaseName
		{
			get
			{
				CheckCfgUrlParam();
				return m_DatabaseName;
			}
			set
			{
				m_DatabaseName = value.ITrim();
			}
		}

		public string DatabaseNameFinance
		{
			get
			{
				CheckCfgUrlParam();
				// In single-database mode the finance name collapses to the main DatabaseName,
				// whatever the file's finance entry says; the media name below follows the same
				// rule.
				if (!this.SingleDatabaseFlag)
				{
					return m_DatabaseNameFinance;
				}
				else
				{
					return this.m_DatabaseName;
				}
			}
			set
			{
				m_DatabaseNameFinance = value.ITrim();
			}
		}

		public string DatabaseNameMedia
		{
			get
			{
				CheckCfgUrlParam();
				if (!this.SingleDatabaseFlag)
				{
					return m_DatabaseNameMedia;
				}
				else
				{
					return this.m_DatabaseName;
				}
			}
			set
			{
				m_DatabaseNameMedia = value.ITrim();
			}
		}

		public string ReportDatabaseServer
		{
			get
			{
				CheckCfgUrlParam();
				return m_ReportDatabaseServer;
			}
			set
			{
				m_ReportDatabaseServer = value.ITrim();
			}
		}

		/// <summary>
		/// This will be set by the config file record
		/// </summary>
		public bool DatabasePoolEnabledFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_DatabasePoolEnabledFlag;
			}
			set
			{
				m_DatabasePoolEnabledFlag = value;
			}
		}

		/// <summary>
		/// The Maximum Connection Pool size to have in the windows connection pool
		/// </summary>
		public int DatabasePoolSizeMax
		{
			get
			{
				CheckCfgUrlParam();
				return m_DatabasePoolSizeMax;
			}
			set
			{
				m_DatabasePoolSizeMax = value;
			}
		}

		/// <summary>
		/// The minimum Connection Pool size to have in the windows connection pool
		/// </summary>
		public int DatabasePoolSizeMin
		{
			get
			{
				CheckCfgUrlParam();
				return m_DatabasePoolSizeMin;
			}
			set
			{
				m_DatabasePoolSizeMin = value;
			}
		}

		/// <summary>
		/// Flag option that indicates that this is a multi tenant site that has different schemas in the same database
		/// </summary>
		public bool MultiTenantApplicationFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_MultiTenantApplicationFlag;
			}
			set
			{
				m_MultiTenantApplicationFlag = value;
			}
		}

		public bool MultiSubnetFailoverEnabledFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_MultiSubnetFailoverEnabledFlag;
			}
			set
			{
				m_MultiSubnetFailoverEnabledFlag = value;
			}
		}

		/// <summary>
		/// Flag option that indicates that this is a single database application
		/// </summary>
		public bool SingleDatabaseFlag
		{
			get
			{
				// True when the database name, lowercased, begins with "renvivik"; for example,
				// "RenvivikProd" gives true and the default "SynergyOne" gives false. It reads
				// through the DatabaseName getter, so it can also trigger a cfg reload.
				return this.DatabaseName.ToLower().StartsWith("renvivik");
			}
		}

		public string DatabaseSchemaFinance
		{
			get
			{
				return m_DatabaseSchemaFinance;
			}
			set
			{
				m_DatabaseSchemaFinance = value;
			}
		}

		public bool FinancePermissionFlag
		{
			get
			{
				return m_FinancePermissionFlag;
			}
			set
			{
				m_FinancePermissionFlag = value;
			}
		}

		#endregion

		#region Authentiation Mode Information

		public string AuthenticationMode
		{
			get
			{
				CheckCfgUrlParam();
				return m_AuthenticationModeStr;
			}
			set
			{
				m_AuthenticationModeStr = value;
			}
		}

		public AuthenticationMethodEnum AuthenticationMethod
		{
			get
			{
				CheckCfgUrlParam();
				try
				{
					// Matching ignores case, so "BP" maps to
					// StandardUseConnectionAccountEncryptPw. Unknown codes fall to the default
					// case, and a null mode string makes ToLower throw, which the catch turns into
					// the same default.
					switch (m_AuthenticationModeStr.ToLower())
					{
						case "w":
							return AuthenticationMethodEnum.WindowsAuthentication;
						case "s":
							return AuthenticationMethodEnum.SqlLogInAuthentication;
						case "b":
							return AuthenticationMethodEnum.StandardUseConnectionAccount;
						case "bp":
							return AuthenticationMethodEnum.StandardUseConnectionAccountEncryptPw;
						case "wp":
							return AuthenticationMethodEnum.AutoLogUserIntoDb;
						case "wpi":
							return AuthenticationMethodEnum.AutoLogUserIntoDbWi;
						case "stp":
							return AuthenticationMethodEnum.StandardRequiresUserAndPw;
						case "saml":
							return AuthenticationMethodEnum.SAML;
						case "samlaad":
							return AuthenticationMethodEnum.SAMLAAD;
						case "adlookup":
							return AuthenticationMethodEnum.ADLookup;
						default:
							return AuthenticationMethodEnum.StandardUseConnectionAccount;
					}
				}
				catch
				{
					return AuthenticationMethodEnum.StandardUseConnectionAccount;
				}
			}
		}
		#endregion

		public bool SAMLAuthenticationFlag
		{
			get
			{
				// False for SAMLAAD even though that mode is also SAML-based.
				return AuthenticationMethod == AuthenticationMethodEnum.SAML;
			}
		}

		public bool ShowDetailedDBErrorsFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_ShowDetailedDBErrorsFlag;
			}
			set
			{
				m_ShowDetailedDBErrorsFlag = value;
			}
		}

		/// <summary>
		/// Whether to display connection string for errors
		/// </summary>
		public bool ShowConnectionStringIfLoginErrorFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_ShowConnectionStringIfLoginErrorFlag;
			}
			set
			{
				m_ShowConnectionStringIfLoginErrorFlag = value;
			}
		}

		public string LoginMessage
		{
			get
			{
				CheckCfgUrlParam();
				return m_LoginMessage;
			}
			set
			{
				m_LoginMessage = value;
			}
		}

		/// <summary>
		/// Description of the current config file being used.
		/// If description is empty - and FileName is Different to Renvivik.xml
		/// </summary>
		public string ConfigDescription
		{
			get
			{
				CheckCfgUrlParam();

				// A non-default file with no description reports its name in brackets; for
				// example, FileName "site2" gives "[site2]". The comparison is exact after
				// lowering, so "Renvivik.xml" is also treated as non-default.
				if (this.FileName.ToLower() != "renvivik" && string.IsNullOrEmpty(m_ConfigDescription))
				{
					return string.Format("[{0}]", this.FileName);
				}

				return m_ConfigDescription;
			}
			set
			{
				m_ConfigDescription = value;
			}
		}

		public string MenuColour
		{
			get
			{
				CheckCfgUrlParam();
				return m_MenuColour;
			}
			set
			{
				m_MenuColour = value;
			}
		}

		public string HeaderColour
		{
			get
			{
				CheckCfgUrlParam();
				return m_HeaderColour;
			}
			set
			{
				m_HeaderColour = value;
			}
		}

		#region Reporting Configuration

		public string ReportsPath
		{
			get
			{
				CheckCfgUrlParam();
				return m_ReportsPath;
			}
			set
			{
				m_ReportsPath = value;
			}
		}

		public string ReportUserName
		{
			get
			{
				CheckCfgUrlParam();
				return m_ReportUserName;
			}
			set
			{
				m_ReportUserName = value;
			}
		}

		public string ReportPassword
		{
			get
			{
				CheckCfgUrlParam();
				return m_ReportPassword;
			}
			set
			{
				m_ReportPassword = value;
			}
		}

		public string ReportPasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();
				// Decrypts once and caches the result; the cache is cleared on a file switch or
				// replaced through the setter. An empty decrypted result is not kept, so it is
				// recomputed on every read.
				if (string.IsNullOrEmpty(m_ReportPasswordDecrypted))
				{
					m_ReportPasswordDecrypted = SingleDatabaseFlag
						? RenvivikEncryptUtils.SynDecrypt(m_ReportPassword, "{00000000-0000-0000-0000-000000000000}")
						: RenvivikEncryptUtils.Decrypt(m_ReportPassword);
				}
				return m_ReportPasswordDecrypted;
			}
			set
			{
				m_ReportPasswordDecrypted = value;
			}
		}

		public string ReportFinanceUserName
		{
			get
			{
				CheckCfgUrlParam();
				return m_ReportFinanceUserName;
			}
			set
			{
				m_ReportFinanceUserName = value;
			}
		}

		public string ReportFinancePassword
		{
			get
			{
				CheckCfgUrlParam();
				return m_ReportFinancePassword;
			}
			set
			{
				m_ReportFinancePassword = value;
			}
		}

		public string ReportFinancePasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();
				// Same lazy cache as ReportPasswordDecrypted, cleared by the same FileName change.
				if (string.IsNullOrEmpty(m_ReportFinancePasswordDecrypted))
				{
					m_ReportFinancePasswordDecrypted = SingleDatabaseFlag
						? RenvivikEncryptUtils.SynDecrypt(m_ReportFinancePassword, "{00000000-0000-0000-0000-000000000000}")
						: RenvivikEncryptUtils.Decrypt(m_ReportFinancePassword);
				}
				return m_ReportFinancePasswordDecrypted;
			}
			set
			{
				m_ReportFinancePasswordDecrypted = value;
			}
		}

		public string TitleImageLeftUrl
		{
			get
			{
				CheckCfgUrlParam();
				return m_TitleImageLeftUrl;
			}
			set
			{
				m_TitleImageLeftUrl = value;
			}
		}

		public string TitleImageRightUrl
		{
			get
			{
				CheckCfgUrlParam();
				return m_TitleImageRightUrl;
			}
			set
			{
				m_TitleImageRightUrl = value;
			}
		} 
		#endregion

		#region Webservice Configuration

		/// <summary>
		/// This is the SQL UserName for the Store procedure registration login
		/// registration login should have read/write access to the WebServiceAuthorisation 
		/// and read access to Info_UserRegistrationUser2 view in the database
		/// </summary>
		public string WebServiceRegSQLUserName
		{
			get
			{
				CheckCfgUrlParam();
				// A missing value is an error at read time rather than at load time, so the
				// exception surfaces wherever the name is first needed.
				if (string.IsNullOrEmpty(m_WebServiceRegSQLUserName))
				{
					var message = "Missing WebServiceRegSQLUserName Renvivik.xml config value.";
					if (string.IsNullOrEmpty(this.m_WebServiceSQLPassword))
					{
						message = "Missing WebServiceRegSQLUserName and WebServiceSQLPassword Renvivik.xml config value";
					}

					// The reported location combines the registry-based directory with FileName,
					// not m_Directory or the resolved full path.
					message += $"Config location: {System.IO.Path.Combine(this.GetConfigFileDirectory(), this.FileName)}";
					throw new System.ApplicationException(message);
				}
				return m_WebServiceRegSQLUserName;
			}
			set
			{
				m_WebServiceRegSQLUserName = value;
			}
		}

		/// <summary>
		/// This is the SQL Password for the Store procedure registration login
		/// registration login should have read/write access to the WebServiceAuthorisation 
		/// and read access to Info_UserRegistrationUser2 view in the database
		/// </summary>
		public string WebServiceRegSQLPassword
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceRegSQLPassword;
			}
			set
			{
				m_WebServiceRegSQLPassword = value;
			}
		}

		/// <summary>
		/// This is the decrypted SQL Password for the Store procedure registration login
		/// registration login should have read/write access to the WebServiceAuthorisation 
		/// and read access to Info_UserRegistrationUser2 view in the database
		/// </summary>
		public string WebServiceRegSQLPasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();
				// Decrypted on every read, with no cache and no empty check.
				if (!this.SingleDatabaseFlag)
				{
					return RenvivikEncryptUtils.Decrypt(this.m_WebServiceRegSQLPassword);
				}
				else
				{
					return RenvivikEncryptUtils.SynDecrypt(this.m_WebServiceRegSQLPassword, "{00000000-0000-0000-0000-000000000000}");
				}
			}
		}

		public string WebServiceSQLUserName
		{
			get
			{
				CheckCfgUrlParam();
				// Throws instead of returning an empty name; the message also mentions the
				// password when both are blank.
				if (string.IsNullOrEmpty(m_WebServiceSQLUserName))
				{
					string strMessage = "Missing WebServiceSQLUserName Renvivik.xml config value";

					if (string.IsNullOrEmpty(this.m_WebServiceSQLPassword))
					{
						strMessage = "Missing WebServiceSQLUserName and WebServiceSQLPassword Renvivik.xml config value";
					}
					throw new System.ApplicationException(strMessage);
				}
				return m_WebServiceSQLUserName;
			}
			set
			{
				m_WebServiceSQLUserName = value;
			}
		}

		/// <summary>
		/// Original WebService SQL UserName - to be used for guest login for FMS Service
		/// </summary>
		public string OriginalWebServiceSQLUserName
		{
			get
			{
				return m_OriginalWebServiceSQLUserName;
			}
			set
			{
				m_OriginalWebServiceSQLUserName = value;
			}
		}

		/// <summary>
		/// Original WebService SQL UserName - to be used for guest login for FMS Service
		/// </summary>
		public string OriginalWebServiceSQLPasswordDecrypted
		{
			get
			{
				return m_OriginalWebServiceSQLPasswordDecrypted;
			}
			set
			{
				m_OriginalWebServiceSQLPasswordDecrypted = value;
			}
		}

		/// <summary>
		/// Original WebService SQL Server Name - to be used for guest login for FMS Service
		/// </summary>
		public string OriginalWebServiceSQLServerName
		{
			get
			{
				return m_OriginalWebServiceSQLServerName;
			}
			set
			{
				m_OriginalWebServiceSQLServerName = value;
			}
		}

		public string WebServiceSQLPassword
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceSQLPassword;
			}
			set
			{
				m_WebServiceSQLPassword = value;
			}
		}

		public string WebServiceSQLPasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();
				// Decrypts only when nothing is cached and an encrypted value exists, so an empty
				// encrypted password gives "" without calling a decrypt helper.
				if (m_WebServiceSQLPasswordDecrypted.Length == 0 && m_WebServiceSQLPassword.Length > 0)
				{
					m_WebServiceSQLPasswordDecrypted = SingleDatabaseFlag ? RenvivikEncryptUtils.SynDecrypt(m_WebServiceSQLPassword, "{00000000-0000-0000-0000-000000000000}") : RenvivikEncryptUtils.Decrypt(m_WebServiceSQLPassword);
				}
				return m_WebServiceSQLPasswordDecrypted;
			}
			set
			{
				m_WebServiceSQLPasswordDecrypted = value;
			}
		}

		public bool ShowExceptionStackTraceFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_ShowExceptionStackTraceFlag;
			}
			set
			{
				m_ShowExceptionStackTraceFlag = value;
			}
		}

		public bool ShowExceptionLoadedModulesFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_ShowExceptionLoadedModulesFlag;
			}
			set
			{
				m_ShowExceptionLoadedModulesFlag = value;
			}
		}

		/// <summary>
		/// This is the domain prefix for the Guest User in the Loggin System.
		/// </summary>
		public string DomainNamePrefix
		{
			get
			{
				CheckCfgUrlParam();
				return m_DomainNamePrefix;
			}
			set
			{
				m_DomainNamePrefix = value;
			}
		}

		/// <summary>
		/// this is the UserName that the webservice uses for guest logins
		/// </summary>
		public string OverrideUserName
		{
			get
			{
				CheckCfgUrlParam();
				return m_OverrideUserName;
			}
			set
			{
				m_OverrideUserName = value;
				// Also sets DatabaseUserName, which is how the override login reaches the main
				// connection fields.
				this.DatabaseUserName = value;
			}
		}

		/// <summary>
		/// this is the encrypted Password that the webservice uses for Guest logins
		/// </summary>
		public string OverridePassword
		{
			get
			{
				CheckCfgUrlParam();
				return m_OverridePassword;
			}
			set
			{
				m_OverridePassword = value;
				// Decrypts at the moment of assignment using SingleDatabaseFlag as it stands then,
				// so the right helper is chosen only if DatabaseName already holds its loaded
				// value. An empty value clears DatabasePassword.
				this.DatabasePassword = !string.IsNullOrEmpty(value)
					? SingleDatabaseFlag
						? RenvivikEncryptUtils.SynDecrypt(value, "{00000000-0000-0000-0000-000000000000}")
						: RenvivikEncryptUtils.Decrypt(value)
					: string.Empty;
			}
		}

		/// <summary>
		/// this is the decrypted Password that the webservice uses for guest logins
		/// </summary>
		public string OverridePasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();
				// Decrypts on every read, without the empty check that
				// OverrideAppRolePasswordDecrypted has.
				return SingleDatabaseFlag ? RenvivikEncryptUtils.SynDecrypt(m_OverridePassword, "{00000000-0000-0000-0000-000000000000}") : RenvivikEncryptUtils.Decrypt(m_OverridePassword);
			}
		}

		/// <summary>
		/// This is the webservices overrider application role name.
		/// </summary>
		public string OverrideAppRole
		{
			get
			{
				CheckCfgUrlParam();
				return m_OverrideAppRole;
			}
			set
			{
				m_OverrideAppRole = value;
			}
		}

		/// <summary>
		/// This is the webservices overrider application role password .
		/// </summary>
		public string OverrideAppRolePassword
		{
			get
			{
				CheckCfgUrlParam();
				return m_OverrideAppRolePassword;
			}
			set
			{
				m_OverrideAppRolePassword = value;
			}
		}

		public string OverrideAppRolePasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();

				string decryptedValue = "";
				// An empty stored password returns "" without calling a decrypt helper.
				if (!string.IsNullOrEmpty(m_OverrideAppRolePassword))
				{
					decryptedValue = SingleDatabaseFlag ? RenvivikEncryptUtils.SynDecrypt(m_OverrideAppRolePassword, "{00000000-0000-0000-0000-000000000000}") : RenvivikEncryptUtils.Decrypt(m_OverrideAppRolePassword);
				}
				return decryptedValue;
			}
		}

		/// <summary>
		/// This is the CSV List of security groups that are permitted to have access to the config file editor
		/// </summary>
		public string ConfigGroupSecurityGroupsCSV
		{
			get
			{
				CheckCfgUrlParam();
				return m_ConfigGroupSecurityGroupsCSV;
			}
			set
			{
				m_ConfigGroupSecurityGroupsCSV = value;
			}
		}

		/// <summary>
		/// This is the page where a user will go when they start off PelnoVio
		/// </summary>
		public string DefaultPage
		{
			get
			{
				CheckCfgUrlParam();
				return m_DefaultPage;
			}
			set
			{
				m_DefaultPage = value;
			}
		}

		public SamlBinding SAMLLoginBindingEnum
		{
			get
			{
				// Matching ignores case, so "POST" gives HttpPost; "redirect", an empty value and
				// anything else give HttpRedirect. The logout binding below follows the same rule.
				switch (this.m_SAMLLoginBinding.ToLower())
				{
					case "post":
						return SamlBinding.HttpPost;
					case "redirect":
						return SamlBinding.HttpRedirect;
					default:
						return SamlBinding.HttpRedirect;
				}
			}
		}

		/// <summary>
		/// Write-only, so the loader can set it; callers read the parsed SAMLLoginBindingEnum
		/// instead.
		/// </summary>
		public string SAMLLoginBinding { set { m_SAMLLoginBinding = value; } }

		public string SAMLLoginDestination { get { CheckCfgUrlParam(); return m_SAMLLoginDestination; } set { m_SAMLLoginDestination = value; } }

		public SamlBinding SAMLLogoutBindingEnum
		{
			get
			{
				switch (this.m_SAMLLogoutBinding.ToLower())
				{
					case "post":
						return SamlBinding.HttpPost;
					case "redirect":
						return SamlBinding.HttpRedirect;
					default:
						return SamlBinding.HttpRedirect;
				}
			}
		}

		public string SAMLLogoutBinding { set { m_SAMLLogoutBinding = value; } }

		/// <summary>
		/// This getter skips CheckCfgUrlParam, so it returns the value from whichever file was
		/// loaded last; SAMLSPIssuer and the database credential properties behave the same way.
		/// </summary>
		public string SAMLLogoutDestination { get { return this.m_SAMLLogoutHttpUrl; } set { this.m_SAMLLogoutHttpUrl = value; } }

		public string SAMLLoginX509CertificatePath { get { CheckCfgUrlParam(); return m_SAMLLoginX509CertificatePath; } set { m_SAMLLoginX509CertificatePath = value; } }

		public bool UseSAMLLegacyFlag { get { CheckCfgUrlParam(); return m_UseSAMLLegacyFlag; } set { m_UseSAMLLegacyFlag = value; } }

		public string SAMLLogoutX509CertificatePath { get { CheckCfgUrlParam(); return m_SAMLLogoutX509CertificatePath; } set { m_SAMLLogoutX509CertificatePath = value; } }

		public string SAMLIDPUserHomePageUrl { get { CheckCfgUrlParam(); return m_SAMLIDPUserHomePageUrl; } set { m_SAMLIDPUserHomePageUrl = value; } }

		public SamlRequestAuthnContext SAMLComparisonModeEnum
		{
			get
			{
				CheckCfgUrlParam();
				// The null-conditional lowering makes a missing value fall to BestMatch; only
				// "exact" in any case selects Exact.
				var loweredComparisonMode = m_SAMLComparisonMode?.ToLowerInvariant();
				switch (loweredComparisonMode)
				{
					case "exact":
						return SamlRequestAuthnContext.Exact;
					default:
						return SamlRequestAuthnContext.BestMatch;
				}
			}
		}

		public string SAMLComparisonMode { set { m_SAMLComparisonMode = value; } }

		public string SAMLRequestedAuthnContexts
		{
			get
			{
				CheckCfgUrlParam();
				// Falls back to "Password" when no contexts are configured.
				return !m_SAMLRequestedAuthnContexts.IIsNullOrEmpty()
					? m_SAMLRequestedAuthnContexts
					: "Password";
			}
			set
			{
				m_SAMLRequestedAuthnContexts = value; // comma separate many
			}
		}

		public string SAMLLogoutX509CertificatePrivateKeyPassword
		{
			get
			{
				CheckCfgUrlParam();
				return m_SAMLLogoutX509CertificatePrivateKeyPassword;
			}
			set
			{
				m_SAMLLogoutX509CertificatePrivateKeyPassword = value;
			}
		}

		public string SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();
				// Always decrypts from the encrypted field on read; an empty encrypted value gives
				// "".
				return !m_SAMLLogoutX509CertificatePrivateKeyPassword.IIsNullOrEmpty()
					? SingleDatabaseFlag ? RenvivikEncryptUtils.SynDecrypt(m_SAMLLogoutX509CertificatePrivateKeyPassword, "{00000000-0000-0000-0000-000000000000}") : RenvivikEncryptUtils.Decrypt(m_SAMLLogoutX509CertificatePrivateKeyPassword)
					: "";
			}
			set
			{
				m_SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted = value;
			}
		}

		public string SAMLRequestFormat { get { CheckCfgUrlParam(); return m_SAMLRequestFormat; } set { m_SAMLRequestFormat = value; } }

		public string PelnoVioLoginHttpUrl { get { CheckCfgUrlParam(); return m_PelnoVioLoginHttpUrl; } set { m_PelnoVioLoginHttpUrl = value; } }

		public string SAMLSPIssuer { get { return m_SAMLSPIssuer; } set { m_SAMLSPIssuer = value; } }

		public string SAMLClaimAttributeName { get { CheckCfgUrlParam(); return m_SAMLClaimAttributeName; } set { m_SAMLClaimAttributeName = value; } }

		public string SignatureAlgorithm { get { CheckCfgUrlParam(); return m_SignatureAlgorithm; } set { m_SignatureAlgorithm = value; } }

		public bool SSRSEnabledFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_SSRSEnabledFlag;
			}
			set
			{
				m_SSRSEnabledFlag = value;
			}
		}

		public string SSRSURL
		{
			get
			{
				CheckCfgUrlParam(); return m_SSRSURL;
			}
			set
			{
				m_SSRSURL = value;
			}
		}

		public string RecaptchaPublicKey
		{
			get
			{
				CheckCfgUrlParam();
				return m_RecaptchaPublicKey;
			}
			set
			{
				m_RecaptchaPublicKey = value;
			}
		}

		public string RecaptchaPrivateKey
		{
			get
			{
				CheckCfgUrlParam();
				return m_RecaptchaPrivateKey;
			}
			set
			{
				m_RecaptchaPrivateKey = value;
			}
		}

		public bool RecaptchaEnabledFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_RecaptchaEnabledFlag;
			}
			set
			{
				m_RecaptchaEnabledFlag = value;
			}
		}

		public string RecaptchaUrlForVerification
		{
			get
			{
				CheckCfgUrlParam();
				return m_RecaptchaUrlForVerification;
			}
			set
			{
				m_RecaptchaUrlForVerification = value;
			}
		}

		public bool WebServiceSecureRequestOnlyFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceSecureRequestOnlyFlag;
			}
			set
			{
				m_WebServiceSecureRequestOnlyFlag = value;
			}
		}
		public bool WebServiceMobileLocalDbEnabledFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceMobileLocalDbEnabledFlag;
			}
			set
			{
				m_WebServiceMobileLocalDbEnabledFlag = value;
			}
		}

		public bool TOTPEnabledFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_TOTPEnabledFlag;
			}
			set
			{
				m_TOTPEnabledFlag = value;
			}
		}

		public string WebServiceMobileLocalDbLocation
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceMobileLocalDbLocation;
			}
			set
			{
				m_WebServiceMobileLocalDbLocation = value;
			}
		}

		public int WebServiceMobileSqliteSessionSeconds
		{
			get
			{
				CheckCfgUrlParam();
				return _webServiceMobileSqliteSessionSeconds;
			}
			set
			{
				_webServiceMobileSqliteSessionSeconds = value;
			}
		}

		public string WebServiceMobileSqlitePath
		{
			get
			{
				CheckCfgUrlParam();
				return _webServiceMobileSqlitePath;
			}
			set
			{
				_webServiceMobileSqlitePath = value;
			}
		}

		public string WebServiceDataSetName
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceDataSetName;
			}
			set
			{
				m_WebServiceDataSetName = value;
			}
		}
		public string WebServiceDataTableName
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceDataTableName;
			}
			set
			{
				m_WebServiceDataTableName = value;
			}
		}

		public string RenvivikWebServiceAuthorisationUrl
		{
			get
			{
				CheckCfgUrlParam();
				return m_RenvivikWebServiceAuthorisationUrl;
			}
			set
			{
				m_RenvivikWebServiceAuthorisationUrl = value;
			}
		}

		public string RenvivikWebServiceAuthorisationVendorTokenGuid
		{
			get
			{
				CheckCfgUrlParam();
				return m_RenvivikWebServiceAuthorisationVendorTokenGuid;
			}
			set
			{
				m_RenvivikWebServiceAuthorisationVendorTokenGuid = value;
			}
		}

		public string RenvivikWebServiceAuthorisationVendorPassword
		{
			get
			{
				CheckCfgUrlParam();
				// The getter returns the decrypted form while the setter stores the encrypted text
				// exactly as given, so reading and writing this property deal in different forms.
				if (!this.SingleDatabaseFlag)
				{
					return RenvivikEncryptUtils.Decrypt(this.m_RenvivikWebServiceAuthorisationVendorPassword);
				}

				return RenvivikEncryptUtils.SynDecrypt(this.m_RenvivikWebServiceAuthorisationVendorPassword,
				                                         "{00000000-0000-0000-0000-000000000000}");
			}
			set
			{
				m_RenvivikWebServiceAuthorisationVendorPassword = value;
			}
		}

		public bool WebServiceAdministrationProductFlag
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceAdministrationProductFlag;
			}
			set
			{
				m_WebServiceAdministrationProductFlag = value;
			}
		}

		public bool PokeSsrsOnStartUpFlag
		{
			get
			{
				CheckCfgUrlParam();
				return _PokeSsrsOnStartUpFlag;
			}
			set
			{
				_PokeSsrsOnStartUpFlag = value;
			}
		}

		#endregion

		#region Webservice Configuration (New)
		public string SynAPIAddress
		{
			get
			{
				CheckCfgUrlParam();
				return this.m_SynAPIAddress;
			}
			set
			{
				this.m_SynAPIAddress = value;
			}
		}

		public string SynAPIVendorTokenGUID
		{
			get
			{
				CheckCfgUrlParam();
				return this.m_SynAPIVendorTokenGUID;
			}
			set
			{
				this.m_SynAPIVendorTokenGUID = value;
			}
		}

		public string SynAPIVendorPassword
		{
			get
			{
				CheckCfgUrlParam();
				// As with the authorisation vendor password, reads return decrypted text while
				// writes store the encrypted form.
				if (!this.SingleDatabaseFlag)
				{
					return RenvivikEncryptUtils.Decrypt(this.m_SynAPIVendorPassword);
				}

				return RenvivikEncryptUtils.SynDecrypt(this.m_SynAPIVendorPassword,
				                                         "{00000000-0000-0000-0000-000000000000}");
			}
			set
			{
				this.m_SynAPIVendorPassword = value;
			}
		}
		#endregion

		public string DatabaseUserName
		{
			// These credentials bypass CheckCfgUrlParam; in this class the username is filled by
			// the OverrideUserName setter.
			get { return m_DatabaseUserName; }
			set { m_DatabaseUserName = value; }
		}

		public string DatabasePassword
		{
			get { return m_DatabasePassword; }
			set { m_DatabasePassword = value; }
		}

		public string DatabaseUserNameFin
		{
			get { return m_DatabaseUserNameFin; }
			set { m_DatabaseUserNameFin = value; }
		}

		public string DatabasePasswordFin
		{
			get { return m_DatabasePasswordFin; }
			set { m_DatabasePasswordFin = value; }
		}


		public string AADInstance
		{
			get { CheckCfgUrlParam(); return m_AADInstance; }
			set { m_AADInstance = value; }
		}

		public string Tenant
		{
			get { CheckCfgUrlParam(); return m_Tenant; }
			set { m_Tenant = value; }
		}

		public string ClientId
		{
			get { CheckCfgUrlParam(); return m_ClientId; }
			set { m_ClientId = value; }
		}

		public string AppResourceId
		{
			get { CheckCfgUrlParam(); return m_AppResourceId; }
			set { m_AppResourceId = value; }
		}

		public string AppBaseAddress
		{
			get { CheckCfgUrlParam(); return m_AppBaseAddress; }
			set { m_AppBaseAddress = value; }
		}

		public string WebServiceMobileEncryptionMode
		{
			get
			{
				CheckCfgUrlParam();
				return m_WebServiceMobileEncryptionMode;
			}
			set
			{
				m_WebServiceMobileEncryptionMode = value;
			}
		}

		public string SynCoreAPIUserName
		{
			get { return m_SynCoreAPIUserName; }
			set { m_SynCoreAPIUserName = value; }
		}

		public string SynCoreAPIPassword
		{
			get { return m_SynCoreAPIPassword; }
			set { m_SynCoreAPIPassword = value; }
		}

		public string SynCoreAPIPasswordDecrypted
		{
			get
			{
				CheckCfgUrlParam();
				// Lazily decrypted and cached like the report passwords; the FileName setter
				// clears this cache when the file changes.
				if (string.IsNullOrEmpty(m_SynCoreAPIPasswordDecrypted))
				{
					m_SynCoreAPIPasswordDecrypted = SingleDatabaseFlag
						? RenvivikEncryptUtils.SynDecrypt(m_SynCoreAPIPassword, "{00000000-0000-0000-0000-000000000000}")
						: RenvivikEncryptUtils.Decrypt(m_SynCoreAPIPassword);
				}

				return m_SynCoreAPIPasswordDecrypted;
			}
			set { m_SynCoreAPIPasswordDecrypted = value; }
		}


		#region INotifyPropertyChanged Members

		/// <summary>
		/// CallerMemberName supplies the calling property's name when no argument is given.
		/// </summary>
		private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Handlers can also be attached through the first constructor's parameter, which does so
		/// before the first load.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#endregion

		public bool IssueInstant24hrFormat { get; set; }

        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
}
