/*
 * Runs the portal's login control: on first load it picks a sign-in path from the configured
 * authentication mode, and on a button click it checks reCAPTCHA and the typed credentials. The
 * SAML modes classify the incoming request, bind the tenant, map the claim value to exactly one
 * user ID and finish through RegisterUserLogin, while the legacy SAML path hands the exchange to
 * SAMLAuthenticationObject. Other modes bind the tenant from the query string or session, may
 * auto-log in a user the session already knows, and lay out the form according to the ac query
 * value. SynComPortSessionManager.Model carries tenant, user, admin flag and error message between
 * requests, so a multi-tenant OnInit failure saved there is shown on a later load that has no
 * signed-in user.
 */
using QUATAVIO.WebControls;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System;
using System.Reflection;
using System.Collections.Specialized;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI.WebControls;

namespace Renvivik.CalnoNor.Web.userControls
{
	public partial class UctrlLogin : PortalBaseUctrl
	{
		/// <summary>
		/// Read once per control instance when it is constructed; every mode test in OnInit
		/// compares against this value.
		/// </summary>
		private int _authMode = ConfigManager.GetAuthenticationMode();
		/// <summary>
		/// Filled from the session's Windows name only when the session already has a user ID; an
		/// empty value blocks auto-logon in the community-ID Windows mode.
		/// </summary>
		private string windowsLogonUser = string.Empty;

		/// <summary>
		/// The admin query value parsed as a boolean, with false as the fallback; it selects admin
		/// lookups in loginButton_Click and re-enables the form in ProcessLoginControls.
		/// </summary>
		private bool IsAdminLoginMode => PageManager.GetQueryStringValue("admin").IToBool(false);

		/// <summary>
		/// Excecutes a user query with either a SAML id or a username
		/// </summary>
		/// <param name="claimAttributeValue"></param>
		/// <returns>Returns a valid user Id</returns>
		int RetrieveUserID(string claimAttributeValue, string tenantCode = "")
		{
			int iUserId = 0;
			// A GUID-shaped claim is looked up as a community IDAM identifier and anything else as
			// a username, so a value such as "jsmith" takes the second branch. Both branches
			// accept exactly one row: zero rows throw the not-authorised error and two or more
			// throw the too-many-records error, each with its own code.
			if (Guid.TryParse(claimAttributeValue, out Guid communityIDAM))
			{
				//if we have a guid we use it to query community

				var vc_Record = Renvivik.CalnoNor.Manager.CommunityManager.GetCommunityByIdamGUID(new Guid(claimAttributeValue));
				if (vc_Record.Rows.Count == 1)
				{
					iUserId = vc_Record.Rows[0]["ID"].IToInt(0);
				}
				else
				{
					if (vc_Record.Rows.Count > 1)
						throw new Exception("Error SAML303: Unable to login, too many community member records found. ({0})".IFormat(claimAttributeValue));
					else
						throw new Exception("Error SAML304: You are not authorised or you have no permissions to access community portal. ({0})".IFormat(claimAttributeValue));
				}
			}
			else
			{
				//else we will use the username
				var vc_Record = Renvivik.CalnoNor.Manager.LoginManager.GetUserloginData(claimAttributeValue);
				if (vc_Record.Rows.Count == 1)
				{
					iUserId = vc_Record.Rows[0]["ID"].IToInt(0);
				}
				else
				{
					if (vc_Record.Rows.Count > 1)
						throw new Exception("Error SAML305: Unable to login, too many community member records found. ({0})".IFormat(claimAttributeValue));
					else
						throw new Exception("Error SAML306: You are not authorised or you have no permissions to access community portal. ({0})".IFormat(claimAttributeValue));
				}
			}
			return iUserId;
		}

