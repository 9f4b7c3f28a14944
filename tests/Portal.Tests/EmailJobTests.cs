/*
 * Drives the portal's email page end to end: a signed-in parent follows a contact's email link
 * from the contacts page, sends a message, and the test then finds that message among the mail
 * files that appeared after a snapshot. The snapshot is taken before the session opens so that
 * mail from earlier runs or other tests cannot match. The sent mail's headers and body are checked
 * against the page's sender choice and the text that was posted.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: email the school (email.aspx) from a contact's link on contacts.aspx, with the
    /// seed of Renvivik.Database/sql/57_email.sql (the parent's addresses, portal mail mode 1); the mail reaches the
    /// SMTP sink.
    /// </summary>
    public class EmailJobTests
    {
        [Fact]
        public void ParentEmailsAContactAndTheMailReachesTheSink()
        {
            var before = PortalClient.Mails();
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                c.Get("contacts.aspx?id=2001");
                // The link is picked out by its tn parameter, which holds the contact's title and
                // name. An empty capture means there is no such link, and the next assertion stops
                // the test before it follows it.
                var link = Regex.Match(c.Html, "href='(email\\.aspx\\?[^']*tn=Mr\\+D\\+Nguyen[^']*)'").Groups[1].Value;
                Assert.NotEqual("", link);
                // In the page the href is HTML-encoded, so the ampersands have to be decoded
                // before the address is requested.
                c.Get(WebUtility.HtmlDecode(link));
                Assert.Equal("email.aspx", c.Page);
                Assert.Contains(">Mr D Nguyen</span>", c.Html);
                Assert.Contains("<option value=\"jane.citizen@example.org\" selected=\"selected\">", c.Html);

                // A successful send returns to the contacts page, so the page check confirms the
                // post worked before the mail is looked for.
                c.PostBack("buttonSend", ("tbSubj", "Sam - homework"), ("tbBody", "Could Sam have the week's homework list?"));
                Assert.Equal("contacts.aspx", c.Page);
            }
            string mail = PortalClient.NewMail(before, m => m.Contains("To: d.nguyen@school.example.org"));
            Assert.NotNull(mail);
            Assert.Contains("From: jane.citizen@example.org", mail);
            Assert.Contains("Subject: Sam - homework", mail);
            Assert.Contains("This message was sent by Jane Citizen about Sam Citizen through the community portal.", mail);
            Assert.Contains("Could Sam have the week's homework list?", mail);
        }
    }
}
