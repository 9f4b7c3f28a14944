using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: the contacts page (contacts.aspx), with the seed of
    /// Renvivik.Database/sql/56_contacts.sql (year 7 and year 10 contacts, the school's reception for all).
    /// </summary>
    public class ContactsJobTests
    {
        [Fact]
        public void ParentSeesTheContactsOfHerStudentsYearLevel()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"contacts.aspx\">Contact Us<", c.Html);
                c.Get("contacts.aspx?id=2001");
                Assert.Equal("contacts.aspx", c.Page);
                // student 2001 is in year 7: its contacts under their heading, then the other contacts
                Assert.Contains("Academic &amp; Co-Curricular", c.Html);
                Assert.Contains("Year 7 Coordinator", c.Html);
                Assert.Contains("Mr D Nguyen</a></span></td><td class=\"res_ttl_cell\" align=\"right\">03 9555 0107</td>", c.Html);
                Assert.Contains("Ms J Harper", c.Html);
                Assert.DoesNotContain("Mrs P Walsh", c.Html);
                Assert.Contains("Other Contacts", c.Html);
                Assert.Contains("Front Office", c.Html);

                // student 2002 is in year 10
                c.Get("contacts.aspx?id=2002");
                Assert.Contains("Mrs P Walsh", c.Html);
                Assert.DoesNotContain("Mr D Nguyen", c.Html);
            }
        }
    }
}
