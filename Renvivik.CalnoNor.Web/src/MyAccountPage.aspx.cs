/*
 * Builds a contact-details form for the selected community member from a configured HTML template.
 * On submit it emails the entered values to a configured school-admin address and can also send a
 * copy to the member. On every load BuildContactsTable splits the template on curly braces and
 * turns each piece into a text box, a submit button or a literal inside contactDetailsPlaceHolder.
 * When one of those dynamically added buttons fires, submitButton_Click first calls
 * GetControlValuesInAString, which walks the page's control tree and fills
 * m_myAccountContainerList with each box's typed value beside its stored value. The email body
 * builders then run ReplaceableFields, whose change lists read that list, so the collection has to
 * happen before any body is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Net.Mail;
using System.Text.RegularExpressions;

using QUATAVIO.WebControls;

using Renvivik.Model;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using static Renvivik.Common.SynComPort.PortalGlobal;

namespace Renvivik.CalnoNor.Web
{
    public partial class MyAccountPage : PortalBasePage
    {
        #region private data

        /// <summary>
        /// Passed as the last format argument to the fixed fallback texts in the catch blocks of
        /// both email body builders.
        /// </summary>
        string m_ContactDetailsStr = "";
        /// <summary>
        /// Pairs one form field with the value typed on submit and the value read from the
        /// database, so the email can list changed and unchanged fields separately.
        /// </summary>
        private struct TMyAccountContainer
        {
            public string columnName;
            public string newColumnValue;
            public string oldColumnValue;
            /// <summary>
            /// Ordinal string comparison; a free-text box, whose old value is always recorded as
            /// empty, counts as changed as soon as anything is typed into it.
            /// </summary>
            public bool isChanged
            {
                get
                {
                    return newColumnValue != oldColumnValue;
                }
            }
            public TMyAccountContainer(string aColumnName, string aNewColumnValue, string aOldColumnValue)
            {
                this.columnName = aColumnName;
                this.newColumnValue = aNewColumnValue;
                this.oldColumnValue = aOldColumnValue;
            }

        }

        /// <summary>
        /// Created afresh by GetControlValuesInAString on each submit and read by GetAccountList,
        /// so it stays null on a request where no submit has started.
        /// </summary>
        List<TMyAccountContainer> m_myAccountContainerList;

        #endregion
        #region Properties

        /// <summary>
        /// Re-read from configuration on each access; it sets IsBodyHtml on the school-admin email.
        /// </summary>
        bool m_SchoolAdminEmailIsHTMLFlag
        {
            get
            {
                return ConfigManager.GetEmailContactDetails_SchoolAdmin_HTMLFlag();
            }
        }

        #endregion


        #region Init

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            Load += Page_Load;
        }

        /// <summary>
        /// Runs on first load and on every postback. The form controls are created dynamically, so
        /// they must be rebuilt on each request for posted text box values to be restored and for
        /// the submit button's Click handler to fire.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                CustomHtml.InnerHtml = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.MyAccount);
                customHTMLBottomLiteral.Text = VisualManager.GetBottomHTML(PortalGlobal.PortalTabsEnum.MyAccount);

                BuildContactsTable();

                // The response label is cleared only on first load; on postback it keeps its
                // view-state text until the click handler overwrites it.
                if (!IsPostBack)
                {
                    emailResponseLabel.Text = "";
                }

            }
            catch (Exception ex)
            {
                // Any failure while building the page, including the template or contact lookups,
                // is reported through ProcessSystemError with only the exception message.
                ProcessSystemError(ex.Message);
            }

        }

        #endregion
        #region Events

        /// <summary>
        /// Wired to each submit button created in BuildContactsTable. The school-admin email is
        /// sent first, and the member's copy is tried only if that send succeeds and the
        /// member-contact flag is on.
        /// </summary>
        protected void submitButton_Click(object sender, EventArgs e)
        {
            emailResponseLabel.Text = "";
            // Must run before the bodies are built, because ReplaceableFields reads
            // m_myAccountContainerList through GetAccountList.
            GetControlValuesInAString();
            string studentMailErrorMessage = string.Empty;
            RenvivikEmailMessage schoolAdminMessage = new RenvivikEmailMessage();

            // The sender must be non-empty, contain an @ and be at least five characters long.
            // Otherwise admins see the config key name, other users see a generic message, and
            // nothing is sent.
            string strOriginalEmailAddress = ConfigManager.GetOutgoingEmailFromAddress();
            if (strOriginalEmailAddress.IIsNullOrEmpty()
                || !strOriginalEmailAddress.Contains("@") //Valid email address
                || strOriginalEmailAddress.Length < 5)
            {
                if (SynComPortSessionManager.Model.IsCurrentUserAnAdmin)
                {
                    ProcessSystemError("CommunityPortal|Email|FromAddress config key is not set correctly. Please contact the system administrator.");
                }
                else
                {
                    ProcessUserError("Unable to complete action. Please contact the system administrator.  <br /> Error value, CommunityPortal|Email|ContactDetails");
                }
                return;
            }

            // For the recipient only emptiness is checked before the value goes to To.Add.
            string schoolAdminEmailAddress = ConfigManager.GetEmailContactDetailsToAddress();
            if (schoolAdminEmailAddress.IIsNullOrEmpty())
            {
                if (SynComPortSessionManager.Model.IsCurrentUserAnAdmin)
                {
                    ProcessSystemError("CommunityPortal|Email|ContactDetails|ToAddress config key is not set correctly. Please contact the system administrator.");
                }
                else
                {
                    ProcessUserError("Unable to complete action. Please contact the system administrator. <br /> Error value, CommunityPortal|Email|ContactDetails|ToAddress");
                }
                return;
            }
            //Set up email elements and send school admin email
            schoolAdminMessage.From = new MailAddress(strOriginalEmailAddress, ConfigManager.GetPortalName());
            schoolAdminMessage.To.Add(schoolAdminEmailAddress);
            schoolAdminMessage.Subject = ConfigManager.GetEmailContactDetails_SchoolAdmin_Subject();
            // The body is built from the configured template; an empty template or any failure
            // while building it falls back to a fixed text.
            schoolAdminMessage.Body = BuildSchoolAdminEmailText(ConfigManager.GetEmailContactDetails_SchoolAdmin_Text());
            schoolAdminMessage.IsBodyHtml = m_SchoolAdminEmailIsHTMLFlag;
            schoolAdminMessage.Priority = ConfigManager.GetEmailContactDetails_SchoolAdmin_Priority();

            // On success the label names the recipient, which is read from configuration again
            // rather than from the local variable.
            if (EmailManager.SendEmail(schoolAdminMessage))
            {
                emailResponseLabel.Text = ConfigManager.MyAccountGetEmailSentMessage().Replace("{EmailAddress}"
                                                                                             , ConfigManager.GetEmailContactDetailsToAddress());
            }
            else
            {
                // A failed admin send shows the message's error text and returns, so no member
                // email is attempted.
                ProcessUserError(schoolAdminMessage.ErrorMessage);
                return;
            }

            #region Send Student email
            // The member's address comes from their community record and must pass the same @ and
            // minimum-length test as the sender; if it fails, the member email is skipped with no
            // message.
            if (ConfigManager.GetEmailContactDetails_StudentContact_EnabledFlag())
            {
                string studentEmailAddress = CommunityManager.GetCommunityDefaultEmail(LoginManager.GetUserID());
                if (!string.IsNullOrEmpty(studentEmailAddress)
                    && studentEmailAddress.Contains("@") //Valid email address
                    && studentEmailAddress.Length >= 5)
                {
                    //Set up email elements and send student email
                    schoolAdminMessage.From = new MailAddress(strOriginalEmailAddress, ConfigManager.GetPortalName())
                            ;
                    // The admin message object is reused, so its recipient list is cleared before
                    // the member's address is added.
                    schoolAdminMessage.To.Clear();
                    schoolAdminMessage.To.Add(studentEmailAddress);
                    schoolAdminMessage.Subject = ConfigManager.GetEmailContactDetails_StudentContact_Subject();
                    schoolAdminMessage.Body = BuildStudentContactEmailText(ConfigManager.GetEmailContactDetails_StudentContact_Text());
                    schoolAdminMessage.IsBodyHtml = ConfigManager.GetEmailContactDetails_StudentContact_HTMLFlag();
                    schoolAdminMessage.Priority = ConfigManager.GetEmailContactDetails_StudentContact_Priority();

                    if (!EmailManager.SendEmail(schoolAdminMessage))
                    {
                        // Failure text is collected here and, if there is any, replaces the sent
                        // confirmation in the label.
                        if (string.IsNullOrEmpty(studentMailErrorMessage))
                        {
                            studentMailErrorMessage = schoolAdminMessage.ErrorMessage;
                        }
                        else
                        {
                            studentMailErrorMessage = string.Format("{0}<br />{1}", studentMailErrorMessage, schoolAdminMessage.ErrorMessage);
                        }
                    }

                    if (!string.IsNullOrEmpty(studentMailErrorMessage))
                    {
                        emailResponseLabel.Text = studentMailErrorMessage;
                    }
                }
            }
            #endregion
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Get All Contact/Detail values in a list
        /// </summary>
        /// <param name="changedIndicator"></param>
        /// <returns></returns>
        private string GetAllAccountList(String changedIndicator, bool aIsHTMLFlag)
        {
            // A null filter makes GetAccountList include every recorded field.
            return GetAccountList(null, changedIndicator, aIsHTMLFlag);
        }

        /// <summary>
        /// Get updates only
        /// </summary>
        /// <param name="changedIndicator"></param>
        /// <returns></returns>
        private string GetChangedAccountList(String changedIndicator, bool aIsHTMLFlag)
        {
            // true keeps only fields whose typed value differs from the stored one.
            return GetAccountList(true, changedIndicator, aIsHTMLFlag);
        }

        /// <summary>
        /// Get everything that hasn't been updated
        /// </summary>
        /// <param name="changedIndicator"></param>
        /// <returns></returns>
        private string GetUnChangedAccountList(String changedIndicator, bool aIsHTMLFlag)
        {
            // false keeps only fields left equal to the stored value.
            return GetAccountList(false, changedIndicator, aIsHTMLFlag);
        }

        /// <summary>
        /// Get an Account List - matching the parameters sent in this method
        /// </summary>
        /// <param name="aChanged"></param>
        /// <param name="aChangedIndicator"></param>
        /// <param name="aIsHTMLFlag"></param>
        /// <returns></returns>
        private string GetAccountList(Boolean? aChanged, String aChangedIndicator, bool aIsHTMLFlag)
        {
            // aChanged selects the rows: null keeps all, true only changed fields and false only
            // unchanged ones. The configured field format is a template with {ColumnName},
            // {NewValue}, {OldValue} and {ChangedIndicator} placeholders that is filled once per
            // row.
            string result = "";
            string aFieldFormat = ConfigManager.GetEmailContactDetails_SchoolAdmin_FieldFormat();

            String aColumnFormat = aIsHTMLFlag ? "<th>{0}</th>" : "{0}";

            // In HTML mode a header row is produced from the same template, with an empty heading
            // above the column names.
            if (aIsHTMLFlag)
            {
                aFieldFormat = aFieldFormat.Replace("{ColumnName}", string.Format(aColumnFormat, ""));
                aFieldFormat = aFieldFormat.Replace("{NewValue}", string.Format(aColumnFormat, "New Value"));
                aFieldFormat = aFieldFormat.Replace("{OldValue}", string.Format(aColumnFormat, "Old Value"));
                aFieldFormat = aFieldFormat.Replace("{ChangedIndicator}", string.Format(aColumnFormat, "Changed"));
                result += string.Format("<tr>{0}</tr>", aFieldFormat);
            }

            // Switches from header to data cells; in plain-text mode the values go in bare, though
            // each row is still wrapped in <tr> tags.
            aColumnFormat = aIsHTMLFlag ? "<td>{0}</td>" : "{0}";

            m_myAccountContainerList.ForEach(aAccountContainer =>
            {
                if (!aChanged.HasValue || (aAccountContainer.isChanged == aChanged.GetValueOrDefault()))
                {
                    // Re-read from configuration for each row, because aFieldFormat was
                    // overwritten by the header or by the previous row.
                    aFieldFormat = ConfigManager.GetEmailContactDetails_SchoolAdmin_FieldFormat();

                    aFieldFormat = aFieldFormat.Replace("{ColumnName}", string.Format(aColumnFormat, aAccountContainer.columnName));
                    aFieldFormat = aFieldFormat.Replace("{NewValue}", string.Format(aColumnFormat, aAccountContainer.newColumnValue));
                    // The old value always gets <td> markup, with class oldvaluechanged when it
                    // differs. Example: with format
                    // {ColumnName}{NewValue}{OldValue}{ChangedIndicator}, field Phone, new 555,
                    // old 444, indicator * and HTML on, the row is
                    // <tr><td>Phone</td><td>555</td><td
                    // class="oldvaluechanged">444</td><td>*</td></tr>.
                    aFieldFormat = aFieldFormat.Replace("{OldValue}", string.Format(aAccountContainer.isChanged ? "<td class=\"oldvaluechanged\">{0}</td>" : "<td>{0}</td>"
                                                                                                                                   , aAccountContainer.oldColumnValue));
                    aFieldFormat = aFieldFormat.Replace("{ChangedIndicator}", string.Format(aColumnFormat, aAccountContainer.isChanged ? aChangedIndicator : ""));
                    result += string.Format("<tr>{0}</tr>", aFieldFormat) + "\n";
                }
            }
            );

            // Only the HTML form is wrapped in a table; the tags left in plain-text rows are
            // removed by the body builders when their own HTML flag is off.
            if (aIsHTMLFlag)
            {
                result = string.Format(@"<table cellpadding=5>
                                            {0}
                                          </table>"
                                      , result);
            }

            return result;
        }

        /// <summary>
        /// methods that builds the email text to send the school admin
        /// </summary>
        /// <param name="aEmailText"></param>
        /// <returns></returns>
        private string BuildSchoolAdminEmailText(string aEmailText)
        {
            string result = string.Empty;
            try
            {
                // A null template makes Trim throw and an empty one throws on purpose. Both land
                // in the catch, as does any failure in ReplaceableFields, and the fixed fallback
                // text is used instead.
                result = aEmailText.Trim();
                if (result.IIsNullOrEmpty())
                {
                    throw new Exception();
                }

                // Placeholders are filled before the HTML wrapping or tag stripping, so inserted
                // values and change tables get the same treatment as the template text.
                ReplaceableFields(ref result);

                if (ConfigManager.GetEmailContactDetails_SchoolAdmin_HTMLFlag())
                {
                    result = string.Format(@"<html>
                                                <head>
                                                  <style type=""text/css"">
                                                    {0}
                                                  </style>
                                                </head>
                                                <body>
                                                  {1}
                                                </body>
                                              </html>"
                                          , ConfigManager.GetEmailContactDetails_SchoolAdmin_Style()
                                          , result);
                }
                else
                {
                    // Plain-text conversion turns <br> into a line break and &nbsp into a space,
                    // then removes every remaining tag, including the change-list row and cell
                    // tags.
                    result = Regex.Replace(result, "<br>", Environment.NewLine);
                    result = Regex.Replace(result, "&nbsp", " ");
                    result = Regex.Replace(result, "<[^>]*>", string.Empty);
                }
            }
            catch (Exception)
            {
                // The fallback is plain text whatever the HTML flag is; the caller still sets
                // IsBodyHtml from that flag.
                result = string.Format(@"Hello, \n\n{0} ID ({1})\nThis community member has submitted some contact details via the portal.\nPlease edit their contact details in Renvivik: \n\n{2}"
                , CommunityManager.GetCommunityName(SynComPortSessionManager.Model.CurrentLoggedInUserID, false)
                , SynComPortSessionManager.Model.CurrentLoggedInUserID
                , m_ContactDetailsStr);
            }


            return result;
        }
        /// <summary>
        /// methods that builds the email text to send to the student
        /// </summary>
        /// <param name="aEmailText"></param>
        /// <returns></returns>
        private string BuildStudentContactEmailText(string aEmailText)
        {
            string result = string.Empty;
            try
            {
                // Same steps as BuildSchoolAdminEmailText, but with the member-facing template,
                // HTML flag and style.
                result = aEmailText.Trim();
                if (result.IIsNullOrEmpty())
                {
                    throw new Exception();
                }

                ReplaceableFields(ref result);

                if (ConfigManager.GetEmailContactDetails_StudentContact_HTMLFlag())
                {
                    result = string.Format(@"<html>
                                                <head>
                                                  <style type=""text/css"">
                                                    {0}
                                                  </style>
                                                </head>
                                                <body>
                                                  {1}
                                                </body>
                                              </html>"
                                          , ConfigManager.GetEmailContactDetails_StudentContact_Style()
                                          , result);
                }
                else
                {
                    result = Regex.Replace(result, "<br>", Environment.NewLine);
                    result = Regex.Replace(result, "&nbsp", " ");
                    result = Regex.Replace(result, "<[^>]*>", string.Empty);
                }
            }
            catch
            {
                // Fallback body thanking the member, used when the template is empty or building
                // the body fails.
                result = string.Format(@"Hi {0},\n
                                      \n
                                      Thank you for updating your contact details via Family Link.\n
                                      The changes will be updated by the Database office and an email will be sent to you once your details have been updated.\n"
                , CommunityManager.GetCommunityName(SynComPortSessionManager.Model.CurrentLoggedInUserID, false)
                , SynComPortSessionManager.Model.CurrentLoggedInUserID
                , m_ContactDetailsStr);
            }

            return result;
        }
        /// <summary>
        ///   Builds the contact details controls from the account body HTML
        ///    </summary>
        private void BuildContactsTable()
        {
            // The contact row, and the choice between the student and the general body template,
            // both follow SelectedCommunityID.
            int studentID = SynComPortSessionManager.Model.SelectedCommunityID > 0 ? SynComPortSessionManager.Model.SelectedCommunityID
                                                                                   : SynComPortSessionManager.Model.SelectedCommunityID;
            DataTable dtblCommunityContactDetails = CommunityManager.GetCommunityContactDetailsDataTable(studentID);
            string html;
            if (CommunityManager.IsStudentFlag(studentID))
                html = VisualManager.GetMyAccountBodyStudentHTML();
            else
                html = VisualManager.GetMyAccountBodyHTML();

            string strColumnNameOut = "";
            string strColumnValueOut = "";

            // Splitting on both braces alternates outside text and placeholder names: "Phone:
            // {HomePhone}<br/>" gives "Phone: ", "HomePhone" and "<br/>". Each piece is checked
            // against the contact columns and the special placeholder names wherever it came from,
            // and anything unmatched is emitted as literal text.
            String[] textFields = html.Split('{', '}');
            for (int i = 0; i < textFields.Length; i++)
            {
                String splitElement = textFields[i];


                if (FindMatchingColumnName(dtblCommunityContactDetails, splitElement, out strColumnNameOut, out strColumnValueOut))
                {//Creating TEXT BOXES
                    TextBox tb = new TextBox();
                    // The ID is the column name, then "TextBox", then the piece index, e.g.
                    // HomePhoneTextBox1. LoopThroughFormControls recovers the column name from the
                    // part before "TextBox", and the index keeps IDs unique and the same across
                    // postbacks while the template is unchanged.
                    tb.ID = strColumnNameOut + "TextBox" + i;
                    tb.Text = strColumnValueOut;
                    tb.CssClass = "contact_textbox";
                    contactDetailsPlaceHolder.Controls.Add(tb);
                }
                else if (splitElement == REPLACETXT_SUBMITBUTTON_NO_CURLY_BRACKETS)
                {

                    QUATAVIOButton submitButton = new QUATAVIOButton();
                    submitButton.ID = "submitButton" + i;
                    submitButton.Text = "Submit";
                    submitButton.CssClass = "contact_submitbutton";
                    // The handler is attached each time the button is rebuilt, which is how a
                    // postback from this dynamically created button reaches submitButton_Click.
                    submitButton.Click += new EventHandler(this.submitButton_Click);
                    contactDetailsPlaceHolder.Controls.Add(submitButton);
                    // The client-side click shows the portal loading panel with the configured
                    // sending message while the postback runs.
                    submitButton.ClientSideEvents.Click = @"function(s,e){ 
                                CommunityPortalLoadingPanel.SetText('[XsentX]');
                                CommunityPortalLoadingPanel.Show();
                            }".Replace("[XsentX]", ConfigManager.MyAccountEmailBeingSentMessage());


                }
                else if (splitElement == REPLACETXT_FREETEXT_MULTILINE_NO_CURLY_BRACKETS)
                {
                    TextBox tb = new TextBox();
                    // Free-text IDs start with the placeholder name itself, so
                    // LoopThroughFormControls recognises them by name instead of by a table
                    // column.
                    tb.ID = splitElement + "TextBox" + i;
                    tb.Text = "";
                    tb.TextMode = TextBoxMode.MultiLine;
                    tb.CssClass = "contact_freetextmultiline_textbox";
                    contactDetailsPlaceHolder.Controls.Add(tb);
                }
                else if (splitElement == REPLACETXT_FREETEXT_NO_CURLY_BRACKETS)
                {
                    TextBox tb = new TextBox();
                    tb.ID = splitElement + "TextBox" + i;
                    tb.Text = "";
                    tb.CssClass = "contact_freetext_textbox";
                    contactDetailsPlaceHolder.Controls.Add(tb);
                }
                else
                {//No matches - just insert as literal
                    // A Literal writes its text without encoding, so the template's HTML renders
                    // as markup.
                    Literal literal = new Literal();
                    literal.ID = "literal" + i;
                    literal.Text = String.Format("{0}", splitElement);
                    contactDetailsPlaceHolder.Controls.Add(literal);
                }
            }

        }

        /// <summary>
        /// Method that finds a match with one of the elements in the Community Contact Data Table
        /// </summary>
        /// <param name="aCommunityContactDetailsDatTbl"></param>
        /// <param name="aColumnNameToMatch"></param>
        /// <param name="aColumnNameOut"></param>
        /// <param name="aColumnValueOut"></param>
        /// <returns></returns>
        private Boolean FindMatchingColumnName(DataTable aCommunityContactDetailsDatTbl, String aColumnNameToMatch, out string aColumnNameOut, out string aColumnValueOut)
        {
            // Only the first row of the table is consulted, and a piece matches a column by its
            // bare name or by the name with "TextBox" appended. With no rows the result is false
            // with both outputs empty; a miss with rows leaves the outputs holding the last column
            // examined, so callers here read them only when true is returned.
            Boolean result = false;
            aColumnNameOut = string.Empty;
            aColumnValueOut = string.Empty;

            if (aCommunityContactDetailsDatTbl.Rows.Count > 0)
            {
                for (int i = 0; i < aCommunityContactDetailsDatTbl.Columns.Count; i++)
                {
                    aColumnNameOut = aCommunityContactDetailsDatTbl.Columns[i].ColumnName;
                    // DBNull converts to an empty string, so a null database value compares as
                    // empty.
                    aColumnValueOut = aCommunityContactDetailsDatTbl.Rows[0][aColumnNameOut].ToString();
                    if (aColumnNameOut == aColumnNameToMatch
                       || aColumnNameOut + "TextBox" == aColumnNameToMatch)
                    {//Match Found
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Method that gets the User response values and stores them in a list
        /// </summary>
        private void GetControlValuesInAString()
        {
            // Re-reads the contact row, so the typed values are compared with what the database
            // holds at submit time.
            DataTable tableDefinitionDatTbl = CommunityManager.GetCommunityContactDetailsDataTable(SynComPortSessionManager.Model.SelectedCommunityID);
            // A new list for each submit; entries are added in control-tree order, which follows
            // the template order.
            m_myAccountContainerList = new List<TMyAccountContainer>();

            LoopThroughFormControls(this, tableDefinitionDatTbl);
        }
        /// <summary>
        /// Method that searches through the controls in a web form to find all logged elements
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="aCommunityContactDetailsDatTbl"></param>
        private void LoopThroughFormControls(Control ctrl, DataTable aCommunityContactDetailsDatTbl)
        {
            // Depth-first walk from the page: each TextBox is checked and then its children are
            // searched, so boxes inside containers such as contactDetailsPlaceHolder are found.
            string strColumnNameOut = "";
            string strColumnValueOut = "";
            foreach (Control c in ctrl.Controls)
            {
                //need to check for matching controls to retrieve the requested information only here
                //if no matches this section should continue to loop around until they run out of controls
                if (c is TextBox)
                {
                    TextBox textBox = (TextBox)c;
                    strColumnNameOut = "";
                    strColumnValueOut = "";

                    // Takes the ID text before the first "TextBox"; for example, HomePhoneTextBox1
                    // gives HomePhone.
                    string textBoxColumnName = textBox.ID.Substring(0, textBox.ID.IndexOf("TextBox"));
                    // Free-text boxes are accepted without a table lookup, which leaves their old
                    // value empty; other boxes are recorded only if they match a column.
                    if ((textBoxColumnName == REPLACETXT_FREETEXT_NO_CURLY_BRACKETS)
                        || (textBoxColumnName == REPLACETXT_FREETEXT_MULTILINE_NO_CURLY_BRACKETS)
                        || FindMatchingColumnName(aCommunityContactDetailsDatTbl, textBoxColumnName, out strColumnNameOut, out strColumnValueOut))
                    {
                        string newColumnValue = textBox.Text;
                        // Line breaks are removed from the stored value only, before isChanged
                        // compares it with the typed text.
                        strColumnValueOut = strColumnValueOut.Replace(System.Environment.NewLine, "");
                        m_myAccountContainerList.Add(new TMyAccountContainer(textBoxColumnName, newColumnValue, strColumnValueOut));
                    }
                }
                if (c.HasControls())
                {//Loop again if there are still more controls
                    LoopThroughFormControls(c, aCommunityContactDetailsDatTbl);
                }
            }
        }

        /// <summary>
        /// Method that replace the 'text' with contact information
        /// </summary>
        /// <param name="updateString"></param>
        private void ReplaceableFields(ref string updateString)
        {
            // {SelectedUserName} and {SelectedID} use the logged-in user, while {ChangedID} and
            // {ChangedName} use the selected community member whose details were edited.
            updateString = updateString.Replace("{LoggedInUsersName}"
                    , CommunityManager.GetCommunityName(SynComPortSessionManager.Model.CurrentLoggedInUserID, false));
            updateString = updateString.Replace("{LoggedInUsersID}"
                    , SynComPortSessionManager.Model.CurrentLoggedInUserID.ToString());

            updateString = updateString.Replace("{SelectedUserName}"
                     , CommunityManager.GetCommunityName(SynComPortSessionManager.Model.CurrentLoggedInUserID, false));
            updateString = updateString.Replace("{SelectedID}"
                    , SynComPortSessionManager.Model.CurrentLoggedInUserID.ToString());

            updateString = updateString.Replace("{ChangedID}"
                    , SynComPortSessionManager.Model.SelectedCommunityID.ToString());
            updateString = updateString.Replace("{ChangedName}"
                    , CommunityManager.GetCommunityFullName(SynComPortSessionManager.Model.SelectedCommunityID, false));
            // Each list is built even if its placeholder is absent. All three take the changed
            // indicator and HTML flag from the member-contact settings, for both emails.
            updateString = updateString.Replace("{ChangedValues}"
                                              , GetChangedAccountList(ConfigManager.GetEmailContactDetails_StudentContact_ChangedIndicator(), ConfigManager.GetEmailContactDetails_StudentContact_HTMLFlag()));
            updateString = updateString.Replace("{UnChangedValues}"
                                              , GetUnChangedAccountList(ConfigManager.GetEmailContactDetails_StudentContact_ChangedIndicator(), ConfigManager.GetEmailContactDetails_StudentContact_HTMLFlag()));
            updateString = updateString.Replace("{AllValues}"
                                              , GetAllAccountList(ConfigManager.GetEmailContactDetails_StudentContact_ChangedIndicator(), ConfigManager.GetEmailContactDetails_StudentContact_HTMLFlag()));


            // When this flag is on and the selected member's contact entry is flagged as a student
            // contact, an HTML table of every student in the session's contact list is appended
            // after the text.
            if (ConfigManager.GetEmailContactDetailsSendEmailToAllConfigKey5Flag())
            {
                Dictionary<int, ContactModel> lContactsList = SynComPortSessionManager.Model.CommunityPortalContactsList;
                if (lContactsList != null && lContactsList.Count > 0)
                {
                    // The session contact list is keyed by community ID.
                    ContactModel cont = lContactsList[SynComPortSessionManager.Model.SelectedCommunityID];
                    if (cont != null && cont.IsStudentContactFlag)
                    {//Add student contact details updated                        

                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append(updateString);
                        sb.Append(System.Environment.NewLine);
                        sb.AppendLine("Student List");
                        sb.AppendLine("<table cellpadding=5>");

                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine("Student Name");
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine("Campus");
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine("Year Level");
                        sb.AppendLine("</th>");
                        sb.AppendLine("</tr>");


                        // Each contact flagged as a student gets a row with external name, centred
                        // campus and right-aligned year level.
                        foreach (ContactModel c in lContactsList.Values.Where(c => c.IsStudentFlag))
                        {
                            sb.AppendLine("<tr>");
                            sb.AppendLine("<td>");
                            sb.AppendLine(c.NameExternal);
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td style='text-align:center'>");
                            sb.AppendLine(c.StudentCampus);
                            sb.AppendLine("</td>");
                            sb.AppendLine("<td style='text-align:right'>");
                            sb.AppendLine(c.YearLevel.ToString());
                            sb.AppendLine("</td>");
                            sb.AppendLine("</tr>");
                        }

                        sb.AppendLine("</table>");
                        // The table markup is appended as it is; in plain-text mode the caller's
                        // tag stripping removes the tags and leaves the cell text.
                        updateString = sb.ToString();
                    }
                }

            }


        }
        #endregion


    }
}
