namespace Renvivik.CalnoNor.Manager
{
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using Common.SynComPort;
    using Database;
    using Extensions;
    using Model;
    using Utilities;
    using static Common.SynComPort.PortalGlobal;

    /// <summary>
    /// The portal's sign-in: who the member is (session user id), password checks and changes,
    /// the login and logout records, admin impersonation, token, hand-over and D2L sign-on, tenant
    /// session values and the client-side session timers.
    /// </summary>
    public static class LoginManager
    {
        #region User id

        /// <summary>
        /// The signed-in member's id. With no member yet, Windows modes first try to sign the
        /// Windows user in; if still nobody, the request goes to the login page.
        /// </summary>
        public static int GetUserID()
        {
            return GetUserID(true);
        }

        /// <summary>
        /// As GetUserID, but with redirectToLogin false a request with nobody signed in gets 0.
        /// </summary>
        public static int GetUserID(bool redirectToLogin)
        {
            int userID = SynComPortSessionManager.Model.CurrentLoggedInUserID;

            if (userID <= 0 && ConfigManager.GetLoginMode().IIsIn(LoginMode.WindowsNetworkLoginName, LoginMode.WindowsCommunityID))
            {
                if (Login())
                {
                    RegisterUserLogin();
                }
                userID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
            }

            if (userID <= 0 && redirectToLogin)
            {
                PageManager.RedirectToLogInPage(true, false);
            }

            return userID;
        }

        public static void SetUserID(int userID)
        {
            SynComPortSessionManager.Model.CurrentLoggedInUserID = userID;
        }

        /// <summary>
        /// The member id for a login name: an admin login name (admin login page) gives its
        /// Renvivik user id; in the community-id modes a number is the id itself; in the network
        /// login name modes the name is looked up as one; otherwise the login data must match one
        /// member. 0 when none matches.
        /// </summary>
        public static int GetUserId(string userName, bool adminLoginMode = false)
        {
            if (userName.IIsNullOrEmpty(true))
            {
                return 0;
            }

            if (adminLoginMode)
            {
                try
                {
                    return SynComPortDataAccessManager.GetCommunityPortalSystemID(userName);
                }
                catch (InvalidCastException)
                {
                    // fnGetConfigUserID gives NULL for an unknown login name.
                    return 0;
                }
            }

            LoginMode loginMode = ConfigManager.GetLoginMode();
            int userID;
            if (loginMode.IIsIn(LoginMode.DatabaseCommunityID, LoginMode.WindowsCommunityID) && int.TryParse(userName.Trim(), out userID))
            {
                return userID;
            }

            if (IsNetworkLoginNameMode(loginMode))
            {
                return SynComPortDataAccessManager.GetIDFromCommunityNetworkLoginName(userName);
            }

            DataTable loginData = GetUserloginData(userName);
            return loginData.Rows.Count == 1 ? loginData.Rows[0]["ID"].IToInt(0) : 0;
        }

        public static DataTable GetUserloginData(string selectByValue)
        {
            return SynComPortDataAccessManager.GetUserloginData(selectByValue);
        }

        #endregion User id

        #region Login and logout

        /// <summary>
        /// Sets the session's member from the identity the sign-on gave (the Windows user in the
        /// Windows modes, else the authenticated id or name), mapped by the login mode. A member
        /// already set is kept. True when a member is signed in.
        /// </summary>
        public static bool Login()
        {
            if (SynComPortSessionManager.Model.CurrentLoggedInUserID > 0)
            {
                return true;
            }

            LoginMode loginMode = ConfigManager.GetLoginMode();
            string idOrName;
            if (loginMode.IIsIn(LoginMode.WindowsNetworkLoginName, LoginMode.WindowsCommunityID))
            {
                idOrName = HttpContext.Current != null && HttpContext.Current.User != null ? SynComPortSessionManager.Model.WindowsName : string.Empty;
            }
            else
            {
                idOrName = SynComPortSessionManager.Instance.SessionAuthenticationUserIDOrName;
            }

            if (idOrName.IIsNullOrEmpty(true))
            {
                return false;
            }

            int userID = IsNetworkLoginNameMode(loginMode)
                ? SynComPortDataAccessManager.GetIDFromCommunityNetworkLoginName(idOrName)
                : idOrName.IToInt(0);

            if (userID <= 0)
            {
                return false;
            }

            SetUserID(userID);
            return true;
        }

