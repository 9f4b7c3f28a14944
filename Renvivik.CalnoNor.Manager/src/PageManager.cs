/*
 * Works out which portal page the current request is for, then uses that to drive page-level
 * behaviour. It maps file names to PortalTabsEnum values, reads and writes query strings that may
 * be encrypted, and redirects to the login, logout, origin, home or current page. It also adds
 * default and site-specific CSS links to the page header, builds header banners, and decides
 * whether a menu item's page may be shown to the session's contacts. Most members read
 * HttpContext.Current and SynComPortSessionManager.Model, so they need a live request with a
 * populated session model. Page visibility runs from CanCurrentPageContactsViewPage through
 * GetPageContactsList, which can change the session's selected community ID, to
 * IsWebItemPageEnabled for each contact.
 */
using Renvivik.Common.SynComPort;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Extensions;
using Renvivik.Utilities;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using System.Text;
using Renvivik.Model;
using Renvivik.Attributes;
using Renvivik.Model.CommunityPortal.Menu;
using System.Web.UI.HtmlControls;
using Renvivik.Database;
using System.IO;
using Renvivik.Manager;
using static Renvivik.Common.SynComPort.PortalGlobal;

namespace Renvivik.CalnoNor.Manager {
	public static partial class PageManager {
		/// <summary>
		/// Class logger. IsWebItemPageEnabled uses it to record at debug level why a page was
		/// hidden.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Maps lowercased file names to page values and is built on the first read of Value. Its
		/// initializer calls Add, so a duplicate key would make that first read throw. GetPageUrl
		/// searches it by value. GetPageEnum does not use it and keeps its own switch, so a new
		/// page needs a case there as well before its file name is recognised.
		/// </summary>
		static public Lazy<Dictionary<string, PortalTabsEnum>> Pages = new Lazy<Dictionary<string, PortalTabsEnum>>(() => new Dictionary<string, PortalTabsEnum>
			{
				{ "intro.aspx",PortalTabsEnum.Introduction },
				{ "fin.aspx",PortalTabsEnum.Finance },
				{ "absences.aspx",PortalTabsEnum.Absences },
				{ "attendances.aspx",PortalTabsEnum.Attendances},
				{ "attendances2.aspx",PortalTabsEnum.AttendancesEx }, // bug SPD-399 
                { "contacts.aspx",PortalTabsEnum.ContactUs},
				{ "myaccount.aspx",PortalTabsEnum.MyAccount},
				{ "docs.aspx",PortalTabsEnum.Docs },
				{ "pti_print.aspx",PortalTabsEnum.PTI_Print},
				{ "pti.aspx",PortalTabsEnum.PTI},
				{ "stures.aspx",PortalTabsEnum.Results},
				{ "tmtbl.aspx",PortalTabsEnum.TimeTable},
				{"login.aspx",PortalTabsEnum.Login},
				{ "changepassword.aspx",PortalTabsEnum.ChangePassword},
				{"error.aspx",PortalTabsEnum.ErrorPage},
				{"userform.aspx",PortalTabsEnum.UserForms},
				{"signon.aspx",PortalTabsEnum.signon},
				{"showpic.aspx",PortalTabsEnum.showpic},
				{"managestoredcards.aspx",PortalTabsEnum.ManageStoredCards},
				{"makepayment.aspx",PortalTabsEnum.MakePayment},
				{"payments.aspx",PortalTabsEnum.Payments},
				{"events.aspx",PortalTabsEnum.Events},
				{ "adminconfiguration.aspx",PortalTabsEnum.AdminConfiguration},
				{"admin.ashx",PortalTabsEnum.AdminHandler},
				{ "repdis.aspx",PortalTabsEnum.ReportDisplayPage},
				{ "logout.aspx",PortalTabsEnum.Logout},
				{ "paymentplans.aspx",PortalTabsEnum.PaymentPlans},
				{ "paymentresult.aspx",PortalTabsEnum.PaymentResult},
				{ "paymentreceipt.aspx",PortalTabsEnum.PaymentReceipt},
				{ "email.aspx",PortalTabsEnum.Email},
				{ "adminusermanagement.aspx",PortalTabsEnum.AdminUserManagement},
				{ "adminabout.aspx",PortalTabsEnum.AdminAbout},
				{ "admincachelist.aspx",PortalTabsEnum.AdminCacheList},
				{ "studentparentcontacts.aspx",PortalTabsEnum.StudentParentContacts},
				{ "selfassessment.aspx",PortalTabsEnum.SelfAssessment},
				{ "mydetails.aspx",PortalTabsEnum.MyDetails},
				{ "actioncentre.aspx",PortalTabsEnum.ActionCentre },
				{ "electives.aspx",PortalTabsEnum.Electives },
				{ "applications.aspx",PortalTabsEnum.Applications },
				{ "excursiondetails.aspx",PortalTabsEnum.ExcursionDetails },
                //027785
                { "importobject.aspx", PortalTabsEnum.ImportObject },//026639
                //027785
                { "Calendar.aspx", PortalTabsEnum.Calendar }, //63219 / 63180 / 63168
                { "nsubs.ashx",PortalTabsEnum.NSub}


			}
		);

		static public PortalTabsEnum PreviousPageURL {
			get {
				// if its post back there will no previous page
				string filename = string.Empty;
				// The referrer comes from the request's Referer header and is null when the
				// browser sent none.
				var previousPage = HttpContext.Current.Request.UrlReferrer;
				//056524
				if (previousPage != null)
					if (previousPage.Segments != null && previousPage.Segments.Length > 0)
						filename = previousPage.Segments.Last();
				return GetPageEnum(filename);
			}
		}

		static public bool IsNonCommunityMemberPageFlag {
			get {
				// True when the current page is in the non-member list, such as login, error,
				// admin or payment result pages.
				return IsPageNonCommunityMemberPageFlag(PageManager.CurrentPageEnum);
			}
		}

		static public string CurrentPageFileName {
			get {
				// Only the last part of the request path, with no folders or query. For example
				// /portal/fin.aspx?x=1 gives fin.aspx.
				return GetCurrentPageName();
			}
		}

		static public string CurrentPageTitle {
			get {
				// The enum name of the current page, so any unrecognised file name reads as
				// "UserForms".
				return CurrentPageEnum.ToString();
			}
		}

		static public PortalTabsEnum CurrentPageEnum {
			get {
				// the server page_title can be different when rendering
				return GetPageEnum(CurrentPageFileName);
			}
		}
		
		static public HtmlHead CurrentPageHeader {
			get {
				// The direct cast needs the current handler to be a Page. A request served by a
				// generic handler such as an .ashx throws InvalidCastException here.
				return ((Page)HttpContext.Current.Handler).Header;
			}
		}

		public static string GetPageUrl(PortalTabsEnum input = PortalTabsEnum.unknown) {
			// This is a reverse lookup in Pages that takes the first file name mapped to the
			// value. The default, unknown, returns an empty string without searching.
			if (input != PortalTabsEnum.unknown)
				return Pages.Value.Where(x => x.Value == input).IFirstOrDefault().Key.IToString();
			else
				return "";
		}

