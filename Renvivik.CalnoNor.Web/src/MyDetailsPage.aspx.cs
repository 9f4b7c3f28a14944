using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// Front-End code for MyDetails.aspx
    /// </summary>
    public partial class MyDetailsPage : PortalBasePage
    {
        private const string LABELCONTROL_PREFIX = "labelsyn_";
        private const string CONTROL_PREFIX = "syn_";
        private const string TOP_MENU_SELECTED_ID_STRING = "id";


        /// <summary>
        /// Member ID of the current selected child
        /// </summary>
        private int _myDetailsMemeberID;

        /// <summary>
        /// Dictionary for initial field value loaded from the database from CommunityMyDetails
        /// </summary>
        private Dictionary<string, FieldChange> initialFieldValues;
        /// <summary>
        /// Dictionary for Actioned but Unconfirmed field values loaded from the database from CommunityMyDetailsChanges
        /// </summary>
        private Dictionary<string, FieldChange> unactionedFieldValues;

        #region Lookup Values
        private Dictionary<string, MyDetailsManager.FormItem> luFormItems = null;
        private Dictionary<string, MyDetailsManager.FormItem> luMenuItems = null;
        private Dictionary<string, string> luSectionNames = null;
        private Dictionary<string, int> luConfirmationFlags = null;
        #endregion

        private HelperMethods helperMethod;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(Page_Load);
        }

        /// <summary>
        /// Page-level property for child's member id currently selection in My Details
        /// </summary>
        public int MyDetailsMemberId
        {
            get
            {
                return _myDetailsMemeberID;
            }
            set
            {
                // check that the id value is a valid one
                int selectedId = value;

                // Only a member ID present in the current page's contact list is accepted; any
                // other value throws, so a tampered selection never reaches the database calls
                // below.
                List<ContactModel> contactlist = SynComPortSessionManager.Model.CurrentPageContactsList.Where(m => m.CommunityID == selectedId).ToList<ContactModel>();

                // An empty match list means the ID is not one of the contacts this page may show.
                if (contactlist.Count() != 0)
                {
                    //if the entered ID is valid, set the MyDetailsMemberId

                    _myDetailsMemeberID = contactlist.First().CommunityID;
                }
                else
                    throw new Exception("An invalid member id was encountered.");
            }
        }

        /// <summary>
        /// Page Load Event. This method will load the top and bottom HTML prefence into MyDetails.aspx.
        /// Then gets all existings MyDetails data available into the page. This includes all sections.
        /// Then will set the scroll down to specific sections if requested.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //This check is to allow sibling change.
            MyDetailsMemberId = SideMenuManager.GetUserForMenuSelection();

            //Set HTML preferences
            customHTMLTopLiteral.InnerHtml = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.MyDetails);
            customHTMLBottomLiteral.Text = VisualManager.GetBottomHTML(PortalGlobal.PortalTabsEnum.MyDetails);
            customHTMLTooltipTemplate.Text = ConfigManager.GetMyDetailsTooltipTemplate();
            divMyDetailsParentDisclaimer.InnerHtml = ConfigManager.GetMyDetailsParentDisclaimer();

            // Lookup Section Names: value=section name returned from XSLT method, key=XML ID for the div containing controls
            luSectionNames = new Dictionary<string, string>()
            {{ "personal", "Personal" },{ "addresses", "Address" },{ "occupation", "Occupation" },{ "medical", "Medical" },  { "immunisationshealthcare", "Immunisations & HealthCare" }, { "requirements", "Requirements" }, { "abilities", "Abilities" }, { "legal", "Legal" }, { "census", "Census" } };

            // lookup for section name => ID - both correspond to the MyDetailsConfirmations.sql table (admin portal)
            luConfirmationFlags = new Dictionary<string, int>()
            {{ "personal", 1 },{ "medical", 2 },{ "addresses", 3 },{ "occupation", 4 }, { "census", 5 }, { "documents", 6 }, {"immunisationshealthcare", 7 }, { "requirements", 8 }, { "abilities", 9 }, { "legal", 10 }, };
            
            //Address Verification not enabled.
            if (!ConfigManager.GetAddressValidationEnabled())
            {
                ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, new Exception("Address validation not enabled."), 0, HttpContext.Current.Request.UserAgent, false);
            }

            // Labels are reset on every load, because the dynamic form is rebuilt from the
            // template on each request, postbacks included.
            RenderMyDetailsContent(resetLabelsFlag: true);

            // This runs after the content is rendered so the client script can find the section
            // divs it scrolls to.
            SetScrollToSection();
        }

        private void SetScrollToSection()
        {
            string sectionName = PageManager.GetQueryStringValue("sectionName");
            if (!sectionName.IIsNullOrEmpty())
            {
                // The section name comes from the query string and is JavaScript-encoded before it
                // is put inside a quoted script argument.
                string scriptBlock = RenvivikStringUtils.CreateDocumentOnReadyScript($"_Syn.MyDetails.SetScrollToSectionName('{HttpUtility.JavaScriptStringEncode(sectionName)}')");
                // "addMedication" is not a section ID, so it has its own scroll routine.
                if (sectionName == "addMedication")
                {
                    scriptBlock = RenvivikStringUtils.CreateDocumentOnReadyScript("_Syn.MyDetails.ScrollToAddMedication()");
                }
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ScrollToName", scriptBlock, true);
            }
        }

        /// <summary>
        /// Function that loads the current page specific xml (ie. MyDetails.xml) and transformation xslt (ie. MyDetails.xslt), processes them both, transforms the fields
        /// to display the data then loads the "transformed" content onto the web page.
        /// </summary>
        /// <param name="resetLabelsFlag"></param>
        private void RenderMyDetailsContent(bool resetLabelsFlag = false)
        {
            //Step 1: Get all database values for member. Both actual values and values that are awaiting confirmation.
            SetDatabaseValues();

            //Step 2: Get correct XmlFile and XslFile        
            SetXMLFiles(out var XmlFile, out var XslFile);

            //Step 3: Load XmlFile + XslFile & Perform the Transformation
            var result = TransformXML(XmlFile, XslFile);

            //Step 4: Load result of XSL transformation into the dynamic details placeholder
            LoadTransformationToPage(result);

            //if result string has the 'homeaddresses' div set the homeaddressid to the hidden field
            if (result.Contains("homeaddresses"))
            {
                // This assumes the lookup returns at least one row; an empty table would throw at
                // Rows[0].
                DataTable dt = CommunityManager.GetCommunityAddressID(MyDetailsMemberId);
                hiddenfieldMyDetails.Set("MyDetailsAddressId", dt.Rows[0].Field<int>(0));
            }
        }

        private void SetDatabaseValues()
        {
            string passedItem = PageManager.GetQueryStringValue("item");
            // With no "item" query value, the lookups fall back to the "personal" section,
            // matching the defaults used elsewhere on this page.
            this.luFormItems = MyDetailsManager.GetLookupFormItems(passedItem.IToString("personal"));
            this.luMenuItems = MyDetailsManager.GetLookupMenuItems();
            // Initial values are loaded before unactioned ones. The change-detection and cancel
            // code reads both dictionaries by the same field name.
            SetInitialValues();
            SetUnactionedFields();
        }

        private string TransformXML(string XmlFile, string XslFile)
        {
            // Load/Create the strings for the XML and map the paths to the local server (that is, simply emulating a "false" path, in this case to C:\ or wherever)
            XmlDocument XMLDoc = new XmlDocument();
            string xmlLocalPath = Request.MapPath(XmlFile);
            XMLDoc.Load(xmlLocalPath);
            // XSLT debugging is left off for the compiled transform.
            XslCompiledTransform Transform = new XslCompiledTransform();
            string xslLocalPath = Request.MapPath(XslFile);
            Transform.Load(xslLocalPath);

            // Set up the XML doc to be loaded
            StringWriter sw = new StringWriter();                                           //Create a StringWriter to hold the transformed XML
            // GetXSLArguments also builds helperMethod here, so SetTooltipIcons only works after a
            // transform has run.
            Transform.Transform(XMLDoc, GetXSLArguments(), sw);                   //Transform the XML into the StringWriter

            // Load the XML doc and prettify it
            string result = sw.ToString().Replace("xmlns:asp=\"remove\"", "").Replace("&lt;", "<").Replace("&gt;", ">").Replace("xmlns:ux=\"remove\"", "");
            // Placeholders are filled after unescaping, so the brace tokens are matched in the
            // final markup.
            result = ReplaceXMLResultVariables(result);
            // The Register directives must come first so that ParseControl can resolve the ux:
            // user-control tags.
            result = AppendUserControlsRequired(result);

            sw.Close();                                                                     //Close the StringWriter

            return result;
        }

        private string ReplaceXMLResultVariables(string result)
        {
            Dictionary<string, string> replaceVal = new Dictionary<string, string>
            {
                { "EmergencyContactIsCommunityMemberMessage", ConfigManager.GetMyDetailsEmergencyContactsIsCommunityMemberMessage() },
                {
                    "CommunityLegalLastSubmittedMessage",
                    StudentManager.GetStudentLegalLastModifiedDate(MyDetailsMemberId).IToString().IIsNullOrEmpty()
                        ? ConfigManager.GetMyDetailsLegalNoChangesRecordedMessage()
                        : $"{SynComPortSessionManager.Model.CommunityPortalContactsList[MyDetailsMemberId].Given.IToString()}'s legal information last submitted on {StudentManager.GetStudentLegalLastModifiedDate(MyDetailsMemberId).IToString()}."
                }
            };

            foreach (var strkv in replaceVal)
            {
                // The interpolation "{{{key}}}" yields the key wrapped in single braces, for
                // example "{CommunityLegalLastSubmittedMessage}".
                string pattern = $"{{{strkv.Key}}}";
                // Configured messages may contain <br/> or <br>. These become newlines, because
                // the markup is parsed as server controls and not shown as raw HTML.
                result = result.Replace(pattern, strkv.Value.IReplace("<br/>", Environment.NewLine).IReplace("<br>", Environment.NewLine));
            }

            return result;
        }

        private string AppendUserControlsRequired(string parsedString)
        {
            string tempString = string.Empty;
            Dictionary<string, string> userControls = new Dictionary<string, string>
            {
                { "GridMedicalImmunisations", "UCtrlGridMedicalImmunisations" },
                { "GridMedicalConditions", "UCtrlGridMedicalConditions" },
                { "GridMedicalAllergies", "UCtrlGridMedicalAllergies" },
                { "GridAbilities", "UCtrlGridAbilities" },
                { "GridConsents", "UCtrlGridConsents" },
                { "GridMedications", "UctrlGridMedications" }
            };

            foreach (string key in userControls.Keys)
            {
                // Each directive is prepended, so the final order is the reverse of the dictionary
                // order; the order has no effect on registration.
                tempString = $"<%@ Register Src=\"~/UserControlsMyDetails/{userControls[key]}.ascx\" TagPrefix=\"ux\" TagName=\"{key}\" %>" + tempString;
            }
            parsedString = tempString + parsedString;
            return parsedString;
        }

        /// <summary>
        /// This method basically sets up the XSL arguments that are required for the XML/XSL transformations used in MyDetails. 
        /// </summary>
        /// <returns></returns>
        private XsltArgumentList GetXSLArguments()
        {
            // The value 0 remains if the member lookup below throws. The enum's string form then
            // holds just that one value, which is parsed back in the next step.
            PortalGlobal.CommunityMemberTypes myContactType = 0;
            string loggedInContactType = string.Empty;

            try
            {
                myContactType = CommunityManager.GetPortalContactModelByID(MyDetailsMemberId).MemberType;
            }
            catch (KeyNotFoundException kex)
            {
                ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.CommunityNotFoundInPortal, MyDetailsMemberId.IToString()));
            }

            // The member type is a flags enum. Its ToString joins the set flags with ", ", so
            // splitting on ", " recovers each flag; for example "Parent, Teacher" gives two
            // values.
            var loggedInContactTypeValues = myContactType.ToString().Split(new[] { ", " }, StringSplitOptions.None).Select(v => (PortalGlobal.CommunityMemberTypes)Enum.Parse(typeof(PortalGlobal.CommunityMemberTypes), v));
            var isParentAndStaff = loggedInContactTypeValues.Contains(PortalGlobal.CommunityMemberTypes.StudentContact) && loggedInContactTypeValues.Contains(PortalGlobal.CommunityMemberTypes.Teacher);
            foreach (PortalGlobal.CommunityMemberTypes value in loggedInContactTypeValues)
            {
                // The result is comma separated with no spaces, for example "teacher,student".
                if (!loggedInContactType.IIsNullOrEmpty())
                {
                    loggedInContactType += ",";
                }
                // if parent and staff, remove the parent flag from the XML as it will jumble up results. Only display for staff, not seen by students.
                loggedInContactType += (!isParentAndStaff || (value != PortalGlobal.CommunityMemberTypes.StudentContact)) ? value.GetStringValue() : null;
            }

            var menuItemSelected = PageManager.GetQueryStringValue("item").IToString();

            if (menuItemSelected.IIsNullOrEmpty())
            {
                menuItemSelected = "personal";// default - just in case page called from link outside of portal.
            }

            // Setting up the arguments
            XsltArgumentList xslArguments = new XsltArgumentList();
            xslArguments.AddParam("paramContactType", string.Empty, loggedInContactType);
            xslArguments.AddParam("CONTROL_PREFIX", string.Empty, CONTROL_PREFIX);
            xslArguments.AddParam("MenuItemNameSelected", string.Empty, menuItemSelected);
            // The XSLT receives the member ID already checked by the MyDetailsMemberId setter.
            xslArguments.AddParam("CommunityID", string.Empty, MyDetailsMemberId);

            // Writing the content to the dynamic content literal control of the page
            helperMethod = new HelperMethods(MyDetailsMemberId)
            {
                InitialFieldValues = initialFieldValues,
                UnactionedFieldValues = unactionedFieldValues,
                MenuItemNameSelected = menuItemSelected,

                LuFormItems = luFormItems,
                LuMenuItems = luMenuItems,
                LuSectionNames = luSectionNames,
                ConfirmationDetails = CacheManager.Get("confirmationDetails_" + SynComPortSessionManager.Model.CurrentLoggedInUserID) as DataTable,
                luConfirmationFlags = luConfirmationFlags
            };

            // The XSLT must declare this same namespace URI to call the helper methods.
            xslArguments.AddExtensionObject("http://www.renvivik.net.au", helperMethod);// Namespace through which the XSLT calls the helper methods
            return xslArguments;
        }

        /// <summary>
        /// Method tries to obtain the XML file used to create and arrange the current page. In the case that no specific XML file was established, we grab the default.
        /// </summary>
        /// <param name="XmlFile"></param>
        /// <param name="XslFile"></param>
        private void SetXMLFiles(out string XmlFile, out string XslFile)
        {
            //Setting up the default XML, XSL transformation files.
            XmlFile = "~/App_Data/myDetails.xml";
            XslFile = "~/App_Data/MyDetails.xslt";

            //Check for Site generic Pages XML files.
            if (PageManager.SitePageFolderExist())
            {
                if (System.IO.File.Exists(Request.MapPath("~/Site/Pages/MyDetails.xml")))
                    XmlFile = "~/Site/Pages/MyDetails.xml";
                if (System.IO.File.Exists(Request.MapPath("~/Site/Pages/MyDetails.xslt")))
                    XslFile = "~/Site/Pages/MyDetails.xslt";
            }

            //Check for a 'Site/{SITENAME}/Page/MYDETAILS' file.
            if (PageManager.SiteSchoolPageFolderExist())
            {
                string XmlFileSchoolSite = $"{SynComPortSessionManager.Model.SiteFolder}Pages/MyDetails.xml";
                string XslFileSchoolSite = $"{SynComPortSessionManager.Model.SiteFolder}Pages/MyDetails.xslt";
                if (File.Exists(Request.MapPath(XmlFileSchoolSite)))
                    XmlFile = XmlFileSchoolSite;
                if (File.Exists(Request.MapPath(XslFileSchoolSite)))
                    XslFile = XslFileSchoolSite;
            }
        }

        /// <summary>
        /// Function that loads the transformed XML result onto the webpage by search for the placeholder "DynamicDetailsPlaceholder"
        /// Allocates event handlers to the uploader callback panel controls and then places this content in the website.
        /// </summary>
        /// <param name="result"></param>
        private void LoadTransformationToPage(string result)
        {
            // ParseControl compiles the transformed string into a live control tree, so the string
            // must be valid Web Forms markup at this point.
            var newControl = Page.ParseControl(result);
            // Handlers must be attached on every request, before the controls join the page, so
            // callbacks raised by these dynamic panels are routed.
            AssignEventHandlers(newControl);

            // This clears any tree from an earlier render in the same request, so the placeholder
            // always holds one root control; GetControls relies on that.
            placeholderDynamicDetails.Controls.Clear();
            placeholderDynamicDetails.Controls.Add(newControl);
            HideDentistLabel(result);
            SetMyDetailsConfirmValues();
        }

        private void HideDentistLabel(string result)
        {
            Control htmlControl = (placeholderDynamicDetails.Controls.IFindControlById("hiddenfield_immunisations"));
            if (htmlControl is QUATAVIOAspxHiddenField hf)
            {
                // The dentist label is hidden only when none of the four dentist fields appear in
                // the template output.
                if (!result.Contains("syn_DentistName") && !result.Contains("syn_DentistPhone") && !result.Contains("syn_DentistPhoneAlt") && !result.Contains("syn_DentistAddress"))
                {
                    hf.Set("HideDentistFlag", "true");
                }
                else
                {
                    hf.Set("HideDentistFlag", "false");
                }
            }
        }

        private void AssignEventHandlers(Control ctrl)
        {
            foreach (Control child in ctrl.Controls)
            {
                // Only direct children of the parsed root are scanned, so callback panels nested
                // deeper are not wired.
                if (child.ID != null && child.ID.StartsWith("callbackpanel_"))
                {
                    QUATAVIOAspxCallbackPanel panel = child as QUATAVIOAspxCallbackPanel;
                    panel.Callback += new CallbackEventHandlerBase(this.callbackpanelMyDetails_Callback);
                }
            }
        }

        /// <summary>
        /// Callback of a section's panel ("callbackpanel_{section}"). The parameter names the
        /// ActionTypeEnum: OneToOneFields saves the section's changed fields, OneToOneFieldsCancel
        /// puts the stored (or pending) values back. The JSON result goes back in cpResponse.
        /// </summary>
        protected void callbackpanelMyDetails_Callback(object sender, CallbackEventArgsBase e)
        {
            QUATAVIOAspxCallbackPanel panel = (QUATAVIOAspxCallbackPanel)sender;
            string section = panel.ID.Replace("callbackpanel_", string.Empty);
            string result = string.Empty;

            try
            {
                // The section's edit controls: IDs with the field prefix (labels and validators left out).
                List<Control> fieldControls = new List<Control>();
                void CollectFieldControls(Control parent)
                {
                    foreach (Control child in parent.Controls)
                    {
                        if (child.ID != null && child.ID.StartsWith(CONTROL_PREFIX) && !(child is BaseValidator))
                        {
                            fieldControls.Add(child);
                        }
                        CollectFieldControls(child);
                    }
                }
                CollectFieldControls(panel);

                PortalGlobal.ActionTypeEnum actionType = (PortalGlobal.ActionTypeEnum)Enum.Parse(typeof(PortalGlobal.ActionTypeEnum), e.Parameter.IToString("0"));
                switch (actionType)
                {
                    case PortalGlobal.ActionTypeEnum.OneToOneFields:
                        Dictionary<string, FieldChange> changedValues = GetChangedFieldsOneToOne(fieldControls);
                        result = Save(GetChangedFieldsXML(MyDetailsMemberId, section == "medical", changedValues), changedValues.Count);
                        break;
                    case PortalGlobal.ActionTypeEnum.OneToOneFieldsCancel:
                        CancelControlValues(fieldControls);
                        break;
                }

                SetTooltipIcons(section, fieldControls.Select(c => c.ID.Replace(CONTROL_PREFIX, string.Empty)).ToList());
            }
            catch (Exception ex)
            {
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent, false);
                result = MyDetailsManager.SetSaveJSONError();
            }
            finally
            {
                panel.JSProperties["cpResponse"] = result;
            }
        }

        /// <summary>
        /// Sets up the confirm values for my details dependent on the existence of previous confirmations.
        /// </summary>
        private void SetMyDetailsConfirmValues()
        {
            try
            {
                // Set up the new events for the checkbox and button.
                QUATAVIOAspxCheckBox confirmDetails = (QUATAVIOAspxCheckBox)(placeholderDynamicDetails.Controls.IFindControlById("confirmDetailsCheckbox"));
                confirmDetails.ClientSideEvents.CheckedChanged = "function(s, e){ _Syn.MyDetails.ConfirmCheckedChanged(s, e); }";

                QUATAVIOButton buttonConfirmDetails = (QUATAVIOButton)(placeholderDynamicDetails.Controls.IFindControlById("buttonConfirmDetails"));
                buttonConfirmDetails.ClientSideEvents.Click = "function(s, e){ _Syn.MyDetails.ConfirmMyDetails(s, e); }";

                //Set the required hidden values for confirm value processing.
                QUATAVIOAspxHiddenField confirmDetailsHidden = (QUATAVIOAspxHiddenField)(placeholderDynamicDetails.Controls.IFindControlById("hiddenfieldConfirm"));
                confirmDetailsHidden.Set("MyDetailsMemberId", _myDetailsMemeberID);

                string passedItem = PageManager.GetQueryStringValue("item").IToString();

                if (passedItem.IIsNullOrEmpty())
                {
                    passedItem = "personal";// Default - entry point to the MyDetails Portal
                }
                // An item value not found in luConfirmationFlags throws KeyNotFoundException. The
                // catch below logs it, and the page still renders.
                confirmDetailsHidden.Set("ConfirmationFlagID", luConfirmationFlags[passedItem]);
            }
            catch (Exception e)
            {
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), e, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent);
            }
        }

        /// <summary>
        /// Sets the initial values for Community MyDetails
        /// </summary>
        private void SetInitialValues()
        {
            if (initialFieldValues == null)
            {
                initialFieldValues = new Dictionary<string, FieldChange>();
            }
            initialFieldValues.Clear();

            DataTable dt = CommunityManager.GetCommunityMyDetails(MyDetailsMemberId);

            // This assumes the member always has a details row; an empty table throws.
            DataRow row = dt.Rows[0];

            foreach (DataColumn col in dt.Columns)
            {
                string fieldName = col.ColumnName;
                string formatName = $"{fieldName}";
                var value = row[$"{formatName}"];
                // Dates are stored as SQL-format strings so they compare equal with the strings
                // produced from date edits in GetChangedFieldsOneToOne.
                if (value.GetType() == typeof(DateTime))
                    value = Convert.ToDateTime(value).IToSQLStringDateTime();
                FieldChange fc = new FieldChange(value);
                initialFieldValues.Add(fieldName, fc);
            }
        }

        /// <summary>
        /// Sets Actioned but Unconfirmed field values. These will be populated into the claro search boxes
        /// </summary>
        private void SetUnactionedFields()
        {
            if (unactionedFieldValues == null)
            {
                unactionedFieldValues = new Dictionary<string, FieldChange>();
            }
            unactionedFieldValues.Clear();

            //Unactioned Fields
            DataTable dtActioned = CommunityManager.GetCommunityMyDetailsUnactionedChanges(MyDetailsMemberId);

            foreach (DataRow row in dtActioned.Rows)
            {
                string fieldName = row["FieldName"].IToString();
                string newvalue = row["NewValue"].IToString();
                string tablename = row["TableName"].IToString();
                // A null ActionType defaults to Add. A text that is not a defined enum name throws
                // from Enum.Parse.
                PortalGlobal.FieldActionTypeEnum detailchangetype = (PortalGlobal.FieldActionTypeEnum)Enum.Parse(typeof(PortalGlobal.FieldActionTypeEnum), row["ActionType"].IToString(PortalGlobal.FieldActionTypeEnum.Insert.IToString()));
                int tableSequenceNo = row["TableSeq"].IToInt();
                // Field name is the key, so two unactioned rows for the same field make Add throw
                // ArgumentException.
                unactionedFieldValues.Add(fieldName, new FieldChange(string.Empty, newvalue, detailchangetype, tablename, tableSequenceNo));
            }
        }

        /// <summary>
        /// Save Community MyDetails
        /// </summary>
        /// <param name="changedValuesXML"></param>
        /// <param name="changedValuesCount"></param>
        /// <returns></returns>
        private string Save(XElement changedValuesXML, int changedValuesCount)
        {
            string result = string.Empty;

            if (changedValuesCount > 0)
            {
                try
                {
                    // When an admin acts as the user, the change is recorded against the admin's
                    // persistent ID.
                    var updatedByUserID = (SynComPortSessionManager.Model.IsCurrentUserAnAdmin) ? SynComPortSessionManager.Model.PersistantAdminID : SynComPortSessionManager.Model.CurrentLoggedInUserID;

                    string response = CommunityManager.InsertActionMessageChangedDetails(MyDetailsMemberId, changedValuesXML, updatedByUserID);
                    // The values are reloaded so later comparisons on this request include the
                    // changes just submitted.
                    SetDatabaseValues();//Pick up any possible modifications - Method only picks up actual and unactioned values. No modifications to cache or content.

                    if (response.IIsNullOrEmpty())//Success
                    {
                        result = MyDetailsManager.SetSaveJSONSuccess(ConfigManager.GetMyDetailsChangesSubmittedMessage());
                    }
                    else
                    {
                        throw new Exception($"Error occurred in CommunityManager.InsertActionMessageChangedDetails: {response}");
                    }
                }
                catch (Exception e)
                {
                    ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), e, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent);
                    result = MyDetailsManager.SetSaveJSONError();
                }
            }
            else
            {
                // Zero changes skip the database entirely and still report success, with a "no
                // changes" message.
                result = MyDetailsManager.SetSaveJSONSuccess(ConfigManager.GetMyDetailsNoChangesFoundMessage());
            }
            return result;
        }

        /// <summary>
        /// Replaces XML Encoded characters with their native HTML representations for display in editors etc.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string DecodeHTMLEscape(string value)
        {
            if (value.Contains("#"))
            {
                // "#great#" and "#less#" are tokens for > and < that the client sends in place of
                // raw angle brackets.
                return value.IReplace("#great#", ">").ToString().IReplace("#less#", "<");
            }
            return value;
        }

        public string SaveGridView(int communityID, bool medicalFlag, List<FieldChange> fields)
        {
            int changedValuesCount = 0;
            XElement changedValuesXML = GetChangedFieldsXMLGridView(communityID, medicalFlag, fields, out changedValuesCount);
            return Save(changedValuesXML, changedValuesCount);
        }

        #region Private Methods

        /// <summary>
        /// Builds the XML of Community My Details Manual and Dynamic Change Values
        /// </summary>
        /// <param name="communityID"></param>
        /// <param name="changedValues"></param>
        /// <returns></returns>
        private XElement GetChangedFieldsXML(int communityID, bool medicalFlag, Dictionary<string, FieldChange> changedValues)
        {
            XElement xRoot = new XElement(
                "ChangedFields",
                new XAttribute("CommunityID", communityID),
                new XAttribute("MedicalFlag", medicalFlag));

            foreach (var field in changedValues.Keys)
            {
                string fieldName = field;
                FieldChange fieldchanges = changedValues[field];
                // Each changed field name must exist in initialFieldValues; otherwise the indexer
                // throws.
                object oldValue = initialFieldValues[field].CurrentValue;
                object newValue = changedValues[field].NewValue;

                XElement xField = new XElement(
                    "Field",
                    new XAttribute("Name", fieldName));

                xField.Add(new XElement("CurrentValue", oldValue));
                xField.Add(new XElement("NewValue", newValue));
                xField.Add(new XElement("TableName", fieldchanges.TableName));
                xField.Add(new XElement("ActionType", fieldchanges.ActionType));
                xField.Add(new XElement("Seq", fieldchanges.Seq));

                xRoot.Add(xField);
            }

            return xRoot;
        }

        /// <summary>
        /// Builds the XML of the changes a My Details grid (user control) sends: every field not
        /// marked IgnoreSaveFlag, and every link-table change (a field of its own, marked so).
        /// </summary>
        private XElement GetChangedFieldsXMLGridView(int communityID, bool medicalFlag, List<FieldChange> fields, out int changedValuesCount)
        {
            XElement xRoot = new XElement(
                "ChangedFields",
                new XAttribute("CommunityID", communityID),
                new XAttribute("MedicalFlag", medicalFlag));

            changedValuesCount = 0;
            foreach (FieldChange fieldchanges in fields)
            {
                if (fieldchanges.IgnoreSaveFlag && fieldchanges.LinkFieldChange == null)
                {
                    continue;
                }

                XElement xField = new XElement(
                    "Field",
                    new XAttribute("Name", fieldchanges.Name));

                xField.Add(new XElement("CurrentValue", fieldchanges.CurrentValue));
                xField.Add(new XElement("NewValue", fieldchanges.NewValue));
                xField.Add(new XElement("TableName", fieldchanges.TableName));
                xField.Add(new XElement("ActionType", fieldchanges.ActionType));
                xField.Add(new XElement("Seq", fieldchanges.Seq));
                xField.Add(new XElement("TableSeq", fieldchanges.TableSeq));
                if (fieldchanges.RelatedXfriCommunityDetailSeq.HasValue)
                {
                    xField.Add(new XElement("RelatedXfriCommunityDetailSeq", fieldchanges.RelatedXfriCommunityDetailSeq.Value));
                }
                if (fieldchanges.LinkFieldChange != null)
                {
                    xField.Add(fieldchanges.LinkFieldChange.GetXML());
                }

                xRoot.Add(xField);
                changedValuesCount++;
            }

            return xRoot;
        }

        /// <summary>
        /// Gets the changed field values for a one-to-one my details form view for one module.
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        private Dictionary<string, FieldChange> GetChangedFieldsOneToOne(List<Control> controls)
        {
            // Get the changed values based on the edit controls
            Dictionary<string, FieldChange> changedValues = new Dictionary<string, FieldChange>();
            foreach (Control control in controls)
            {
                var controlID = control.ID;
                if (controlID.IIsNullOrEmpty())
                {
                    continue;
                }

                // Check that we are referring to a valid control
                if (controlID.Contains(CONTROL_PREFIX)
                    && !controlID.Contains(LABELCONTROL_PREFIX)
                    && !(control is CompareValidator)
                    && !controlID.Contains("SearchHomeAddress")
                    && !controlID.Contains("SearchPostalAddress")
                    && !controlID.Contains("SearchOccupAddress"))
                {
                    controlID = controlID.Replace(CONTROL_PREFIX, string.Empty);

                    object newValue = null;
                    // The field name left after the prefix is removed must match a column from
                    // GetCommunityMyDetails, or this indexer throws.
                    var initialValue = initialFieldValues[controlID];

                    // Get the controls values
                    if (control is QUATAVIOComboBox)
                    {
                        newValue = ((QUATAVIOComboBox)control).SelectedValue;
                    }
                    else if (control is ASPxTextBox)
                    {
                        newValue = ((ASPxTextBox)control).Text;
                    }
                    else if (control is ASPxMemo)
                    {
                        newValue = ((ASPxMemo)control).Text;
                    }
                    else if (control is QUATAVIOAspxCheckBox)
                    {
                        newValue = ((QUATAVIOAspxCheckBox)control).Checked;
                    }
                    else if (control is ASPxDateEdit)
                    {
                        var aspDate = ((ASPxDateEdit)control).Date;
                        // A date edit reports MinValue when it is empty, and this is stored as
                        // DBNull.
                        if (aspDate != DateTime.MinValue)
                            newValue = aspDate.IToSQLStringDateTime();
                        else
                            newValue = DBNull.Value;
                    }
                    else if (control is QUATAVIOAspxSpinEdit)
                    {
                        newValue = ((QUATAVIOAspxSpinEdit)control).Value;
                        if (newValue != null)
                            newValue = Convert.ChangeType(newValue, typeof(int));
                        else
                            newValue = DBNull.Value;
                    }

                    // When the stored value is DBNull and the control is empty, the two count as
                    // equal. Without this, every empty field would show as changed.
                    if (initialValue.CurrentValue.GetType() == typeof(DBNull) && newValue.IToString().IIsNullOrEmpty())
                    {
                        newValue = DBNull.Value;
                    }

                    bool differentToCurrentValue = !object.Equals(newValue, initialValue.CurrentValue);
                    // A field also counts as changed when it matches the stored value but differs
                    // from a pending submission. This is how a user reverts a pending change.
                    bool differentToUnactionedValues = unactionedFieldValues.ContainsKey(controlID) && unactionedFieldValues[controlID].NewValue.IToString() != newValue.IToString();

                    if (differentToCurrentValue || differentToUnactionedValues)
                    {
                        changedValues.Add(controlID, new FieldChange(string.Empty, newValue, PortalGlobal.FieldActionTypeEnum.Update, string.Empty, 0));
                    }
                }
            }
            return changedValues;
        }

        /// <summary>
        /// Method saves the valid tooltips found in the list of controls.
        /// </summary>
        /// <param name="oneToOneFieldCollection"></param>
        private string SetTooltipIcons(string section, List<string> oneToOneFieldCollection)
        {
            StringBuilder tooltipStringBuilder = new StringBuilder();
            List<string> controlIDList = new List<string>();
            foreach (string fieldString in oneToOneFieldCollection)
            {
                if (helperMethod.IsUnactionedChangeForField(fieldString))
                {
                    tooltipStringBuilder.Append("tooltipInfo_" + fieldString);
                    tooltipStringBuilder.Append(";");
                }
            }
            controlIDList.Add("hiddenfield_" + section);
            // An empty prefix is passed because the hidden field ID has no "syn_" prefix.
            var controls = GetControls(controlIDList, string.Empty);

            var hiddenfield = controls[0] as QUATAVIOAspxHiddenField;
            hiddenfield.Set("tooltips", tooltipStringBuilder.ToString());
            return tooltipStringBuilder.ToString();
        }



        /// <summary>
        /// Cancels the control values for the current active tab. This is called upon a cancel icon press.
        /// </summary>
        /// <param name="oneToOneFieldCancelCollection"></param>
        private void CancelControlValues(List<Control> oneToOneFieldCancelCollection)
        {
            string controlID = string.Empty;
            foreach (Control ctrlc in oneToOneFieldCancelCollection)
            {
                // This assumes every control here has an ID. A null ID would throw at Replace.
                controlID = ctrlc.ID.Replace(CONTROL_PREFIX, string.Empty);
                if (controlID == "SearchHomeAddress" || controlID == "SearchPostalAddress" || controlID == "SearchOccupAddress")
                    continue;

                // Cancel restores the pending unactioned value when there is one, otherwise the
                // stored value.
                var val = initialFieldValues[controlID].CurrentValue;
                if (unactionedFieldValues.ContainsKey(controlID))
                {
                    val = unactionedFieldValues[controlID].NewValue;
                }

                SetControlValue(ctrlc, val);
            }
        }

        /// <summary>
        /// Sets the value of a control to the passed object value. This method is called throughout this class
        /// </summary>
        /// <param name="c"></param>
        /// <param name="val"></param>
        private void SetControlValue(Control c, object val)
        {
            if (c is QUATAVIOComboBox)
            {
                ((QUATAVIOComboBox)c).SelectedValue = val.IToString();
            }
            else if (c is ASPxTextBox)
            {
                ((ASPxTextBox)c).Text = val.IToString();
            }
            else if (c is ASPxMemo)
            {
                ((ASPxMemo)c).Text = val.IToString();
            }
            else if (c is QUATAVIOAspxCheckBox)
            {
                ((QUATAVIOAspxCheckBox)c).Checked = val.IToBool();
            }
            else if (c is ASPxDateEdit)
            {
                // A null val throws here, unlike the spin-edit branch, which also checks for null.
                if (val.GetType() == typeof(DBNull) || val.IToString().IIsNullOrEmpty())
                {
                    ((ASPxDateEdit)c).Value = null;
                }
                else
                {
                    ((ASPxDateEdit)c).Value = Convert.ToDateTime(val);
                }
            }
            else if (c is QUATAVIOAspxSpinEdit)
            {
                if (val == null || val.GetType() == typeof(DBNull))
                {
                    ((QUATAVIOAspxSpinEdit)c).Value = null;
                }
                else
                {
                    ((QUATAVIOAspxSpinEdit)c).Number = val.IToDecimal();
                }
            }
        }

        /// <summary>
        /// Returns a collection of controls for each control ID in controlIDs with the given prefix.
        /// </summary>
        /// <param name="controlIDs"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        private List<Control> GetControls(List<string> controlIDs, string prefix = CONTROL_PREFIX)
        {
            // An empty list returns null, not an empty list, so callers must check for it.
            if (controlIDs.Count == 0)
                return null;

            List<Control> resultList = new List<Control>();
            var controls = placeholderDynamicDetails.Controls[0].Controls;
            foreach (string controlID in controlIDs)
            {
                // The search is over the whole placeholder. An ID that is not found may leave a
                // null entry in the list.
                Control control = placeholderDynamicDetails.Controls.IFindControlById(prefix + controlID);
                resultList.Add(control);
            }
            return resultList;
        }
        #endregion
    }
}
