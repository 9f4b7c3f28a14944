/*
 * Builds the list of configuration settings each application understands: each class adds
 * ConfigModel entries with a name, a default text and a ConfigType, then passes the loaded
 * name/value dictionary to LoadConfiguration. ConfigElementsWebBase adds the database entries and
 * the old-to-new key mappings in nodesToReplace, and the five classes derived from it add their
 * own entries on top. The order of construction matters: the base constructor adds and loads its
 * entries before the derived constructor adds its own and loads again. ConfigElementsSADT adds a
 * third step that sets a one-time button colour value after loading.
 */
using System.Collections.Generic;
using System.Linq;
namespace Renvivik.Configuration.Manager.Models
{
	/// <summary>
	/// Settings list for PelnoVio, the largest set here: report database and path, authentication
	/// modes with their explanatory Comment entries, web service, reCAPTCHA, SAML, Azure AD,
	/// database pool and TOTP keys, all added on top of the three base database entries.
	/// </summary>
	public class ConfigElementsPelnoVio : ConfigElementsWebBase
	{
		/// <summary>
		/// The base constructor runs first, so DatabaseServer, DatabaseName and
		/// DatabaseSchemaFinance are added and loaded before this body runs; this body then adds
		/// the class's own entries and calls LoadConfiguration a second time with the same
		/// dictionary.
		/// </summary>
		public ConfigElementsPelnoVio(Dictionary<string, string> loadedElements)
			: base(loadedElements)
		{
			// Adds this class's entries before the second LoadConfiguration call, so that call
			// sees the full list, base entries included.
			InitElements();
			// This is the second load for this object; the first came from the base constructor,
			// when only the base entries existed.
			LoadConfiguration(loadedElements);
		}

