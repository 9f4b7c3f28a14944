/*
 * Signs in as parent 1001 and checks her interview schedule on pti_print.aspx, then posts the
 * email control's Send to Miscelaneous_ajax.ashx and looks for the message in the SMTP sink's
 * folder. The list of mail files is taken before any request, so only mail added afterwards is
 * matched. The print page is always fetched before the Send, and the third test shows the mail
 * carries the cycle that the session last displayed. The last test checks that an empty address is
 * refused and that no schedule mail turns up.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: the parent's interview schedule shown for print (pti_print.aspx) and emailed
    /// from its email control (UCtrlEmailSchedule, which posts to Miscelaneous_ajax.ashx "emailPTISchedule"), with the
    /// seed of Renvivik.Database/sql/63_pti.sql (the Term 4 cycle's two evenings a week ahead, booked out of order,
    /// the past Term 2 cycle, another family's booking); the mail reaches the SMTP sink.
    /// </summary>
    public class PtiJobTests
    {
        /// <summary>
        /// Builds the evening heading the page prints from the session's stored date, so the test
        /// does not hard-code dates: for example '17/06/2026' as a Wednesday gives
        /// "Wednesday&amp;nbsp;17/06/2026". %e drops the day's leading zero.
        /// </summary>
        static string Day(int seq)
        {
            return PortalClient.Sql($"SELECT CONCAT(DAYNAME(SessionDate), '&nbsp;', DATE_FORMAT(SessionDate, '%e/%m/%Y')) FROM renvivik_dbo.PTISessions WHERE PTISessionSeq = {seq}");
        }

        [Fact]
        public void ParentPrintsHerInterviewScheduleAndEmailsIt()
        {
            // A snapshot of the sink's mail files, so NewMail can skip messages left by earlier
            // tests.
            var before = PortalClient.Mails();
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"pti_print.aspx\">Interview Schedule<", c.Html);
                c.Get("pti_print.aspx");
                Assert.Equal("pti_print.aspx", c.Page);
                Assert.Contains("<h2>Renvivik College parent teacher interviews</h2>", c.Html);
                Assert.Contains("<b>Jane Citizen</b>", c.Html);
                // the current cycle: each evening headed once, its interviews in time order under it
                var text = Regex.Replace(c.Html, "\\s+", " ");
                // Whitespace is collapsed in the line above so these matches do not depend on the
                // page's line breaks. Each IndexOf gives -1 when its text is missing.
                var first = text.IndexOf("<b>" + Day(631) + "</b><br><br><u>Senior School interviews, School Hall</u>");
                var harper = text.IndexOf(">4:00 PM - 4:10 PM: Ms J Harper (Room B12) about Sam Citizen<");
                var okafor = text.IndexOf(">4:20 PM - 4:30 PM: Mr T Okafor (Room C4) about Alex Citizen<");
                var second = text.IndexOf("<b>" + Day(632) + "</b><br><br><u>Middle School interviews, Library</u>");
                var nguyen = text.IndexOf(">5:00 PM - 5:10 PM: Mrs L Nguyen about Sam Citizen<");
                // Checking first >= 0 with strictly increasing positions also shows that every
                // entry was found. If Harper's line is missing, harper is -1 and first < harper
                // fails.
                Assert.True(first >= 0 && first < harper && harper < okafor && okafor < second && second < nguyen, "schedule out of order:\n" + text);
                // The Senior School evening has two interviews but must show its heading only
                // once.
                Assert.Single(Regex.Matches(c.Html, "Senior School interviews"));
                // not another family's booking, not the past cycle's
                Assert.DoesNotContain("Kim Example", c.Html);
                // "Mid-year interviews" is the past Term 2 cycle's heading.
                Assert.DoesNotContain("Mid-year interviews", c.Html);
                Assert.Contains("<p>Please arrive five minutes before your first interview.</p>", c.Html);
                Assert.Contains("Printed on ", c.Html);
                Assert.True(c.HasControl("TextBoxAdditionalEmails"));

                // the email control's Send
                c.Post("Miscelaneous_ajax.ashx", ("action", "emailPTISchedule"), ("params", "{\"emails\":\"jane.citizen@example.org\"}"));
                Assert.Equal(200, (int)c.Status);
            }
            // Returns null if no new mail matches the subject, which the next assertion reports.
            string mail = PortalClient.NewMail(before, m => m.Contains("Subject: Your parent teacher interview schedule"));
            Assert.NotNull(mail);
            Assert.Contains("To: jane.citizen@example.org", mail);
            Assert.Contains("Subject: Your parent teacher interview schedule - Renvivik College", mail);
            Assert.Contains("Content-Type: text/html", mail);
            Assert.Contains("<p>Here is your parent teacher interview schedule.</p>", mail);
            Assert.Contains("4:20 PM - 4:30 PM: Mr T Okafor (Room C4) about Alex Citizen<br />", mail);
            Assert.DoesNotContain("Mid-year interviews", mail);
        }

        [Fact]
        public void ThePrintShowsTheCycleAskedFor()
        {
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                // cc picks the cycle to print instead of the current one.
                c.Get("pti_print.aspx?cc=T2-2026");
                Assert.Contains("<b>Wednesday&nbsp;17/06/2026</b><br><br><u>Mid-year interviews, School Hall</u>", c.Html);
                Assert.Contains("3:30 PM - 3:40 PM: Ms J Harper (Room B12) about Alex Citizen", c.Html);
                Assert.DoesNotContain("Senior School interviews", c.Html);
                // a cycle with none of her bookings: her name only
                c.Get("pti_print.aspx?cc=T9-1999");
                Assert.Contains("<b>Jane Citizen</b>", c.Html);
                Assert.DoesNotContain("time_d_cell_pti_print", c.Html);
            }
        }

        [Fact]
        public void SendMailsTheCycleShownWhichTheEmailControlPreviewsForHerAddress()
        {
            var before = PortalClient.Mails();
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("pti_print.aspx?cc=T2-2026");
                // the control's preview (the body is HTML) and its address box, filled with her address
                var preview = Regex.Match(c.Html, "<div id=\"[^\"]*DivEmailPreview\"[^>]*>(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;
                Assert.Contains("<p>Here is your parent teacher interview schedule.</p>", preview);
                Assert.Contains("3:30 PM - 3:40 PM: Ms J Harper (Room B12) about Alex Citizen<br />", preview);
                // The preview is rendered as HTML in the div, not as text in a textarea.
                Assert.DoesNotMatch("<textarea[^>]*TextareaEmailPreview", c.Html);
                Assert.Matches("<input [^>]*name=\"[^\"]*TextBoxAdditionalEmails\"[^>]*value=\"jane.citizen@example.org\"", c.Html);

                c.Post("Miscelaneous_ajax.ashx", ("action", "emailPTISchedule"), ("params", "{\"emails\":\"jane.citizen@example.org\"}"));
                Assert.Equal(200, (int)c.Status);
            }
            string mail = PortalClient.NewMail(before, m => m.Contains("Subject: Your parent teacher interview schedule"));
            Assert.NotNull(mail);
            // the Term 2 cycle shown, not the current one
            Assert.Contains("3:30 PM - 3:40 PM: Ms J Harper (Room B12) about Alex Citizen<br />", mail);
            // Okafor appears only in the current cycle, so his absence shows the Term 2 schedule
            // was mailed.
            Assert.DoesNotContain("Mr T Okafor", mail);
        }

        [Fact]
        public void AnEmailWithoutAddressIsRefusedAndNothingIsSent()
        {
            var before = PortalClient.Mails();
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("pti_print.aspx");
                c.Post("Miscelaneous_ajax.ashx", ("action", "emailPTISchedule"), ("params", "{\"emails\":\" \"}"));
                // A blank address made of a single space counts as empty and is answered with
                // status 500 and the message.
                Assert.Equal(500, (int)c.Status);
                Assert.Contains("Invalid email value was detected, email value cannot be empty.", c.Html);
            }
            // Delivery to the sink is not awaited, so the test waits one second before checking
            // that no new file mentions an interview schedule.
            Thread.Sleep(1000);
            Assert.DoesNotContain(PortalClient.Mails().Except(before).Select(File.ReadAllText), m => m.Contains("interview schedule"));
        }
    }
}
