namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Net;
    using System.Reflection;
    using System.Web;
    using System.Web.SessionState;
    using System.Security;
    using log4net;
    using Newtonsoft.Json;
    using Renvivik.Model;
    using Renvivik.Extensions;
    using Renvivik.CalnoNor.Manager;
    using System.Collections.Generic;

    /// <summary>
    /// IRequiresSessionState gives the handler read-write session access, which the signed-in check
    /// depends on.
    /// </summary>
    public abstract class SynHttpHandler : Ninject.Web.HttpHandlerBase, IRequiresSessionState
    {
        private const string ID_CHECK_CURRENTUSER = "CurrentUser";
        private const string ID_CHECK_SELECTEDTUSER = "SelectedUser";
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private HttpResponse _Response;
        private HttpRequest _request;
        private HttpSessionState _session;

        protected HttpResponse Response
        {
            get
            {
                return _Response;
            }
        }

        protected HttpRequest Request
        {
            get
            {
                return _request;
            }
        }

        protected HttpSessionState Session
        {
            get
            {
                return _session;
            }
        }

        /// <summary>
        /// One instance serves many requests, so the request, response and session fields are
        /// replaced at the start of each call.
        /// </summary>
        public override bool IsReusable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Initialises the handler from the request's context (Request, Response, Session) and refuses
        /// a caller that is not signed in to the portal or whose community IDs are not in focus.
        /// </summary>
        protected override void DoProcessRequest(HttpContext context)
        {
            _request = context.Request;
            _Response = context.Response;
            _session = context.Session;

            // A session with no logged-in user gets 401 before any community ID check.
            if (SynComPortSessionManager.Model.CurrentLoggedInUserID <= 0)
            {
                m_logger.WarnFormat("Request to {0} from {1} refused: not signed in.", _request.RawUrl, _request.UserHostAddress);
                throw new HttpException((int)HttpStatusCode.Unauthorized, "Not signed in.");
            }

            // the community IDs are in the request's params when they are a JSON object (admin.ashx sends plain values)
            if (Request["params"].IToString().TrimStart().StartsWith("{"))
            {
                CheckUserID(new AjaxResponse());
            }
        }

        /// <summary>
        /// Can only call this after the object has been initialised
        /// </summary> 
        private void CheckUserID(AjaxResponse returnData)
        {
            // check client supplied community IDs with those in focus in the portal session.
            bool blPassedChecks = true;

            var jsonReq = JsonConvert.DeserializeObject<Dictionary<string, object>>(Request["params"].IToString());
            // The comparison runs only when both keys are present. If either is missing, the
            // request passes.
            if (jsonReq.IContainsKey<string>(new object[] { ID_CHECK_CURRENTUSER, ID_CHECK_SELECTEDTUSER }))
            {
                // only make the full check if the user has supplied the integer key.
                bool matchCurrUser = SynComPortSessionManager.Model.IsValidFamilyCommunityMemberID(jsonReq[ID_CHECK_CURRENTUSER].IToInt());
                bool matchSelUser = SynComPortSessionManager.Model.IsValidFamilyCommunityMemberID(jsonReq[ID_CHECK_SELECTEDTUSER].IToInt());
                // Both IDs must be valid family members in the session. If either fails, the
                // request is rejected with an exception.
                if (!(matchCurrUser && matchSelUser))
                {
                    blPassedChecks = false;
                }
            }


            if (!blPassedChecks)
            {
                returnData.SetCode(HttpStatusCode.BadRequest);
                throw new Exception("Bad request. Cannot action request: security checks could not be passed. IP Address and current user have been logged.");
            }
        }
    }
}
