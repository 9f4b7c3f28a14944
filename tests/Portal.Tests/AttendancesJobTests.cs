using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: a student's attendance list (attendances.aspx) with its summaries and the attendance
    /// pivot (attendances2.aspx), with the seed of Renvivik.Database/sql/53_attendances.sql (student 2001's rolls of
    /// 2026 semester 1).
    /// </summary>
    public class AttendancesJobTests
    {
        [Fact]
        public void ParentSeesHerStudentsMissedPeriodsThenTheAttendedOnes()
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

        [Fact]
        public void ParentSeesHerStudentsAttendanceSummarisedInThePivot()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"attendances2.aspx\">Attendance Summary<", c.Html);
                c.Get("attendances2.aspx?id=2001");
                Assert.Equal("attendances2.aspx", c.Page);
                Assert.Contains("for Sam", c.Html);
                // she picks semester 1
                c.PostBack("refreshButton", ("fileSemesterDdl", "1"));
                var pivot = Regex.Match(c.Html, "<table class=\"dxpgTable\">.*?</table>", RegexOptions.Singleline).Value;
                // cycle starts down, cycle days across, each day's code: absent, present, partly absent
                // (the column values and cells carry the classes the page's script selects on)
                string th = "<th class=\"dxpgColumnFieldValue_attendances2\">", td = "<td class=\"dxpgCell_attendances2\">";
                Assert.Contains("<th>Cycle Start</th>" + th + "1 - Mon</th>" + th + "2 - Tue</th></tr>", pivot);
                Assert.Contains("<tr><th>09/03/2026</th>" + td + "A</td>" + td + "/</td></tr>", pivot);
                Assert.Contains("<tr><th>16/03/2026</th>" + td + "P</td>" + td + "</td></tr>", pivot);
                Assert.Contains("Partial absence", c.Html);
                // periods present of possible, by class
                Assert.Matches("Year 7 Science</td><td[^>]*>0</td><td[^>]*>2</td>", c.Html);
            }
        }

        [Fact]
        public void ByClassGridShowsTheOverallRateOfPeriodsPresentOfPossible()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("attendances2.aspx?id=2001");
                c.PostBack("refreshButton", ("fileSemesterDdl", "1"));
                // English 2 of 3, Mathematics 2 of 3, Science 0 of 2: 4 of 8 over all classes, in the footer's Possible column
                Assert.Matches("<tr class=\"dxgvFooter\">\\s*<td></td><td></td><td></td><td>Overall 50[.,]0\\s?%</td>", c.Html);
            }
        }

        [Fact]
        public void PivotOffersSemestersUpToTheCurrentAndAllTakesTheWholeYear()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("attendances2.aspx?id=2001");
                // the semesters offered run up to the portal's current one (1), with ALL before them
                Assert.Contains("<option value=\"ALL\">ALL</option>", c.Html);
                Assert.Contains("<option selected=\"selected\" value=\"1\">1</option>", c.Html);
                Assert.DoesNotContain("<option value=\"2\">", c.Html);
                // "ALL" is no semester: the whole year
                c.PostBack("refreshButton", ("fileSemesterDdl", "ALL"));
                Assert.Contains("<tr><th>09/03/2026</th><td class=\"dxpgCell_attendances2\">A</td><td class=\"dxpgCell_attendances2\">/</td></tr>", c.Html);
            }
        }
    }
}
