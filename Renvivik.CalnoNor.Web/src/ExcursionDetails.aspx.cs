using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using QUATAVIO.WebControls;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.UserControlsExcursionDetails;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// The excursions page (PortalTabsEnum.ExcursionDetails): the selected student's excursions
    /// (UserControlsExcursionDetails/EventDetails) and, for the excursion opened from that list (?Event=N&amp;Step=1),
    /// the consent wizard, one step at a time (?step=N) beside the step list of ExcursionsManager.RenderVerticalBreadCrumbs.
    /// Written from its callers: the list's open link, the step list's links, the steps' properties, step 6's client
    /// script (ButtonNextStep) and MakePayment's return to this page.
    /// </summary>
    public class ExcursionDetails : PortalBasePage
    {
        #region Controls

        protected Literal customHTMLTopLiteral;
        protected PlaceHolder placeholderExcursions;
        protected PlaceHolder placeholderWizard;
        protected Literal literalExcursionDescription;
        protected PlaceHolder placeholderBreadCrumbs;
        protected PlaceHolder placeholderStep;
        protected Label labelMessage;
        protected QUATAVIOButton ButtonNextStep;

        #endregion

        /// <summary>The step control of the step shown (null on the list).</summary>
        private Control stepControl;

        /// <summary>The step files by their fixed numbers (ExcursionsManager.RenderVerticalBreadCrumbs).</summary>
        private static readonly Dictionary<int, string> StepControls = new Dictionary<int, string>
        {
            { 1, "Step1.ascx" }, { 2, "step2.ascx" }, { 3, "step3.ascx" }, { 4, "step4.ascx" }, { 5, "step5.ascx" }, { 6, "step6.ascx" }, { 7, "PaymentStep.ascx" }
        };

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.Load += new EventHandler(this.Page_Load);
            ButtonNextStep.Click += new EventHandler(this.ButtonNextStep_Click);
        }

        /// <summary>
        /// Loads the list or the step shown; run on load, once the base page has taken the student from ?id=.
        /// </summary>
        private void SetupStep()
        {
            // Opening an excursion from the list starts its wizard afresh.
            int eventsSeq = PageManager.GetQueryStringValue("Event").IToInt();
            if (eventsSeq > 0)
            {
                SynComPortSessionManager.Model.ExcursionSeq = eventsSeq;
                ExcursionsManager.ClearExcursionDetailsCache();
            }

            int step = PageManager.GetQueryStringValue("step").IToInt();
            ExcursionModel excursion = step > 0 && SynComPortSessionManager.Model.ExcursionSeq > 0 ? ExcursionsManager.GetCurrentExcursion() : null;
            placeholderWizard.Visible = excursion != null;
            placeholderExcursions.Visible = excursion == null;
            if (excursion == null)
            {
                var excursionList = LoadControl("~/UserControlsExcursionDetails/EventDetails.ascx");
                excursionList.ID = "uxExcursions";
                placeholderExcursions.Controls.Add(excursionList);
                return;
            }

            SynComPortSessionManager.Model.ExcursionStepCurrent = step;
            placeholderBreadCrumbs.Controls.Add(ExcursionsManager.RenderVerticalBreadCrumbs(excursion));

            // A step can be opened once the steps before it are done; otherwise the first step not done is shown.
            var steps = SynComPortSessionManager.Model.ExcursionMenuTracker.Keys.OrderBy(k => k).ToList();
            int firstOpen = steps.FirstOrDefault(k => k > SynComPortSessionManager.Model.ExcursionStepsCompleted);
            if (!steps.Contains(step) || (firstOpen > 0 && step > firstOpen))
            {
                PageManager.Redirect(PageManager.FormatPortalUrl($"ExcursionDetails.aspx?step={(firstOpen > 0 ? firstOpen : 1)}"), true);
                return;
            }

            literalExcursionDescription.Text = System.Web.HttpUtility.HtmlEncode(excursion.EventDescription);
            stepControl = LoadControl("~/UserControlsExcursionDetails/" + StepControls[step]);
            stepControl.ID = "uxStep";
            string studentName = CommunityManager.GetCommunityFullName(SynComPortSessionManager.Model.SelectedCommunityID);
            switch (stepControl)
            {
                case step2 s2:
                    s2.StudentName = studentName;
                    s2.VerifyMedicalConditionsFlag = excursion.VerifyMedicalConditionsFlag;
                    s2.VerifyMedicationFlag = excursion.VerifyMedicationFlag;
                    s2.VerifyAllergiesFlag = excursion.VerifyAllergiesFlag;
                    s2.VerifyOngoingMedicalConsentsFlag = excursion.VerifyOngoingMedicalConsentsFlag;
                    break;
                case step3 s3:
                    s3.ShowBloodType = excursion.ShowBloodType;
                    s3.VerifyImmunisationsFlag = excursion.VerifyImmunisationsFlag;
                    break;
                case step4 s4:
                    s4.ShowPhysicalRequirements = excursion.ShowPhysicalRequirements;
                    break;
                case step5 s5:
                    s5.VerifyAbilitiesFlag = excursion.VerifyAbilitiesFlag;
                    break;
            }
            placeholderStep.Controls.Add(stepControl);

            // Step 6 gives the consent; the payment step (7) goes on to the payment itself.
            ButtonNextStep.Visible = step < 7;
            ButtonNextStep.Text = step == 6 ? "Give consent" : "Next";
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            SetupStep();
            customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.ExcursionDetails);
            if (stepControl == null)
                return;

            string studentName = CommunityManager.GetCommunityFullName(SynComPortSessionManager.Model.SelectedCommunityID);
            (stepControl as step2)?.UpdateStudentName(studentName);
            (stepControl as step3)?.UpdateStudentName(studentName);
            (stepControl as step4)?.UpdateStudentName(studentName);
            (stepControl as step5)?.UpdateStudentName(studentName);
        }

        /// <summary>On the consent step Next starts disabled until the overall consent is ticked (step 6's client script enables it).</summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (stepControl is step6 s6)
                ButtonNextStep.ClientEnabled = s6.checkboxOverallConsent.SelectedItems.Any();
        }

        /// <summary>
        /// Next: a confirming step needs its box ticked; step 6 stores the consents (the overall one and every required
        /// one must be ticked) and ends the wizard, or goes on to the payment step when the excursion is paid online.
        /// </summary>
        protected void ButtonNextStep_Click(object sender, EventArgs e)
        {
            int step = SynComPortSessionManager.Model.ExcursionStepCurrent;
            var stepCheckbox = (stepControl as step2)?.StepCheckbox ?? (stepControl as step3)?.StepCheckbox ?? (stepControl as step4)?.StepCheckbox ?? (stepControl as step5)?.StepCheckbox;
            if (stepCheckbox != null && !stepCheckbox.Checked)
            {
                labelMessage.Text = "Please confirm the details before you continue.";
                return;
            }

            if (stepControl is step6 s6)
            {
                if (!s6.checkboxOverallConsent.SelectedItems.Any())
                {
                    labelMessage.Text = "Consent has not been given: tick the consent to give it.";
                    return;
                }

                var missing = s6.checkboxlistAdditionalConsents.Items.Cast<ListEditItem>()
                    .Where(i => i.Value.IToString().Split('_').ElementAtOrDefault(2).IToBool() && !s6.checkboxlistAdditionalConsents.SelectedItems.Contains(i)).ToList();
                if (missing.Any())
                {
                    labelMessage.Text = "This consent is required: " + System.Web.HttpUtility.HtmlEncode(missing.First().Text);
                    return;
                }

                foreach (ListEditItem item in s6.checkboxOverallConsent.Items)
                    SaveConsent(item, s6.checkboxOverallConsent.SelectedItems.Contains(item));
                if (s6.checkboxlistAdditionalConsents.Visible)
                    foreach (ListEditItem item in s6.checkboxlistAdditionalConsents.Items)
                        SaveConsent(item, s6.checkboxlistAdditionalConsents.SelectedItems.Contains(item));

                string mailProblem = ExcursionsManager.GetCurrentExcursion().ConfirmationEmailFlag ? SendConsentConfirmation() : "";
                bool paymentStepFlag = SynComPortSessionManager.Model.ExcursionMenuTracker.ContainsKey(7);
                ExcursionsManager.ClearExcursionDetailsCache();
                if (!paymentStepFlag)
                {
                    if (mailProblem != "")
                    {
                        labelMessage.Text = mailProblem;
                        return;
                    }
                    PageManager.Redirect(PageManager.FormatPortalUrl($"ExcursionDetails.aspx?id={SynComPortSessionManager.Model.SelectedCommunityID}"), true);
                    return;
                }
            }

            var steps = SynComPortSessionManager.Model.ExcursionMenuTracker.Keys.OrderBy(k => k).ToList();
            int next = steps.FirstOrDefault(k => k > step);
            SynComPortSessionManager.Model.ExcursionStepsCompleted = Math.Max(SynComPortSessionManager.Model.ExcursionStepsCompleted, step);
            PageManager.Redirect(PageManager.FormatPortalUrl($"ExcursionDetails.aspx?step={next}"), true);
        }

        /// <summary>
        /// An excursion with ConfirmationEmailFlag mails the consent to the member who gave it; answers why the mail was not sent,
        /// with its text to print, or "" once sent.
        /// </summary>
        private static string SendConsentConfirmation()
        {
            var model = SynComPortSessionManager.Model;
            var mail = EmailManager.GetExcursionConsentsConfirmationTemplateFieldsReplaced(model.CurrentLoggedInUserID, model.SelectedCommunityID, model.ExcursionSeq);
            bool html = ConfigManager.GetEmailExcursion_ConsentConfirmation_HTMLFlag();
            if (html)
                mail.Body = EmailManager.PrepareEmailBodyHTMLText(mail.Body, ConfigManager.GetEmailExcursion_ConsentConfirmation_Style());
            string problem = EmailManager.SendExcursionConsentConfirmationEmail(mail, model.CurrentLoggedInUserID);
            return problem == "" ? "" : System.Web.HttpUtility.HtmlEncode(problem) + "<br />"
                + (html ? mail.Body : System.Web.HttpUtility.HtmlEncode(mail.Body).Replace("\r\n", "<br />"));
        }

        /// <summary>An item's value is EventConsentSeq_EventAttendeeConsentSeq[_RequiredFlag].</summary>
        private static void SaveConsent(ListEditItem item, bool consentGiven)
        {
            string[] parts = item.Value.IToString().Split('_');
            ExcursionsManager.SaveAttendeeConsents(parts.ElementAtOrDefault(1).IToInt(), parts[0].IToInt(), consentGiven, consentGiven ? "GIVEN" : "NOTGIVEN");
        }
    }
}
