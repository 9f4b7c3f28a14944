/*
 * Builds and loads the side menu settings panel. On every request, Page_Load rebuilds one
 * year-level checkbox per campus lookup row and rebinds the page combo with a blank 'Select a
 * Page' entry at the top. It also writes the menu types and URLs as JSON into MenuTypesAndURLS for
 * client script. On the first request only, it selects the blank entry and reads the intro,
 * position and year-level flags from configuration. OnCheckedChanged saves one of those three
 * flags, chosen by the sender's ID.
 */
using QUATAVIO.WebControls;
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using Renvivik.Common.Database;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Web.UserControlsAdminConfiguration
{
    public partial class UCtrlAdminSideMenuSetting : PortalBaseUctrl
    {
        #region constants
        const string __splitStringKey = "SplitStringKey";

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // These checkboxes are created in code, so they are rebuilt on every request,
            // postbacks included, so that they exist again when the page handles posted values.
            RenderCampusYearLevelControls();

            comboBoxMenuType.DataSource = Manager.SideMenuManager.CommunityMenuBind();
            comboBoxMenuType.DataBind();
            comboBoxMenuType.AddLine("Select a Page", string.Empty);
            var selectItem = comboBoxMenuType.Items.FindByValue(string.Empty);
            // Setting Index to 0 moves the blank entry, which was appended last, to the top of the
            // list.
            selectItem.Index = 0;

            MenuTypesAndURLS.InnerText = Manager.SideMenuManager.GetCommunityTypesAndUrls().IToJSON();

            if (IsPostBack == false)
            {

                comboBoxMenuType.SelectedItem = selectItem;
                checkboxEnableCommunityMemberMenuIntro.Checked = Manager.ConfigManager.GetConfigValue("CommunityPortal|Styles|SideMenu|IntroPageFlag", "false").IToBool();
                // Position is stored as text: the box is ticked only when the value is exactly
                // 'left', which is also the default passed in.
                CheckBoxLeftHandSideMenuFlag.Checked = Manager.ConfigManager.GetConfigValue("CommunityPortal|Styles|SideMenu|Position", "left").IToString() == "left";
                CheckBoxEnableYearLevelFiltering.Checked = Manager.ConfigManager.GetConfigValue("CommunityPortal|Styles|SideMenu|EnableYearLevel", "false").IToBool();
            }

        }

        private void RenderCampusYearLevelControls()
        {
            var data = Manager.LookupTableManager.Get("LookupCampusAndYearLevel", null);
            var tableEntryName = string.Empty;
            //--create controls;
            QUATAVIOAspxCheckBox checkbox;
            HtmlGenericControl labelControl, outerDivControl;
            foreach (DataRow row in data.Rows)
            {
                tableEntryName = $"Campus {row["Campus"]}";
                labelControl = new HtmlGenericControl("label");              
                checkbox = new QUATAVIOAspxCheckBox();
                outerDivControl = new HtmlGenericControl("div");
                outerDivControl.Attributes.Add("class", $"row Campus_{row["Campus"]}");
                labelControl.InnerHtml = $"{row["Description"] } (<strong>{row["Campus"]}</strong>)";
                // IDs follow the key, so key 'A1' gives CheckBoxSideMenuA1; two rows with the same
                // key would give two controls with one ID.
                checkbox.ID = "CheckBoxSideMenu{0}".IFormat(row["SplitStringKey"].ToString());
                checkbox.Attributes.Add("campus", $"{row[__splitStringKey]}");
                checkbox.Attributes.Add("class", "yearlevel");
                // Using the ID as the client name lets the client handler find each box. Changing
                // a box only runs that script, and Value carries the key for the script to read.
                checkbox.ClientInstanceName = checkbox.ID;
                checkbox.ClientSideEvents.ValueChanged = "function(s,e){_Syn.CommunitySideMenuConfig.OnYearLevelFilterChanged(s,e);}";
                checkbox.ToolTip = tableEntryName;
                checkbox.Value = row[__splitStringKey].ToString();
                outerDivControl.Controls.Add(labelControl);
                outerDivControl.Controls.Add(checkbox);
                CheckboxSideMenuRegion.Controls.Add(outerDivControl);
            }
        }

        protected void OnCheckedChanged(object sender, EventArgs e)
        {
            var checkbox = sender as QUATAVIOAspxCheckBox;
            // Any sender that is not a check box throws; a check box whose ID matches no case
            // changes nothing.
            if (checkbox == null) { throw new Exception("Failed to update configuration key as the identifying check box could not identified."); }
            var id = checkbox.ID;
            switch (id)
            {
                case "checkboxEnableCommunityMemberMenuIntro":
                    Manager.ConfigManager.UpdateConfigKey("CommunityPortal|Styles|SideMenu|IntroPageFlag", checkbox.Checked, DatabaseEnums.ConfigDataType.Boolean, "");
                    break;
                case "CheckBoxLeftHandSideMenuFlag":
                    // A ticked box saves 'left' and an unticked box saves 'right', the text that
                    // Page_Load compares against.
                    Manager.ConfigManager.UpdateConfigKey("CommunityPortal|Styles|SideMenu|Position", checkbox.Checked ? "left": "right", DatabaseEnums.ConfigDataType.String, "");
                    break;
                case "CheckBoxEnableYearLevelFiltering":
                    Manager.ConfigManager.UpdateConfigKey("CommunityPortal|Styles|SideMenu|EnableYearLevel", checkbox.Checked, DatabaseEnums.ConfigDataType.Boolean, "");
                    break;

            }

        }
    }
}
