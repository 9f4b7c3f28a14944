/*
 * Admin page for editing the site menu: it renders the current menu and writes lookup data
 * (campuses, year levels, item attribute types, custom pages, user forms) into hidden divs as JSON
 * for the client-side menu script. Page_Load rebuilds these dynamic parts on every request, and
 * only for admins adds the script tag and fills the initial control values on first load. The
 * button and callback handlers call MenuManager, UserFormsManager or ConfigManager, then mostly
 * clear the application, request and session caches so the changed menu is read again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QUATAVIO.WebControls;
using DevExpress.Web;
using log4net;
using Renvivik.Common;
using Renvivik.Common.Database;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Web.UserControlsAdminConfiguration
{
    public partial class UctrlMenuConfigTool : PortalBaseUctrl
    {
        /// <summary>
        /// Used only by CallbackImport_Callback to log failed imports.
        /// </summary>
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected void Page_Load(object sender, EventArgs e)
        {
            //Render menu and saerch controls
            RenderEditMenu();
            
            // Non-admins still get the rendered menu and resource data but no script tag and no
            // initial values.
            if (SynComPortSessionManager.Model.IsCurrentUserAnAdmin)
            {
                HtmlGenericControl a = new HtmlGenericControl("script");
                a.ID = "JSMenuConfig";
                a.Attributes.Add("type", "text/javascript");
                // The version goes into the query string, so the script URL changes whenever the
                // version does.
                a.Attributes.Add("src", "Scripts/SynComPort.MenuConfiguration.js?v=" + SynComPortSessionManager.Model.SynComPortVersion);
                this.Parent.Page.Header.Controls.Add(a);

                if (!IsPostBack)
                {
                    // Only one render method is listed here, shown as "Portal 7 method" with the
                    // Team value.
                    ComboBoxMenuRenderMethod.Items.Add("Portal 7 method", RenvivikCommon.PortalMenuRenderTypes.Team.ToString());

                    // Get the current user's show hidden items setting.
                    CheckboxHideUnuseditems.Checked = ConfigManager.GetShowMenuHideUnusedItemsPerUser(true);
                    CheckboxEnableYearLevelFiltering.Checked = ConfigManager.GetShowMenuStudentFilterEnabled(true);

                    ComboBoxParentPageSeq.DataSource = MenuManager.GetWebItems(new MenuParamModel());
                    ComboBoxParentPageSeq.TextField = "PageName";
                    ComboBoxParentPageSeq.ValueField = "PageSeq";
                    ComboBoxParentPageSeq.DataBind();
                    // Adds "none" with value "0" at index 0 after the bind and selects it, so a
                    // new item has no parent by default.
                    ComboBoxParentPageSeq.Items.Add("none", "0").Index = 0;
                    ComboBoxParentPageSeq.Items[0].Selected = true;

                    // Set the show disabled pages checkbox to the appropriate setting.
                    checkboxShowDisabledPagesFlag.Checked = ConfigManager.GetAdminImpersonateShowDisabledPagesFlag();
                }
            }

            GetRersources();
        }

        private void RenderEditMenu()
        {
            divMenuItemsContainer.Controls.Add((System.Web.UI.Control)VisualManager.ReturnHorizontalMenu(true));

            //Get campus and year level.
            RenderCampusYearLevelCntols(LookupTableManager.Get("LookupCampusAndYearLevel", null));

            //Get item metadata
            HtmlGenericControl div = new HtmlGenericControl("div");
            div.Attributes.Add("class", "divWebItemAttributeTypes");
            // Attribute types are written as JSON text into a div with class
            // divWebItemAttributeTypes for the client script to read.
            div.InnerText = MenuManager.GetWebItemAttributeTypes().IToJSON();
            DivDataStore.Controls.Add(div);
        }

        /// <summary>
        /// Adds one labelled checkbox per row to CheckboxRegion, plus a div holding the whole table
        /// as JSON; SplitStringKey must differ between rows because it becomes each checkbox's ID
        /// and client name.
        /// </summary>
        private void RenderCampusYearLevelCntols(DataTable dt)
        {
            HtmlGenericControl htmlLabel;
            QUATAVIOAspxCheckBox checkbox;
            HtmlGenericControl div;

            string tooltip = string.Empty;

            HtmlGenericControl divStore = new HtmlGenericControl("div");
            divStore.Attributes.Add("class", "mmCheckBoxList");
            divStore.InnerText = dt.IToJSON();
            
            // Keys are the tooltip text ("Campus " plus the code) and values the code, so repeated
            // campus rows count once: rows for campuses A, A, B give two entries.
            Dictionary<string, string> campuses = new Dictionary<string, string>();

            //Render check boxes
            foreach (DataRow dr in dt.Rows)
            {
                tooltip = "Campus " + dr["Campus"].ToString();
                if (!campuses.ContainsKey(tooltip))
                {
                    campuses.Add(tooltip, dr["Campus"].ToString());
                }

                htmlLabel = new HtmlGenericControl("label");
                checkbox = new QUATAVIOAspxCheckBox();
                div = new HtmlGenericControl("div");

                div.Attributes.Add("class", "row Campus_{0}".IFormat(dr["Campus"].ToString()));
                htmlLabel.InnerHtml = "{1} (<strong>{0}</strong>)".IFormat(dr["Campus"].ToString(), dr["Description"].ToString());

                checkbox.ID = "CheckBox{0}".IFormat(dr["SplitStringKey"].ToString());
                checkbox.ClientInstanceName = checkbox.ID;
                checkbox.ClientSideEvents.ValueChanged = "function(s,e){_Syn.menuConfig.OnValueChange(s);}";
                checkbox.ToolTip = tooltip;
                checkbox.Value = dr["SplitStringKey"].ToString();
                div.Controls.Add(htmlLabel);
                div.Controls.Add(checkbox);
                CheckboxRegion.Controls.Add(div);
            }

            // The campus filter is bound and made visible only when more than one distinct campus
            // exists, with a "Show All" blank line added.
            if (campuses.Count > 1)
            {
                //bind dropdown
                ComboBoxCampusFilters.DataSource = campuses;
                ComboBoxCampusFilters.TextField = "key";
                ComboBoxCampusFilters.ValueField = "value";
                ComboBoxCampusFilters.DataBind();

                ComboBoxCampusFilters.AddBlankLine("Show All");
                DivCampusFilter.Visible = true;
            }

            // The JSON store is added after all row divs, so it is the last child of
            // CheckboxRegion.
            CheckboxRegion.Controls.Add(divStore);
        }

        private void GetRersources()
        {
            // Lists the site folder's Pages directory; the "Pages" name is appended straight onto
            // the mapped path.
            System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(HttpContext.Current.Server.MapPath(SynComPortSessionManager.Model.SiteFolder) + "Pages");
            HtmlGenericControl innerDiv = new HtmlGenericControl();
            innerDiv.Attributes.Add("class", "divCPages");
            HtmlGenericControl divUserForms = new HtmlGenericControl();
            divUserForms.Attributes.Add("class", "divUForms");

            if (dirInfo.Exists)
            {
                Dictionary<string, string> pages = new Dictionary<string, string>();
                foreach (System.IO.FileInfo filInfo in dirInfo.GetFiles("*.aspx"))
                {
                    // Key is the file name without ".aspx" and value the site-relative path, e.g.
                    // Home.aspx gives "Home" → SiteFolder + "Pages/Home.aspx".
                    pages.Add(filInfo.Name.Replace(".aspx", string.Empty), "{0}Pages/".IFormat(SynComPortSessionManager.Model.SiteFolder) + filInfo.Name);
                }

                if (pages.Count > 0)
                {
                    innerDiv.InnerText = pages.IToJSON();
                }
            }

            DataTable uForms = UserFormsManager.ReturnUserFormDataTable();
            if (uForms.Rows.Count > 0)
            {
                Dictionary<string, string> uf = new Dictionary<string, string>();
                foreach (DataRow dr in uForms.Rows)
                {
                    // Two user forms with the same Resource3 text share one entry; the later row
                    // replaces the earlier one.
                    uf[dr["Resource3"].IToString().Replace(" ", " ")] = dr["ConfigResourcesSeq"].IToString();
                }

                if (uf.Count > 0)
                {
                    divUserForms.InnerText = uf.IToJSON();
                }
            }

            // Both divs are always added; if the folder is missing or holds no pages, or there are
            // no user forms, the matching div has no text.
            divNewMenuResourcesData.Controls.Add(innerDiv);
            divNewMenuResourcesData.Controls.Add(divUserForms);
        }

        protected void ButtonSaveNewCustomPage_Click(object sender, EventArgs e)
        {
            // The popup's type and resource choices are read before it is hidden; the type is
            // compared in lower case.
            var selectedType = ComboBoxMenuCreationType.Value.ToString();
            var selectedCustomPage = ComboBoxResource.Value.ToString();
            var title = TextBoxCustomPageTitle.Text;

            PopupNewMenuItem.ShowOnPageLoad = false;

            switch (selectedType.ToLower())
            {
                case "custompage":
                    MenuManager.CreateCustomWebItem(title, selectedCustomPage, "PortalCustomPage");
                    break;

                case "userform":
                    // User forms are linked through userForm.aspx with the chosen resource value
                    // passed as the userform parameter.
                    MenuManager.CreateCustomWebItem(title, "~/userForm.aspx?userform={0}".IFormat(selectedCustomPage), "PortalUserForm");
                    break;

                default:
                    // An unknown type throws before any cache is cleared or redirect made.
                    throw new Exception("Error, unknown menu type passed.");
            }

            CacheManager.Clear();
            CacheManager.ClearCacheScope(CacheScope.Request);
            CacheManager.ClearCacheScope(CacheScope.Session);

            // The redirect reloads the page so the menu is rebuilt from the new item.
            PageManager.RedirectToSelf();
        }

        protected void ButtonImportConfigKeys_Click(object sender, EventArgs e)
        {
            MenuManager.MenuConfigKeysToWebItemMenuItems();

            CacheManager.Clear();
            CacheManager.ClearCacheScope(CacheScope.Request);
            CacheManager.ClearCacheScope(CacheScope.Session);

            // Unlike the custom-page save, this stays on the page and only shows a message.
            LabelImportComplete.InnerText = "Import complete.";
        }

        protected void ComboBoxMenuRenderMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selectedValue = ComboBoxMenuRenderMethod.SelectedValue;
            ConfigManager.UpdateConfigKey("CommunityPortal|Styles|ShowMenu|RenderMethod",
                selectedValue, DatabaseEnums.ConfigDataType.Character, "");

            // Reset the 'hide unused items' setting if it's no longer relevant.
            var isAspx = (selectedValue == "AspxMenu");
            if (!isAspx)
            {
                // Any method other than "AspxMenu" sets the hide-unused-items key to false, the
                // only value isAspx can have inside this branch.
                ConfigManager.UpdateConfigKey("CommunityPortal|Styles|ShowMenu|HideUnusedItemsPerUser",
                    isAspx.IToString(), DatabaseEnums.ConfigDataType.Yorn, "");
            }

            ButtonCreateNewMenuItem.Visible = true;
            ButtonImportConfigKeys.Visible = true;
            ButtonCreateUserforms.Visible = true;
        }

        protected void buttonSaveAdminSettings_Click(object sender, EventArgs e)
        {
            // Saves the flag, then rebuilds the master page's horizontal menu; the cast needs the
            // master page to be a SynComPortMasterPage.
            ConfigManager.SetAdminImpersonateShowDisabledPagesFlag(checkboxShowDisabledPagesFlag.Checked);
            ((SynComPortMasterPage)Page.Master).CreateHorizontalMenu();
        }
        
        protected void buttonCreateUserForms_Click(object sender, EventArgs e)
        {
            try
            {
                UserFormsManager.SaveUserControl();
                LabelCreateUserforms.InnerText = "User forms written.";
            }
            catch (Exception ex)
            {
                // Only the message goes to ExceptionManager, and the success label is not set.
                ExceptionManager.HandleException(ex.Message);
            }
        }

        protected void CallbackImport_Callback(object sender, CallbackEventArgsBase e)
        {
            try
            {
                // The parameter is matched in lower case; the result text goes back to the client
                // through the cpReturnMessage property.
                switch (e.Parameter.IToString().ToLower())
                {
                    case "override":

                        // Override clears no cache, unlike the other two branches.
                        MenuManager.ImportAndOverride(true);
                        ((QUATAVIOAspxCallbackPanel)sender).JSProperties["cpReturnMessage"] = "Override process complete.";
                        break;

                    case "import":

                        MenuManager.ImportAndOverride(false);
                        CacheManager.Clear();
                        CacheManager.ClearCacheScope(CacheScope.Request);
                        CacheManager.ClearCacheScope(CacheScope.Session);
                        ((QUATAVIOAspxCallbackPanel)sender).JSProperties["cpReturnMessage"] = "Import process complete.";
                        break;

                    default:

                        ((QUATAVIOAspxCallbackPanel)sender).JSProperties["cpReturnMessage"] = "Application and session cache have been cleared.";
                        MenuManager.MenuConfigKeysToWebItemMenuItems();
                        CacheManager.Clear();
                        CacheManager.ClearCacheScope(CacheScope.Request);
                        CacheManager.ClearCacheScope(CacheScope.Session);
                        break;
                }
            }
            catch (Exception ex)
            {
                ((QUATAVIOAspxCallbackPanel)sender).JSProperties["cpReturnMessage"] = ex.Message;
                // Failures are logged at Debug level with message and stack trace, and the
                // exception goes no further.
                _logger.Debug("config key import failed: {0} {1} {2}".IFormat(ex.Message, Environment.NewLine, ex.StackTrace));
            }
        }
    }
}