        /// <summary>
        /// Records the sign-in of the session's member (login date and login history) and loads
        /// their session values. The first member signed in who has a Renvivik user account is kept
        /// as the session's admin while they go on to act as other members.
        /// </summary>
        public static void RegisterUserLogin()
        {
            PortalSessionModel model = SynComPortSessionManager.Model;
            int userID = model.CurrentLoggedInUserID;
            if (userID <= 0)
            {
                throw new Exception(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.AuthenticationFailureCurrentUser));
            }

            SynComPortDataAccessManager.RegisterUserLogin(userID);

            if (model.PersistantAdminID == 0)
            {
                DataTable configUser = SynComPortDataAccessManager.GetConfigUsers(userID);
                if (configUser.IGotRows())
                {
                    model.PersistantAdminID = userID;
                    model.PersistantAdminName = configUser.Rows[0]["LoginName"].IToString("");
                }
            }

            CommunityManager.UpdateSessionValues();

            string eventValue = IsAdminImpersonatingUser()
                ? "Admin {0} as {1}".IFormat(model.PersistantAdminID, userID)
                : "Login {0}".IFormat(model.ClientIPAddress);
            AddSessionEvent(userID, enumPortalSessionEvent.LoginEvent, eventValue);
        }

        /// <summary>
        /// Records the member's logout and clears the session (abandoning it when asked).
        /// </summary>
        public static void LogOut()
        {
            LogOut(false);
        }

        public static void LogOut(bool abandonSession)
        {
            if (HttpContext.Current == null || HttpContext.Current.Session == null)
            {
                return;
            }

            int userID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
            if (userID > 0)
            {
                SynComPortDataAccessManager.PortalLogout(userID);
                AddSessionEvent(userID, enumPortalSessionEvent.logoutEvent, "Logout");
            }

            SynComPortSessionManager.Clear(abandonSession);
        }

        /// <summary>
        /// Signs in the member a security token (the "tok" query value) stands for, and keeps the
        /// token in the session so the page keeps it alive. An unknown token goes to the login
        /// page with the database's message.
        /// </summary>
        public static void LoginCommunityIDBySecurityToken(string securityToken)
        {
            Guid tokenGuid;
            string message = string.Empty;
            int userID = Guid.TryParse(securityToken, out tokenGuid)
                ? SynComPortDataAccessManager.GetIDFromSecurityTokenGuid(tokenGuid, ref message)
                : 0;

            if (userID <= 0)
            {
                SynComPortSessionManager.Model.ExceptionMessage = message.IIsNullOrEmpty(true)
                    ? RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.AuthenticationFailureCurrentUser)
                    : message;
                PageManager.RedirectToLogInPage(false, true);
                return;
            }

