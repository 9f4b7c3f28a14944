/*
 * An HTTP handler that runs one of a fixed set of named server actions posted from the client and
 * always answers with a JSON object holding errorCode and errorMessage. DoProcessRequest reads the
 * action name and a JSON object of parameters from the request, adds the workstation name and a
 * false @PelnoVioFlag, and looks the action up in the static runAction table. Two entries pass the
 * parameters to SystemManager.InsertMessage; the third converts a JSON preference value to XML and
 * records the submitter before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using System.Reflection;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using log4net;



namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// NSubs ASP.NET ashx class.
    /// </summary>
    public class NSubs : SynHttpHandler
    {
        private static readonly log4net.ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// Action names must match these keys exactly, including case.
        /// </summary>
        private static readonly Dictionary<String, Action<IEnumerable<KeyValuePair<string, object>>>> runAction =
            new Dictionary<String, Action<IEnumerable<KeyValuePair<string, object>>>>
            {
                {"SynConfirm",(inputParams) => { SystemManager.InsertMessage(inputParams);} },
                {"SynAlert",(inputParams) => { SystemManager.InsertMessage(inputParams);} },
                {"SetStudentElectivePreferences", (inputParams) =>
                                                  {
                                                      Dictionary<String, object> dict = inputParams.ToDictionary(ks => ks.Key, ks => ks.Value);
                                                      if (dict.ContainsKey("@StudentPreferences"))
                                                      {
                                                         // The JSON value is turned into an XML document, and
                                                         // its markup is stored back as a string under the
                                                         // same key.
                                                         System.Xml.XmlDocument xmlDoc = Newtonsoft.Json.JsonConvert.DeserializeXmlNode(dict["@StudentPreferences"].IToString(""));
                                                         dict["@StudentPreferences"] = xmlDoc.InnerXml;
                                                      }

                                                     // Add throws if the request already carried
                                                     // @SubmittedByID; DoProcessRequest then reports that
                                                     // with errorCode 1.
                                                     dict.Add("@SubmittedByID",SynComPortSessionManager.Model.CurrentLoggedInUserID);

                                                     CoCurricularManager.SetStudentElectivePreferences(dict);
                                                  }
                }

            };

        protected override void DoProcessRequest(HttpContext context)
        {
            base.DoProcessRequest(context);

            String action = Request["action"].IToString("");

            Dictionary<String, object> final = new Dictionary<string, object>
            {
                {"errorCode", 0},
                {"errorMessage", ""}
            };

            try
            {
                // A missing or unparsable inputParams throws here, before the action is checked,
                // and is reported through the catch.
                Dictionary<String, object> inputParams = JsonConvert.DeserializeObject<Dictionary<String, object>>(Request["inputParams"]);
                inputParams["@Workstation"] = SynComPortSessionManager.Model.ClientMachineName;
                inputParams["@PelnoVioFlag"] = false;

                // Only an empty action sets errorCode 1; empty parameters and unknown actions
                // return with errorCode 0 and a message, the latter listing the valid keys.
                if (action.IIsNullOrEmpty())
                {
                    final["errorCode"] = 1;
                    final["errorMessage"] = "Action is empty - aborting.";
                    return;
                }
                if (!inputParams.IAny())
                {
                    final["errorMessage"] = "Empty parameter - aborting.";
                    return;
                }
                if (!runAction.Keys.Any(k => k == action))
                {
                    final["errorMessage"] = "Invalid action: [{0}] Valid Actions: [{1}]".IFormat(action, runAction.Keys.IToCsv());
                    return;
                }
                runAction[action](inputParams);
            }
            catch (Exception ex)
            {
                final["errorCode"] = 1;
                final["errorMessage"] = ex.Message;

                m_logger.Error(ex.Message + "inputParams: {0}".IFormat(Request["inputParams"], ex));
            }
            finally
            {
                // The finally block also runs after the early returns, so every request gets the
                // JSON reply; Response.End then stops any further output.
                Response.Write(final.IToJSON());
                Response.End();
            }

        }

    }
}
