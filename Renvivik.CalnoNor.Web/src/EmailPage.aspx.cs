/*
 * Sends an email from the logged-in user to a recipient named in the query string. When the user
 * has no email addresses on record, it turns the form into a fixed message to the system
 * administrator instead. InitializeComponent loads the user's addresses into the combo box before
 * Page_Load runs, and Page_Load uses that list's item count to choose between the two modes.
 * Page_Load also reads the recipient and the return page on every request. buttonSend_Click uses
 * those fields to send the message, stores it as a document for the current student, and redirects
 * back only after a successful send.
 */
using System;
using System.Web;
using System.Net.Mail;
using Renvivik.Common;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using QUATAVIO.WebControls;

namespace Renvivik.CalnoNor.Web
{
  public class EmailPage : PortalBasePage
  {
    /// <summary>
    /// Extra code for email page
    /// </summary>

    private string FromEmail = "";
    /// <summary>
    /// The sender, recipient and SndrScrn fields are rebuilt in each Page_Load and read by the send
    /// handler in the same request.
    /// </summary>
    private string FromName = "";
    private string ToEmail = "";
    private string ToName = "";

    private int StudID;
    private int UserID;

    private string SndrScrn = "";

    protected Label erLab;
    protected Panel panel1;
    protected Label label3;
    protected Label lbFrom;
    protected QUATAVIOComboBox ComboboxEmailDropDown;
    protected Label lbTo;
    protected TextBox tbSubj;
    protected HtmlGenericControl trNotifyAdminEmail;
    protected TextBox tbEmail;
    protected DropDownList ddEmailType;
    protected HtmlGenericControl trNotifyAdminPhone;
    protected TextBox tbMob;
    protected DropDownList ddMobType;
    protected TextBox tbBody;
    protected Button buttonSend;

    override protected void OnInit(EventArgs e)
    {
      base.OnInit(e);
      InitializeComponent();
    }

    #region Web Form Designer generated code




    /// <summary>
    /// The addresses are loaded during OnInit, so the combo box is already filled when Page_Load
    /// checks its item count.
    /// </summary>
    private void InitializeComponent()
    {
      this.Load += new System.EventHandler(this.Page_Load);
      LoadUserEmails(SynComPortSessionManager.Model.CurrentLoggedInUserID);
    }
    #endregion

    private void Page_Load(object sender, System.EventArgs e)
    {
      UserID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
      StudID = SynComPortSessionManager.Model.CurrentStudentID;

      // The ss value selects the page to return to after sending: 10, 30 and 60 each map to a
      // page, and any other value leaves SndrScrn empty.
      int aSenderScreenID = Convert.ToInt32(PageManager.GetQueryStringValue("ss"));

      switch (aSenderScreenID)
      {
        case 10:
          SndrScrn = "stures.aspx";
          break;
        case 30:
          SndrScrn = "pti.aspx";
          break;
        case 60:
          SndrScrn = "contacts.aspx";
          break;
      }

      // Both te (the decrypted recipient address) and tn (the recipient name) must be present; if
      // either is missing, the request is rejected with an exception.
      if (PageManager.GetAndDecryptQueryStringValue("te") == string.Empty || PageManager.GetQueryStringValue("tn") == string.Empty)
        throw new Exception("It appears the email page was accessed outside of its normal operation.");

      ToEmail = PageManager.GetAndDecryptQueryStringValue("te").ToString();
      ToName = PageManager.GetQueryStringValue("tn").ToString();

      // Every '!' in the name is turned back into an apostrophe, and the name is HTML-encoded
      // before it is displayed.
      ToName = ToName.Replace("!", "'");

      lbFrom.Text = CommunityManager.GetCommunityName(UserID, false);
      lbTo.Text = HttpUtility.HtmlEncode(ToName);

      FromName = CommunityManager.GetCommunityName(UserID, false);
      // The subject defaults to the student's given name on the first load only, so a subject
      // typed before a postback is kept.
      if (!IsPostBack)
      {
        tbSubj.Text = CommunityManager.GetStudentGivenName(SynComPortSessionManager.Model.CurrentStudentID);
      }

      // IF THIS USER HAS NO E-MAIL DETAILS DISABLE EMAILING AND INFORM USER TO SEE PORTAL ADMIN.
      if (ComboboxEmailDropDown.Items.Count == 0)
      {
        SwitchToNotifyAdmin();
      }
    }

    /// <summary>
    /// Reworks the form into a message to the administrator. It hides the address list, shows the
    /// email and phone rows for the user's contact details, and fills in a fixed subject and body,
    /// both made read-only.
    /// </summary>
    private void SwitchToNotifyAdmin()
    {
      ComboboxEmailDropDown.Visible = false;
      lbTo.Text = "System administrator";
      trNotifyAdminEmail.Visible = true;
      trNotifyAdminPhone.Visible = true;

      // Replace the subject with something custom (useful for detecting portal helpdesk e-mails)
      tbSubj.Text = VisualManager.GetReplaceTextCustomHTMLEmailSubjectText();

      // Make it so the admin can't change the email subj (don't confuse msg)
      tbSubj.ReadOnly = true;


      // notification for user
      erLab.Text = ConfigManager.GetNoEmailMessage();
      erLab.CssClass = "err_mes_big";
      erLab.Visible = true;


      // For example, the body starts "User name : <name>\nUser ID : 17\n" and is followed by the
      // configured text.
      tbBody.Text = "User name : " + CommunityManager.GetCommunityName(UserID, false, false) + "\nUser ID : " + UserID + "\n" + ConfigManager.GetNoEmailBodyText();

      // Make it so the admin can't change the email body (don't confuse msg)
      tbBody.ReadOnly = true;
    }

