using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: my account (myaccount.aspx), with the seed of
    /// Renvivik.Database/sql/58_myaccount.sql (the parent's phones, the form's body and the mail to the school's office).
    /// </summary>
    public class MyAccountJobTests
    {
        [Fact]
        public void ParentSendsHerChangedContactDetailsToTheSchool()
        {
            var before = PortalClient.Mails();
            using (var c = new PortalClient())
            {
                c.SignIn("1001", "Parent#2026");
                Assert.Contains("href=\"myaccount.aspx\"", c.Html);
                c.Get("myaccount.aspx?id=1001");
                Assert.Equal("myaccount.aspx", c.Page);
                // a text box for each field of the body, filled with what is stored
                Assert.Contains("value=\"0400 111 222\"", c.Html);
                Assert.Contains("value=\"03 9555 1234\"", c.Html);

                var mobile = c.ControlName("MobilePhoneTextBox3");
                c.PostBack("submitButton11", (mobile, "0400 999 888"), ("FreeTextMultilineTextBox9", "New mobile from Monday"));
                Assert.Contains("An email with your contact details has been sent to <strong>office@school.example.org</strong>", c.Html);
            }
            string mail = PortalClient.NewMail(before, m => m.Contains("Subject: Contact details from the community portal"));
            Assert.NotNull(mail);
            Assert.Contains("To: office@school.example.org", mail);
            Assert.Contains("MobilePhone: 0400 999 888 (was 0400 111 222) *changed*", mail);
            Assert.Contains("HomePhone: 03 9555 1234 (was 03 9555 1234) \n", mail.Replace("\r", ""));
            Assert.Contains("FreeTextMultiline: New mobile from Monday (was ) *changed*", mail);
        }
    }
}