            HttpContext.Current.Session["tok"] = securityToken;
            SynComPortSessionManager.Model.SecurityTokenGuidStr = securityToken;
            if (SynComPortSessionManager.Model.CurrentLoggedInUserID != userID)
            {
                SetUserID(userID);
                RegisterUserLogin();
                SynComPortSessionManager.Model.IsCurrentUserAnAdmin = GetUserAdminFlag();
            }
        }

        /// <summary>
        /// Signs in the member a Renvivik hand-over record (the "SynHO" key) names and returns the
        /// page to go to: the record's redirect URL, else the home page; the record's student is
        /// selected when it names one. An unknown or expired key gives "".
        /// </summary>
        public static string ProcessRenvivikHandoverRequest(string handoverKey)
        {
            Guid keyGuid;
            if (!Guid.TryParse(handoverKey, out keyGuid))
            {
                return string.Empty;
            }

            DataTable handover = SynComPortDataAccessManager.ReturnElvetiaHandoverRecord(keyGuid);
            if (!handover.IGotRows())
            {
                return string.Empty;
            }

            DataRow row = handover.Rows[0];
            int userID = row["CommunityID"].IToInt(0);
            if (userID <= 0)
            {
                return string.Empty;
            }

            SetUserID(userID);
            RegisterUserLogin();
            SynComPortSessionManager.Model.IsCurrentUserAnAdmin = GetUserAdminFlag();

            if (handover.Columns.Contains("StudentID") && row["StudentID"].IToInt(0) > 0)
            {
                SynComPortSessionManager.Model.SelectedCommunityID = row["StudentID"].IToInt(0);
            }

            if (handover.Columns.Contains("RedirectURL") && !row["RedirectURL"].IToString("").IIsNullOrEmpty(true))
            {
                return row["RedirectURL"].IToString("");
            }

            return PageManager.GetHomePage(false);
        }

        /// <summary>
        /// The D2L sign-on settings from the trusted vendor the config names.
        /// </summary>
        public static void GetD2LInstallCodeAndKey(ref string instituteCode, ref string serverVariableName, ref string verificationKey, ref string vendorToken)
        {
            string vendorCode = ConfigManager.GetSingleSignOnCommPortalTrustedVendorCode();
            DataTable vendors = SynComPortDataAccessManager.GetCommPortalTrustedVendorsDataTable(vendorCode, true);
            if (!vendors.IGotRows())
            {
                throw new Exception("SignOn failure : no Desire2Learn trusted vendor found for code '{0}'.".IFormat(vendorCode));
            }

            DataRow row = vendors.Rows[0];
            instituteCode = row["InstituteCode"].IToString("");
            serverVariableName = row["ServerVariableName"].IToString("");
            verificationKey = row["VerificationKey"].IToString("");
            vendorToken = row["VendorToken"].IToString("");
        }

        #endregion Login and logout

        #region Passwords

        /// <summary>
        /// The member's stored password, still encrypted (compare with RenvivikEncryptUtils.Encrypt
        /// of what was typed). No member (id 0 from an unknown login name) has no password, so null
        /// matches nothing typed, not even an empty password.
        /// </summary>
        public static string GetPasswordForThisID(int userID)
        {
            if (userID <= 0)
            {
                return null;
            }

            return SynComPortDataAccessManager.GetPasswordForThisID(userID);
        }

        /// <summary>
        /// Stores a new (encrypted) password and keeps the old one in the password history. A
        /// password among the last System|Password|checkPasswordsFromHistory ones is refused. Gives
        /// the database's message, "" when it was stored.
        /// </summary>
        public static string WriteNewPassword(int userID, string encryptedPassword)
        {
            int checkPrevious = ConfigManager.checkPasswordsFromHistory();
            if (checkPrevious > 0 && SynComPortDataAccessManager.GetPasswordUsedRecently(userID, encryptedPassword, checkPrevious))
            {
                return "The new password has been used recently. Please choose another password.";
            }

            string previousPassword = GetPasswordForThisID(userID);
            string message = SynComPortDataAccessManager.WriteNewPassword(userID, encryptedPassword);
            if (message.IIsNullOrEmpty(true) && !previousPassword.IIsNullOrEmpty(true))
            {
                SynComPortDataAccessManager.AddPasswordHistory(userID, previousPassword);
            }

            return message;
        }

        /// <summary>
        /// A forgotten password also goes to the spouse when the config allows it and the member's
        /// access allows it.
        /// </summary>
        public static bool GetCanSendForgottenPasswordToSpouse(int userID)
        {
            return ConfigManager.Get_CommunityPortal_Login_ForgottenPassword_SendToSpouse_EnabledFlag()
                && SynComPortDataAccessManager.GetCanSendSpouseForgottenPassword(userID);
        }

        #endregion Passwords

        #region Admin

        /// <summary>
        /// True when the session was signed in by an admin (a member with a Renvivik user
        /// account, noted by RegisterUserLogin), also while that admin acts as another member.
        /// </summary>
        public static bool GetUserAdminFlag()
        {
            return SynComPortSessionManager.Model.PersistantAdminID > 0;
        }

        /// <summary>
        /// True while the signed-in admin is acting as another member.
        /// </summary>
        public static bool IsAdminImpersonatingUser()
        {
            PortalSessionModel model = SynComPortSessionManager.Model;
            return model.PersistantAdminID > 0 && model.PersistantAdminID != model.CurrentLoggedInUserID;
        }

        public static DataTable CommunityMembersLoginsBySearchString(string searchString, string constitsFilter, bool communityLoginsOnlyFlag)
        {
            return SynComPortDataAccessManager.CommunityMembersLoginsBySearchString(searchString, constitsFilter, communityLoginsOnlyFlag);
        }

        /// <summary>
        /// Keeps the ids the admin has acted as (newest first, comma separated). clear starts the
        /// list again with this id.
        /// </summary>
        public static void UpdateLoggedInHistory(string addID, bool clear)
        {
            PortalSessionModel model = SynComPortSessionManager.Model;
            if (clear || model.LoggedInAsUserHistory.IIsNullOrEmpty(true))
            {
                model.LoggedInAsUserHistory = addID;
                return;
            }

            var ids = new System.Collections.Generic.List<string> { addID };
            foreach (string id in model.LoggedInAsUserHistory.Split(','))
            {
                if (id != addID && !id.IIsNullOrEmpty(true))
                {
                    ids.Add(id);
                }
            }
            model.LoggedInAsUserHistory = string.Join(",", ids);
        }

        #endregion Admin

        #region Session values

        public static DataTable GetSchoolLogins(string schoolCode)
        {
            return SynComPortDataAccessManager.GetSchoolLogins(schoolCode);
        }

        /// <summary>
        /// Points the session at a tenant's database ("tc" query value) in a multi-tenant portal.
        /// </summary>
        public static void SetSessionModelValues(string tenantCode)
        {
            if (!SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag)
            {
                return;
            }

            DataTable schoolLogins = GetSchoolLogins(tenantCode);
            if (!schoolLogins.IGotRows())
            {
                throw new Exception("School Code could not be found.");
            }

            PortalSetMTSessionModelValuesForThisTenantRecord(schoolLogins.Rows[0], tenantCode);
        }

        /// <summary>
        /// Takes a tenant's xreplSchoolLogins record into the session: tenant code, template, and
        /// the server, database and (decrypted) login the portal's data calls then use.
        /// </summary>
        public static void PortalSetMTSessionModelValuesForThisTenantRecord(DataRow xreplSchoolLoginDataRow, string tenantCode)
        {
            DataRow row = xreplSchoolLoginDataRow;
            PortalSessionModel model = SynComPortSessionManager.Model;
            PortalConfigSettingsRecord config = model.PortalConfigSettingsRecord;

            model.TenantCode = tenantCode;
            model.CurrentSchemaName = string.Empty; // the schema is read again for this tenant
            model.Template = row["TemplateSchoolCode"].IToString("");

            config.DatabaseServer = row["ServerName"].IToString("");
            config.DatabaseName = row["DatabaseName"].IToString("");
            config.ReportDatabaseServer = row["ReportServerName"].IToString("");
            config.SQLUserName = row["UserName"].IToString("");
            config.SQLUserPasswordDecrypted = RenvivikEncryptUtils.SynDecrypt(row["Password"].IToString(""));

            // connections opened for another database are not reused
            model.SqlConnection = null;
            model.FinSqlConnection = null;
            model.MedSqlConnection = null;
        }

        /// <summary>
        /// The session's database schema ("[dbo]" unless multi-tenant), read once per tenant.
        /// </summary>
        public static string GetCurrentSchemaName()
        {
            PortalSessionModel model = SynComPortSessionManager.Model;
            if (model.CurrentSchemaName.IIsNullOrEmpty(true))
            {
                model.CurrentSchemaName = SynComPortDataAccessManager.GetCurrentSchemaName();
            }
            return model.CurrentSchemaName;
        }

        public static int GetCurrentFileYear()
        {
            return SynComPortSessionManager.Model.CurrentFileYear;
        }

        public static int GetCurrentFileSemester()
        {
            return SynComPortSessionManager.Model.CurrentFileSemester;
        }

        public static string GetLastLoginDateMessage()
        {
            return SynComPortDataAccessManager.GetLastLoginDateMessage(GetUserID());
        }

        public static DateTime GetLastLoginDateBeforeToday()
        {
            return SynComPortDataAccessManager.GetLastLoginDateBeforeToday(GetUserID());
        }

        #endregion Session values

        #region Client timers

        /// <summary>
        /// Keeps a token sign-in's session alive: the page calls SessionHeartbeat_Ajax.ashx every
        /// TokenHeartbeatRefreshMinutes minutes (none when 0).
        /// </summary>
        public static void SetHeartbeatTimer()
        {
            Page page = HttpContext.Current.Handler as Page;
            int minutes = SynComPortSessionManager.Model.PortalConfigSettingsRecord.TokenHeartbeatRefreshMinutes;
            if (page == null || minutes <= 0)
            {
                return;
            }

            string script = "setInterval(function(){{var r=new XMLHttpRequest();r.open('GET','{0}',true);r.send();}},{1});"
                .IFormat(HttpUtility.JavaScriptStringEncode(VirtualPathUtility.ToAbsolute("~/SessionHeartbeat_Ajax.ashx")), minutes * 60000);
            page.ClientScript.RegisterStartupScript(typeof(LoginManager), "SessionHeartbeat", script, true);
        }

        /// <summary>
        /// After sessionMinutes the page shows the warning with a countdown and two buttons: return
        /// (keeps the session and reloads the page) and cancel (goes to the previous page). When the
        /// countdown ends the expired message shows and the previous page is loaded.
        /// </summary>
        public static void SetLogoutTimerForPage(Page page, string warningMessage, int sessionMinutes, int countdownSeconds,
            string expiredMessage, string returnButtonText, string cancelButtonText, string previousPageUrl)
        {
            if (page == null || sessionMinutes <= 0)
            {
                return;
            }

            Func<string, string> js = s => "'" + HttpUtility.JavaScriptStringEncode(s ?? string.Empty) + "'";
            string leaveUrl = previousPageUrl.IIsNullOrEmpty(true) ? PageManager.GetHomePage(false) : previousPageUrl;

            var script = new StringBuilder();
            script.Append("(function(){");
            script.AppendFormat("var warn={0},expired={1},ret={2},cancel={3},leave={4},left={5};",
                js(warningMessage), js(expiredMessage), js(returnButtonText.IIsNullOrEmpty(true) ? "Return" : returnButtonText),
                js(cancelButtonText.IIsNullOrEmpty(true) ? "Cancel" : cancelButtonText), js(page.ResolveUrl(leaveUrl)), Math.Max(countdownSeconds, 0));
            script.Append("setTimeout(function(){");
            script.Append("var box=document.createElement('div');box.className='sessionExpiryWarning';");
            script.Append("var msg=document.createElement('p');msg.innerHTML=warn;box.appendChild(msg);");
            script.Append("var count=document.createElement('span');count.className='sessionExpiryCountdown';count.innerHTML=left;box.appendChild(count);");
            script.Append("var b1=document.createElement('button');b1.type='button';b1.innerHTML=ret;b1.onclick=function(){location.reload();};box.appendChild(b1);");
            script.Append("var b2=document.createElement('button');b2.type='button';b2.innerHTML=cancel;b2.onclick=function(){location.href=leave;};box.appendChild(b2);");
            script.Append("document.body.appendChild(box);");
            script.Append("var t=setInterval(function(){left--;count.innerHTML=left;if(left<=0){clearInterval(t);msg.innerHTML=expired;b1.style.display='none';b2.style.display='none';location.href=leave;}},1000);");
            script.AppendFormat("}},{0});", sessionMinutes * 60000);
            script.Append("})();");

            page.ClientScript.RegisterStartupScript(typeof(LoginManager), "LogoutTimer", script.ToString(), true);
        }

        #endregion Client timers

        #region Helpers

        private static bool IsNetworkLoginNameMode(LoginMode loginMode)
        {
            return loginMode.IIsIn(LoginMode.WindowsNetworkLoginName, LoginMode.DatabaseNetworkLoginName,
                LoginMode.HandoverToSessionUserIDorNameMapToNetworkLoginName7, LoginMode.VendorAuthenticateWebServiceMapToNetworkLoginName11,
                LoginMode.D2LWebServiceAuthenticateMapToNetworkLoginName13);
        }

        /// <summary>
        /// Adds a login history row (dbo.spuCommPortalLoginHistory) for the session.
        /// </summary>
        private static void AddSessionEvent(int userID, enumPortalSessionEvent eventType, string eventValue)
        {
            var sessionEvent = new PortalSessionEventModel(SynComPortSessionManager.Model.PortalSessionGUID)
            {
                CommunityID = userID,
                SessionEventType = eventType,
                SessionEventValue = eventValue
            };
            SynComPortDataAccessManager.UpdatePortalUserSessionEvent(sessionEvent);
        }

        #endregion Helpers
    }
}
