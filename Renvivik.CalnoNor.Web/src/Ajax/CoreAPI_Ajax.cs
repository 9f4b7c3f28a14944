/*
 * Answers an AJAX request chosen by the action request value. getAPIURL returns the configured
 * core API URL as JSON with a single data field, and any unknown action ends with an empty
 * text/plain response. getAPIToken looks up the current user's token key and encrypts it onto the
 * session model. It then posts a password-grant form to the API's Token endpoint and writes the
 * returned access token, expiry and type back as JSON.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;
using Renvivik.Extensions;
using System.Net.Http;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Common;
using Renvivik.Database;

namespace Renvivik.CalnoNor.Web.Ajax
{
    public class CoreAPI_Ajax : SynHttpHandler
    {
        protected override void DoProcessRequest(HttpContext context)
        {
            base.DoProcessRequest(context);

            string action = Request["action"];

            switch (action)
            {
                // This case only leaves the switch; every other case returns, so the token request
                // below runs for getAPIToken alone.
                case "getAPIToken":
                    break;
                case "getAPIURL":
                    string apiUrlData = ConfigManager.GetCoreAPIURL();
                    context.Response.ContentType = "application/json";
                    string apiToken = JsonConvert.SerializeObject(new { data = apiUrlData });
                    context.Response.Write(apiToken);
                    return;
                default:
                    context.Response.ContentType = "text/plain";
                    return;
            }


            APIToken sToken = new APIToken();
            PortalSessionModel updRepo = SynComPortSessionManager.Model;
            string userToken = LoginManager.GetUserID().ToString();


            // Get Token Key
            string tokenkey = SynComPortDataAccessManager.GetCurrentUserTokenKey(userToken);
            // The encrypted key, not the raw one, is both kept on the session model and posted as
            // Token inside the additional field.
            updRepo.TokenKey = RenvivikEncryptUtils.EncryptEx(tokenkey, RenvivikCommon.CommonEncryptionKey);
            string apiUrl = ConfigManager.GetCoreAPIURL();

            using (HttpClient client = new HttpClient())
            {
                // Client
                client.BaseAddress = new Uri(apiUrl);
                // The relative path is resolved against BaseAddress, so a base URL without a
                // trailing slash has its last segment replaced by Token.
                var webMessage = new HttpRequestMessage(HttpMethod.Post, "Token");
                var postBody = new List<KeyValuePair<string, string>>();

                postBody.Add(new KeyValuePair<string, string>("grant_type", "password"));

                // Multi-tenant sessions add TenantCode, and both shapes carry the token, user ID
                // and impersonation flag as one JSON string.
                if (updRepo.MultiTenantFlag)
                {
                    var additionalData = new { Token = updRepo.TokenKey, TenantCode = updRepo.TenantCode, UserID = userToken, DisableUpdateAccessChecking = SecurityManager.IsAdminImpersonateForceShowAllPagesEnabled() };
                    postBody.Add(new KeyValuePair<string, string>("additional", additionalData.IToJSON()));
                }
                else
                {
                    var additionalData = new { Token = updRepo.TokenKey, UserID = userToken, DisableUpdateAccessChecking = SecurityManager.IsAdminImpersonateForceShowAllPagesEnabled() };
                    postBody.Add(new KeyValuePair<string, string>("additional", additionalData.IToJSON()));
                }

                var content = new FormUrlEncodedContent(postBody);
                webMessage.Content = content;
                var resHT = client.SendAsync(webMessage);

                // On a failed status nothing is filled in, and the caller still receives a
                // serialized APIToken holding default values.
                if (resHT.Result.IsSuccessStatusCode)
                {
                    var response = resHT.Result;
                    var dataObjects = JsonConvert.DeserializeObject<Dictionary<string, Object>>(response.Content.ReadAsStringAsync().Result);

                    sToken.AccessToken = dataObjects["access_token"].IToString("");
                    // expires_in counts seconds from now, so 3600 gives an Expiry one hour after
                    // this request, in server local time.
                    sToken.Expiry = DateTime.Now.AddSeconds(dataObjects["expires_in"].IToInt()); // expires_in;
                    sToken.Type = dataObjects["token_type"].IToString("");
                }
            }

            context.Response.ContentType = "application/json";
            string responseToken = JsonConvert.SerializeObject(sToken);
            context.Response.Write(responseToken);

        }
    }
}
