// Stand-in for the Core API's token server (outside service, can't be had here): a plain HttpListener on 127.0.0.1 for
// the portal's token request (Renvivik.CalnoNor.Web Ajax/CoreAPI_Ajax.ashx, action getAPIToken):
//   POST /Token, form grant_type=password and additional={"Token": the member's token key encrypted with the product's
//   common key (RenvivikEncryptUtils, RenvivikCommon.CommonEncryptionKey), "UserID": the member's id, ...}
//   (or the OAuth fields username = member id, password = the encrypted key):
//   the key is decrypted and checked against the member's key in the database (dbo.CommunityTokenKeys, what
//   dbo.spsReqTokenKey hands the portal); a match answers a new bearer token as OAuth does:
//   {"access_token":"…","token_type":"bearer","expires_in":3600}; anything else is refused with status 400 and the
//   OAuth error JSON {"error":"unsupported_grant_type"|"invalid_grant","error_description":"…"}.
// The Core API's other calls are not answered (404).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using Renvivik.Common;
using Renvivik.Utilities;

namespace CoreApi.StandIn
{
    public sealed class CoreApiTokenServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly JavaScriptSerializer _json = new JavaScriptSerializer();
        private readonly string _connection;

        public string Address { get; }

        public CoreApiTokenServer(int port, string connection)
        {
            _connection = connection;
            Address = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Address);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }   // stopped
                try
                {
                    string body;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    if (ctx.Request.Url.AbsolutePath.Equals("/Token", StringComparison.OrdinalIgnoreCase) && ctx.Request.HttpMethod == "POST")
                        Token(ctx, HttpUtility.ParseQueryString(body));
                    else
                    {
                        ctx.Response.StatusCode = 404;
                        Write(ctx, "text/plain", "Error: " + ctx.Request.Url.AbsolutePath + " is not answered by the Core API stand-in");
                    }
                }
                catch (Exception ex)
                {
                    ctx.Response.StatusCode = 500;
                    try { Write(ctx, "text/plain", "Error: " + ex.Message); } catch (Exception) { }
                }
                ctx.Response.Close();
            }
        }

        private void Token(HttpListenerContext ctx, System.Collections.Specialized.NameValueCollection form)
        {
            if (form["grant_type"] != "password")
            {
                Refuse(ctx, "unsupported_grant_type", "The grant type is not supported.");
                return;
            }
            var additional = string.IsNullOrEmpty(form["additional"]) ? new Dictionary<string, object>() : _json.Deserialize<Dictionary<string, object>>(form["additional"]);
            string user = form["username"] ?? (additional.TryGetValue("UserID", out object u) ? Convert.ToString(u) : null);
            string sentKey = form["password"] ?? (additional.TryGetValue("Token", out object t) ? Convert.ToString(t) : null);
            string key;
            try { key = RenvivikEncryptUtils.Decrypt(sentKey, RenvivikCommon.CommonEncryptionKey); }
            catch (Exception) { key = null; }   // not encrypted with the common key
            if (!int.TryParse(user, out int id) || key == null || !string.Equals(key, StoredKey(id), StringComparison.OrdinalIgnoreCase))
            {
                Refuse(ctx, "invalid_grant", "The user name or token key is incorrect.");
                return;
            }
            byte[] token = new byte[32];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(token);
            Write(ctx, "application/json", _json.Serialize(new Dictionary<string, object>
            {
                { "access_token", Convert.ToBase64String(token).TrimEnd('=').Replace('+', '-').Replace('/', '_') },
                { "token_type", "bearer" },
                { "expires_in", 3600 }
            }));
        }

        /// <summary>The member's token key in the database, or null.</summary>
        private string StoredKey(int id)
        {
            using (var conn = new SqlConnection(_connection))
            using (var cmd = new SqlCommand("SELECT TokenKey FROM dbo.CommunityTokenKeys WHERE ID = @ID", conn))
            {
                cmd.Parameters.AddWithValue("@ID", id);
                conn.Open();
                return cmd.ExecuteScalar()?.ToString();
            }
        }

        private void Refuse(HttpListenerContext ctx, string error, string description)
        {
            ctx.Response.StatusCode = 400;
            Write(ctx, "application/json", _json.Serialize(new Dictionary<string, object> { { "error", error }, { "error_description", description } }));
        }

        private static void Write(HttpListenerContext ctx, string contentType, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            ctx.Response.ContentType = contentType + "; charset=utf-8";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