		protected override void OnInit(EventArgs e)
		{
			try
			{
				if (!IsPostBack)
				{
					// This local shadows the static _logger only inside this block; the legacy
					// SAML branch further down logs through the static field.
					var _logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
					if (Request.QueryString != null)
					{
						// Writes the raw URL to the debug log on first loads whose query string
						// contains either marker; the empty catch below means a failure here never
						// stops the login flow.
						if (Request.QueryString.ToString().Contains("rescode") || Request.QueryString.ToString().Contains("MakePayment.aspx"))
						{
							_logger.Debug("\r\n\t\t*DEBUG*\r\n\t\tNAB2login\r\n\t\tUrl={0}".IFormat(Request.RawUrl));
						}
					}
				}
			}
			catch { }
			// Set before base.OnInit, so it reads whatever config record the session model holds
			// at this point.
			LoginPanelRecaptcha.Visible = SynComPortSessionManager.Model.PortalConfigSettingsRecord.RecaptchaEnabledFlag;

			//execute base OnInit. IE: Loads config settings and sets master variables.
			base.OnInit(e);

			//If a Tenant code is passed in, Force the session model values for that tenant
			if (!SynComPortSessionManager.Model.TenantCode.IIsNullOrEmpty(true))
			{
				//Re-Load anything that might have come from iSAMS data transfer.
				//This will Load the values for the current TenantCode
				SynComPortSessionManager.Reload();
			}

			//3rd Party SAML authentication stuff
			try
			{
				if (_authMode == PortalGlobal.LoginModeSAMLBasedSSO14 || _authMode == PortalGlobal.LoginModeSAMLBasedSSOAAD15)	//3rd party SAML auth
				{
					//Use NEW SAML implementation
					if (!SynComPortSessionManager.Model.PortalConfigSettingsRecord.UseSAMLLegacyFlag)
					{
						//Required for SAML Logout to work with .NET
						SynComPortSessionManager.Model.PortalConfigSettingsRecord.IssueInstant24hrFormat = ConfigManager.GetConfigValue("FeatureToggle|SAML|24hrIssueInstant|Enabled", false);
						Renvivik.Model.Saml2Response idpResponse;
						var claimAttributeValue = "";
						// Classifies the request into a SAML message type; a type with no case
						// below leaves the control to render without signing anyone in.
						var idpUnboundRequestType = Renvivik.Manager.Saml.SamlSPManager.UnbindRequest(Request.IToISynHttpRequest());
						switch (idpUnboundRequestType)
						{
							case SAMLUnboundRequestType.Artifact:
								idpResponse = new Renvivik.Manager.Saml.SamlLoginManager(SynComPortSessionManager.Model.PortalConfigSettingsRecord, SynComPortSessionManager.Model).ResponseFromIDP(Request.IToISynHttpRequest(), RenvivikCommon.SamlBinding.Artifact, SynComPortSessionManager.Model.PortalConfigSettingsRecord);
								// The tenant must be bound before RetrieveUserID, because that
								// lookup runs against the session values this call sets.
								SetupMultiTenantApplication(idpResponse.TenantCode);
								claimAttributeValue = Renvivik.Manager.Saml.SamlLoginHelper.GetLoginClaimAttribute(idpResponse, SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLClaimAttributeName);
								// The IdP's relay state becomes the start page handed on after
								// sign-in.
								RegisterUserLogin(RetrieveUserID(claimAttributeValue), idpResponse.RelayState);
								break;
							case SAMLUnboundRequestType.RESP_POST:
								idpResponse = new Renvivik.Manager.Saml.SamlLoginManager(SynComPortSessionManager.Model.PortalConfigSettingsRecord, SynComPortSessionManager.Model).ResponseFromIDP(Request.IToISynHttpRequest(), RenvivikCommon.SamlBinding.Post, SynComPortSessionManager.Model.PortalConfigSettingsRecord);
								SetupMultiTenantApplication(idpResponse.TenantCode);
								claimAttributeValue = Renvivik.Manager.Saml.SamlLoginHelper.GetLoginClaimAttribute(idpResponse, SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLClaimAttributeName);
								RegisterUserLogin(RetrieveUserID(claimAttributeValue), idpResponse.RelayState);
								break;
							case SAMLUnboundRequestType.SAMLLogoutResponseBoundByPostBinding:
								idpResponse = new Renvivik.Manager.Saml.SamlLoginManager(SynComPortSessionManager.Model.PortalConfigSettingsRecord, SynComPortSessionManager.Model).ResponseFromIDP(Request.IToISynHttpRequest(), RenvivikCommon.SamlBinding.Post, SynComPortSessionManager.Model.PortalConfigSettingsRecord);
								SetupMultiTenantApplication(idpResponse.TenantCode);
								claimAttributeValue = Renvivik.Manager.Saml.SamlLoginHelper.GetLoginClaimAttribute(idpResponse, SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLClaimAttributeName);
								RegisterUserLogin(RetrieveUserID(claimAttributeValue), idpResponse.RelayState);
								break;
							case SAMLUnboundRequestType.SAMLLogoutResponseBoundByArtifactBinding:
								// Throws into the outer catch, which logs it and then shows an
								// error or redirects to logout depending on the multi-tenant flag.
								throw new Exception("Error SAML204: SAML responses via Artifact Binding not supported.");
							case SAMLUnboundRequestType.SAMLLogoutRequestBoundByArtifactBinding:
								var idpRequest = new Renvivik.Manager.Saml.SamlLoginManager(SynComPortSessionManager.Model.PortalConfigSettingsRecord, SynComPortSessionManager.Model).RequestToIDP(Request.IToISynHttpRequest());
								break;
						}
					}
					else  //Use legacy SAML implementation
					{
						if (Request.Params["logout"] == "1")
						{
							_logger.Debug("Login page: Performing logout.");
							// Redirecting with endResponse true raises ThreadAbortException, which
							// the dedicated catch below swallows.
							PageManager.Redirect("~/logout.aspx", true);
						}

						SAMLAuthenticationObject samlResponseObject = new SAMLAuthenticationObject(_authMode, "Password");
						samlResponseObject.log("Login page: Creating SAML object.", RenvivikCommon.Log4NetTypeEnum.Info);
						// Authenticate is only evaluated when no redirect to the IdP is pending,
						// because the && short-circuits on RedirectToSSOLogin.
						if (!(samlResponseObject.RedirectToSSOLogin) && samlResponseObject.Authenticate())
						{
							labelLoginMessage.Visible = false;
							samlResponseObject.log("User authentication successful, registering user login with ID : {0}.".IFormat(samlResponseObject.PortalUserID), RenvivikCommon.Log4NetTypeEnum.Info);
							// The session index and claim value are stored on the model before
							// registering, so they are available to later requests in this
							// session.
							SynComPortSessionManager.Model.SAML_SessionIndex = samlResponseObject.sessionIndex;
							SynComPortSessionManager.Model.SAML_ClaimAttributeValue = samlResponseObject.ClaimAttributeValue;
							RegisterUserLogin(samlResponseObject.PortalUserID, samlResponseObject.StartPage);
						}
						else if (samlResponseObject.RedirectToSSOLogin)
						{
							samlResponseObject.log("Login page: Redirecting to SSO/IDP login...", RenvivikCommon.Log4NetTypeEnum.Info);
							samlResponseObject.RediectToSSOLogin();
						}
						else //Authentication Failed
						{
							samlResponseObject.log("Login page: SAML Authentication Failed.", RenvivikCommon.Log4NetTypeEnum.Info);
							// Fills the placeholders in the page's message text; the finished
							// string is only written to the log before the redirect.
							string authFailEmailMsg = this.labelLoginMessage.Text.Replace("{SSOHttpUrl}", samlResponseObject.SAMLLoginURL);
							authFailEmailMsg = authFailEmailMsg.Replace("{SAMLUserName}", samlResponseObject.ClaimAttributeValue);
							authFailEmailMsg = authFailEmailMsg.Replace("{SSOHttpUrlSignOut}", samlResponseObject.IdpSSOLogoutUrl);

							// A failure marker and the return URL are cached before redirecting to
							// logout.
							CacheManager.Insert(CacheManager.GenerateKey("Authentication", "fail"), "Authentication failed");
							CacheManager.Insert(CacheManager.GenerateKey("Authentication", "fail", "ReturnURL"), samlResponseObject.ReturnUrl);

							samlResponseObject.log("Login failed and returned the following message, {0}".IFormat(authFailEmailMsg), RenvivikCommon.Log4NetTypeEnum.Info);
							PageManager.Redirect("~/logout.aspx", true);
						}
					}
				}
				else //Default Portal login procedures (User name / Password login box)
				{
					//Need to setup the session model values for our Tenant (if the tenant code is passed)
					if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag)
					{
						// The tc query value wins over the session tenant code; if both are empty
						// the throw below sends control to the outer catch.
						var tenantCode = PageManager.GetQueryStringValue("tc").IIsNullOrEmpty(true) ? SynComPortSessionManager.Model.TenantCode : PageManager.GetQueryStringValue("tc");
						if (tenantCode.IIsNullOrEmpty(true)) { throw new Exception("No School Code supplied."); }
						var schoolTable = LoginManager.GetSchoolLogins(tenantCode);
						// Any number of matching rows is accepted here and the first one is used,
						// whereas SetupMultiTenantApplication requires exactly one.
						if (schoolTable.Rows.Count > 0)
						{
							LoginManager.PortalSetMTSessionModelValuesForThisTenantRecord(schoolTable.Rows[0], tenantCode);
						}
						else
						{
							throw new Exception("School Code could not be found.");
						}
					}

					//Pop up error message if the login process (from both login page and login button clicked) has returned an error
					if (!(string.IsNullOrEmpty(PageManager.GetQueryStringValue("er"))) && PageManager.GetQueryStringValue("er") == "1")
					{
						// er=1 shows the stored exception message as a user error without clearing
						// it.
						ProcessUserError(SynComPortSessionManager.Model.ExceptionMessage);
					}

					// A non-zero ID means the session already identifies a user, so the auto-logon
					// checks below can apply.
					if (LoginManager.GetUserID(false) != 0)
					{
						windowsLogonUser = SynComPortSessionManager.Model.WindowsName;
						SynComPortSessionManager.Model.IsCurrentUserAnAdmin = LoginManager.GetUserAdminFlag();
						//Need to check if we auto-CookieLogin if active directory authenticated or server authenticated.. but do not auto-login if the user is NOT an admin and we are in maintenance mode...
						if ((_authMode.IIsIn(PortalGlobal.LoginModeRegistryTest3, PortalGlobal.LoginModeWindowsAuthMapToNetworkLoginName1)) || ((_authMode.IIsIn(PortalGlobal.LoginModeWindowsAuthMapToCommunityID2)) && (!string.IsNullOrEmpty(windowsLogonUser))))
						{
							//Allow #A : Normal Login (not maintenance) & user NOT Admin
							//Allow #B : Maintenance login & user IS admin
							bool allowA = !SystemManager.InMaintenanceMode() && !SynComPortSessionManager.Model.IsCurrentUserAnAdmin;
							// allowB ignores maintenance mode, so an admin in either Windows mode
							// is signed in during maintenance. Under the registry-test mode an
							// admin is never auto-logged in, because allowA needs a non-admin and
							// allowB excludes that mode. Example: registry-test mode, no
							// maintenance, non-admin gives allowA true, and the redirect follows
							// unless maintenancemode=1.
							bool allowB = (_authMode.IIsIn(PortalGlobal.LoginModeWindowsAuthMapToNetworkLoginName1, PortalGlobal.LoginModeWindowsAuthMapToCommunityID2) && SynComPortSessionManager.Model.IsCurrentUserAnAdmin);

							// maintenancemode=1 on the query string suppresses auto-logon even
							// when allowA or allowB holds.
							if ((allowA || allowB) && (string.IsNullOrEmpty(PageManager.GetQueryStringValue("maintenancemode")) || PageManager.GetQueryStringValue("maintenancemode") != "1"))
							{
								//Cleared to auto Logon!!
								SynComPortSessionManager.Model.IsCurrentUserAnAdmin = LoginManager.GetUserAdminFlag();
								// The application-scope cache is cleared before going to the home
								// page; the redirect ends the response.
								CacheManager.ClearCacheScope(CacheScope.Application);
								PageManager.Redirect(PageManager.GetHomePage(true), true);
							}
						}
					}
					else
					{
						// Shows and then clears a message that an earlier failed attempt saved on
						// the model, so it appears only once.
						if (!(SynComPortSessionManager.Model.ExceptionMessage.IIsNullOrEmpty(true)))
						{
							ProcessSystemError(SynComPortSessionManager.Model.ExceptionMessage);
							SynComPortSessionManager.Model.ExceptionMessage = String.Empty;
						}
					}

					ProcessLoginControls();

					// need this for any logon panel
					LabelFooterMessage.Text = ConfigManager.GetLoginBottomHTML();
					LabelFooterMessage.Visible = true;

					// pr=pr sets a password-changed message; when ac is absent the next block
					// replaces label3.Text with the top HTML, although label3 stays visible.
					if (PageManager.GetQueryStringValue("pr") == "pr")
					{
						label3.Visible = true;
						label3.Text = "You have successfully updated your password, Enter your username and new password to log in.";
					}

					if (PageManager.GetQueryStringValue("ac") == null)
					{
						label3.Text = ConfigManager.GetLoginTopHTML();
						if (label3.Text != "")
						{
							label3.Visible = true;
						}

						LabelFooterMessage.Text = ConfigManager.GetLoginBottomHTML();
						if (LabelFooterMessage.Text != "")
						{
							LabelFooterMessage.Visible = true;
						}
					}

					// ac=2 turns the form into the forgotten-password request: only the username
					// remains and the button sends.
					if (PageManager.GetQueryStringValue("ac") == "2")
					{
						LabelPassword.Visible = false;
						textBox2.Visible = false;
						loginButton.Text = "Send";
						label3.Visible = true;
						forgotPasswordhyperLink.Visible = false;
						returnToLoginPage.Visible = true;
					}

					// ac=3 hides every input and the login button, leaving the footer and the link
					// back to login.
					if (PageManager.GetQueryStringValue("ac") == "3")
					{
						// could potentially be a member logging into a community protal
						LabelFooterMessage.Text = ConfigManager.GetLoginBottomHTML();
						LabelFooterMessage.Visible = true;

						LabelUserName.Visible = false;
						TextBoxUserName.Visible = false;

						LabelPassword.Visible = false;
						textBox2.Visible = false;

						TextBoxNewPassword.Visible = false;
						LabelNewPassword.Visible = false;

						TextBoxNewPassword.Visible = false;
						LabelConfirmNewPassword.Visible = false;
						TextboxConfirmNewPassword.Visible = false;
						loginButton.Visible = false;
						returnToLoginPage.Visible = true;
					}
					// ac=4 is the confirmation after a password email; the ed value is
					// HTML-encoded before it is placed in the label's markup.
					if (PageManager.GetQueryStringValue("ac") == "4")
					{
						LabelPassword.Visible = false;
						LabelNewPassword.Visible = false;
						LabelConfirmNewPassword.Visible = false;

						LabelUserName.Visible = false;
						TextBoxUserName.Visible = false;

						textBox2.Visible = false;
						TextBoxNewPassword.Visible = false;
						TextboxConfirmNewPassword.Visible = false;
						loginButton.Text = "OK";
						forgotPasswordhyperLink.Visible = false;
						label3.Visible = true;
						label3.Text = "An email containing your password has been sent to " + HttpUtility.HtmlEncode(PageManager.GetQueryStringValue("ed")) + " <br /><br />";
						label3.Style.Add("display", "inline-block");
						label3.Style.Add("width", "100%");
						label3.Style.Add("text-align", "center");
						returnToLoginPage.Visible = false;
					}

				}

			}
			catch (System.Threading.ThreadAbortException) { } //ignore these, occurs on redirect.   Just in case code outside of else evaluates we protect it in the else but still ignore thread aborts.
			catch (Exception x)
			{
				ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, x, SynComPortSessionManager.Model.CurrentLoggedInUserID.IToInt(0), HttpContext.Current.Request.UserAgent, true);
				//if we are Standalone; no schoolcode; show error page so it isn't assummed this is just a bad school code.
				if (!SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag)
				{
					ProcessSystemError(x.Message, x.StackTrace);
				}
				else
				{   //Log out the attempt and restart the login session
					SynComPortSessionManager.Model.ExceptionMessage = x.Message;
					PageManager.Redirect("~/logout.aspx?Error=Auth", true);
				}
			}

		}

		/// <summary>
		/// Used by the legacy SAML logout branch in OnInit, where the block-scoped local logger is
		/// out of reach.
		/// </summary>
		private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);



		//START- Recaptcha
		public async Task<ReCaptchaValidationResult> HandleRecaptcha(NameValueCollection requestParameters)
		{
			if (requestParameters == null)
			{
				// Because this method is async, both argument checks are stored in the returned
				// task and surface from its Wait call as an AggregateException instead of being
				// thrown at the call.
				throw new ArgumentNullException(nameof(requestParameters));
			}
			var privateKey = SynComPortSessionManager.Model.PortalConfigSettingsRecord.RecaptchaPrivateKey;
			if (privateKey.IIsNullOrEmpty(true))
			{
				throw new ArgumentNullException(nameof(privateKey));
			}
			// A missing g-recaptcha-response field becomes an empty string and is still sent for
			// verification.
			string recaptchaResponse = requestParameters["g-recaptcha-response"].IToString("");

			// ConfigureAwait(false) lets the continuation run without the request's
			// synchronization context, which loginButton_Click's blocking Wait depends on to
			// finish.
			return await new Recaptcha().Authenticate(privateKey, recaptchaResponse).ConfigureAwait(false);
		}
		//END- Recaptcha

		protected void loginButton_Click(Object sender, EventArgs e)
		{
			string userName = TextBoxUserName.Text;
			string password;

			int userId = 0;
			// The user ID is resolved from the typed username before any branch is chosen, and
			// every branch except ac=2 and ac=4 uses it.
			userId = LoginManager.GetUserId(userName, IsAdminLoginMode);

			Task<ReCaptchaValidationResult> recaptchaTask = null;
			if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.RecaptchaEnabledFlag)
			{
				//verify Recaptchas.. despite if login fields are populated or not
				recaptchaTask = HandleRecaptcha(Request?.Params);
			}

			// Checked before any branch acts; ac=4 only goes back to the login page.
			if ((recaptchaTask != null) && SynComPortSessionManager.Model.PortalConfigSettingsRecord.RecaptchaEnabledFlag && PageManager.GetQueryStringValue("ac") != "4")
			{
				// Blocks for at most 15 seconds; a task still running after that is reported as a
				// timeout and the click stops.
				recaptchaTask.Wait(TimeSpan.FromSeconds(15));

				if (!recaptchaTask.IsCompleted)
				{
					ProcessSystemError("Recaptcha validation times out");
					return;
				}

				var reCaptchaValidationResult = recaptchaTask.Result;
				if (!reCaptchaValidationResult.Success)
				{
					// The verifier's error codes are joined with commas, so codes "a" and "b"
					// display as "a,b".
					ProcessUserError(string.Format("Recaptcha validation error. Error: {0}", string.Join(",", reCaptchaValidationResult.ErrorCodes)));
					return;
				}
			}

			// ac=3 changes the password: new and confirmation must match, and the encrypted old
			// password must equal the stored one.
			if (PageManager.GetQueryStringValue("ac") == "3")
			{
				if (TextBoxNewPassword.Text != TextboxConfirmNewPassword.Text)
				{
					ProcessUserError(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.MismatchPasswordConfirmed));
					return;
				}

				password = RenvivikEncryptUtils.Encrypt(textBox2.Text);
				if (LoginManager.GetPasswordForThisID(userId) != password)
				{
					ProcessUserError(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.OldPasswordDoesNotMatch));
				}
				else
				{
					string newPassword = RenvivikEncryptUtils.Encrypt(TextBoxNewPassword.Text);
					LoginManager.WriteNewPassword(userId, newPassword);
					// After the new password is written, the user is signed in directly; this path
					// clears the application cache itself and goes to the home page rather than
					// calling RegisterUserLogin.
					LoginManager.SetUserID(userId);
					SynComPortSessionManager.Model.UserLogin = TextBoxUserName.Text;
					SynComPortSessionManager.Model.UserPassword = textBox2.Text;
					LoginManager.RegisterUserLogin();
					CacheManager.ClearCacheScope(CacheScope.Application);
					PageManager.Redirect(PageManager.GetHomePage(false));
				}
			}
			else if (PageManager.GetQueryStringValue("ac") == "2")
			{
				//Does Username Exist?
				string outErrMessage = "";
				string outErrMessageName = "";
				// The same configurable text is shown whether or not the email was sent, so the
				// page reads the same in both cases.
				string GenericResponse = (ConfigManager.GetConfigValue("CommunityPortal|Email|ForgotPassword|GenericResponse", "If your username is correct you will receive an email shortly. Please contact us if you did not receive this reminder.")).IToString();

				if (EmailManager.SendForgotPasswordEmail(userName, out outErrMessage, out outErrMessageName))
				{
					LabelFooterMessage.Text = GenericResponse;
				}
				else
				{
					// The logged reason gets a full stop only when it lacks one; "User not found"
					// becomes "User not found. Username: bob".
					ExceptionManager.AddExceptionLog("login.aspx", new Exception(outErrMessage + (outErrMessage.EndsWith(".") ? "" : ".") + " Username: " + userName), 0, HttpContext.Current.Request.UserAgent, false);
					LabelFooterMessage.Text = GenericResponse;
					return;
				}
			} // else if ac == 4 is click to go to login page
			else if (PageManager.GetQueryStringValue("ac") == "4")
			{
				PageManager.RedirectToLogInPage(false);
			}
			else
			{
				// Ordinary login encrypts the typed password and compares it with the stored value
				// for the resolved ID; on a match the session keeps the login details and
				// RegisterUserLogin finishes.
				password = RenvivikEncryptUtils.Encrypt(textBox2.Text);
				if (LoginManager.GetPasswordForThisID(userId) != password)
				{
					ProcessUserError(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.InvalidCredntials, userName));
				}
				else
				{
					SynComPortSessionManager.Model.UserLogin = TextBoxUserName.Text;
					SynComPortSessionManager.Model.UserPassword = textBox2.Text;
					RegisterUserLogin(userId, string.Empty);
				}
			}

			return;

		}

		/// <summary>
		/// Enables the username, password and login button under an admin footer, the same as
		/// ProcessLoginControls does when admin=1 is present.
		/// </summary>
		protected void adminLogin_Click(Object sender, EventArgs e)
		{
			try
			{
				// need this for admin logon panel
				LabelFooterMessage.Text = "Administrators Access";
				LabelFooterMessage.Visible = true;

				TextBoxUserName.Enabled = true;
				textBox2.Enabled = true;
				loginButton.Enabled = true;
			}
			catch (Exception x)
			{
				ProcessSystemError(x.Message, x.StackTrace);
			}

		}

		private void RegisterUserLogin(int userID, string startPage)
		{
			// The user ID must be set before RegisterUserLogin and GetUserAdminFlag, which act on
			// the current session user.
			LoginManager.SetUserID(userID);
			LoginManager.RegisterUserLogin();
			SynComPortSessionManager.Model.IsCurrentUserAnAdmin = LoginManager.GetUserAdminFlag();
			// During maintenance only admins continue; a non-admin is logged out again and sent to
			// the logout page with the maintenanceLogin reason.
			if ((!SystemManager.InMaintenanceMode()) || (SynComPortSessionManager.Model.IsCurrentUserAnAdmin))
			{
				CacheManager.ClearCacheScope(CacheScope.Application);
				// Receives the IdP relay state, the legacy StartPage, or an empty string for
				// password logins.
				PageManager.GetRedirectionPageOrHomePage(true, startPage);
			}
			else
			{
				LoginManager.LogOut();
				PageManager.RedirectToLogOutPage("maintenanceLogin");
			}
		}

		private void SetupMultiTenantApplication(string tenantCode)
		{
			//If a Tenant Code was passed, set the Session Model to the proper database.
			if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag)
			{
				if (tenantCode.IIsNullOrEmpty(true)) { throw new Exception("Error SAML208: No tenant code passed."); }
				var schoolTable = LoginManager.GetSchoolLogins(tenantCode);
				if (schoolTable.Rows.Count == 0) { throw new Exception("Error SAML301: Unable to resolve tenant code provided."); }
				if (schoolTable.Rows.Count > 1) { throw new Exception("Error SAML302: More than 1 matching school record found."); }
				LoginManager.PortalSetMTSessionModelValuesForThisTenantRecord(schoolTable.Rows[0], tenantCode);
			}
		}

		private bool SendAuthEmail(string aFrom, string aFromName, string aTo, string aSubj, string aBodyTxt)
		{
			// Returns EmailManager's result. On false its error text is shown, and on an exception
			// a mail-creation message is shown and false is returned.
			bool blnSendOK = false;
			try
			{
				string outErrMessage = "";
				blnSendOK = EmailManager.SendEmail(aFrom, aFromName, aTo, aSubj, aBodyTxt, ref outErrMessage);

				if (!blnSendOK)
				{
					ProcessSystemError(outErrMessage);
				}
			}
			catch (Exception mEx)
			{
				ProcessSystemError(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.MailMessageCreate_Auth, mEx.Message));
			}
			return blnSendOK;
		}

		private bool SendUnAuthEmail(string mFrom, string mTo, string mSubj, string mBodyTxt)
		{
			bool indSendOK = false;
			string error = null;

			try
			{
				// The sender address also serves as the display name. The result is true whenever
				// SendEmail returns without throwing, and a null error concatenates as empty text.
				EmailManager.SendEmail(mFrom, mFrom, mTo, mSubj, mBodyTxt, ref error);
				indSendOK = true;
			}
			catch (Exception mEx)
			{
				ProcessSystemError(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.MailMessageCreate_Auth, error + mEx.Message));
			}
			return indSendOK;
		}

		private bool UseAuthMode()
		{
			// Authentication is required only when the config asks for it and an outgoing mail
			// username is set; required true with username "" gives false.
			bool useAuthMode = ConfigManager.GetRequireAuthentication();
			if (ConfigManager.GetOutgoingEmailUserName() == "")
			{
				useAuthMode = false;
			}

			return useAuthMode;
		}


		private void ProcessLoginControls()
		{
			TextBoxUserName.Focus();

			// Maintenance mode disables the form, and the admin check runs afterwards so admin=1
			// re-enables it even during maintenance.
			if (SystemManager.InMaintenanceMode())
			{
				TextBoxUserName.Enabled = false;
				textBox2.Enabled = false;
				loginButton.Enabled = false;
				forgotPasswordhyperLink.Visible = false;
			}
			if (IsAdminLoginMode)
			{
				LabelFooterMessage.Text = "Administrator's Access";
				LabelFooterMessage.Visible = true;

				TextBoxUserName.Enabled = true;
				textBox2.Enabled = true;
				loginButton.Enabled = true;
			}
			// The field labels come from pre-login config, falling back to "Username" and
			// "Password".
			LabelUserName.Text = ConfigManager.PreLoginGetConfigValue<string>("CommunityPortal|Pages|Introduction|UserNameLabel", "Username");
			LabelPassword.Text = ConfigManager.PreLoginGetConfigValue<string>("CommunityPortal|Pages|Introduction|PasswordLabel", "Password");
		}

	}
}
