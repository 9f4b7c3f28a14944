/*
 * Declares the Community Portal settings and fills them from a loaded key/value dictionary. The
 * constructor first builds the element list and an old-to-new key map. LoadConfiguration then
 * renames old keys in the loaded dictionary in place and copies each loaded value onto the element
 * of the same name. Loaded keys with no matching element are dropped. When LoadConfiguration takes
 * its empty-input branch, every element's Value is set to its Default instead. Password elements
 * are encrypted by ElementListToDictionary and decrypted by ElementListToDataTable, while Comment
 * elements show their Default text in that table.
 */
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Models
{
    public class ConfigElementsCommunityPortal : ConfigElementsWebBase
    {
        /// <summary>
        /// InitElements must run before LoadConfiguration. Loading only sets values on elements
        /// already in the list, and the rename map it reads is filled inside InitElements, so
        /// swapping the calls would drop every loaded value and skip the rename. The caller's
        /// dictionary is changed in place by that rename.
        /// </summary>
        public ConfigElementsCommunityPortal(Dictionary<string, string> loadedElements) : base(loadedElements)
        {
            InitElements();
            LoadConfiguration(loadedElements);
        }

        /// <summary>
        /// The order of these calls sets the row order in ElementListToDataTable and the child
        /// order in ElementListToXmlDocument. Names must stay unique, since ElementListToDictionary
        /// keys a dictionary by name, and loading sets only the first element of a given name. The
        /// map added at the end turns a loaded CommunityPortalLoginHttpUrl into SAMLSPIssuer:
        /// {CommunityPortalLoginHttpUrl: abc} becomes {SAMLSPIssuer: abc}, so SAMLSPIssuer gets
        /// abc. If both keys are already loaded, Dictionary.Add throws during the rename.
        /// </summary>
        private void InitElements()
        {
            // In ConfigElementBase, Boolean and String differ only in the Type column of the
            // table; the value, here "true", is kept as text.
            configElements.Add(new ConfigModel("IgnoreAppRoleFlag", "true", ConfigType.Boolean));
            configElements.Add(new ConfigModel("ReportDatabaseServer", "localhost", ConfigType.String));
            configElements.Add(new ConfigModel("ReportsPath", @"C:\Inetpub\wwwroot\Reports", ConfigType.String));
            configElements.Add(new ConfigModel("SQLUserName", "", ConfigType.String));
            // A non-empty Password value is SynEncrypted with the app id when
            // ElementListToDictionary builds its output. For the table, ElementListToDataTable
            // tries Decrypt and falls back to SynDecrypt if that throws; an empty value stays
            // empty without either call.
            configElements.Add(new ConfigModel("SQLUserPassword", "", ConfigType.Password));
            // Comment-type rows show their Default text in the table's Value column rather than
            // their Value, yet they still appear under their names in the dictionary and XML
            // outputs.
            configElements.Add(new ConfigModel("SMTPServer_ObsoleteComment", "SMTP settings are now obsolete.  Please use Configuration Maintenance keys: CommunityPortal|SMTP|", ConfigType.Comment));
            configElements.Add(new ConfigModel("SMTPServerName", "", ConfigType.String));
            configElements.Add(new ConfigModel("SMTPServerPort", "", ConfigType.String));
            configElements.Add(new ConfigModel("SMTPServerUserName", "", ConfigType.String));
            configElements.Add(new ConfigModel("SMTPServerPassword", "", ConfigType.Password));
            configElements.Add(new ConfigModel("SMTPServerTLSMode", "", ConfigType.String));
            configElements.Add(new ConfigModel("TestUserID", "", ConfigType.String));
            configElements.Add(new ConfigModel("PrefixDomainNameFlag", "0", ConfigType.String));
            configElements.Add(new ConfigModel("AdminUserNames", "", ConfigType.String));
            configElements.Add(new ConfigModel("AdminUserNames_Comment", "Adding your login id/name will enable the Portal Admin Panel.  Alternatively Renvivik users can be an admin if they have SELECT permission to group user security setting SYS|CommunityPortalMaint", ConfigType.Comment));
            // A String whose meanings are described by the Mode1_Comment to Mode17_Comment rows
            // below. Nothing here checks that the value falls in that range.
            configElements.Add(new ConfigModel("AuthenticationMode", "4", ConfigType.String));
            configElements.Add(new ConfigModel("Mode1_Comment", "Windows Authentication - Community.NetworkLoginName. LoginName (eg QUATAVIO_MAIN\\jbloggs) maps to Community.NetworkLoginName", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode2_Comment", "Windows Authentication - Community.ID. LoginName (eg QUATAVIO_MAIN\\162) maps to Community.ID", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode3_Comment", "Test Mode. eg Auto Login using Test User ID = 123", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode4_Comment", "SQL Authentication - Community.ID. LoginName (eg 162) maps to Community.ID", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode5_Comment", "Url Authentication. Url LoginName eg (http://school.portal/stures.aspx?ur=jbloggs) maps to Community.NetworkLoginName", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode6_Comment", "Url Authentication. Url LoginName eg (http://school.portal/stures.aspx?ur=162) maps to Community.ID", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode7_Comment", "Handover Page Authentication - Community.NetworkLoginName. Custom handover.aspx that sets SessionManager.Instance.SessionAuthenticationUserIDOrName to log in a user eg jbloggs", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode8_Comment", "Handover Page Authentication - Community.ID. Custom handover.aspx that sets SessionManager.Instance.SessionAuthenticationUserIDOrName to log in a user eg 162", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode9_Comment", "SQL Authentication - Community.NetworkLoginName. LoginName (eg jbloggs) maps to Community.NetworkLoginName", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode10_Comment", "WebService Authentication - Community.ID. Another school portal calls our web service to get a securityTokenGuid and then passes it into any page eg /stures.aspx?tok=9A1FBCA5-A6E9-48E7-B5B2-C631C4ABED59", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode11_Comment", "WebService Authentication - Community.NetworkLoginName. Another school portal calls our web service to get a securityTokenGuid and then passes it into any page eg /stures.aspx?tok=9A1FBCA5-A6E9-48E7-B5B2-C631C4ABED59", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode12_Comment", "D2L Pull WebService Authentication - Community.ID. Another school portal passes guid and username into custom page eg signon.aspx?guid=blah&username=162 and the portal calls the schools web service to validate the guid", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode13_Comment", "D2L Pull WebService Authentication - Community.NetworkLoginName. Another school portal passes guid and username into custom page eg signon.aspx?guid=blah&username=jbloggs and the portal calls the schools web service to validate the guid", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode14_Comment", "SAML Based Single Sign On - Community.NetworkLoginName. User third party SAML based Identity Provider (IdP), login name / SAML NameID must be populated in Community.NetworkLoginName. Required Fields - SAMLLoginDestination, SAMLLogoutDestination, SAMLLoginX509CertificatePath, SAMLSPIssuer and SAMLLogoutDestination", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode15_Comment", "SAML Based Single Sign On using Azure Active Directory - Community.NetworkLoginName. User third party SAML based Identity Provider (IdP), login name / SAML NameID must be populated in Community.NetworkLoginName. If using mode 15 then value required for SAMLLoginDestination, SAMLLogoutDestination and SAMLSPIssuer", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode16_Comment", "WebService Authentication - Same as 10 BUT NO Community PASSWORD required", ConfigType.Comment));
            configElements.Add(new ConfigModel("Mode17_Comment", "WebService Authentication - Same as 11 BUT NO Community PASSWORD required", ConfigType.Comment));
            // The SAML settings that follow hold the fields named by the Mode14 and Mode15
            // comments. Nothing here checks that the ones those comments call required are filled.
            configElements.Add(new ConfigModel("SAMLLoginBinding", "REDIRECT", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLLogoutBinding", "REDIRECT", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLLoginDestination", "", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLLogoutDestination", "", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLLoginX509CertificatePath", "", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLLogoutX509CertificatePath", "", ConfigType.String));
            // A Password type, so it gets the same encrypt and decrypt handling as
            // SQLUserPassword.
            configElements.Add(new ConfigModel("SAMLLogoutX509CertificatePrivateKeyPassword", "", ConfigType.Password));
            configElements.Add(new ConfigModel("SAMLSPIssuer", "", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLIDPUserHomePageUrl", "", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLComparisonMode", "minimum", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLRequestedAuthnContexts", "Password", ConfigType.String));
            configElements.Add(new ConfigModel("SAMLClaimAttributeName", "NameID", ConfigType.String));
            // "False" keeps its capital letter; values are stored as text and not normalised,
            // unlike the lowercase "false" defaults nearby.
            configElements.Add(new ConfigModel("MultiTenantApplicationFlag", "False", ConfigType.Boolean));
            configElements.Add(new ConfigModel("DatabasePoolEnabledFlag", "false", ConfigType.Boolean));
            // The pool sizes are String types, so "100" and "2" are not parsed here and their
            // order is not checked.
            configElements.Add(new ConfigModel("DatabasePoolSizeMax", "100", ConfigType.String));
            configElements.Add(new ConfigModel("DatabasePoolSizeMin", "2", ConfigType.String));
            configElements.Add(new ConfigModel("MultiSubnetFailoverEnabledFlag", "false", ConfigType.Boolean));
            configElements.Add(new ConfigModel("AdditionalResource1", "", ConfigType.String));
            configElements.Add(new ConfigModel("AdditionalResource2", "", ConfigType.String));
            configElements.Add(new ConfigModel("AdditionalResource3", "", ConfigType.String));
            configElements.Add(new ConfigModel("AdditionalResource4", "", ConfigType.String));
            configElements.Add(new ConfigModel("AdditionalResource5", "", ConfigType.String));
            configElements.Add(new ConfigModel("RecaptchaPublicKey", "", ConfigType.String));
            configElements.Add(new ConfigModel("RecaptchaPrivateKey", "", ConfigType.String));
            configElements.Add(new ConfigModel("RecaptchaEnabledFlag", "false", ConfigType.Boolean));
            configElements.Add(new ConfigModel("RecaptchaUrlForVerification", "https://www.google.com/recaptcha/api/verify", ConfigType.String));
            // The last element in the list, so it ends the table and is the final child of the XML
            // root.
            configElements.Add(new ConfigModel("TokenHeartbeatRefreshMinutes", "0", ConfigType.String));

            //Add element names to restore where changed between v500 and 551
            nodesToReplace.Add("CommunityPortalLoginHttpUrl", "SAMLSPIssuer");
        }
    }
}
