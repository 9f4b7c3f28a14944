/*
 * Shows a grid of events for the logged-in user, filtered by invitee, start date and status, and
 * sets up per-row Attend, Apology and Details buttons that call client-side scripts. Page_Load
 * calls Setup. On the first request Setup fills the filters, stores the SSL flag, category
 * sequence and status captions in ViewState, and releases any pending event transaction from the
 * session. On every request it registers the apology confirmation script and rebinds the grid.
 * During rendering, gridEvents_OnHtmlDataCellPrepared configures each row's cells.
 * gridEvents_OnDetailRowExpandChanged records the expanded row in expandRowIndex and fills its
 * detail template through SetupExpandedRow.
 */
#region Imports

using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

#endregion imports

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// Code-behind for the Events page; everything it needs across postbacks is kept in ViewState,
    /// not in fields.
    /// </summary>
    public class Events : PortalBasePage
    {
        #region Constants

        /// <summary>
        /// Set to DateTime.Now at the start of Setup on every request; used for the default From
        /// date.
        /// </summary>
        private DateTime timeNow;
        /// <summary>
        /// Visible index of the detail row expanded during this request; -1 means none. Being a
        /// plain field, it resets on every request, so only an expansion handled in the same
        /// request marks a row as expanded.
        /// </summary>
        private int expandRowIndex = -1;
        /// <summary>
        /// A comment equal to this HTML counts as empty both when deciding whether Details is shown
        /// and when filling the detail row.
        /// </summary>
        private const string NON_BREAKING_SPACE = "<P>&nbsp;</P>";

        #endregion

        #region Controls

        protected PlaceHolder placeholderTicketTimeout;
        protected Literal literalTicketsTimeOutMessage;
        protected Literal customHTMLTopLiteral;
        protected ASPxPopupControl popupPayment;
        protected UctrlMakePaymentAmount uxMakePaymentAmount;
        protected PlaceHolder placeholderHeading;
        protected Literal literalLevel2DescriptionText;
        protected QUATAVIODateTimeEdit dateEditFromDate;
        protected QUATAVIOComboBox comboBoxInvitee;
        protected QUATAVIOComboBox comboBoxStatus;
        protected QUATAVIOButton buttonShowAllEvents;
        protected QUATAVIOGridView gridEvents;

        #endregion

        #region Properties

        /// <summary>
        /// Calls SecurityManager on every read, so each grid row re-evaluates it.
        /// </summary>
        private bool IsAdminImpersonateAllowToPay => SecurityManager.IsAdminImpersonateAllowEventsPayment();
        /// <summary>
        /// Kept in ViewState because it is set only on the first request; reads false when it was
        /// never stored.
        /// </summary>
        private Boolean isSSLEnabledFlag
        {
            get
            {
                return (ViewState["isSSLEnabledFlag"] != null) ? ObjectX.IToBool(ViewState["isSSLEnabledFlag"]) : false;
            }
            set
            {
                ViewState["isSSLEnabledFlag"] = value;
            }
        }
        /// <summary>
        /// Taken from the query string on the first request (0 when absent). It filters GetEvents
        /// and, when above 0, turns on the category heading.
        /// </summary>
        private int PassedInOnlinePaymentOptionLevelTwoSeq
        {
            get
            {
                return (ViewState["PassedInOnlinePaymentOptionLevelTwoSeq"] != null) ? ObjectX.IToInt(ViewState["PassedInOnlinePaymentOptionLevelTwoSeq"]) : 0;
            }
            set
            {
                ViewState["PassedInOnlinePaymentOptionLevelTwoSeq"] = value;
            }
        }
        /// <summary>
        /// Caption for the Apology button, copied from the status lookup. It stays empty if no
        /// status maps to Apology, and then the Apology button gets no click script.
        /// </summary>
        private string EventStatusApologyDescription
        {
            get
            {
                return (ViewState["EventStatusApologyDescription"] != null) ? ObjectX.IToString(ViewState["EventStatusApologyDescription"]) : string.Empty;
            }
            set
            {
                ViewState["EventStatusApologyDescription"] = value;
            }
        }
        /// <summary>
        /// Caption for the Attend button. When this is empty, the attend-enabling logic is skipped
        /// entirely.
        /// </summary>
        private string EventStatusAttendingDescription
        {
            get
            {
                return (ViewState["EventStatusAttendingDescription"] != null) ? ObjectX.IToString(ViewState["EventStatusAttendingDescription"]) : string.Empty;
            }
            set
            {
                ViewState["EventStatusAttendingDescription"] = value;
            }
        }

        #endregion properties

        #region Init

        /// <summary>
        /// Hooks Page_Load after the base initialisation has run.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //
            // CODEGEN: This call is required by the ASP.NET Web Forms Designer.
            //
            InitializeComponent();
        }

        #region Web Form Designer generated code

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #endregion init

        #region Event Handlers

        /// <summary>
        /// All loading work is in Setup, which runs on both first requests and postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Setup();
        }

        /// <summary>
        /// Runs for every data cell while the grid renders, and acts only on the listed column
        /// names. Column values are read from the bound DataRow or through GetRowValues.
        /// </summary>
        protected void gridEvents_OnHtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            string field = e.DataColumn.Name;
            if (!field.IIsIn("PayNowFlag", "TotalAmount", "AmountPaid", "EventDescription", "Price"))
                return;

            int rowIndex = e.VisibleIndex;
            ASPxGridView gridView = sender as ASPxGridView;
            // The column is looked up by its Name, so the switch values must match the column
            // names in the markup.
            GridViewDataColumn repairColumn = (GridViewDataColumn)gridView.Columns[field];

            // True only for the row expanded earlier in this request, because
            // gridEvents_OnDetailRowExpandChanged sets expandRowIndex before rendering.
            bool isExpanded = this.expandRowIndex == rowIndex;

            switch (field)
            {
                case "PayNowFlag":
                    DataRow row = gridView.GetDataRow(rowIndex);
                    var attendButton = gridView.FindRowCellTemplateControl(rowIndex, repairColumn, "btnAttending") as QUATAVIOButton;
                    var apologyButton = gridView.FindRowCellTemplateControl(rowIndex, repairColumn, "btnApology") as QUATAVIOButton;
                    int eventPaymentLevelThreeSeq = row["OnlinePaymentOptionLevelThreeSeq"].IToInt();
                    decimal eventAmountPaid = row["AmountPaid"].IToDecimal();
                    string eventDescription = row["EventDescription"].IToString();
                    DateTime? eventDateFrom = row["WebDateFrom"].IToDateTimeNullable();
                    DateTime? eventDateTo = row["WebDateTo"].IToDateTimeNullable();
                    int eventInviteeId = row["InviteeID"].IToInt();
                    int eventEventsSeq = row["EventsSeq"].IToInt();
                    string eventStatusText = row["EventStatus"].IToString();
                    decimal eventPrice = row["Price"].IToDecimal();
                    string eventGroup = row["Invitee"].IToString();
                    PortalGlobal.EventStatusSynergyMeaning eventStatus = EventsManager.GetEventStatusSynergyMeaning(row["EventStatusSynergyMeaning"].IToString());
                    int ticketsAvailable = row["TicketsAvailable"].IToInt();
                    bool attendingButtonEnabledFlag = row["AttendingButtonEnabledFlag"].IToBool();
                    int eventsOnlinePaymentOptionLevelTwoSeq = row["OnlinePaymentOptionLevelTwoSeq"].IToInt();
                    bool apologyButtonEnabledFlag = row["ApologyButtonEnabledFlag"].IToBool();
                    int maximumTicketsPerAttendee = row["MaximumTicketsPerAttendee"].IToInt();
                    string communityPortalActivityLabel = row["CommunityPortalActivityLabel"].IToString();
                    string eventPaymentCategoryDescription = row["Level2Description"].IToString();
                    int maximumAttendance = row["MaximumAttendance"].IToInt();
                    // True when the event is sold out: no tickets left and a positive attendance
                    // cap. For example, TicketsAvailable 0 with MaximumAttendance 50 gives true.
                    // MaximumAttendance 0 means no cap and gives false. isTicketsFlag is simply
                    // the opposite, and both are passed to CreateEventsJSON.
                    bool isValidTickets = ticketsAvailable < 1 && maximumAttendance > 0;
                    bool isTicketsFlag = !isValidTickets;

                    string webComments = row["WebComment"].IToString();
                    var eventDate = row["EventDate"];
                    var eventEndDate = row["EventEndDate"];
                    string locationCode = row["LocationCode"].IToString();
                    bool includeLocationHTMLFlag = row["IncludeLocationHTMLFlag"].IToBool();
                    bool includeLocationDescriptionFlag = row["IncludeLocationDescriptionFlag"].IToBool();
                    bool includeLocationAddressFlag = row["IncludeLocationAddressFlag"].IToBool();

                    var moreButton = gridView.FindRowCellTemplateControl(rowIndex, repairColumn, "btnMore") as QUATAVIOButton;
                    // && binds tighter than ||, so Details shows when there is a real comment, or
                    // either date is present, or any location flag is set. The | between the flags
                    // evaluates all three.
                    moreButton.Visible = !webComments.IIsNullOrEmpty() && webComments != NON_BREAKING_SPACE ||
                                     !(Convert.IsDBNull(eventDate) && Convert.IsDBNull(eventEndDate)) ||
                                     includeLocationHTMLFlag | includeLocationDescriptionFlag | includeLocationAddressFlag;

                    // The expanded row's button closes it through the client script. Every other
                    // row expands its own visible index on the client; for row 3 the script
                    // becomes gridEvents.ExpandDetailRow(3), since IFormat turns {{ }} into
                    // literal braces.
                    if (isExpanded)
                    {
                        moreButton.Text = "Close";
                        moreButton.ClientSideEvents.Click = "_Syn.Events.Tickets.CloseRow";
                    }
                    else
                    {
                        moreButton.Text = "Details";
                        moreButton.ClientSideEvents.Click = "function(s, e) {{ gridEvents.ExpandDetailRow({0}); }} ".IFormat(rowIndex);
                    }

                    // Captions are set before the Completed check, so completed events keep their
                    // labels. The handler then returns, leaving enabled state and click scripts as
                    // the template defines them.
                    apologyButton.Text = EventStatusApologyDescription;
                    attendButton.Text = EventStatusAttendingDescription;

                    if (eventStatus == PortalGlobal.EventStatusSynergyMeaning.Completed)
                        return;

                    // With no Attend caption configured, the button gets no enabling logic or
                    // click script.
                    if (!attendButton.Text.IIsNullOrEmpty())
                    {
                        // A priced event needs SSL, a price above zero and impersonation
                        // permission. A free event needs only the row's
                        // AttendingButtonEnabledFlag. For example, price 0 with the flag set
                        // enables the button even without SSL, while price 25 with SSL off
                        // disables it.
                        bool isAttendButtonEnabledFlag = isSSLEnabledFlag && eventPrice > 0 && IsAdminImpersonateAllowToPay;
                        attendButton.Enabled = (isAttendButtonEnabledFlag || eventPrice == 0) && attendingButtonEnabledFlag;

                        if (attendButton.Enabled)
                        {
                            // The JSON carries the event, invitee and ticket limits that the
                            // payment popup needs to reserve tickets.
                            string eventInfoOnKey = EventsManager.CreateEventsJSON(eventEventsSeq,
                                                                                   eventPaymentLevelThreeSeq,
                                                                                   eventDescription,
                                                                                   isTicketsFlag,
                                                                                   eventInviteeId,
                                                                                   eventGroup,
                                                                                   isValidTickets,
                                                                                   maximumTicketsPerAttendee,
                                                                                   ticketsAvailable,
                                                                                   maximumAttendance);

                            // Arguments 0 and 2 are quoted as strings, while the amount paid and
                            // the JSON are inserted raw as JavaScript literals.
                            string clickEvent = "function(s, e) {{ _Syn.MakeAPaymentPopup.ShowMakePaymentPopupForEvents(\"EVT\", \"{0}\", {1}, \"{2}\", {3}, {4}); }}".IFormat(eventPaymentCategoryDescription,
                                                                                                                     eventsOnlinePaymentOptionLevelTwoSeq,
                                                                                                                     communityPortalActivityLabel,
                                                                                                                     eventAmountPaid,
                                                                                                                     eventInfoOnKey);
                            attendButton.ClientSideEvents.Click = clickEvent;
                        }
                        else if (!IsAdminImpersonateAllowToPay)
                            attendButton.ToolTip = RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.AdminImpersonateNotAllowedToCreateEventTransaction);
                    }

                    // The Apology button is wired only when the row allows apologies and a caption
                    // exists; otherwise it keeps its template state.
                    if (!apologyButtonEnabledFlag || apologyButton.Text.IIsNullOrEmpty())
                        break;

                    // The event sequence is passed quoted, while the invitee ID and level-two
                    // sequence are passed as numbers.
                    string apologyEvent = "function(s, e) {{ _Syn.Events.Status.SetApology({0}, \"{1}\", {2}); }}".IFormat(eventInviteeId,
                                                                                                                     eventEventsSeq,
                                                                                                                     eventsOnlinePaymentOptionLevelTwoSeq);
                    apologyButton.ClientSideEvents.Click = apologyEvent;
                    apologyButton.Enabled = true;

                    break;

                // A zero amount shows as a blank cell instead of 0.00.
                case "AmountPaid":
                    decimal eventAmountDueDisplay = e.CellValue.IToDecimal();
                    e.Cell.Text = eventAmountDueDisplay == 0 ? string.Empty : eventAmountDueDisplay.ToAmountWithCommasAndDecimals();
                    break;

                // Uses the same sold-out test as isValidTickets and appends the configured
                // sold-out HTML after the description.
                case "EventDescription":
                    string soldOutText = e.CellValue.IToString();
                    int TicketsAvailable = gridView.GetRowValues(rowIndex, "TicketsAvailable").IToInt();
                    int maximumAttendanceSoldOut = gridView.GetRowValues(rowIndex, "MaximumAttendance").IToInt();
                    if (TicketsAvailable < 1 && maximumAttendanceSoldOut > 0)
                        e.Cell.Text = "{0} {1}".IFormat(soldOutText, ConfigManager.GetEventsSoldOutGridHTML());
                    break;

                // The price is copied as raw text into the label inside the column template, with
                // no amount formatting.
                case "Price":
                    string labelControlId = "labelPrice";
                    var priceLabel = gridView.FindRowCellTemplateControl(rowIndex, repairColumn, labelControlId) as Label;
                    priceLabel.Text = e.CellValue.IToString();
                    break;
            }
        }

        /// <summary>
        /// Collapses are ignored; only an expansion needs its detail template filled.
        /// </summary>
        protected void gridEvents_OnDetailRowExpandChanged(object sender, ASPxGridViewDetailRowEventArgs e)
        {
            if (!e.Expanded)
                return;

            // Stored so the cell handler can turn this row's button into Close when the grid
            // renders.
            expandRowIndex = e.VisibleIndex;

            SetupExpandedRow(expandRowIndex);
        }

        /// <summary>
        /// A fresh request without the query string resets ViewState and the category filter, so
        /// all events are listed.
        /// </summary>
        protected void buttonShowAllEvents_Click(Object sender, EventArgs e)
        {
            PageManager.Redirect(PageManager.FormatPortalUrl("Events.aspx"));
        }

        #endregion

        #region Main Methods

        /// <summary>
        /// Fills the expanded row's detail template from the grid's values. Indexes 0, 5, 7, 8 and
        /// 9 are used, and they follow the order of the field array.
        /// </summary>
        private void SetupExpandedRow(int rowIndex)
        {
            object[] rowValues = (object[])gridEvents.GetRowValues(rowIndex, new string[]{"EventsSeq","InviteeID","EventStatus","AmountPaid",
                                                                                          "EventCode","LocationCode","LocationContact",
                                                                                          "WebComment","EventDate","EventEndDate"});

            int eventsSeq = rowValues[0].IToInt();
            string salCode = rowValues[5].IToString();
            string webComments = rowValues[7].IToString();

            // The location control is looked up and set up only when the event has a location
            // code; otherwise it stays null and counts as nothing to show.
            UCtrlEventsExcursionsLocation uxLocation = !salCode.IIsNullOrEmpty() ? gridEvents.FindDetailRowTemplateControl(rowIndex, "uxLocation") as UCtrlEventsExcursionsLocation : null;
            var divEventDetails = (HtmlGenericControl)gridEvents.FindDetailRowTemplateControl(rowIndex, "divEventDetails");
            var eventCommentDiv = (HtmlGenericControl)gridEvents.FindDetailRowTemplateControl(rowIndex, "eventCommentDiv");
            var eventPeriodDiv = (HtmlGenericControl)gridEvents.FindDetailRowTemplateControl(rowIndex, "eventPeriodDiv");
            var labelEventFrom = gridEvents.FindDetailRowTemplateControl(rowIndex, "labelEventFrom") as QUATAVIOLabel;
            var labelEventTo = gridEvents.FindDetailRowTemplateControl(rowIndex, "labelEventTo") as QUATAVIOLabel;

            if (uxLocation != null)
            {
                uxLocation.Setup(eventsSeq);
            }
            if (!webComments.IIsNullOrEmpty() && webComments != NON_BREAKING_SPACE)
            {
                // Turns Windows line breaks into HTML breaks; lone \n characters are left as they
                // are.
                webComments = System.Text.RegularExpressions.Regex.Replace(webComments, "\r\n", "<br />");
                divEventDetails.InnerHtml = webComments;
                divEventDetails.Visible = true;
                eventCommentDiv.Visible = true;
            }

            // DBNull hides the From line. A value exactly at midnight is treated as date-only:
            // 00:00:00.000 uses the short date pattern "d", while 14:30 uses "g", which adds the
            // short time.
            if (!Convert.IsDBNull(rowValues[8]))
            {
                DateTime eventDate = Convert.ToDateTime(rowValues[8]);
                if (eventDate.Hour == 0 && eventDate.Minute == 0 && eventDate.Second == 0 && eventDate.Millisecond == 0)
                    labelEventFrom.Text = "{0}".IFormat(eventDate.ToString("d"));
                else
                    labelEventFrom.Text = "{0}".IFormat(eventDate.ToString("g"));
            }
            else
            {
                var placeholderEventFrom = gridEvents.FindDetailRowTemplateControl(rowIndex, "placeholderEventFrom") as PlaceHolder;
                placeholderEventFrom.Visible = false;
            }

            // Same rule as the From date, applied to the end date.
            if (!Convert.IsDBNull(rowValues[9]))
            {
                DateTime eventEndDate = Convert.ToDateTime(rowValues[9]);
                if (eventEndDate.Hour == 0 && eventEndDate.Minute == 0 && eventEndDate.Second == 0 && eventEndDate.Millisecond == 0)
                    labelEventTo.Text = "{0}".IFormat(eventEndDate.ToString("d"));
                else
                    labelEventTo.Text = "{0}".IFormat(eventEndDate.ToString("g"));
            }
            else
            {
                var placeholderEventTo = gridEvents.FindDetailRowTemplateControl(rowIndex, "placeholderEventTo") as PlaceHolder;
                placeholderEventTo.Visible = false;
            }

            // The period section shows when at least one of the two dates exists.
            eventPeriodDiv.Visible = !Convert.IsDBNull(rowValues[8]) || !Convert.IsDBNull(rowValues[9]);

            // If any date, comment or location was filled, the details stay visible. Otherwise
            // they are hidden and the "no details" label is shown.
            if (!labelEventFrom.Text.IIsNullOrEmpty() || !labelEventTo.Text.IIsNullOrEmpty() || divEventDetails.Visible || uxLocation != null)
                return;

            var placeholderEventDetails = gridEvents.FindDetailRowTemplateControl(rowIndex, "placeholderEventDetails") as PlaceHolder;
            var labelNoEventDetails = gridEvents.FindDetailRowTemplateControl(rowIndex, "labelNoEventDetails") as Label;
            placeholderEventDetails.Visible = false;
            labelNoEventDetails.Visible = true;
        }

        #endregion main methods

        #region Complex Method

        //  Initial method that sets up the filters, the payment transaction and binds the grid
        private void Setup()
        {
            // Captured once per request so the default From date is consistent.
            timeNow = DateTime.Now;
            // Filter values and ViewState settings are set only once; postbacks keep the user's
            // selections.
            if (!IsPostBack)
            {
                PassedInOnlinePaymentOptionLevelTwoSeq = PageManager.GetQueryStringValue("OnlinePaymentOptionLevelTwoSeq").IToInt();
                isSSLEnabledFlag = PageManager.IsServerSslEnabledFlag();
                // Tells the payment control that payments started from this page are event
                // transactions.
                uxMakePaymentAmount.SetupTransactionType(PortalGlobal.TransactionType.Event);

                customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Events);


                gridEvents.SettingsPager.PageSize = ConfigManager.GetEventsPagingSize();
                int year = timeNow.Year;
                // Today's date with the time part dropped, so events from earlier today are still
                // included.
                dateEditFromDate.SelectedDate = new DateTime(year, timeNow.Month, timeNow.Day);

                comboBoxInvitee.DataSource = CommunityManager.GetCommunityStudentListOfParent(LoginManager.GetUserID(), true);
                comboBoxInvitee.DataBind();
                // Value 0 means all invitees; BindGrid turns it into the logged-in user's ID with
                // isSelAll set.
                comboBoxInvitee.Items.Insert(0, new ListEditItem("All", 0));
                comboBoxInvitee.SelectedIndex = 0;

                DataTable eventStatusTable = LookupTableManager.GetCommunityCurrEventStatusWithSynergyMeaning("", "");
                comboBoxStatus.DataSource = eventStatusTable;
                comboBoxStatus.DataBind();
                // An empty value stands for all statuses and is passed to GetEvents as the status
                // filter.
                comboBoxStatus.Items.Insert(0, new ListEditItem("All", string.Empty));
                comboBoxStatus.SelectedIndex = 0;

                // Picks the button captions from the lookup. If several rows share a meaning, the
                // last one read wins.
                if (eventStatusTable != null)
                {
                    foreach (DataRow dataRow in eventStatusTable.Rows)
                    {
                        PortalGlobal.EventStatusSynergyMeaning eventStatusSynergyMeaning = EventsManager.GetEventStatusSynergyMeaning(dataRow["SynergyMeaning"].IToString());
                        string description = dataRow["Description"].IToString();

                        if (eventStatusSynergyMeaning == PortalGlobal.EventStatusSynergyMeaning.Apology)
                            EventStatusApologyDescription = description;
                        else if (eventStatusSynergyMeaning == PortalGlobal.EventStatusSynergyMeaning.Attend)
                            EventStatusAttendingDescription = description;
                    }
                }

                // Runs only on the first request, so a returning user's reserved tickets are
                // released once.
                SetEventTransaction();
            }

            // Runs on every request, including postbacks. BindGrid therefore reloads the data each
            // time, which keeps filter changes applied.
            SetConfirmMessage();

            // Load grid
            BindGrid();
        }

        /// <summary>
        /// Finds an event transaction left in the session, releases its reserved tickets, shows the
        /// timeout message if the query string asks for it, and then clears the transaction.
        /// </summary>
        private void SetEventTransaction()
        {
            var currentTransaction = SynComPortSessionManager.Model.Transaction;
            if (currentTransaction == null || currentTransaction.TransactionType != PortalGlobal.TransactionType.Event)
                return;

            var eventTransactionModel = currentTransaction as EventTransactionModel;
            EventsManager.ClearTicketsReserved(eventTransactionModel.CommunityEventsTicketsSeq, eventTransactionModel.EventsSeq);

            // Compared case-insensitively, so "True" and "TRUE" also show the message.
            string ticketTimeout = PageManager.GetQueryStringValue("TicketTimeOut").IToString().ToLower();
            if (ticketTimeout == "true")
            {
                placeholderTicketTimeout.Visible = true;
                literalTicketsTimeOutMessage.Text = ConfigManager.GetEventsTicketsReserveTimeoutMessage();
            }

            // Cleared so the same reservation is not released again on a later visit.
            SynComPortSessionManager.Model.Transaction = null;
        }

        //  Loads the events for the selected filters and binds them to the grid
        private void BindGrid()
        {
            // The "All" item has value 0; in that case the user's own ID is used and isSelAll
            // tells GetEvents to return every invitee.
            int communityStudentsFilterSeq = comboBoxInvitee.SelectedValue.IToInt();
            bool isSelAll = communityStudentsFilterSeq == 0;

            if (communityStudentsFilterSeq == 0)
                communityStudentsFilterSeq = SynComPortSessionManager.Model.CurrentLoggedInUserID;

            // Passing null as the end date leaves the range open after the From date.
            DataTable dataTable = EventsManager.GetEvents(communityStudentsFilterSeq, dateEditFromDate.SelectedDate, null, comboBoxStatus.SelectedValue, isSelAll, PassedInOnlinePaymentOptionLevelTwoSeq, PaymentManager.GetPaymentTypeCode(PortalGlobal.TransactionType.Event));

            // The category heading and the "show all" button appear only when a category was
            // passed in and rows came back. The heading text is taken from the first row.
            bool isEventCategoriesTabEnabled = dataTable.IGotRows() && PassedInOnlinePaymentOptionLevelTwoSeq > 0;
            buttonShowAllEvents.Visible = placeholderHeading.Visible = isEventCategoriesTabEnabled;
            if (isEventCategoriesTabEnabled)
                literalLevel2DescriptionText.Text = dataTable.Rows[0]["Level2Description"].IToString();

            gridEvents.DataSource = dataTable;
            gridEvents.DataBind();
            // Every rebind collapses all detail rows, so an expansion from an earlier request is
            // not kept.
            gridEvents.DetailRows.CollapseAllRows();
        }

        /// <summary>
        /// Registers a script that hands the configured apology confirmation text to the client on
        /// document ready. The fixed key means it is registered only once per request.
        /// </summary>
        private void SetConfirmMessage()
        {
            string respondApology = ConfigManager.GetEventsConfirmRespondApology();
            string functionOnReady = RenvivikStringUtils.CreateDocumentOnReadyScript("_Syn.Events.Status.SetApologyConfirmationMessage(\"{0}\")".IFormat(respondApology));
            Page.ClientScript.RegisterClientScriptBlock(GetType(), "SetApologyConfirmationMessage", functionOnReady, true);
        }

        #endregion
    }
}