    /// <summary>
    /// Binds every returned address into the combo box, then chooses the default from the rows
    /// whose ID equals CommunityID. The first row with DefaultEmailCode "O" and EmailCode "O" wins,
    /// or else the first row with DefaultEmailCode empty or "B" and EmailCode "H", whichever comes
    /// first in the table. If no row matches, the default stays empty.
    /// </summary>
    private void LoadUserEmails(int CommunityID)
    {
      ComboboxEmailDropDown.TextField = "Email";
      ComboboxEmailDropDown.ValueField = "Email";
      var aUserEmailsDataTable = CommunityManager.AllEmailsForCommunityMemeber(CommunityID);

      ComboboxEmailDropDown.DataSource = aUserEmailsDataTable;
      ComboboxEmailDropDown.DataBind();

      string aDefaultValue = "";

      foreach (System.Data.DataRow aRow in aUserEmailsDataTable.Rows)
      {
        if (Extensions.ObjectX.IToInt(aRow["ID"], 0) == CommunityID)
        {
          if (Extensions.ObjectX.IToString(aRow["DefaultEmailCode"], "") == "O" 
            && Extensions.ObjectX.IToString(aRow["EmailCode"], "") == "O")
          {
            aDefaultValue = Extensions.ObjectX.IToString(aRow["Email"], "");
            break;
          }
          else if (Extensions.ObjectX.IToString(aRow["DefaultEmailCode"], "") == "" || Extensions.ObjectX.IToString(aRow["DefaultEmailCode"], "") == "B")
          {
            if (Extensions.ObjectX.IToString(aRow["EmailCode"], "") == "H")
            {
              aDefaultValue = Extensions.ObjectX.IToString(aRow["Email"], "");
              break;
            }
          }
        }
      }

      if (ComboboxEmailDropDown.Items.Count > 0)
      {
        ComboboxEmailDropDown.SelectedValue = aDefaultValue;
      }
    }

    /// <summary>
    /// Returns true only when EmailManager reports success. On a reported failure or a caught
    /// exception, the message is shown in erLab and false is returned.
    /// </summary>
    private bool SendAuthEmail(string aFrom, string aFromName, string aTo, string aSubj, string aBodyTxt)
    {
      bool aRetVal = false;
      try
      {
        RenvivikEmailMessage m = new RenvivikEmailMessage();

        // Use ReplyToList to get the 'H>From' working as expected to parents (tech support sign off).
        // But retaining the ability for ACCT.STUDENT logins to send e-mails to e.g. HEAD
        if (ConfigManager.GetEmailMode() == (int)ConfigEmailMode.portalMailAndDirectEmail) // Anonymous
        {
          // In this mode, the configured outgoing address is the sender and the user's address is
          // used only as the reply-to; in every other mode, the user's address is the sender.
          m.ReplyToList.Add(aFrom);
          m.From = new MailAddress(ConfigManager.GetOutgoingEmailFromAddress());
        }
        else
        {
          m.From = new MailAddress(aFrom); // Official 
        }

        m.PortalFlag = true;

        m.To.Add(aTo);
        m.Subject = aSubj;
        m.Body = aBodyTxt;


        aRetVal = EmailManager.SendEmail(m);

        if (!aRetVal)
        {
          erLab.Text = m.ErrorMessage;
          erLab.Visible = true;
        }

      }
      catch (Exception ex)
      {
        erLab.Text = RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.SendEmail, ex.Message);
        erLab.Visible = true;
      }

      return aRetVal;
     }

    protected void buttonSend_Click(object sender, System.EventArgs e)
    {
      bool _EmailSendSuccessfully = false;
      bool usingDefaultEmail = false;

      // An empty selection falls back to the configured outgoing address and marks the message as
      // using the default address, which is then passed to the body text builder.
      FromEmail = ComboboxEmailDropDown.SelectedValue;

      if (FromEmail == "")
      {
        FromEmail = ConfigManager.GetOutgoingEmailFromAddress();
        usingDefaultEmail = true;
      }

      string aEmailBodyText;

      if (ComboboxEmailDropDown.Items.Count == 0)
      {
        // With no addresses on record, this is the administrator mode set up in Page_Load: the
        // message goes both to and from the outgoing address, and the contact details the user
        // typed are appended to the body.
        ToEmail = ConfigManager.GetOutgoingEmailFromAddress();
        FromEmail = ConfigManager.GetOutgoingEmailFromAddress();
        aEmailBodyText = tbBody.Text + "\nEmail Address : " + tbEmail.Text + " (" + ddEmailType.SelectedValue + ")" +
                                    "\nMobile number : " + tbMob.Text + " (" + ddMobType.SelectedValue + ")";
      }
      else
      {
        aEmailBodyText = ConfigManager.GetOutgoingEmailCommPortalMessage(ConfigManager.GetPortalName(),
                                    FromName,
                                    CommunityManager.GetCommunityName(StudID, false), // Student name
                                    usingDefaultEmail)
                                    +  tbBody.Text;
      }

      // The message is stored as a document whether or not sending succeeded; a failure to store
      // it is passed to the error handler and does not stop the redirect.
      _EmailSendSuccessfully = SendAuthEmail(FromEmail, FromName, ToEmail, tbSubj.Text, aEmailBodyText);

      try
      {
        DocumentManager.InsertDocument(SynComPortSessionManager.Model.CurrentStudentID, SynComPortSessionManager.Model.CurrentLoggedInUserID, tbSubj.Text, aEmailBodyText);
      }
      catch (Exception ex)
      {
        PublicGenericErrorHandling.ProcessSystemError(ex);
      }

      // Only a successful send leaves the page; otherwise the error that SendAuthEmail set stays
      // visible on the form.
      if (_EmailSendSuccessfully)
      {
        PageManager.Redirect(SndrScrn);
      }
    }
  }
}
