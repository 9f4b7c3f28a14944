/*
 * Signs in to the portal as member 1001, opens absences.aspx for student 2001, and checks that
 * only the current year's absences are listed. It then posts back a different year to switch the
 * list. The second test writes markup into one absence comment and checks that the page shows it
 * encoded. Its finally block puts the seeded text back, so the first test's assertions hold
 * whatever order the tests run in.
 */
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: a student's absences (absences.aspx) by year, with the seed of
    /// Renvivik.Database/sql/52_absences.sql (student 2001: two absences in 2026, one in 2025).
    /// </summary>
    public class AbsencesJobTests
    {
        [Fact]
        public void ParentSeesHerStudentsAbsencesOfTheYearAndOfAnotherYear()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"absences.aspx\">Absences<", c.Html);
                // The student is picked by the id query parameter.
                c.Get("absences.aspx?id=2001");
                Assert.Equal("absences.aspx", c.Page);
                Assert.Contains("for Sam in 2026", c.Html);
                Assert.Contains("Bus broke down", c.Html);
                Assert.Contains("18/05/2026 08:45", c.Html);
                Assert.Contains("Flu, two days at home", c.Html);
                // This absence exists but belongs to the other year, so its absence shows the list
                // is filtered by year.
                Assert.DoesNotContain("Dentist", c.Html);

                // another year through the year box
                c.PostBack("refreshButton", ("yearTextBox", "2025"));
                // After the postback the heading and rows follow the year box: the 2025 absence
                // appears and the 2026 ones are gone.
                Assert.Contains("for Sam in 2025", c.Html);
                Assert.Contains("Dentist", c.Html);
                Assert.DoesNotContain("Bus broke down", c.Html);
            }
        }

        [Fact]
        public void AnAbsenceCommentIsShownAsTheTextTheSchoolWrote()
        {
            try
            {
                // The database is changed before the client signs in, so the page reads the new
                // comment on its first load.
                PortalClient.Sql("UPDATE renvivik_dbo.AbsenceEvents SET EventComment = 'Bus <b>late</b>' WHERE AbsenceEventsSeq = 2;");
                using (var c = new PortalClient())
                {
                    c.SignIn("1001", "Parent#2026");
                    c.Get("absences.aspx?id=2001");
                    // The angle brackets come back as entities, and the surrounding > and < show
                    // the encoded text is the cell's whole content.
                    Assert.Contains(">Bus &lt;b&gt;late&lt;/b&gt;<", c.Html);
                }
            }
            finally { PortalClient.Sql("UPDATE renvivik_dbo.AbsenceEvents SET EventComment = 'Bus broke down' WHERE AbsenceEventsSeq = 2;"); }
        }
    }
}
