/*
 * Reads portal settings for the rest of the application and writes a few of them back. Most
 * getters go through one of the GetConfigValue overloads. Each overload wraps a
 * SynComPortDataAccessManager read in CacheManager.CacheMethodResult, keyed by class name, method
 * name and key parts, and the getter then converts the result with Convert, IToBool, IToInt or
 * IToString. Page text, SAML and database settings are instead read straight from the session
 * model's PortalConfigSettingsRecord, and custom HTML blocks go through
 * VisualManager.GetReplaceText. Writes go through UpdateConfigKey, which stores the value and then
 * clears session-scoped cache entries, so a reader that must see a change at once either passes
 * ignoreCache or relies on that clear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using Microsoft.Win32;
using System.Reflection;
using Renvivik.Common.SynComPort;
using Renvivik.Common.Database;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Utilities;
using HtmlAgilityPack;
using DevExpress.Web;
using System.Net.Mail;
using Renvivik.Model.SAML;
using System.Web.SessionState;
using System.Net.NetworkInformation;
using Renvivik.Common;
using static Renvivik.Common.RenvivikCommon;
using log4net;
namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// Static reads of portal configuration. Most values come from the config table through
    /// SynComPortDataAccessManager and are cached per session. Some are taken from the session's
    /// PortalConfigSettingsRecord, and a few are read from the registry.
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// OpenSubKey returns null when the key is missing. The GetRegistryValue overloads turn
        /// that into an ApplicationException.
        /// </summary>
        private static Microsoft.Win32.RegistryKey GetRegistryKey()
        {
            // OpenSubKey with a single argument opens the key read-only under HKEY_LOCAL_MACHINE,
            // so the process only needs read access to that machine-wide key. A new RegistryKey
            // object is returned on each call, so each registry read opens the subkey again.
            return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PrilaNex\RenvivikCommunityPortal");
        }

        /// <summary>
        /// Both a missing registry key and a missing value end as ApplicationException. A missing
        /// key makes OpenSubKey return null, and the GetValue call on it is caught.
        /// </summary>
        private static object GetRegistryValue(string valueName)
        {
            object regValue;
            try
            {
                regValue = GetRegistryKey().GetValue(valueName);
            }
            catch
            {
                // The catch takes every exception type, so a registry permission or access failure
                // is reported with the same missing-key message. The original exception is not
                // attached as an inner exception, so its details are lost here.
                throw new System.ApplicationException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.MissingCofingTableKey, valueName));
            }

            if (regValue == null)
            {
                throw new System.ApplicationException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.MissingCofingTableKey, valueName));
            }
            return regValue;
        }

        /// <summary>
        /// The default is returned only when the value name is absent. A null default still ends in
        /// the missing-value exception.
        /// </summary>
        private static object GetRegistryValue(string aValueName, object aDefaultValue)
        {
            object regValue;

            try
            {
                // RegistryKey.GetValue returns aDefaultValue only when the name is absent. A value
                // that exists is returned as stored, whatever its registry type, so the caller
                // still has to cast or convert the object itself.
                regValue = GetRegistryKey().GetValue(aValueName, aDefaultValue);
            }
            catch
            {
                throw new System.ApplicationException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.MissingCofingTableKey, aValueName));
            }

            if (regValue == null)
            {
                throw new System.ApplicationException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.MissingCofingTableKey, aValueName));
            }
            return regValue;
        }

        /// <summary>
        /// The logger is named after this class through reflection, so log output is grouped under
        /// ConfigManager.
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// All GetConfigValue overloads cache per session. The cache key is "ConfigManager",
        /// "GetConfigValue" plus the key parts. Apart from the overloads that add them
        /// explicitly, the key does not include the community or user.
        /// </summary>
        public static T GetConfigValue<T>(string Key1, string Key2, string Key3, string Key4, string Key5)
        {
            // The community and user IDs are read when the value is first fetched. After that the
            // cached result is served for the same key parts.
            return CacheManager.CacheMethodResult<T>(() => SynComPortDataAccessManager.GetConfigValue<T>(Key1, Key2, Key3, Key4, Key5, SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID),
                CacheScope.Session, false, "ConfigManager", "GetConfigValue", Key1, Key2, Key3, Key4, Key5);
        }

        /// <summary>
        /// The value is addressed by one pipe-separated key, such as "System|Password|MinLength",
        /// instead of five parts. The default text is also part of the cache key, so reading the
        /// same key with two different defaults creates two separate cached entries.
        /// </summary>
        public static T GetConfigValue<T>(string fullKey, string defaultValueStr)
        {
            return CacheManager.CacheMethodResult<T>(() => SynComPortDataAccessManager.GetConfigValue<T>(fullKey, defaultValueStr, SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID),
                CacheScope.Session, false, "ConfigManager", "GetConfigValue", fullKey, defaultValueStr);
        }

        /// <summary>
        /// Unlike the generic five-key overload above, this one appends the IToString text of
        /// SelectedCommunityID and CurrentLoggedInUserID to the cache key. Each community and user
        /// in a session therefore gets its own cached entry for the same five key parts.
        /// </summary>
        public static object GetConfigValue(string Key1, string Key2, string Key3, string Key4, string Key5)
        {
            return CacheManager.CacheMethodResult<object>(() => SynComPortDataAccessManager.GetConfigValue(Key1, Key2, Key3, Key4, Key5, SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID),
                CacheScope.Session, false, "ConfigManager", "GetConfigValue", Key1, Key2, Key3, Key4, Key5, SynComPortSessionManager.Model.SelectedCommunityID.IToString(), SynComPortSessionManager.Model.CurrentLoggedInUserID.IToString());
        }


        /// <summary>
        /// The returned object is whatever the data layer yields. The getters below turn it into
        /// text with ToString, Convert.ToString or IToString, or into a number or flag with Convert
        /// or the I-helpers, and each of those handles a null result differently.
        /// </summary>
        public static object GetConfigValue(string fullKey, string defaultValueStr)
        {
            return CacheManager.CacheMethodResult<object>(() => SynComPortDataAccessManager.GetConfigValue(fullKey, defaultValueStr, SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID),
                CacheScope.Session, false, "ConfigManager", "GetConfigValue", fullKey, defaultValueStr);
        }

        /// <summary>
        /// When ignoreCache is true, the data layer is always queried, and the scope and key are
        /// the same as in the overload above.
        /// </summary>
        public static object GetConfigValue(bool ignoreCache, string fullKey, string defaultValueStr)
        {
            return CacheManager.CacheMethodResult<object>(() => SynComPortDataAccessManager.GetConfigValue(fullKey, defaultValueStr, SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID),
                CacheScope.Session, ignoreCache, "ConfigManager", "GetConfigValue", fullKey, defaultValueStr);
        }

        /// <summary>
        /// The default is passed down as text and also used by IToBool. A stored value that cannot
        /// be read as a bool yields defaultValue.
        /// </summary>
        public static bool GetConfigValue(string fullKey, bool defaultValue)
        {
            // The default is used twice: as text for the data layer, and as the IToBool fallback.
            // Because it is also part of the cache key, reading one key with defaults true and
            // false gives two cached entries that can hold different results.
            return CacheManager.CacheMethodResult<bool>(() => SynComPortDataAccessManager.GetConfigValue(fullKey, defaultValue.ToString(), SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID).IToBool(defaultValue),
                CacheScope.Session, false, "ConfigManager", "GetConfigValue", fullKey, defaultValue.IToString());
        }

        /// <summary>
        /// The default applies only when the data layer returns null. Convert.ToBoolean throws
        /// FormatException on non-empty stored text other than True or False.
        /// </summary>
        public static bool GetConfigValue(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5, bool aDefaultValue)
        {
            // This overload adds the community and user IDs to the cache key. Switching community
            // in the session therefore reads the value again.
            return CacheManager.CacheMethodResult<bool>(() => Convert.ToBoolean(SynComPortDataAccessManager.GetConfigValue(aKey1, aKey2, aKey3, aKey4, aKey5, SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID) ?? aDefaultValue),
                CacheScope.Session, false, "ConfigManager", "GetConfigValue", aKey1, aKey2, aKey3, aKey4, aKey5, SynComPortSessionManager.Model.SelectedCommunityID.IToString(),
                SynComPortSessionManager.Model.CurrentLoggedInUserID.IToString());
        }

        /// <summary>
        /// As in the six-argument bool overload above, the default is not part of the cache key.
        /// Once a value is cached for a given key, community and user, a later call with a
        /// different default gets the cached result, including any default the earlier call
        /// applied.
        /// </summary>
        public static string GetConfigValue(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5, string aDefaultValue)
        {
            // IToString supplies aDefaultValue when the stored value is missing, according to that
            // helper's rules.
            return CacheManager.CacheMethodResult<string>(() => SynComPortDataAccessManager.GetConfigValue(aKey1, aKey2, aKey3, aKey4, aKey5, SynComPortSessionManager.Model.SelectedCommunityID, SynComPortSessionManager.Model.CurrentLoggedInUserID).IToString(aDefaultValue),
                CacheScope.Session, false, "ConfigManager", "GetConfigValue", aKey1, aKey2, aKey3, aKey4, aKey5, SynComPortSessionManager.Model.SelectedCommunityID.IToString(), SynComPortSessionManager.Model.CurrentLoggedInUserID.IToString()
                );
        }

        /// <summary>
        /// The key list is cached at application scope, so every session shares one table. Pass
        /// ignoreCache to reread it after changes.
        /// </summary>
        public static DataTable GetConfigKeyList(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5, bool ignoreCache)
        {
            // No community or user is passed to the data layer, so the list does not depend on who
            // is signed in. That is what lets one application-scoped table serve every session.
            return CacheManager.CacheMethodResult<DataTable>(() => SynComPortDataAccessManager.GetConfigKeyList(aKey1, aKey2, aKey3, aKey4, aKey5),
                CacheScope.Application, ignoreCache, "ConfigManager", "GetConfigKeyList", aKey1, aKey2, aKey3, aKey4, aKey5);
        }

        /// <summary>
        /// Before sign-in there is no session model, so community and user are passed as 0. The
        /// result is cached for the whole application.
        /// </summary>
        public static T PreLoginGetConfigValue<T>(string fullKey, string defaultValueStr)
        {
            // The cache key parts match those of the session-scoped fullKey overloads, but this
            // entry lives in application scope. The value cached is the one the data layer returns
            // for community 0 and user 0, so it holds no per-community settings.
            return CacheManager.CacheMethodResult<T>(() => SynComPortDataAccessManager.GetConfigValue<T>(fullKey, defaultValueStr, 0, 0),
                CacheScope.Application, false, "ConfigManager", "GetConfigValue", fullKey, defaultValueStr);
        }

        public static bool IsMultiTenantPreSchoolLogin
        {
            get
            {
                // This is true only for a multi-tenant install whose current schema is "dbo",
                // compared case-insensitively.
                if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag == true && LoginManager.GetCurrentSchemaName().ToLower() == "dbo")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The property holds no state of its own. Getting or setting it reads or replaces
        /// DataAccessManager.SessionState, so a value assigned here is the same one the data access
        /// layer uses.
        /// </summary>
        public static System.Web.SessionState.HttpSessionState SessionState
        {
            get { return DataAccessManager.SessionState; }
            set { DataAccessManager.SessionState = value; }
        }

        public static int GetRecentCounter()
        {
            // The defaults are decimal text converted with Convert.ToInt32, giving 15 recent
            // results, 5 receipts, 5 statements and email mode 0. Non-integer stored text throws
            // FormatException.
            return Convert.ToInt32(GetConfigValue("CommunityPortal", "Students", "Results", "RecentResultsCount", "", "15"));
        }

        public static int GetMaxRecCount()
        {
            return Convert.ToInt32(GetConfigValue("CommunityPortal", "Students", "Finance", "MaxReceiptsCounter", "", "5"));
        }
        public static int GetMaxStaCount()
        {
            return Convert.ToInt32(GetConfigValue("CommunityPortal", "Students", "Finance", "MaxStatementsCounter", "", "5"));

        }

        public static int GetEmailMode()
        {
            return Convert.ToInt32(GetConfigValue("CommunityPortal", "Email", "StaffEmailMode", "", "", "0"));
        }

        /// <summary>
        /// This uses the five-key object overload and turns the result into text with ToString, so
        /// a null from the data layer throws NullReferenceException here instead of giving an empty
        /// name. The same holds for every other getter below that ends in .ToString().
        /// </summary>
        public static string GetSchoolName()
        {
            return GetConfigValue("SYSTEM", "INSTALL", "NAME", "", "").ToString();
        }

        public static string GetOutgoingEmailFromAddress()
        {
            return GetConfigValue("CommunityPortal", "Email", "FromAddress", "", "").ToString();
        }

        /// <summary>
        /// GetOutgoingEmailCommPortalMessage appends this paragraph only when its ServerMail
        /// argument is true. It is its own fifth-level key under PortalMailMessage.
        /// </summary>
        public static string GetOutgoingEmailCommPortalMessageServerMail()
        {
            return GetConfigValue("CommunityPortal", "Email", "PortalMailMessage", "ServerSentMail", "").ToString();
        }

        public static string GetPortalName()
        {
            return GetConfigValue("CommunityPortal", "PortalName", "", "", "").ToString();
        }

        public static string GetOutgoingEmailCommPortalMessage(string PortalName, string ContactName, string StudentName, bool ServerMail)
        {
            // The template is the four-level PortalMailMessage value, one level above the
            // ServerSentMail paragraph. For example, "Welcome to [PortalName]" with PortalName
            // "Portal" becomes "Welcome to Portal", followed by the two newlines added below.
            string lstrEmailMsg = GetConfigValue("CommunityPortal", "Email", "PortalMailMessage", "", "").ToString();
            // Placeholders are matched literally and are case-sensitive. A null argument removes
            // the placeholder.
            lstrEmailMsg = lstrEmailMsg.Replace("[PortalName]", PortalName);
            lstrEmailMsg = lstrEmailMsg.Replace("[ContactName]", ContactName);
            lstrEmailMsg = lstrEmailMsg.Replace("[StudentName]", StudentName);
            // Two newlines separate the main text from the optional server-mail paragraph, and the
            // paragraph gets two more newlines after it.
            lstrEmailMsg = lstrEmailMsg + "\n\n";
            if (ServerMail == true)
            {
                // With ServerMail true, the result is the filled template, "\n\n", the server-mail
                // paragraph, and "\n\n" again. With ServerMail false it is the filled template
                // followed by a single "\n\n".
                lstrEmailMsg = lstrEmailMsg + GetOutgoingEmailCommPortalMessageServerMail() + "\n\n";
            }

            return lstrEmailMsg;
        }

        public static string GetOutgoingEmailFromName()
        {
            return GetConfigValue("CommunityPortal", "Email", "FromName", "", "").ToString();
        }

        public static string GetEmailSourceRef()
        {
            return GetConfigValue("CommunityPortal", "Email", "DocMan", "DocumentSourceRef", "").ToString();
        }

        public static string GetNoEmailMessage()
        {
            // The no-email message, body text and subject are separate keys under
            // CustomHTML|Email. They are read as raw config text through GetConfigValue, not
            // through VisualManager.GetReplaceText like the page HTML blocks further down.
            return GetConfigValue("CommunityPortal", "CustomHTML", "Email", "NoEmailMessage", "").ToString();
        }
        public static string GetNoEmailBodyText()
        {
            return GetConfigValue("CommunityPortal", "CustomHTML", "Email", "NoEmailBodyText", "").ToString();
        }
        public static string GetEmailSubjectText()
        {
            return GetConfigValue("CommunityPortal", "CustomHTML", "Email", "SubjectText", "").ToString();
        }
        #region Email Contact Details

        #region Email Contact Details Student Contact

        public static bool GetEmailContactDetails_StudentContact_EnabledFlag()
        {
            // The parameterless form fixes the default at false. The overload passes it to the
            // six-argument bool reader, whose cache key holds the community and user but not the
            // default.
            return GetEmailContactDetails_StudentContact_EnabledFlag(false);
        }
        public static bool GetEmailContactDetails_StudentContact_EnabledFlag(bool aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "EnabledFlag", aDefaultValue);
        }

        public static bool GetEmailContactDetails_StudentContact_HTMLFlag()
        {
            // This form calls the reader directly with false instead of going through its
            // overload. The key and default are the same, so both forms share the cached result.
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "HTMLFlag", false);
        }
        public static bool GetEmailContactDetails_StudentContact_HTMLFlag(bool aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "HTMLFlag", aDefaultValue);
        }

        public static string GetEmailContactDetails_StudentContact_Text()
        {
            // An empty default is passed on, so the IToString fallback for a missing
            // contact-details text is an empty string.
            return GetEmailContactDetails_StudentContact_Text("");
        }
        public static string GetEmailContactDetails_StudentContact_Text(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "Text", aDefaultValue);
        }

        public static MailPriority GetEmailContactDetails_StudentContact_Priority()
        {
            // Normal is the default, so blank or unrecognised priority text gives normal priority.
            return GetEmailContactDetails_StudentContact_Priority(MailPriority.Normal);
        }
        /// <summary>
        /// Matching is trimmed and case-insensitive against low, high and normal. Any other text,
        /// or any exception in the read, returns aDefaultValue.
        /// </summary>
        public static MailPriority GetEmailContactDetails_StudentContact_Priority(MailPriority aDefaultValue)
        {
            try
            {
                string lstrText;
                // The default's enum name is handed to the reader as the string default. For
                // example, with MailPriority.Normal the fallback text is "Normal", which lowers to
                // "normal" and matches the normal case below.
                lstrText = GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "Priority", aDefaultValue.ToString());
                switch (lstrText.Trim().ToLower())
                {
                    case "low":
                        return MailPriority.Low;
                    case "high":
                        return MailPriority.High;
                    case "normal":
                        return MailPriority.Normal;
                    default:
                        return aDefaultValue;
                }
            }
            catch
            {
                return aDefaultValue;
            }
        }

        public static string GetEmailContactDetails_StudentContact_FieldFormat()
        {
            // The default template has three tokens, {ColumnName}, {NewValue} and
            // {ChangedIndicator}. They are left in the returned text for the caller to replace.
            return GetEmailContactDetails_StudentContact_FieldFormat("{ColumnName}: {NewValue} {ChangedIndicator}");
        }
        public static string GetEmailContactDetails_StudentContact_FieldFormat(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "FieldFormat", aDefaultValue);
        }

        public static string GetEmailContactDetails_StudentContact_Subject()
        {
            // The subject default is "Change of Details". The school-admin subject further down
            // uses the same default but a separate key.
            return GetEmailContactDetails_StudentContact_Subject("Change of Details");
        }
        public static string GetEmailContactDetails_StudentContact_Subject(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "Subject", aDefaultValue);
        }

        public static string GetEmailContactDetails_StudentContact_ChangedIndicator()
        {
            // The default indicator begins with a space, so appending it straight after a value
            // reads as "value (Changed)" without the caller adding a separator.
            return GetEmailContactDetails_StudentContact_ChangedIndicator(" (Changed)");
        }
        public static string GetEmailContactDetails_StudentContact_ChangedIndicator(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "ChangedIndicator", aDefaultValue);
        }

        public static string GetEmailContactDetails_StudentContact_Style()
        {
            // The default CSS is a multi-line verbatim string, so its line breaks and leading
            // spaces are part of the returned text.
            return GetEmailContactDetails_StudentContact_Style(@"table  {{table-layout: auto;
                                                            border: 1px;
                                                            solid #666666;
                                                            border-collapse: collapse;}}
                                                        td {{ border: 1px solid #666666; }}
                                                        th {{ border: 1px solid #666666; }}");
        }
        public static string GetEmailContactDetails_StudentContact_Style(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "StudentContact", "Style", aDefaultValue);
        }

        #endregion

        #region Email Contact Details - School Admin

        public static bool GetEmailContactDetails_SchoolAdmin_HTMLFlag()
        {
            return GetEmailContactDetails_SchoolAdmin_HTMLFlag(false);
        }
        public static bool GetEmailContactDetails_SchoolAdmin_HTMLFlag(bool aDefaultValue)
        {
            // School-admin settings mirror the student-contact ones, with SchoolAdmin as the
            // fourth key level, so each setting can differ between the two recipients.
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SchoolAdmin", "HTMLFlag", aDefaultValue);
        }

        public static string GetEmailContactDetails_SchoolAdmin_Text()
        {
            return GetEmailContactDetails_SchoolAdmin_Text("");
        }
        public static string GetEmailContactDetails_SchoolAdmin_Text(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SchoolAdmin", "Text", aDefaultValue);
        }

        public static string MyAccountGetEmailSentMessage()
        {
            // The {EmailAddress} token is left in the message for the caller to fill. The default
            // wraps it in a strong tag, so the text is treated as HTML.
            return GetConfigValue<string>("CommunityPortal|CustomHTML|MyAccount|EmailSentMessage", "An email with your contact details has been sent to <strong>{EmailAddress}</strong>.");
        }

        public static string GetMyDetailsChangesSubmittedMessage()
        {
            return GetConfigValue<string>("CommunityPortal|Pages|MyDetails|ChangeSubmittedText", "Your change(s) have been submitted.");
        }

        public static string GetMyDetailsNoChangesFoundMessage()
        {
            return GetConfigValue<string>("CommunityPortal|Pages|MyDetails|NoChangesFoundMessage", "No change(s) found.");
        }

        public static string GetMyDetailsTooltipTemplate()
        {
            // The tooltip template defaults to empty text. The checked and unchecked display
            // strings below default to the words "Checked" and "Unchecked".
            return GetConfigValue<string>("CommunityPortal|CustomHTML|MyDetails|ToolTipTemplate", "");
        }

        public static string GetMyDetailsDisplayStringChecked()
        {
            return GetConfigValue<string>("CommunityPortal|CustomHTML|MyDetails|DisplayString|Checked", "Checked");
        }

        public static string GetMyDetailsDisplayStringUnChecked()
        {
            return GetConfigValue<string>("CommunityPortal|CustomHTML|MyDetails|DisplayString|Unchecked", "Unchecked");
        }

        public static string GetMyDetailsErrorMessage()
        {
            return GetConfigValue<string>("CommunityPortal|Pages|MyDetails|ErrorMessage", "The application has encountered an error. Your change(s) have not been submitted.");
        }

        public static string GetMyDetailsEmergencyContactsIsCommunityMemberMessage()
        {
            // The emergency-contact and legal messages pass string.Empty as their default. They go
            // through the generic string reader with a single pipe key, like the other MyDetails
            // texts.
            return GetConfigValue<string>("CommunityPortal|Pages|MyDetails|EmergencyContacts|IsCommunityMemberMessage", string.Empty);
        }

        public static string GetMyDetailsLegalNoChangesRecordedMessage()
        {
            return GetConfigValue<string>("CommunityPortal|Pages|MyDetails|Legal|NoChangeRecordedMessage", string.Empty);
        }

        public static string MyAccountEmailBeingSentMessage()
        {
            return GetConfigValue<string>("CommunityPortal|CustomHTML|MyAccount|EmailBeingSent", "Email is being sent please wait...");
        }

        public static string GetEmailContactDetailsToAddress()
        {
            List<string> lstrEmailAddresses = new List<string>();

            // The four leading key parts are shared by the per-student reads inside the loop and
            // by the fallback read below, so both address the same ToAddress setting.
            string lstrKey1 = "CommunityPortal";
            string lstrKey2 = "Email";
            string lstrKey3 = "ContactDetails";
            string lstrKey4 = "ToAddress";

            // The fifth key is empty here. That means the flag lives at
            // CommunityPortal|Email|ContactDetails|SendEmailToAllConfigKey5Flag and defaults to
            // false.
            if (GetEmailContactDetailsSendEmailToAllConfigKey5Flag() == true)
            {
                // only want to email the family units if main contact is a student
                Dictionary<int, ContactModel> lsCommunityPortalContactsList = SynComPortSessionManager.Model.CommunityPortalContactsList;
                if (lsCommunityPortalContactsList != null)
                {
                    // The Dictionary indexer throws KeyNotFoundException when SelectedCommunityID
                    // is not a key in the contacts list. A null list is checked above, but a
                    // missing key is not.
                    var lsContactModel = lsCommunityPortalContactsList[SynComPortSessionManager.Model.SelectedCommunityID];
                    // A null entry for the selected community is allowed. It skips the per-student
                    // lookup and leaves the fallback below to supply the address.
                    if (lsContactModel != null && lsContactModel.IsStudentContactFlag == true)
                    {
                        // Only contacts flagged as students add an address. The selected contact
                        // itself adds one only if it is also flagged as a student.
                        var lsStudentContacts = lsCommunityPortalContactsList.Values.Where(c => (c.IsStudentFlag == true));
                        foreach (ContactModel contact in lsStudentContacts)
                        {
                            // This read goes straight to the data layer, not through the session
                            // cache. It passes the contact's StudentID where the other reads pass
                            // SelectedCommunityID, so each student's own ToAddress value is read.
                            string lstrConfigKey1Value = SynComPortDataAccessManager.GetConfigValue(lstrKey1, lstrKey2, lstrKey3, lstrKey4, string.Empty, contact.StudentID, SynComPortSessionManager.Model.CurrentLoggedInUserID).ToString();

                            // Blank results are skipped. The Contains check drops repeats with an
                            // ordinal, case-sensitive match, so the same address in different
                            // casing is kept twice.
                            if (!string.IsNullOrEmpty(lstrConfigKey1Value)
                                && lstrEmailAddresses.Contains(lstrConfigKey1Value) == false)
                            {
                                lstrEmailAddresses.Add(lstrConfigKey1Value);
                            }
                        }
                    }
                }
            }

            // The list is still empty when the send-to-all flag is off, when there is no contact
            // list, when the selected contact is not a student contact, or when every student
            // value was blank. In each of those cases the ToAddress cached for the selected
            // community is used instead.
            if (lstrEmailAddresses.Count == 0)
            {
                // The fallback goes through the cached read, unlike the direct per-student reads
                // above, and calls ToString on the result. A null result therefore throws here.
                lstrEmailAddresses.Add(ConfigManager.GetConfigValue(lstrKey1, lstrKey2, lstrKey3, lstrKey4, string.Empty).ToString());
            }

            // The addresses are joined by IToCsv into one string. For example, two students with
            // a@x and b@x give both addresses in one value, in the order the contacts were
            // enumerated.
            return lstrEmailAddresses.IToCsv();
        }

        public static bool GetEmailContactDetailsSendEmailToAllConfigKey5Flag()
        {
            // This flag decides whether the per-student address lookup in
            // GetEmailContactDetailsToAddress runs at all.
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SendEmailToAllConfigKey5Flag", "", false);
        }

        public static MailPriority GetEmailContactDetails_SchoolAdmin_Priority()
        {
            return GetEmailContactDetails_SchoolAdmin_Priority(MailPriority.Normal);
        }


        /// <summary>
        /// This follows the same parsing rules as the student-contact priority: trimmed,
        /// case-insensitive, and the default on unknown text or error.
        /// </summary>
        public static MailPriority GetEmailContactDetails_SchoolAdmin_Priority(MailPriority aDefaultValue)
        {
            try
            {
                string lstrText;
                // The default's enum name, such as "Normal", is passed as the string default. A
                // fallback to it matches one of the three cases.
                lstrText = GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SchoolAdmin", "Priority", aDefaultValue.ToString());
                switch (lstrText.Trim().ToLower())
                {
                    case "low":
                        return MailPriority.Low;
                    case "high":
                        return MailPriority.High;
                    case "normal":
                        return MailPriority.Normal;
                    default:
                        return aDefaultValue;
                }
            }
            catch
            {
                return aDefaultValue;
            }
        }

        public static string GetEmailContactDetails_SchoolAdmin_Subject()
        {
            return GetEmailContactDetails_SchoolAdmin_Subject("Change of Details");
        }
        public static string GetEmailContactDetails_SchoolAdmin_Subject(string aDefaultValue)
        {
            // The school-admin subject is read from its own key, so it can differ from the
            // student-contact subject even though both default to "Change of Details".
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SchoolAdmin", "Subject", aDefaultValue);
        }

        public static string GetEmailContactDetails_SchoolAdmin_ChangedIndicator()
        {
            return GetEmailContactDetails_SchoolAdmin_ChangedIndicator(" (Changed)");
        }
        public static string GetEmailContactDetails_SchoolAdmin_ChangedIndicator(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SchoolAdmin", "ChangedIndicator", aDefaultValue);
        }

        public static string GetEmailContactDetails_SchoolAdmin_FieldFormat()
        {
            return GetEmailContactDetails_SchoolAdmin_FieldFormat("{ColumnName}: {NewValue} {ChangedIndicator}");
        }
        public static string GetEmailContactDetails_SchoolAdmin_FieldFormat(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SchoolAdmin", "FieldFormat", aDefaultValue);
        }

        public static string GetEmailContactDetails_SchoolAdmin_Style()
        {
            return GetEmailContactDetails_SchoolAdmin_Style(@"table  {table-layout: auto;
                                                            border: 1px;
                                                            solid #666666;
                                                            border-collapse: collapse;}
                                                        td { border: 1px solid #666666; }
                                                        th { border: 1px solid #666666; }");
        }
        public static string GetEmailContactDetails_SchoolAdmin_Style(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Email", "ContactDetails", "SchoolAdmin", "Style", aDefaultValue);
        }
        #endregion

        #endregion

        public static string ReturnFifthKey(string key)
        {
            // A non-blank fifth key becomes a "|key" suffix and a blank key adds nothing. For
            // example, "Staff" turns "...|Docs|Top" into "...|Docs|Top|Staff".
            if (!key.IIsNullOrEmpty(true))
            {
                return "|{0}".IFormat(key);
            }
            return string.Empty;
        }

        public static string GetResultsTopHTML()
        {
            // Custom HTML blocks are fetched through VisualManager.GetReplaceText with a full pipe
            // key, not through GetConfigValue. Any caching or text substitution for them is
            // whatever that method applies.
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Results|Top");
        }

        public static string GetPTIPrintTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTIPrint|Top");
        }

        public static string GetPTIPrintBottomHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTIPrint|Bottom");
        }

        public static string GetTTTopHTML()
        {
            return GetTTTopHTML(string.Empty);
        }
        public static string GetTTTopHTML(string key5)
        {
            // For example, key5 "" reads "CommunityPortal|CustomHTML|TimeTable|Top", and key5
            // "Year7" reads "CommunityPortal|CustomHTML|TimeTable|Top|Year7".
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|TimeTable|Top{0}".IFormat(ReturnFifthKey(key5)));
        }

        public static string GetPTITopHTML()
        {
            return GetPTITopHTML(string.Empty);
        }
        public static string GetPTITopHTML(string key5)
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|Top");
        }

        public static string GetFinanceTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Finance|Top");
        }

        public static string GetIntroductionTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Introduction|Top");
        }

        public static string GetMyAccountTopHTML()
        {
            return GetMyAccountTopHTML(string.Empty);
        }

        public static string GetMyAccountTopHTML(string key5)
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|MyAccount|Top{0}".IFormat(ReturnFifthKey(key5)));
        }

        public static string GetMyAccountBodyHTML()
        {
            // Unlike the Top and Bottom blocks, the body HTML is read as raw config text through
            // the fullKey object overload and then ToString. It does not pass through
            // VisualManager.GetReplaceText.
            return GetConfigValue("CommunityPortal|CustomHTML|MyAccount|Body", "").ToString();
        }

        public static string GetMyAccountBodyStudentHTML()
        {
            // The student variant is a separate BodyStudent key with the same empty default, so
            // the two bodies are configured independently.
            return GetConfigValue("CommunityPortal|CustomHTML|MyAccount|BodyStudent", "").ToString();
        }

        public static string GetMyAccountBottomHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|MyAccount|Bottom");
        }

        public static string GetDocsTopHTML()
        {
            return GetDocsTopHTML(string.Empty);
        }
        public static string GetDocsTopHTML(string key5)
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Docs|Top{0}".IFormat(ReturnFifthKey(key5)));
        }

        public static string GetAcrobatDetectHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|AcrobatDetectHTML");
        }

        public static string GetCustomGreeting()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Greeting");
        }

        public static string GetLoginTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Login|Top");
        }

        public static string GetLoginBottomHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Login|Bottom");
        }

        public static string GetContactUsTopHTML()
        {
            return GetContactUsTopHTML(string.Empty);
        }
        public static string GetContactUsTopHTML(string key5)
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|ContactUs|Top{0}".IFormat(ReturnFifthKey(key5)));
        }

        public static string GetAbsencesTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Absences|Top");
        }

        public static string GetAttendancesTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Attendances|Top");
        }

        public static string GetAttendancesExTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Attendances2|Top");
        }

        public static string GetImportObjectTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|ImportObject|Top");
        }

        public static string GetPaymentReceiptTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PaymentReceipt|Top");
        }

        public static string GetManageStoredCardsHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|ManageStoredCards|Top");
        }

        public static string GetPaymentsTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Payments|Top");
        }

        public static string GetMakePaymentTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|MakePayment|Top");
        }

        public static string GetEventsTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Events|Top");
        }

        public static string GetPaymentPlansTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PaymentPlans|Top");
        }

        public static string GetSelfAssessmentTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|SelfAssessment|Top");
        }

        public static string GetEventsSoldOutGridHTML()
        {
            // Sold-out text is kept in two places, the events grid and the payment popup. Each has
            // its own key, so the two can show different wording.
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Events|Grid|SoldOut");
        }

        public static string GetEventsSoldOutPopupHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Events|PaymentPopup|SoldOut");
        }

        public static string GetPaymentPlansEmailRequiredTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PaymentPlans|EmailRequirement|Top");
        }

        public static string GetMyDetailsTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|MyDetails|Top");
        }

        public static string GetMyDetailsBottomHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|MyDetails|Bottom");
        }

        public static string GetSportsTopHTML()
        {
            // The key uses Electives, not Sports, so a search for the setting must use the key
            // name rather than the method name.
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Electives|Top");
        }

        public static string GetApplicationsTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Applications|Top");
        }

        public static string GetExcursionDetailsTopHTML()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|ExcursionDetails|Top");
        }

        public static string GetFileSemDescription()
        {
            // The semester label defaults to "Semester". It is read with the fullKey object
            // overload and then ToString.
            return GetConfigValue("Students|FileSem|Description", "Semester").ToString();
        }

        public static bool GetAttendances_ShowPossibleAbsenceCodeFlag()
        {
            return GetAttendances_ShowPossibleAbsenceCodeFlag(false);
        }
        public static bool GetAttendances_ShowPossibleAbsenceCodeFlag(bool aDefaultValue)
        {
            // The fifth key part is empty and the caller's default is passed on. The parameterless
            // form above uses false, and the cache key includes the community and user.
            return GetConfigValue("Students", "Attendances", "Grid", "ShowPossibleAbsenceCode", "", aDefaultValue);
        }

        public static bool GetAttendances_ShowPossibleReasonCodeFlag()
        {
            return GetAttendances_ShowPossibleReasonCodeFlag(false);
        }
        public static bool GetAttendances_ShowPossibleReasonCodeFlag(bool aDefaultValue)
        {
            return GetConfigValue("Students", "Attendances", "Grid", "ShowPossibleReasonCode", "", aDefaultValue);
        }

        public static bool GetAttendances_ShowPossibleDescriptionFlag()
        {
            return GetAttendances_ShowPossibleDescriptionFlag(false);
        }
        public static bool GetAttendances_ShowPossibleDescriptionFlag(bool aDefaultValue)
        {
            return GetConfigValue("Students", "Attendances", "Grid", "ShowPossibleDescription", "", aDefaultValue);
        }

        public static bool GetAttendances2_ClassCodeFlag()
        {
            // These Attendances2 flags use the bool fullKey reader with default true. An absent or
            // unreadable value therefore switches the feature on rather than off.
            return GetConfigValue("CommunityPortal|DB|Attendances2|ClassCodeFlag", true);
        }

        public static bool GetAttendances2_AttendanceDayEnabledFlag()
        {
            return GetConfigValue("CommunityPortal|Pages|Attendances2|AttendanceDays|EnabledFlag", true);
        }

        public static bool GetAttendances2_EnabledFlag()
        {
            return GetConfigValue("CommunityPortal|Pages|Attendances2|EnabledFlag", true);
        }

        public static string GetClassHeading()
        {
            return GetConfigValue("CommunityPortal", "Students", "Classes", "Heading", "").ToString();
        }

        public static bool GetShowForm()
        {
            // These Convert.ToBoolean readers have no usable default. The stored value must be
            // "True" or "False", or FormatException is thrown.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "ShowForm", ""));
        }

        public static bool GetShowTutor()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "ShowTutor", ""));
        }

        public static bool GetShowStudiesCode()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "ShowStudiesCode", ""));
        }

        public static bool GetOpenReportsInNewWindow()
        {
            // This flag is read from the settings record, not the config table, so no CacheManager
            // entry is involved and it reflects the record at the time of the call.
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.ReportsNewWindowFlag;
        }

        public static bool GetUsePrintFlags()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "UsePrintFlags", ""));
        }

        public static bool GetShowTopicComment()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "AlwaysShowTopicComment", ""));
        }

        public static bool GetUseResultDates()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "UseResultDates", ""));
        }

        public static bool GetShowOverview()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "ShowOverview", ""));
        }

        public static string GetAssessmentAreaOverviewFormat()
        {
            return GetAssessmentAreaOverviewFormat("{AreaHeading}");
        }
        public static string GetAssessmentAreaOverviewFormat(string aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Students", "Results", "AssessmentAreaOverviewFormat", "", aDefaultValue);
        }

        public static int GetStudentResultMarkbookDispalyMode()
        {
            // The display mode defaults to "2" and is converted with Convert.ToInt32, so a stored
            // value must be integer text.
            return Convert.ToInt32(GetConfigValue("CommunityPortal|Students|Results|Markbook|DisplayMode", "2"));
        }

        public static bool GetStudentResultsMaintMarkbookShowResultTypeFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Students|Results|Markbook|ShowResultTypeFlag", "0"));
        }

        public static bool GetStudentResultsMaintMarkbookShowMarkOutOfFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Students|Results|Markbook|ShowMarkOutOfFlag", "0"));
        }

        public static bool GetStudentResultsMaintMarkbookShowWeightingFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Students|Results|Markbook|ShowWeightingFlag", "0"));
        }

        public static string GetStudentResultMarkbookDispalyText()
        {
            // The markbook label defaults to "Markbook" and is turned into text with ToString.
            return GetConfigValue("CommunityPortal|Students|Results|Markbook|DisplayText", "Markbook").ToString();
        }

        public static bool GetPTInterviewsStaffMemberNameDisplayPreferredNameFlag()
        {
            // This is one of the few keys under the top-level PTInterviews branch rather than
            // CommunityPortal. It is read through the bool fullKey overload with default false.
            return GetConfigValue("PTInterviews|StaffMemberName|DisplayPreferredNameFlag", false);
        }

        public static bool GetEnableMedia()
        {
            // Once the settings record has been refreshed, its flag is used. Before that, the
            // config table is read.
            if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.SettingsUpdatedFlag == true)
            {
                return SynComPortSessionManager.Model.PortalConfigSettingsRecord.StudentsEnableMediaFlag;
            }
            else
            {
                return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "EnableMedia", "", ""));
            }
        }

        public static bool GetEnableStuEmail()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "EnableEmailing", ""));
        }
        public static string GetAttendanceDateTimeFormat()
        {
            return GetConfigValue("CommunityPortal", "Pages", "Attendances", "DateTimeFormat", "").ToString();
        }

        /// <summary>
        /// The page texts are properties of the session's PortalConfigSettingsRecord and are read
        /// on each call. No cache entry is involved, and a session without the model or record
        /// throws NullReferenceException here.
        /// </summary>
        public static string GetPTIPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesPTIText;
        }

        public static string GetTimetablePageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesTimetableText;
        }

        public static string GetResultsPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesResultsText;
        }

        public static string GetContactUsPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesContactUsText;
        }

        public static string GetIntroductionPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesIntroductionText;
        }

        public static string GetMyAccountPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesMyAccountText;
        }

        public static string GetDocsPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesDocsText;
        }

        public static string GetAbsencesPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesAbsencesText;
        }

        public static string GetAttendancesPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesAttendancesText;
        }

        public static string GetLogoutPageText()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesLogoutText;
        }

        public static bool GetFinancePageEnabledFlag()
        {
            // This has the same two-source rule as GetEnableMedia: the refreshed settings record
            // first, otherwise the table.
            if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.SettingsUpdatedFlag == true)
            {
                return SynComPortSessionManager.Model.PortalConfigSettingsRecord.PagesFinanceEnabledFlag;
            }
            else
            {
                return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Pages", "Finance", "EnabledFlag", ""));
            }

        }

        public static string GetFinancePageVoluntaryContAmountLabelText()
        {
            // The direct cast needs the stored value to be a string or null. Any other type throws
            // InvalidCastException.
            return (string)GetConfigValue("CommunityPortal", "Pages", "Finance", "VoluntaryContributionDescription", "");
        }

        public static decimal GetFinancePageVoluntaryContAmount()
        {
            // Convert.ToDecimal uses the current culture, so the stored amount must use that
            // culture's decimal separator.
            return Convert.ToDecimal(GetConfigValue("CommunityPortal", "Pages", "Finance", "VoluntaryContributionAmount", ""));
        }

        public static bool GetMakePaymentShowTotalOwingRowFlag()
        {
            // An empty or unreadable value yields true through IToBool(true).
            return GetConfigValue("CommunityPortal", "Pages", "MakePayment", "ShowTotalOwingOverdueRowPopupFlag", "").IToBool(true);
        }

        public static bool GetMakePaymentCopyTotalOwingToAmountToPayToAccountFlag()
        {
            // The last key part repeats the method's name. The IToBool(true) fallback is the same
            // as for the total-owing row flag above.
            return GetConfigValue("CommunityPortal", "Pages", "MakePayment", "GetMakePaymentCopyTotalOwingToAmountToPayToAccountFlag", "").IToBool(true);
        }

        public static string GetMakePaymentExpiryWarningMessage()
        {
            // IToString turns the object result into text. All the Expiry message and button keys
            // pass an empty default.
            return GetConfigValue("CommunityPortal|Pages|MakePayment|Expiry|WarningMessage", "").IToString();
        }

        public static string GetMakePaymentExpiryExpiredMessage()
        {
            return GetConfigValue("CommunityPortal|Pages|MakePayment|Expiry|ExpiredMessage", "").IToString();
        }

        public static int GetPaymentRelatedPagesExpirySessionTimeMinutes()
        {
            // The defaults are a 5-minute payment session and a 30-second redirect countdown.
            return GetConfigValue("CommunityPortal|Payment|Expiry|SessionTimeMinutes", "5").IToInt();
        }

        public static int GetPaymentRelatedPagesExpiryRedirectTimeCountdownSeconds()
        {
            return GetConfigValue("CommunityPortal|Payment|Expiry|RedirectTimeCountdownSeconds", "30").IToInt();
        }

        public static string GetMakePaymentExpiryReturnToPaymentButtonText()
        {
            return GetConfigValue("CommunityPortal|Pages|MakePayment|Expiry|ReturnToPaymentButtonText", "").IToString();
        }

        public static string GetMakePaymentExpiryCancelPaymentButtonText()
        {
            return GetConfigValue("CommunityPortal|Pages|MakePayment|Expiry|CancelPaymentButtonText", "").IToString();
        }

        public static string GetMakePaymentAmountToPayLabel()
        {
            // This is the five-key form with an empty fifth part, converted with IToString rather
            // than ToString.
            return GetConfigValue("CommunityPortal", "CustomHTML", "MakePayment", "AmountToPayLabel", "").IToString();
        }

        public static bool GetVoluntaryContAmountCheckboxDefaultState()
        {
            // Convert.ToBoolean on an object passes a stored bool through, parses "True" or
            // "False" text, and returns false for null.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Pages", "Finance", "VoluntaryContributionCheckboxDefaultValue", ""));
        }

        public static bool GetShowCNYN()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Finance", "ShowChargesNotYetNotified", ""));
        }

        public static bool GetInstallmentModificationAllowFlag()
        {
            // These keys use all five levels, with InstallmentModification as the fourth and the
            // flag name as the fifth.
            return (GetConfigValue("CommunityPortal", "Students", "Finance", "InstallmentModification", "AllowFlag").IToBool());
        }

        public static bool GetInstallmentModificationUseDiscountFlag()
        {
            // The discount flag shares the InstallmentModification branch with the allow flag.
            // IToBool is called without a fallback argument.
            return (GetConfigValue("CommunityPortal", "Students", "Finance", "InstallmentModification", "UseDiscountFlag").IToBool());
        }

        public static string GetInstallmentModificationHeaderText()
        {
            // The header defaults to "Installment Modification" when IToString falls back.
            return GetConfigValue("CommunityPortal", "Students", "Finance", "InstallmentModification", "HeaderText").IToString("Installment Modification");
        }

        public static string GetInstallmentModificationDropDownTextTemplate()
        {
            // The default template contains {Description} and {DiscountPercent} tokens, which are
            // filled in by the caller.
            return GetConfigValue("CommunityPortal", "Students", "Finance", "InstallmentModification", "DropDownTextTemplate").IToString("{Description} ({DiscountPercent}% discount)");
        }

        public static bool GetShowTotalOwingOverdueFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Finance", "ShowTotalOwingOverdueFlag", ""));
        }

        public static string GetFinanceStatementPreviewBusyMessage()
        {
            // The statement-preview busy message is plain config text under Students|Finance, read
            // with ToString.
            return GetConfigValue("CommunityPortal", "Students", "Finance", "StatementPreviewBusyMessage", "").ToString();
        }

        public static bool GetShowYearLevel()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "ShowYearLevel", "", ""));
        }

        public static bool GetRequireAuthentication()
        {
            // This flag sits under Email, with only three levels set and the last two parts empty.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Email", "RequireAuthentication", "", ""));
        }

        public static bool GetUseMaintMess()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "UseMaintMessages", "", ""));
        }

        public static bool GetShowHeaderMode()
        {
            // This flag is cached at application scope on top of the session-scoped read. The
            // first session to call it fixes the value for every session until the cache is
            // cleared.
            return CacheManager.CacheMethodResult<bool>(() => Convert.ToBoolean(GetConfigValue("CommunityPortal", "Styles", "ShowHeader", "", "")),
                CacheScope.Application, false, "ConfigManager", "GetShowHeaderMode");
        }

        public static bool GetShowMenuFlag()
        {
            bool lflgResult = false;
            // After the settings record has been refreshed (SettingsUpdatedFlag), its copy of the
            // flag is used. Until then the value is read from the config table.
            if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.SettingsUpdatedFlag == true)
            {
                lflgResult = SynComPortSessionManager.Model.PortalConfigSettingsRecord.ShowMenuFlag;
            }
            else
            {
                lflgResult = Convert.ToBoolean(GetConfigValue("CommunityPortal", "Styles", "ShowMenu", "", ""));
            }
            // Allow override via querystring
            string lStrValue = PageManager.GetQueryStringValue("menu");
            // A query string value of exactly "0" or "1" overrides the stored setting for this
            // request only. Any other value, including "true", leaves the stored setting as it is.
            if (lStrValue != null)
            {
                switch (lStrValue)
                {
                    case "0":
                        lflgResult = false;
                        break;
                    case "1":
                        lflgResult = true;
                        break;
                    default:
                        // Do nothing
                        break;
                }

            }
            return lflgResult;

        }

        public static bool GetShowMenuVerticalFlag()
        {
            // VerticalFlag is a fourth-level key under ShowMenu, so it is a different setting from
            // the one GetShowMenuFlag reads.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Styles", "ShowMenu", "VerticalFlag", ""));
        }

        public static bool GetShowMenuNewLayoutFlag()
        {
            // The six-argument reader already returns a bool with default true, so
            // Convert.ToBoolean passes it through unchanged.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Styles", "ShowMenu", "NewStyleFlag", "", true));
        }

        public static bool GetShowMenuHideUnusedItemsPerUser()
        {
            return GetShowMenuHideUnusedItemsPerUser(false);
        }
        public static bool GetShowMenuHideUnusedItemsPerUser(bool IgnoreCache)
        {
            // The ignoreCache overloads let a caller force a database read after the flag was just
            // changed.
            return Convert.ToBoolean(GetConfigValue(IgnoreCache, "CommunityPortal|Styles|ShowMenu|HideUnusedItemsPerUser", "false"));
        }

        public static bool GetShowMenuStudentFilterEnabled()
        {
            return GetShowMenuStudentFilterEnabled(false);
        }
        public static bool GetShowMenuStudentFilterEnabled(bool IgnoreCache)
        {
            // This follows the same pattern as the other ignoreCache flags: default "false" as
            // text, an optional cache bypass, then Convert.ToBoolean.
            return Convert.ToBoolean(GetConfigValue(IgnoreCache, "CommunityPortal|Styles|ShowMenu|StudentFilterEnabled", "false"));
        }

        public static bool GetEnableYearLevelOption()
        {
            return GetEnableYearLevelOption(false);
        }
        public static bool GetEnableYearLevelOption(bool IgnoreCache)
        {
            return Convert.ToBoolean(GetConfigValue(IgnoreCache, "CommunityPortal|Styles|SideMenu|EnableYearLevel", "false"));
        }

        public static bool GetShowStudWithResultsOnly()
        {
            // The Students and Classes versions of ShowWithResultsOnly are separate keys at
            // different depths. Each is read and converted on its own.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "ShowWithResultsOnly", "", ""));
        }

        public static bool GetShowClassWithResultsOnly()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Classes", "ShowWithResultsOnly", ""));
        }

        public static bool GetShowHouse()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "ShowHouse", ""));
        }

        public static int GetStudentPTIAccess()
        {
            // Convert.ToInt32 on an object gives 0 for null. An empty string throws
            // FormatException, so a stored access level must be integer text.
            return Convert.ToInt32(GetConfigValue("CommunityPortal", "Students", "PTI", "StudentAccess", ""));
        }

        public static string GetPTICommPortalBookingNotYetOpenedMessage()
        {
            // The PTI booking and session messages are custom HTML read through VisualManager. The
            // cancel-appointment message below is read as plain config text instead.
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|PortalBookingNotYetOpenedMessage");
        }

        public static string GetPTICommPortalBookingClosedMessage()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|PortalBookingClosedMessage");
        }

        public static string GetPTINoSessionsAvailableForStudentMessage()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|NoSessionsAvailableForStudentMessage");
        }

        public static string GetPTINoSessionsAvailableAsNoStudentSelected()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|NoSessionsAvailableAsNoStudentSelectedMessage");
        }

        public static string GetPTIAnotherUserHasAlteredTimeSlotPleaseRefreshMessage()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|AnotherUserHasAlteredTimeSlotPleaseRefreshMessage");
        }

        public static string GetPTICancelThisAppointmentAndBookWithMessage()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|CancelThisAppointmentAndBookWithMessage");
        }

        public static string GetPTISetAppointmentMessage()
        {
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|PTI|SetAppointmentMessage");
        }

        public static string GetPTICancelAppointmentMessage()
        {
            return GetConfigValue("CommunityPortal|CustomHTML|PTI|CancelAppointmentMessage", "").IToString();
        }
        public static string GetHomePage()
        {
            string lStrValue = GetConfigValue("CommunityPortal", "Login", "HomePage", "", "").ToString();
            // A blank HomePage value falls back to intro.aspx before the menu lookup runs.
            if (lStrValue.IIsNullOrEmpty(true))
            {
                lStrValue = "intro.aspx";
            }
            // lMenu is used only to test whether the configured page is a menu item. The value
            // returned is still lStrValue.
            MenuItem lMenu = null;
            try
            {
                // The configured home page must match a menu item. If it does not, the first
                // horizontal menu entry is used.
                lMenu = MenuManager.GetMenuItem(lStrValue);
                if (lMenu == null)
                {
                    // If the first horizontal menu item is null, reading NavigateUrl throws. The
                    // catch below then returns intro.aspx.
                    lStrValue = MenuManager.GetMenuItemByHorizontalMenuIndex(0).NavigateUrl;
                    // A first menu entry that links to logout is rejected. Landing on it would end
                    // the session straight after sign-in, so intro.aspx is used instead.
                    if (lStrValue.ToLower().Contains("logout=true") || lStrValue.ToLower().Contains("manuallogout=1"))
                    {
                        lStrValue = "intro.aspx";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during the menu lookup falls back to intro.aspx and is only logged
                // at Debug level. The caller always gets a page name.
                lStrValue = "intro.aspx";
                _logger.Debug($"ConfigManager.GetHomePage failed using index.aspx as returned value, Exception {ex.Message} {System.Environment.NewLine} {ex.StackTrace}");
            }
            // For example, a configured "docs.aspx" that matches a menu item is returned
            // unchanged. One that matches no item is replaced by the first horizontal menu URL.
            return lStrValue;
        }

        public static bool GetShowAlwaysAssessmentArea()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Students", "Results", "AlwaysShowAssessmentArea", ""));
        }

        public static bool GetEncryptURLQueryStringEnabledFlag()
        {
            // The on/off flag comes from the settings record, while the pass phrase below is a
            // cached config value. The two therefore come from different sources and refresh at
            // different times.
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.ConfigEncryptURLQueryStringEnabledFlag;
        }

        public static string GetEncryptURLQueryStringPassPhrase()
        {
            return GetConfigValue("CommunityPortal", "EncryptURLQueryString", "PassPhrase", "", "").ToString();
        }

        public static string GetNonDBAuthenticationFailRedirectPage()
        {
            return GetConfigValue("CommunityPortal", "Authentication", "NonDBAuthenticationFailure", "RedirectPage", "").ToString();
        }

        public static string GetSingleSignOnPage()
        {
            return GetConfigValue("CommunityPortal", "Authentication", "SingleSignOn", "AuthenticatePage", "").ToString();
        }

        public static string GetSingleSignOnWebServiceUrl()
        {
            return GetConfigValue("CommunityPortal", "Authentication", "SingleSignOn", "WebServiceURL", "").ToString();
        }

        public static string GetSingleSignOnCommPortalTrustedVendorCode()
        {
            // The vendor code uses all five key levels, TrustedVendor then Code, and is turned
            // into text with ToString.
            return GetConfigValue("CommunityPortal", "Authentication", "SingleSignOn", "TrustedVendor", "Code").ToString();
        }

        public static bool GetShowTrustedVendorDetailsOnAuthenticationFail()
        {
            // ShowDetailsOnAuthenticationFailFlag sits on the same TrustedVendor branch as the
            // vendor code above and goes through Convert.ToBoolean.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal", "Authentication", "SingleSignOn", "TrustedVendor", "ShowDetailsOnAuthenticationFailFlag"));
        }

        public static string GetPreReportsHeadingText()
        {
            // Pre and post report headings each have a Text key and a VisibleFlag key. The text
            // defaults are "Pre reports" and "Post reports".
            return GetConfigValue("CommunityPortal|Students|Classes|PreReportsHeading|Text", "Pre reports").ToString();
        }

        public static string GetPostReportsHeadingText()
        {
            return GetConfigValue("CommunityPortal|Students|Classes|PostReportsHeading|Text", "Post reports").ToString();
        }

        public static bool GetPreReportsHeadingVisible()
        {
            // The default "True" parses with Convert.ToBoolean, so the fallback makes the heading
            // visible.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Students|Classes|PreReportsHeading|VisibleFlag", "True"));
        }

        public static bool GetPostReportsHeadingVisible()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Students|Classes|PostReportsHeading|VisibleFlag", "True"));
        }

        public static string GetCommunityMembersMenuTitle()
        {
            return GetConfigValue("CommunityPortal|CustomHTML|SideMenuTitle", string.Empty).ToString();
        }

        public static string GetCommunityMembersFinanceMenuTitle()
        {
            return GetConfigValue("CommunityPortal|CustomHTML|FinanceSideMenuTitle", string.Empty).ToString();
        }

        public static bool GetPaymentCreditCardEnabledFlag()
        {
            // The payment method and card-brand flags default to "false". Each one stays off when
            // the reader falls back to the default.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Payment|CreditCard|EnabledFlag", "false"));
        }

        public static bool GetPaymentDirectDebitEnabledFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Payment|DirectDebit|EnabledFlag", "false"));
        }

        public static bool GetPaymentCreditCardAddAllowAmexFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Payment|CreditCard|AddAllowAMEX", "false"));
        }

        public static bool GetPaymentCreditCardAddAllowDinersClubFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Payment|CreditCard|AddAllowDinersClub", "false"));
        }

        public static string GetPaymentDirectDebitCustomHTMLTop()
        {
            // Convert.ToString returns string.Empty for null. These getters therefore give an
            // empty string, rather than throwing, when the reader yields nothing.
            return Convert.ToString(GetConfigValue("CommunityPortal|CustomHTML|Payment|DirectDebit|Top", ""));
        }

        public static string GetPaymentDirectDebitCustomHTMLBottom()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|CustomHTML|Payment|DirectDebit|Bottom", ""));
        }

        public static string GetPaymentNABCrnFingerprintURL()
        {
            // The key is built at run time. With the live flag false it reads
            // CommunityPortal|Payment|NAB|Test|CRNFingerprintURL.
            return Convert.ToString(GetConfigValue(
                $"CommunityPortal|Payment|NAB|{(GetPaymentNABLiveEnabledFlag() ? "Live" : "Test")}|CRNFingerprintURL",
                ""));
        }

        public static string GetPaymentNABCrnManagementURL()
        {
            // The Live or Test branch of the NAB keys is picked by GetPaymentNABLiveEnabledFlag at
            // the time of each call. Flipping that flag switches every NAB URL at once.
            var code = Convert.ToString(GetConfigValue(
                $"CommunityPortal|Payment|NAB|{(GetPaymentNABLiveEnabledFlag() ? "Live" : "Test")}|CRNManageURL",
                ""));
            // An empty or whitespace-only manage URL throws, and the message names the full key to
            // populate. The other NAB getters return an empty string instead.
            if (string.IsNullOrWhiteSpace(code))
            {
                // The message builds the same interpolated key and calls
                // GetPaymentNABLiveEnabledFlag twice more. It names the branch that was just read
                // as long as that flag's value is the same on each call.
                throw new Exception($"The value required to connect to NAB Transact's {(GetPaymentNABLiveEnabledFlag() ? "Live" : "Test")} Payment Gateway has not been populated. Please specify a URL for config '{$"CommunityPortal|Payment|NAB|{(GetPaymentNABLiveEnabledFlag() ? "Live" : "Test")}|CRNManageURL"}'");
            }

            return code;
        }

        public static string GetPaymentNABTransactionPaymentFingerprintURL()
        {
            // Each gateway URL getter builds its key the same way: the Live or Test branch, then
            // the URL's own name, with an empty default and Convert.ToString.
            return Convert.ToString(GetConfigValue(
                $"CommunityPortal|Payment|NAB|{(GetPaymentNABLiveEnabledFlag() ? "Live" : "Test")}|TransactionPaymentFingerprintURL",
                ""));
        }

        public static string GetPaymentNABTransactionPaymentSubmitURL()
        {
            return Convert.ToString(GetConfigValue(
                $"CommunityPortal|Payment|NAB|{(GetPaymentNABLiveEnabledFlag() ? "Live" : "Test")}|TransactionPaymentSubmitURL",
                ""));
        }

        public static string GetPaymentNABXMLTransactionPaymentSubmitURL()
        {
            return Convert.ToString(GetConfigValue(
                $"CommunityPortal|Payment|NAB|{(GetPaymentNABLiveEnabledFlag() ? "Live" : "Test")}|XMLTransactionPaymentSubmitURL",
                ""));
        }

        public static bool GetPaymentNABLiveEnabledFlag()
        {
            // The live flag defaults to "false". When the key is absent, every NAB URL is read
            // from the Test branch.
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Payment|NAB|Live|EnabledFlag", "false"));
        }

        public static string GetPaymentReceiptEmailTemplate()
        {
            // The receipt template and subject keys live under System|Email rather than
            // CommunityPortal, and both default to empty text.
            return Convert.ToString(GetConfigValue("System|Email|Template|PaymentReceipt", ""));
        }

        public static string GetPaymentReceiptSubject()
        {
            return Convert.ToString(GetConfigValue("System|Email|MailSubject|PaymentReceipt", ""));
        }

        public static string GetPaymentReceiptTaxDeductibleMessage()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|PaymentReceipt|TaxDeductibleMessage", ""));
        }

        public static bool GetPaymentNotificationEmailEnabledFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Payment|Notification|Email|EnabledFlag", "false"));
        }

        public static string GetEventsConfirmRespondApology()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|Events|ConfirmRespondApology", ""));
        }

        public static string GetPaymentConfirmLeavePage()
        {
            // The confirmation texts are plain config strings with empty defaults, read through
            // Convert.ToString. A null result therefore gives an empty string.
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|MakePayment|ConfirmLeavePage", ""));
        }

        public static string GetPaymentConfirmEmailReceipt()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|PaymentReceipt|ConfirmEmailReceipt", ""));
        }

        public static string GetPaymentConfirmPayAmount()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|MakePayment|ConfirmPayAmount", ""));
        }

        public static string GetPaymentConfirmAdhocPayAmount()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|MakePayment|ConfirmAdhocPayAmount", ""));
        }

        public static string GetPaymentSaveDetailsForNextTimeLabel()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|MakePayment|SaveDetailsForNextTimeLabel", ""));
        }

        public static string GetPaymentConfirmDeletePaymentOption()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|ManageStoredCards|ConfirmDeletePaymentOption", ""));
        }

        public static string GetManageStoredCardsConfirmDeleteActivePaymentOption()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|ManageStoredCards|ConfirmDeleteActivePaymentOption", ""));
        }

        public static string GetManageStoredCardsConfirmActivatePaymentOption()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|ManageStoredCards|ConfirmActivatePaymentOption", ""));
        }

        public static string GetManageStoredCardsConfirmSubmitPaymentOptionDetail()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|ManageStoredCards|ConfirmSubmitPaymentOptionDetail", ""));
        }

        public static string GetManageStoredCardsNotifyPaymentOptionIsActive()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|ManageStoredCards|NotifyPaymentOptionIsActive", ""));
        }

        public static string GetManageStoredCardsActivateButtonTooltip()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Pages|ManageStoredCards|ActivateButtonTooltip", ""));
        }

        public static string GetManageStoredCardsExpiryWarningMessage()
        {
            // The stored-cards expiry texts mirror the MakePayment expiry keys but sit under
            // ManageStoredCards, so the two pages can use different wording.
            return GetConfigValue("CommunityPortal|Pages|ManageStoredCards|Expiry|WarningMessage", "").IToString();
        }

        public static string GetManageStoredCardsExpiryExpiredMessage()
        {
            return GetConfigValue("CommunityPortal|Pages|ManageStoredCards|Expiry|ExpiredMessage", "").IToString();
        }

        public static string GetManageStoredCardsExpiryReturnToSessionButtonText()
        {
            return GetConfigValue("CommunityPortal|Pages|ManageStoredCards|Expiry|ReturnToSessionButtonText", "").IToString();
        }

        public static string GetManageStoredCardsExpiryCancelPaymentButtonText()
        {
            return GetConfigValue("CommunityPortal|Pages|ManageStoredCards|Expiry|CancelPaymentButtonText", "").IToString();
        }

        public static string GetPaymentPlansManagedStoredCardsCustomHTML()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|CustomHTML|PaymentPlansManageStoredCards|Top", ""));
        }

        public static int GetEventsPagingSize()
        {
            // The defaults are 20 events per page and 0 reserve minutes.
            return Convert.ToInt32(GetConfigValue("CommunityPortal|Events|Paging|Size", "20"));
        }

        public static int GetEventsTicketReserveMinutes()
        {
            return Convert.ToInt32(GetConfigValue("CommunityPortal|Pages|Events|TicketsReserveMinutes", "0"));
        }

        public static string GetEventsTicketsNotAvailableMessage()
        {
            // The ticket messages are raw config text under CustomHTML|Events, read through
            // Convert.ToString rather than VisualManager.
            return Convert.ToString(GetConfigValue("CommunityPortal|CustomHTML|Events|TicketsNotAvailableMessage", ""));
        }

        public static string GetEventsTicketsReserveTimeoutMessage()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|CustomHTML|Events|TicketsReserveTimeoutMessage", ""));
        }

        public static bool GetPaymentsLiveUpdateFlag()
        {
            return Convert.ToBoolean(GetConfigValue("CommunityPortal|Payment|LiveUpdateFlag", "false"));
        }

        public static string GetPaymentsResultEmailTemplateSelfAdminister()
        {
            // Separate templates exist for self-administered and school-administered payment
            // plans. Both default to empty.
            return Convert.ToString(GetConfigValue("System|Email|Template|PaymentResult|SelfAdminister", ""));
        }

        public static string GetPaymentsResultEmailTemplateSchoolAdminister()
        {
            return Convert.ToString(GetConfigValue("System|Email|Template|PaymentResult|SchoolAdminister", ""));
        }

        public static string GetPaymentsResultEmailSubject()
        {
            return Convert.ToString(GetConfigValue("CommunityPortal|Email|PaymentPlans|PaymentResult|MailSubject", ""));
        }

        public static bool GetPaymentPlansUserRequiredEnabledFlag()
        {
            // An empty default is passed to the reader and then to IToBool, so the fallback result
            // follows IToBool's rule for empty text.
            return GetConfigValue("CommunityPortal|Pages|PaymentPlans|UserEmailRequired|EnabledFlag", "").IToBool();
        }

        public static bool GetPaymentPlansSendConfirmationEmailEnabledFlag()
        {
            return GetConfigValue("CommunityPortal|Pages|PaymentPlans|SendConfirmationEmail|EnabledFlag", "").IToBool();
        }


        public static bool GetCommunityPortalSideMenuPostion()
        {
            bool lflgResult = false;
            // Only "left", compared case-insensitively, returns true. Any other text, including a
            // blank value, means right.
            string lstr = GetConfigValue("CommunityPortal|Styles|SideMenu|Position", "right").IToString("right");
            if (lstr.ToLower() == "left")
            {
                lflgResult = true;
            }

            return lflgResult;
        }

        public static string GetLogOutPath(bool isMultiTennant = false)
        {
            string logOutScenario = string.Empty;
            try
            {
                // Any exception while reading is swallowed. A blank or failed read both fall back
                // to "~/login.aspx".
                logOutScenario = GetConfigValue<string>("CommunityPortal|Pages|LogOut|OnLogoutAndSessionExpire", "login.aspx");
            }
            catch
            {
                logOutScenario = string.Empty;
            }
            if (logOutScenario.IIsNullOrEmpty(true))
            {
                return "~/login.aspx";
            }
            // A configured value is returned as stored. For example, "login.aspx" comes back
            // without the "~/" prefix that the fallback has.
            return logOutScenario;
        }


        public static string GetStandardLogoutScreenHTML()
        {
            // The default is a full HTML fragment: a heading, a link back to login.aspx and a
            // paragraph explaining the logout or timeout.
            return GetConfigValue<string>("CommunityPortal|Pages|LogOut|LogoutCustomHtml ", "<h1>You have been logged out</h1> <a href='login.aspx'>Click here to return to the login page.</a> <p>Your session has ended because you have either logged out or your session has timed out. </p>");
        }

        public static bool GetIsQUATAVIO()
        {
            // The client code is compared case-insensitively.
            return GetClientCode().ToUpper() == "QUATAVIO";

        }

        public static string GetClientCode()
        {
            // The client code is read with the fullKey object overload, defaults to empty text,
            // and is turned into a string with ToString.
            return GetConfigValue("SYSTEM|INSTALL|CLIENTCODE", "").ToString();
        }


        public static string GetSystemAdministratorEmail()
        {
            return GetConfigValue("System|Email|SystemAdministrator|Email", "").ToString();
        }

        public static int GetDesireTwoLearnWebServiceMethod()
        {
            // The fifth key is "version". The value is read as int, then passed through IToInt.
            return GetConfigValue<int>("CommunityPortal", "Authentication", "Desire2Learn", "WebServiceMethod", "version").IToInt();
        }

        public static int GetPasswordMinLength()
        {
            // The generic read converts to int inside the data layer, and the default "0" means no
            // minimum length.
            return GetConfigValue<int>("System|Password|MinLength", "0");
        }

        public static int GetPasswordMinNumericCount()
        {
            // The password complexity counts default to "0" and are converted with
            // Convert.ToInt32, so a stored count must be integer text.
            return Convert.ToInt32(GetConfigValue("System|Password|MinNumericCount", "0"));
        }

        public static int GetPasswordMinNonAlphaNumCount()
        {
            return Convert.ToInt32(GetConfigValue("System|Password|MinNonAlphaNumCount", "0"));
        }

        public static string GetPasswordValidationRegex()
        {
            // The pattern is returned as text. Compiling it and testing passwords against it is
            // left to the caller, together with the failure message below.
            return GetConfigValue("CommunityPortal|Pages|ChangePassword|ValidationRegex", "").IToString();
        }

        public static string GetPasswordValidationFailedMessage()
        {
            return GetConfigValue("CommunityPortal|Pages|ChangePassword|ValidationFailedMessage", "").IToString();
        }

        public static int checkPasswordsFromHistory()
        {
            // The default is -1, which keeps it apart from any stored count of 0 or more.
            return Convert.ToInt32(GetConfigValue("System|Password|checkPasswordsFromHistory", "-1"));
        }

        public static int GetPasswordExpireWarnDays()
        {
            // Warning days and maximum age both default to "0" and are converted with
            // Convert.ToInt32.
            return Convert.ToInt32(GetConfigValue("System|Password|ExpireWarnDays", "0"));
        }

        public static int GetPasswordMaxAgeDays()
        {
            return Convert.ToInt32(GetConfigValue("System|Password|MaxAgeDays", "0"));
        }

        public static bool Get_CommunityPortal_Login_ForgottenPassword_SendToSpouse_EnabledFlag()
        {
            // This flag defaults to true, unlike most flags here, and uses all five key levels.
            return Get_CommunityPortal_Login_ForgottenPassword_SendToSpouse_EnabledFlag(true);
        }
        public static bool Get_CommunityPortal_Login_ForgottenPassword_SendToSpouse_EnabledFlag(bool aDefaultValue)
        {
            return GetConfigValue("CommunityPortal", "Login", "ForgottenPassword", "SendToSpouse", "EnabledFlag", aDefaultValue);
        }

        public static string GetOutgoingEmailServer()
        {
            // The outgoing-email getters are aliases for the SMTP readers further down. Those
            // readers pass ignoreCache true on every call.
            return GetSMTPServerName();
        }

        public static int GetOutgoingEmailPort()
        {
            return GetSMTPServerPort();
        }

        public static string GetOutgoingEmailUserName()
        {
            return GetSMTPServerUserName();
        }

        public static string GetOutgoingEmailUserPassword()
        {
            return GetSMTPServerPassword();
        }

        public static bool GetOutgoingEmailServerTLSMode()
        {
            return GetSMTPServerTLSMode();
        }

        public static int GetAuthenticationMode()
        {
            // The stored mode is converted to int and, in GetLoginMode, cast to LoginMode. The
            // cast does not check the value against the enum's members.
            return Convert.ToInt32(SynComPortSessionManager.Model.PortalConfigSettingsRecord.AuthenticationMode);
        }

        public static Renvivik.Common.SynComPort.PortalGlobal.LoginMode GetLoginMode()
        {
            return (Renvivik.Common.SynComPort.PortalGlobal.LoginMode)GetAuthenticationMode();
        }

        public static string GetSAMLSSOHttpUrl()
        {
            // The SAML endpoints, claim name, certificate paths and request settings are all
            // properties of the session's settings record. None of these getters reads the config
            // table or the cache.
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLLoginDestination;
        }

        public static string GetSAMLLogoutHttpUrl()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLLogoutDestination;
        }

        public static string GetSAMLClaimAttributeName()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLClaimAttributeName;
        }

        public static SamlRequestAuthnContext GetSAMLComparisonMode()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLComparisonModeEnum;
        }

        public static string GetSAMLRequestedAuthnContexts()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLRequestedAuthnContexts;
        }

        public static string GetSAMLX509CertificatePath()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLLoginX509CertificatePath;
        }

        public static string GetSAMLLogoutX509CertificatePath()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLLogoutX509CertificatePath;
        }

        public static string GetSAMLLogoutX509CertificatePrivateKeyPassword()
        {
            // The private key password is the record's
            // SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted property, returned as it is.
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted;
        }

        public static string GetSAMLIDPUserHomePageUrl()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLIDPUserHomePageUrl;
        }

        public static string GetSAMLRequestFormat()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLRequestFormat;
        }

        public static string GetCommunityPortalLoginHttpUrl()
        {
            // The login URL getter returns the record's SAMLSPIssuer. GetSAMLAuthenticationRequest
            // uses the same value as the issuer.
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLSPIssuer;
        }

        public static int GetTestUserID()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.TestUserID;
        }

        public static string GetDatabaseServer()
        {
            // The database server, names and schema come from the settings record as it was set
            // for this session.
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseServer;
        }

        public static string GetDatabaseName()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseName;
        }

        public static string GetDatabaseName(int aDBindex)
        {
            // Only the renvivik, finance and media schema indexes map to a database name. Any other
            // index returns an empty string.
            if (aDBindex == (int)DatabaseEnums.dbSchemas.renvivik)
            {
                return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseName;
            }
            if (aDBindex == (int)DatabaseEnums.dbSchemas.finance)
            {
                return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseNameFinance;
            }
            if (aDBindex == (int)DatabaseEnums.dbSchemas.media)
            {
                return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseNameMedia;
            }
            return "";
        }

        public static string GetDatabaseNameFinance()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseNameFinance;
        }

        public static string GetDatabaseNameMedia()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseNameMedia;
        }

        public static string GetDatabaseSchemaFinance()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.DatabaseSchemaFinance;
        }

        public static string GetReportDatabaseServer()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.ReportDatabaseServer;
        }

        public static string GetSQLUserName()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SQLUserName;
        }

        public static string GetSQLPassword()
        {
            // The SQL password is the record's SQLUserPasswordDecrypted property, returned as
            // stored there.
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.SQLUserPasswordDecrypted;
        }

        public static string GetReportsPath()
        {
            return SynComPortSessionManager.Model.PortalConfigSettingsRecord.ReportsPath;
        }

        public static bool GetReportsUseADOConnectionStringFlag()
        {
            // This always returns true. No config key is read.
            return true;
        }

        public static AccountSettings GetSAMLAccountSettings()
        {
            // Every SAML value is taken from the session's PortalConfigSettingsRecord. A session
            // without that record cannot build the settings.
            AccountSettings accountSettings = new AccountSettings(
                pcertificatePath: ConfigManager.GetSAMLX509CertificatePath(),
                destination: ConfigManager.GetSAMLSSOHttpUrl(),
                logoutDestination: ConfigManager.GetSAMLLogoutHttpUrl(),
                claimAttributeName: ConfigManager.GetSAMLClaimAttributeName(),
                requestFormat: ConfigManager.GetSAMLRequestFormat(),
                logoutCertificatePath: ConfigManager.GetSAMLLogoutX509CertificatePath(),
                logoutCertificatePassword: ConfigManager.GetSAMLLogoutX509CertificatePrivateKeyPassword(),
                userHomeUrl: ConfigManager.GetSAMLIDPUserHomePageUrl(),
                requestedAuthnContexts: ConfigManager.GetSAMLRequestedAuthnContexts(),
                comparisonMode: ConfigManager.GetSAMLComparisonMode()
            );
            // A new AccountSettings object is built on each call, and nothing is cached.
            return accountSettings;
        }

        public static AuthenticationRequest GetSAMLAuthenticationRequest(AccountSettings accountSettings)
        {
            // The feature toggle is written onto the AccountSettings object the caller passed in.
            // That object keeps the change after this method returns.
            var useSAMLIssueInstant24hr = ConfigManager.GetConfigValue("FeatureToggle|SAML|24hrIssueInstant|Enabled", false);
            accountSettings.IssueInstant24hrFormat = useSAMLIssueInstant24hr;
            // The service provider issuer comes from SAMLSPIssuer on the settings record. The
            // application name passed alongside it is fixed.
            return new AuthenticationRequest(new AppSettings(ConfigManager.GetCommunityPortalLoginHttpUrl(), "Renvivik Community Portal"), accountSettings);
        }

        /// <summary>
        /// The write is passed straight to the data layer. No cache is cleared here.
        /// </summary>
        public static void SetCurrentPageSideMenuConfig(string Key, string value)
        {
            SynComPortDataAccessManager.SetCurrentPageSideMenuConfig(Key, value);
        }

        public static void UpdateConfigKey(string keystring, bool value, DatabaseEnums.ConfigDataType type, string defaultValue = "")
        {
            // A bool is written as its ToString form, "True" or "False". The bool readers accept
            // that form.
            UpdateConfigKey(keystring, value.ToString(), type, defaultValue);
        }

        public static void UpdateConfigKey(string keystring, string value, DatabaseEnums.ConfigDataType type, string defaultValue = "")
        {
            // After the database write, the whole session cache is cleared, so every
            // session-scoped config read fetches again. Application-scoped entries are not cleared
            // and keep their old values.
            SynComPortDataAccessManager.UpdateConfigKey(keystring, value, type);

            var arr = new string[] { "ConfigManager", "GetConfigValue", keystring, defaultValue };
            CacheManager.ClearCacheScope(CacheScope.Session);
        }

        /// <summary>
        /// This overload takes type before value and adds a comment. It ends with
        /// CacheManager.ClearCachedItem(CacheScope.Session) rather than ClearCacheScope, and what
        /// that call removes is decided in CacheManager.
        /// </summary>
        public static void UpdateConfigKey(string keystring, string type, string value, string comment, string defaultValue = "")
        {
            SynComPortDataAccessManager.UpdateConfigKey(keystring, type, value, comment);

            var arr = new string[] { "ConfigManager", "GetConfigValue", keystring, defaultValue };
            CacheManager.ClearCachedItem(CacheScope.Session);
        }

        public static bool GetSideMenuShowYearLevel()
        {
            // The generic bool read is given "true" as text, so both year-level options are on
            // when the reader falls back to the default.
            return GetConfigValue<bool>("CommunityPortal|Pages|SideMenu|ShowYearLevel", "true");
        }

        public static bool GetSideMenuShowYearLevelInBrackets()
        {
            return GetConfigValue<bool>("CommunityPortal|Pages|SideMenu|ShowYearLevelInBrackets", "true");
        }

        public static bool GetAdminImpersonateShowDisabledPagesFlag()
        {
            // The cache is bypassed so a value just written by
            // SetAdminImpersonateShowDisabledPagesFlag is seen on the next read.
            return (GetConfigValue(true, "CommunityPortal|Styles|ShowMenu|AdminImpersonateShowDisabledPagesFlag", "false")).IToBool();
        }

        public static void SetAdminImpersonateShowDisabledPagesFlag(bool val)
        {
            // The write goes through UpdateConfigKey, which clears the session cache. The matching
            // getter also bypasses the cache.
            UpdateConfigKey("CommunityPortal|Styles|ShowMenu|AdminImpersonateShowDisabledPagesFlag", val.ToString(), DatabaseEnums.ConfigDataType.TypeBool, "false");
        }

        public static bool PaymentPlansBreadCrumbsEnableFlag()
        {
            // Breadcrumbs default to on through the generic bool read with "true".
            return ConfigManager.GetConfigValue<bool>("CommunityPortal|Pages|PaymentPlans|BreadCrumbsEnableFlag", "true");
        }

        public static string GetSMTPServerName()
        {
            // Every SMTP read bypasses the cache so the Update methods below take effect at once.
            // Each call costs a database read.
            return GetConfigValue(true, "CommunityPortal|SMTP|ServerName", string.Empty).ToString();
        }

        public static string GetSMTPServerUserName()
        {
            return GetConfigValue(true, "CommunityPortal|SMTP|ServerUserName", string.Empty).ToString();
        }

        public static string GetSMTPServerPassword()
        {
            return GetConfigValue(true, "CommunityPortal|SMTP|ServerPassword", string.Empty).ToString();
        }

        public static int GetSMTPServerPort()
        {
            // An absent port defaults to "0". Convert.ToInt32 throws FormatException on stored
            // text that is not an integer.
            return Convert.ToInt32(GetConfigValue(true, "CommunityPortal|SMTP|ServerPort", "0"));
        }

        public static bool GetSMTPServerTLSMode()
        {
            // TLS mode is parsed with IToBool, and an absent key defaults to "false".
            return (GetConfigValue(true, "CommunityPortal|SMTP|ServerTLSMode", "false")).IToBool();
        }

        public static void UpdateSMTPServerName(string value)
        {
            // Each SMTP update writes one key and, through UpdateConfigKey, clears the session
            // cache. The application-scoped IsSMTPSettingsPopulatedFlag result is not in that
            // scope and keeps its stored value.
            UpdateConfigKey("CommunityPortal|SMTP|ServerName", value, DatabaseEnums.ConfigDataType.TypeString);
        }

        public static void UpdateSMTPServerUserName(string value)
        {
            UpdateConfigKey("CommunityPortal|SMTP|ServerUserName", value, DatabaseEnums.ConfigDataType.TypeString);
        }

        public static void UpdateSMTPServerPassword(string value)
        {
            UpdateConfigKey("CommunityPortal|SMTP|ServerPassword", value, DatabaseEnums.ConfigDataType.TypeString);
        }

        public static void UpdateSMTPServerPort(string value)
        {
            // The port is stored with the TypeInt data type. The value string should hold an
            // integer so that GetSMTPServerPort can convert it.
            UpdateConfigKey("CommunityPortal|SMTP|ServerPort", value, DatabaseEnums.ConfigDataType.TypeInt);
        }

        public static void UpdateSMTPServerTLSMode(string value)
        {
            // TLS mode is stored with TypeBool, and GetSMTPServerTLSMode reads it back with
            // IToBool.
            UpdateConfigKey("CommunityPortal|SMTP|ServerTLSMode", value, DatabaseEnums.ConfigDataType.TypeBool);
        }

        public static bool IsSMTPSettingsPopulatedFlag()
        {
            // The cache is handled by hand here rather than through CacheMethodResult. The key has
            // no community or user in it, so every session shares one stored value.
            string sCacheKey = CacheManager.GenerateKey("ConfigManager", "IsSMTPSettingsPopulatedFlag");

            // A null from the cache means nothing has been stored yet. The value is then computed
            // and inserted before it is returned.
            object oCachedValue = CacheManager.Get(sCacheKey);

            //If the object is not set in the cache then we will calculate the result and store it in the cache.
            if (oCachedValue == null)
            {
                // The result is computed once per application and stored in the application cache
                // under a key built from the class and method name. Later calls return the stored
                // value without reading the five SMTP settings again.
                bool qflgResult = !(string.IsNullOrEmpty(GetSMTPServerName())
                    && string.IsNullOrEmpty(GetSMTPServerUserName())
                    && string.IsNullOrEmpty(GetSMTPServerPassword())
                    && GetSMTPServerPort() <= 0
                    && !GetSMTPServerTLSMode()) ? true : false;

                // For example, a server name that is set, with the user name and password empty,
                // port 0 and TLS false, makes the inner test false, so true is stored. All five
                // unset gives false. The && chain stops at the first populated setting, so the
                // later SMTP reads are skipped.
                CacheManager.Insert(sCacheKey, qflgResult, CacheScope.Application);
                return qflgResult;
            }

            // Whatever was stored is turned back into a bool. Only a bool is ever inserted under
            // this key.
            return Convert.ToBoolean(oCachedValue);
        }

        public static string GetSportsPreferencesSubmittedMessage()
        {
            // The electives texts default to fixed sentences passed to the generic string reader.
            return GetConfigValue<string>("CommunityPortal|Pages|Electives|PreferencesSubmittedText", "Your preferences have been submitted.");
        }

        public static string GetSportsNoElectivesTextMessage()
        {
            return GetConfigValue<string>("CommunityPortal|Pages|Electives|NoElectivesText", "There are currently no electives to submit.");
        }

        /// <summary>
        /// Returns the Style to use for displaying Action Message in Portal
        /// </summary>
        public static string GetActionMessageDescriptionStyle()
        {
            return GetConfigValue("System|ActionCentre|HtmlStyle|Portal", string.Empty).ToString();
        }


        public static bool GetActionCentreEnabledFlag()
        {
            // The bool overload already returns a bool, so IToBool here receives a bool.
            return GetConfigValue("System|ActionCentre|Enabled", false).IToBool();
        }

        public static bool GetStudentsNoCampus()
        {
            // This goes through the bool overload, so a missing key gives false.
            return GetConfigValue("Students|NoCampus", false);
        }

        public static string GetExcursionDetailsConfirmLeaveText()
        {
            return GetConfigValue("CommunityPortal|Pages|ExcursionDetails|ConfirmLeaveText", string.Empty).ToString();
        }

        public static string GetExcursionImmunisationRequiredText()
        {
            // IToString is used here, while the neighbouring excursion and disclaimer texts use
            // ToString.
            return GetConfigValue("CommunityPortal|Pages|ExcursionDetails|ImmunisationRequiredText", string.Empty).IToString();
        }

        public static string GetMyDetailsParentDisclaimer()
        {
            return GetConfigValue("CommunityPortal|Pages|MyDetails|ParentDisclaimer", string.Empty).ToString();
        }

        public static bool GetCrystalReportEnabledState()
        {
            // The five-key object overload is used with three levels set, and the result goes
            // through IToBool.
            return GetConfigValue("CommunityPortal", "Styles", "EnableCrystalReport", "", "").IToBool();
        }
        #region Maintenance Mode

        public static void UpdateMaintenanceOfflineMessage(string value)
        {
            // Maintenance messages are written as TypeString and clear the session cache, like
            // every other UpdateConfigKey call.
            UpdateConfigKey("CommunityPortal|MaintenanceMode|OfflineMessage", value, DatabaseEnums.ConfigDataType.TypeString);
        }

        public static void UpdateMaintenanceOnlineMessage(string value)
        {
            UpdateConfigKey("CommunityPortal|MaintenanceMode|OnlineMessage", value, DatabaseEnums.ConfigDataType.TypeString);
        }

        #endregion

        #region Calendar
        public static string GetCalendarSubMenuSchoolCalendarText()
        {
            return GetConfigValue("CommunityPortal|Pages|Calendar|TopMenu|SchoolCalendarText", string.Empty).ToString();
        }

        public static bool GetCalendarEnabledFlag()
        {
            // This goes through the bool overload, so a missing key gives false.
            return GetConfigValue("System|Calendar|Enabled", false);
        }

        public static string GetCalendarTopHTML()
        {
            // The calendar top block is read through VisualManager.GetReplaceText, like the other
            // page HTML blocks.
            return VisualManager.GetReplaceText("CommunityPortal|CustomHTML|Calendar|Top");
        }
        #endregion
        #region Middleware

        public static string GetCoreAPIURL()
        {
            var url = GetConfigValue("Middleware|Core|URL", "").ToString();
            // For example, "core/api" becomes "core/api/", "core/api/" is returned as is, and an
            // empty value becomes "/".
            if (url.EndsWith("/"))
            {
                return url;
            }

            return $"{url}/";
        }
        #endregion

        #region Address Validation

        public static bool GetAddressValidationEnabled()
        {
            // An empty default passed to IToBool gives false when the key is absent.
            return GetConfigValue("AddressValidation|EnabledFlag", string.Empty).IToBool();
        }

        public static bool GetAddressValidationEnabledForPortal()
        {
            // The portal-specific switch is a separate key under AddressValidation|Module. It is
            // read independently of the global enabled flag.
            return GetConfigValue("AddressValidation|Module|CommunityPortal", string.Empty).IToBool();
        }

        public static bool GetConfirmOnAddressValidation()
        {
            return GetConfigValue("AddressValidation|ConfirmOnValidate", string.Empty).IToBool();
        }

        #endregion
        public static bool IsSlaveFlag()
        {
            // The database function's result is compared case-insensitively. "Slave", "SLAVE" and
            // "slave" all count, and anything else returns false.
            return SynComPortDataAccessManager.RunDatabaseFunction(DatabaseEnums.dbFunctions.GetSynergyJOBDBType, DatabaseEnums.dbSchemas.finance).ToLower() == "slave";
        }

        public static Dictionary<string, string> GetAdditionalRecources()
        {
            // Dictionary.Add throws ArgumentException if two of the five resources are the same
            // text after lower-casing. Two settings must not name the same file.
            Dictionary<string, string> AddRes = new Dictionary<string, string>();

            // ToString is called on each AdditionalResource value, so all five must be non-null on
            // the settings record.
            string Res1 = SynComPortSessionManager.Model.PortalConfigSettingsRecord.AdditionalResource1.ToString().ToLower();
            string Res2 = SynComPortSessionManager.Model.PortalConfigSettingsRecord.AdditionalResource2.ToString().ToLower();
            string Res3 = SynComPortSessionManager.Model.PortalConfigSettingsRecord.AdditionalResource3.ToString().ToLower();
            string Res4 = SynComPortSessionManager.Model.PortalConfigSettingsRecord.AdditionalResource4.ToString().ToLower();
            string Res5 = SynComPortSessionManager.Model.PortalConfigSettingsRecord.AdditionalResource5.ToString().ToLower();

            // Each resource is lower-cased first, then kept only if it ends in .js or .css. A .js
            // entry is tagged "javascript" and a .css entry "stylesheet", and anything else is
            // dropped.
            if (Res1.IEndsWith(".js", true) || Res1.IEndsWith(".css", true))
                AddRes.Add(Res1, Res1.IEndsWith(".js", true) ? "javascript" : "stylesheet");

            if (Res2.IEndsWith(".js", true) || Res2.IEndsWith(".css", true))
                AddRes.Add(Res2, Res2.IEndsWith(".js", true) ? "javascript" : "stylesheet");

            if (Res3.IEndsWith(".js", true) || Res3.IEndsWith(".css", true))
                AddRes.Add(Res3, Res3.IEndsWith(".js", true) ? "javascript" : "stylesheet");

            if (Res4.IEndsWith(".js", true) || Res4.IEndsWith(".css", true))
                AddRes.Add(Res4, Res4.IEndsWith(".js", true) ? "javascript" : "stylesheet");

            if (Res5.IEndsWith(".js", true) || Res5.IEndsWith(".css", true))
                AddRes.Add(Res5, Res5.IEndsWith(".js", true) ? "javascript" : "stylesheet");


            // The dictionary keys are the lower-cased resource names. For example, "Site.CSS" is
            // stored as "site.css" with "stylesheet", "app.js" with "javascript", and "logo.png"
            // is left out. When none qualify, the dictionary is empty.
            return AddRes;

        }

        #region Excursion Consent Confirmation

        /// <summary>
        /// Returns whether to use HTML for Excursion Consent Confirmation
        /// </summary>
        /// <returns></returns>
        public static bool GetEmailExcursion_ConsentConfirmation_HTMLFlag()
        {
            // The consent-confirmation flag uses the six-argument bool reader with false, so its
            // cache key includes the community and user.
            return GetConfigValue("CommunityPortal", "Email", "Excursion", "ConsentConfirmation", "HTMLFlag", false);
        }

        /// <summary>
        /// Returns the HTML Style to use for Excursion Consent Confirmation
        /// </summary>
        /// <returns></returns>
        public static string GetEmailExcursion_ConsentConfirmation_Style()
        {
            // The style is read through the six-argument string reader, whose result is already a
            // string, so ToString returns it unchanged.
            return GetConfigValue("CommunityPortal", "Email", "Excursion", "ConsentConfirmation", "Style", string.Empty).ToString();
        }

        #endregion
    }
}
