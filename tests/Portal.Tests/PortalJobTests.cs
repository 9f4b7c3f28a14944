/*
 * Drives the running portal through PortalClient the way its users would: signing in and out,
 * changing or recovering a password, token and handover sign-in, maintenance mode and the error
 * pages. Each `using` block opens a new client, which has its own cookie jar and so its own
 * session. Because redirects are followed by hand, each test can check the final page through
 * `Page`, `Url` and `Html`. Tests that change shared state (the parent's stored password, system
 * messages, the maintenance switches) undo it in a `finally` block, because that state is shared
 * by every later test against the same site and database.
 */
using System;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// Sign in and out, the frame and the error pages of the community portal, each as its user
    /// does it: HTTP requests with a cookie jar against the started site, the seeded school of
    /// Renvivik.Database/sql/49_portal_seed.sql (parent 1001, students 2001 and 2002, staff login "admin").
    /// </summary>
    public class PortalJobTests
    {
        /// <summary>
        /// The parent's login name is her community ID; the password tests also use 1001 in their
        /// SQL, so the two must change together.
        /// </summary>
        const string Parent = "1001", ParentPassword = "Parent#2026";
        const string Admin = "admin", AdminPassword = "Admin#2026";
        /// <summary>
        /// These GUIDs work only if the seed holds them for the parent. The token goes to
        /// intro.aspx as `tok=` and the handover goes to login.aspx as `SynHO=`.
        /// </summary>
        const string ParentToken = "6f1c2a52-8a0e-4d2b-9a55-1f3c7b0e2d01";
        const string ParentHandover = "0b8d3f7e-5c21-4e9a-8f60-2a4d9c1e7b35";

        [Fact]
        public void UnsignedVisitGoesToLoginPage()
        {
            // A new client has an empty cookie jar, so this visit is unsigned.
            using (var c = new PortalClient())
            {
                c.Get("intro.aspx");
                // `Page` is the last path segment of the final address, lowercased, so a query
                // string added by the redirect does not affect the comparison.
                Assert.Equal("login.aspx", c.Page);
                // `HasControl` accepts a name equal to the id or ending in `$id`, so the check
                // holds whatever prefix the master page gives the control.
                Assert.True(c.HasControl("TextBoxUserName"));
                Assert.True(c.HasControl("textBox2"));
            }
        }

        [Fact]
        public void LoginPageOpensForARequestWithoutAUserAgent()
        {
            // a client that sends no User-Agent header (the master page reads it)
            using (var http = new System.Net.Http.HttpClient())
            {
                // A plain HttpClient follows redirects itself and adds no User-Agent by default,
                // so an OK here means the page rendered without that header.
                var answer = http.GetAsync(new Uri(PortalClient.Root, "login.aspx")).Result;
                Assert.Equal(System.Net.HttpStatusCode.OK, answer.StatusCode);
                Assert.Contains("TextBoxUserName", answer.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (var c = new PortalClient())
            {
                // `SignIn` loads login.aspx first, so the postback carries that page's own hidden
                // fields back.
                c.SignIn(Parent, "not-the-password");
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("Logon denied for user 1001.", c.Html);
                // Shows the refused attempt left nothing in the cookie jar that counts as signed
                // in.
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void RightPasswordReachesIntroWithMenuAndSideMenu_LogoutEndsIt()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Parent, ParentPassword);
                Assert.Equal("intro.aspx", c.Page);
                // the menu (web items of the seed) and the side menu (the parent and her two students)
                Assert.Contains("href=\"intro.aspx\">Home<", c.Html);
                Assert.Contains("href=\"logout.aspx\">Logout<", c.Html);
                Assert.Contains("href=\"intro.aspx?id=2001\">Sam Citizen", c.Html);
                Assert.Contains("href=\"intro.aspx?id=2002\">Alex Citizen", c.Html);
                // the idle time-out popup and the session heartbeat
                Assert.Contains("popupIdleTimeout", c.Html);
                // Requested with the same cookies as the signed-in page, so the 200 is the
                // heartbeat answering for a live session.
                c.Get("SessionHeartbeat_Ajax.ashx");
                Assert.Equal(200, (int)c.Status);

                // After logout the same cookie jar no longer reaches intro.aspx.
                c.Get("logout.aspx");
                Assert.Equal("logout.aspx", c.Page);
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void AdminSignsInOnAdminLoginPage()
        {
            using (var c = new PortalClient())
            {
                // With `admin: true`, `SignIn` loads `login.aspx?admin=1` before posting the same
                // login box fields.
                c.SignIn(Admin, AdminPassword, admin: true);
                Assert.Equal("intro.aspx", c.Page);
                // the admin panel above the page
                Assert.Contains("AdminPanel", c.Html);
            }
        }

        [Fact]
        public void ForgottenPasswordSendsMailToTheSink()
        {
            // The mail files present before the action. `NewMail` ignores these files and polls
            // for a new matching one up to 50 times at 200 ms each, returning null after about 10
            // s.
            var before = PortalClient.Mails();
            using (var c = new PortalClient())
            {
                // With `ac=2` the page renders no password box, so the postback sends only the
                // user name; asking for `textBox2` here would throw.
                c.Get("login.aspx?ac=2");
                Assert.DoesNotContain("textBox2", c.Html);
                c.PostBack("loginButton", ("TextBoxUserName", Parent));
                Assert.Contains("you will receive an email shortly", c.Html);
            }
            // Only a new file that names the parent's address counts, so mail from other tests in
            // the sink is skipped.
            string mail = PortalClient.NewMail(before, m => m.Contains("jane.citizen@example.org"));
            Assert.NotNull(mail);
            Assert.Contains("Your community portal password", mail);
        }

        [Fact]
        public void ChangePasswordThenSignInWithTheNewOne()
        {
            // The stored value is read before any change, so the `finally` block can write it back
            // and the history count can be matched against it exactly.
            var stored = PortalClient.Sql("SELECT CommunityPassword FROM renvivik_dbo.Community WHERE ID = 1001;");
            const string History = "SELECT COUNT(*) FROM renvivik_dbo.CommunityPasswordHistory WHERE ID = 1001 AND PreviousPassword = '{0}';";
            // The history count before the change; the later check expects exactly one more row.
            int kept = int.Parse(PortalClient.Sql(string.Format(History, stored)));
            try
            {
                using (var c = new PortalClient())
                {
                    c.Get("login.aspx");
                    // Full control names are read from the plain login page. The new-password
                    // names are derived by swapping the id inside the same prefix, e.g.
                    // `ctl00$ctl05$TextBoxUserName` becomes `ctl00$ctl05$TextBoxNewPassword`.
                    // `PostBack` sends names containing `$` unchanged.
                    string user = c.ControlName("TextBoxUserName"), old = c.ControlName("textBox2"), button = c.ControlName("loginButton");
                    string newPw = user.Replace("TextBoxUserName", "TextBoxNewPassword"), confirm = user.Replace("TextBoxUserName", "TextboxConfirmNewPassword");
                    // The `ac=3` page is loaded last, so its hidden fields and form action are the
                    // ones posted back.
                    c.Get("login.aspx?ac=3");
                    c.PostBack(button, (user, Parent), (old, ParentPassword), (newPw, "Changed#2026"), (confirm, "Changed#2026"));
                    Assert.Equal("intro.aspx", c.Page);
                }
                // one change keeps the old password once in her password history
                Assert.Equal(kept + 1, int.Parse(PortalClient.Sql(string.Format(History, stored))));
                // A fresh session proves the new password itself signs in, not a cookie left from
                // the change.
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, "Changed#2026");
                    Assert.Equal("intro.aspx", c.Page);
                }
            }
            finally
            {
                // Restores the password even when an assert fails. History rows added by the
                // change stay.
                PortalClient.Sql($"UPDATE renvivik_dbo.Community SET CommunityPassword = '{stored}' WHERE ID = 1001;");
            }
        }

        [Fact]
        public void ChangePasswordRefusesAMismatchedConfirmationAndAWrongOldPassword()
        {
            // There is no `finally` here because both attempts should be refused; the last assert
            // checks the stored password is unchanged.
            var stored = PortalClient.Sql("SELECT CommunityPassword FROM renvivik_dbo.Community WHERE ID = 1001;");
            using (var c = new PortalClient())
            {
                c.Get("login.aspx");
                string user = c.ControlName("TextBoxUserName"), old = c.ControlName("textBox2"), button = c.ControlName("loginButton");
                string newPw = user.Replace("TextBoxUserName", "TextBoxNewPassword"), confirm = user.Replace("TextBoxUserName", "TextboxConfirmNewPassword");
                c.Get("login.aspx?ac=3");
                // The old password is right and only the confirmation differs, so the refusal can
                // come only from the mismatch.
                c.PostBack(button, (user, Parent), (old, ParentPassword), (newPw, "Changed#2026"), (confirm, "Other#2026"));
                Assert.Contains("New password is different from the confirmed password.", c.Html);
                c.Get("login.aspx?ac=3");
                // The new and confirmed passwords agree, so this refusal can come only from the
                // old password.
                c.PostBack(button, (user, Parent), (old, "not-the-password"), (newPw, "Changed#2026"), (confirm, "Changed#2026"));
                Assert.Contains("The old password does not match.", c.Html);
            }
            Assert.Equal(stored, PortalClient.Sql("SELECT CommunityPassword FROM renvivik_dbo.Community WHERE ID = 1001;"));
        }

        [Fact]
        public void AdminLoginPageRefusesAParentsSignIn()
        {
            using (var c = new PortalClient())
            {
                // the admin login page takes staff logins only: the parent's ID is no staff login
                c.SignIn(Parent, ParentPassword, admin: true);
                // The refused sign-in stays on login.aspx, and the next request shows no session
                // was left.
                Assert.Equal("login.aspx", c.Page);
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void MaintenanceModeKeepsParentOutButNotAdmin()
        {
            // a planned shut-down of the system that is on now (the school's system messages)
            PortalClient.Sql("INSERT INTO renvivik_dbo.SystemMessages (Message, SystemShutdownStartDate, SystemShutdownEndDate) " +
                             "VALUES ('Portal.Tests maintenance', NOW() - INTERVAL 1 HOUR, NOW() + INTERVAL 1 HOUR);");
            // The `try` starts after the insert. The cleanup deletes by message text, so every row
            // with that text goes.
            try
            {
                using (var c = new PortalClient())
                {
                    c.Get("login.aspx");
                    // The login page shows the window before anyone signs in.
                    Assert.Contains("maintenance mode until", c.Html);
                    c.SignIn(Parent, ParentPassword);
                    // A parent who signs in during the window ends on logout.aspx.
                    Assert.Equal("logout.aspx", c.Page);
                    Assert.Contains("currently in maintenance mode", c.Html);
                    c.Get("intro.aspx");
                    // Only "not intro.aspx" is required here; the page she is sent to is left
                    // open.
                    Assert.NotEqual("intro.aspx", c.Page);
                }
                using (var c = new PortalClient())
                {
                    // A second client, so the admin's sign-in is not affected by the parent's
                    // session.
                    c.SignIn(Admin, AdminPassword, admin: true);
                    Assert.Equal("intro.aspx", c.Page);
                }
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.SystemMessages WHERE Message = 'Portal.Tests maintenance';");
            }
        }

        [Fact]
        public void MaintenanceSwitchedOnByTheAdminSignsOutASignedInParentOnHerNextPage()
        {
            // a maintenance window announced for tomorrow (the school's system messages) makes the introduction page check
            PortalClient.Sql("INSERT INTO renvivik_dbo.SystemMessages (Message, SystemShutdownStartDate, SystemShutdownEndDate) " +
                             "VALUES ('Portal.Tests announced', NOW() + INTERVAL 1 DAY, NOW() + INTERVAL 2 DAY);");
            // Two clients hold two separate sessions, one parent and one admin, side by side on
            // the same site.
            using (var parent = new PortalClient())
            using (var admin = new PortalClient())
            {
                try
                {
                    parent.SignIn(Parent, ParentPassword);
                    Assert.Equal("intro.aspx", parent.Page);
                    admin.SignIn(Admin, AdminPassword, admin: true);
                    // Plain form posts to the handler carry the admin's cookies. `Status` holds
                    // only the last answer, so the check after them covers the second post.
                    admin.Post("admin.ashx", ("action", "SetMaintenanceModeKeyValue"), ("params", "true"));
                    admin.Post("admin.ashx", ("action", "SetMaintenanceModeUserLogoutMode"), ("params", "true"));
                    Assert.Equal(200, (int)admin.Status);

                    // Her next page after the switch is where the sign-out is expected.
                    parent.Get("intro.aspx?id=2002");
                    Assert.Equal("login.aspx", parent.Page);
                    Assert.Contains("maintenance mode", parent.Html);
                    parent.Get("intro.aspx");
                    // `Url` is the final address after the redirects. The path is lowercased and
                    // stripped of its leading slash before the prefix test.
                    Assert.StartsWith("login.aspx?returnurl", parent.Url.PathAndQuery.TrimStart('/').ToLowerInvariant());
                }
                finally
                {
                    // Both switches are turned off and the message removed, so later tests do not
                    // start in maintenance mode.
                    admin.Post("admin.ashx", ("action", "SetMaintenanceModeKeyValue"), ("params", "false"));
                    admin.Post("admin.ashx", ("action", "SetMaintenanceModeUserLogoutMode"), ("params", "false"));
                    PortalClient.Sql("DELETE FROM renvivik_dbo.SystemMessages WHERE Message = 'Portal.Tests announced';");
                }
            }
        }

        [Fact]
        public void MaintenanceSwitchedOnByTheAdminWithNoSystemMessagesSignsOutASignedInParent()
        {
            using (var parent = new PortalClient())
            using (var admin = new PortalClient())
            {
                try
                {
                    // Unlike the previous test, no system message is inserted, and only the
                    // key-value switch is set.
                    parent.SignIn(Parent, ParentPassword);
                    admin.SignIn(Admin, AdminPassword, admin: true);
                    admin.Post("admin.ashx", ("action", "SetMaintenanceModeKeyValue"), ("params", "true"));
                    Assert.Equal(200, (int)admin.Status);
                    parent.Get("intro.aspx");
                    Assert.Equal("login.aspx", parent.Page);
                }
                finally
                {
                    admin.Post("admin.ashx", ("action", "SetMaintenanceModeKeyValue"), ("params", "false"));
                }
            }
        }

        [Fact]
        public void TokenSignInOpensThePage()
        {
            using (var c = new PortalClient())
            {
                // A page showing a student's name from the seed means the token alone signed the
                // parent in.
                c.Get("intro.aspx?tok=" + ParentToken);
                Assert.Equal("intro.aspx", c.Page);
                Assert.Contains("Sam", c.Html);
            }
            using (var c = new PortalClient())
            {
                // A random GUID matches no token, so the visit ends on the login page with the
                // refusal text.
                c.Get("intro.aspx?tok=" + Guid.NewGuid());
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("The security token is not valid.", c.Html);
            }
        }

        [Fact]
        public void HandoverSignInGoesHome()
        {
            using (var c = new PortalClient())
            {
                // The handover goes to the login page, yet the final page is intro.aspx.
                c.Get("login.aspx?SynHO=" + ParentHandover);
                Assert.Equal("intro.aspx", c.Page);
                Assert.Contains("Sam", c.Html);
            }
        }

        [Fact]
        public void TenantCodeWithTokenSignsIn()
        {
            using (var c = new PortalClient())
            {
                // The tenant code travels with the token, and the sign-in still succeeds.
                c.Get("intro.aspx?tc=RVK01&tok=" + ParentToken);
                Assert.Equal("intro.aspx", c.Page);
            }
        }

        [Fact]
        public void AnErrorReachesTheErrorPage()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Parent, ParentPassword);
                Assert.Equal("intro.aspx", c.Page);
                // a member who is not of the family: the page refuses and the error page shows why
                c.Get("intro.aspx?id=900");
                // The refused member ID takes the signed-in parent to error.aspx through
                // redirects.
                Assert.Equal("error.aspx", c.Page);
                // The error block's first paragraph must hold the refused ID 900 as plain text
                // with no inner tags.
                Assert.Matches("class=\"portalErrorMessage\"[^>]*>\\s*<p>[^<]*900[^<]*</p>", c.Html);
            }
        }

        [Fact]
        public void FailedSignOnInSamlModeEndsOnTheAuthenticationFailPage()
        {
            using (var c = new PortalClient())
            {
                // SAML mode (login mode 14, the portal's SamlIdP.xml): a D2L sign-on whose guid D2L does not know
                c.Get("signon.aspx?cfg=SamlIdP&guid=" + Guid.NewGuid() + "&username=1001");
                // The 200 is the status of the final page, because redirects are followed by hand.
                Assert.Equal(200, (int)c.Status);
                Assert.Equal("authenticationfailpage.aspx", c.Page);
                // The same authority shows the failed sign-on ended on the portal's own host.
                Assert.Equal(PortalClient.Root.Authority, c.Url.Authority);
                Assert.Contains("Authentication Failure", c.Html);
                Assert.Contains("D2L Web service validation was not OK", c.Html);
            }
        }
    }
}
