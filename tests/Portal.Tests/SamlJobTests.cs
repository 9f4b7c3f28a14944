using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace Portal.Tests
{
    /// <summary>
    /// The community portal: SAML single sign-on and single log-out (login mode 14) through login.aspx and
    /// logout.aspx (Renvivik.Manager.Saml's SamlLoginManager / SamlLogoutManager). The school's SAML config is a second config file beside the
    /// portal's SynCommPortal.xml (the portal loads it for one session with ?cfg=, so the shared database and the other sessions
    /// stay in their own login mode): she signs on and off through the SAML identity provider stand-in (stubs/SamlIdP) with the
    /// SamlIdP.xml that start-portal.sh writes; for the refused answers the test plays the identity provider with its own config,
    /// naming the certificate of the test's signing key, and signs them with System.Security.Cryptography.Xml.
    /// </summary>
    public class SamlJobTests : IDisposable
    {
        const string Cfg = "PortalTestsSaml";
        const string ParentNameID = "jcitizen";   // Community.NetworkLoginName of parent 1001
        // The IdP's signing key and certificate (made for these tests only: CN=Portal.Tests SAML IdP).
        static readonly X509Certificate2 IdpKey = new X509Certificate2(Convert.FromBase64String(
            "MIIJYQIBAzCCCScGCSqGSIb3DQEHAaCCCRgEggkUMIIJEDCCA8cGCSqGSIb3DQEHBqCCA7gwggO0AgEAMIIDrQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIwsuwAVKW4csCAggAgIIDgJ8n845jTcq45VQELHLzuYyppECtAXsR+fMnfpIr9JYCmg2fX+ggL2R+vXLrMqKO61NV6GO1+1auOUdCgMEgddB7q7dJCRPmvA+mxunE7h/Pe5s8uxwmIsIE67TkjuZrObPLpr1DpXL3pmHhw+dhh6fbAr5Cd0tz51PBY5QPsET7JhaLXGWvzdma63x+drQIJ6mEWKG44TCReYXZs9l5lvoIN3F4ihVSE2bvRWd48+WHDoKeMaS3mVRV93DsZXPcIKcP3YA0hrLf6rAk7NeuOLpVVIFxuppipffNNTQioIliuEJJQGWHBetVlRSrUezPkgzK/eeD/9OpKAbix6tigMeJbO/XhwDrwp1xfVYXUeK35NosYMBHikfOxfivZGB8DvqKKMzdPI5CKgJ8sPW/VmqR+1XtOFVPKcS4NJfkEe16BNq4JmFWo2z/CeIIliUEaqAfK6Z9zflAY5YaO9RTiTb8L1fzKbDp3pN0gYQ8x04LzhxMOp7s0FikXKKK7IhxlCbEM+DorHmjV7bGGOB+MRRwCSCJhgma1dMFH8I8d66Xf6jJfj2Y1Io7y0QVU7jFJZTv1mbmXQ/alU6C/RDJ8/CeB7t43CINRHciOdPdM2kW12rzmy/2zmnGSGvl4DeSHQ179Ukf/i0Rgs/b9lyMXZwJE95LbUnIguDv5iZp9MoHYp6/Yi9fqfbk1IS4eKfPZ3WuhL2IqnKSSJe93ddZhA9TxZt0+o5EqhV3XT3LjtDoJ5VVsw/s524xHZ86FCQJ0PmFc4nh4PgKxEkfEbqRw9dEPGArdB7bi5L6SEFmldHg411YrrKmsz6ypWXuvzu4faNNO39EZ9ieK03G1oq20cdGZ8HbCBNXJVys0072MVUjyTha2PCPvlPjnOKcPP4T1M5yPT0YLfy8kq08j1qVUa8iA9Cx41ZDX6rLnNxdf7UBSUBzJa4x6LiRRxHUnQzqF5dDA1EJ+Rx/tNQ6y07ieGZ9giLL0kV9tn/nUOrCDwmwmIAJAAlSwOyqHX7qTm2Eef5p6kQx+AHaT9m1fZzMcwZ8IrgFyeNyw2JVs01h+ZN6dnFHBm4y0LPOcqVycMT6P0rb1o5TkftgBQtqjSH/Hw8fvauRYk57qwLzpXZ0kIymGUk9woF0PH0jc6MBniOrWnSTOU45Xjkk1dd4ETFbF+bJLnWCSqa5WBphGHFTmPETMIIFQQYJKoZIhvcNAQcBoIIFMgSCBS4wggUqMIIFJgYLKoZIhvcNAQwKAQKgggTuMIIE6jAcBgoqhkiG9w0BDAEDMA4ECDkd6ybXeXUiAgIIAASCBMjJmgiyt7Q3EY8PB/Q53TzRQWGpcjlBYLG/gs56KkMeet6P3zlqBQDRsgzEFld2X569/T+aNEIAkn8I8l4mr017ktUoB1aFe3in1nwx4olTqVBacWUjisMa/AMDJnRF1cPSadk/CdhemjrQxOkq8qlTZDUMS7v8e9k0Empd08uMY5UvOuUHBhmJL9uUDBd7nNYfWNA2NVCOou2tnkMjJpv6gHuIfSNBJSuhRzg1+iT5lPtULshn+xlQ/C+lvptl0S9BLRsgcuQ1vgfYxYxZ9ukQ3V06lbYHneaF8Zc08KkEsoxvrT4et3zdHT0jRLmO/xSnLzkr1fhxdRQPoq+ft01AvhRX6jsMnnSrfqfmqZAf9/pLRRksQ+uaUV40AQ4DMdFXKFeNV2WWzKfScRLuWH7Neml4Xt3Ssls7qleiWhcnZIgYeHdWPpGf5Wy027gJW8NMcyyyHvGEIp66R5jOylvInx1QNfCnEteJO9tYQERqr8tlkvUwGuA0ifRXqm5uzTS4vNjX+SlnatdhpU0ByzF3dwS3SBE20OLossBCIC8o3Vb+7TlhfOcKuoTLHz6wbxd21EAK5bxGFEUpvWuUrEYSz8AqLFHP1TZ0eTBucl/sizka3S//5B71fVxNVL6KCBDH3rOpqzeW+BAKd7aTvwrjuvMMTWT7KNR02bbMZLj1V5somUrUjKhxzqKmfyaDCSXxSRXmV+DoRQfTPwfgLunOjG1Xuwg7c+TDV1fvVExnq/rDhg/9FjMkcZRNdQNCaX0SKFpO3WbTppkjbqVkKr1qZ+KfHEj6Rxp7XO1x9TDS8NsmD3tVpVLUbF5vvnGFpa05Q0mfyHYHTXvvCDl2GSYxj6PDvPGTT0HvCu1OdgB0TZjPUq2ZQIVOIE2mntPT+q12vD4t+1N4UUYhFBLPNL4hAmKwUUsmnF+fT9Ea6HcA9gbSjik7oA2n6pBfwWiUkHw17YXX9CRq1iKclhUKSpYungxKcc3YcHlqI2eDUVLv1lk5rgICzOWZO+DA7BmTK513ObFTm3pIaLW/cNcGCS/YgDls0DkWzW+j1F0TjJanWE1Xbjg6rOWmA15sD+HbuGUo7PV98hQyHi2cSVbRUW4HNO5roRm/MSwiKwGKvz7DRx7xUiWlFPQ/H2aAzVmKmFtFFo1GDF1XfRYdLHuHp1wY5WuMmfyQEPXJvpREGZfuI+dtoAjvCJAzEw/65tKZLT7XndKlkcqUa8ksz16Oay90TDlx1iW2Jy6/FjOFR84XWtCpT/SDczgvvqIsgVd5HMdWDe1rnsuA/3PeRvrrBMvsurXM2aBMfiv9+wOtSfENcHc35jRjJ8bTQQVx6kmXfAspD49VRe+xO132p8Pqd+4TSqcNnvyMI/tcjFxmD82j2V3X451HVIkAA+8k3KgR8ZkxrHhdADr57z4x30dvM0QExa9OVTsGzomPZc4BlyBP6HrTE1AVyXMxBgdwSkD+RAi7/xs6O5xHB0r0lzfMXCLcfrsuoFiFwLZscOOqxQwzyqo1TIV9w4IWOgrKBG7vJ/szbNdCC13bmrsB5EuJh9JHjBZIWmkaB81ZZ2hIdNyODHJJnmwCmvNKkvzoHurhjq+Im3/tClaNWap3ekpu+QZ+tWzF48ELJ3IxJTAjBgkqhkiG9w0BCRUxFgQUAEFcvkuwpujtNr92m2RW9/r5sDIwMTAhMAkGBSsOAwIaBQAEFOG56bs6C+rsfhlAGj2lw+8o3eDvBAgL9gstoiVaGgICCAA="),
            "Portal.Tests", X509KeyStorageFlags.Exportable);
        const string IdpCfg = "SamlIdP";   // the config start-portal.sh writes, naming the IdP stand-in on 127.0.0.1:18097
        static readonly Uri IdpStandIn = new Uri("http://127.0.0.1:18097/");
        static string IdpAcs => new Uri(PortalClient.Root, "login.aspx?cfg=" + IdpCfg).ToString();
        readonly string configFile, certFile, siteDir;
        static string Idp(string path) { return new Uri(PortalClient.Root, "PortalTestsIdP/" + path).ToString(); }
        static string Acs => new Uri(PortalClient.Root, "login.aspx").ToString();

        /// <summary>The school switches its portal to SAML: the config file (as the config editor writes it) and the IdP's certificate.</summary>
        public SamlJobTests()
        {
            // the started instance's folders: 8080 is the portal of start-portal.sh, 808K the instance of devportal.sh K
            var root = Path.GetFullPath(Path.Combine(PortalClient.MailDir, "..", "..", "..", "..", ".."));
            int k = PortalClient.Root.Port - 8080;
            var configDir = Path.Combine(root, ".build", "run", k == 0 ? "portal" : "portal" + k, "config");
            siteDir = k == 0 ? Path.Combine(root, "Renvivik.CalnoNor.Web", "src") : Path.Combine(root, ".build", "site" + k);
            var xml = File.ReadAllText(Path.Combine(configDir, "SynCommPortal.xml"));
            foreach (var (name, value) in new[] {
                ("AuthenticationMode", "14"), ("SAMLLoginBinding", "REDIRECT"),
                ("SAMLLoginDestination", Idp("sso")), ("SAMLIDPUserHomePageUrl", Idp("")),
                ("SAMLLoginX509CertificatePath", "~/App_Data/" + Cfg + ".cer"), ("SAMLSPIssuer", Acs), ("SAMLClaimAttributeName", "NameID") })
                xml = Regex.Replace(xml, "<" + name + ">[^<]*</" + name + ">", "<" + name + ">" + WebUtility.HtmlEncode(value) + "</" + name + ">");
            configFile = Path.Combine(configDir, Cfg + ".xml");
            File.WriteAllText(configFile, xml);
            Directory.CreateDirectory(Path.Combine(siteDir, "App_Data"));
            certFile = Path.Combine(siteDir, "App_Data", Cfg + ".cer");
            File.WriteAllBytes(certFile, IdpKey.Export(X509ContentType.Cert));
        }

        public void Dispose()
        {
            File.Delete(configFile);
            File.Delete(certFile);
        }

        [Fact]
        public void UnsignedVisitGoesToTheIdPWithAnAuthnRequest_SheSignsOnThereAndIsSignedIn_LogoutSignsHerOutThereToo()
        {
            using (var c = new PortalClient())
            {
                c.Get("login.aspx?cfg=" + IdpCfg);
                var authn = SamlRequest(c);
                Assert.Equal("AuthnRequest", authn.DocumentElement.LocalName);
                Assert.Equal(IdpAcs, authn.DocumentElement.GetAttribute("AssertionConsumerServiceURL"));
                Assert.Equal(IdpAcs, authn.DocumentElement["Issuer", "urn:oasis:names:tc:SAML:2.0:assertion"].InnerText);

                // she gives the IdP her login name; its answer posts the signed Response to the assertion consumer by itself
                Submit(c, ("LoginName", ParentNameID));
                var sessionIndex = Regex.Match(Encoding.UTF8.GetString(Convert.FromBase64String(Hidden(c, "SAMLResponse"))), "SessionIndex=\"([^\"]+)\"").Groups[1].Value;
                Submit(c);
                Assert.Equal("intro.aspx", c.Page);
                Assert.Contains("CurrentUserID: 1001", c.Html);

                // single log-out: the portal ends her session and sends the IdP its LogoutRequest for her, signed with its key
                c.Get("logout.aspx?cfg=" + IdpCfg);
                var logout = SamlRequest(c);
                Assert.Equal("LogoutRequest", logout.DocumentElement.LocalName);
                Assert.Equal(new Uri(IdpStandIn, "slo").ToString(), logout.DocumentElement.GetAttribute("Destination"));
                Assert.Equal(ParentNameID, logout.DocumentElement["NameID", "urn:oasis:names:tc:SAML:2.0:assertion"].InnerText);
                Assert.Equal(sessionIndex, logout.DocumentElement["SessionIndex", "urn:oasis:names:tc:SAML:2.0:protocol"].InnerText);
                var signature = new SignedXml(logout);
                signature.LoadXml((XmlElement)logout.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0]);
                Assert.True(signature.CheckSignature(new X509Certificate2(Path.Combine(siteDir, "App_Data", IdpCfg + "-sp.pfx"), ""), true), "the LogoutRequest is not signed with the portal's key");
                // the IdP has ended her sign-on too; its answer posts the LogoutResponse back to the portal's logout page
                Submit(c);
                Assert.Equal("logout.aspx", c.Page);
                Assert.Contains("You have been logged out", c.Html);
                c.Get("intro.aspx");
                Assert.NotEqual("intro.aspx", c.Page);
            }
        }

        [Fact]
        public void LogOutStartedAtTheIdPEndsHerPortalSession()
        {
            using (var c = new PortalClient())
            {
                c.Get("login.aspx?cfg=" + IdpCfg);
                Submit(c, ("LoginName", ParentNameID));
                Submit(c);
                Assert.Contains("CurrentUserID: 1001", c.Html);

                // the IdP's page offers her the log-out; its LogoutRequest goes to the portal's logout page, whose
                // LogoutResponse comes back to the IdP
                c.Get(IdpStandIn.ToString());
                var signOut = Regex.Match(c.Html, "Signed in as " + ParentNameID + " to [^<]*<a href=\"([^\"]+)\">Sign out</a>");
                Assert.True(signOut.Success, "the IdP offers no log-out:\n" + c.Html);
                c.Get(new Uri(IdpStandIn, signOut.Groups[1].Value).ToString());
                Assert.Equal("LogoutRequest", Regex.Match(Encoding.UTF8.GetString(Convert.FromBase64String(Hidden(c, "SAMLRequest"))), "<samlp:(\\w+)").Groups[1].Value);
                Submit(c);
                Assert.Equal(new Uri(IdpStandIn, "slo").ToString(), c.Url.GetLeftPart(UriPartial.Path));
                Assert.Contains("The portal answered the log-out: Success.", c.Html);
                c.Get("intro.aspx");
                Assert.NotEqual("intro.aspx", c.Page);
            }
        }

        [Fact]
        public void SheLandsOnThePageSheAskedForBeforeSigningOn()
        {
            using (var c = new PortalClient())
            {
                c.Get("login.aspx?cfg=" + IdpCfg);
                // the page she asked for goes to the IdP as the relay state and comes back with the Response
                c.Get("docs.aspx?id=2001");
                var relayState = Uri.UnescapeDataString(Regex.Match(c.Url.Query, "[?&]RelayState=([^&]*)").Groups[1].Value);
                Assert.Equal("docs.aspx?id=2001", relayState);
                Submit(c, ("LoginName", ParentNameID));
                Submit(c);
                Assert.Equal("docs.aspx", c.Page);
                Assert.Contains("CurrentUserID: 1001", c.Html);
            }
        }

        [Fact]
        public void AddressWithAWordWithoutAValueStillGoesToTheIdP()
        {
            using (var c = new PortalClient())
            {
                c.Get("login.aspx?cfg=" + IdpCfg + "&kiosk");
                Assert.Equal("AuthnRequest", SamlRequest(c).DocumentElement.LocalName);
            }
        }

        [Fact]
        public void ResponseAlteredAfterSigningIsRefused()
        {
            using (var c = new PortalClient())
            {
                c.Get("login.aspx?cfg=" + Cfg);
                // signed for someone unknown, then the NameID is changed to the parent's
                c.Post("login.aspx", ("SAMLResponse", IdpResponse("nobody", null, IdpKey.GetRSAPrivateKey(), ParentNameID)), ("RelayState", ""));
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("Error SAML212", c.Html);
                c.Get("intro.aspx");
                Assert.NotEqual("intro.aspx", c.Page);
            }
        }

        [Fact]
        public void ResponseSignedWithAKeyTheConfigDoesNotHoldIsRefused()
        {
            using (var c = new PortalClient())
            using (var otherKey = RSA.Create())
            {
                otherKey.KeySize = 2048;
                c.Get("login.aspx?cfg=" + Cfg);
                c.Post("login.aspx", ("SAMLResponse", IdpResponse(ParentNameID, null, otherKey, null)), ("RelayState", ""));
                Assert.Equal("login.aspx", c.Page);
                Assert.Contains("Error SAML212", c.Html);
                c.Get("intro.aspx");
                Assert.NotEqual("intro.aspx", c.Page);
            }
        }

        [Fact]
        public void LogoutResponseNotSignedByTheIdPIsRefused()
        {
            using (var c = new PortalClient())
            {
                // a LogoutResponse (Success) posted to the portal's logout page by someone other than the IdP: it carries no signature
                var logoutResponse = "<samlp:LogoutResponse xmlns:samlp=\"urn:oasis:names:tc:SAML:2.0:protocol\" xmlns:saml=\"urn:oasis:names:tc:SAML:2.0:assertion\" ID=\"_x\" Version=\"2.0\"" +
                    " IssueInstant=\"" + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ") + "\"><saml:Issuer>" + Idp("") + "</saml:Issuer>" +
                    "<samlp:Status><samlp:StatusCode Value=\"urn:oasis:names:tc:SAML:2.0:status:Success\"/></samlp:Status></samlp:LogoutResponse>";
                c.Post("logout.aspx?cfg=" + IdpCfg, ("SAMLResponse", Convert.ToBase64String(Encoding.UTF8.GetBytes(logoutResponse))), ("RelayState", ""));
                Assert.Equal("logout.aspx", c.Page);
                Assert.Contains("Signature of logout response could not be verified", c.Html);
                Assert.DoesNotContain("You have been logged out", c.Html);
            }
        }

        /// <summary>The SAMLRequest the portal redirected the browser to the IdP with (HTTP-Redirect binding: deflated, base64).</summary>
        static XmlDocument SamlRequest(PortalClient c)
        {
            Assert.StartsWith(IdpStandIn.ToString(), c.Url.GetLeftPart(UriPartial.Path));
            var m = Regex.Match(c.Url.Query, "[?&]SAMLRequest=([^&]+)");
            Assert.True(m.Success, "no SAMLRequest in " + c.Url);
            using (var inflate = new DeflateStream(new MemoryStream(Convert.FromBase64String(Uri.UnescapeDataString(m.Groups[1].Value))), CompressionMode.Decompress))
            using (var reader = new StreamReader(inflate, Encoding.UTF8))
            {
                var doc = new XmlDocument { PreserveWhitespace = true };
                doc.LoadXml(reader.ReadToEnd());
                return doc;
            }
        }

        /// <summary>Submits the IdP's page's form (its sign-in form, its self-posting answer) with its hidden fields and these, as the browser does.</summary>
        static void Submit(PortalClient c, params (string Field, string Value)[] fields)
        {
            var form = Regex.Matches(c.Html, "<input type=\"hidden\" name=\"([^\"]*)\"").Cast<Match>().Select(m => (m.Groups[1].Value, Hidden(c, m.Groups[1].Value)));
            c.Post(new Uri(c.Url, WebUtility.HtmlDecode(Regex.Match(c.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value)).ToString(), form.Concat(fields).ToArray());
        }

        static string Hidden(PortalClient c, string name)
        {
            return WebUtility.HtmlDecode(Regex.Match(c.Html, "<input type=\"hidden\" name=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value);
        }

        /// <summary>The IdP's Response (HTTP-POST binding): the Response element signed (enveloped signature after its Issuer).</summary>
        static string IdpResponse(string nameID, string inResponseTo, RSA key, string nameIDAfterSigning)
        {
            string id = "_" + Guid.NewGuid().ToString("N"), now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            var doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml("<samlp:Response xmlns:samlp=\"urn:oasis:names:tc:SAML:2.0:protocol\" xmlns:saml=\"urn:oasis:names:tc:SAML:2.0:assertion\" ID=\"" + id +
                "\" Version=\"2.0\" IssueInstant=\"" + now + "\" Destination=\"" + Acs + "\"" + (inResponseTo == null ? "" : " InResponseTo=\"" + inResponseTo + "\"") + ">" +
                "<saml:Issuer>" + Idp("") + "</saml:Issuer>" +
                "<samlp:Status><samlp:StatusCode Value=\"urn:oasis:names:tc:SAML:2.0:status:Success\"/></samlp:Status>" +
                "<saml:Assertion ID=\"_a" + id + "\" Version=\"2.0\" IssueInstant=\"" + now + "\"><saml:Issuer>" + Idp("") + "</saml:Issuer>" +
                "<saml:Subject><saml:NameID Format=\"urn:oasis:names:tc:SAML:2.0:nameid-format:persistent\">" + nameID + "</saml:NameID></saml:Subject>" +
                "<saml:AuthnStatement AuthnInstant=\"" + now + "\" SessionIndex=\"PortalTests-session\"/></saml:Assertion></samlp:Response>");
            var signed = new SignedXml(doc) { SigningKey = key };
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signed.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
            var reference = new Reference("#" + id) { DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256" };
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            reference.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(reference);
            signed.ComputeSignature();
            doc.DocumentElement.InsertAfter(doc.ImportNode(signed.GetXml(), true), doc.DocumentElement.FirstChild);
            if (nameIDAfterSigning != null)
                doc.GetElementsByTagName("NameID", "urn:oasis:names:tc:SAML:2.0:assertion")[0].InnerText = nameIDAfterSigning;
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
        }
    }
}
