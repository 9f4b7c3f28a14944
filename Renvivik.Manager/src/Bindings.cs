/*
 * Two bindings carry a set of name/value parameters to a target URL and read them back from a
 * later request. PostBinding.Bind turns the parameters into a hidden HTML form and registers
 * script on the current ASP.NET page that appends and submits that form in the browser; its Unbind
 * reads the posted form fields back. RedirectBinding puts the parameters into the query string and
 * redirects, and its Unbind reads the query string. PostBinding._Bind instead posts the parameters
 * from the server, passes the returned cookies on to the browser and redirects to a fixed address.
 */
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Interface;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.UI;

namespace Renvivik.Manager {
    public class PostBinding : BindingBase {

        public PostBinding() {
        }

        /// <summary>
        /// Posts bindingParams as a form-urlencoded body from the server and copies the cookies for
        /// ActionUrl into the current response before redirecting. It needs HttpContext.Current to
        /// be set.
        /// </summary>
        public void _Bind(string ActionUrl, Dictionary<string, string> bindingParams) {

            HttpClientHandler handler = new HttpClientHandler();
            // With automatic redirects off, a redirect answer from ActionUrl is not followed, so
            // the cookie container holds only what that first response set.
            handler.AllowAutoRedirect = false;

            using (HttpClient client = new HttpClient(handler)) {
                var content = new FormUrlEncodedContent(bindingParams);

                HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, ActionUrl);
                req.Content = content;
                req.Headers.Add("User-Agent", ".NET Framework Client");
                // Blocks until the response arrives; any cookies it sets land in
                // handler.CookieContainer, which is read below.
                var result = client.SendAsync(req).Result;
                var response = System.Web.HttpContext.Current.Response;

                // This is the redirect target for every call, whatever ActionUrl was.
                string url = "https://portal.example/events";
                int i = 0;

                CookieContainer c = handler.CookieContainer;
                // Only cookies the container would send back to ActionUrl are taken; cookies
                // scoped to other paths or domains are left out.
                var cookies = c.GetCookies(new Uri(ActionUrl)).Cast<Cookie>();

                foreach (var cookie in cookies) {
                    // Cookies are renamed by position: the prefix increment makes the first one
                    // "cookie1", the second "cookie2", and so on. Only value and expiry are
                    // carried over, not the original name, path or domain.
                    response.Cookies.Add(new System.Web.HttpCookie("cookie" + ++i) { Value = cookie.Value, Expires = cookie.Expires });
                }

                // Indexing Response.Cookies by a name that is not there creates that cookie, so
                // these two lines add it with a one-minute lifetime.
                System.Web.HttpContext.Current.Response.Cookies["TestCookie"].Value = "ok";
                System.Web.HttpContext.Current.Response.Cookies["TestCookie"].Expires = DateTime.Now.AddMinutes(1);
                // Redirect ends the response by throwing, so the using block disposes the client
                // while that exception unwinds.
                System.Web.HttpContext.Current.Response.Redirect(url);
            }
        }

