using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: documents (docs.aspx), one grid per classification, with the seed of
    /// Renvivik.Database/sql/54_documents.sql (student 2001's report of 2026 and enrolment form of 2020, the parent's
    /// newsletter address).
    /// </summary>
    public class DocumentsJobTests
    {
        [Fact]
        public void ParentSeesHerStudentsDocumentsByClassificationAndPeriod()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"docs.aspx\">Documents<", c.Html);
                c.Get("docs.aspx?id=2001");
                Assert.Equal("docs.aspx", c.Page);
                // a grid per classification, headed by its description, each row with its download and open links
                Assert.Contains(">Reports</th>", c.Html);
                Assert.Contains("2026 Semester 1 Report", c.Html);
                Assert.Contains("href=\"viewdoc.aspx?documentSeq=1&amp;sra=1&amp;dl=1\"", c.Html);
                Assert.Contains(">Forms</th>", c.Html);
                Assert.Contains("Enrolment Form", c.Html);
                Assert.DoesNotContain("Term 4 Newsletter", c.Html);

                // the report opens in the browser (viewdoc.aspx), and downloads with dl=1
                c.Get("viewdoc.aspx?documentSeq=1&sra=1");
                Assert.StartsWith("%PDF-", c.Html);
                Assert.Contains("Content-Type: application/pdf", c.ContentHeaders);
                Assert.Contains("Content-Disposition: inline; filename=\"2026 Semester 1 Report.pdf\"", c.ContentHeaders);
                c.Get("viewdoc.aspx?documentSeq=2&dl=1");
                Assert.Contains("Content-Disposition: attachment; filename=\"Enrolment Form.pdf\"", c.ContentHeaders);
                c.Get("docs.aspx?id=2001");

                // the last year only: the form of 2020 goes
                c.PostBack("refreshButton", ("dateRangeDropDownList", "1Y"));
                Assert.Matches("<option selected=\"selected\" value=\"1Y\">", c.Html);
                Assert.DoesNotContain("Enrolment Form", c.Html);

                // the parent's own: an address only, opened where it is
                c.Get("docs.aspx?id=1001");
                Assert.Contains("<a href=\"https://school.example.org/news/term4\">Open</a>", c.Html);
            }
        }

        [Fact]
        public void DocumentOfAnotherFamilyOrNotInTheArchiveIsNotSent()
        {
            using (var c = new PortalClient())
            {
                c.Get("viewdoc.aspx?documentSeq=1&sra=1");
                Assert.Equal("login.aspx", c.Page);
                c.SignIn("1001", "Parent#2026");
                c.Get("viewdoc.aspx?documentSeq=900");
                Assert.DoesNotContain("%PDF-", c.Html);
                // the enrolment form is a document, not an archived report
                c.Get("viewdoc.aspx?documentSeq=2&sra=1");
                Assert.DoesNotContain("%PDF-", c.Html);
            }
        }
    }
}
