using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// Job W3 of the community portal: Desire2Learn sign-on. D2L opens signon.aspx?guid=...&amp;username=..., which hands on
    /// to SignOn/D2LSignOnPage.aspx (config of 013_RenvivikDatabase/sql/71_signon.sql); the page asks D2L's GUID web service
    /// (the D2LWebServiceV2 proxy) whether the guid is good, then signs the member in. The D2L server is not part of the
    /// product: the test plays its GUID service on the address the config names (127.0.0.1:18096).
    /// </summary>
    public class D2LJobTests
    {
        const string GuidServiceUrl = "http://127.0.0.1:18096/d2l/";
        const string GoodGuid = "3f2b6c1e-9d4a-4e8b-a7c5-0d1e2f3a4b5c";

        /// <summary>D2L's GUID web service (SOAP): answers ValidateGuid with OK for the good guid of the school's institute, else INVALID_GUID.</summary>
        sealed class D2LGuidService : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public string LastRequest;
            public int Calls;

            public D2LGuidService()
            {
                listener.Prefixes.Add(GuidServiceUrl);
                listener.Start();
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext ctx;
                        try { ctx = listener.GetContext(); } catch { return; }
                        using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) LastRequest = reader.ReadToEnd();
                        Calls++;
                        var reply = LastRequest.Contains("<GuidValue>" + GoodGuid + "</GuidValue>") && LastRequest.Contains("<InstitutionCode>RENVIVIK</InstitutionCode>") ? "OK" : "INVALID_GUID";
                        var body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                            "<ValidateGuidResponse xmlns=\"http://desire2learn.com/\"><ValidateGuidResult>" + reply + "</ValidateGuidResult></ValidateGuidResponse></soap:Body></soap:Envelope>");
                        ctx.Response.ContentType = "text/xml; charset=utf-8";
                        ctx.Response.OutputStream.Write(body, 0, body.Length);
                        ctx.Response.Close();
                    }
                });
            }

            public void Dispose() { listener.Stop(); listener.Close(); }
        }

        [Fact]
        public void W3_D2LSignOnWithAGoodGuidSignsTheParentInAndOpensTheAskedPage()
        {
            using (var d2l = new D2LGuidService())
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + GoodGuid + "&username=1001&page=docs.aspx");
                Assert.Equal("docs.aspx", c.Page);
                Assert.Contains("CurrentUserID: 1001", c.Html);
                // what the portal asked D2L: the guid for single sign-on, its institute and key, the user
                Assert.Equal(1, d2l.Calls);
                Assert.Contains("<GuidType>SSO</GuidType>", d2l.LastRequest);
                Assert.Contains("<KeyValue>D2L_SSO</KeyValue>", d2l.LastRequest);
                Assert.Contains("<UserName>1001</UserName>", d2l.LastRequest);
                Assert.Contains("<IdentityInfo>renvivik-d2l-key</IdentityInfo>", d2l.LastRequest);
            }
        }

        [Fact]
        public void W3_UserNameThatIsALoginNameSignsInItsMember()
        {
            using (var d2l = new D2LGuidService())
            using (var c = new PortalClient())
            {
                // D2L may pass the network login name instead of the community ID
                c.Get("signon.aspx?guid=" + GoodGuid + "&username=jcitizen");
                Assert.Equal("intro.aspx", c.Page);
                Assert.Contains("CurrentUserID: 1001", c.Html);
            }
        }

        [Fact]
        public void W3_GuidD2LDoesNotValidateIsRefused()
        {
            using (var d2l = new D2LGuidService())
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + Guid.NewGuid() + "&username=1001");
                Assert.Equal(1, d2l.Calls);
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("D2L Web service validation was not OK", c.Html);
                Assert.Contains("responseCode: INVALID_GUID", c.Html);
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void W3_SignOnWithoutAGuidIsRefusedWithoutAskingD2L()
        {
            using (var d2l = new D2LGuidService())
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?username=1001");
                Assert.Equal(0, d2l.Calls);
                // the page throws before its own error handling (error code 1): the host answers with the error
                Assert.Equal(500, (int)c.Status);
                Assert.Contains("SignOn failure : D2L query string parameters where not passed.", c.Html);
                c.Get("intro.aspx");
                Assert.Equal("login.aspx", c.Page);
            }
        }

        [Fact]
        public void W3_PageOutsideThePortalIsNotFollowedAfterSignOn()
        {
            using (var d2l = new D2LGuidService())
            using (var c = new PortalClient())
            {
                c.Get("signon.aspx?guid=" + GoodGuid + "&username=1001&page=" + Uri.EscapeDataString("//elsewhere.example/x"));
                Assert.Equal("127.0.0.1", c.Url.Host);
                Assert.Equal("intro.aspx", c.Page);
            }
        }
    }
}
