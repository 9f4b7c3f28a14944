/*
 * Session heartbeat endpoint: each request stores the current time in the session under
 * "HeartBeat", without running the base processing or writing a body.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Newtonsoft.Json;
using Renvivik.Common.Database;

namespace Renvivik.CalnoNor.Web
{
    public class SessionHeartbeat_Ajax : SynHttpHandler
    {

        protected override void DoProcessRequest(HttpContext context)
        {
            context.Session["HeartBeat"] = DateTime.Now;
        }
    }
}
