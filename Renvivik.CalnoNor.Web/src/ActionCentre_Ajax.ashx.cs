/*
 * A JSON endpoint that runs one of a fixed set of stored procedures through ActionCentreManager.
 * The caller passes a short code rather than a procedure name, and only codes in dicStoredProcs
 * can run. Parameters arrive as JSON. For two message procedures the current user's ID is added
 * from the session; for the others, identity keys from the caller are refused. Every outcome,
 * success or failure, is written as a serialized AjaxResponse with a matching HTTP status.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Net;

using Renvivik.Common.SynComPort;

using Renvivik.Extensions;
using Model = Renvivik.Model;
using Manager = Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web {
    public class ActionCentre_Ajax : SynHttpHandler {
        
        /// <summary>
        /// Lookup from request code to procedure name; a code not listed here can never reach the
        /// database.
        /// </summary>
        private Dictionary<string, string> dicStoredProcs = new Dictionary<string, string>()
        { { "A#123B", "spuTaskItem"}, {"C#456D", "spuxfriCommunityDetail" }, { "E#789F", "sptxfriCommunityDetail"}, { "A#987B", "spuActionMessageSubscriberActioned" }, { "C#654D", "spsActionMessageCountsPortal" } };

        protected override void DoProcessRequest(HttpContext context) {
            base.DoProcessRequest(context);

            Model.AjaxResponse response = new Model.AjaxResponse();
            Dictionary<string, object> storedProcParams = new Dictionary<string, object>();

            try {
                // Only the "runproc" action does any work. Any other action skips the block and
                // returns the default response.
                string strAction = Request["action"].IToString("").ToLower();
                if (strAction=="runproc") {
                    bool getData = Request["getdataflag"].IToString().IToBool();
                    string procName = Request["procname"].ToString();
                    // An unknown code leaves strSPName empty, which the next check rejects.
                    string strSPName = dicStoredProcs.TryGetValue(procName, out strSPName) ? strSPName.IToString("") : "";
                    
                    if (strSPName == "") {
                        // The status is set to 400 before throwing so the catch keeps it instead
                        // of turning it into 500.
                        response.SetCode(HttpStatusCode.BadRequest);
                        throw new Exception("Stored Proc " + procName + " not found");
                    }

                    Dictionary<string, object>  paramsOut = new Dictionary<string, object>();
                    if (!Request["paramsOut"].IIsNullOrEmpty(returnOnNull: true)) {
                        paramsOut = JsonConvert.DeserializeObject<Dictionary<string, object>>(Request["paramsOut"].IToString());
                    }

                    // For these two procedures the caller's parameters are optional and "ID"
                    // always comes from the logged-in user. A caller that already sent an "ID" key
                    // makes Dictionary.Add throw.
                    if (strSPName.IIsIn("spsActionMessageCountsPortal", "spuActionMessageSubscriberActioned")) {
                        if (!Request["params"].IIsNullOrEmpty(returnOnNull: true)) {
                            storedProcParams = JsonConvert.DeserializeObject<Dictionary<string, object>>(Request["params"].IToString());
                        }
                        storedProcParams.Add("ID", Manager.SynComPortSessionManager.Model.CurrentLoggedInUserID);
                    } else {
                        // Other procedures need a params value. Keys are compared in lower case,
                        // so "StudentID" is refused just like "studentid".
                        storedProcParams = JsonConvert.DeserializeObject<Dictionary<string, object>>(Request["params"].IToString());
                        if (storedProcParams.Where(x => x.Key.ToLower().IIsIn("id", "studentid", "communityid") ==true).Any()) {
                            throw new Exception("Bad Data passed, you cannot pass (id, studentid, communityid");
                        }
                    }                    

                    // With getdataflag set, a non-empty paramsOut means the output parameters are
                    // filled by ref and returned. Otherwise the result set is returned as JSON.
                    // Without the flag, the procedure runs and Data stays unset.
                    if (getData) {
                        if (!Request["paramsOut"].IIsNullOrEmpty(returnOnNull: true)) {
                            Manager.ActionCentreManager.RunProcWithOutputParams(strSPName, storedProcParams , ref paramsOut);
                            response.Data = paramsOut.IToJSON();
                        } else {
                            DataTable resData = Manager.ActionCentreManager.RunProcAndReturnDataTable(strSPName, storedProcParams);
                            response.Data = resData.IToJSON();
                        }
                    }
                    else {
                        Manager.ActionCentreManager.ExecProcWithNoReturnvalues(strSPName, storedProcParams);
                    }                    
                }
                

            } catch (Exception excep) {
                // A status already set, such as the 400 above, is kept; anything still at 200
                // becomes 500.
                if (response.StatusCode == 200) { response.StatusCode = 500; }
                response.ServerMessage = excep.Message;
                
                if (excep.InnerException != null) { response.InnerExcpetionMessage = excep.InnerException.Message; }
                response.Data = response.IToString();
                // Stops IIS from replacing the error body with its own page, so the client still
                // receives the JSON.
                Response.TrySkipIisCustomErrors = true;
            }

            Response.StatusCode = response.StatusCode;
            Response.ContentType = response.ContentType;            
            Response.Write(response.IToJSON()); 
            Response.End();
        }        

    }
}
