using System;
using System.Linq;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: the class contacts page (studentparentcontacts.aspx), with the seed of
    /// Renvivik.Database/sql/59_studentparentcontacts.sql (the Example family of year 7 shares its email and mobile).
    /// Each test puts the parent's sharing choices back as they were.
    /// </summary>
    public class StudentParentContactsJobTests
    {
        const string Saved = "SELECT CONCAT_WS(',', StudentID, FileYear, ShareEmailFlag, ShareMobileFlag, ShareHomePhoneFlag, ShareHomeAddressFlag) " +
                             "FROM renvivik_dbo.PortalParentContacts WHERE CommunityID = 1001 ORDER BY StudentID, FileYear;";

        static string[] Snapshot() { return PortalClient.Sql(Saved).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries); }

        static void Restore(string[] rows)
        {
            PortalClient.Sql("DELETE FROM renvivik_dbo.PortalParentContacts WHERE CommunityID = 1001;" + string.Concat(rows.Select(r =>
                "INSERT INTO renvivik_dbo.PortalParentContacts (StudentID, FileYear, ShareEmailFlag, ShareMobileFlag, ShareHomePhoneFlag, " +
                "ShareHomeAddressFlag, CommunityID, ModifiedByID) VALUES (" + r.Trim() + ", 1001, 1001);")));
        }

        [Fact]
        public void ParentSharesHerEmailAndMobileWithHerStudentsYearGroup()
        {
            var before = Snapshot();
            try
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.PortalParentContacts WHERE CommunityID = 1001;");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    Assert.Contains("href=\"studentparentcontacts.aspx\">Class Contacts<", c.Html);
                    c.Get("studentparentcontacts.aspx?id=2001");
                    Assert.Equal("studentparentcontacts.aspx", c.Page);
                    Assert.Contains("<h1 class='header' >Class Contacts for Sam Citizen</h1>", c.Html);
                    // the class list's heading names his year level as the school describes it
                    Assert.Contains(">Class Contact List for Sam Citizen, Year 7<", c.Html);
                    Assert.Contains(">jane.citizen@example.org</span>", c.Html);
                    Assert.Contains(">0400 111 222</span>", c.Html);

                    // ticking a box posts the page back (AutoPostBack): email ticked, mobile with it
                    c.PostBack("CheckboxShareEmail", ("CheckboxShareMobile", "on"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("2001,2026,1,1,0,0", PortalClient.Sql(Saved));
                    Assert.Contains("name=\"" + c.ControlName("CheckboxShareEmail") + "\" value=\"on\" checked=\"checked\"", c.Html);
                    Assert.DoesNotContain("name=\"" + c.ControlName("CheckboxSharePhone") + "\" value=\"on\" checked=\"checked\"", c.Html);
                    // the class list: the Example family and now her own row, with what each shares
                    Assert.Contains("<td>Kim Example</td><td>Mr Tom Example</td><td><a href='mailto:tom.example@example.org'>tom.example@example.org</a></td><td>0400 333 444</td>", c.Html);
                    Assert.Contains("<td>Sam Citizen</td><td>Mrs Jane Citizen</td><td><a href='mailto:jane.citizen@example.org'>jane.citizen@example.org</a></td><td>0400 111 222</td><td></td>", c.Html);

                    // the choice is kept: opened again, the boxes show it
                    c.Get("studentparentcontacts.aspx?id=2001");
                    Assert.Contains("name=\"" + c.ControlName("CheckboxShareMobile") + "\" value=\"on\" checked=\"checked\"", c.Html);
                    // the page's filter and print functions come from the script it links (Scripts/, the folder is scripts)
                    Assert.Contains("onkeyup=\"_Syn.StudentParentContacts.Filter()\"", c.Html);
                    Assert.Contains("src=\"Scripts/StudentParentContacts.js\"", c.Html);
                    c.Get("Scripts/StudentParentContacts.js");
                    Assert.Equal(200, (int)c.Status);
                    Assert.StartsWith("// Client script of the class contacts page", c.Html);
                }
            }
            finally { Restore(before); }
        }

        [Fact]
        public void ParentSharesHerHomeAddress_TheYearGroupsListShowsIt()
        {
            var before = Snapshot();
            try
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.PortalParentContacts WHERE CommunityID = 1001;");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("studentparentcontacts.aspx?id=2001");
                    // her home address (CommunityAddresses), shown beside the box before she shares it
                    Assert.Contains(">12 Example Street, Carlton VIC 3053</span>", c.Html);
                    c.PostBack("CheckboxShareAddress");
                    Assert.Equal("2001,2026,0,0,0,1", PortalClient.Sql(Saved));
                    Assert.Matches("<td>Sam Citizen</td><td>Mrs Jane Citizen</td>(<td>(<a[^>]*></a>)?</td>){3}<td>12 Example Street, Carlton VIC 3053</td>", c.Html);
                    // the Example family does not share theirs
                    Assert.DoesNotContain("8 Sample Avenue", c.Html);
                }
            }
            finally { Restore(before); }
        }

        [Fact]
        public void ParentWhoSharesNothingSeesNoClassContactsAndUntickingIsStored()
        {
            var before = Snapshot();
            try
            {
                PortalClient.Sql("DELETE FROM renvivik_dbo.PortalParentContacts WHERE CommunityID = 1001;" +
                                 "INSERT INTO renvivik_dbo.PortalParentContacts (CommunityID, StudentID, FileYear, ShareEmailFlag, ShareMobileFlag, ModifiedByID) VALUES (1001, 2001, 2026, 1, 0, 1001);");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("studentparentcontacts.aspx?id=2001");
                    Assert.Contains("<td>Kim Example</td>", c.Html);

                    // she unticks the email box: the page posts back without any box's value, and all four are stored as not shared
                    c.PostBack("TextBoxContactsFilter");
                    Assert.Equal("2001,2026,0,0,0,0", PortalClient.Sql(Saved));
                    // sharing nothing, she sees nobody's contacts, though the Example family shares theirs
                    Assert.DoesNotContain("Kim Example", c.Html);
                    Assert.Contains("No data to display", c.Html);
                }
            }
            finally { Restore(before); }
        }
    }
}