		public static PortalTabsEnum GetPageEnum(string pageFilename) {
			PortalTabsEnum pageEnum = PortalTabsEnum.UserForms;
			// Every '~', '/' and '\' is removed after lowercasing. So "~/Intro.aspx" becomes
			// "intro.aspx" and maps to Introduction, while "site/pages/x.aspx" becomes
			// "sitepagesx.aspx". A name that still carries a query, such as "fin.aspx?a=1",
			// matches no case.
			pageFilename = pageFilename.ToLower().Replace("~", string.Empty).Replace("/", string.Empty).Replace(@"\", "");

			// A name with no case keeps the UserForms default. Callers such as
			// GetRedirectionPageOrHomePage treat that result as an unrecognised page.
			switch (pageFilename) {
				case "intro.aspx":
					pageEnum = PortalTabsEnum.Introduction;
					break;
				case "fin.aspx":
					pageEnum = PortalTabsEnum.Finance;
					break;
				case "absences.aspx":
					pageEnum = PortalTabsEnum.Absences;
					break;
				case "attendances.aspx":
					pageEnum = PortalTabsEnum.Attendances;
					break;
				case "attendances2.aspx": //057521 
					pageEnum = PortalTabsEnum.AttendancesEx;
					break;
				case "contacts.aspx":
					pageEnum = PortalTabsEnum.ContactUs;
					break;
				case "myaccount.aspx":
					pageEnum = PortalTabsEnum.MyAccount;
					break;
				case "docs.aspx":
					pageEnum = PortalTabsEnum.Docs;
					break;
				case "pti_print.aspx":
					pageEnum = PortalTabsEnum.PTI_Print;
					break;
				case "pti.aspx":
					pageEnum = PortalTabsEnum.PTI;
					break;
				case "stures.aspx":
					pageEnum = PortalTabsEnum.Results;
					break;
				case "tmtbl.aspx":
					pageEnum = PortalTabsEnum.TimeTable;
					break;
				case "login.aspx":
					pageEnum = PortalTabsEnum.Login;
					break;
				case "changepassword.aspx":
					pageEnum = PortalTabsEnum.ChangePassword;
					break;
				case "error.aspx":
					pageEnum = PortalTabsEnum.ErrorPage;
					break;
				case "authenticationfailpage.aspx":
					pageEnum = PortalTabsEnum.AuthenticationFail;
					break;
				case "userform.aspx":
					pageEnum = PortalTabsEnum.UserForms;
					break;
				case "signon.aspx":
					pageEnum = PortalTabsEnum.signon;
					break;
				case "showpic.ashx":
					pageEnum = PortalTabsEnum.showpic;
					break;
				case "managestoredcards.aspx":
					pageEnum = PortalTabsEnum.ManageStoredCards;
					break;
				case "makepayment.aspx":
					pageEnum = PortalTabsEnum.MakePayment;
					break;
				case "payments.aspx":
					pageEnum = PortalTabsEnum.Payments;
					break;
				case "events.aspx":
					pageEnum = PortalTabsEnum.Events;
					break;
				case "adminconfiguration.aspx":
					pageEnum = PortalTabsEnum.AdminConfiguration;
					break;
				case "repdis.aspx":
					pageEnum = PortalTabsEnum.ReportDisplayPage;
					break;
				case "logout.aspx":
					pageEnum = PortalTabsEnum.Logout;
					break;
				case "paymentplans.aspx":
					pageEnum = PortalTabsEnum.PaymentPlans;
					break;
				case "paymentresult.aspx":
					pageEnum = PortalTabsEnum.PaymentResult;
					break;
				case "paymentreceipt.aspx":
					pageEnum = PortalTabsEnum.PaymentReceipt;
					break;
				case "email.aspx":
					pageEnum = PortalTabsEnum.Email;
					break;
				case "adminusermanagement.aspx":
					pageEnum = PortalTabsEnum.AdminUserManagement;
					break;
				case "adminabout.aspx":
					pageEnum = PortalTabsEnum.AdminAbout;
					break;
				case "admincachelist.aspx":
					pageEnum = PortalTabsEnum.AdminCacheList;
					break;
				case "studentparentcontacts.aspx":
					pageEnum = PortalTabsEnum.StudentParentContacts;
					break;
				case "selfassessment.aspx":
					pageEnum = PortalTabsEnum.SelfAssessment;
					break;
				case "mydetails.aspx":
					pageEnum = PortalTabsEnum.MyDetails;
					break;
				case "actioncentre.aspx":
					pageEnum = PortalTabsEnum.ActionCentre;
					break;
				case "electives.aspx":
					pageEnum = PortalTabsEnum.Electives;
					break;
				case "applications.aspx":
					pageEnum = PortalTabsEnum.Applications;
					break;

				case "admin.ashx":
					pageEnum = PortalTabsEnum.AdminHandler;
					break;
				case "nsubs.ashx":
					pageEnum = PortalTabsEnum.NSub;
					break;
				case "excursiondetails.aspx":
					pageEnum = PortalTabsEnum.ExcursionDetails;
					break;
                //027064
                case "calendar.aspx":
                    pageEnum = PortalTabsEnum.Calendar;
                    break;
            }

			return pageEnum;
		}

		
		//060971 Added method to use the check in DisplayMenu method 
		public static bool IsLoginOrLogOutPage {
			get {
				// Matches the Login and Logout page values first, then compares the current file
				// name with the configured logout path, ignoring case.
				if (CurrentPageEnum.IIsIn(new PortalTabsEnum[] { PortalTabsEnum.Login, PortalTabsEnum.Logout })) {
					return true;
				}
				if (CurrentPageFileName.ToLower() == ConfigManager.GetLogOutPath(false).ToLower()) {
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Check student type for page
		/// </summary>
		/// <returns></returns>
		static public bool IsStudentTypeValidForThisPage {
			get {
				// default to can view
				bool ValidPage = true;

				// Restrictions apply only when the selected member type is not exactly Student; a
				// Student sees every page.
				if (SynComPortSessionManager.Model.SelectedCommunityMemeberType != CommunityMemberTypes.Student) {
					// For non-students, Absences, Attendances and AttendancesEx are always
					// refused. ContactUs, Docs, PTI and TimeTable are allowed only for
					// FutureStudent, and Results only for PastStudent. SelfAssessment and every
					// other page stay allowed. For example, a StudentContact on tmtbl.aspx gets
					// false, while a FutureStudent there gets true.
					switch (PageManager.CurrentPageEnum) {
						case PortalTabsEnum.SelfAssessment:
							break;
						case PortalTabsEnum.Absences:
							ValidPage = false;
							break;
						case PortalTabsEnum.Attendances:
							ValidPage = false;
							break;
						case PortalTabsEnum.AttendancesEx: //057521
							ValidPage = false;
							break;
						case PortalTabsEnum.ContactUs:
							if (SynComPortSessionManager.Model.SelectedCommunityMemeberType != CommunityMemberTypes.FutureStudent)
								ValidPage = false;
							break;
						case PortalTabsEnum.Docs:
							if (SynComPortSessionManager.Model.SelectedCommunityMemeberType != CommunityMemberTypes.FutureStudent)
								ValidPage = false;
							break;
						case PortalTabsEnum.PTI:
							if (SynComPortSessionManager.Model.SelectedCommunityMemeberType != CommunityMemberTypes.FutureStudent)
								ValidPage = false;
							break;
						case PortalTabsEnum.Results:
							if (SynComPortSessionManager.Model.SelectedCommunityMemeberType != CommunityMemberTypes.PastStudent)
								ValidPage = false;
							break;
						case PortalTabsEnum.TimeTable:
							if (SynComPortSessionManager.Model.SelectedCommunityMemeberType != CommunityMemberTypes.FutureStudent)
								ValidPage = false;
							break;
					}
				}

				return ValidPage;
			}
		}

		private static string EncryptQueryString(string aQueryString) {

			// Encrypts only when the session's portal setting asks for it.
			return EncryptQueryString(aQueryString, false);
		}

		private static string EncryptQueryString(string aQueryString, bool EnforceEncyption) {

			// Encrypts when the session's portal setting is on or the caller forces it. The
			// passphrase comes from configuration, and DecryptQueryString must use the same one.
			if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.ConfigEncryptURLQueryStringEnabledFlag | EnforceEncyption) {
				aQueryString = RenvivikEncryptUtils.Encrypt(aQueryString, ConfigManager.GetEncryptURLQueryStringPassPhrase());
				// The "encrypt" prefix marks the text so DecryptQueryString knows to strip it and
				// decrypt the rest. With the setting on, "a=1" becomes "encrypt" followed by the
				// ciphertext.
				aQueryString = "encrypt" + aQueryString;
			}

			return aQueryString;
		}

		private static string DecryptEncryptedQueryString(string aQueryStringEncrypted, string aEncryptionPassPhrase) {
			// A null input gives an empty string, so callers get "" rather than null for a missing
			// value.
			if (aQueryStringEncrypted == null)
				return String.Empty;
			else
				aQueryStringEncrypted = HttpUtility.UrlDecode(aQueryStringEncrypted);

			// UrlDecode reads '+' as a space, so spaces are turned back into '+' before
			// decryption; otherwise the ciphertext would not match.
			aQueryStringEncrypted = aQueryStringEncrypted.Replace(" ", "+");
			// An empty passphrase selects the Decrypt overload without one, which
			// GetAndDecryptQueryStringValue relies on when it passes "".
			if (String.IsNullOrEmpty(aEncryptionPassPhrase))
				aQueryStringEncrypted = RenvivikEncryptUtils.Decrypt(aQueryStringEncrypted);
			else
				aQueryStringEncrypted = RenvivikEncryptUtils.Decrypt(aQueryStringEncrypted, aEncryptionPassPhrase);

			return aQueryStringEncrypted;
		}

		private static string DecryptQueryString(string aQueryStringEncrypted) {

			aQueryStringEncrypted = HttpUtility.UrlDecode(aQueryStringEncrypted);
			// Any query string that starts with "encrypt" is decrypted, whatever the portal
			// setting. Anything else is returned URL-decoded but otherwise unchanged, so the
			// caller always gets plain text.
			if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.ConfigEncryptURLQueryStringEnabledFlag && aQueryStringEncrypted.StartsWith("encrypt") || aQueryStringEncrypted.StartsWith("encrypt")) {
				// decrypt the url because it's prefixed with the encrypt key
				aQueryStringEncrypted = aQueryStringEncrypted.Substring("encrypt".Length);
				aQueryStringEncrypted = DecryptEncryptedQueryString(aQueryStringEncrypted, ConfigManager.GetEncryptURLQueryStringPassPhrase());
			}

			return aQueryStringEncrypted;
		}

		private static string DecryptQueryStringValue(string aQueryStringEncrypted, string aParamName) {
			string result = null;

			// An empty query string returns null without decrypting.
			if (aQueryStringEncrypted.Length > 0) {
				// decrypt first - when applicable
				string lQueryString = DecryptQueryString(aQueryStringEncrypted);

				// split and interate to find parameter
				foreach (string lKeyValuePair in lQueryString.Split('&')) {
					// Pairs are split at '&' and checked in order. The name match ignores case,
					// and the value is everything after the first '='. Scanning stops at the first
					// pair without '=', and the result stays null when the name is not found. For
					// example, a string that decrypts to "A=1&b=2", read with "a", returns "1".
					int equalSignPosition = lKeyValuePair.IndexOf('=');
					// query string values should always have '=' (ie. param=value)

					if (equalSignPosition == -1) {
						break;
					} else if ((lKeyValuePair.Substring(0, equalSignPosition).ToLower() == aParamName.ToLower()) && (lKeyValuePair.Length > 0)) {
						result = lKeyValuePair.Substring(lKeyValuePair.IndexOf('=') + 1);
						break;
					}
				}
			}

			return result;
		}
		
		/// <summary>
		/// Finds the text after the first "name=" and up to the next '&amp;' or the end, and
		/// returns an empty string when the name is absent. For "a=1&amp;rt=B&amp;c=2" and "rt",
		/// the position of "rt=" is 4 and moving past "rt=" gives 7. The remainder "B&amp;c=2" has
		/// its '&amp;' at 1, so the result is "B".
		/// </summary>
		private static string GetQueryStringValueFromUrl(string aUrl, string aParamName) {
			string result = "";

			//1340-keep getting 		{"Index was outside the bounds of the array."} on the formatted URL from parse URL when
			//                      there isn't a rt= parameter in the querystring
			int lPos = aUrl.IndexOf(string.Format("{0}=", aParamName));


			//1340
			if (lPos >= 0) {
				lPos = lPos + aParamName.Length + 1;
				int lNextPos = aUrl.Substring(lPos).IndexOf("&");

				if (lNextPos < 0)
					result = aUrl.Substring(lPos);
				else
					result = aUrl.Substring(lPos, lNextPos);
			}

			return result;
		}

		public static int GetQueryStringValueAsInt(string aParamName, int DefaultValue = 0) {
			// Reads the request's raw query string, decrypting it if it is prefixed, and converts
			// the value with IToInt using DefaultValue. GetQueryStringValueInt does the same with
			// a default of -1.
			return DecryptQueryStringValue(HttpContext.Current.Request.QueryString.ToString(), aParamName).IToInt(DefaultValue);
		}

		public static string GetQueryStringValue(string aParamName) {
			// Returns null when the parameter is absent or the query string is empty.
			return DecryptQueryStringValue(HttpContext.Current.Request.QueryString.ToString(), aParamName);
		}

		public static int GetQueryStringValueInt(string queryString, int defaultValue = -1) {
			return DecryptQueryStringValue(HttpContext.Current.Request.QueryString.ToString(), queryString).IToInt(defaultValue);
		}

		/// <summary>
		/// Results are un encrypted
		/// </summary>
		/// <returns></returns>
		public static string GetQueryString() {
			// This is the raw query string as received, without a DecryptQueryString call, so it
			// may still carry the "encrypt" prefix.
			return HttpContext.Current.Request.QueryString.ToString();
		}

		public static string GetAndDecryptQueryStringValue(string aParamName) {
			// For a parameter whose own value was encrypted separately. The value is found first,
			// after decrypting the whole query string if it is prefixed, and then decrypted again
			// with the default key. An absent parameter gives an empty string.
			return DecryptEncryptedQueryString(DecryptQueryStringValue(HttpContext.Current.Request.QueryString.ToString(), aParamName), "");
		}

		public static string FormatPortalUrl(string aUrlAndQueryString) {
			// Formats without forcing encryption.
			return FormatPortalUrl(aUrlAndQueryString, false);
		}

		public static string FormatPortalUrl(string aUrlAndQueryString, bool enforceEncyptionFlag) {
			// A URL with no '?' comes back unchanged. Otherwise only the query part may be
			// encrypted or have text appended. When encryption is not forced, the choice depends
			// on the current page, not the target. For example, "intro.aspx?a=1" built from
			// fin.aspx becomes "intro.aspx?encrypt…" when the setting is on, and stays unchanged
			// when it is off.
			string url = aUrlAndQueryString;
			string queryString = "";
			string communityPortalPopupMessageResourceKeyValue = "";

			// split url from parms
			if (aUrlAndQueryString.Contains('?')) {
				// The '?' stays on the URL part, so the final step only has to join the two parts.
				url = aUrlAndQueryString.Substring(0, aUrlAndQueryString.IndexOf('?') + 1);
				queryString = aUrlAndQueryString.Substring(aUrlAndQueryString.IndexOf('?') + 1);

				// Report links carry a report type that selects a popup message. It comes from rt,
				// or else from the class's SubjectAssessmentsReportStyle.
				if (url.ToLower().Contains("repdis.aspx")) {
					// get report type
					communityPortalPopupMessageResourceKeyValue = GetQueryStringValueFromUrl(queryString, "rt");

					// backup lookup in case the urls from the menuing system has the parameters in a different order
					if (string.IsNullOrEmpty(communityPortalPopupMessageResourceKeyValue)) {
						// 1340 - scseq can be blank or not a number in some extreme cases - ie fringe/null
						int scseqVal = 0;
						// TryParse handles a blank or non-numeric scseq. A value of zero or less
						// skips the class lookup, and only the first class row is read.
						if (Int32.TryParse(GetQueryStringValueFromUrl(queryString, "scseq"), out scseqVal))
							// get class info
							if (scseqVal > 0) {
								var lClass = AssessmentManager.GetSubjectClassesDataTable(scseqVal);
								if (lClass.Rows.Count > 0) {
									communityPortalPopupMessageResourceKeyValue = lClass.Rows[0]["SubjectAssessmentsReportStyle"].ToString();
								}
							}
					}
				}

				if (enforceEncyptionFlag) {
					// 020327
					if (!url.ToLower().Contains("pti.aspx"))	// 029557
						queryString = EncryptQueryString(queryString, true);
				} else if (CurrentPageEnum == PortalTabsEnum.UserForms) {
					// UserForms pages always force encryption, even when the portal setting is
					// off. PTI and signon pages are the only ones that leave the query plain when
					// encryption is not forced.
					queryString = EncryptQueryString(queryString, true);
				} else if (CurrentPageEnum != PortalTabsEnum.PTI && CurrentPageEnum != PortalTabsEnum.signon) {
					// encrypt everything else but test this
					queryString = EncryptQueryString(queryString);
				}

				// add popup message for reports
				if (!String.IsNullOrEmpty(communityPortalPopupMessageResourceKeyValue)) {
					// The setting key is built from the report type, so rt=B reads
					// CommunityPortal|Reports|CommPortalPopupMessage|B. An empty setting adds
					// nothing. The onClick fragment is added after encryption, so it stays
					// readable.
					var popupMessageText = ConfigManager.GetConfigValue($"CommunityPortal|Reports|CommPortalPopupMessage|{communityPortalPopupMessageResourceKeyValue}", "").ToString();
					if (!string.IsNullOrEmpty(popupMessageText)) 
						queryString += $"' onClick=\"return confirm('{popupMessageText}')\" '";
				}
			}

			// reblend
			return url + queryString;
		}

		public static string AddQueryString(string aQueryStringName, string aQueryStringValue) {
			// Builds a link to the current page with one parameter set. A null or empty name
			// returns the bare file name with no query.
			string url = GetCurrentPageName();
			if (string.IsNullOrEmpty(aQueryStringName))
				return url;

			string currentQueryString = HttpContext.Current.Request.QueryString.ToString();
			string newQueryString = "";

			if (String.IsNullOrEmpty(currentQueryString)) {
				newQueryString = String.Format("{0}={1}", aQueryStringName, aQueryStringValue);
			} else {
				// The existing query string is decrypted, and the result is returned as plain
				// text; this method does not encrypt it again.
				newQueryString = DecryptQueryString(currentQueryString);

				// If the name is already present, each pair containing "name=" gets the new value.
				// Otherwise the pair is added with '&'. For example, the current query "a=1&b=2"
				// with b set to 9 gives "page.aspx?a=1&b=9".
				if (newQueryString.IndexOf(aQueryStringName + "=") > -1) {
					// param exists so replace the value
					string parsedNewQueryString = "";
					foreach (string keyValuePair in newQueryString.Split('&')) {
						string newKeyValuePair = keyValuePair;
						if (newKeyValuePair.Contains(aQueryStringName + "=")) {
							newKeyValuePair = aQueryStringName + "=" + aQueryStringValue;
						}

						if (parsedNewQueryString == "") {
							parsedNewQueryString = newKeyValuePair;
						} else {
							parsedNewQueryString = parsedNewQueryString + "&" + newKeyValuePair;
						}
					}
					newQueryString = parsedNewQueryString;
				} else {
					// param doesn't exist so add it (use existing delimiter - ie ? or &)
					newQueryString = newQueryString + "&" + aQueryStringName + "=" + aQueryStringValue;
				}
			}

			return string.Format("{0}?{1}", url, newQueryString);
		}

		public static void Redirect(string aUrl) {
			// The URL goes through FormatPortalUrl, so it may be encrypted, and the response is
			// not ended afterwards.
			aUrl = FormatPortalUrl(aUrl);

			// if its the logoutpath then call our RedirectToLogOutPath so we can process
			//    the providerlogout
			if (ConfigManager.GetLogOutPath(false).ToLower() == aUrl)
				RedirectToLogOutPath();

			HttpContext.Current.Response.Redirect(aUrl, false);
		}

		public static void Redirect(string aUrl, bool aEndResponse) {
			aUrl = FormatPortalUrl(aUrl);

			// if its the logoutpath then call our RedirectToLogOutPath so we can process
			//    the providerlogout
			if (ConfigManager.IsMultiTenantPreSchoolLogin == false && ConfigManager.GetLogOutPath(false).ToLower() == aUrl)
				RedirectToLogOutPath();

			HttpContext.Current.Response.Redirect(aUrl, aEndResponse);
		}

		/// <summary>
		/// This method will redirect us to the logoutpath, however some providers may require special
		///   handling before clearning your session in which case the provider is called to take care of the logout
		///   ie: Federated (ADFS) would want to call fedProvider.Logout() 
		///   Currently no providers require this, so we only uses this option, but later on when ADFS is implemented, or Shibboleth
		///   there will be a need to call an extra step in the RedirectToLogOutPath method.
		/// </summary>
		public static void RedirectToLogOutPath() {
			// Uses the configured logout path, lowercased.
			RedirectToLogOutPath(ConfigManager.GetLogOutPath(false).ToLower());
		}

		/// <summary>
		/// Added new method to redirect to another URL without prepending localhost OR tag the current URL on....
		/// 
		/// </summary>
		/// <param name="outUrl"></param>
		/// <returns></returns>
		public static void RedirectToLogOutPath(string outUrl) {
			if (outUrl.Contains("http") || outUrl.Contains("www") || outUrl.Contains(".com")) {
				if (!outUrl.IBeginsWith("http"))
					outUrl = "http://{0}".IFormat(outUrl);
					
				HttpContext.Current.Response.Redirect(outUrl, true);
				return;
			} else {
				HttpContext.Current.Response.Redirect(outUrl, true);
				return;
			}
		}

		public static void RedirectToLogOutPage(string messageValue = null) {
			const string LogoutPage = "logout.aspx";

			// added this so we can display a message when we're masking session and we're logging off due to an error, etc.
			CacheManager.Insert(CacheManager.GenerateKey("Logout", "Message"), messageValue, CacheScope.Session);

			RedirectToLogOutPath(LogoutPage);
		}

		public static void RedirectToLogInPage(bool returnToCurrentPageFlag) {
			// Login redirect without the error flag.
			RedirectToLogInPage(returnToCurrentPageFlag, false);
		}

		public static void RedirectToLogInPage(bool returnToCurrentPageFlag, bool showErrorFlag) {
			// optionally return to the current page once the user has logged back in.
			string currentPageParam = string.Empty;
			string logInPage = string.Empty;

			var authmode = ConfigManager.GetAuthenticationMode();
			// The two database login modes use Login.aspx. Every other mode sends the user to the
			// configured logout path, which is also how switching between login providers works.
			if (authmode == (int)LoginMode.DatabaseCommunityID || authmode == (int)LoginMode.DatabaseNetworkLoginName) {
				logInPage = "Login.aspx";
			} else {
				// its currently impleneted that switching between providers is done via the logoutpath
				logInPage = ConfigManager.GetLogOutPath(false);
			}

			if (returnToCurrentPageFlag) {
				currentPageParam = CurrentPageFileName;
			}

			// ReturnUrl and er=1 are added only when the target is the login page. ReturnUrl is
			// added only when the caller asked to return and the current page is not the login
			// page. For example, with both flags set on /portal/fin.aspx?x=1, the target is
			// ~/Login.aspx?er=1&ReturnUrl=%2fportal%2ffin.aspx%3fx%3d1.
			if (logInPage.ToLower().Contains("login.aspx")) {
				string currentPageUrlParam = HttpContext.Current.Request.Url.PathAndQuery;
				if (!string.IsNullOrEmpty(currentPageUrlParam)) {
					if (showErrorFlag) {
						if (currentPageParam.ToLower() == "login.aspx" || currentPageParam.IIsNullOrEmpty(true)) {
							logInPage = String.Format("{0}?er=1", logInPage);
						} else {
							logInPage = String.Format("{0}?er=1&ReturnUrl={1}", logInPage, HttpUtility.UrlEncode(currentPageUrlParam));
						}
					} else {
						if (currentPageParam.ToLower() == "login.aspx" || currentPageParam.IIsNullOrEmpty(true)) {
							// With no return page and no error, the target becomes plain
							// "login.aspx".
							logInPage = "login.aspx";
						} else {
							logInPage = String.Format("{0}?ReturnUrl={1}", logInPage, HttpUtility.UrlEncode(currentPageUrlParam));
						}
					}
				}
			}

			HttpContext.Current.Response.Redirect("~/" + logInPage, true);
		}

		/// <summary>
		///     used only when working with threads and interval updates
		///     was causing this error -> "ASP.NET has detected data in the
		///     encrypted ViewState that could not be decrypted" + (currently)
		///     when clicking on the netsmart icon
		///     
		///     caused by having multiple online users. 
		///     
		/// </summary>
		public static void RedirectToSelfInCallBack() {
			// Redirects a control callback to the current page's URL, which GetCurrentPageUrl
			// builds without the query string.
			ASPxWebControl.RedirectOnCallback(GetCurrentPageUrl());
				}

		public static void RedirectToSelf() {
			RedirectToSelf(true);
		}

		public static void RedirectToSelf(bool endResponse) {
			// The URL is rebuilt from its left part and the file name, so the redirect drops the
			// current query string.
			var absoluteFilepath = GetLeftPartURL(HttpContext.Current.Request) + CurrentPageFileName;
			HttpContext.Current.Response.Redirect(absoluteFilepath, endResponse);
		}

		public static void Refresh(bool endResponse) {
			// Same as RedirectToSelf, so a refresh also drops the query string.
			RedirectToSelf(endResponse);
		}

		public static void Setfocus(Control aControl) {
			aControl.Focus();
		}

		public static string GetCurrentPageName() {
			// A request for a folder path ending in '/' gives an empty name, which GetPageEnum
			// maps to UserForms.
			return Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath);
		}

		public static void RedirectToOriginPage() {
			RedirectToOriginOrPreviousPage("");
		}

		public static string GetOriginOrHomePage() {
			// Origin is returned only when it is non-empty and relative. Otherwise the configured
			// home page is used, so absolute and protocol-relative values are never returned.
			var result = GetQueryStringValue("Origin");
			if (result.IIsNullOrEmpty(true) || !IsLocalUrl(result))
				return GetHomePage(false);
			return result;
		}

		private static bool IsLocalUrl(string url) {
			if (string.IsNullOrEmpty(url))
				return false;
			// Rejects empty input and a leading whitespace or control character.
			if (char.IsWhiteSpace(url[0]) || char.IsControl(url[0]))
				return false;
			// Rejects a start of two slashes or backslashes in any mix, which is the
			// protocol-relative form.
			if (url.Length > 1 && (url[0] == '/' || url[0] == '\\') && (url[1] == '/' || url[1] == '\\'))
				return false;
			return Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out Uri uri) && !uri.IsAbsoluteUri;
		}

