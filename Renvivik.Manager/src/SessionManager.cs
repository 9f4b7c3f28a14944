/*
 * Wraps the ASP.NET session of the current request as a typed session model plus raw keyed values.
 * The Model getter still works outside a request because it returns a fresh model. Clear, Abandon
 * and IsSessionExpired read HttpContext.Current directly, so they need a live request and session.
 */
using Renvivik.Model;
using System.Web;
using System.Web.SessionState;

namespace Renvivik.Manager
{
    public static class SessionManager
    {
        public static SessionModel Model
        {
            get
            {
                // Without a request or session, each read yields a new SessionModel, so changes
                // made to it are not kept anywhere.
                if (HttpContext.Current == null || HttpContext.Current.Session == null)
                    return new SessionModel();
                else
                    return SessionInfo<MySession>.Current.Model;
            }
            set
            {
                SessionInfo<MySession>.Current.Model = value;
            }            
        }
        
        /// <summary>
        /// A user is logged in while the session model holds a user name.
        /// </summary>
        public static bool IsUserLoggedIn()
        {
            return !string.IsNullOrWhiteSpace(Model.UserName);
        }

        public static void Clear()
        {
            HttpContext.Current.Session.Clear();
        }

        public static void Abandon()
        {
            HttpContext.Current.Session.Abandon();
        }

        public static void Reload()
        {
            // Replaces the stored model with a new SessionModel instance, dropping every value
            // held in the old one.
            Model = new SessionModel();
        }

        /// <summary>
        /// Determines whether the current session has expired.
        /// </summary>
        /// <returns>Yes/No</returns>
        public static bool IsSessionExpired()
        {
            // A new session on a request that still carries the ASP.NET session cookie means the
            // browser had an earlier session the server no longer holds. A first visit sends no
            // such cookie, so it returns false.
            if (HttpContext.Current.Session.IsNewSession == true)
            {
                string cookie = HttpContext.Current.Request.Headers["Cookie"];
                
                if (!string.IsNullOrEmpty(cookie) && cookie.IndexOf("ASP.NET_SessionId") > -1)
                    return true;
            }

            return false;
        }

        public static object Get(string sessionKey)
        {
            HttpSessionState session = null;
            // Any failure while reaching the session, such as a missing HttpContext, yields null
            // instead of an exception.
            try
            {
                session = HttpContext.Current.Session;
                if (session == null)
                    return null;
                else
                    return session[sessionKey];
            }
            catch
            {
                return null;
            }
        }

        public static void Set(string sessionKey, object value)
        {
            HttpSessionState session = null;
            try
            {
                // Outside a session the value is dropped without notice; unlike Get, exceptions
                // reach the caller.
                session = HttpContext.Current.Session;
                if (session != null)
                    session[sessionKey] = value;
            }
            catch
            {
                throw;
            }
        }
    }
}
