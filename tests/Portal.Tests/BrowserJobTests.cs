using System;
using System.IO;
using System.Linq;
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Interactions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The portal in a browser (the DevExpress.Web stand-in's client side, jQuery and the portal's shared client functions):
    /// headless Chromium driven by Debian's chromedriver, clicking as a person does.
    /// </summary>
    public class BrowserJobTests
    {
        [Fact]
        public void ParentExportsTheCalendarAsCsvFromTheGridsRightClickMenu()
        {
            AsTheParent((driver, downloads) =>
            {
                // she picks herself on the side menu, then the frame's calendar icon
                driver.FindElement(By.CssSelector("a[name='Mrs Jane Citizen-1001']")).Click();
                driver.FindElement(By.CssSelector("a.CalendarIcon")).Click();
                Assert.EndsWith("/Calendar.aspx", driver.Url, StringComparison.OrdinalIgnoreCase);

                // the grid's right-click menu (its ContextMenu event and _Syn.OnClientContextMenu) shows at the row with the record count
                new Actions(driver).ContextClick(driver.FindElement(By.CssSelector("tr.dxgvDataRow"))).Perform();
                var exportCsv = driver.FindElement(By.CssSelector("li[data-name='ExportCSVMenuItem'] > a"));
                Assert.True(exportCsv.Displayed, "the grid's menu did not show");
                Assert.Equal("Record Count: 2", driver.FindElement(By.CssSelector("li[data-name='RecordCountMenuItem'] > a")).Text);

                // Export to CSV (_Syn.OnMenuItemClick) posts the grid's menu command back: the browser downloads the grid's rows
                exportCsv.Click();
                string csv = null;
                for (int i = 0; i < 60 && csv == null; i++)
                {
                    Thread.Sleep(500);
                    csv = Directory.GetFiles(downloads, "*.csv").Select(File.ReadAllText).FirstOrDefault();
                }
                Assert.NotNull(csv);
                Assert.Contains("Year 7 Music Recital", csv);
                Assert.Contains("Presentation Night", csv);
                Assert.False(exportCsv.Displayed, "the menu stayed open");
            });
        }

        [Fact]
        public void AttendancePivotMarksTheDaysOfTheCodesFocusedCode()
        {
            AsTheParent((driver, downloads) =>
            {
                // she picks Sam on the side menu, then Attendance Summary on the menu; the frame's action centre tile shows
                driver.FindElement(By.CssSelector("a[name='Sam Citizen-2001']")).Click();
                Assert.True(driver.FindElement(By.Id("divActionCentreTileContainer")).Displayed, "the action centre tile did not show");
                driver.FindElement(By.LinkText("Attendance Summary")).Click();
                Assert.EndsWith("/attendances2.aspx", driver.Url, StringComparison.OrdinalIgnoreCase);

                // the page's jQuery script: the pivot's days of the codes grid's focused code ("/", its first row) are marked,
                // and the days across lose their cycle number (it runs when the page is ready: the finds wait for its marks)
                Assert.Equal(new[] { "/" }, driver.FindElements(By.CssSelector("td.attendance2FocusedRow")).Select(e => e.Text).ToArray());
                Assert.Equal(new[] { "Mon", "Tue" }, driver.FindElements(By.CssSelector("th.dxpgColumnFieldValue_attendances2")).Select(e => e.Text).ToArray());
            });
        }

        [Fact]
        public void ParentWithoutAnEmailAddressSavesOneInThePaymentPlansPopup_AndIsNotAskedAgain()
        {
            const string Select = "SELECT CONCAT_WS(',', IFNULL(c.DefaultEmail, '-'), d.EmailAddress) FROM renvivik_dbo.Community c, renvivik_finance.Debtors d WHERE c.ID = 1001 AND d.DebtorID = 1001 AND d.DebtorStudentID = 2001;";
            const string Flag = "('CommunityPortal', 'Pages', 'PaymentPlans', 'UserEmailRequired', 'EnabledFlag', 'Bool', 'True', 'Payment plans: an email address is required')";
            string[] stored = PortalClient.Sql(Select).Split(',');
            // the school requires an address on the payment plans; she has none, nor has her debtor account
            PortalClient.Sql($"INSERT INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES {Flag};" +
                             "UPDATE renvivik_dbo.Community SET DefaultEmail = NULL WHERE ID = 1001; UPDATE renvivik_finance.Debtors SET EmailAddress = '' WHERE DebtorID = 1001;");
            try
            {
                ReloadSettings();
                Func<ChromeDriver, IWebElement> popup = driver => driver.FindElements(By.CssSelector("[id$='popupEmailRequirement']")).FirstOrDefault(e => e.Displayed);
                AsTheParent((driver, downloads) =>
                {
                    driver.FindElement(By.LinkText("Payment Plans")).Click();
                    Assert.NotNull(popup(driver));
                    driver.FindElement(By.CssSelector("input[name$='$textboxEmailAddress']")).SendKeys("jane@plans.example.org");
                    driver.FindElement(By.CssSelector("input[name$='$textboxVerifyEmailAddress']")).SendKeys("jane@plans.example.org");
                    driver.FindElement(By.CssSelector("input[name$='$buttonSaveAndClose']")).Click();
                    driver.Manage().Timeouts().ImplicitWait = TimeSpan.Zero;
                    for (int i = 0; i < 40 && popup(driver) != null; i++) { Thread.Sleep(250); }
                    Assert.Null(popup(driver));
                    Assert.Equal("jane@plans.example.org,", PortalClient.Sql(Select));
                });
                // signed in again, she is not asked again
                AsTheParent((driver, downloads) =>
                {
                    driver.FindElement(By.LinkText("Payment Plans")).Click();
                    Assert.EndsWith("/paymentplans.aspx", driver.Url, StringComparison.OrdinalIgnoreCase);
                    driver.Manage().Timeouts().ImplicitWait = TimeSpan.Zero;
                    Assert.Null(popup(driver));
                });
            }
            finally
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.Config WHERE Key3 = 'PaymentPlans' AND Key4 = 'UserEmailRequired';" +
                                 $"UPDATE renvivik_dbo.Community SET DefaultEmail = NULLIF('{stored[0]}', '-') WHERE ID = 1001; UPDATE renvivik_finance.Debtors SET EmailAddress = '{stored[1]}' WHERE DebtorID = 1001;");
                ReloadSettings();
            }
        }

        // the admin reloads the settings: the portal forgets what it cached of them and of the members
        static void ReloadSettings()
        {
            using (var admin = new PortalClient())
            {
                admin.SignIn("admin", "Admin#2026", admin: true);
                admin.Post("admin.ashx", ("action", "reloadConfig"));
            }
        }

        static void AsTheParent(Action<ChromeDriver, string> steps)
        {
            string work = Path.Combine(Path.GetTempPath(), "portal-browser-" + Guid.NewGuid().ToString("N")), downloads = Path.Combine(work, "downloads");
            Directory.CreateDirectory(downloads);
            var options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-quic", "--no-first-run", "--disable-background-networking",
                "--disable-component-update", "--disable-sync", "--user-data-dir=" + Path.Combine(work, "profile"));
            options.AddUserProfilePreference("download.default_directory", downloads);
            try
            {
                using (var driver = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options, TimeSpan.FromMinutes(2)))
                {
                    // a loaded machine may still be drawing the next page when a find starts: finds wait for it
                    driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(10);
                    driver.Navigate().GoToUrl(new Uri(PortalClient.Root, "login.aspx"));
                    driver.FindElement(By.CssSelector("input[type=text]")).SendKeys("1001");
                    driver.FindElement(By.CssSelector("input[type=password]")).SendKeys("Parent#2026");
                    driver.FindElement(By.CssSelector("input[type=submit]")).Click();
                    steps(driver, downloads);
                }
            }
            finally { Directory.Delete(work, true); }
        }
    }
}