		public static void RedirectToOriginOrPreviousPage(string previousPage) {
			string queryStringValue = GetQueryStringValue("Origin");
			string queryStringRecordValue = GetQueryStringValue("ConfigResSeq");

			// A non-local Origin is replaced by the home page rather than dropped, so the redirect
			// below still goes somewhere inside the portal.
			if (!String.IsNullOrEmpty(queryStringValue) && !IsLocalUrl(queryStringValue)) {
				queryStringValue = GetHomePage(false);
			}

			// Every branch ends the response. With no Origin, the current raw URL, query included,
			// is loaded again.
			if (String.IsNullOrEmpty(queryStringValue)) {
				// Origin value is empty so reload the current url
				HttpContext.Current.Response.Redirect(HttpContext.Current.Request.RawUrl, true);
			} else {
				if (!String.IsNullOrEmpty(queryStringRecordValue)) {
					StringBuilder lQueryString = new StringBuilder(queryStringValue);
					// record exists and page being redirected to is the userform
					if (!String.IsNullOrEmpty(queryStringRecordValue) && queryStringValue.ToLower().Contains("userform")) {
						lQueryString.Append(String.Format("?{0}={1}", "userform", queryStringRecordValue));
					}
					HttpContext.Current.Response.Redirect(lQueryString.ToString(), true);
				} else {
					HttpContext.Current.Response.Redirect(queryStringValue, true);
				}
			}
		}


