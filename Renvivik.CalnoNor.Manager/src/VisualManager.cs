/*
 * Builds the HTML and controls that frame each portal page: per-page top and bottom HTML from
 * configuration, the header file, the horizontal menu, and the Action Centre and calendar tiles.
 * The configured HTML goes through ReplaceReplaceableFields, which swaps placeholder tokens for an
 * included file, the last-login message, Acrobat-detect HTML, student names and embedded report
 * anchors. SetupHeader drives the header: it hides the menu and navigation divs first, then shows
 * them and adds the menu and tile scripts only when the header is not hidden and the menu is
 * enabled. Session state from SynComPortSessionManager.Model supplies the current student, the
 * logged-in user and the site folder throughout.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Model;
using Renvivik.Utilities;
using Renvivik.Extensions;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Renvivik.Database;
using Renvivik.Manager;

namespace Renvivik.CalnoNor.Manager
{
	public class VisualManager
	{
		/// <summary>
		/// Uses the session's current student ID as the user for the name tokens.
		/// </summary>
		private static string ReplaceReplaceableFields(string aCustomHTML)
		{
			return ReplaceReplaceableFields(aCustomHTML, SynComPortSessionManager.Model.CurrentStudentID);
		}

		/// <summary>
		/// Each token is checked before its replacement is built, so a lookup such as the
		/// last-login message or a community name runs only when its token is present.
		/// </summary>
		private static string ReplaceReplaceableFields(string aCustomHTML, int userID)
		{
			if (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_INCLUDEFILE_START) > -1)
			{
				// Takes the whole include marker, from the start token through the end token. Only
				// the first marker is handled; Replace then swaps every identical copy of it for
				// the file's text.
				string fileexistsstring = (aCustomHTML.Substring(aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_INCLUDEFILE_START), aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_INCLUDEFILE_END) + PortalGlobal.REPLACETXT_INCLUDEFILE_END.Length - aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_INCLUDEFILE_START)));
				int offset = aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_INCLUDEFILE_START) + PortalGlobal.REPLACETXT_INCLUDEFILE_START.Length;
				// The file path is the text between the start and end tokens.
				string file = (aCustomHTML.Substring(offset, aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_INCLUDEFILE_END) - offset));
				string fileexists = "";
				try
				{
					StreamReader fileexistsreader = new StreamReader(file);
					fileexists = fileexistsreader.ReadToEnd();
					fileexistsreader.Close();
				}
				catch
				{

				}
				aCustomHTML = aCustomHTML.Replace(fileexistsstring, fileexists);
			}

			if (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_LAST_LOGIN_DATE) > -1)
			{
				string lastLoginMessage = LoginManager.GetLastLoginDateMessage();
				if (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_LAST_LOGIN_DATE) > -1)
				{
					aCustomHTML = aCustomHTML.Replace(PortalGlobal.REPLACETXT_LAST_LOGIN_DATE, lastLoginMessage);
				}
				else
				{
					aCustomHTML += lastLoginMessage;
				}
			}

			if (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_ACROBAT_DETECT) > -1)
			{
				string acrobat_detect_html = ConfigManager.GetAcrobatDetectHTML();
				aCustomHTML = aCustomHTML.Replace(PortalGlobal.REPLACETXT_ACROBAT_DETECT, acrobat_detect_html);
			}

			if (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_STUDENT_NAMES) > -1)
			{
				string student_names_html = CommunityManager.GetStudentNamesConcat();
				aCustomHTML = aCustomHTML.Replace(PortalGlobal.REPLACETXT_STUDENT_NAMES, student_names_html);
			}
			// The full-name and preferred-name tokens use the userID passed in, not always the
			// session's current student.
			if (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_STUDENT_FULLNAME) > -1)
			{
				string community_names_html = CommunityManager.GetCommunityNameByID(userID);
				aCustomHTML = aCustomHTML.Replace(PortalGlobal.REPLACETXT_STUDENT_FULLNAME, community_names_html);
			}
			if (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_PREFERRED) > -1)
			{
				string community_names_html = CommunityManager.GetCommunityNameByID(userID, "Preferred");
				aCustomHTML = aCustomHTML.Replace(PortalGlobal.REPLACETXT_PREFERRED, community_names_html);
			}

			if (PageManager.CurrentPageEnum.IIsIn(PortalGlobal.PortalTabsEnum.Results))
			{
				ReportManager.ClearEmbeddedReportsInSession(); // stop session to run out of memory.
			}

			// Numbers the reports in the order their markers appear, starting at 1; for two
			// markers the first gets counter 1 and the second gets 2.
			var embeddedReportCounter = 1;
			// Loops while any report start token remains. Each pass takes the first marker through
			// the first end token and swaps it for an anchor.
			while (aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_REPORT_START) > -1)
			{
				var urlWithToken = aCustomHTML.Substring(aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_REPORT_START)
					, aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_REPORT_END) - aCustomHTML.IndexOf(PortalGlobal.REPLACETXT_REPORT_START) + PortalGlobal.REPLACETXT_REPORT_END.Length);
				var href = ReportManager.GetEmbeddedCrystalReportAnchor(urlWithToken, embeddedReportCounter);

				// this adds an HREF anchor to view the WebForm for the report.
				aCustomHTML = aCustomHTML.Replace(urlWithToken, href);
				embeddedReportCounter++;
			}
			return aCustomHTML;
		}

		public static object ReturnHorizontalMenu()
		{
			return ReturnHorizontalMenu(false);
		}

		/// <summary>
		/// Returns object because the result is either the menu editor rendering or an ASPxMenu,
		/// depending on the MenuEditorFlag of the model that MenuManager builds.
		/// </summary>
		public static object ReturnHorizontalMenu(bool MenuEditorFlag)
		{
			MenuParamModel model = MenuManager.GetMenuParamModel(MenuEditorFlag);

			if (model.MenuEditorFlag)
			{
				return MenuManager.RenderMenuEditor(PortalMenuRenderTypes.Both, model);
			}
			else
			{
				return MenuManager.GetHorizontalMenuAsASPxMenu(model);
			}
		}

		/// <summary>
		/// Returns an empty Literal unless show-header mode or version info is on. When it is on,
		/// the site folder's hdr1.html is used if it exists, otherwise the root ~/Html/hdr1.html.
		/// </summary>
		public static Literal RenderHtmlFileToHeader()
		{
			Literal htmlLiteral = new Literal();
			if (ConfigManager.GetShowHeaderMode() || SynComPortSessionManager.Model.ShowVersionInfoFlag)
			{
				string commfolder = SynComPortSessionManager.Model.SiteFolder;
				string file = HttpContext.Current.Server.MapPath("~/Html/hdr1.html");
				string fileoveride = HttpContext.Current.Server.MapPath($"{commfolder}Html/hdr1.html");
				if (File.Exists(fileoveride))
				{
					file = fileoveride;
				}
				var streamReader = File.OpenText(file);
				htmlLiteral.Text = streamReader.ReadToEnd();
				streamReader.Close();
			}
			return htmlLiteral;
		}

		public static void SetupHeader(HtmlGenericControl menuDiv, HtmlGenericControl bodyDiv, HtmlGenericControl navigationDiv, PortalGlobal.PortalTabsEnum currentPage)
		{
			// Both divs start hidden, so when the header is hidden or the menu is turned off they
			// stay hidden.
			menuDiv.Visible = false;
			navigationDiv.Visible = false;

			// for all modes showing menu / header
			if (SynComPortSessionManager.Model.HideHeaderFlag)
			{
				return;
			}

			if (ConfigManager.GetShowMenuFlag())
			{
				menuDiv.Visible = navigationDiv.Visible = true;

				menuDiv.Controls.Clear();
				// The as-cast expects ReturnHorizontalMenu to return an ASPxMenu here; the result
				// is dereferenced on the next line.
				ASPxMenu menu = VisualManager.ReturnHorizontalMenu() as ASPxMenu;
				menu.ClientIDMode = ClientIDMode.Predictable;
				menuDiv.Controls.Add(menu);
				// The tile helpers read the page from HttpContext.Current.Handler, so they only
				// work during a Page request.
				VisualManager.BuildActionCentreTilePlaceholder();
				VisualManager.BuildCalendarTilePlaceholder();
			}
		}

		public static string GetTopHTML(PortalGlobal.PortalTabsEnum aPortalPage)
		{
			return GetTopHTML(aPortalPage, -1, -1, -1);
		}

		public static string GetTopHTML(PortalGlobal.PortalTabsEnum aPortalPage, int userID)
		{
			return GetTopHTML(aPortalPage, userID, -1, -1);
		}

		/// <summary>
		/// The userID chooses which user fills the name tokens. The shorter overloads pass -1, and
		/// any value of 0 or less falls back to the session's current student.
		/// </summary>
		public static string GetTopHTML(PortalGlobal.PortalTabsEnum aPortalPage, int userID, int debtorID, int stuDebtorID)
		{
			string retHTML = string.Empty;
			string pageTopHtml = string.Empty;

			string userType = string.Empty;

			// userType is "Current" for students, "Future" for future students and empty for any
			// other member type. Only the MyAccount, Docs and ContactUs lookups use it.
			switch (SynComPortSessionManager.Model.SelectedCommunityMemeberType)
			{
				case PortalGlobal.CommunityMemberTypes.Student:
					userType = PortalSessionModel.StudentCFP.Current.ToString();
					break;
				case PortalGlobal.CommunityMemberTypes.FutureStudent:
					userType = PortalSessionModel.StudentCFP.Future.ToString();
					break;
			}

			// A page with no case here gets empty top HTML, and only the replacement pass runs on
			// it.
			switch (aPortalPage)
			{
				case PortalGlobal.PortalTabsEnum.Results:
					pageTopHtml = ConfigManager.GetResultsTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.TimeTable:
					pageTopHtml = ConfigManager.GetTTTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.PTI:
					pageTopHtml = ConfigManager.GetPTITopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.Finance:
					pageTopHtml = ConfigManager.GetFinanceTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.Introduction:
					pageTopHtml = ConfigManager.GetIntroductionTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.MyAccount:
					pageTopHtml = ConfigManager.GetMyAccountTopHTML(userType);
					break;
				case PortalGlobal.PortalTabsEnum.Docs:
					pageTopHtml = ConfigManager.GetDocsTopHTML(userType);
					break;
				case PortalGlobal.PortalTabsEnum.ContactUs:
					pageTopHtml = ConfigManager.GetContactUsTopHTML(userType);
					break;
				case PortalGlobal.PortalTabsEnum.Absences:
					pageTopHtml = ConfigManager.GetAbsencesTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.Attendances:
					pageTopHtml = ConfigManager.GetAttendancesTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.AttendancesEx:
					pageTopHtml = ConfigManager.GetAttendancesExTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.ImportObject:
					pageTopHtml = ConfigManager.GetImportObjectTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.PaymentReceipt:
					pageTopHtml = ConfigManager.GetPaymentReceiptTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.ManageStoredCards:
					pageTopHtml = ConfigManager.GetManageStoredCardsHTML();
					break;
				case PortalGlobal.PortalTabsEnum.Payments:
					pageTopHtml = ConfigManager.GetPaymentsTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.Events:
					pageTopHtml = ConfigManager.GetEventsTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.PaymentPlans:
					pageTopHtml = ConfigManager.GetPaymentPlansTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.SelfAssessment:
					pageTopHtml = ConfigManager.GetSelfAssessmentTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.MyDetails:
					pageTopHtml = ConfigManager.GetMyDetailsTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.Electives:
					pageTopHtml = ConfigManager.GetSportsTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.Applications:
					pageTopHtml = ConfigManager.GetApplicationsTopHTML();
					break;
				case PortalGlobal.PortalTabsEnum.ExcursionDetails:
					pageTopHtml = ConfigManager.GetExcursionDetailsTopHTML();
					break;
			}

			if (pageTopHtml != "")
			{
				retHTML += pageTopHtml;
			}

			if (userID > 0)
			{
				retHTML = ReplaceReplaceableFields(retHTML, userID);
			}
			else
			{
				retHTML = ReplaceReplaceableFields(retHTML);
			}

			return retHTML;
		}

		/// <summary>
		/// The given ID is used as both the ID and the Class attribute, so one value both
		/// identifies and styles the div.
		/// </summary>
		public static HtmlGenericControl CreateDiv(string aID)
		{
			var div = new HtmlGenericControl("div");
			div.Attributes.Add("ID", aID);
			div.Attributes.Add("Class", aID);
			return div;
		}

		/// <summary>
		/// Only MyAccount and MyDetails have bottom HTML; the current session student fills the
		/// tokens.
		/// </summary>
		public static string GetBottomHTML(PortalGlobal.PortalTabsEnum aPortalPage)
		{
			string retHTML = "";
			string pageBottomHtml = "";
			switch (aPortalPage)
			{
				case PortalGlobal.PortalTabsEnum.MyAccount:
					pageBottomHtml = ConfigManager.GetMyAccountBottomHTML();
					break;
				case PortalGlobal.PortalTabsEnum.MyDetails:
					pageBottomHtml = ConfigManager.GetMyDetailsBottomHTML();
					break;
			}

			if (pageBottomHtml != "")
			{
				retHTML += pageBottomHtml;
			}

			return ReplaceReplaceableFields(retHTML);
		}
		public static string GetMyAccountBodyHTML()
		{
			return ReplaceReplaceableFields(ConfigManager.GetMyAccountBodyHTML());
		}
		public static string GetMyAccountBodyStudentHTML()
		{
			return ReplaceReplaceableFields(ConfigManager.GetMyAccountBodyStudentHTML());
		}
		public static string GetTickImageUrl()
		{
			return "<center><img src='images/tick.gif'></center>";
		}
		/// <summary>
		/// Caches the data-access result in session scope. The key holds the config key, login,
		/// logged-in user ID, password and current student ID, so a change to any of these gives a
		/// separate cache entry.
		/// </summary>
		public static string GetReplaceText(string aConfigFullKey)
		{

			return CacheManager.CacheMethodResult(
			() => { return SynComPortDataAccessManager.GetReplaceText(SynComPortSessionManager.Model.UserLogin, SynComPortSessionManager.Model.CurrentLoggedInUserID, SynComPortSessionManager.Model.UserPassword, aConfigFullKey, SynComPortSessionManager.Model.CurrentStudentID); },
			CacheScope.Session, false,
			new[] { "VisualManager", "GetReplaceText", aConfigFullKey, SynComPortSessionManager.Model.UserLogin.IToString(), SynComPortSessionManager.Model.CurrentLoggedInUserID.IToString(""), SynComPortSessionManager.Model.UserPassword.IToString(""), SynComPortSessionManager.Model.CurrentStudentID.IToString("") });
		}

		/// <summary>
		/// The keys in the wrappers below are pipe-separated configuration paths passed straight to
		/// GetReplaceText.
		/// </summary>
		public static string GetReplaceTextForgotPasswordEmailSubject()
		{
			return GetReplaceText("CommunityPortal|Email|ForgotPassword|SubjectText");
		}

		public static string GetReplaceTextForgotPasswordEmailBody()
		{
			return GetReplaceText("CommunityPortal|Email|ForgotPassword|BodyText");
		}

		public static string GetReplaceTextCustomHTMLEmailSubjectText()
		{
			return GetReplaceText("CommunityPortal|CustomHTML|Email|SubjectText");
		}

		public static Control GetLineBreakControl()
		{
			return RenvivikVisualManager.GetLineBreakControl();
		}

		private static void BuildActionCentreTilePlaceholder()
		{
			Page page = HttpContext.Current.Handler as Page;
			// When the Action Centre is off for this user and the UCtrlActionMessage panel is
			// found, the panel is hidden and no script is registered. If the panel isn't found,
			// execution goes on to register the script.
			if (!ActionCentreManager.IsActionCentreEnabledForCommunityMemberFlag(SynComPortSessionManager.Model.CurrentLoggedInUserID))
			{
				var actionMessagePanel = page.Controls.IFindControlById("UCtrlActionMessage");
				if (actionMessagePanel != null)
				{
					actionMessagePanel.Visible = false;
					return;
				}
			}
			StringBuilder attachScript = new StringBuilder();
			// This is jQuery source text, not a value. IFormat puts it in as the second Init
			// argument, so the browser reads the placeholder's id when the script runs.
			string timeMessageIconId = "$(\"#divActionCentreTileContainer .ActionCentreTilePlaceholder\").attr(\"id\")";
			// Shows the tile container and starts the client-side Action Centre with the logged-in
			// user's ID, wrapped to run on document ready.
			attachScript.Append("$('#divActionCentreTileContainer').show();_Syn.ActionCentre.Init(" + SynComPortSessionManager.Model.CurrentLoggedInUserID + ", {0});".IFormat(timeMessageIconId));
			string script = RenvivikStringUtils.CreateDocumentOnReadyScript(attachScript.ToString());
			// ClientScript registers a block only once per type and key, so repeated calls with
			// "uxActionCentreTile" add only one copy.
			page.ClientScript.RegisterClientScriptBlock(page.GetType(), "uxActionCentreTile", script, true);
		}

		private static void BuildCalendarTilePlaceholder()
		{
			bool usetabsecurity = false;
			Page page = HttpContext.Current.Handler as Page;
			var calendarenabled = ConfigManager.GetCalendarEnabledFlag();
			// The calendar counts as viewable when admin impersonation forces all pages on, or
			// when the current contacts can view the calendar page URL; tab security is not
			// applied because usetabsecurity is false.
			var calendarviewable = SecurityManager.IsAdminImpersonateForceShowAllPagesEnabled() || PageManager.CanCurrentPageContactsViewPage(PageManager.GetPageUrl(PortalGlobal.PortalTabsEnum.Calendar), usetabsecurity);
			var showcalendaricon = calendarenabled & calendarviewable;
			// When the calendar is both enabled and viewable, the icon is left as it is. Otherwise
			// uxCalendarIcon is hidden if found.
			if (showcalendaricon)
			{
				return;
			}
			var calIcon = page.Controls.IFindControlById("uxCalendarIcon");
			if (calIcon != null)
			{
				calIcon.Visible = false;
			}
		}
	}
}
