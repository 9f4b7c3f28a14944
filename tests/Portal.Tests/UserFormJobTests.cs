/*
 * Tests drive the portal's user form page through PortalClient. Each one signs in as member 1001
 * and opens form 680, either from the main menu link or from the form's own side menu, and posts
 * back the order button with a student and an item text. It then checks the message that Result
 * pulls out of the page and the rows read from UserFormUniformOrders with direct SQL. Each
 * ordering test's finally block deletes every row of that table, so these tests expect it to start
 * empty and leave it empty even when an assertion fails.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: a custom user form (userform.aspx with uForm.aspx.cs), with the seed of
    /// Renvivik.Database/sql/68_userforms.sql: the uniform order form 680 (its markup and code in the database, written as
    /// ~/Site/UserForm/ComPortForm680.ascx(.cs)), built on PortalBaseUserFormUserControl and its CommunityPortalUserFromsAPI,
    /// which stores an order through dbo.spiUserFormUniformOrder.
    /// </summary>
    public class UserFormJobTests
    {
        /// <summary>
        /// Captures the text between the UserFormResult element's opening tag and the next '&lt;'.
        /// If the page has no such element, the failed match gives an empty Groups[1].Value, so
        /// callers get an assertion difference instead of an exception.
        /// </summary>
        static string Result(PortalClient c) { return Regex.Match(c.Html, "class=\"UserFormResult\">([^<]*)<").Groups[1].Value; }

        [Fact]
        public void ParentOrdersUniformsForHerSonThroughTheUserForm()
        {
            // The cleanup in finally empties the whole UserFormUniformOrders table, not only the
            // row this test adds.
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    // The menu link is checked before following it, because a form that no menu
                    // offers is refused (see the last test).
                    Assert.Contains("href=\"userform.aspx?userform=680\">Uniform Order<", c.Html);
                    c.Get("userform.aspx?userform=680");
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("userform.aspx", c.Page);
                    // the form, filled through the API: who orders, and her current students to order for
                    Assert.Contains("<h2>Uniform shop order</h2>", c.Html);
                    Assert.Contains("Ordered by Mrs Jane Citizen", c.Html);
                    // On first load either student may be preselected, so the pattern accepts the
                    // option with or without the selected attribute.
                    Assert.Matches("<option (selected=\"selected\" )?value=\"2001\">Sam Citizen</option>", c.Html);
                    Assert.Matches("<option (selected=\"selected\" )?value=\"2002\">Alex Citizen</option>", c.Html);

                    // The order button is the control posting back; the tuples set the student
                    // drop-down to 2001 and the items text box.
                    c.PostBack("orderButton", ("studentDropDownList", "2001"), ("itemsTextBox", "2 x summer shirt (size 12)"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("Thank you, your order was sent to the uniform shop.", Result(c));
                    // PortalClient.Sql returns columns separated by tabs, and the ID column is
                    // expected to hold 1001, the member number used to sign in. Exactly one stored
                    // row with these values is expected.
                    Assert.Equal("1001\t2001\t2 x summer shirt (size 12)", PortalClient.Sql("SELECT ID, StudentID, Items FROM renvivik_dbo.UserFormUniformOrders"));
                }
            }
            finally { PortalClient.Sql("DELETE FROM renvivik_dbo.UserFormUniformOrders"); }
        }

        [Fact]
        public void ParentChoosesHerSonOnTheFormsSideMenu_TheFormOrdersForHim()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("userform.aspx?userform=680");
                    // the form's own side menu (its students), once; its links carry the form and the member encrypted
                    Assert.Single(Regex.Matches(c.Html, "name=\"Sam Citizen-2001\""));
                    // Follows the side menu link by capturing its href, which starts with
                    // userform.aspx?encrypt and runs up to the closing quote, and requests it as a
                    // relative URL.
                    c.Get(Regex.Match(c.Html, "name=\"Sam Citizen-2001\" href=\"(userform\\.aspx\\?encrypt[^\"]+)\"").Groups[1].Value);
                    Assert.Equal("userform.aspx", c.Page);
                    // Unlike the plain menu link, this link has to open the form with its student
                    // already selected.
                    Assert.Contains("<option selected=\"selected\" value=\"2001\">Sam Citizen</option>", c.Html);

                    c.PostBack("orderButton", ("studentDropDownList", "2001"), ("itemsTextBox", "Blazer (size 12)"));
                    Assert.Equal("Thank you, your order was sent to the uniform shop.", Result(c));
                    // Only StudentID and Items are compared, so the ID column does not matter
                    // here.
                    Assert.Equal("2001\tBlazer (size 12)", PortalClient.Sql("SELECT StudentID, Items FROM renvivik_dbo.UserFormUniformOrders"));
                }
            }
            finally { PortalClient.Sql("DELETE FROM renvivik_dbo.UserFormUniformOrders"); }
        }

        [Fact]
        public void EmptyOrderIsRefusedAndNotStored()
        {
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("userform.aspx?userform=680");
                    // An item text of only spaces must count as nothing ordered, so the form trims
                    // before checking.
                    c.PostBack("orderButton", ("studentDropDownList", "2002"), ("itemsTextBox", "   "));
                    // StartsWith is used because the refusal message may carry more text after
                    // this sentence.
                    Assert.StartsWith("The order was not sent: Nothing was ordered.", Result(c));
                    // COUNT(*) comes back as text, so zero stored rows reads as "0".
                    Assert.Equal("0", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.UserFormUniformOrders"));
                }
            }
            finally { PortalClient.Sql("DELETE FROM renvivik_dbo.UserFormUniformOrders"); }
        }

        [Fact]
        public void UserFormPageWithoutAFormIdOrWithAFormNotOnTheMenuShowsNoForm()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // With no userform parameter the page shows its explanation instead of a form.
                c.Get("userform.aspx");
                Assert.Contains("this page expected a user form id in the URL but was unable to locate the user-form parameter", c.Html);
                Assert.DoesNotContain("UniformOrder", c.Html);
                // a form no menu item offers is not hers to open
                c.Get("userform.aspx?userform=999");
                // An id that no menu item offers ends on error.aspx; Page is the page the client
                // finally landed on.
                Assert.Equal("error.aspx", c.Page);
                Assert.DoesNotContain("UniformOrder", c.Html);
            }
        }
    }
}
