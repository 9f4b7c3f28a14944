using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// Job W8 of the community portal: the school calendar (Calendar.aspx), reached from the calendar icon of the frame,
    /// with the seed of 013_RenvivikDatabase/sql/50_calendar.sql (today's appointments of the school and of student 2001).
    /// </summary>
    public class CalendarJobTests
    {
        [Fact]
        public void W8_ParentSeesTheSchoolsAndHerStudentsAppointmentsFromTheCalendarIcon()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Equal("intro.aspx", c.Page);
                // the calendar is the selected member's: she picks herself on the side menu (which one the first
                // page selects depends on the order the menu's pages were checked in)
                var self = Regex.Match(c.Html, "name=\"Mrs Jane Citizen-1001\" href=\"([^\"]+)\"");
                Assert.True(self.Success, "no side menu entry for the parent");
                c.Get(self.Groups[1].Value);
                var icon = Regex.Match(c.Html, "<a class=\"CalendarIcon\" href=\"([^\"]+)\"");
                Assert.True(icon.Success, "no calendar icon on the frame");

                c.Get(icon.Groups[1].Value);
                Assert.Equal(200, (int)c.Status);
                Assert.Equal("calendar.aspx", c.Page);
                Assert.Contains("<h2>Renvivik College calendar</h2>", c.Html);
                Assert.Contains("Year 7 Music Recital", c.Html);
                Assert.Contains("Presentation Night", c.Html);
                // another member's appointment is not hers
                Assert.DoesNotContain("Staff Briefing", c.Html);
                // both are today: the first row starts the day's group, the month is shown on it only
                Assert.Single(Regex.Matches(c.Html, "startDateGroupBreak"));
                Assert.Single(Regex.Matches(c.Html, System.DateTime.Now.ToString("MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture)));
            }
        }
    }
}