		static public bool ShowMediaTab() {
			// True when any one of the five settings is on: media, form, house, year level or
			// tutor.
			return ConfigManager.GetEnableMedia() || ConfigManager.GetShowForm() || ConfigManager.GetShowHouse() || ConfigManager.GetShowYearLevel() || ConfigManager.GetShowTutor();
		}

		public static string GetLeftPartURL(HttpRequest request) {
			var req = request.Url;
			var strReq = req.AbsoluteUri.ToString();
			var fileName = req.Segments[req.Segments.Length - 1];
			int pos = strReq.IndexOf(fileName);
			return strReq.Remove(pos);
		}

		public static string GetCurrentPageUrl() {
			// The current page's full URL without its query string.
			return PageManager.GetLeftPartURL(HttpContext.Current.Request) + PageManager.CurrentPageFileName;
		}
		#region "Theme Methods"

		public static string GetCurrentPageWithNoQueryStrings(HttpRequest request) {
			// SCRIPT_NAME names the executing script, so the result is an app-relative path such
			// as ~/fin.aspx with no query.
			return "~/" + Path.GetFileName(request.ServerVariables["SCRIPT_NAME"]);
		}

		public static void InsertCSS(string cssFile, HtmlHead pageHeader) {
			// Looks in the CSS root, with no subfolder.
			InsertCSS(cssFile, string.Empty, pageHeader);
		}

