using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: electives and co-curricular choices (electives.aspx, saved through NSubs.ashx as
    /// the page's script sends them) and a future student's applications (applications.aspx), with the seed of
    /// Renvivik.Database/sql/62_electives.sql (year 10 student 2002 chooses 2027 Year 11 subjects, 2 to 3, and one
    /// sport; the winter sport's portal window has closed; future student 2062 has two applications).
    /// </summary>
    public class ElectivesJobTests
    {
        const string Clear = "DELETE FROM renvivik_dbo.StudentElectivePreferences WHERE ID IN (2001, 2002);";

        /// <summary>What electives.aspx's submit button sends to NSubs.ashx: the numbered classes as JSON (turned into XML).</summary>
        static void Submit(PortalClient c, int studentId, params (int Seq, int Preference)[] choices)
        {
            var list = string.Join(",", System.Array.ConvertAll(choices, x => $"{{\"SubjectClassElectiveGroupSeq\":\"{x.Seq}\",\"Preference\":\"{x.Preference}\"}}"));
            var preferences = "{\"StudentPreferences\":{\"Choice\":[" + list + "]}}";
            var inputParams = "{\"@StudentID\":" + studentId + ",\"@StudentPreferences\":\"" + preferences.Replace("\"", "\\\"") + "\"}";
            c.Post("NSubs.ashx", ("action", "SetStudentElectivePreferences"), ("inputParams", inputParams));
        }

        static string Value(PortalClient c, int seq)
        {
            return Regex.Match(c.Html, $"data-seq='{seq}' value='([^']*)'").Groups[1].Value;
        }

        [Fact]
        public void ParentChoosesElectivesForHerYear10StudentAndSeesHerFutureStudentsApplications()
        {
            PortalClient.Sql(Clear);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    Assert.Contains("href=\"electives.aspx\">Electives<", c.Html);
                    c.Get("electives.aspx?id=2002");
                    Assert.Equal("electives.aspx", c.Page);
                    Assert.Contains("<h2>Electives and co-curricular choices</h2>", c.Html);
                    Assert.Contains("Year 11 Subjects (2027 Semester 1)", c.Html);
                    Assert.Contains("Choose from 2 to 3.", c.Html);
                    Assert.Contains("Year 11 Chemistry", c.Html);
                    Assert.Contains("Co-curricular Sport (2027 Semester 1)", c.Html);
                    Assert.Contains("Rowing", c.Html);
                    // the winter sport's portal window has closed
                    Assert.DoesNotContain("Winter Sport", c.Html);
                    Assert.True(c.HasControl("submitButton"));

                    Submit(c, 2002, (62114, 1), (62111, 2), (62222, 1));
                    Assert.Equal("{\"errorCode\":0,\"errorMessage\":\"\"}", c.Html);
                    c.Get("electives.aspx?id=2002");
                    Assert.Equal("1", Value(c, 62114));
                    Assert.Equal("2", Value(c, 62111));
                    Assert.Equal("1", Value(c, 62222));
                    Assert.Equal("", Value(c, 62112));
                    Assert.Equal("1001", PortalClient.Sql("SELECT DISTINCT SubmittedByID FROM renvivik_dbo.StudentElectivePreferences WHERE ID = 2002"));

                    // a new submission replaces the choices
                    Submit(c, 2002, (62112, 1), (62113, 2), (62111, 3));
                    Assert.Contains("\"errorCode\":0", c.Html);
                    c.Get("electives.aspx?id=2002");
                    Assert.Equal("", Value(c, 62114));
                    Assert.Equal("3", Value(c, 62111));
                    Assert.Equal("", Value(c, 62222));

                    c.Get("applications.aspx?id=2062");
                    Assert.Equal("applications.aspx", c.Page);
                    Assert.Contains(">for Zoe</span>", c.Html);
                    // the default application is the bold row; campus and boarder columns are shown
                    Assert.Matches("<tr class=\"applicationsTableBoldRow\">\\s*<td class=\"app_grd_entryyear_cell\">2028</td><td class=\"app_grd_campus_cell\">Junior Campus</td><td class=\"app_grd_yearlevel_cell\">Year 7</td><td class=\"app_grd_boarder_cell\">Day student</td><td class=\"app_grd_applicationdate_cell\">2/03/2026</td>", c.Html);
                    Assert.Matches("<tr>\\s*<td class=\"app_grd_entryyear_cell\">2029</td><td class=\"app_grd_campus_cell\">Senior Campus</td><td class=\"app_grd_yearlevel_cell\">Year 8</td><td class=\"app_grd_boarder_cell\">Boarder</td><td class=\"app_grd_applicationdate_cell\">17/08/2026</td>", c.Html);
                }
            }
            finally { PortalClient.Sql(Clear); }
        }

        [Fact]
        public void ChoicesOutsideAGroupsRulesAreRefusedAndNothingIsStored()
        {
            PortalClient.Sql(Clear);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("electives.aspx?id=2002");
                    // fewer subjects than the group's minimum
                    Submit(c, 2002, (62111, 1), (62222, 1));
                    Assert.Contains("\"errorCode\":1", c.Html);
                    Assert.Contains("Choose from 2 to 3 for Year 11 Subjects.", c.Html);
                    // a preference number given twice in a group
                    Submit(c, 2002, (62221, 1), (62222, 1));
                    Assert.Contains("Each preference for Co-curricular Sport can be given once.", c.Html);
                    // a preference beyond the group's maximum
                    Submit(c, 2002, (62111, 1), (62112, 2), (62113, 4));
                    Assert.Contains("Preferences for Year 11 Subjects are numbered from 1 to 3.", c.Html);
                    // a class of the closed winter sport, and year 10's subjects for year 7 student 2001
                    Submit(c, 2002, (62311, 1));
                    Assert.Contains("A chosen class is not offered to this student.", c.Html);
                    Submit(c, 2001, (62111, 1), (62112, 2));
                    Assert.Contains("A chosen class is not offered to this student.", c.Html);
                    Assert.Equal("0", PortalClient.Sql("SELECT COUNT(*) FROM renvivik_dbo.StudentElectivePreferences WHERE ID IN (2001, 2002)"));
                }
            }
            finally { PortalClient.Sql(Clear); }
        }

        [Fact]
        public void OnlyTheSelectedStudentWithOpenGroupsIsOfferedElectives()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // the parent herself: she does not own the page, so no groups and no submit button
                c.Get("electives.aspx?id=1001");
                Assert.Contains("There are no electives open for choosing.", c.Html);
                Assert.DoesNotContain("Year 11 Subjects", c.Html);
                Assert.False(c.HasControl("submitButton"));
                // year 7 student 2001 has no open group
                c.Get("electives.aspx?id=2001");
                Assert.Contains("There are no electives open for choosing.", c.Html);
                Assert.False(c.HasControl("submitButton"));
                // the side menus: the future student is not a current student (no electives), the current ones no applicants
                Assert.Contains("href=\"electives.aspx?id=2002\"", c.Html);
                Assert.DoesNotContain("electives.aspx?id=2062", c.Html);
                c.Get("applications.aspx?id=2062");
                Assert.Contains("href=\"applications.aspx?id=2062\"", c.Html);
                Assert.DoesNotContain("applications.aspx?id=2001", c.Html);
            }
        }
    }
}
