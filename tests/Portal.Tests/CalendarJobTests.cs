using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: the school calendar (Calendar.aspx), reached from the calendar icon of the frame,
    /// with the seed of Renvivik.Database/sql/50_calendar.sql (today's appointments of the school and of student 2001).
    /// </summary>
    public class CalendarJobTests
    {
        [Fact]
        public void ParentSeesTheSchoolsAndHerStudentsAppointmentsFromTheCalendarIcon()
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

        [Fact]
        public void CalendarShowsItsSubMenu_AlexPickedOnTheSideMenuSeesHisAppointments()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                var alex = Regex.Match(c.Html, "name=\"Alex Citizen-2002\" href=\"([^\"]+)\"");
                Assert.True(alex.Success, "no side menu entry for Alex");
                c.Get(alex.Groups[1].Value);
                c.Get(Regex.Match(c.Html, "<a class=\"CalendarIcon\" href=\"([^\"]+)\"").Groups[1].Value);
                Assert.Equal("calendar.aspx", c.Page);
                // the frame's sub menu of the calendar page: the school calendar entry
                Assert.Matches("(?i)<div id=\"ctl00_SubMenuDiv\" class=\"SubMenuDiv\"><ul class=\"studentHoz\"><li onclick=\"window.location = &#39;Calendar.aspx\\?id=0&#39;\"[^>]*>School Calendar</li>", c.Html);
                // the school's appointment, not his sister's
                Assert.Contains("Presentation Night", c.Html);
                Assert.DoesNotContain("Year 7 Music Recital", c.Html);
            }
        }
    }
}