		/// <summary>
		///		Inserts the CSS file html to the header with ability to identify if there is a custom CSS file in /site/css
		/// </summary>
		/// <param name="cssFileName"></param>
		/// <param name="cssSubFolder"></param>
		/// <param name="pageHeader"></param>
		public static void InsertCSS(string cssFileName, string cssSubFolder, HtmlHead pageHeader) {
			// Adds up to three links in this order. First the server default from ~/CSS, then the
			// tenant copy under ~/Site/<TenantCode>/CSS, then the site copy under
			// ~/Site/<Template>/CSS or ~/Site/CSS. Each is added only if the file exists. Later
			// links come after the default, so their rules win when specificity is equal.
			// cssSubFolder is joined directly, so it must end with '/', as in "forms/" giving
			// ~/CSS/forms/a.css.
			string cssFilePath = string.Empty;

			Action<string, bool> injectCSSFile = (path, custom) => {
				var cssHtmlLink = new HtmlLink();
				// Custom links get a Custom_ prefix on their ID, so they do not share an ID with
				// the default link for the same name. Links are added to CurrentPageHeader.
				cssHtmlLink.ID = custom ? string.Format("Custom_{0}", path) : path;
				cssHtmlLink.Attributes.Add("href", path);
				cssHtmlLink.Attributes.Add("type", "text/css");
				cssHtmlLink.Attributes.Add("rel", "stylesheet");

				// no need to insert if the files already exists
				if (CurrentPageHeader.FindControl(cssFilePath) == null)
					CurrentPageHeader.Controls.Add(cssHtmlLink);

			};

			// DEFAULT CSS - ON SERVER //
			cssFilePath = String.Format("~/CSS/{0}{1}", cssSubFolder, cssFileName);
			if (File.Exists((HttpContext.Current.Server.MapPath(cssFilePath)))) {
				injectCSSFile(cssFilePath, false);
			}

			//MT: CUSTOM CSS
			if (MultitenantFolderExist()) {
				cssFilePath = String.Format($"~/Site/{SynComPortSessionManager.Model.TenantCode}/CSS/{cssSubFolder}{cssFileName}");
				if (File.Exists(HttpContext.Current.Server.MapPath(cssFilePath)))
					injectCSSFile(cssFilePath, true);
			}
			
			//SingleTenant: CUSTOM CSS
			if (SiteCSSFolderExist()) {
				// wrap in a function to elminate a duplication of code
				if (!SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag || (!SynComPortSessionManager.Model.Template.IToString().Trim().Equals(""))) {
					// Multi-tenant sites with a template set use the template folder, and
					// single-tenant sites use ~/Site/CSS. A multi-tenant site with a blank
					// template skips this step.
					cssFilePath = SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag
						? $"~/Site/{SynComPortSessionManager.Model.Template}/CSS/{cssSubFolder}{cssFileName}"
						: String.Format("~/Site/CSS/{0}{1}", cssSubFolder, cssFileName);
					if (File.Exists((HttpContext.Current.Server.MapPath(cssFilePath)))) {
						injectCSSFile(cssFilePath, true);
					}

				}

			}
		}

		private static void RemoveCSSFile(string cssFileName, string cssSubFolder, HtmlHead pageHeader) {
			// Hides the default link rather than removing it. It finds the link by an ID equal to
			// the ~/CSS path, which is how injectCSSFile names non-custom links. A hidden control
			// is not rendered.
			var filepath = String.Format("~/CSS/{0}{1}", cssSubFolder, cssFileName);
			// locate
			var link = (HtmlLink)pageHeader.FindControl(filepath);

			// disable CSS file
			if (link != null) {
				link.Visible = false;
			}
		}

		public static void RegisterOverrideCSS(HtmlHead pageHeader) {
			// Adds the site's own stylesheets; see AddCustomStylesCSSFile.
			AddCustomStylesCSSFile(pageHeader);
		}

		private static bool MultitenantFolderExist() {
			// Single-tenant configurations return false before touching the disk.
			if (!SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag) {
				return false;
			}

			try {
				string lMainFolder = HttpContext.Current.Server.MapPath("~/Site/");
				string lMTSubFolder = HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.TenantCode}/");
				string lMTImageFolder = HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.TenantCode}/CSS/");

				// A missing ~/Site means no site customisation, so nothing is created.
				if (!Directory.Exists(lMainFolder)) {
					return false;
				}

				// Creates the tenant folder and its CSS folder when needed, so a true result
				// changes the disk. Any exception, such as a permission error while creating a
				// folder, gives false.
				if (!Directory.Exists(lMTSubFolder)) {
					Directory.CreateDirectory(lMTSubFolder);
				}

				if (!Directory.Exists(lMTImageFolder)) {
					Directory.CreateDirectory(lMTImageFolder);
				}

