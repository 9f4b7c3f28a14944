using System;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: the miscellaneous handler (Miscelaneous_ajax.ashx: session keep-alive, the member's
    /// default email address, ...) and the Core API handler (Ajax/CoreAPI_Ajax.ashx: the Core API's address and a token
    /// for the signed-in member from its token endpoint), with Renvivik.Database/sql/70_misc.sql. They answer a
    /// signed-in member and refuse an unsigned caller.
    /// </summary>
    public class MiscHandlersJobTests
    {
        const string Parent = "1001", ParentPassword = "Parent#2026";
        const string SelectEmail = "SELECT DefaultEmail FROM renvivik_dbo.Community WHERE ID = 1001;";

        [Fact]
        public void SignedInMemberKeepsHerSessionAliveAndGetsTheCoreApiAddress_UnsignedCallerIsRefused()
        {
            using (var c = new PortalClient())
            {
                c.Post("Miscelaneous_ajax.ashx", ("action", "KeepSessionAlive"));
                Assert.Equal(401, (int)c.Status);
                c.Post("Ajax/CoreAPI_Ajax.ashx", ("action", "getAPIURL"));
                Assert.Equal(401, (int)c.Status);

                c.SignIn(Parent, ParentPassword);
                c.Post("Miscelaneous_ajax.ashx", ("action", "KeepSessionAlive"));
                Assert.Equal(200, (int)c.Status);
                Assert.Contains("\"StatusCode\":200", c.Html);
                c.Post("Ajax/CoreAPI_Ajax.ashx", ("action", "getAPIURL"));
                Assert.Equal(200, (int)c.Status);
                Assert.Equal("{\"data\":\"http://127.0.0.1:8090/\"}", c.Html);
            }
        }

        [Fact]
        public void MemberSetsHerDefaultEmailAddress_AnAddressThatIsNotOneIsRefusedAndNothingChanges()
        {
            string stored = PortalClient.Sql(SelectEmail);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateCommunityMemberDefaultAddress"), ("params", "{\"EmailAddress\":\"jane@citizen.example.org\"}"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("jane@citizen.example.org", PortalClient.Sql(SelectEmail));

                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateCommunityMemberDefaultAddress"), ("params", "{\"EmailAddress\":\"jane at home\"}"));
                    Assert.Equal(400, (int)c.Status);
                    Assert.Contains("is not a valid email address.", c.Html);
                    Assert.Equal("jane@citizen.example.org", PortalClient.Sql(SelectEmail));
                }
            }
            finally
            {
                PortalClient.Sql($"UPDATE renvivik_dbo.Community SET DefaultEmail = '{stored}' WHERE ID = 1001;");
            }
        }

        [Fact]
        public void ParentUpdatesTheEmailAddressHerDebtorAccountMailsTo()
        {
            // her debtor account (65_finance.sql) mails to her default address (preferred email code D)
            string stored = PortalClient.Sql(SelectEmail);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateDebtorEmailAddress"), ("params", "{\"EmailAddress\":\"accounts@citizen.example.org\"}"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("accounts@citizen.example.org", PortalClient.Sql(SelectEmail));
                }
            }
            finally
            {
                PortalClient.Sql($"UPDATE renvivik_dbo.Community SET DefaultEmail = '{stored}' WHERE ID = 1001;");
            }
        }

        [Fact]
        public void MemberWithoutADebtorAccountUpdatesHerDefaultEmailAddress()
        {
            // the student 2001 has no debtor account of her own: her default address is the one updated
            const string SelectStudentEmail = "SELECT DefaultEmail FROM renvivik_dbo.Community WHERE ID = 2001;";
            string stored = PortalClient.Sql(SelectStudentEmail);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn("2001", "Student#2026");
                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateDebtorEmailAddress"), ("params", "{\"EmailAddress\":\"sam@student.example.org\"}"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("sam@student.example.org", PortalClient.Sql(SelectStudentEmail));
                }
            }
            finally
            {
                PortalClient.Sql($"UPDATE renvivik_dbo.Community SET DefaultEmail = '{stored}' WHERE ID = 2001;");
            }
        }

        [Fact]
        public void DebtorWhosePreferredEmailIsHomeGetsHerHomeAddressUpdated_NotHerDefaultOne()
        {
            // her home address is her H row of the addresses email.aspx lists (57_email.sql)
            const string SelectEmails = "SELECT CONCAT_WS(',', c.DefaultEmail, e.Email) FROM renvivik_dbo.Community c JOIN renvivik_dbo.CommunityEmails e ON e.ID = c.ID AND e.EmailCode = 'H' WHERE c.ID = 1001;";
            string stored = PortalClient.Sql(SelectEmails);
            // the school has her debtor account mail to her home email (EmailAddressCode EH)
            PortalClient.Sql("UPDATE renvivik_finance.Debtors SET EmailAddressCode = 'EH' WHERE DebtorID = 1001;");
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateDebtorEmailAddress"), ("params", "{\"EmailAddress\":\"jane@home.example.org\"}"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal(stored.Split(',')[0] + ",jane@home.example.org", PortalClient.Sql(SelectEmails));
                }
            }
            finally
            {
                PortalClient.Sql("UPDATE renvivik_finance.Debtors SET EmailAddressCode = 'D' WHERE DebtorID = 1001;" +
                                 $"UPDATE renvivik_dbo.CommunityEmails SET Email = '{stored.Split(',')[1]}' WHERE ID = 1001 AND EmailCode = 'H';");
            }
        }

        [Fact]
        public void HandlerRefusesACommunityIdOutsideTheMembersFamily()
        {
            string stored = PortalClient.Sql(SelectEmail);
            try
            {
                using (var c = new PortalClient())
                {
                    c.SignIn(Parent, ParentPassword);
                    // her own student is in focus: the request is done
                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateCommunityMemberDefaultAddress"),
                        ("params", "{\"CurrentUser\":1001,\"SelectedUser\":2001,\"EmailAddress\":\"jane@family.example.org\"}"));
                    Assert.Equal(200, (int)c.Status);
                    Assert.Equal("jane@family.example.org", PortalClient.Sql(SelectEmail));
                    // another family's members (1002, 2003) are not: refused before the action, nothing changes
                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateCommunityMemberDefaultAddress"),
                        ("params", "{\"CurrentUser\":1002,\"SelectedUser\":2003,\"EmailAddress\":\"someone@else.example.org\"}"));
                    Assert.Equal(500, (int)c.Status);
                    Assert.Contains("security checks could not be passed", c.Html);
                    Assert.Equal("jane@family.example.org", PortalClient.Sql(SelectEmail));
                    // her own id with another family's student selected is refused too
                    c.Post("Miscelaneous_ajax.ashx", ("action", "UpdateCommunityMemberDefaultAddress"),
                        ("params", "{\"CurrentUser\":1001,\"SelectedUser\":2003,\"EmailAddress\":\"someone@else.example.org\"}"));
                    Assert.Equal(500, (int)c.Status);
                    Assert.Equal("jane@family.example.org", PortalClient.Sql(SelectEmail));
                }
            }
            finally
            {
                PortalClient.Sql($"UPDATE renvivik_dbo.Community SET DefaultEmail = '{stored}' WHERE ID = 1001;");
            }
        }

        [Fact]
        public void MemberGetsACoreApiTokenFromTheTokenEndpoint_WithHerIdAndEncryptedKey()
        {
            // the Core API's token endpoint (the address the config value Middleware|Core|URL names) is the Core API
            // stand-in (stubs/CoreApi, started by start-portal.sh): it grants a token only when the key the portal sends
            // decrypts with the product's common key to the member's key in the database
            using (var c = new PortalClient())
            {
                c.SignIn(Parent, ParentPassword);
                c.Post("Ajax/CoreAPI_Ajax.ashx", ("action", "getAPIToken"));
                Assert.Equal(200, (int)c.Status);
                Assert.Matches("\"AccessToken\":\"[A-Za-z0-9_-]{20,}\"", c.Html);
                Assert.Contains("\"Type\":\"bearer\"", c.Html);
                // the member's token key was made for her and is not handed out
                string key = PortalClient.Sql("SELECT TokenKey FROM renvivik_dbo.CommunityTokenKeys WHERE ID = 1001;");
                Assert.False(string.IsNullOrEmpty(key));
                Assert.DoesNotContain(key, c.Html);
            }
        }

        [Fact]
        public void UnknownActionGetsAnEmptyAnswer()
        {
            using (var c = new PortalClient())
            {
                c.SignIn(Parent, ParentPassword);
                c.Post("Ajax/CoreAPI_Ajax.ashx", ("action", "nothing"));
                Assert.Equal(200, (int)c.Status);
                Assert.Equal("", c.Html);
            }
        }
    }
}
