/*
 * Serves signed-in user AJAX actions that arrive as an "action" name plus a JSON "params" object.
 * The actions update the user's email address, keep the session alive, log payment messages with
 * duplicate-payment detection, advance excursion steps, record a my-details confirmation and email
 * a PTI schedule. Each action runs in one switch inside a try. Errors set the AjaxResponse status
 * and message and are logged with the request URL, and the response is still written. Payment
 * logging reads the transaction held on the session model, and the confirmation action refreshes a
 * per-user session cache entry.
 */
using System;
using System.Web;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Newtonsoft.Json;
using Renvivik.Extensions;
using System.Collections.Generic;
using static Renvivik.Common.SynComPort.Finance;

using log4net;
using System.Reflection;
using DevExpress.PivotGrid.ServerMode;
using Renvivik.Common.SynComPort;
using DevExpress.PivotGrid;
using Newtonsoft.Json.Linq;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// IRequiresSessionState gives the handler read-write access to context.Session, which
    /// KeepSessionAlive writes to.
    /// </summary>
    public class Miscelaneous_ajax : SynHttpHandler, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Handles the ajax request/responce at a server base for this page. all actions are passed via Request parameters.
        /// </summary>
        /// <param name="context"></param>
        protected override void DoProcessRequest(HttpContext context)
        {
            base.DoProcessRequest(context);
            string action = ObjectX.IToString(Request["action"], "");

            // A blank action returns without writing any response body.
            if (StringX.IIsNullOrEmpty(action, true))
                return;

            // Parameters are deserialised before the try, so malformed params JSON is not turned
            // into an AjaxResponse here. Reading a key the object lacks throws inside the try and
            // ends as a 500.
            Dictionary<string, object> requestParams = JsonConvert.DeserializeObject<Dictionary<string, object>>(ObjectX.IToString(Request["params"]));

            AjaxResponse oAjaxResponce = new AjaxResponse()
            {
                ServerMessage = "",
                Data = string.Empty //must always be not null, otherwise jquery will throw an error
            };

            try
            {
                switch (action)
                {
                    case "UpdateDebtorEmailAddress":
                        string msgDefaultEmail = string.Empty;
                        string defaultEmailAddress = ObjectX.IToString(requestParams["EmailAddress"]);

                        // The debtor is found from the logged-in user, and the preferred email
                        // code picks which address is replaced: D or ED the default, EH home, EO
                        // occupation. Any other code updates nothing, leaves the message empty and
                        // is treated as success.
                        int DebtorId = DebtorManager.GetDebtorID(LoginManager.GetUserID());

                        switch (DebtorManager.GetEmailPreferredCode(DebtorId))
                        {
                            case DebtorEmailCode.D:
                            case DebtorEmailCode.ED:
                                msgDefaultEmail = CommunityManager.UpdateCommunityDefaultEmail(DebtorId, defaultEmailAddress);
                                break;
                            case DebtorEmailCode.EH:
                                msgDefaultEmail = CommunityManager.UpdateCommunityHomeEmail(DebtorId, defaultEmailAddress);
                                break;
                            case DebtorEmailCode.EO:
                                msgDefaultEmail = CommunityManager.UpdateCommunityOccupationEmail(DebtorId, defaultEmailAddress);
                                break;
                        }

                        // A non-empty message from the update is an error and is returned as a 400
                        // with that text. An empty message marks the user as having a default
                        // email.
                        if (!msgDefaultEmail.IIsNullOrEmpty(true))
                        {
                            oAjaxResponce.SetCode(System.Net.HttpStatusCode.BadRequest);
                            throw new Exception(msgDefaultEmail);
                        }
                        else
                        {
                            SynComPortSessionManager.Model.UserHasDefaultEmailFlag = true;
                        }
                        break;

                    case "UpdateCommunityMemberDefaultAddress":
                        string emailAddress = ObjectX.IToString(requestParams["EmailAddress"]);

                        // Unlike the debtor case, this always updates the logged-in user's default
                        // email directly.
                        string msgDefaultEmail1 = CommunityManager.UpdateCommunityDefaultEmail(LoginManager.GetUserID(), emailAddress);

                        if (!msgDefaultEmail1.IIsNullOrEmpty(true))
                        {
                            oAjaxResponce.SetCode(System.Net.HttpStatusCode.BadRequest);
                            throw new Exception(msgDefaultEmail1);
                        }
                        else
                        {
                            SynComPortSessionManager.Model.UserHasDefaultEmailFlag = true;
                        }
                        break;
                    //session follow-ups
                    case "KeepSessionAlive":
                        KeepSessionAlive(context);
                        break;
                    case "LogPayment":
                        try
                        {
                            // Logging a payment also refreshes the session timestamp.
                            KeepSessionAlive(context);
                            var programCode = ObjectX.IToString(requestParams["ProgramCode"]);
                            var message = ObjectX.IToString(requestParams["Message"]);
                            var response = ObjectX.IToString(requestParams["Response"]);
                            var checkDuplicate = ObjectX.IToBool(requestParams["CheckDuplicate"]);
                            var updateReceiptOnline = ObjectX.IToBool(requestParams["UpdateReceiptOnline"]);
                            // The payment button page is recognised by this program code. For that
                            // page, a missing transaction or a zero amount is an error. For any
                            // other program code with no transaction, nothing is logged.
                            var isRenderPaymentButton = programCode == "ASP.makepayment_aspx";
                            // HTP-550 When the script makes payment and an error occured after model is cleared, then we need to pass error details
                            if (SynComPortSessionManager.Model.Transaction != null || isRenderPaymentButton)
                            {
                                // This is reached with no transaction only for the payment button
                                // page, so the error tells the user that no payment was made.
                                if (SynComPortSessionManager.Model.Transaction == null)
                                {
                                    message = "The transaction data could not be bound to session model. \n No Payment made. Please retry.";
                                    throw new Exception(message);
                                }
                                var transaction = SynComPortSessionManager.Model.Transaction;
                                var receiptOnlineID = transaction.Receipt.TransactionReferenceID;
                                if (transaction.Amount == 0 && isRenderPaymentButton)
                                {
                                    message = string.Format("The transaction Amount can not be 0. Transaction reference {0}. \n No Payment made. Please retry.", receiptOnlineID);
                                    throw new Exception(message);
                                }
                                // Placeholders in the client message are filled in; for example
                                // "Paid {TransactionRef}" with reference R7 becomes "Paid R7". The
                                // payment-method placeholder is filled only for debtor
                                // transactions.
                                message = message.Replace("{TransactionRef}", receiptOnlineID);

                                // Keep track of which debtor payment methods online was being used for this transaction
                                if (transaction.TransactionType == PortalGlobal.TransactionType.Debtor)
                                {
                                    var debtorPaymentMethodsOnlineSeq = ((DebtorTransactionModel)transaction).DebtorPaymentMethodsOnlineSeq;
                                    message = message.Replace("{DebtorPaymentMethodsOnlineSeq}", ObjectX.IToString(debtorPaymentMethodsOnlineSeq));
                                }

                                // The client message is logged before the optional receipt update,
                                // and a second entry records that update.
                                SystemManager.InsertMessage(programCode, message, response);

                                if (updateReceiptOnline)
                                {
                                    PaymentManager.UpdateReceiptsOnlineBeforePayment(transaction);
                                    message = string.Format("ReceiptsOnline got updated before payment for transaction {0}", receiptOnlineID);
                                    SystemManager.InsertMessage(programCode, message, response);
                                }

                                // A duplicate is only looked for when the client asks for it. If
                                // one is found, the URL and form data go to the debug log, any
                                // failure of that logging is ignored, and the request then fails.
                                if (checkDuplicate && PaymentManager.CheckReceiptsOnlineRespForDuplicatePayment(receiptOnlineID))
                                {
                                    // Debug purpose error log below
                                    try
                                    {
                                        var logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

                                        if (context != null && context.Request != null)
                                        {
                                            var formDataString = "";

                                            if (context.Request.Form != null)
                                            {
                                                formDataString = context.Request.Form.ToString();
                                            }

                                            logger.Debug(StringX.IFormat("\r\n\t\t*DEBUG*\r\nDupPay\r\n\t\tUrl={0}\r\n\t\tFormData={1}", context.Request.RawUrl, formDataString));
                                        }
                                    }
                                    catch { }

                                    message = string.Format("Duplicate Payment for transaction reference {0} detected.", receiptOnlineID);
                                    throw new Exception(message);
                                    
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Every failure in this action is marked 500 before rethrowing. The
                            // outer catch then sees a non-200 status and copies the exception
                            // message into ServerMessage.
                            oAjaxResponce.SetCode(System.Net.HttpStatusCode.InternalServerError);
                            throw ex;
                        }
                        break;
                    case "ExcursionDetails_NextStep":
                        // If the current step value is greater than the value of the completed steps then assign the completed steps to the current step value
                        int currentStep = SynComPortSessionManager.Model.ExcursionStepCurrent;
                        if (currentStep > SynComPortSessionManager.Model.ExcursionStepsCompleted)
                            SynComPortSessionManager.Model.ExcursionStepsCompleted = currentStep;
                        break;
                    case "InsertMydetailsConfirmation":
                        try
                        {
                            // Missing ids default to 0. The snapshot arrives URL-escaped and is
                            // unescaped before it is stored.
                            int myDetailsMemberId = ObjectX.IToInt(requestParams["MyDetailsMemberID"], 0);
                            int confirmationFlag = ObjectX.IToInt(requestParams["ConfirmationFlagID"], 0);

                            string snapShot = Uri.UnescapeDataString(ObjectX.IToString(requestParams["Snapshot"]));

                            //insert into the MyDetailsConfirmation table
                            MyDetailsManager.InsertMyDetailsConfirmation(myDetailsMemberId, confirmationFlag, snapShot);

                            //remove the existing cache
                            string cacheKey = string.Concat("confirmationDetails_", SynComPortSessionManager.Model.CurrentLoggedInUserID);

                            // The key is per user; for example user 42 gives
                            // "confirmationDetails_42". The old entry is removed and the freshly
                            // read details are inserted in session scope, so the next read
                            // reflects this confirmation.
                            if (CacheManager.Get(cacheKey) != null)
                            {
                                CacheManager.Remove(cacheKey);
                            }

                            //insert the newly gotten data into the cache
                            CacheManager.Insert(cacheKey, MyDetailsManager.GetConfirmationDetails(SynComPortSessionManager.Model.CurrentLoggedInUserID),CacheScope.Session);
                        }
                        catch (Exception ex)
                        {
                            // Failures are logged with the page name and handled here, so they
                            // never reach the outer catch. A status still at 200 becomes 500 with
                            // no message.
                            ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, HttpContext.Current.Request.UserAgent);

                            if (oAjaxResponce.StatusCode == 200)
                                oAjaxResponce.SetCode(System.Net.HttpStatusCode.InternalServerError);
                            else
                            {
                                oAjaxResponce.ServerMessage = ex.Message;
                                oAjaxResponce.InnerExcpetionMessage = ex.InnerException.Message;
                            }
                        }
                        break;

                    case "emailPTISchedule":
                        string emails = ObjectX.IToString(requestParams["emails"]);

                        if (!emails.IIsNullOrEmpty(true))
                        {
                            PTIManager.EmailPTISchedule(emails.Split(','));

                        }
                        else
                        {
                            throw new Exception("Invalid email value was detected, email value cannot be empty.");
                        }

                        break;

                }

            }
            catch (Exception ex)
            {

                // Unlike the event handler, a message is always returned: if none was set because
                // the status was still 200, the exception message fills it.
                if (oAjaxResponce.StatusCode == 200)
                    oAjaxResponce.SetCode(System.Net.HttpStatusCode.InternalServerError);
                else
                {
                    oAjaxResponce.ServerMessage = ex.Message;
                    oAjaxResponce.InnerExcpetionMessage = ex.InnerException?.Message;
                }

                if (StringX.IIsNullOrEmpty(oAjaxResponce.ServerMessage, true))
                    oAjaxResponce.ServerMessage = ex.Message;

                ExceptionManager.AddExceptionLog(StringX.IFormat("SynHttpHandler({0})", HttpContext.Current.Request.Url.AbsoluteUri), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, HttpContext.Current.Request.UserAgent);
            }

            // Stops IIS from replacing non-200 responses with its own error page, so the JSON body
            // reaches the client.
            Response.TrySkipIisCustomErrors = true;
            Response.StatusCode = oAjaxResponce.StatusCode;
            Response.Write(ObjectX.IToJSON(oAjaxResponce));
            Response.ContentType = oAjaxResponce.ContentType;
            Response.End();
        }

        /// <summary>
        /// Writes the current time into the session, so each call is a session access.
        /// </summary>
        void KeepSessionAlive(HttpContext context)
        {
            context.Session["KeepSessionAlive"] = DateTime.Now;
        }
    }
}
