using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: a student's results (stures.aspx) by class, with the seed of
    /// Renvivik.Database/sql/55_results.sql (student 2001: English with two results and an overall comment,
    /// Mathematics with one, in 2026 semester 1), and the student's self-assessment (selfassessment.aspx: the English
    /// area "My Reflection" whose comment she writes).
    /// </summary>
    public class ResultsJobTests
    {
        [Fact]
        public void ParentSeesHerStudentsResultsByClassAndTheStudentWritesHerSelfAssessment()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"stures.aspx\">Results<", c.Html);
                c.Get("stures.aspx?id=2001");
                Assert.Equal("stures.aspx", c.Page);
                // the class list with each class's teacher, then the results of each class
                Assert.Contains("Ms J Harper", c.Html);
                Assert.Contains("class=\"class_cell\" colspan=\"4\">Year&nbsp;7&nbsp;English<", c.Html);
                Assert.Contains("Persuasive Essay<br><div class='comnt_txt'>A well-argued essay.<", c.Html);
                Assert.Contains("class=\"res_grd_cell\">B+<", c.Html);
                Assert.Contains("Sam reads widely and writes with confidence.", c.Html);
                Assert.Contains("Algebra Test", c.Html);

                // one class only
                c.Get("stures.aspx?scs=502");
                Assert.Contains("Algebra Test", c.Html);
                Assert.DoesNotContain("Persuasive Essay", c.Html);
            }

            // the student's self-assessment: she writes her comment and it is kept
            using (var c = new PortalClient())
            {
                c.SignIn("2001", "Student#2026");
                Assert.Contains("href=\"selfassessment.aspx\">Self Assessment<", c.Html);
                c.Get("selfassessment.aspx");
                Assert.Equal("selfassessment.aspx", c.Page);
                Assert.Contains("Year 7 English", c.Html);
                Assert.Contains("What did you enjoy most in English this semester?", c.Html);

                var comment = "I enjoyed the debates " + System.Guid.NewGuid().ToString("N").Substring(0, 8);
                c.PostBack("buttonSaveAllStudentComments", ("memoStudentComment", comment));
                Assert.Contains("Your comments have been saved.", c.Html);
                c.Get("selfassessment.aspx");
                Assert.Contains(comment, c.Html);
            }
        }

        [Fact]
        public void ParentSeesHerStudentsPhotoOnHisResults_ShowpicSendsItAndNoneOutsideHerFamily()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("stures.aspx?id=2001");
                Assert.Contains("src=\"showpic.ashx?id=2001\"", c.Html);
                // the photo of the student shown (the seed's thumbnail, media.CommunityPhotos), as a JPEG
                c.Get("showpic.ashx?id=2001");
                Assert.Equal(200, (int)c.Status);
                Assert.Contains("Content-Type: image/JPEG", c.ContentHeaders);
                Assert.Contains("Content-Length: " + PortalClient.Sql("SELECT LENGTH(Photo) FROM renvivik_media.CommunityPhotos WHERE ID = 2001 AND ImageResolution = 'T';"), c.ContentHeaders);
                // another family's student: no photo is sent, the error page is shown
                c.Get("showpic.ashx?id=2003");
                Assert.Equal("error.aspx", c.Page);
                Assert.DoesNotContain("image/JPEG", c.ContentHeaders);
            }
        }

        [Fact]
        public void ShowpicWithoutAnIdShowsItsErrorOnTheErrorPage()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // no id: the handler's error reaches the error page, not an empty answer
                c.Get("showpic.ashx");
                Assert.Equal("error.aspx", c.Page);
                Assert.Contains("Error, incorrect community id.", c.Html);
            }
        }

        [Fact]
        public void ParentIsToldHerStudentWithoutResultsHasNone()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // Alex (2002) has no classes or results in the seed
                c.Get("stures.aspx?id=2002");
                Assert.Equal("stures.aspx", c.Page);
                Assert.Contains("<span class='err_mes'>There are no results available</span>", c.Html);
            }
        }
    }
}