				return true;
			} catch {
				return false;
			}
		}

		public static void InsertDefaultCSS(HtmlHead pageHeader) {
			// Each call appends after the previous ones, and custom copies follow their defaults.
			// So the order here sets which rules win when specificity is equal.
			InsertCSS("portal.css", pageHeader);
			InsertCSS("PortalAspxMenu.css", pageHeader);
			InsertCSS("fwPortalForms.css", pageHeader);
			InsertCSS("fwSynForm.css", pageHeader);
			InsertCSS("PageLayout.css", pageHeader);
			InsertCSS("icons.css", pageHeader);
			InsertCSS("panels.css", pageHeader);
		}

		/// <summary>
		/// Injects all .css files in the /Site/css folder if it exists
		/// </summary>
		/// <param name="pageHeader"></param>
		private static void AddCustomStylesCSSFile(HtmlHead pageHeader) {
			// SiteCSSFolderExist can create the CSS folder itself, so this rarely returns early
			// while ~/Site exists.
			if (!SiteCSSFolderExist()) { return; }

			var cssHtmlLink = new HtmlLink();

			// check for a main styles.css file. (This is the one we use for the MTConsole)
			var cssFilePath = String.Format("~/Site/CSS/styles.css", string.Empty);
			// A main styles.css is linked first, so the files linked after it come later in the
			// header.
			if (File.Exists((HttpContext.Current.Server.MapPath(cssFilePath)))) {
				cssHtmlLink.ID = string.Format("customStylesFile_{0}", cssFilePath);
				cssHtmlLink.Attributes.Add("href", cssFilePath);
				cssHtmlLink.Attributes.Add("type", "text/css");
				cssHtmlLink.Attributes.Add("rel", "stylesheet");

				pageHeader.Controls.Add(cssHtmlLink);
			}

			//057579
			if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag) {
				// Multi-tenant sites take every template and tenant file. Single-tenant sites take
				// only the files that do not share a name with one in ~/css.
				AddMTCssFiles(pageHeader);
			} else {
				var defaultCssFolder = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/css/"));
				var customCssFolder = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/Site/css/"));
				bool addFile = true;

				// load cus files only 
				foreach (var cssFile in customCssFolder.GetFiles("*.css")) {
					addFile = true;
					// check if file exists first , do not allow override
					foreach (var file in defaultCssFolder.GetFiles("*.css")) {
						if (file.Name.ToLower() == cssFile.Name.ToLower()) {
							// do not load this file it exists already
							addFile = false;
						}
					}

					if (addFile) {
						cssFilePath = String.Format("~/Site/CSS/{0}", cssFile.Name);
						HtmlLink htmlLink = new HtmlLink();
						htmlLink.ID = string.Format("customStylesFile_{0}", cssFilePath);
						htmlLink.Attributes.Add("href", cssFilePath);
						htmlLink.Attributes.Add("type", "text/css");
						htmlLink.Attributes.Add("rel", "stylesheet");
						CurrentPageHeader.Controls.Add(htmlLink);
					}
				}
			}
		}

		private static void AddMTCssFiles(HtmlHead pageHeader) {
			// Runs unless the site is multi-tenant with both template and tenant code blank.
			if (!(SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag && SynComPortSessionManager.Model.Template.IToString("").Trim().Equals("") && SynComPortSessionManager.Model.TenantCode.IToString("").Trim().Equals(""))) {
				DirectoryInfo defaultTemplateCssFolder = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/Site/{0}/css/".IFormat(SynComPortSessionManager.Model.Template)));
				DirectoryInfo defaultMTCssFolder = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/Site/{0}/css/".IFormat(SynComPortSessionManager.Model.TenantCode)));
				String cssFilePath = "";
				// load cus files only 
				foreach (FileInfo cssFile in defaultTemplateCssFolder.GetFiles("*.css")) {
					cssFilePath = string.Format("~/Site/{0}/CSS/{1}", SynComPortSessionManager.Model.Template, cssFile.Name);
					HtmlLink htmlLink = new HtmlLink();
					htmlLink.ID = string.Format("customStylesFile_{0}", cssFilePath);
					htmlLink.Attributes.Add("href", cssFilePath);
					htmlLink.Attributes.Add("type", "text/css");
					htmlLink.Attributes.Add("rel", "stylesheet");
					pageHeader.Controls.Add(htmlLink);
				}
				foreach (FileInfo cssFile in defaultMTCssFolder.GetFiles("*.css")) {
					cssFilePath = string.Format("~/Site/{0}/CSS/{1}", SynComPortSessionManager.Model.TenantCode, cssFile.Name);
					HtmlLink htmlLink = new HtmlLink();
					htmlLink.ID = string.Format("customStylesFile_{0}", cssFilePath);
					htmlLink.Attributes.Add("href", cssFilePath);
					htmlLink.Attributes.Add("type", "text/css");
					htmlLink.Attributes.Add("rel", "stylesheet");
					pageHeader.Controls.Add(htmlLink);
				}
			}
		}

		/// <summary>
		/// A read-only check that ~/Site, the tenant folder and its CSS folder all exist. Any
		/// exception gives false.
		/// </summary>
		private static bool SiteSchoolCSSFolderExist() {
			try {
				string lMainFolder = HttpContext.Current.Server.MapPath($"~/Site/");
				string lMTSubFolder = HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.TenantCode}/");
				string lMTCSSFolder = HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.TenantCode}/CSS");

				if (!Directory.Exists(lMainFolder)) {
					return false;
				}

				if (!Directory.Exists(lMTSubFolder)) {
					return false;
				}

				if (!Directory.Exists(lMTCSSFolder)) {
					return false;
				}

				return true;
			} catch {
				return false;
			}
		}

		/// <summary>
		/// Returns false only when ~/Site is missing or an exception occurs. Otherwise it creates
		/// the template folder when MultiTenantFlag is set, and the CSS folder it checks, before
		/// returning true.
		/// </summary>
		private static bool SiteCSSFolderExist() {
			try {
				string lMainFolder = HttpContext.Current.Server.MapPath($"~/Site/");
				string lMTSubFolder = HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.Template}/");
				// The CSS folder is chosen by MultiTenantApplicationFlag: ~/Site/<Template>/CSS or
				// ~/Site/CSS.
				string lDCSSFolder = SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag ? HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.Template}/CSS") : HttpContext.Current.Server.MapPath($"~/Site/CSS");

				if (!Directory.Exists(lMainFolder)) {
					return false;
				}

				if (!Directory.Exists(lMTSubFolder) && SynComPortSessionManager.Model.MultiTenantFlag) {
					Directory.CreateDirectory(lMTSubFolder);
				}

				if (!Directory.Exists(lDCSSFolder)) {
					Directory.CreateDirectory(lDCSSFolder);
				}

				return true;
			} catch {
				return false;
			}
		}

		public static bool SitePageFolderExist() {
			// A multi-tenant session with a blank template gets false before the disk is checked.
			if (SynComPortSessionManager.Model.MultiTenantFlag && SynComPortSessionManager.Model.Template.Trim().Equals(""))
				return false;
			try {
				string lMainFolder = HttpContext.Current.Server.MapPath($"~/Site/");
				// Checks ~/Site/Pages, or ~/Site/<Template>/Pages when multi-tenant, without
				// creating anything.
				string lMTSubFolder = HttpContext.Current.Server.MapPath(SynComPortSessionManager.Model.MultiTenantFlag == false
					? $"~/Site/Pages"
					: $"~/Site/{SynComPortSessionManager.Model.Template}/Pages");

				if (!Directory.Exists(lMainFolder)) {
					return false;
				}

				if (!Directory.Exists(lMTSubFolder)) {
					return false;
				}

				return true;
			} catch {
				return false;
			}
		}

		public static bool SiteSchoolPageFolderExist() {
			try {
				// Checks that ~/Site/<TenantCode> and its Pages folder exist; nothing is created.
				string lMTSubFolder = HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.TenantCode}");
				string lMTPageFolder = HttpContext.Current.Server.MapPath($"~/Site/{SynComPortSessionManager.Model.TenantCode}/Pages");

				if (!Directory.Exists(lMTSubFolder)) {
					return false;
				}

				if (!Directory.Exists(lMTPageFolder)) {
					return false;
				}

				return true;
			} catch {
				return false;
			}

		}

		/// <summary>
		/// Each name is also used as a CSS class suffix on the banner's divs.
		/// </summary>
		public enum BannerDisplayMode {
			warning,
			maintenance,
			reminder,
			information
		}

		public static void DisplayMessageBanner(BannerDisplayMode Mode, bool showOnloginPage, string HTMLMessage, bool showAdminLogin) {

			// The banner is skipped on the login page unless showOnloginPage is set.
			if (!showOnloginPage) {
				if (CurrentPageEnum == PortalTabsEnum.Login) {
					return;
				}
			}

			// Pages whose form has no PanelHeaderBanner get no banner and no error.
			var panel = (ASPxPanel)(HttpContext.Current.Handler as Page).Form.FindControl("PanelHeaderBanner");
			if (panel == null)
				return;

			// The mode's name becomes the class suffix, as in "divBannerContainer maintenance".
			var modeValue = Mode.IToString("warning");

			var outerDiv = new HtmlGenericControl("div");
			outerDiv.Attributes.Add("class", "divBannerContainer " + modeValue);

			var bannerIconDiv = new HtmlGenericControl("div");
			bannerIconDiv.Attributes.Add("class", "divIcon " + modeValue);
			outerDiv.Controls.Add(bannerIconDiv);

			// On the login page an admin link is added. It points to the current page with
			// admin=true set through AddQueryString, so any existing query is carried over in
			// decrypted form.
			if (showAdminLogin && CurrentPageEnum == PortalTabsEnum.Login) {
				var adminlogin = new HtmlGenericControl("div");
				adminlogin.Attributes.Add("class", "divMessage " + modeValue);
				adminlogin.Style.Add("float", "right");
				adminlogin.Style.Add("margin-right", "20px");
				var returnUrl = AddQueryString("admin", "true");

				adminlogin.InnerHtml = string.Format("<a href='{0}'>Administrator Login</a>", returnUrl);

				outerDiv.Controls.Add(adminlogin);
			}

			//057152
			var messageDiv = new HtmlGenericControl("div");
			messageDiv.Attributes.Add("class", "divMessage " + modeValue);
			messageDiv.InnerHtml = HTMLMessage;
			outerDiv.Controls.Add(messageDiv);

			panel.Visible = true;
			panel.CssClass = "headerBanner";
			// The outer div is appended rather than replacing earlier content, so two calls on one
			// request show two banners.
			panel.Controls.Add(outerDiv);
		}

		public static bool IsPageFinancial() {
			// Checks the current page.
			return IsPageFinancial(CurrentPageEnum);
		}

		public static bool IsPageFinancial(PortalTabsEnum targetPageEnum) {
			// Covers eight pages, including Events. IsWebItemPageEnabled uses this for its
			// fallback when no attribute enabled the page.
			switch (targetPageEnum) {
				case PortalTabsEnum.Finance:  //fin.aspx
				case PortalTabsEnum.Payments:
				case PortalTabsEnum.MakePayment:
				case PortalTabsEnum.ManageStoredCards:
				case PortalTabsEnum.PaymentReceipt:
				case PortalTabsEnum.Events:
				case PortalTabsEnum.PaymentPlans:
				case PortalTabsEnum.PaymentResult:
					return true;
			}

			return false;
		}

		public static bool IsPageDebtorMandatory(PortalTabsEnum targetPageEnum) {
			// These four financial pages are shown in IsWebItemPageEnabled's fallback only when
			// the debtor data table has rows.
			switch (targetPageEnum) {
				case PortalTabsEnum.Finance:
				case PortalTabsEnum.ManageStoredCards:
				case PortalTabsEnum.PaymentPlans:
				case PortalTabsEnum.PaymentResult:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Runs only when debugging is enabled for the request. It walks the control tree
		/// depth-first and replaces the Text of buttons and read-only text controls with resource
		/// values keyed by control ID, skipping list-like and editable controls.
		/// </summary>
		public static void AutoPopulateResources(Control control) {
			// Do nothing in the event that we are not in debug mode.
			if (!IsSiteDebugModeFlag())
				return;

			foreach (Control item in control.Controls) {
				try {
					if ((item is ITextControl || item is ICheckBoxControl || item is IButtonControl) && !(item is System.Collections.IList || item is System.Collections.ICollection || item is System.Collections.IEnumerable) && !(item is IEditableTextControl)) {
						// Check if the control is an ITextControl, need to cast to an IButtonControl because
						// the ITextControl/IEditableTextControl classes when cast, seem to be returning true
						// for most anything. If it is a text or button control Get the resource text and set
						// the items text property accordingly. Not all items will be found in the resource
						// table so they may not all change.
						if (item is IButtonControl)
							SetIButtonControlResource(item as IButtonControl, item);
						else
							SetITextControlResource(item as ITextControl, item);
					}
				} finally {
					// The recursion is in finally, so children are still visited when setting a
					// resource throws, though that exception still propagates afterwards.
					if (item.HasControls()) {
						AutoPopulateResources(item);
					}
				}
			}
		}


		public static bool IsSiteDebugModeFlag() {
			// Reflects compilation debug in configuration. IsServerSslEnabledFlag also uses it to
			// skip the HTTPS check.
			return HttpContext.Current.IsDebuggingEnabled;
		}

		public static string GetHomePage(bool checkReturnUrlFlag = false) {
			// Without checkReturnUrlFlag the result is always the configured home page, or
			// intro.aspx when none is set.
			var goHomeFlag = !checkReturnUrlFlag;
			string StartPage = string.Empty;

			string ReturnUrl = HttpContext.Current.Request.QueryString["ReturnUrl"];

			// optionally check for returnurl - shibbolith really needs this
			// pattern
			if (checkReturnUrlFlag == true) {
				if (!string.IsNullOrEmpty(ReturnUrl)) {
					// remove logout
					ReturnUrl.ToLower().Replace("?logout=true", string.Empty);
					ReturnUrl.ToLower().Replace("&logout=true", string.Empty);

					// return the new start page ie targetted page
					StartPage = HttpUtility.UrlDecode(ReturnUrl);
					if (!IsLocalUrl(StartPage)) {
						StartPage = string.Empty;
						goHomeFlag = true;
					}
				} else {
					goHomeFlag = true;
				}
			}

			// optional -> else go home
			if (goHomeFlag) {
				StartPage = ConfigManager.GetHomePage();
				if (String.IsNullOrEmpty(StartPage))
					StartPage = "intro.aspx";
			}

			return StartPage;
		}

		public static void GetRedirectionPageOrHomePage(bool useHomeIfNullFlag, string startPage) {
			// An explicit startPage wins. Otherwise ReturnUrl is tried, then the home page if
			// useHomeIfNullFlag is set. With none of these, no redirect happens.
			if (String.IsNullOrEmpty(startPage)) {
				if (!String.IsNullOrEmpty(GetQueryStringValue("ReturnUrl"))) {
					// try to redirect back to the page which the user come from
					startPage = GetQueryStringValue("ReturnUrl");
					// Only the file name is checked: "/portal/fin.aspx" gives "fin.aspx", which
					// maps to Finance, so it is kept. A value containing "http", or a name
					// GetPageEnum does not recognise, is logged and replaced by the home page.
					string returnUrlPageFileName = Path.GetFileNameWithoutExtension(startPage) + ".aspx";

					//Portal_Extra: Check 1 of 2: protection again a redirect injection to an unknown domain
					//Valid urls are Portal.aspx, etc... any external links are not allowed
					if (startPage.Contains("http") || GetPageEnum(returnUrlPageFileName) == PortalTabsEnum.UserForms) {
						ExceptionManager.AddExceptionLog("login.aspx", new Exception($"User [{SynComPortSessionManager.Model.UserLogin}] attempted to pass an invalid/unsafe ReturnUrl of {startPage}"), (int)PortalTabsEnum.Login, HttpContext.Current.Request.UserAgent, false);
						// if this happens then go to the home page
						startPage = GetHomePage(false);
					}
				} else if (useHomeIfNullFlag) {
					// use Home Page
					startPage = GetHomePage(false);
				}
			}

			// Redirect runs the page through FormatPortalUrl, so the query may be encrypted, and
			// the response ends.
			if (!String.IsNullOrEmpty(startPage)) {
				// auto transition to the logged in HomePage
				Redirect(startPage, true);
			}
		}

		public static bool IsServerSslEnabledFlag() {
			// Always true when debugging is enabled.
			if (IsSiteDebugModeFlag())
				return true;

			// On the six payment pages an insecure connection throws instead of returning false.
			// Other pages simply report whether the connection is HTTPS.
			switch (CurrentPageEnum) {
				case PortalTabsEnum.Payments:
				case PortalTabsEnum.MakePayment:
				case PortalTabsEnum.ManageStoredCards:
				case PortalTabsEnum.PaymentReceipt:
				case PortalTabsEnum.PaymentPlans:
				case PortalTabsEnum.PaymentResult:
					if (!HttpContext.Current.Request.IsSecureConnection)
						throw new Exception("SSL must be enabled on the server to use online payments");
					return true;
				default:
					return HttpContext.Current.Request.IsSecureConnection;
			}
		}

		private static void SetIButtonControlResource(IButtonControl iButtonControl, Control control) {
			// Do nothing if there is no ID.
			if (!control.ID.IIsNullOrEmpty(true)) {
				// A control without an ID, or a resource lookup that gives nothing, leaves the
				// markup text as it is.
				string controlText = ResourceProviderManager.GetResource(control.ID);
				/*
				 * When in controls in a datalist or repeater contol, the resource key id (control.ID) will
				 * have a suffix added, seems to be numerical like '_ctl01', '_ctl02' etc as the control iterates.
				 * This can be useful for that sort of control to get the correct resource value. Currently
				 * not used in the above example just because there are no resources.
				 */
				if (!controlText.IIsNullOrEmpty(true))
					iButtonControl.Text = controlText;
			}
		}

		private static void SetITextControlResource(ITextControl iTextControl, Control control) {
			// Do nothing if there is no ID.
			if (!control.ID.IIsNullOrEmpty(true)) {
				// Same rule as for buttons: no ID or no resource value leaves the text unchanged.
				string controlText = ResourceProviderManager.GetResource(control.ID);
				/*
				 * When in controls in a datalist or repeater contol, the resource key id (control.ID) will
				 * have a suffix added, seems to be numerical like '_ctl01', '_ctl02' etc as the control iterates.
				 * This can be useful for that sort of control to get the correct resource value.
				 */
				if (!controlText.IIsNullOrEmpty(true))
					iTextControl.Text = controlText;
			}
		}
		#endregion

		//
		//  This method is intended for use ONLY when unit testing. 
		//  So that the cache value can be set, with the inputted data table.
		// 
		[UnitTestOnly("Sets cached value for GetPageEnabledFlags - see IsWebItemPageEnabled method below")]
		public static void utSetValueGetPageEnabledFlags(DataTable value, CommunityMemberTypes memberType, string pageFileName) {
			// Writes value to the application cache under the PageManager and IsWebItemPageEnabled
			// key for every member type and the given page, removing any earlier entry first. A
			// combined-flags memberType, whose name contains a comma, also gets its own key.
			if (memberType.ToString().IToString("").Contains(",")) {
				CacheManager.Insert(CacheManager.GenerateKey("PageManager", "IsWebItemPageEnabled", memberType.ToString(), pageFileName), value, CacheScope.Application);
			}

			foreach (CommunityMemberTypes member in Enum.GetValues(typeof(CommunityMemberTypes))) {
				if ((DataTable)CacheManager.Get(CacheManager.GenerateKey("PageManager", "IsWebItemPageEnabled", member.ToString(), pageFileName)) != null) {
					CacheManager.Remove(CacheManager.GenerateKey("PageManager", "IsWebItemPageEnabled", member.ToString(), pageFileName));
				}
				CacheManager.Insert(CacheManager.GenerateKey("PageManager", "IsWebItemPageEnabled", member.ToString(), pageFileName), value, CacheScope.Application);
			}
		}

		//020206
		public static bool IsWebItemPageEnabled(CommunityMemberTypes memberType, WebMenuItem menuItem) {
			// Decides from the menu item's boolean attributes whether a contact of memberType may
			// see its page. An impersonating admin with force-show-all enabled is not stopped by
			// an inactive enabledflag.
			var isAdminOverrideFlag = SecurityManager.IsAdminImpersonateForceShowAllPagesEnabled();
            
			bool result = false;
			PortalTabsEnum pageEnum = GetPageEnum(menuItem.RawURL);

			// Inactive attributes come first, so a page switched off (its enabledflag attribute inactive) is hidden before another attribute shows it.
			foreach (var attribute in menuItem.Attributes.Where(x => x.ValueType == ValueTypes.BOOL).OrderBy(x => x.ActiveFlag)) {
				var attributeType = attribute.AttributeTypeName.IToString().ToLower();

				// Active attributes count only when they match the member type; for example, a
				// StudentContact matches studentcontactenabled or guardianenabled. A matching
				// false value does not stop the loop, so a later matching true still enables the
				// page.
				if (attribute.ActiveFlag) {
					if (memberType.HasFlag(CommunityMemberTypes.FutureStudent) && attributeType == "futurestudentenabled") {
						result = attribute.ValueAsBool;
					} else {
						//060808 3. Add attribute for “Student Contacts” to be disabled (e.g. BYO Devices form add-ons page). Currently the ability for “Student Contacts” 
						if (memberType.HasFlag(CommunityMemberTypes.StudentContact) && (attributeType == "studentcontactenabled" || attributeType == "guardianenabled")) {
							result = attribute.ValueAsBool;
						} else if (memberType.HasFlag(CommunityMemberTypes.PastStudent) && attributeType == "paststudentenabled") {
							result = attribute.ValueAsBool;
						} else if (memberType.HasFlag(CommunityMemberTypes.Student) && attributeType == "studentenabled") {
							result = attribute.ValueAsBool;
						} else if (memberType.IIs(CommunityMemberTypes.CommunityMemberOnlyFlag) && attributeType == "communitymemberonlyflag") {
							result = attribute.ValueAsBool;
						}
					}
				} else if (attributeType == "enabledflag") {
					if (isAdminOverrideFlag == false) {
						_logger.DebugFormat($"Method:[IsWebItemPageEnabled] returned: attributeType (enabledflag) was not enabled or overridden by isAdminOverrideFlag. The Result: {menuItem.RawURL} is hidden with member type {memberType.IToString()}.");
						return false;
					}
				}

				// The first match that gives true returns immediately.
				if (result)
					return true;
			}

			// if not results found check old code
			if (IsPageFinancial(pageEnum)) {

				if (IsPageDebtorMandatory(pageEnum) && DebtorManager.GetDebtorStudentOrSubLedgerDataTable().IGotRows())
					return true;

				_logger.DebugFormat($"Method:[IsWebItemPageEnabled] returned: The finance page  {menuItem.RawURL} was hidden with member type {memberType.IToString()}.");
				return false;
			}

			return false;
		}

		public static int GetWebItemSeq() {
			// The current file name, lowercased, is looked up in the data layer.
			return GetWebItemSeq(CurrentPageFileName.ToLower());
		}

		public static int GetWebItemSeq(string PageFileName) {
			return SynComPortDataAccessManager.GetWebItemSeq(PageFileName);
		}

		public static bool CanCurrentPageContactsViewPage(string pageFileName, bool updateCurrentPageContactsList = true) {
			// 41157 - we need to bring in some more data later than just the file path - cuurently we're bringing in userform.aspx
			//         without the querystring so block 3 was not functioning properly so now we bring in the query string as well.

			if (pageFileName.ToLower() == "userform.aspx") {
				// query so far  = ..menuitemfilename?userform=20 we need userform?userform=20
				pageFileName = $"{pageFileName}?userform={GetQueryStringValue("userform")}".ToLower();
			}

			// Uses the cached menu model and builds it when the cache is empty. If it still cannot
			// be had, the method throws.
			var MenuItemList = (List<WebMenuItem>)CacheManager.Get(MenuManager.cacheKeyForMenuDataModel());
			if (MenuItemList == null) {
				MenuItemList = MenuManager.GetMenuDataModel(MenuManager.GetMenuParamModel(false));
			}

			if (MenuItemList == null) {
				DebugMananger.Debug("It appears we've tried to return menu data model cache before it was created.", "PageManager.CanCurrentPageContactsViewPage");
				throw new Exception("It appears we've tried to return menu data model cache before it was created.");
			}


			// The first item whose "/"+RawURL contains "/"+name wins. The leading '/' keeps
			// "fin.aspx" from matching "myfin.aspx", while it still matches "sub/fin.aspx".
			var currentMenuItem = MenuItemList != null ? MenuItemList.FirstOrDefault(m => ($"/{m.RawURL}").ToLower().Contains($"/{pageFileName}".ToLower())) : null;


			if (currentMenuItem == null) {
				DebugMananger.Debug("Could not locate the required menu item from the menu cache ({pageFileName}).", "PageManager.CanCurrentPageContactsViewPage");
				// With no matching item, only an admin on intro.aspx is let through.
				if (pageFileName.Contains("intro.aspx") && SynComPortSessionManager.Model.IsCurrentUserAnAdmin)
					return true;
				return false;
			}


			return CanCurrentPageContactsViewPage(currentMenuItem, updateCurrentPageContactsList);
		}

		public static bool CanCurrentPageContactsViewPage(WebMenuItem menuItem, bool updateCurrentPageContactsList = true) {
			bool result = false;
			List<ContactModel> CurrentPageContactsList = null;

			// With updateCurrentPageContactsList, the filtered list is stored on the session and
			// the loop runs over the session's CommunityPortalContactsList. Otherwise the loop
			// runs over the filtered list and the stored list is left alone. Either path may reset
			// SelectedCommunityID.
			if (updateCurrentPageContactsList) {
				UpdateCurrentPageContactsList(SideMenuManager.CurrentPageSideMenuConfig(menuItem.RawURL), PageManager.GetPageEnum(menuItem.RawURL));
				CurrentPageContactsList = SynComPortSessionManager.Model.CommunityPortalContactsList.Values.ToList();
			} else {
				CurrentPageContactsList = GetPageContactsList(SideMenuManager.CurrentPageSideMenuConfig(menuItem.RawURL), PageManager.GetPageEnum(menuItem.RawURL));
			}

			// The admin intro override and every check sit inside the loop, so an empty contact
			// list always returns false. The first contact that passes returns true.
			foreach (var contact in CurrentPageContactsList) {
				// cater for windows menu intro page override ie force intro page
				if (menuItem.IsIntroPage && SynComPortSessionManager.Model.IsCurrentUserAnAdmin) {
					result = true;
				}

				// This is true when the session's current-page contact list has entries. With the
				// hide-unused-items setting on, an empty list blocks every page outside
				// GetIsPageAvailable before attributes are checked.
				bool menuitemDisables = (SynComPortSessionManager.Model.CurrentPageContactsList.Count.IToInt() > 0);
				if (ConfigManager.GetShowMenuHideUnusedItemsPerUser()) {
					if (menuitemDisables == false && GetIsPageAvailable(PageManager.GetPageEnum(menuItem.RawURL)) == false) {
						return false;
					} else if (IsWebItemPageEnabled(contact.MemberType, menuItem)) {
						result = true;
					}
				} else {
					if (IsWebItemPageEnabled(contact.MemberType, menuItem)) {
						result = true;
					}
				}

				if (result) {
					return true;
				}
			}

			return result;
		}

		/// <summary>
		/// The lowercased names match the attribute types IsWebItemPageEnabled tests, such as
		/// enabledflag and studentenabled.
		/// </summary>
		public enum EnabledFlagTypes {
			EnabledFlag,
			StudentEnabled,
			StudentContactEnabled,
			PastStudentEnabled,
			FutureStudentEnabled
		}

		static EnabledFlagTypes GetEnabledFlagTypesFromMemberTypes(CommunityMemberTypes type) {

			// Matches single member types exactly, so a combined-flags value or any other type
			// gets EnabledFlag.
			switch (type) {
				case CommunityMemberTypes.StudentContact:
					return EnabledFlagTypes.StudentContactEnabled;
				case CommunityMemberTypes.Student:
					return EnabledFlagTypes.StudentEnabled;
				case CommunityMemberTypes.FutureStudent:
					return EnabledFlagTypes.FutureStudentEnabled;
				case CommunityMemberTypes.PastStudent:
					return EnabledFlagTypes.PastStudentEnabled;
				default:
					return EnabledFlagTypes.EnabledFlag;
			}
		}

		/// <summary>
		/// This is a work around for needing to authenticate the menu items on login and logout pages
		/// </summary>
		/// <param name="pageEnum"></param>
		/// <returns></returns>
		public static bool IsPageLoginOrLogOutPage(PortalTabsEnum pageEnum) {
			// Checks the given page for Login or Logout. The logout-path test uses the current
			// request's file name, whatever pageEnum is given.
			if (pageEnum.IIsIn(new PortalTabsEnum[] { PortalTabsEnum.Login, PortalTabsEnum.Logout })) {
				return true;
			}
			if (CurrentPageFileName.ToLower() == ConfigManager.GetLogOutPath(false).ToLower()) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// This is a work around for needing to authenticate the menu items on login and logout pages
		/// </summary>
		/// <param name="pageEnum"></param>
		/// <param name="pageFilename"></param>
		/// <returns></returns>
		public static bool GetIsLoginOrLogoutPage(PortalTabsEnum pageEnum, string pageFilename) {
			// Same test as IsPageLoginOrLogOutPage, but it uses the given file name, so it also
			// works for pages other than the current one.
			if (pageEnum.IIsIn(new PortalTabsEnum[] { PortalTabsEnum.Login, PortalTabsEnum.Logout })) {
				return true;
			}

			if (pageFilename.ToLower() == ConfigManager.GetLogOutPath(false).ToLower()) {
				return true;
			}
			return false;
		}

		public static void UpdateCurrentPageContactsList(string communityTypes, PortalTabsEnum pageEnum) {
			// GetPageContactsList may also change SelectedCommunityID while building this list.
			SynComPortSessionManager.Model.CurrentPageContactsList = GetPageContactsList(communityTypes, pageEnum);
		}

		// Compatible with API call
		public static List<ContactModel> GetPageContactsList(string communityTypes, PortalTabsEnum pageEnum = PortalTabsEnum.unknown) {


			// First keeps the session contacts whose types are in the side-menu CSV. Results and
			// PTI then keep only contacts with reports, the year-level filter runs when enabled,
			// and approved-only pages keep only portal-approved contacts.
			List<ContactModel> listToUse = SideMenuManager.FilterListWithConfigCSV(SynComPortSessionManager.Model.CommunityPortalContactsList, communityTypes);
			if (pageEnum.IIsIn(new[] { PortalTabsEnum.Results, PortalTabsEnum.PTI })) {
				listToUse = FilterOnResultsFlag(listToUse);
			}

			if (ConfigManager.GetEnableYearLevelOption()) {
				SideMenuManager.YearlLevelContactsFilters(listToUse, pageEnum);
			}

			if (MenuManager.IsPortalApprovedOnlyPage) {
				listToUse = listToUse.Where(m => m.PortalApprovalFlag).ToList();
			}


			// 015733 - ensure current community id is in the list
			bool isCurrentUserIdNOTInList = (!listToUse.Where(ks => ks.CommunityID == SynComPortSessionManager.Model.SelectedCommunityID).Any());

			// A selected community ID of 0, or one missing from a non-empty result, is replaced by
			// the first contact's ID, so this call changes session state. An empty result leaves
			// the ID untouched.
			if (listToUse.Any()) {
				if (isCurrentUserIdNOTInList || SynComPortSessionManager.Model.SelectedCommunityID == 0) {
					// ok we do not have record in the list so match it to +1-1? this should always be true unless its the Admin user 
					SynComPortSessionManager.Model.SelectedCommunityID = listToUse.First().CommunityID;
				}
			}

			return listToUse;
		}

		private static List<ContactModel> FilterOnResultsFlag(List<ContactModel> listToFilter) {
			var resultList = new List<ContactModel>();

			// With the PTInterviews|Contacts|FilterMailFlag setting on, a contact needs both
			// reportsFlag and mailFlag. Otherwise reportsFlag alone is enough. The logged-in
			// user's own record is kept either way, and the order is preserved.
			var filterMailFlag = ConfigManager.GetConfigValue("PTInterviews|Contacts|FilterMailFlag", false);

			foreach (ContactModel item in listToFilter) {

				if (filterMailFlag == false) {
					if (item.reportsFlag) {
						resultList.Add(item);
					} else if (item.CommunityID == SynComPortSessionManager.Model.CurrentLoggedInUserID) {
						resultList.Add(item);
					}
				} else {
					// if filertmailflag added to console - then check whether contact reports and mail
					if (item.reportsFlag && item.mailFlag) {
						resultList.Add(item);
					} else if (item.CommunityID == SynComPortSessionManager.Model.CurrentLoggedInUserID) {
						resultList.Add(item);
					}
				}
			}
			return resultList;
		}

		static public void AddAccessLog(string RenvivikApplication, string IP, int ID, string PageName, string URL, string UserAgent) {
			// Passes the entry straight to the data layer.
			SynComPortDataAccessManager.AddAccessLog(RenvivikApplication, IP, ID, PageName, URL, UserAgent);
		}

		static public Literal GetPortalHeader() {

			var result = new Literal();
			Func<Literal> createFunc = () => {
				return VisualManager.RenderHtmlFileToHeader();
			};
			// Header HTML is cached application-wide, with one entry for each header mode,
			// version-info flag and tenant code.
			var cacheKeyArgs = new string[] { "VisualManager", "RenderHeader", ConfigManager.GetShowHeaderMode().ToString(), SynComPortSessionManager.Model.ShowVersionInfoFlag.ToString(), SynComPortSessionManager.Model.TenantCode };

			result = CacheManager.CacheMethodResult<Literal>(createFunc, CacheScope.Application, false, cacheKeyArgs);
			// determine correct path
			if (HttpContext.Current.Request.FilePath.Contains("site/pages")) {
				return new Literal() { Text = result.Text.IReplace("src=\"images", "src=\"../../images") };
			} else {
				return result;
			}
		}
	}
}
