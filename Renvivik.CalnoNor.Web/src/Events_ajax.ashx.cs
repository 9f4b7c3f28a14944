/*
 * Handles the event-attendance AJAX call, where only the "SaveStatus" action does work; any other
 * action is answered with an empty message and empty data. SaveStatus checks the event and the
 * family member and resolves the submitted meaning code to a status code. It records a zero-amount
 * online receipt through SetAttendeeStatusForOnlinePayments when the payment option is set up for
 * events. It updates the attendee record when the status means locked attendance. The response is
 * always written as JSON with the AjaxResponse status and then ended.
 */
using System;
using System.Web;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Newtonsoft.Json;
using Renvivik.Extensions;
using static Renvivik.Common.SynComPort.Finance;
using System.Data;
using Renvivik.Common.SynComPort;

namespace Renvivik.CalnoNor.Web
{
    public class Events_ajax : SynHttpHandler
    {

        /// <summary>
        /// Handles the ajax request/responce at a server base for this page. all actions are passed via Request parameters.
        /// </summary>
        /// <param name="context"></param>
        protected override void DoProcessRequest(HttpContext context)
        {
            base.DoProcessRequest(context);
            string action = ObjectX.IToString(Request["action"], "");

            AjaxResponse oAjaxResponce = new AjaxResponse()
            {
                ServerMessage = "",
                Data = string.Empty //must always be not null, otherwise jquery will throw an error
            };
            try
            {
                // Any other action skips the try body and still gets the default response.
                if (action == "SaveStatus")
                {
                    int communityID = ObjectX.IToInt(Request["CommunityID"]);
                    int eventsSeq = ObjectX.IToInt(Request["EventsSeq"]);
                    string code = ObjectX.IToString(Request["EventStatusSynergyMeaning"]);
                    int onlinePaymentOptionLevelTwoSeq = ObjectX.IToInt(Request["OnlinePaymentOptionLevelTwoSeq"]);
                    string comments = ObjectX.IToString(Request["Comment"]);

                    // An event sequence of 0, or a community id that fails the session model's
                    // family-member check, is answered with 400.
                    if (eventsSeq == 0 || !SynComPortSessionManager.Model.IsValidFamilyCommunityMemberID(communityID))
                    {
                        oAjaxResponce.SetCode(System.Net.HttpStatusCode.BadRequest);
                        throw new Exception("Invalid request, cannot save status.");
                    }

                    // The selected community is switched to the member being updated before the
                    // lookups and the receipt recording below run.
                    SynComPortSessionManager.Model.SelectedCommunityID = ObjectX.IToInt(Request["CommunityID"]);

                    // Looks up the status whose meaning matches the submitted code. No row means a
                    // 500 that keeps its message, because the status is set before the throw.
                    DataTable dtEventStatus = LookupTableManager.GetCommunityCurrEventStatusWithSynergyMeaning(code, "");

                    if(dtEventStatus.Rows.Count == 0)
                    {
                        oAjaxResponce.SetCode(System.Net.HttpStatusCode.InternalServerError);
                        throw new Exception("Possible invalid request, cannot save status.");
                    }

                    // Only the first row's Code is used. It is the value written to the
                    // transaction and to the attendee record.
                    var eventStatus = ObjectX.IToString(dtEventStatus.Rows[0]["Code"]);

                    // The receipt step runs only when the payment option passes this check, and it
                    // runs independently of, and before, the attendee update below.
                    if (PaymentManager.IsPaymentTypeEventSetupCorrectly(onlinePaymentOptionLevelTwoSeq))
                    {
                        SetAttendeeStatusForOnlinePayments(communityID, eventsSeq, code, comments, dtEventStatus, eventStatus, onlinePaymentOptionLevelTwoSeq);
                    }

                    // Update event status if it is confirmed as attending and event code setting
                    if (EventsManager.GetEventStatusSynergyMeaning(code) == PortalGlobal.EventStatusSynergyMeaning.LockedAttend)
                    {
                        // The model carries only the member id, the event sequence and the
                        // resolved status code.
                        EventCommunityAttendeeCurrentModel m = new EventCommunityAttendeeCurrentModel
                        {
                            ID = communityID,
                            EventsSeq = eventsSeq,
                            EventStatusCode = eventStatus
                        };
                        EventsManager.UpdateCurrentAttendeeDetail(m);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error whose status was already chosen reports its message. An error still at
                // 200 becomes a 500 with ServerMessage left empty, so the client receives no
                // detail.
                if (oAjaxResponce.StatusCode == 200)
                    oAjaxResponce.SetCode(System.Net.HttpStatusCode.InternalServerError);
                else
                {
                    oAjaxResponce.ServerMessage = ex.Message;
                    oAjaxResponce.InnerExcpetionMessage = ex.InnerException?.Message;
                }
                ExceptionManager.AddExceptionLog(StringX.IFormat("SynHttpHandler({0})", HttpContext.Current.Request.Url.AbsoluteUri), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, HttpContext.Current.Request.UserAgent);
            }

            // Status, body and content type are written for every request, including unknown
            // actions, and then the response is ended.
            Response.StatusCode = oAjaxResponce.StatusCode;
            Response.Write(ObjectX.IToJSON(oAjaxResponce));
            Response.ContentType = oAjaxResponce.ContentType;
            Response.End();
        }

        /// <summary>
        /// Builds a new transaction for the member and event and stores it on the session model
        /// before filling it, replacing any earlier transaction there. The event code and merchant
        /// sequence come from the first row of their lookups.
        /// </summary>
        private void SetAttendeeStatusForOnlinePayments(int communityID, int eventsSeq, string eventStatusSynergyMeaning,
                                             string comment, DataTable statusDT, string eventStatus, int onlinePaymentOptionLevelTwoSeq)
        {
            EventTransactionModel transaction = new EventTransactionModel();
            SynComPortSessionManager.Model.Transaction = transaction;
            
            string eventCode = ObjectX.IToString(EventsManager.GetEventDetail(eventsSeq).Rows[0]["EventCode"]);
            string receiptsOnlineID = string.Empty;

            transaction.OnlinePaymentMerchantsSeq = ObjectX.IToInt(PaymentManager.GetPaymentOptionsLevelTwo(onlinePaymentOptionLevelTwoSeq).Rows[0]["OnlinePaymentMerchantsSeq"]);

            transaction.Receipt.ID = communityID;
            transaction.Receipt.Comment = comment;

            // AddReceiptsOnline is called with amount 0. It returns the new receipt sequence and
            // passes out the reference id, which is copied to TransactionReferenceID next.
            transaction.Receipt.ReceiptsOnlineSeq = PaymentManager.AddReceiptsOnline(transaction.Receipt, 0M, out receiptsOnlineID);

            transaction.Receipt.TransactionReferenceID = receiptsOnlineID;
            transaction.InviteeID = communityID;
            transaction.EventsSeq = eventsSeq;
            transaction.EventCode = eventCode;
            // The table status code and the XML status code both take the resolved status code.
            transaction.EventStatusCodeTable = transaction.EventStatusCodeXML = eventStatus;
            transaction.CreateImportXML(communityID, CommunityManager.GetCommunityFullName(communityID, false));
            // The receipt is updated last, after the import XML is built with the member's full
            // name, again with amount 0 and the transaction's merchant sequence.
            PaymentManager.UpdateReceiptsOnline(transaction.Receipt, string.Empty, 0M, transaction.OnlinePaymentMerchantsSeq);
        }
    }
}