		/// <summary>
		/// Private and not virtual, so it does not replace the base class's private InitElements;
		/// each constructor calls the InitElements of its own class.
		/// </summary>
		private void InitElements()
		{
			// ReportDatabaseServer is an entry separate from the base DatabaseServer, both
			// defaulting to localhost, so each can be set on its own.
			configElements.Add(new ConfigModel("ReportDatabaseServer", "localhost", ConfigType.String));
			configElements.Add(new ConfigModel("ReportsPath", "C:\\Inetpub\\wwwroot\\Reports", ConfigType.String));
			// The default "B" is one of the codes described by the Mode…_Comment entries that
			// follow: B, S, W, WP, BP, WPI, STP, SAML, AAD and ADLookup.
			configElements.Add(new ConfigModel("AuthenticationMode", "B", ConfigType.String));
			// ConfigType.Comment entries carry explanatory text in their default instead of a
			// setting value; the _Comment suffix ties each one to the setting or mode it explains.
			configElements.Add(new ConfigModel("ModeB_Comment", "Both SQL And Windows - Default", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeS_Comment", "SQL Only", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeW_Comment", "Windows Only", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeWP_Comment", "Windows Only - requiring windows Password", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeBP_Comment", "Both requiring Password", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeWPI_Comment", "Impersonate another windows user requiring windows password", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeSTP_Comment", "Study Period anonymous Login eg when using the Study Period Web application - Note this login method will use OverrideUserName and OverridePassword", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeSAML_Comment", "SAML Based Single Sign On. Use third party SAML based Identity Provider (IdP). Required Fields - OverrideUserName, OverridePassword, SAMLLoginDestination, SAMLLoginX509CertificatePath, SAMLSPIssuer and SAMLLogoutDestination", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeAAD_Comment", "Use Azure Active Directory as Identity Provider (IdP).  If using mode AAD then value required for AADInstance, Tenant, SAMLLoginDestination, ClientId, AppResourceId and AppBaseAddress", ConfigType.Comment));
			configElements.Add(new ConfigModel("ModeADLookup_Comment", "Web Server does a Windows credentials check and if OK connect as the zRenvivik* User (OverrideUserName for PelnoVio, WebServiceSQLUserName for WebService)", ConfigType.Comment));
			// These three Boolean flags have an empty default text, while the later flags use
			// "False", "false" or "true".
			configElements.Add(new ConfigModel("ShowConnectionStringIfLoginErrorFlag", "", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ShowDetailedDBErrorsFlag", "", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ShowExceptionStackTraceFlag", "", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ConfigDescription", "", ConfigType.String));
			configElements.Add(new ConfigModel("LoginMessage", "", ConfigType.String));
			configElements.Add(new ConfigModel("HeaderColour", "#2B4E7F", ConfigType.String));
			configElements.Add(new ConfigModel("MenuColour", "#2B4E7F", ConfigType.String));
			configElements.Add(new ConfigModel("TitleImageLeftUrl", "images/RenvivikLogoWhiteTransparent.png", ConfigType.String));
			configElements.Add(new ConfigModel("TitleImageRightUrl", "images/PoweredByRenvivik201009.png", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceSQLUserName", "", ConfigType.String));
			// ConfigType.Password marks the secret half of a user name/password pair; the same
			// type is used below for the vendor, override, app role, UserFormSimple, SynAPI and
			// SAML certificate key passwords.
			configElements.Add(new ConfigModel("WebServiceSQLPassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("WebServiceDataSetName", "", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceDataTableName", "", ConfigType.String));
			configElements.Add(new ConfigModel("RenvivikWebServiceAuthorisationUrl", "http://authorisation.example/ClientWebService/WebServiceAuthorisation.asmx", ConfigType.String));
			configElements.Add(new ConfigModel("RenvivikWebServiceAuthorisationVendorTokenGuid", "", ConfigType.String));
			configElements.Add(new ConfigModel("RenvivikWebServiceAuthorisationVendorPassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("WebServiceAdministrationProductFlag", "", ConfigType.Boolean));
			configElements.Add(new ConfigModel("DomainNamePrefix", "", ConfigType.String));
			configElements.Add(new ConfigModel("DomainNamePrefix_Comment", "When using WPI or ADLookup authentication this setting can be used to allow users to enter only their windows name (eg jdoe instead of SCHOOL_DOMAIN\\jdoe). Note this Domain Name will be overwritten if an actual domain name is entered.", ConfigType.Comment));
			configElements.Add(new ConfigModel("OverrideUserName", "", ConfigType.String));
			configElements.Add(new ConfigModel("OverridePassword", "", ConfigType.Password));
			// The ModeSTP, ModeSAML and ModeADLookup comments above also name OverrideUserName and
			// OverridePassword, so those modes share this one pair.
			configElements.Add(new ConfigModel("OverrideUserName_Comment", "When using ADLookup, STP or SAML authentication mode, we need sql authentication and these credentials are used to connect to DB", ConfigType.Comment));
			configElements.Add(new ConfigModel("OverrideAppRole", "", ConfigType.String));
			configElements.Add(new ConfigModel("OverrideAppRolePassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("OverrideAppRole_Comment", "When using Study Period Student Sign In which is an anonymous login we want to limit the access to the DB and we do this by using an AppRole such as SYNSTUDY as opposed to the general SYNMAIN", ConfigType.Comment));
			configElements.Add(new ConfigModel("ConfigGroupSecurityGroupsCSV", "", ConfigType.String));
			configElements.Add(new ConfigModel("ConfigGroupSecurityGroupsCSV_Comment", "This is the ability to further reduce a user's security permissions. For example a teacher may be part of the ATTENDANCE,SUBSTITUTIONS,RESULTSENTRY security groups. This is fine in PelnoVio while entering attendances at school but when they log in from home the school wants to restrict them so they cannot enter ATTENDANCES. So the school admin can add SUBSTITUTIONS,RESULTSENTRY,FULLRIGHTS to this key and now teachers from home (using this instance of Renvivik cannot access Attendances).", ConfigType.Comment));
			configElements.Add(new ConfigModel("DefaultPage", "", ConfigType.String));
			configElements.Add(new ConfigModel("DefaultPage_Comment", "What is the default starting page when using these authentication credentials.", ConfigType.Comment));
			// This flag is Boolean with "False" here, while ConfigElementsWebService and
			// ConfigElementsCoreAPI declare it as String with "false".
			configElements.Add(new ConfigModel("MultiTenantApplicationFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("UserFormSimpleEnableQueryFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("UserFormSimpleSqlUserName", "", ConfigType.String));
			configElements.Add(new ConfigModel("UserFormSimpleSqlPassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("RecaptchaPublicKey", "", ConfigType.String));
			configElements.Add(new ConfigModel("RecaptchaPrivateKey", "", ConfigType.String));
			configElements.Add(new ConfigModel("RecaptchaEnabledFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("RecaptchaUrlForVerification", "https://www.google.com/recaptcha/api/verify", ConfigType.String));
			configElements.Add(new ConfigModel("PokeSsrsOnStartUpFlag", "False", ConfigType.Boolean));
			// Numeric settings such as this one and the pool sizes below are stored as
			// ConfigType.String text, for example "1800", "100" and "2"; nothing here checks that
			// they are numbers.
			configElements.Add(new ConfigModel("WebServiceMobileSqliteSessionSeconds", "1800", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceMobileSqlitePath", "", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceMobileEncryptionMode", "", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceMobileEncryptionMode_Comment", "(blank - default) = Negotiated; service accepts both encrypted and plain-text requests and will respond in the same encryption mode. 'True'=Service only accepts encrypted requests and will error if plain-text requests are received. 'False'=Service only accepts plain-text requests and will error if encrypted requests are received.", ConfigType.Comment));
			configElements.Add(new ConfigModel("SynAPIAddress", "https://localhost/RenvivikWcfService.svc", ConfigType.String));
			configElements.Add(new ConfigModel("SynAPIVendorTokenGUID", "", ConfigType.String));
			configElements.Add(new ConfigModel("SynAPIVendorPassword", "", ConfigType.Password));
			// The SAML entries from here cover the fields ModeSAML_Comment lists as required
			// (SAMLLoginDestination, SAMLLoginX509CertificatePath, SAMLSPIssuer,
			// SAMLLogoutDestination) plus binding and matching options that have fixed text
			// defaults.
			configElements.Add(new ConfigModel("SAMLLoginBinding", "REDIRECT", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLLogoutBinding", "REDIRECT", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLLoginDestination", "", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLLogoutDestination", "", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLLoginX509CertificatePath", "", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLLogoutX509CertificatePath", "", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLLogoutX509CertificatePrivateKeyPassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("SAMLSPIssuer", "", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLIDPUserHomePageUrl", "", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLComparisonMode", "minimum", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLRequestedAuthnContexts", "Password", ConfigType.String));
			configElements.Add(new ConfigModel("SAMLClaimAttributeName", "NameID", ConfigType.String));
			// The {0} in this default is a format placeholder; ModeAAD_Comment lists AADInstance
			// and Tenant among the values an AAD setup needs.
			configElements.Add(new ConfigModel("AADInstance", "https://login.windows.net/{0}", ConfigType.String));
			configElements.Add(new ConfigModel("Tenant", "school.onmicrosoft.com", ConfigType.String));
			configElements.Add(new ConfigModel("ClientId", "", ConfigType.String));
			configElements.Add(new ConfigModel("AppResourceId", "", ConfigType.String));
			configElements.Add(new ConfigModel("AppBaseAddress", "", ConfigType.String));
			// These four pool and failover entries are repeated with the same defaults in
			// ConfigElementsPelnoVioStudyPeriod and ConfigElementsWebService.
			configElements.Add(new ConfigModel("DatabasePoolEnabledFlag", "true", ConfigType.Boolean));
			configElements.Add(new ConfigModel("DatabasePoolSizeMax", "100", ConfigType.String));
			configElements.Add(new ConfigModel("DatabasePoolSizeMin", "2", ConfigType.String));
			configElements.Add(new ConfigModel("MultiSubnetFailoverEnabledFlag", "false", ConfigType.Boolean));
			configElements.Add(new ConfigModel("TOTPEnabledFlag", "false", ConfigType.Boolean));

			// Maps an older key name to its current one. The pair is ("PelnoVioLoginHttpUrl",
			// "SAMLSPIssuer"), and Dictionary.Add throws on a duplicate old name, which includes
			// names the base class already added.
			nodesToReplace.Add("PelnoVioLoginHttpUrl", "SAMLSPIssuer");
		}
	}

	/// <summary>
	/// A reduced PelnoVio-style set: authentication mode with only the STP comment, the error
	/// display flags, header and menu display settings, the override credentials, the default page
	/// and the pool settings.
	/// </summary>
	public class ConfigElementsPelnoVioStudyPeriod : ConfigElementsWebBase
	{
		/// <summary>
		/// Same two-stage order as ConfigElementsPelnoVio: the base constructor adds and loads the
		/// base entries, then these entries are added and LoadConfiguration runs again.
		/// </summary>
		public ConfigElementsPelnoVioStudyPeriod(Dictionary<string, string> loadedElements)
			: base(loadedElements)
		{
			InitElements();
			LoadConfiguration(loadedElements);
		}

		private void InitElements()
		{
			configElements.Add(new ConfigModel("AuthenticationMode", "B", ConfigType.String));
			configElements.Add(new ConfigModel("ModeSTP_Comment", "Study Period anonymous Login eg when using the Study Period Web application - Note this login method will use OverrideUserName and OverridePassword", ConfigType.Comment));
			configElements.Add(new ConfigModel("ShowConnectionStringIfLoginErrorFlag", "", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ShowDetailedDBErrorsFlag", "", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ShowExceptionStackTraceFlag", "", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ConfigDescription", "", ConfigType.String));
			configElements.Add(new ConfigModel("LoginMessage", "", ConfigType.String));
			configElements.Add(new ConfigModel("HeaderColour", "#2B4E7F", ConfigType.String));
			configElements.Add(new ConfigModel("MenuColour", "#2B4E7F", ConfigType.String));
			configElements.Add(new ConfigModel("TitleImageLeftUrl", "images/RenvivikLogoWhiteTransparent.png", ConfigType.String));
			configElements.Add(new ConfigModel("TitleImageRightUrl", "images/PoweredByRenvivik201009.png", ConfigType.String));
			// Kept because the ModeSTP_Comment text says STP login connects with OverrideUserName
			// and OverridePassword.
			configElements.Add(new ConfigModel("OverrideUserName", "", ConfigType.String));
			configElements.Add(new ConfigModel("OverridePassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("DefaultPage", "", ConfigType.String));
			// The text names StudyPeriodSignIn.aspx as the suggested DefaultPage value; it is the
			// default of this comment entry, and DefaultPage itself still defaults to empty.
			configElements.Add(new ConfigModel("DefaultPage_Comment", "What is the default starting page when using these authentication credentials. StudyPeriodSignIn.aspx", ConfigType.String));
			configElements.Add(new ConfigModel("MultiTenantApplicationFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("DatabasePoolEnabledFlag", "true", ConfigType.Boolean));
			configElements.Add(new ConfigModel("DatabasePoolSizeMax", "100", ConfigType.String));
			configElements.Add(new ConfigModel("DatabasePoolSizeMin", "2", ConfigType.String));
			configElements.Add(new ConfigModel("MultiSubnetFailoverEnabledFlag", "false", ConfigType.Boolean));
		}
	}

	/// <summary>
	/// Settings for the web service, which connects with WebServiceSQLUserName (default
	/// zRenvivikWebService).
	/// </summary>
	internal class ConfigElementsWebService : ConfigElementsWebBase
	{
		/// <summary>
		/// Adds the web service's account, encryption mode, pool and domain-prefix entries after
		/// the base constructor has added and loaded the database entries, then loads again.
		/// </summary>
		public ConfigElementsWebService(Dictionary<string, string> loadedElements)
			: base(loadedElements)
		{
			InitElements();
			LoadConfiguration(loadedElements);
		}

		private void InitElements()
		{
			configElements.Add(new ConfigModel("AuthenticationMode", "B", ConfigType.String));
			// PelnoVio's WebServiceSQLUserName defaults to empty, but this class gives it a
			// default account name; PelnoVio's ModeADLookup_Comment says the web service connects
			// as this user in ADLookup mode.
			configElements.Add(new ConfigModel("WebServiceSQLUserName", "zRenvivikWebService", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceSQLPassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("MultiTenantApplicationFlag", "false", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceMobileEncryptionMode", "0", ConfigType.String));
			configElements.Add(new ConfigModel("WebServiceMobileEncryptionMode_Comment", "(blank - default) = Negotiated; service accepts both encrypted and plain-text requests and will respond in the same encryption mode. 'True'=Service only accepts encrypted requests and will error if plain-text requests are received. 'False'=Service only accepts plain-text requests and will error if encrypted requests are received.", ConfigType.String));
			configElements.Add(new ConfigModel("DatabasePoolEnabledFlag", "true", ConfigType.Boolean));
			configElements.Add(new ConfigModel("DatabasePoolSizeMax", "100", ConfigType.String));
			configElements.Add(new ConfigModel("DatabasePoolSizeMin", "2", ConfigType.String));
			configElements.Add(new ConfigModel("MultiSubnetFailoverEnabledFlag", "false", ConfigType.Boolean));
			configElements.Add(new ConfigModel("DomainNamePrefix", "", ConfigType.String));
			configElements.Add(new ConfigModel("DomainNamePrefix_Comment", "When using WPI or ADLookup authentication this setting can be used to allow users to enter only their windows name (eg jdoe instead of SCHOOL_DOMAIN\\jdoe). Note this Domain Name will be overwritten if an actual domain name is entered.", ConfigType.Comment));
		}
	}

	/// <summary>
	/// The smallest set: only the SynCoreAPI account pair and the multi-tenant flag on top of the
	/// base database entries.
	/// </summary>
	internal class ConfigElementsCoreAPI : ConfigElementsWebBase
	{
		/// <summary>
		/// Same two-stage order as the other web classes: the base entries are loaded first, then
		/// these three are added and the dictionary is loaded again.
		/// </summary>
		public ConfigElementsCoreAPI(Dictionary<string, string> loadedElements)
			: base(loadedElements)
		{
			InitElements();
			LoadConfiguration(loadedElements);
		}

		private void InitElements()
		{
			configElements.Add(new ConfigModel("SynCoreAPIUserName", "zRenvivikCoreAPI", ConfigType.String));
			configElements.Add(new ConfigModel("SynCoreAPIPassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("MultiTenantApplicationFlag", "false", ConfigType.String));
		}
	}

	/// <summary>
	/// Settings for the terminal named by the TerminalHeaderText default: database and Crystal
	/// database accounts, printers, SMTP mail, screen message texts, and font, colour and logo
	/// options.
	/// </summary>
	public class ConfigElementsSADT : ConfigElementsWebBase
	{
		/// <summary>
		/// Runs three steps in order: add entries, load values, then InitialiseAnyXMLKeys, which
		/// reads the flag value left after loading and so has to come last.
		/// </summary>
		public ConfigElementsSADT(Dictionary<string, string> loadedElements)
			: base(loadedElements)
		{
			InitElements();
			LoadConfiguration(loadedElements);
			InitialiseAnyXMLKeys();
		}

		/// <summary>
		/// Adds entries only; the one-time button colour step is left to InitialiseAnyXMLKeys,
		/// which runs after loading.
		/// </summary>
		private void InitElements()
		{
			// The default comes from Environment.MachineName when the object is built, so it
			// differs from computer to computer.
			configElements.Add(new ConfigModel("TerminalID", System.Environment.MachineName, ConfigType.String));
			configElements.Add(new ConfigModel("DatabaseUserName", "zSynArrivalDepartureTerminal", ConfigType.String));
			configElements.Add(new ConfigModel("DatabasePassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("CrystalDatabaseDSN", "SynergyOne", ConfigType.String));
			configElements.Add(new ConfigModel("CrystalDatabaseName", "SynergyOne", ConfigType.String));
			configElements.Add(new ConfigModel("CrystalDatabaseUserName", "zCrystal", ConfigType.String));
			configElements.Add(new ConfigModel("CrystalDatabasePassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("ReceiptPrinter", "", ConfigType.String));
			configElements.Add(new ConfigModel("LinePrinter", "", ConfigType.String));
			configElements.Add(new ConfigModel("SMTPServerName", "smtp.school.com.au", ConfigType.String));
			configElements.Add(new ConfigModel("SMTPServerUserName", "", ConfigType.String));
			configElements.Add(new ConfigModel("SMTPServerPassword", "", ConfigType.Password));
			configElements.Add(new ConfigModel("SMTPPortNumber", "25", ConfigType.String));
			configElements.Add(new ConfigModel("SMTPMailPriority", "High", ConfigType.String));
			configElements.Add(new ConfigModel("FromEmailAddress", "", ConfigType.String));
			configElements.Add(new ConfigModel("CcEmailAddress", "", ConfigType.String));
			configElements.Add(new ConfigModel("BccEmailAddress", "", ConfigType.String));
			configElements.Add(new ConfigModel("SendErrorsToEmailAddress", "", ConfigType.String));
			configElements.Add(new ConfigModel("TerminalHeaderText", "Arrival / Departure Terminal", ConfigType.String));
			configElements.Add(new ConfigModel("WelcomeMessageText", "Welcome, please scan your Student ID card...", ConfigType.String));
			// The {GoodMorningOrAfternoonGreetings} and {StudentName} tokens are part of the
			// stored text; nothing in this file replaces them.
			configElements.Add(new ConfigModel("SignInOrOutMessageText", "{GoodMorningOrAfternoonGreetings} {StudentName}.  Please indicate whether you would like to Sign In or Out?", ConfigType.String));
			configElements.Add(new ConfigModel("SignInBackMessageText", "{GoodMorningOrAfternoonGreetings} {StudentName}.  Welcome Back!", ConfigType.String));
			configElements.Add(new ConfigModel("SignInReasonMessageText", "{StudentName}, please select your reason for late arrival.", ConfigType.String));
			configElements.Add(new ConfigModel("SignOutReasonMessageText", "{StudentName}, please select your reason for early departure.", ConfigType.String));
			configElements.Add(new ConfigModel("SignInBackReasonMessageText", "{StudentName}, please select your reason for return from absence.", ConfigType.String));
			configElements.Add(new ConfigModel("SignInOrOutCompletedMessageText", "Please don't forget to collect your receipt {StudentName}.  Have a nice day!", ConfigType.String));
			configElements.Add(new ConfigModel("InvalidIDMessageText", "The information scanned is invalid.  Please try again shortly.", ConfigType.String));
			configElements.Add(new ConfigModel("SystemErrorMessageText", "Unfortunately the system has encountered an error.  Please try again later.", ConfigType.String));
			configElements.Add(new ConfigModel("ShowStudentMessagePictureBoxFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("HeaderFontName", "Verdana", ConfigType.String));
			// Font sizes are point values stored as text, for example "14.25", under
			// ConfigType.String.
			configElements.Add(new ConfigModel("HeaderFontSizePoint", "14.25", ConfigType.String));
			configElements.Add(new ConfigModel("HeaderFontColour", "White", ConfigType.String));
			configElements.Add(new ConfigModel("HeaderFontStyleBoldFlag", "True", ConfigType.Boolean));
			configElements.Add(new ConfigModel("HeaderFontStyleItalicFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("FooterFontName", "Verdana", ConfigType.String));
			configElements.Add(new ConfigModel("FooterFontSizePoint", "14.25", ConfigType.String));
			configElements.Add(new ConfigModel("FooterFontColour", "White", ConfigType.String));
			configElements.Add(new ConfigModel("FooterFontStyleBoldFlag", "True", ConfigType.Boolean));
			configElements.Add(new ConfigModel("FooterFontStyleItalicFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("MessageFontName", "Verdana", ConfigType.String));
			configElements.Add(new ConfigModel("MessageFontSizePoint", "11.25", ConfigType.String));
			configElements.Add(new ConfigModel("MessageFontColour", "Black", ConfigType.String));
			configElements.Add(new ConfigModel("MessageFontStyleBoldFlag", "True", ConfigType.Boolean));
			configElements.Add(new ConfigModel("MessageFontStyleItalicFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ClockFontName", "Verdana", ConfigType.String));
			configElements.Add(new ConfigModel("ClockFontSizePoint", "14.25", ConfigType.String));
			configElements.Add(new ConfigModel("ClockFontColour", "Black", ConfigType.String));
			configElements.Add(new ConfigModel("ClockFontStyleBoldFlag", "True", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ClockFontStyleItalicFlag", "True", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ButtonFontName", "Verdana", ConfigType.String));
			configElements.Add(new ConfigModel("ButtonFontSizePoint", "12", ConfigType.String));
			configElements.Add(new ConfigModel("ButtonFontColour", "Blue", ConfigType.String));
			configElements.Add(new ConfigModel("ButtonFontStyleBoldFlag", "True", ConfigType.Boolean));
			configElements.Add(new ConfigModel("ButtonFontStyleItalicFlag", "False", ConfigType.Boolean));
			configElements.Add(new ConfigModel("BackgroundColour", "SteelBlue", ConfigType.String));
			configElements.Add(new ConfigModel("ShowShoolLogoFlag", "True", ConfigType.Boolean));
			configElements.Add(new ConfigModel("DebugFlag", "False", ConfigType.Boolean));
			// Added with default "False"; it records whether ButtonFontColour has been given its
			// one-time value by InitialiseAnyXMLKeys.
			configElements.Add(new ConfigModel("ButtonFontColourInitialisedFlag", "False", ConfigType.Boolean));
			// The ConfigModel constructor leaves Value null, so Value is set to "False" here;
			// unless loading changes it, InitialiseAnyXMLKeys then sees "False" and runs its
			// one-time step.
			configElements.Find(x => x.Name == "ButtonFontColourInitialisedFlag").Value = "False";
		}

		/// <summary>
		/// After a run the flag is "True", so a second call changes nothing. For example, if the
		/// flag is "False" after loading, ButtonFontColour becomes "Blue" and the flag's Default
		/// and Value become "True"; if the flag is "True", nothing changes.
		/// </summary>
		public void InitialiseAnyXMLKeys()
		{
			// The == test is exact and case-sensitive, so a Value of "false" or null does not
			// match and the step is skipped.
			if (configElements.Find(x => x.Name == "ButtonFontColourInitialisedFlag").Value == "False")
			{
				// Overwrites whatever ButtonFontColour value was loaded with the same "Blue" used
				// as its default.
				configElements.Find(x => x.Name == "ButtonFontColour").Value = "Blue";
				// Both Default and Value are set to "True", so the flag's default also reads as
				// already initialised from here on.
				configElements.Find(x => x.Name == "ButtonFontColourInitialisedFlag").Default = "True";
				configElements.Find(x => x.Name == "ButtonFontColourInitialisedFlag").Value = "True";
			}
		}
	}

	/// <summary>
	/// Shared base of every settings class above: adds the database server, name and finance schema
	/// entries and the old-to-new key name mappings for the SAML settings.
	/// </summary>
	public class ConfigElementsWebBase : ConfigElementBase
	{
		/// <summary>
		/// Runs after ConfigElementBase's constructor; configElements and nodesToReplace, which
		/// this class uses but does not declare, come from ConfigElementBase or its bases.
		/// </summary>
		public ConfigElementsWebBase(Dictionary<string, string> loadedElements)
		{
			InitElements();
			LoadConfiguration(loadedElements);
		}

		/// <summary>
		/// Private, so a derived class's InitElements of the same name neither replaces nor calls
		/// it; it runs only from this constructor.
		/// </summary>
		private void InitElements()
		{
			// No derived class adds these three names again, so DatabaseServer defaults to
			// localhost and DatabaseName to empty for all of them.
			configElements.Add(new ConfigModel("DatabaseServer", "localhost", ConfigType.String));
			configElements.Add(new ConfigModel("DatabaseName", "", ConfigType.String));
			configElements.Add(new ConfigModel("DatabaseSchemaFinance", "finance", ConfigType.String));

			// Each pair maps an older key name to the current one, for example "SAMLSSOHttpUrl" to
			// "SAMLLoginDestination"; the three targets are SAML entries that only
			// ConfigElementsPelnoVio declares.
			nodesToReplace.Add("SAMLSSOHttpUrl", "SAMLLoginDestination");
			nodesToReplace.Add("SAMLLogoutHttpUrl", "SAMLLogoutDestination");
			nodesToReplace.Add("SAMLX509CertificatePath", "SAMLLoginX509CertificatePath");
		}
	}
}
