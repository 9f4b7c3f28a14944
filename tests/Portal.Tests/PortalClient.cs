using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace Portal.Tests
{
    /// <summary>
    /// A browser for the started portal: one cookie jar (one session), redirects followed by hand so the
    /// final address is known, and WebForms postbacks built from the page's own hidden fields and control names.
    /// </summary>
    public sealed class PortalClient : IDisposable
    {
        public static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("PORTAL_URL") ?? "http://127.0.0.1:8080/");
        readonly HttpClient http;
        public Uri Url { get; private set; }
        public string Html { get; private set; }
        public HttpStatusCode Status { get; private set; }
        /// <summary>The last answer's content headers (Content-Type, Content-Disposition), as text.</summary>
        public string ContentHeaders { get; private set; }

        public PortalClient()
        {
            http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false, UseCookies = true })
            { Timeout = TimeSpan.FromMinutes(5) };
            // a browser's user agent (the master page reads it)
            http.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (X11; Linux x86_64) Portal.Tests");
        }

        public PortalClient Get(string path) { return Send(HttpMethod.Get, new Uri(Root, path), null); }

        /// <summary>Opens a page as a link or script of another page does (the request names that page as its referrer).</summary>
        public PortalClient Get(string path, string referrer) { return Send(HttpMethod.Get, new Uri(Root, path), null, new Uri(Root, referrer)); }

        /// <summary>Posts a form of just these fields to the page (as another site's auto-posting form does, e.g. a SAML IdP's).</summary>
        public PortalClient Post(string path, params (string Field, string Value)[] fields)
        {
            return Send(HttpMethod.Post, new Uri(Root, path), new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Field, f.Value))));
        }

        /// <summary>Posts the current page's form back with the named fields (matched by the end of their control name) and the clicked button.</summary>
        public PortalClient PostBack(string button, params (string Field, string Value)[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Attr(m.Value, "name");
                if (name != null) form.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "")));
            }
            // a full control name (with '$') is taken as it is: the control need not be on the page as rendered
            foreach (var f in fields) form.Add(new KeyValuePair<string, string>(f.Field.Contains("$") ? f.Field : ControlName(f.Field), f.Value));
            form.Add(new KeyValuePair<string, string>(button.Contains("$") ? button : ControlName(button), "x"));
            var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
            var target = string.IsNullOrEmpty(action) ? Url : new Uri(Url, WebUtility.HtmlDecode(action));
            return Send(HttpMethod.Post, target, new FormUrlEncodedContent(form));
        }

        /// <summary>Posts the current page's form back as multipart/form-data with a file in the named upload field (an
        /// asp:FileUpload), the named fields and the clicked button.</summary>
        public PortalClient PostBackFile(string button, string fileField, string fileName, byte[] file, params (string Field, string Value)[] fields)
        {
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Attr(m.Value, "name");
                if (name != null) form.Add(new StringContent(WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "")), Quote(name));
            }
            foreach (var f in fields) form.Add(new StringContent(f.Value), Quote(f.Field.Contains("$") ? f.Field : ControlName(f.Field)));
            form.Add(new StringContent("x"), Quote(button.Contains("$") ? button : ControlName(button)));
            form.Add(new ByteArrayContent(file), Quote(fileField.Contains("$") ? fileField : ControlName(fileField)), Quote(fileName));
            var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
            var target = string.IsNullOrEmpty(action) ? Url : new Uri(Url, WebUtility.HtmlDecode(action));
            return Send(HttpMethod.Post, target, form);
        }

        // the web host reads a part's name and file name only in quotes
        static string Quote(string s) { return "\"" + s + "\""; }

        /// <summary>Posts the current page's form back as __doPostBack(target, argument) does (a grid's command, an auto-postback list).</summary>
        public PortalClient PostBackEvent(string target, string argument, params (string Field, string Value)[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Attr(m.Value, "name");
                if (name != null && name != "__EVENTTARGET" && name != "__EVENTARGUMENT") form.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "")));
            }
            form.Add(new KeyValuePair<string, string>("__EVENTTARGET", target.Contains("$") ? target : ControlName(target)));
            form.Add(new KeyValuePair<string, string>("__EVENTARGUMENT", argument));
            foreach (var f in fields) form.Add(new KeyValuePair<string, string>(f.Field.Contains("$") ? f.Field : ControlName(f.Field), f.Value));
            var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
            var targetUri = string.IsNullOrEmpty(action) ? Url : new Uri(Url, WebUtility.HtmlDecode(action));
            return Send(HttpMethod.Post, targetUri, new FormUrlEncodedContent(form));
        }

        /// <summary>An ASP.NET callback of the current page (WebForm_DoCallback: the form with __CALLBACKID / __CALLBACKPARAM, as a
        /// callback panel's PerformCallback sends it); returns the answer's text and stays on the page.</summary>
        public string Callback(string target, string argument, params (string Field, string Value)[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            foreach (Match m in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>", RegexOptions.IgnoreCase))
            {
                var name = Attr(m.Value, "name");
                if (name != null && name != "__EVENTTARGET" && name != "__EVENTARGUMENT") form.Add(new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(Attr(m.Value, "value") ?? "")));
            }
            foreach (var f in fields) form.Add(new KeyValuePair<string, string>(f.Field.Contains("$") ? f.Field : ControlName(f.Field), f.Value));
            form.Add(new KeyValuePair<string, string>("__CALLBACKID", target.Contains("$") ? target : ControlName(target)));
            form.Add(new KeyValuePair<string, string>("__CALLBACKPARAM", argument));
            var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase).Groups[1].Value;
            var targetUri = string.IsNullOrEmpty(action) ? Url : new Uri(Url, WebUtility.HtmlDecode(action));
            string page = Html; Uri url = Url;
            string answer = Send(HttpMethod.Post, targetUri, new FormUrlEncodedContent(form)).Html;
            Html = page; Url = url;
            return answer;
        }

        /// <summary>The full name of a rendered control whose name ends with $id (or is id), e.g. ctl00$ctl05$TextBoxUserName.</summary>
        public string ControlName(string id)
        {
            var names = Regex.Matches(Html, "(?<![-\\w])name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value)
                .Where(n => n == id || n.EndsWith("$" + id)).Distinct().ToList();
            if (names.Count == 0) throw new InvalidOperationException($"no control {id} on {Url}:\n{Html}");
            return names[0];
        }

        public bool HasControl(string id)
        {
            return Regex.IsMatch(Html, "(?<![-\\w])name=\"([^\"]*\\$)?" + Regex.Escape(id) + "\"");
        }

        PortalClient Send(HttpMethod method, Uri uri, HttpContent content, Uri referrer = null)
        {
            for (int hop = 0; hop < 10; hop++)
            {
                var req = new HttpRequestMessage(method, uri) { Content = content };
                req.Headers.Referrer = referrer;
                using (var resp = http.SendAsync(req).GetAwaiter().GetResult())
                {
                    Status = resp.StatusCode;
                    Url = uri;
                    Html = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    ContentHeaders = resp.Content.Headers.ToString();
                    int code = (int)resp.StatusCode;
                    if (code >= 300 && code < 400 && resp.Headers.Location != null)
                    {
                        uri = resp.Headers.Location.IsAbsoluteUri ? resp.Headers.Location : new Uri(uri, resp.Headers.Location);
                        method = HttpMethod.Get;
                        content = null;
                        continue;
                    }
                    return this;
                }
            }
            throw new InvalidOperationException("too many redirects from " + uri);
        }

        public string Page => Url.AbsolutePath.Split('/').Last().ToLowerInvariant();

        /// <summary>Signs in on login.aspx (or login.aspx?admin=1) with the login box's fields.</summary>
        public PortalClient SignIn(string user, string password, bool admin = false)
        {
            Get(admin ? "login.aspx?admin=1" : "login.aspx");
            return PostBack("loginButton", ("TextBoxUserName", user), ("textBox2", password));
        }

        static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : null;
        }

        public void Dispose() { http.Dispose(); }

        // ---- the machine around the portal: its database and its mail sink ----

        static readonly string RepoRoot = FindRoot();
        public static readonly string MailDir = Path.Combine(RepoRoot, ".build", "run", "portal", "mail", "new");

        static string FindRoot()
        {
            var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "Renvivik.sln"))) d = d.Parent;
            return d?.FullName ?? Directory.GetCurrentDirectory();
        }

        /// <summary>Runs SQL on the portal's MariaDB (as an administrator would in SQL Server Management Studio).</summary>
        public static string Sql(string sql)
        {
            var psi = new ProcessStartInfo("mariadb", "--batch --skip-column-names")
            { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
            using (var p = Process.Start(psi))
            {
                p.StandardInput.Write(sql);
                p.StandardInput.Close();
                var output = p.StandardOutput.ReadToEnd();
                var error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new InvalidOperationException(error);
                return output.Trim();
            }
        }

        public static string[] Mails() { return Directory.Exists(MailDir) ? Directory.GetFiles(MailDir) : new string[0]; }

        /// <summary>The first mail the sink takes after <paramref name="before"/> that <paramref name="match"/> accepts,
        /// waited for up to 10 s (null: none came).</summary>
        public static string NewMail(string[] before, Func<string, bool> match)
        {
            for (int i = 0; i < 50; i++)
            {
                string mail = Mails().Except(before).Select(File.ReadAllText).FirstOrDefault(match);
                if (mail != null) return mail;
                System.Threading.Thread.Sleep(200);
            }
            return null;
        }
    }
}
