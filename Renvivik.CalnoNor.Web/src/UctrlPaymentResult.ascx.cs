/*
 * Shows the outcome of a payment-plan submission and commits the chosen instalment selections.
 * Page_Load checks the referrer through the two redirect helpers and guards against a second visit
 * with a session flag. It then saves the selections in CommitInstalmentsSelections and sets the
 * heading and breadcrumbs for the page the visitor came from. Next it fills the result message
 * through ReplaceFields and clears the session CRN action. Last, SendEmailOut mails the
 * confirmation. The session selections model is read lazily and cached, and every method here uses
 * it.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Net.Mail;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.userControls;
using Renvivik.Model;

namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentResult : PaymentBaseUserControl
    {

        string _finalMessage = string.Empty;

        /// <summary>
        /// Read from the query string. Only the exact string "true" gives credit-card wording, any
        /// other non-empty value gives direct debit, and an empty value removes the placeholder in
        /// ReplaceFields.
        /// </summary>
        private string IsCreditCardFlag
        {
            get
            {
                return PageManager.GetQueryStringValue("IsCreditCardFlag");
            }
        }

        private DebtorSelections _SelectionsModel;
        /// <summary>
        /// Reads the instalment selections from the session model once and keeps them for this
        /// control instance. While the session value is null, each access looks it up again.
        /// </summary>
        private DebtorSelections SelectionsModel
        {
            get
            {
                if (_SelectionsModel == null)
                {
                    _SelectionsModel = SynComPortSessionManager.Model.InstallmentSelections;
                }
                return _SelectionsModel;
            }
        }

        /// <summary>
        /// This session flag is set on the first load that gets past the guard. Once it is true,
        /// any later load in the same session goes straight to the home page, so a refresh cannot
        /// commit the selections twice.
        /// </summary>
        private bool PaymentResultPageReached
        {
            get { return Session["PaymentResultPageReached"].IToBool(); }
            set { Session["PaymentResultPageReached"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            bool redirectedFromSavedCards = IsPageRedirectedFromManagedStoredCards();
            bool redirectedFromPaymentPlans = IsPageRedirectedPaymentPlans();

            // Sends the visitor home when neither referrer matches and no CRN action is pending,
            // or when the result page was already shown in this session.
            if ((!redirectedFromPaymentPlans && !redirectedFromSavedCards && SynComPortSessionManager.Model.CRNAction.IIsNullOrEmpty(true)) || PaymentResultPageReached)
            {
                PageManager.Redirect(ConfigManager.GetHomePage(), true);
                return;
            }
            
            // The flag is set before committing, so a repeat request is turned away even if the
            // commit below throws.
            PaymentResultPageReached = true;

            // This is reached only when CRNAction is still set but the referrer is neither page.
            // The flag is already set, so this visit is used up too.
            if (!redirectedFromPaymentPlans && !redirectedFromSavedCards)
            {
                PageManager.Redirect(ConfigManager.GetHomePage(), true);
            }
            else
            {
                // An empty result means the update succeeded; otherwise the result holds the
                // exception message.
                string resultCode = CommitInstalmentsSelections();

                // On the payment-plans path the page shows two breadcrumb steps and hides the
                // saved-details text.
                if (resultCode.IIsNullOrEmpty(true) && !redirectedFromSavedCards)
                {
                    literalSavesDetailsText.Visible = false;
                    pageHeading.InnerText = "Accepted, your selections have been submitted";

                    tdBreadCrumbsColumn.Visible = ConfigManager.PaymentPlansBreadCrumbsEnableFlag();
                    if (tdBreadCrumbsColumn.Visible)
                    {
                        UCtrlBreadCrumbs.AddBreadCrumb("001PaymentPlan", "Step 1 : Select Plan", 0, true);
                        UCtrlBreadCrumbs.AddBreadCrumb("003PaymentPlan", "Step 2 : Confirmation", 3, true, activeBreadCrumb: true);
                    }
                }
                else if (resultCode.IIsNullOrEmpty(true) && redirectedFromSavedCards)
                {
                    // On the stored-cards path the page shows three breadcrumb steps and the upper
                    // text supplied by the payment plan manager.
                    tdBreadCrumbsColumn.Visible = ConfigManager.PaymentPlansBreadCrumbsEnableFlag();
                    if (tdBreadCrumbsColumn.Visible)
                    {
                        UCtrlBreadCrumbs.AddBreadCrumb("001PaymentPlan", "Step 1 : Select Plan", 0, true);
                        UCtrlBreadCrumbs.AddBreadCrumb("002PaymentPlan", "Step 2 : (Optional): Select payment option", 1, true);
                        UCtrlBreadCrumbs.AddBreadCrumb("003PaymentPlan", "Step 3 : Confirmation", 3, true, activeBreadCrumb: true);
                    }
                    pageHeading.InnerText = "Accepted, the following payment option details have been submitted";
                    literalSavesDetailsText.Text = PortalPaymentPlanManager.PaymentResultsPageUpperText;
                    literalSavesDetailsText.Visible = true;
                }
                else
                {
                    // A failed commit is rethrown with only the captured message, so the original
                    // exception type and stack are not carried here.
                    throw new Exception(resultCode);
                }
            }

            // The message is filled before CRNAction is cleared. Clearing it makes the guard send
            // home any later visit that has neither referrer.
            literalSuccss.Text = "<p>{0}</p>".IFormat(ReplaceFields(SelectionsModel.PaymentResultMessage));            
            SynComPortSessionManager.Model.CRNAction = null;
            // This runs after the page content is set. Email failures are reported and logged and
            // do not stop the page from rendering.
            SendEmailOut();
        }


        /// <summary>
        /// Does nothing unless confirmation emails are enabled. The body template depends on
        /// SelfAdministerFlag: the self-administer template when true, the school-administer
        /// template when false.
        /// </summary>
        private void SendEmailOut()
        {
            if (!ConfigManager.GetPaymentPlansSendConfirmationEmailEnabledFlag())
            {
                return;
            }

            var rec = SelectionsModel;
            var creditCard = IsCreditCardFlag == "true" ? "credit card" : "direct debit";
            var savedSelSeq = rec.SavedSelectionSeq;

            var template = rec.SelfAdministerFlag ?
                        ConfigManager.GetPaymentsResultEmailTemplateSelfAdminister() :
                        ConfigManager.GetPaymentsResultEmailTemplateSchoolAdminister();

            var emailBody = PortalPaymentPlanManager.ReplaceConfirmationEmailBody(template, savedSelSeq, rec.DebtorID, rec.DebtorStudentID, creditCard, rec.InstalmentFigure);
            // The subject goes through the same replacement routine as the body, but with zero and
            // empty arguments in place of the debtor's values.
            var emailSubject = PortalPaymentPlanManager.ReplaceConfirmationEmailBody(ConfigManager.GetPaymentsResultEmailSubject(), 0,0,0,"","0");

            var emailTo = DebtorManager.GetEmailAddress(rec.DebtorID, rec.DebtorStudentID);
            var emailAddress = ConfigManager.GetOutgoingEmailFromAddress();

            // With no sender address nothing is sent. The problem is reported and logged, and the
            // method returns.
            if (emailAddress.IIsNullOrEmpty(true))
            {
                var errorMessage = new StringBuilder("Our system encountered an error when trying to send a confirmation email to {0}".IFormat(emailTo));
                errorMessage.Append("<br/> From Address is empty, please set config key: CommunityPortal|Email|FromAddress");
                PublicGenericErrorHandling.ProcessSystemError(errorMessage.ToString(), string.Empty);

                var ex = new Exception(errorMessage.ToString());
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent, false);
                return;
            }

            

            // Addresses are separated by semicolons and each one gets its own message. For
            // example, "a@x;b@x" gives two sends with the same subject and body.
            foreach (string emailTarget in emailTo.Split(new char[] { ';' }))
            {
                var message = new RenvivikEmailMessage();
                message.From = new MailAddress(emailAddress, ConfigManager.GetPortalName());
                message.To.Add(emailTarget);
                message.Subject = emailSubject;
                message.Body = emailBody;
                message.IsBodyHtml = false;
                message.Priority = ConfigManager.GetEmailContactDetails_SchoolAdmin_Priority();
                var success = EmailManager.SendEmail(message);
                // A failed send is reported and logged only when the message captured an
                // exception. The error text names the whole recipient list, and the loop goes on
                // to the next address.
                if (!success && message.Exception != null)
                {
                    PublicGenericErrorHandling.ProcessSystemError("Our system encountered an error when trying to send a confirmation email to {0}".IFormat(emailTo), string.Empty);
                    ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), message.Exception, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent, false);
                }
            }
        }

        /// <summary>
        /// Matches a substring of the lower-cased referrer URL. With no referrer, such as direct
        /// entry, it returns false.
        /// </summary>
        private bool IsPageRedirectedFromManagedStoredCards()
        {
            var redirectedFrom = Request.UrlReferrer;
            if (redirectedFrom == null)
            {
                return false;
            }
            return redirectedFrom.OriginalString.IToString().ToLower().Contains("/managestoredcards.aspx");
        }

        /// <summary>
        /// Returns true only for a payment-plans referrer when the result message is non-empty.
        /// That same referrer with a null model or an empty message throws instead, and any other
        /// referrer returns false.
        /// </summary>
        private bool IsPageRedirectedPaymentPlans()
        {
            var referrer = Request.UrlReferrer;
            if (referrer == null) return false;
            var redirectedFrom = referrer.OriginalString.IToString().ToLower();

            if (redirectedFrom.Contains("paymentplans.aspx") && SelectionsModel == null)
            {
                throw new Exception("Error, User confirm message was not passed.", new Exception("Error, selection object is null."));
            }
            if (redirectedFrom.Contains("paymentplans.aspx") && !SelectionsModel.PaymentResultMessage.IIsNullOrEmpty(true))
            {
                return true;
            }
            if (redirectedFrom.Contains("paymentplans.aspx") && SelectionsModel.PaymentResultMessage.IIsNullOrEmpty(true))
            {
                throw new Exception("Error, User confirm message was not passed.", new Exception("Error, finalMessage is null or empty."));
            }
            return false;
        }

        private string CommitInstalmentsSelections()
        {
            string resultCode = string.Empty;
            try
            {
                // Saves the selections first. For self-administered debtors it then marks every
                // payment method for the debtor and student inactive.
                PortalPaymentPlanManager.UpdatePortalPaymentPlansSelections(SelectionsModel);

                //clear all other payment methods in case they want to be removed, this must be called before the session vars are removed.
                if (SelectionsModel.SelfAdministerFlag)
                {
                    DebtorManager.UpdateAllPaymentMethodInactive(SelectionsModel.DebtorID, SelectionsModel.DebtorStudentID);
                }
            }
            catch (Exception ex)
            {
                // An exception from either call becomes the returned text, which Page_Load
                // rethrows.
                resultCode = ex.Message;
            }
            finally
            {
                //we only want this session to exist for the first dialog navigation. after this we need to kill it
                Session["userFormsProcName"] = null;
                Session["userFormsProcParms"] = null;
            }
            return resultCode;
        }

        /// <summary>
        /// Fills the [debitSys] token. For example, "Paid[debitSys]." with the flag "false" becomes
        /// "Paid via your supplied direct debit.", and with no flag it becomes "Paid.".
        /// </summary>
        private string ReplaceFields(string msg)
        {
            if (IsCreditCardFlag.IIsNullOrEmpty(true))
                msg = msg.Replace("[debitSys]", string.Empty);
            else
            {
                var creditCard = IsCreditCardFlag == "true" ? "credit card" : "direct debit";
                msg = msg.Replace("[debitSys]", " via your supplied {0}".IFormat(creditCard));
            }

            return msg;
        }
    }
}
