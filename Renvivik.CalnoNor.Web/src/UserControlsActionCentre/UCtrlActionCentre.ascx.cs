/*
 * Shows the logged-in user's action messages in a grid and rebuilds that grid on the client's
 * callbacks. Page_Load stores the current user ID, registers the client init script and rebinds
 * the grid during its own callbacks. BindGrids fills the grid from the criteria that
 * GetSearchFilters builds out of the two checkboxes, the MessageTypeCode query value and the user
 * ID. The cell-prepared handler then formats each cell from the bound DataTable. A ViewState flag
 * set on any full postback stops the query-string filter from applying to later binds.
 */
using QUATAVIO.WebControls;
using DevExpress.Web;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Utilities;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web.UserControlsActionCentre
{
    public partial class UCtrlActionCentre : PortalBaseUctrl
    {
        public int UserID { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request before any bind, because BindGrids below and the callback
            // handler both read UserID.
            UserID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
            Page page = HttpContext.Current.Handler as Page;

            string script = RenvivikStringUtils.CreateDocumentOnReadyScript("_Syn.ActionCentreMaint.Init();");
            // Registered under a fixed key and the page type, so registering it again in the same
            // request adds no second copy.
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "callbackloadingscript", script, true);

            // The grid keeps no data between requests, so it is rebound whenever the callback is
            // its own (paging, sorting, focusing).
            if (gridActionMessages.IsCallback)
            {
                BindGrids();
            }

            if (!IsPostBack)
            {
                // First load shows only new messages: with just this box checked, GetSearchFilters
                // sends ActionedFlag "N".
                checkboxDisplayNew.Checked = true;
            }
            else if (!Page.IsCallback)
            {
                // A full postback (a click on a column header) ends the MessageTypeCode filter.
                ViewState["AllMessageTypes"] = true;
            }
        }

        private void BindGrids()
        {
            var model = ActionCentreManager.GetActionMessageForSubscriber(GetSearchFilters());
            DataTable dt = model.Tables[0];

            gridActionMessages.DataSource = dt;
            gridActionMessages.DataBind();
            // Focus is cleared first so an empty result leaves no row focused; with one or more
            // rows the first one (index 0) gets focus.
            gridActionMessages.FocusedRowIndex = -1;

            if (gridActionMessages.VisibleRowCount > 0)
            {
                gridActionMessages.FocusedRowIndex = 0;
            }
        }

        /// <summary>
        /// Builds the criteria for ActionCentreManager; only the message type, user ID and actioned
        /// flag vary, and every other field is fixed.
        /// </summary>
        private ActionMessageSubscriberCriteriaModel GetSearchFilters()
        {
            ActionMessageSubscriberCriteriaModel filterModel = new ActionMessageSubscriberCriteriaModel();

            // The MessageTypeCode query string filter applies to the page as opened: the grid is
            // filled by callbacks, which post to the page's own address. After a full postback
            // every message type is shown.
            if (ViewState["AllMessageTypes"] == null)
            {
                string messageTypeCode = PageManager.GetQueryStringValue("MessageTypeCode");
                if (!messageTypeCode.IIsNullOrEmpty(true))
                {
                    filterModel.MessageTypeCode = messageTypeCode;
                }
            }

            filterModel.ID = UserID;
            filterModel.DataSetType = "D";

            // Maps the two checkboxes to a flag: both checked gives "", only "new" gives "N", only
            // "read/actioned" gives "Y", and neither checked keeps "X".
            string ActionedFlag = "X";

            if (checkboxDisplayNew.Checked && checkboxDisplayReadActioned.Checked)
            {
                ActionedFlag = "";
            }
            else if (checkboxDisplayNew.Checked)
            {
                ActionedFlag = "N";
            }
            else if (checkboxDisplayReadActioned.Checked)
            {
                ActionedFlag = "Y";
            }

            filterModel.ActionedFlag = ActionedFlag;

            filterModel.InfoFlag = true;
            filterModel.TaskFlag = true;
            filterModel.AlertFlag = true;

            ////return all if blank
            filterModel.Description = "";
            filterModel.Summary = "";
            filterModel.Originator = "";
            filterModel.CreatedFrom = null;
            filterModel.CreatedTo = null;
            filterModel.ActionFrom = null;
            filterModel.ActionedTo = null;

            filterModel.OriginatedByMeFlag = false;

            return filterModel;
        }

        protected void gridActionMessages_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            // Switches on the column's Name, not its field name, so renamed columns in the markup
            // fall through and keep their default text.
            string columnName = e.DataColumn.Name;
            // This depends on DataSource being the DataTable set in BindGrids.
            DataRow currentRecord = gridActionMessages.GetDataRow(e.VisibleIndex);

            switch (columnName)
            {
                case "SubscriberTypeIcon":
                    SetSubscriberType(gridActionMessages, e, true);
                    break;

                case "CreatedDateTime":
                    {
                        e.Cell.Text = SetTimeSinceString(e.CellValue);
                    }
                    break;

                case "ActionedDateTime":
                    {
                        // When the message's own ActionedDateTime is blank but the subscriber's is
                        // set, the subscriber's time is shown instead.
                        if (string.IsNullOrEmpty(currentRecord["ActionedDateTime"].IToString("")) && !string.IsNullOrEmpty(currentRecord["SubscriberActionedDateTime"].IToString("")))
                        {
                            e.Cell.Text = SetTimeSinceString(currentRecord["SubscriberActionedDateTime"]);
                        }
                        else
                        {
                            e.Cell.Text = SetTimeSinceString(currentRecord["ActionedDateTime"]);
                        }
                    }
                    break;

                case "MessageText":
                    {
                        e.Cell.Text = ActionCenterHTMLUtils.CleanLegalIformation(e.CellValue);
                    }
                    break;
            }
        }

        /// <summary>
        /// DBNull gives an empty cell; any other value must be a DateTime, as the cast requires,
        /// and is shown as a time-since string.
        /// </summary>
        private string SetTimeSinceString(object val)
        {
            if (val == DBNull.Value)
            {
                return string.Empty;
            }
            return ((DateTime)val).IToTimeSinceString(true);
        }

        /// <summary>
        /// Sets the icon in the row's imageSubscribeTypeIcon template control from the cell text;
        /// Task and Workflow share task16, and an unlisted value leaves the image as it is.
        /// </summary>
        private void SetSubscriberType(ASPxGridView grid, ASPxGridViewTableDataCellEventArgs e, bool SetCss)
        {
            System.Web.UI.WebControls.Image img = grid.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, "imageSubscribeTypeIcon") as System.Web.UI.WebControls.Image;
            string value = e.CellValue.IToString();
            string imageName = string.Empty;

            switch (value)
            {
                case "Task":
                    imageName = "task16";
                    break;

                case "Info":
                    imageName = "info16";
                    break;

                case "Alert":
                    imageName = "alert16";
                    break;

                case "Workflow":
                    imageName = "task16";
                    break;
            }

            if (SetCss)
            {
                // Puts the row key on the cell as a keyValue attribute; SetCss controls only this
                // step.
                e.Cell.Attributes.Add("keyValue", e.KeyValue.IToString("0"));
            }

            if (imageName != string.Empty)
            {
                img.ImageUrl = "~/Images/ActionCentre/{0}.bmp".IFormat(imageName);
                img.ToolTip = value;
                img.AlternateText = value;
                // The type text doubles as tooltip, alternate text and CSS class, e.g. "Alert"
                // gives alert16.bmp with class "Alert".
                img.CssClass = value;
            }
        }

        protected void CallBackPanelActionCentre_Callback(object sender, CallbackEventArgsBase e)
        {
            // A user ID of 0 skips binding, so the grid stays as it was.
            if (UserID != 0)
            {
                BindGrids();
            }
        }
    }
}
