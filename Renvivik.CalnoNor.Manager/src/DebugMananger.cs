/*
 * Writes diagnostic text for the portal. AddMessage and AddErrorMessage build a multi-line block
 * with a title, the logged-in user id and the selected community id from
 * SynComPortSessionManager.Model, plus the message or exception details. They send it to log4net
 * at Debug or Error level, then to Trace. Debug sends only to Trace. Trace writes to
 * System.Diagnostics.Debug only while debugging is enabled for the current HTTP request, so each
 * path needs HttpContext.Current and the session model.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using Renvivik.Extensions;

using log4net;

namespace Renvivik.CalnoNor.Manager
{
    public static class DebugMananger
    {

        public enum MsgDataType
        {
            json=1,
            str=2
        }

        public static bool IsDebugOn
        {
            get
            {
               // Reflects the debug setting of the current ASP.NET application for this request.
               return HttpContext.Current.IsDebuggingEnabled;
            }
        }

        /// <summary>
        /// The logger is named after this class's type.
        /// </summary>
        static private readonly ILog l4net = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        public static void AddMessage(string message,
                                      string title = "Debug Message: No Title")
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(StringX.IFormat("\t\t Message Title : {0}", title));
            sb.AppendLine(StringX.IFormat("\t\t CurrentLoggedInUserID : {0}", SynComPortSessionManager.Model.CurrentLoggedInUserID));
            sb.AppendLine(StringX.IFormat("\t\t SelectedCommunityID : {0}", SynComPortSessionManager.Model.SelectedCommunityID));
            sb.AppendLine(StringX.IFormat("\t\t Message : {0}", message));

            l4net.Debug(sb.ToString());

            // The StringBuilder itself is traced; Debug.Write writes its ToString text.
            Trace(sb);
        }

        public static void AddErrorMessage(System.Exception exception,
                                           string title = "Exception Message: No Title",
                                           Dictionary<string, string> _params = null)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(StringX.IFormat("\t\t Message Title : {0}", title));
            sb.AppendLine(StringX.IFormat("\t\t Logged In UserID : {0}", SynComPortSessionManager.Model.CurrentLoggedInUserID));
            sb.AppendLine(StringX.IFormat("\t\t Selected Community ID : {0}", SynComPortSessionManager.Model.SelectedCommunityID));
            sb.AppendLine(StringX.IFormat("\t\t Message : {0}", exception.Message));
            sb.AppendLine(StringX.IFormat("\t\t Stack Trace : {0}", exception.StackTrace));

            // Each extra key and value pair adds one "key : value" line after the stack trace.
            if (_params != null)
            {
                foreach (KeyValuePair<string, string> m in _params)
                {
                    sb.AppendLine(StringX.IFormat("\t\t {0} : {1}", m.Key, m.Value));
                }
            }

            l4net.Error(sb.ToString());

            Trace(sb);
            
        }

        /// <summary>
        /// A non-empty nameSpace becomes a prefix, so Debug("x", "Pay") traces "Pay: x". This path
        /// skips log4net.
        /// </summary>
        public static void Debug(string message,string nameSpace = "")
        {
            if (!StringX.IIsNullOrEmpty(nameSpace,true))
            {
                nameSpace += ": ";
            }

            Trace(string.Format("{0}{1}", nameSpace, message));
        }

   
        static void Trace(object traceValue)
        {
            if (IsDebugOn)
            {
                System.Diagnostics.Debug.Write(traceValue);
            }
        }

    }
}
