/*
 * Splits the settings of the config file into interfaces, one per area: the main, finance and
 * media databases, web look and SAML sign-in, web-service accounts, reports and debug output.
 * IConfigFileDatabase joins the four database interfaces and IConfigFileWeb extends IConfigSAML,
 * so a caller can ask for one narrow area or for a whole group. Members with only a getter cannot
 * be changed through these interfaces; the others can also be set. Two interfaces declare no
 * members.
 */
using Renvivik.Common;

namespace Renvivik.Interface
{
    /// <summary>
    /// The config file (Renvivik.xml) seen as a whole.
    /// </summary>
    public interface IConfigFileSettings
    {
        /// <summary>
        /// The only member that describes the file itself rather than a setting in it.
        /// </summary>
        string FileName { get; set; }
    }

    /// <summary>
    /// Main database of the installation.
    /// </summary>
    public interface IConfigFileSynergyOne
    {
        string DatabaseServer { get; set; }
        string DatabaseName { get; set; }
        /// <summary>
        /// The report server sits beside the main server, and like it can be set.
        /// </summary>
        string ReportDatabaseServer { get; set; }
    }

    public interface IConfigFileSynergyOneFinance
    {
        string DatabaseServerFinance { get; }
        string DatabaseNameFinance { get; }
    }

    public interface IConfigFileSynergyOneMedia
    {
        string DatabaseServerMedia { get; }
        string DatabaseNameMedia { get; }
    }

    public interface IConfigFileDatabaseCommon
    {
        /// <summary>
        /// An enum, unlike the text AuthenticationMode of IConfigFileDatabase; both are exposed.
        /// </summary>
        RenvivikCommon.AuthenticationMethodEnum AuthenticationMethod { get; }
    }

    /// <summary>
    /// Database settings of the config file: servers, databases, credentials, pooling, mode.
    /// </summary>
    public interface IConfigFileDatabase : IConfigFileSynergyOne, IConfigFileSynergyOneFinance, IConfigFileSynergyOneMedia, IConfigFileDatabaseCommon
    {
        string AuthenticationMode { get; }
        /// <summary>
        /// These two flags have the same names and types as in IApprole and
        /// IConnectionPropertiesReadOnly.
        /// </summary>
        bool SingleDatabaseFlag { get; }
        bool MultiTenantApplicationFlag { get; }
        bool MultiSubnetFailoverEnabledFlag { get; }
        /// <summary>
        /// The main and finance databases each have their own user name and password pair.
        /// </summary>
        string DatabaseUserName { get; set; }
        string DatabasePassword { get; set; }
        string DatabaseUserNameFin { get; set; }
        string DatabasePasswordFin { get; set; }
        string DatabaseSchemaFinance { get; }
        bool FinancePermissionFlag { get; set; }
        string FinanceEntityDescription { get; set; }
        string DomainNamePrefix { get; }
        string OverrideUserName { get; }
        string OverridePasswordDecrypted { get; }
        /// <summary>
        /// Same names and types as IApproleOverride's two members, so a class implementing both
        /// interfaces can serve them with one pair of properties.
        /// </summary>
        string OverrideAppRole { get; }
        string OverrideAppRolePasswordDecrypted { get; }
        /// <summary>
        /// Pool settings are read-only here; nothing in these interfaces relates the minimum to the
        /// maximum.
        /// </summary>
        bool DatabasePoolEnabledFlag { get; }
        int DatabasePoolSizeMax { get; }
        int DatabasePoolSizeMin { get; }
    }

    /// <summary>
    /// SAML 2.0 service-provider settings: bindings, destinations, certificates.
    /// </summary>
    public interface IConfigSAML
    {
        /// <summary>
        /// Login and logout each have their own binding, destination and certificate path.
        /// </summary>
        RenvivikCommon.SamlBinding SAMLLoginBindingEnum { get; }
        string SAMLLoginDestination { get; }
        string SAMLLoginX509CertificatePath { get; }
        string SAMLClaimAttributeName { get; }
        string SAMLSPIssuer { get; }
        string SAMLRequestFormat { get; }
        RenvivikCommon.SamlRequestAuthnContext SAMLComparisonModeEnum { get; }
        string SAMLRequestedAuthnContexts { get; }
        RenvivikCommon.SamlBinding SAMLLogoutBindingEnum { get; }
        string SAMLLogoutDestination { get; }
        string SAMLLogoutX509CertificatePath { get; }
        /// <summary>
        /// The private key password is exposed both as stored and decrypted.
        /// </summary>
        string SAMLLogoutX509CertificatePrivateKeyPassword { get; }
        string SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted { get; }
        string SAMLIDPUserHomePageUrl { get; }
        bool IssueInstant24hrFormat { get; }
    }

    /// <summary>
    /// Web settings of the config file: look of the pages and the SAML sign-in.
    /// </summary>
    public interface IConfigFileWeb : IConfigSAML
    {
        string TitleImageLeftUrl { get; }
        string TitleImageRightUrl { get; }
        string MenuColour { get; }
        string HeaderColour { get; }
        string ConfigDescription { get; }
        string LoginMessage { get; }
    }

    /// <summary>
    /// SQL accounts the web services use.
    /// </summary>
    public interface IConfigFileWebService
    {
        string WebServiceSQLUserName { get; set; }
        string WebServiceSQLPasswordDecrypted { get; set; }
        /// <summary>
        /// Unlike the pair above, the registration account can only be read.
        /// </summary>
        string WebServiceRegSQLUserName { get; }
        string WebServiceRegSQLPasswordDecrypted { get; }
        string OriginalWebServiceSQLUserName { get; set; }
        string OriginalWebServiceSQLPasswordDecrypted { get; set; }
        string OriginalWebServiceSQLServerName { get; set; }
    }

    public interface IConfigFileReport
    {
        string ReportsPath { get; }
        string ReportUserName { get; set; }
        string ReportPassword { get; set; }
        /// <summary>
        /// The report password has a stored and a decrypted form, and both can be set; the finance
        /// report account repeats the pattern.
        /// </summary>
        string ReportPasswordDecrypted { get; set; }
        string ReportFinanceUserName { get; set; }
        string ReportFinancePassword { get; set; }
        string ReportFinancePasswordDecrypted { get; set; }
    }

    public interface IConfigFileDebug
    {
        bool ShowExceptionStackTraceFlag { get; }
        bool ShowDetailedDBErrorsFlag { get; }
        bool ShowExceptionLoadedModulesFlag { get; }
        bool ShowConnectionStringIfLoginErrorFlag { get; }
    }

    /// <summary>
    /// With no members, a caller holding only this interface can read no setting through it.
    /// </summary>
    public interface IConfigFileRecaptcha
    {
    }

    public interface IConfigFileLoggingCredentials
    {
    }
}