        /// <summary>
        /// Depth-first search of the control tree for an HtmlForm. It stops at the first match and
        /// only descends into children that have controls of their own.
        /// </summary>
        private bool ServerSideFormExists(Control ctrl) {
            if (ctrl is System.Web.UI.HtmlControls.HtmlForm) {
                return true;
            }
            else {
                foreach (Control otherControl in ctrl.Controls) {
                    if (otherControl is System.Web.UI.HtmlControls.HtmlForm) {
                        return true;
                    }
                    else if (otherControl.HasControls()) {
                        if (ServerSideFormExists(otherControl)) {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a script that injects the form into the page body and submits it. When the
        /// current handler is a Page, it also registers that script there. The script text is
        /// returned on every path that does not throw.
        /// </summary>
        public override string Bind(string ActionUrl, Dictionary<string, string> bindingParams) {
            // The finished form gets an id with a timestamp suffix so the script can reach it as
            // document.<id>. The whole form HTML is JavaScript-string encoded so it fits inside
            // the double-quoted jQuery append call. The script then calls showLoadingPanel, which
            // is defined by the loadingSpinner block, and it expects jQuery on the page.
            string inputFields = "";

            // Each pair becomes one hidden input, with both name and value attribute-encoded. An
            // empty dictionary still yields a form with no inputs that posts to ActionUrl.
            foreach (KeyValuePair<string, string> param in bindingParams) {
                string name = HttpUtility.HtmlAttributeEncode(param.Key);
                string value = HttpUtility.HtmlAttributeEncode(param.Value);
                inputFields += "<input type='hidden' name='{0}' value='{1}' />".IFormat(name, value);
            }

            //Form Id
            string formId = "frmGenericPost" + DateTime.Now.IToTimestamp();

            //Form HTML Block
            string formBlock = "<form id='{0}' name='{0}' method='post' action='{1}'>{2}</form>".IFormat(formId, HttpUtility.HtmlAttributeEncode(ActionUrl), inputFields);

            //Inject HTML Block & Execute Form Submit
            string scriptContent = @"<script type='text/javascript'>$('body').append(""{0}"");document.{1}.submit();showLoadingPanel(); </script>".IFormat(HttpUtility.JavaScriptStringEncode(formBlock), formId);

            //Now get the Response Object & Inject the Form into the page
            if (HttpContext.Current != null && HttpContext.Current.CurrentHandler is System.Web.UI.Page) {
                // Outside a Page request, nothing is registered. On a Page that has no server-side
                // form anywhere in its control tree, the method throws instead of returning the
                // script.
                Page page = ((System.Web.UI.Page)HttpContext.Current.CurrentHandler);

                if (!ServerSideFormExists(page)) {
                    throw new Exception("Error: The page must contain a server side form tag.");
                }

                // The spinner CSS below uses :before to draw a semi-transparent white overlay over
                // the body. It uses :after to draw a centred 40px circle, made from embedded SVG
                // image data, that rotates once every 0.7 seconds.
                if (!page.ClientScript.IsClientScriptBlockRegistered("loadingSpinner")) {
                    // hard coded as a workaround
                    string loadingSpinnerSteamline = ".loading:after, .loading:before { " +
                                 "content: ''; " +
                                 "display: block; " +
                                 "position: absolute; " +
                                 "z-index: 10; } " +
                                     ".loading:before { " +
                                    "background: rgba(255, 255, 255, 0.6); left: 0; top: 0; width: 100%; height: 100%; } " +
                                 ".loading:after { " +
                                    "background: rgba(0, 0, 0, 0.2) url(data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0iVVRGLTgiIHN0YW5kYWxvbmU9Im5vIj8+CjwhLS0gQ3JlYXRlZCB3aXRoIElua3NjYXBlIChodHRwOi8vd3d3Lmlua3NjYXBlLm9yZy8pIC0tPgoKPHN2ZwogICB4bWxuczpkYz0iaHR0cDovL3B1cmwub3JnL2RjL2VsZW1lbnRzLzEuMS8iCiAgIHhtbG5zOmNjPSJodHRwOi8vY3JlYXRpdmVjb21tb25zLm9yZy9ucyMiCiAgIHhtbG5zOnJkZj0iaHR0cDovL3d3dy53My5vcmcvMTk5OS8wMi8yMi1yZGYtc3ludGF4LW5zIyIKICAgeG1sbnM6c3ZnPSJodHRwOi8vd3d3LnczLm9yZy8yMDAwL3N2ZyIKICAgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIgogICB4bWxuczpzb2RpcG9kaT0iaHR0cDovL3NvZGlwb2RpLnNvdXJjZWZvcmdlLm5ldC9EVEQvc29kaXBvZGktMC5kdGQiCiAgIHhtbG5zOmlua3NjYXBlPSJodHRwOi8vd3d3Lmlua3NjYXBlLm9yZy9uYW1lc3BhY2VzL2lua3NjYXBlIgogICBpZD0ic3ZnMzEyMiIKICAgdmVyc2lvbj0iMS4xIgogICBpbmtzY2FwZTp2ZXJzaW9uPSIwLjQ4LjUgcjEwMDQwIgogICB3aWR0aD0iMjQiCiAgIGhlaWdodD0iMjQiCiAgIHNvZGlwb2RpOmRvY25hbWU9ImxvYWRzb3VyY2UyLnN2ZyI+CiAgPG1ldGFkYXRhCiAgICAgaWQ9Im1ldGFkYXRhMzEyOCI+CiAgICA8cmRmOlJERj4KICAgICAgPGNjOldvcmsKICAgICAgICAgcmRmOmFib3V0PSIiPgogICAgICAgIDxkYzpmb3JtYXQ+aW1hZ2Uvc3ZnK3htbDwvZGM6Zm9ybWF0PgogICAgICAgIDxkYzp0eXBlCiAgICAgICAgICAgcmRmOnJlc291cmNlPSJodHRwOi8vcHVybC5vcmcvZGMvZGNtaXR5cGUvU3RpbGxJbWFnZSIgLz4KICAgICAgICA8ZGM6dGl0bGUgLz4KICAgICAgPC9jYzpXb3JrPgogICAgPC9yZGY6UkRGPgogIDwvbWV0YWRhdGE+CiAgPGRlZnMKICAgICBpZD0iZGVmczMxMjYiIC8+CiAgPHNvZGlwb2RpOm5hbWVkdmlldwogICAgIHBhZ2Vjb2xvcj0iI2ZmZmZmZiIKICAgICBib3JkZXJjb2xvcj0iIzY2NjY2NiIKICAgICBib3JkZXJvcGFjaXR5PSIxIgogICAgIG9iamVjdHRvbGVyYW5jZT0iMTAiCiAgICAgZ3JpZHRvbGVyYW5jZT0iMTAiCiAgICAgZ3VpZGV0b2xlcmFuY2U9IjEwIgogICAgIGlua3NjYXBlOnBhZ2VvcGFjaXR5PSIwIgogICAgIGlua3NjYXBlOnBhZ2VzaGFkb3c9IjIiCiAgICAgaW5rc2NhcGU6d2luZG93LXdpZHRoPSIxMTgyIgogICAgIGlua3NjYXBlOndpbmRvdy1oZWlnaHQ9IjcwOCIKICAgICBpZD0ibmFtZWR2aWV3MzEyNCIKICAgICBzaG93Z3JpZD0idHJ1ZSIKICAgICBpbmtzY2FwZTpzbmFwLWJib3g9InRydWUiCiAgICAgaW5rc2NhcGU6b2JqZWN0LW5vZGVzPSJ0cnVlIgogICAgIGlua3NjYXBlOnpvb209IjE2IgogICAgIGlua3NjYXBlOmN4PSI4Ljk3Nzk0NzciCiAgICAgaW5rc2NhcGU6Y3k9IjEwLjczMjQ3NiIKICAgICBpbmtzY2FwZTp3aW5kb3cteD0iNDgyIgogICAgIGlua3NjYXBlOndpbmRvdy15PSIxMjciCiAgICAgaW5rc2NhcGU6d2luZG93LW1heGltaXplZD0iMCIKICAgICBpbmtzY2FwZTpjdXJyZW50LWxheWVyPSJzdmczMTIyIgogICAgIHNob3dndWlkZXM9ImZhbHNlIgogICAgIGlua3NjYXBlOmd1aWRlLWJib3g9InRydWUiCiAgICAgaW5rc2NhcGU6b2JqZWN0LXBhdGhzPSJ0cnVlIgogICAgIGZpdC1tYXJnaW4tdG9wPSIwIgogICAgIGZpdC1tYXJnaW4tbGVmdD0iMCIKICAgICBmaXQtbWFyZ2luLXJpZ2h0PSIwIgogICAgIGZpdC1tYXJnaW4tYm90dG9tPSIwIj4KICAgIDxpbmtzY2FwZTpncmlkCiAgICAgICB0eXBlPSJ4eWdyaWQiCiAgICAgICBpZD0iZ3JpZDMxMzIiCiAgICAgICBlbXBzcGFjaW5nPSI1IgogICAgICAgdmlzaWJsZT0idHJ1ZSIKICAgICAgIGVuYWJsZWQ9InRydWUiCiAgICAgICBzbmFwdmlzaWJsZWdyaWRsaW5lc29ubHk9InRydWUiCiAgICAgICBvcmlnaW54PSItMTQ4cHgiCiAgICAgICBvcmlnaW55PSItMzU4cHgiIC8+CiAgICA8c29kaXBvZGk6Z3VpZGUKICAgICAgIG9yaWVudGF0aW9uPSItMC43MDcxMDY3OCwwLjcwNzEwNjc4IgogICAgICAgcG9zaXRpb249IjEyLDEyIgogICAgICAgaWQ9Imd1aWRlNDEwNSIgLz4KICA8L3NvZGlwb2RpOm5hbWVkdmlldz4KICA8cGF0aAogICAgIHN0eWxlPSJjb2xvcjojMDAwMDAwO2ZpbGw6I2ZmZmZmZjtmaWxsLW9wYWNpdHk6MTtmaWxsLXJ1bGU6bm9uemVybztzdHJva2U6bm9uZTtzdHJva2Utd2lkdGg6MTI7bWFya2VyOm5vbmU7dmlzaWJpbGl0eTp2aXNpYmxlO2Rpc3BsYXk6aW5saW5lO292ZXJmbG93OnZpc2libGU7ZW5hYmxlLWJhY2tncm91bmQ6YWNjdW11bGF0ZSIKICAgICBkPSJNIDEyIDAgTCAxMiA1IEMgMTUuODY1OTkzIDUgMTkgOC4xMzQwMDY3IDE5IDEyIEwgMjQgMTIgQyAyNCA1LjM3MjU4MyAxOC42Mjc0MTcgMCAxMiAwIHogIgogICAgIGlkPSJwYXRoMzk1NiIgLz4KICA8cGF0aAogICAgIGlua3NjYXBlOmNvbm5lY3Rvci1jdXJ2YXR1cmU9IjAiCiAgICAgc3R5bGU9Im9wYWNpdHk6MC40O2NvbG9yOiMwMDAwMDA7ZmlsbDojZmZmZmZmO2ZpbGwtb3BhY2l0eToxO2ZpbGwtcnVsZTpub256ZXJvO3N0cm9rZTpub25lO3N0cm9rZS13aWR0aDoxMjttYXJrZXI6bm9uZTt2aXNpYmlsaXR5OnZpc2libGU7ZGlzcGxheTppbmxpbmU7b3ZlcmZsb3c6dmlzaWJsZTtlbmFibGUtYmFja2dyb3VuZDphY2N1bXVsYXRlIgogICAgIGQ9Ik0gMTIsMCBDIDUuMzcyNTgzLDAgMCw1LjM3MjU4MyAwLDEyIGMgMCwzLjE4MjU5OCAxLjI0OTU2Myw2LjI0OTU2MyAzLjUsOC41IDIuMjUwNDM3LDIuMjUwNDM3IDUuMzE3NDAyLDMuNSA4LjUsMy41IDMuMTgyNTk4LDAgNi4yNDk1NjMsLTEuMjQ5NTYzIDguNSwtMy41IEMgMjIuNzUwNDM3LDE4LjI0OTU2MyAyNCwxNS4xODI1OTggMjQsMTIgbCAtNSwwIGMgMCwzLjg2NTk5MyAtMy4xMzQwMDcsNyAtNyw3IEMgOC4xMzQwMDY4LDE5IDUsMTUuODY1OTkzIDUsMTIgNSw4LjEzNDAwNjcgOC4xMzQwMDY4LDUgMTIsNSB6IgogICAgIGlkPSJwYXRoMzE3NCIKICAgICBzb2RpcG9kaTpub2RldHlwZXM9ImNjY2NjY2NjY2NjIiAvPgo8L3N2Zz4K) 50% 50% no-repeat; left: 50%; top: 50%; margin: -20px 0 0 -20px; width: 40px; height: 40px; border-radius: 50%; -webkit-animation: rotate 0.7s linear infinite; -moz-animation: rotate 0.7s linear infinite; -ms-animation: rotate 0.7s linear infinite; animation: rotate 0.7s linear infinite; } " +
                                  "@-webkit-keyframes rotate { from { -webkit-transform: rotate(0deg); } to { -webkit-transform: rotate(360deg); } } " +
                                  "@-moz-keyframes rotate { from { -moz-transform: rotate(0deg); } to { -moz-transform: rotate(360deg); } } " +
                                  "@-ms-keyframes rotate { from { -ms-transform: rotate(0deg); } to { -ms-transform: rotate(360deg); } } " +
                                  "@keyframes rotate { from { transform: rotate(0deg); } to { transform: rotate(360deg); } }";


                    // showLoadingPanel appends a new style element holding the spinner CSS to
                    // head, then adds the loading classes to body so the overlay and spinner show
                    // while the form submits.
                    string script = @"<script type='text/javascript'>function showLoadingPanel() {{ var cssrules =  $(""<style type='text/css'> </style>"").appendTo(""head""); cssrules.append(""{0}""); $('body').addClass(""panel-body contain loading""); }}</script>".IFormat(loadingSpinnerSteamline);
                    // Passing false for addScriptTags emits the string as it stands, since it
                    // already carries its own script tags.
                    page.ClientScript.RegisterClientScriptBlock(page.GetType(), "loadingSpinner", script, false);
                }

                if (!page.ClientScript.IsClientScriptBlockRegistered("formScript")) {
                    // scriptContent also contains its own script tags, hence false here too. Its
                    // call to showLoadingPanel relies on the loadingSpinner block being on the
                    // page.
                    page.ClientScript.RegisterClientScriptBlock(page.GetType(), "formScript", scriptContent, false);
                }
            }
            return scriptContent;
        }

        /// <summary>
        /// Copies every posted form field into a new dictionary, and an empty form gives an empty
        /// dictionary. Dictionary.Add throws if the key sequence yields a repeated or null key.
        /// </summary>
        public override Dictionary<string, string> Unbind(ISynHttpRequest request) {
            Dictionary<string, string> result = new Dictionary<string, string>();

            foreach (string key in request.Form.Keys) {
                result.Add(key, request.Form[key]);
            }

            return result;
        }
    }

    public class RedirectBinding : BindingBase {

        /// <summary>
        /// Adds the parameters to ActionUrl as query parameters, redirects there and returns the
        /// built URL. A null bindingParams, the default, is passed unchanged to AddUrlQueryParams.
        /// </summary>
        public override string Bind(string ActionUrl, Dictionary<string, string> bindingParams = null) {
            string parameterisedUrl = ActionUrl.AddUrlQueryParams(bindingParams);
            PageManager.Redirect(parameterisedUrl, true);
            return parameterisedUrl;
        }

        /// <summary>
        /// Mirrors Bind by reading the parameters from the query string rather than the form. An
        /// empty query string gives an empty dictionary, and a repeated or null key makes Add
        /// throw.
        /// </summary>
        public override Dictionary<string, string> Unbind(ISynHttpRequest request) {
            Dictionary<string, string> result = new Dictionary<string, string>();

            foreach (string key in request.QueryString.Keys) {
                result.Add(key, request.QueryString[key]);
            }

            return result;
        }
    }

}
