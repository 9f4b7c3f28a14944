/*
 * Starts log4net and logs application start, logs the innermost exception of any unhandled request
 * error, supplies Ninject with a plain kernel, and marks every response as not to be cached by the
 * browser.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Authentication;
using System.Web;
using System.Web.SessionState;
using log4net;
using log4net.Config;
using Ninject;
using Ninject.Web;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
    public class Global : NinjectHttpApplication
    {
        public const string __LOG4NET_PATH = "~/log4net.config";
        /// <summary>
        /// Both loggers are named from Global's full type name; the error logger appends
        /// "ApplicationError" with no separator, e.g.
        /// "Renvivik.CalnoNor.Web.GlobalApplicationError", so log4net.config can route fatal errors
        /// separately.
        /// </summary>
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly ILog errLogger = LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType + "ApplicationError");

        protected override void OnApplicationStarted()
        {
            // Configure log4net
            XmlConfigurator.ConfigureAndWatch(new FileInfo(Server.MapPath(__LOG4NET_PATH)));

            // Additional startup code
            _log.DebugFormat("Application started.");
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            Exception currentEx = Server.GetLastError();

            //  Go to inner-most error.
            while (currentEx.InnerException != null)
            {
                currentEx = currentEx.InnerException;
            }

            Exception ex = currentEx;

            errLogger.Fatal(@"Application_Error > unhandled error: {0}", ex);
        }

        protected override IKernel CreateKernel()
        {
            // No modules are loaded, so resolution depends on Ninject's implicit binding of
            // concrete types.
            return new StandardKernel();
        }

        protected void Application_BeginRequest()
        {
            // Server-only cacheability, an expiry in the past and no-store together keep browsers
            // and proxies from reusing a copy of any page.
            Response.Cache.SetCacheability(HttpCacheability.Server);
            Response.Cache.SetExpires(DateTime.UtcNow.AddHours(-1));
            Response.Cache.SetNoStore();
        }
    }
}
