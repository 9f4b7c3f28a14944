using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// Job W7 of the community portal: a student's attendance list (attendances.aspx) with its summaries, with the seed of
    /// 013_RenvivikDatabase/sql/53_attendances.sql (student 2001's rolls of 2026 semester 1).
    /// </summary>
    public class AttendancesJobTests
    {
        [Fact]
        public void W7_ParentSeesHerStudentsMissedPeriodsThenTheAttendedOnes()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"attendances.aspx\">Attendances<", c.Html);
                c.Get("attendances.aspx?id=2001");
                Assert.Equal("attendances.aspx", c.Page);
                Assert.Contains("for Sam in 2026", c.Html);
                // at first the periods not attended, with the classes missed and the full days absent
                Assert.Contains("Orthodontist", c.Html);
                Assert.Contains("Mon. 09/03/2026", c.Html);
                Assert.DoesNotContain("Mon. 16/03/2026</td><td>1<", c.Html.Replace(" ", ""));
                Assert.Contains("Total full days absent for 2026 Semester 1:", c.Html);

                // the attended periods only
                c.PostBack("refreshButton", ("attendedCheckBox", "on"));
                Assert.DoesNotContain("Orthodontist", c.Html);
                Assert.DoesNotContain("Mon. 09/03/2026", c.Html);
                Assert.Contains("Mon. 16/03/2026", c.Html);
            }
        }
    }
}
