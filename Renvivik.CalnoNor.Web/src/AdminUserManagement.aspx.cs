/*
 * An admin page that searches community members and switches the session to log in as one of them.
 * A switch can come from the "switch" query string, from a search whose filter is an ID matching
 * exactly one row, or from a grid link that raises a callback with the row key. Each path checks
 * that the ID has a community name, where there is a check at all, and then goes through
 * LogUserIn. LogUserIn sets the user, records the login and history, and refreshes the message,
 * the current-user grid and the tab title. Whenever the session's admin ID differs from the
 * logged-in user, the name is shown in red.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using QUATAVIO.WebControls;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
    public partial class AdminUserManagement : Renvivik.CalnoNor.Web.AdminBasePage
    {
        /// <summary>
        /// The constituency list is bound on every request, before postback values are loaded in
        /// the page life cycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            BindData();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            int switchToID = 0;

            // "switch" must parse as an integer and resolve to a community name; otherwise it is
            // ignored.
            if (Int32.TryParse(PageManager.GetQueryStringValue("switch"), out switchToID))
            {                
                if (!CommunityManager.GetCommunityNameByID(switchToID).IIsNullOrEmpty(returnOnNull: true))
                {
                        LogUserIn(switchToID);
                        // The ID is put into the search box so the rebind lists that member.
                        TextBoxSearchFilter.Text = PageManager.GetQueryStringValue("switch");
                        BindCommunityMemberLoginsData();

                    }
            }


            // Postbacks rerun the search with the current filter. A first visit instead binds the
            // current user's data and shows its row count in the tab title.
            if (IsPostBack)
            {
                BindCommunityMemberLoginsData();
            }
            else
            {
                GridviewCurrentLoggedInUserData.DataSource = CommunityManager.GetCommunityPortalContactsMenu();
                GridviewCurrentLoggedInUserData.DataBind();

                TabControlImpersonation.TabPages.FindByName("CurrentMemberData").Text = StringX.IFormat("Current User Community Data ({0})", GridviewCurrentLoggedInUserData.VisibleRowCount);
            }


            // Recolours the message red whenever the admin is logged in as someone else,
            // overriding the colour used by LogUserIn.
            if (SynComPortSessionManager.Model.PersistantAdminID != SynComPortSessionManager.Model.CurrentLoggedInUserID)
            {
                UpdateMessages("red");
            }
        }

        #region Event Handlers
        protected void SearchMembersButton_Click(object sender, EventArgs e)
        {            
            BindCommunityMemberLoginsData();
        }

        #endregion Event Handlers

        #region Private Methods

        private void BindCommunityMemberLoginsData()
        {
            // The search passes the filter text, the selected constituency value and whether to
            // list only members with logins.
            var vData = LoginManager.CommunityMembersLoginsBySearchString(
                                                                            TextBoxSearchFilter.Text,
                                                                            ConstituenciesComboBox.SelectedItem.Value.ToString(),
                                                                            CheckBoxLoginsOnly.Checked
                                                                          );

            CommunityMembersLoginsGridView.DataSource = vData;
            CommunityMembersLoginsGridView.DataBind();
            int searchNumber = 0;


            // An integer filter that returns exactly one row logs in as that ID straight away. For
            // example, searching "1042" with a single match switches to member 1042; a zero or
            // non-numeric filter never switches.
            if (vData.Rows.Count == 1 && Int32.TryParse(TextBoxSearchFilter.Text, out searchNumber) && (searchNumber != 0))
            {
                if (!CommunityManager.GetCommunityNameByID(searchNumber).IIsNullOrEmpty(returnOnNull: true))
                {
                    LogUserIn(searchNumber, "red");                    
                }                
            }
                      
        }

        private void BindData()
        {
            
            // Includes system constituencies and ignores security, so the list is not limited by
            // the current user's permissions.
            DataTable dataTable = LookupTableManager.Get("LookupConstituency", new System.Collections.Generic.Dictionary<string, object>() { { "@IncludeSystemConstitsFlag", true }, { "@UseSecurityFlag", false } });

            foreach (DataRow constitRow in dataTable.Rows)
            {
                // We want to rename the option that shows all constituencies
                if (constitRow["Description"].IToString("").ToLower().Contains("not selected"))
                {
                    constitRow["Description"] = "Show All";
                    // Only the first description containing "not selected" is renamed.
                    break;
                }                
            }

            ConstituenciesComboBox.DataSource = dataTable;
            ConstituenciesComboBox.DataBind();
            ListEditItem itemWithText = ConstituenciesComboBox.Items.FindByValue("");
            ConstituenciesComboBox.SelectedItem = itemWithText;
        }

        private void LogUserIn(int UserID)
        {
            LogUserIn(UserID, string.Empty);
        }

        /// <summary>
        /// Logs in as UserID and records it in the login history with the clear flag set. Then it
        /// refreshes the banner and the current-user grid, and recounts the rows for the tab title.
        /// </summary>
        private void LogUserIn(int UserID, string Namefontcolor)
        {
            
            LoginManager.SetUserID(UserID);
            LoginManager.RegisterUserLogin();
            UpdateLoggedInHistory(UserID.ToString(), true);
            UpdateMessages(Namefontcolor);
            
            GridviewCurrentLoggedInUserData.DataSource = CommunityManager.GetCommunityPortalContactsMenu();
            GridviewCurrentLoggedInUserData.DataBind();

            TabControlImpersonation.TabPages.FindByName("CurrentMemberData").Text = StringX.IFormat("Current User Community Data ({0})", GridviewCurrentLoggedInUserData.VisibleRowCount);
        }

        /// <summary>
        /// Namefontcolor goes straight into the style attribute. An empty value leaves the colour
        /// unset, so the default text colour applies.
        /// </summary>
        private void UpdateMessages(string Namefontcolor)
        {
            YouAreLoggedInAs.InnerHtml = StringX.IFormat("You're currently logged in as <strong style='color:{2};'>{0} ({1})</strong>",
                                                            CommunityManager.GetCommunityName(SynComPortSessionManager.Model.CurrentLoggedInUserID, false), SynComPortSessionManager.Model.CurrentLoggedInUserID, Namefontcolor);

            ResetImpersonation.Visible = true;

          
         
        }

        private void UpdateLOggedInHistory(string addID)
        {
            UpdateLoggedInHistory(addID, false);
        }

        /// <summary>
        /// The clear flag is passed through unchanged to LoginManager.UpdateLoggedInHistory.
        /// </summary>
        private void UpdateLoggedInHistory(string addID, bool clear)
        {
           LoginManager.UpdateLoggedInHistory(addID, clear);
        }


        #endregion Private Methods
        #region User Impersonation

        protected void CommunityMembersLoginsGridView_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            // Header, footer and group rows are left alone.
            if (e.RowType != GridViewRowType.Data) return;

            // Data rows for members with a network login are drawn in dark blue.
            if (!e.GetValue("NetworkLogin").ToString().IIsNullOrEmpty(returnOnNull: true))
            {
                e.Row.ForeColor = Color.DarkBlue;
            }
        }

        protected void CommunityMembersLoginsGridView_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {

            if (e.DataColumn.FieldName == "NetworkLogin")
            { 
                ASPxHyperLink linkLoginAs = CommunityMembersLoginsGridView.FindRowCellTemplateControl(e.VisibleIndex, (GridViewDataColumn)CommunityMembersLoginsGridView.Columns["NetworkLogin"], "linkLoginAs") as ASPxHyperLink;
                // The link's client click sends the row key as the callback parameter. For a row
                // keyed 57, clicking calls PerformCallback(57), which reaches CustomCallback
                // below.
                linkLoginAs.ClientSideEvents.Click = StringX.IFormat("function(s,e){{CommunityMembersLoginsGridView.PerformCallback({0});}}", e.KeyValue);
            }
        }

        protected void CommunityMembersLoginsGridView_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
           int switchToID = 0;            

            // A parameter that does not parse as an integer does nothing. Unlike the other paths,
            // no community-name check is made before logging in.
            if (Int32.TryParse(e.Parameters.ToString(), out switchToID))
            {
                LogUserIn(switchToID);
                ((SynComPortMasterPage)Master).SetAdminPanelImpersonationLabel();
            }

        }

        #endregion User Impersonation
    }
}
