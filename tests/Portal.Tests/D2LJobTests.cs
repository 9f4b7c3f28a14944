using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: Desire2Learn sign-on. D2L opens signon.aspx?guid=...&amp;username=..., which hands on
    /// to SignOn/D2LSignOnPage.aspx (config of Renvivik.Database/sql/71_signon.sql); the page asks D2L's GUID web service
    /// (the D2LWebServiceV2 proxy) whether the guid is good, then signs the member in. The D2L server is not part of the
    /// product: its GUID service is the D2L stand-in (stubs/D2L, started by start-portal.sh) on the address the config
    /// names; the test gets a guid from it as D2L does for its user, and the stand-in answers OK only for a guid it issued
    /// to that user, once, for the school's institution code and key.
    /// </summary>
    public class D2LJobTests
    {
        /// <summary>A guid D2L issues for its user (the stand-in's GenerateExpiringGuid, beside the address the config names).</summary>
        static string IssueGuid(string userName)
        {
            string service = PortalClient.Sql("SELECT Value FROM renvivik_dbo.Config WHERE Key1 = 'CommunityPortal' AND Key2 = 'Authentication' " +
                "AND Key3 = 'SingleSignOn' AND Key4 = 'WebServiceURL';");
            using (var web = new WebClient())
                return Regex.Match(web.DownloadString(service + "/GenerateExpiringGuid?UserName=" + Uri.EscapeDataString(userName)), "[0-9a-f-]{36}").Value;
        }

        [Fact]
        public void D2LSignOnWithAGoodGuidSignsTheParentInAndOpensTheAskedPage()
        {
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + IssueGuid("1001") + "&username=1001&page=docs.aspx");
                Assert.Equal("docs.aspx", c.Page);
                Assert.Contains("CurrentUserID: 1001", c.Html);
            }
        }

        [Fact]
        public void UserNameThatIsALoginNameSignsInItsMember()
        {
            using (var c = new PortalClient())
            {
                // D2L may pass the network login name instead of the community ID
                c.Get("signon.aspx?guid=" + IssueGuid("jcitizen") + "&username=jcitizen");
                Assert.Equal("intro.aspx", c.Page);
                Assert.Contains("CurrentUserID: 1001", c.Html);
            }
        }

        [Fact]
        public void GuidD2LDoesNotValidateIsRefused()
        {
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + Guid.NewGuid() + "&username=1001");
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("D2L Web service validation was not OK", c.Html);
                Assert.Contains("responseCode: INVALID_GUID", c.Html);
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void GuidIssuedForAnotherUserDoesNotSignInTheUserNamed()
        {
            using (var c = new PortalClient())
            {
                // the user name is the query's: the portal must ask D2L for that user, not take the guid alone
                c.Get("signon.aspx?guid=" + IssueGuid("2001") + "&username=1001");
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("responseCode: INVALID_GUID", c.Html);
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void GuidSignsInOnceOnly()
        {
            string guid = IssueGuid("1001");
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + guid + "&username=1001");
                Assert.Contains("CurrentUserID: 1001", c.Html);
            }
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + guid + "&username=1001");
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("responseCode: INVALID_GUID", c.Html);
            }
        }

        [Fact]
        public void SignOnWithoutAGuidIsRefused()
        {
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?username=1001");
                // the page throws before its own error handling (error code 1): the host answers with the error
                Assert.Equal(500, (int)c.Status);
                Assert.Contains("SignOn failure : D2L query string parameters where not passed.", c.Html);
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void PageOutsideThePortalIsNotFollowedAfterSignOn()
        {
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + IssueGuid("1001") + "&username=1001&page=" + Uri.EscapeDataString("//elsewhere.example/x"));
                Assert.Equal("127.0.0.1", c.Url.Host);
                Assert.Equal("intro.aspx", c.Page);
            }
        }
    }
}
