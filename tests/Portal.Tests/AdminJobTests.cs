/*
 * Drives the portal's admin pages, the admin handler and the guest list import end to end through
 * PortalClient sessions, and checks both the HTML each request returns and the rows read back with
 * PortalClient.Sql. Tests that change stored rows put them back in a finally block, either from
 * values read before the test or from the seed's literal text, so later tests start from the seed
 * again. Form posts add TickedBoxes of the current page, so check boxes keep their state as a
 * browser would post them, and the side menu settings are compared before and after. Tests that
 * create a menu item hold its WebItemSeq as "0" until it exists and remove it through the handler
 * afterwards. Workbook builds small .xlsx uploads in memory, and each import test deletes booking
 * 501's members when it ends.
 */
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: the administration pages (adminabout.aspx, admincachelist.aspx,
    /// adminconfiguration.aspx, adminusermanagement.aspx, the admin handler admin.ashx) and the guest list import
    /// (importobject.aspx), with the seed of Renvivik.Database/sql/69_admin.sql (parent 1001's booking 501 of three
    /// places at Presentation Night).
    /// </summary>
    public class AdminJobTests
    {
        /// <summary>
        /// Administrator credentials; every admin sign-in in this class passes admin: true
        /// alongside them.
        /// </summary>
        const string Admin = "admin", AdminPassword = "Admin#2026";
        /// <summary>
        /// Member 1001 is the parent who owns booking 501, the booking the import tests fill.
        /// </summary>
        const string Parent = "1001", ParentPassword = "Parent#2026";
        // the side menu settings of the configuration page save themselves when a posted form changes them
        const string SelectSideMenu = "SELECT GROUP_CONCAT(CONCAT(Key4, '=', Value) ORDER BY Key4) FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'SideMenu';";

        /// <summary>
        /// Returns the cache size shown on the cache list page, so a test can compare it before and
        /// after clearing the cache.
        /// </summary>
        static int CacheKeyCount(PortalClient c)
        {
            c.Get("admincachelist.aspx");
            // A redirect, such as to login.aspx, fails here with a clear page mismatch. Without
            // this check it would fail in int.Parse, because a missed match gives an empty group
            // value.
            Assert.Equal("admincachelist.aspx", c.Page);
            // Parses the digits after "Key Count: "; a page showing "Key Count: 12" yields 12.
            return int.Parse(Regex.Match(c.Html, "Key Count: (\\d+)").Groups[1].Value);
        }

        /// <summary>
        /// The about page shows the config file and database user but stars in place of the
        /// password. Clearing the cache through the handler must leave fewer keys than before.
        /// </summary>
        [Fact]
        public void AdminSeesTheAboutPageAndTheCacheListAndClearsTheCache()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Admin, AdminPassword, admin: true);
                c.Get("adminabout.aspx");
                Assert.Equal("adminabout.aspx", c.Page);
                Assert.Contains("SynCommPortal.xml", c.Html);
                Assert.Contains("<td>RenvivikPortalUser</td>", c.Html);
                // the database password of the config file is shown as stars only
                Assert.Matches("<td>SQL User Password</td><td>\\*+</td>", c.Html);

                // Visiting a portal page first fills the cache, so the count taken before the
                // reload includes the portal's cached values.
                c.Get("intro.aspx");
                int before = CacheKeyCount(c);
                Assert.True(before > 5, "the cache list shows the portal's cached values");
                // The handler reports success twice: in the HTTP status and as a StatusCode field
                // in the JSON body.
                c.Post("admin.ashx", ("action", "reloadConfig"));
                Assert.Equal(200, (int)c.Status);
                Assert.Contains("\"StatusCode\":200", c.Html);
                Assert.True(CacheKeyCount(c) < before, "the admin handler cleared the cache");
            }
        }

        [Fact]
        public void AdminChangesTheMaintenanceMessagesOnTheConfigurationPage_TheyAreStored()
        {
            // Key3 is left as a {0} placeholder, so one query reads either message through
            // string.Format.
            const string Select = "SELECT Value FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'MaintenanceMode' AND Key3 = '{0}';";
            // Read before the test starts, so the finally block can write back exactly what was
            // stored.
            string offline = PortalClient.Sql(string.Format(Select, "OfflineMessage")), online = PortalClient.Sql(string.Format(Select, "OnlineMessage"));
            string sideMenu = PortalClient.Sql(SelectSideMenu);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Admin, AdminPassword, admin: true);
                    c.Get("adminconfiguration.aspx");
                    Assert.Equal("adminconfiguration.aspx", c.Page);
                    Assert.Contains("Currently this website is in maintenance mode until", c.Html);
                    // as a browser posts the form: with the check boxes that are ticked (the side menu settings post back on change)
                    c.PostBack("buttonSaveMaintenance", TickedBoxes(c).Concat(new[] { ("textboxOfflineMessage", "Back at 9am on Monday."), ("textboxOnlineMessage", "Welcome back.") }).ToArray());
                    Assert.Equal(200, (int)c.Status);
                    Assert.Contains("Back at 9am on Monday.", c.Html);
                }
                Assert.Equal("Back at 9am on Monday.", PortalClient.Sql(string.Format(Select, "OfflineMessage")));
                Assert.Equal("Welcome back.", PortalClient.Sql(string.Format(Select, "OnlineMessage")));
                // The side menu settings must be unchanged, which shows that the ticked boxes were
                // posted correctly.
                Assert.Equal(sideMenu, PortalClient.Sql(SelectSideMenu));
            }
            finally
            {
                // Doubling single quotes keeps the stored text a valid SQL literal, so "It's"
                // becomes 'It''s'.
                PortalClient.Sql($"UPDATE renvivik_dbo.Config SET Value = '{offline.Replace("'", "''")}' WHERE Key1 = 'CommunityPortal' AND Key2 = 'MaintenanceMode' AND Key3 = 'OfflineMessage';" +
                                 $"UPDATE renvivik_dbo.Config SET Value = '{online.Replace("'", "''")}' WHERE Key1 = 'CommunityPortal' AND Key2 = 'MaintenanceMode' AND Key3 = 'OnlineMessage';");
            }
        }

        [Fact]
        public void AdminEditsAPagesHtmlInThePageHtmlEditor_ItIsStored()
        {
            // Value and Comment are joined with " / ", so one string checks both columns at once.
            const string Select = "SELECT CONCAT(Value, ' / ', Comment) FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'CustomHTML' AND Key3 = 'ImportObject' AND Key4 = 'Top';";
            string stored = PortalClient.Sql(Select), sideMenu = PortalClient.Sql(SelectSideMenu);
            // The four config keys joined and closed by "|", matching the option value the page's
            // list uses for this page's top HTML.
            const string Key = "CommunityPortal|CustomHTML|ImportObject|Top|";
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Admin, AdminPassword, admin: true);
                    c.Get("adminconfiguration.aspx");
                    Assert.Contains("<option value=\"" + Key + "\">Import Object</option>", c.Html);
                    // the callback panel's commands, as its client script sends them
                    string panel = Regex.Match(c.Html, "id=\"([^\"]*_CallBackPanelDashBoard)\"").Groups[1].Value.Replace('_', '$');
                    // The pagecomboboxvalue command loads the chosen page's stored HTML into the
                    // editor's textarea, HTML-encoded, which is why the assert looks for
                    // &lt;h2&gt;.
                    string answer = c.Callback(panel, "{\"command\":\"pagecomboboxvalue\",\"value\":\"" + Key + "\"}", TickedBoxes(c));
                    Assert.Contains("&lt;h2&gt;Guest list of your booking&lt;/h2&gt;</textarea>", answer);
                    // the panel's page list comes back with each page once (the list keeps its items across requests)
                    Assert.Single(Regex.Matches(answer, "<option value=\"" + Regex.Escape(Key) + "\""));
                    // The savecommand command stores the editor's HTML and the comment under the
                    // same key; the result is checked in the database after the session is
                    // disposed.
                    c.Callback(panel, "{\"command\":\"savecommand\",\"value\":\"" + Key + "\"}",
                        TickedBoxes(c).Concat(new[] { ("htmlEditor", "<h2>Your guests</h2>"), ("textboxComments", "Guest list: top") }).ToArray());
                }
                Assert.Equal("<h2>Your guests</h2> / Guest list: top", PortalClient.Sql(Select));
                Assert.Equal(sideMenu, PortalClient.Sql(SelectSideMenu));
            }
            finally
            {
                // Writes back the seed's literal text rather than the value read at the start.
                PortalClient.Sql("UPDATE renvivik_dbo.Config SET Value = '<h2>Guest list of your booking</h2>', Comment = 'Guest list import page: top' " +
                                 "WHERE Key1 = 'CommunityPortal' AND Key2 = 'CustomHTML' AND Key3 = 'ImportObject' AND Key4 = 'Top';");
            }
            // Runs after the restore, so it also confirms that the literal in the finally block
            // equals what the seed stored.
            Assert.Equal(stored, PortalClient.Sql(Select));
        }

        /// <summary>
        /// The admin searches for members, switches into the parent's session, sees the portal as
        /// she does, and then switches back.
        /// </summary>
        [Fact]
        public void AdminFindsAndImpersonatesTheParent_SeesThePortalAsHer_ThenGoesBack()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Admin, AdminPassword, admin: true);
                c.Get("adminusermanagement.aspx");
                // The search posts back with the filter text; the results list the member and a
                // switch link for member 1001.
                c.PostBack("ButtonRefreshResults", ("TextBoxSearchFilter", "Citizen"));
                Assert.Contains("<td>Mrs Jane Citizen</td>", c.Html);
                Assert.Contains("adminusermanagement.aspx?switch=1001", c.Html);

                // Requesting the page with switch=1001 starts impersonation; the page then names
                // the member it is signed in as.
                c.Get("adminusermanagement.aspx?switch=1001");
                Assert.Matches("You're currently logged in as <strong style='color:\\w*;'>Jane Citizen \\(1001\\)</strong>", c.Html);
                Assert.Contains("Impersonating: Mrs Jane Citizen", c.Html);

                // the portal as she sees it: her family on the side menu, the admin panel above it
                c.Get("intro.aspx");
                Assert.Equal("intro.aspx", c.Page);
                Assert.Matches("href=\"intro.aspx\\?id=2001\"[^>]*>Sam Citizen", c.Html);
                Assert.Contains("Impersonating: Mrs Jane Citizen", c.Html);

                // Switching to 900 is expected to end impersonation: the admin panel shows and the
                // impersonation notice is gone.
                c.Get("adminusermanagement.aspx?switch=900");
                Assert.Contains("AdminPanel", c.Html);
                Assert.DoesNotContain("Impersonating:", c.Html);
            }
        }

        [Fact]
        public void ConstituencyFilterNarrowsTheMemberSearch()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Admin, AdminPassword, admin: true);
                c.Get("adminusermanagement.aspx");
                // the Citizen family: a parent, two current students and a future student (69_admin.sql's CommunityConstituencies)
                c.PostBack("ButtonRefreshResults", ("TextBoxSearchFilter", "Citizen"), ("ConstituenciesComboBox", "@CS"));
                Assert.Contains("<td>Sam Citizen</td>", c.Html);
                Assert.Contains("<td>Alex Citizen</td>", c.Html);
                Assert.DoesNotContain("<td>Mrs Jane Citizen</td>", c.Html);
                Assert.DoesNotContain("<td>Zoe Citizen</td>", c.Html);
                // With @ST, none of the family's members are listed, while an admin member matched
                // by name still is.
                c.PostBack("ButtonRefreshResults", ("TextBoxSearchFilter", "Citizen"), ("ConstituenciesComboBox", "@ST"));
                Assert.DoesNotContain("Citizen</td>", c.Html);
                c.PostBack("ButtonRefreshResults", ("TextBoxSearchFilter", "Admin"), ("ConstituenciesComboBox", "@ST"));
                Assert.Contains("<td>Mr Pat Admin</td>", c.Html);
            }
        }

        [Fact]
        public void AFinanceDatabaseThatIsASlaveLocksTheMailServerSettings()
        {
            // Writes the finance config's database type; the finally block sets it back to
            // "Master", which is the state the first asserts expect.
            const string Role = "UPDATE renvivik_finance.FinanceConfig SET SynergyJOBDBType = '{0}';";
            // Matches the mail server name box only when it is rendered disabled.
            const string Locked = "name=\"[^\"]*textboxSMTPServerName\" value=\"[^\"]*\" disabled=\"disabled\"";
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Admin, AdminPassword, admin: true);
                    c.Get("adminconfiguration.aspx");
                    Assert.DoesNotMatch(Locked, c.Html);
                    Assert.Contains("buttonSaveSMTP", c.Html);

                    // The database changes mid-session, and the next page load must already show
                    // the lock, with the save button gone.
                    PortalClient.Sql(string.Format(Role, "Slave"));
                    c.Get("adminconfiguration.aspx");
                    Assert.Matches(Locked, c.Html);
                    Assert.DoesNotContain("buttonSaveSMTP", c.Html);
                }
            }
            finally { PortalClient.Sql(string.Format(Role, "Master")); }
        }

        [Fact]
        public void NonAdminIsKeptOutOfTheAdminPagesAndTheAdminHandler()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Parent, ParentPassword);
                // Each admin page, including an impersonation switch, sends the parent to
                // login.aspx instead of showing it.
                foreach (var page in new[] { "adminabout.aspx", "admincachelist.aspx", "adminconfiguration.aspx", "adminusermanagement.aspx?switch=1002" })
                {
                    c.Get(page);
                    Assert.Equal("login.aspx", c.Page);
                }
                // She signs in again because each refused page ended at login.aspx; the handler
                // must then refuse her as signed in but without admin rights.
                c.SignIn(Parent, ParentPassword);
                c.Post("admin.ashx", ("action", "reloadConfig"));
                // A signed-in member without rights gets 400 and a message.
                Assert.Equal(400, (int)c.Status);
                Assert.Contains("You have no privileges to perform such an action.", c.Html);
            }
            using (var c = new PortalClient())
            {
                // A fresh client that never signed in gets 401 instead.
                c.Post("admin.ashx", ("action", "reloadConfig"));
                Assert.Equal(401, (int)c.Status);
            }
        }

        [Fact]
        public void AdminHandlerTakesAPlainFlagAsItsParams_CrystalReportsSwitchedOffAndOn()
        {
            // admin.ashx's flags come as params=true/false, not as the JSON object the handlers' member check reads
            const string Select = "SELECT Value FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'EnableCrystalReport';";
            // The stored flag text is kept so it can be put back exactly.
            string stored = PortalClient.Sql(Select);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Admin, AdminPassword, admin: true);
                    // The flag is posted as the bare word false and stored as "False"; posting
                    // true stores "True".
                    c.Post("admin.ashx", ("action", "SetCrystalReportKeyValue"), ("params", "false"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("False", PortalClient.Sql(Select));
                    c.Post("admin.ashx", ("action", "SetCrystalReportKeyValue"), ("params", "true"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("True", PortalClient.Sql(Select));
                }
            }
            finally
            {
                // Puts back the value read before the test.
                PortalClient.Sql($"UPDATE renvivik_dbo.Config SET Value = '{stored}' WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'EnableCrystalReport';");
            }
        }

        [Fact]
        public void AdminHandlerSetsAPagesYearLevelFilter_AndKeepsTheSystemMenuItems()
        {
            const string Select = "SELECT CONCAT(a.AttributeValue, ' ', a.ActiveFlag) FROM renvivik_dbo.WebItemAttribute a JOIN renvivik_dbo.WebItems w ON w.WebItemSeq = a.WebItemSeq " +
                                  "WHERE w.PageURL = 'Calendar.aspx' AND a.AttributeType = 'SideMenuYearFilter';";
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Admin, AdminPassword, admin: true);
                    // The page name is posted in lower case, yet the filter lands on the item
                    // whose PageURL is 'Calendar.aspx'. The query joins the value and active flag,
                    // so "S_7,S_8" enabled reads "S_7,S_8 1".
                    c.Post("admin.ashx", ("action", "UpdateYearLevel"), ("PageName", "calendar.aspx"), ("CSValue", "S_7,S_8"), ("enabled", "true"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("S_7,S_8 1", PortalClient.Sql(Select));

                    // "webttemseq" is the parameter name the handler is posted. Item 3 is expected
                    // to be a system item, so removal fails with 500 and its row is kept.
                    c.Post("admin.ashx", ("action", "RemoveMenuItem"), ("webttemseq", "3"));
                    Assert.Equal(500, (int)c.Status);
                    Assert.Contains("A system menu item cannot be removed.", c.Html);
                    Assert.Equal("Calendar", PortalClient.Sql("SELECT PageName FROM renvivik_dbo.WebItems WHERE WebItemSeq = 3;"));
                }
            }
            finally
            {
                // Deletes the filter attribute the test created, whether or not the asserts
                // passed.
                PortalClient.Sql("DELETE FROM renvivik_dbo.WebItemAttribute WHERE WebItemSeq = 3 AND AttributeType = 'SideMenuYearFilter';");
            }
        }

        [Fact]
        public void AdminAddsAMenuItemForTheUniformFormWithTheMenuTool_ItShowsForTheYearLevelsChosen()
        {
            // Read before the test; an empty answer is taken to mean there was no row, and the
            // finally block then deletes rather than updates.
            const string SelectFilter = "SELECT Value FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'ShowMenu' AND Key4 = 'StudentFilterEnabled';";
            // seq stays "0" until the item is created, so the cleanup's removal call still has a
            // value if creation failed.
            string filter = PortalClient.Sql(SelectFilter), sideMenu = PortalClient.Sql(SelectSideMenu), seq = "0";
            using (var admin = new PortalClient())
            {
                admin.SignIn(Admin, AdminPassword, admin: true);
                try
                {
                    admin.Get("adminconfiguration.aspx");
                    // the new menu item popup's lists (its script fills "Page or form" from them): the site's pages, the forms by name
                    Assert.Contains("{&quot;UniformShop&quot;:&quot;~/Site/Pages/UniformShop.aspx&quot;}", admin.Html);
                    Assert.Contains("{&quot;Uniform Order&quot;:&quot;680&quot;}", admin.Html);
                    // as the popup posts it: the type, the form the script added to the list, the title
                    admin.PostBack("ButtonSaveNewCustomPage", TickedBoxes(admin).Concat(new[] { ("ComboBoxMenuCreationType", "UserForm"), ("ComboBoxResource", "680"), ("TextBoxCustomPageTitle", "Order uniforms") }).ToArray());
                    Assert.Equal("adminconfiguration.aspx", admin.Page);
                    // The new item is found by its title, and its URL must point at userForm.aspx
                    // for form 680.
                    seq = PortalClient.Sql("SELECT WebItemSeq FROM renvivik_dbo.WebItems WHERE PageName = 'Order uniforms';");
                    Assert.Equal("~/userForm.aspx?userform=680", PortalClient.Sql($"SELECT PageURL FROM renvivik_dbo.WebItems WHERE WebItemSeq = {seq};"));

                    // as the menu tool's script saves them: students may open it (Update), its year levels: year 10, not year 7
                    admin.Post("admin.ashx", ("action", "runProc"), ("proc", "dbo.spuWebItemAttribute"),
                        ("procParams", "{\"@WebItemSeq\":" + seq + ",\"@AttributeType\":\"StudentEnabled\",\"@AttributeValue\":\"1\",\"@ActiveFlag\":true}"));
                    Assert.Equal(200, (int)admin.Status);
                    // Written with single quotes for readability. The Replace below turns each
                    // into an escaped double quote, so {'YearLevelGroup':'7'} is sent as
                    // {\"YearLevelGroup\":\"7\"} inside the JSON string value.
                    const string Flags = "[{'YearLevelGroup':'7','YearLevelCampus':'S','FilterFlag':false},{'YearLevelGroup':'10','YearLevelCampus':'S','FilterFlag':true}]";
                    admin.Post("admin.ashx", ("action", "runProc"), ("proc", "spuWebItemAttributeFilter"), ("procParams", "{\"@WebItemSeq\":" + seq + ",\"@FilterFlags\":\"" + Flags.Replace("'", "\\\"") + "\"}"));
                    Assert.Equal(200, (int)admin.Status);
                    // Turns the student year level filter on, then reloads the config so the
                    // cached menus pick up the new item and its filters.
                    admin.Post("admin.ashx", ("action", "MenuUpdateStudentFilterEnabled"), ("params", "true"));
                    admin.Post("admin.ashx", ("action", "reloadConfig"));

                    // the parent (Alex is in year 10) has it on her menu and opens the form from it; Sam (year 7) has not
                    using (var parent = new PortalClient())
                    {
                        parent.SignIn(Parent, ParentPassword);
                        // Signing in lands on a page whose menu already links the new form.
                        Assert.Contains("href=\"userForm.aspx?userform=680\">Order uniforms<", parent.Html);
                        parent.Get("userForm.aspx?userform=680");
                        Assert.Contains("<h2>Uniform shop order</h2>", parent.Html);
                    }
                    using (var student = new PortalClient())
                    {
                        // Signing in as student 2001, the home menu shows, but the year-filtered
                        // item does not.
                        student.SignIn("2001", "Student#2026");
                        Assert.Contains(">Home<", student.Html);
                        Assert.DoesNotContain("Order uniforms", student.Html);
                    }
                }
                finally
                {
                    // Removes the created item even when an assert failed; with seq "0" this asks
                    // to remove item 0.
                    admin.Post("admin.ashx", ("action", "RemoveMenuItem"), ("webttemseq", seq));
                    // When no row existed, the SELECT is turned into a DELETE: "SELECT Value FROM
                    // renvivik_dbo.Config WHERE …" becomes "DELETE FROM renvivik_dbo.Config WHERE
                    // …". Otherwise the old value is written back.
                    PortalClient.Sql(filter == "" ? SelectFilter.Replace("SELECT Value FROM", "DELETE FROM") : $"UPDATE renvivik_dbo.Config SET Value = '{filter}' WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'ShowMenu' AND Key4 = 'StudentFilterEnabled';");
                    admin.Post("admin.ashx", ("action", "reloadConfig"));
                }
            }
            // Checked after cleanup: no item with the title remains, and the side menu settings
            // are unchanged.
            Assert.Equal("0", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.WebItems WHERE PageName = 'Order uniforms';"));
            Assert.Equal(sideMenu, PortalClient.Sql(SelectSideMenu));
        }

        [Fact]
        public void AdminSwitchesAMenuItemOffWithItsEnabledFlagAttribute_TheParentsMenuHidesIt_AnAdminShowingDisabledPagesStillSeesIt()
        {
            // Both values are read first; an empty answer means the row is absent, and the cleanup
            // then deletes it.
            const string SelectType = "SELECT AttributeValueType FROM renvivik_dbo.RefWebItemAttributeType WHERE AttributeType = 'EnabledFlag';";
            const string SelectShowDisabled = "SELECT Value FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'ShowMenu' AND Key4 = 'AdminImpersonateShowDisabledPagesFlag';";
            string type = PortalClient.Sql(SelectType), showDisabled = PortalClient.Sql(SelectShowDisabled), seq = "0";
            // the menu tool offers the attribute types of the database; the seed has no EnabledFlag, which the menu reads as a bool
            if (type == "")
                PortalClient.Sql("INSERT INTO renvivik_dbo.RefWebItemAttributeType (AttributeType, AttributeValueType, Description) VALUES ('EnabledFlag', 'bool', 'The page is switched on');");
            using (var admin = new PortalClient())
            {
                admin.SignIn(Admin, AdminPassword, admin: true);
                try
                {
                    admin.Get("adminconfiguration.aspx");
                    // Creates a CustomPage item pointing at the uniform shop page, listed among
                    // the site's pages.
                    admin.PostBack("ButtonSaveNewCustomPage", TickedBoxes(admin).Concat(new[] { ("ComboBoxMenuCreationType", "CustomPage"), ("ComboBoxResource", "~/Site/Pages/UniformShop.aspx"), ("TextBoxCustomPageTitle", "Uniform Shop") }).ToArray());
                    seq = PortalClient.Sql("SELECT WebItemSeq FROM renvivik_dbo.WebItems WHERE PageName = 'Uniform Shop';");
                    // the new item is for parents (its StudentContactEnabled attribute); as the menu tool's script saves it (Update),
                    // the item switched off: its EnabledFlag attribute, value and "Enabled" unticked
                    admin.Post("admin.ashx", ("action", "runProc"), ("proc", "dbo.spuWebItemAttribute"),
                        ("procParams", "{\"@WebItemSeq\":" + seq + ",\"@AttributeType\":\"EnabledFlag\",\"@AttributeValue\":\"0\",\"@ActiveFlag\":false}"));
                    Assert.Equal(200, (int)admin.Status);
                    admin.Post("admin.ashx", ("action", "reloadConfig"));

                    using (var parent = new PortalClient())
                    {
                        parent.SignIn(Parent, ParentPassword);
                        Assert.Contains(">Documents<", parent.Html);
                        // The parent's menu still shows other items but not the switched-off one.
                        Assert.DoesNotContain(">Uniform Shop<", parent.Html);
                    }

                    // an admin who shows disabled pages while impersonating sees it on her menu
                    admin.Get("adminconfiguration.aspx");
                    // Saving the admin settings with this box ticked stores the
                    // show-disabled-pages flag, which the cleanup restores.
                    admin.PostBack("buttonSaveAdminSettings", TickedBoxes(admin).Concat(new[] { ("checkboxShowDisabledPagesFlag", "on") }).ToArray());
                    // Impersonating the parent with that flag on, the admin's menu lists the
                    // disabled item that the parent's own menu hides.
                    admin.Get("adminusermanagement.aspx?switch=1001");
                    admin.Get("intro.aspx");
                    Assert.Contains("Impersonating: Mrs Jane Citizen", admin.Html);
                    Assert.Contains(">Uniform Shop<", admin.Html);
                }
                finally
                {
                    admin.Post("admin.ashx", ("action", "RemoveMenuItem"), ("webttemseq", seq));
                    // Restores or deletes the flag as the value read at the start dictates, the
                    // same way the student filter flag is handled.
                    PortalClient.Sql(showDisabled == "" ? SelectShowDisabled.Replace("SELECT Value FROM", "DELETE FROM") : $"UPDATE renvivik_dbo.Config SET Value = '{showDisabled}' WHERE Key1 = 'CommunityPortal' AND Key2 = 'Styles' AND Key3 = 'ShowMenu' AND Key4 = 'AdminImpersonateShowDisabledPagesFlag';");
                    // The attribute type is deleted only when this test inserted it, so a database
                    // that already had EnabledFlag keeps it.
                    if (type == "")
                        PortalClient.Sql("DELETE FROM renvivik_dbo.RefWebItemAttributeType WHERE AttributeType = 'EnabledFlag';");
                    admin.Post("admin.ashx", ("action", "reloadConfig"));
                }
            }
            Assert.Equal("0", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.WebItems WHERE PageName = 'Uniform Shop';"));
        }

        [Fact]
        public void AdminSavesTheMailServerWithoutTouchingThePassword_TheStoredPasswordIsKept()
        {
            const string Select = "SELECT Value FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'SMTP' AND Key3 = 'ServerPassword';";
            // The opening of the script call that hands the password box its first value;
            // appending "'); }" asserts that the value given is empty.
            const string Given = "function(s,e) { _Syn.AdminSMTP.InitialisePassword(s, '";
            string stored = PortalClient.Sql(Select);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Admin, AdminPassword, admin: true);
                    c.Get("adminconfiguration.aspx");
                    c.PostBack("buttonSaveSMTP", TickedBoxes(c).Concat(new[] { ("textboxSMTPUsername", "mailer"), ("textboxSMTPPassword", "Smtp#2026") }).ToArray());
                    // Only checks that something non-empty was stored; its exact form is not
                    // asserted.
                    string saved = PortalClient.Sql(Select);
                    Assert.NotEqual("", saved);
                    c.Get("adminconfiguration.aspx");
                    // the page's own script starts the password box empty: the stored password is not in the page
                    Assert.Contains("_Syn.AdminSMTP = {", c.Html);
                    Assert.Contains(Given + "'); }", c.Html);
                    Assert.DoesNotContain("Smtp#2026", c.Html);
                    // saved untouched, the box posts what it was given (nothing): the stored password is kept
                    c.PostBack("buttonSaveSMTP", TickedBoxes(c).Concat(new[] { ("textboxSMTPUsername", "mailer"), ("textboxSMTPPassword", "") }).ToArray());
                    Assert.Equal(saved, PortalClient.Sql(Select));
                    // with the user name cleared too (a server without sign-in), the empty password is saved
                    c.PostBack("buttonSaveSMTP", TickedBoxes(c).Concat(new[] { ("textboxSMTPUsername", ""), ("textboxSMTPPassword", "") }).ToArray());
                    Assert.NotEqual(saved, PortalClient.Sql(Select));
                }
            }
            finally
            {
                // Restores the password read at the start and clears the user name, which the test
                // set.
                PortalClient.Sql($"UPDATE renvivik_dbo.Config SET Value = '{stored}' WHERE Key1 = 'CommunityPortal' AND Key2 = 'SMTP' AND Key3 = 'ServerPassword';");
                PortalClient.Sql("UPDATE renvivik_dbo.Config SET Value = '' WHERE Key1 = 'CommunityPortal' AND Key2 = 'SMTP' AND Key3 = 'ServerUserName';");
            }
        }

        [Fact]
        public void AdminHandlerRefusesAMissingOrUnknownAction()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Admin, AdminPassword, admin: true);
                // A post with params but no action field is refused with 500 and a message.
                c.Post("admin.ashx", ("params", "{}"));
                Assert.Equal(500, (int)c.Status);
                Assert.Contains("No action was present in the request.", c.Html);
                // An action the handler does not know gets 500, reported in the JSON body as well.
                c.Post("admin.ashx", ("action", "dropDatabase"));
                Assert.Equal(500, (int)c.Status);
                Assert.Contains("\"StatusCode\":500", c.Html);
            }
        }

        [Fact]
        public void ParentImportsHerGuestListFromExcel_OnlyAsManyGuestsAsPlacesBooked()
        {
            // four guests for three booked places: the fourth is left out
            var xlsx = Workbook("Sheet1", new[] { "Title", "FirstName", "Surname" },
                new[] { "Mr", "Bob", "Guest" }, new[] { "Ms", "Ann", "Lee" }, new[] { "Dr", "Raj", "Patel" }, new[] { "Mx", "Extra", "Person" });
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Get("importobject.aspx");
                    Assert.Equal("importobject.aspx", c.Page);
                    // The booking combo box preselects booking 501, and the page states how many
                    // rows will be used.
                    Assert.Contains("<option value=\"501\" selected=\"selected\">Presentation Night - Table 4</option>", c.Html);
                    Assert.Contains("The first 3 row(s) from Excel will be used", c.Html);

                    // Uploads the workbook through the file field, with the booking and the
                    // first-row-is-names box posted alongside it.
                    c.PostBackFile("uploadButton", "excelUpload", "guests.xlsx", xlsx, ("ObjectBookingsMasterSeqCb", "501"), ("excelFirstRowIsColumnName", "on"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("importobject.aspx", c.Page);
                    Assert.Contains("<td>Bob</td>", c.Html);
                    Assert.Contains("<td>Patel</td>", c.Html);
                    Assert.DoesNotContain("Extra", c.Html);
                }
                // Rows come back joined by newlines, and RowNumber counts the imported guests from
                // 1, so the fourth guest is absent.
                Assert.Equal("1 Mr Bob Guest\n2 Ms Ann Lee\n3 Dr Raj Patel", PortalClient.Sql(
                    "SELECT CONCAT_WS(' ', RowNumber, Title, Given1, Surname) FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501 ORDER BY RowNumber;"));
            }
            finally
            {
                // Clears the booking's members so every import test starts with none.
                PortalClient.Sql("DELETE FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;");
            }
        }

        [Fact]
        public void AColumnTheImportDoesNotKnowStopsTheAutomaticImport_TheParentMapsTheColumnsHerself()
        {
            // "Shoe size" matches none of the import's fields, so the upload stops at the column
            // mapping instead of importing.
            var xlsx = Workbook("Sheet1", new[] { "FirstName", "Surname", "Shoe size" }, new[] { "Bob", "Guest", "9" }, new[] { "Ann", "Lee", "7" });
            const string Select = "SELECT GROUP_CONCAT(CONCAT_WS(' ', RowNumber, Given1, Surname, Comment) ORDER BY RowNumber SEPARATOR ', ') FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;";
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Get("importobject.aspx");
                    c.PostBackFile("uploadButton", "excelUpload", "guests.xlsx", xlsx, ("ObjectBookingsMasterSeqCb", "501"), ("excelFirstRowIsColumnName", "on"));
                    Assert.Equal(200, (int)c.Status);
                    // nothing imported yet: the fields' columns are offered, the known ones chosen
                    Assert.Equal("NULL", PortalClient.Sql(Select));
                    Assert.Contains("Excel columns for each field", c.Html);
                    // The given name list starts with N/A, and the matching FirstName column is
                    // preselected.
                    Assert.Matches("Given1Ddl\"[^>]*>\\s*<option value=\"N/A\">N/A</option>\\s*<option selected=\"selected\" value=\"FirstName\">", c.Html);

                    // Her mapping sends the unknown column to Comment; the import then stores it,
                    // giving "1 Bob Guest 9".
                    c.PostBack("importButton", ("ObjectBookingsMasterSeqCb", "501"), ("Given1Ddl", "FirstName"), ("SurnameDdl", "Surname"), ("CommentDdl", "Shoe size"));
                    Assert.Equal("importobject.aspx", c.Page);
                }
                Assert.Equal("1 Bob Guest 9, 2 Ann Lee 7", PortalClient.Sql(Select));
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;");
            }
        }

        [Fact]
        public void TheParentMapsAFieldToAnotherColumnThanTheOneChosenForHer_HerChoiceIsKeptAndImported()
        {
            var xlsx = Workbook("Sheet1", new[] { "FirstName", "Surname", "Known as" }, new[] { "Robert", "Guest", "Bob" }, new[] { "Ann", "Lee", "Annie" });
            const string Select = "SELECT GROUP_CONCAT(CONCAT_WS(' ', RowNumber, Given1, Surname) ORDER BY RowNumber SEPARATOR ', ') FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;";
            // the mapping as her browser posts it: the given name from "Known as" instead of FirstName, chosen for her
            var mapping = new[] { ("ObjectBookingsMasterSeqCb", "501"), ("TitleDdl", "N/A"), ("SurnameDdl", "Surname"), ("Given1Ddl", "Known as"),
                ("GenderDdl", "N/A"), ("BirthDateDdl", "N/A"), ("CommentDdl", "N/A") };
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Get("importobject.aspx");
                    c.PostBackFile("uploadButton", "excelUpload", "guests.xlsx", xlsx, ("ObjectBookingsMasterSeqCb", "501"), ("excelFirstRowIsColumnName", "on"));
                    Assert.Matches("Given1Ddl\"[^>]*>\\s*<option value=\"N/A\">N/A</option>\\s*<option selected=\"selected\" value=\"FirstName\">", c.Html);

                    // a postback (her booking picked again) shows the mapping with her choice
                    c.PostBackEvent("ObjectBookingsMasterSeqCb", "", mapping);
                    Assert.Contains("Excel columns for each field", c.Html);
                    // Allows any options before the selected one, so only her choice of "Known as"
                    // is asserted.
                    Assert.Matches("Given1Ddl\"[^>]*>(\\s*<option value=\"[^\"]*\">[^<]*</option>)*\\s*<option selected=\"selected\" value=\"Known as\">", c.Html);

                    // Importing with the same mapping stores the nicknames, giving "Bob" and
                    // "Annie".
                    c.PostBack("importButton", mapping);
                    Assert.Equal("importobject.aspx", c.Page);
                }
                Assert.Equal("1 Bob Guest, 2 Annie Lee", PortalClient.Sql(Select));
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;");
            }
        }

        [Fact]
        public void AWorkbookWithoutSheet1_TheParentChoosesItsSheetAndItIsRead()
        {
            // The only sheet is named "Guests", so the import cannot find Sheet1 and has to ask
            // for a sheet.
            var xlsx = Workbook("Guests", new[] { "Title", "FirstName", "Surname" }, new[] { "Mr", "Bob", "Guest" }, new[] { "Ms", "Ann", "Lee" });
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Get("importobject.aspx");
                    c.PostBackFile("uploadButton", "excelUpload", "guests.xlsx", xlsx, ("ObjectBookingsMasterSeqCb", "501"), ("excelFirstRowIsColumnName", "on"));
                    Assert.Equal(200, (int)c.Status);
                    // The sheet list names the sheet with a trailing $, and that exact text is
                    // posted back as the choice.
                    Assert.Contains("<option value=\"Guests$\">Guests$</option>", c.Html);
                    // the upload waits for her choice, which is read with the first row as the column names
                    c.PostBack("sheetButton", ("ObjectBookingsMasterSeqCb", "501"), ("sheetDdl", "Guests$"), ("excelFirstRowIsColumnName", "on"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Contains("Excel columns for each field", c.Html);
                    c.PostBack("importButton", ("ObjectBookingsMasterSeqCb", "501"), ("TitleDdl", "Title"), ("Given1Ddl", "FirstName"), ("SurnameDdl", "Surname"));
                }
                Assert.Equal("1 Mr Bob Guest\n2 Ms Ann Lee", PortalClient.Sql(
                    "SELECT CONCAT_WS(' ', RowNumber, Title, Given1, Surname) FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501 ORDER BY RowNumber;"));
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;");
            }
        }

        [Fact]
        public void ParentImportsHerGuestListFromAnOldExcelWorkbook()
        {
            // guests.xls: a "Sheet1" of Title, FirstName, Surname, Gender, DOB (dates) and Comment, three guests
            var xls = File.ReadAllBytes(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "guests.xls"));
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Get("importobject.aspx");
                    c.PostBackFile("uploadButton", "excelUpload", "guests.xls", xls, ("ObjectBookingsMasterSeqCb", "501"), ("excelFirstRowIsColumnName", "on"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("importobject.aspx", c.Page);
                    Assert.Contains("<td>Patel</td>", c.Html);
                }
                // CONCAT_WS skips NULLs but keeps empty strings, so the second guest's empty
                // comment leaves a trailing space after her date.
                Assert.Equal("1 Mr Bob Guest M 1980-05-01 Vegetarian\n2 Ms Ann Lee F 1975-11-23 \n3 Dr Raj Patel M 1969-02-14 Wheelchair access", PortalClient.Sql(
                    "SELECT CONCAT_WS(' ', RowNumber, Title, Given1, Surname, Gender, DATE(BirthDate), Comment) FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501 ORDER BY RowNumber;"));
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;");
            }
        }

        [Fact]
        public void AFileThatIsNoWorkbookIsRefused_ThePortalGoesOnServing()
        {
            // Plain comma-separated text, which is no workbook under either extension.
            var text = Encoding.ASCII.GetBytes("Title,FirstName,Surname\nMr,Bob,Guest\n");
            using (var c = new PortalClient())
            {
                c.SignIn(Parent, ParentPassword);
                // The same bytes are sent as .xlsx and as .xls, and both uploads must fail with
                // 500 and the signature message.
                foreach (var name in new[] { "guests.xlsx", "guests.xls" })
                {
                    c.Get("importobject.aspx");
                    c.PostBackFile("uploadButton", "excelUpload", name, text, ("ObjectBookingsMasterSeqCb", "501"), ("excelFirstRowIsColumnName", "on"));
                    Assert.Equal(500, (int)c.Status);
                    Assert.Contains("Invalid file signature", c.Html);
                }
                // the web host answers on (a provider left to its finalizer ended it seconds later)
                System.Threading.Thread.Sleep(3000);
                // After the pause, the same session loads the import page normally.
                c.Get("importobject.aspx");
                Assert.Equal(200, (int)c.Status);
                Assert.Equal("importobject.aspx", c.Page);
            }
            // MAX over no rows is NULL, so no guest was stored by either refused upload.
            Assert.Equal("NULL", PortalClient.Sql("SELECT MAX(RowNumber) FROM renvivik_dbo.ObjectBookingsMasterMembers WHERE ObjectBookingsMasterSeq = 501;"));
        }

        /// <summary>The ticked check boxes of the current page, as a browser posts them.</summary>
        static (string Field, string Value)[] TickedBoxes(PortalClient c)
        {
            // Finds each checkbox input, keeps those marked checked, and posts "on" under its
            // name. The lookbehind stops a name such as data-name="x" from being taken. An input
            // without a name attribute yields an empty field name.
            return Regex.Matches(c.Html, "<input[^>]*type=\"checkbox\"[^>]*>").Cast<Match>()
                .Where(m => m.Value.Contains("checked=\"checked\""))
                .Select(m => (Regex.Match(m.Value, "(?<![-\\w])name=\"([^\"]+)\"").Groups[1].Value, "on")).ToArray();
        }

        /// <summary>A one-sheet .xlsx workbook of inline strings, the first row its column names.</summary>
        static byte[] Workbook(string sheet, params string[][] rows)
        {
            // Collects the sheetData rows; the first array becomes row 1, the header row.
            var data = new StringBuilder();
            for (int r = 0; r < rows.Length; r++)
            {
                // Row numbers are 1-based, so rows[0] is r="1".
                data.Append($"<row r=\"{r + 1}\">");
                for (int col = 0; col < rows[r].Length; col++)
                    data.Append($"<c r=\"{(char)('A' + col)}{r + 1}\" t=\"inlineStr\"><is><t>{rows[r][col]}</t></is></c>");
                data.Append("</row>");
            }
            // The smallest set of package parts a reader needs: content types, the package
            // relationship to the workbook, the workbook naming the sheet, its relationship, and
            // the worksheet.
            var parts = new[]
            {
                ("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>"),
                ("_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>"),
                ("xl/workbook.xml", $"<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"{sheet}\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>"),
                ("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>"),
                ("xl/worksheets/sheet1.xml", $"<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>{data}</sheetData></worksheet>"),
            };
            using (var ms = new MemoryStream())
            {
                // leaveOpen is true so the memory stream survives disposal of the archive, which
                // writes the zip's central directory before ToArray reads the bytes.
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    foreach (var (name, xml) in parts)
                        using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                            w.Write(xml);
                // Called only after the archive is disposed, so the returned bytes form a complete
                // zip.
                return ms.ToArray();
            }
        }
    }
}
