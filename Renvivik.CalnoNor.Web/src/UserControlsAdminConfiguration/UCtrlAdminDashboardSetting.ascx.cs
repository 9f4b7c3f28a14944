/*
 * Edits the custom HTML configuration entries of the CommunityPortal dashboard. A key list is
 * loaded once per request and feeds two combo boxes: the first lists the overview pages, which are
 * rows with no Key5, and the second lists the Key5 variants. A full page load only fills the
 * combos. Later work runs through CallBackPanelDashBoard's callback, which takes a JSON command
 * and value, loads an entry into the memos and HTML editor, saves or reverts it, resizes the combo
 * pane and reports state to the client through cp* JS properties.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QUATAVIO.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxHtmlEditor;
using Newtonsoft.Json;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web.UserControlsAdminConfiguration {
    public class UCtrlAdminDashboardSetting : UserControl {
        private const string keyType = "STR";
        
        /// <summary>
        /// Backing field for configKeyList. It stays null until the first read and is then reused
        /// by every later lookup on this instance.
        /// </summary>
        private DataTable _configKeyList;

        #region Controls

        protected QUATAVIOAspxCallbackPanel CallBackPanelDashBoard;
        protected PanelContent PanelContent1;
        protected ASPxSplitter SplitterPageEditor;
        protected QUATAVIOComboBox comboBoxFirstKey;
        protected HtmlGenericControl key5Container;
        protected QUATAVIOComboBox ComboBoxConfigKey;
        protected QUATAVIOAspxMemo textboxComments;
        protected QUATAVIOAspxMemo textboxQuatavioComments;
        protected ASPxHtmlEditor htmlEditor;
        protected QUATAVIOButton buttonSaveHTML;
        protected QUATAVIOButton buttonRevert;
        protected QUATAVIOAspxLabel labelValidationMessage;

        #endregion Controls

        /// <summary>
        /// Fetches the CustomHTML key list on first use and caches it, so all lookups in a request
        /// read the same snapshot. During a save this snapshot is first read before UpdateConfigKey
        /// runs, so afterwards it still holds the values from before the save.
        /// </summary>
        private DataTable configKeyList {
            get {
                if (_configKeyList == null) {
                    _configKeyList = ConfigManager.GetConfigKeyList("CommunityPortal", "CustomHTML", null, "Top", null, true);
                }

                return _configKeyList;
            }
        }

        /// <summary>
        /// Shape of the callback parameter: JSON with a command name and a value, which is a
        /// FullKey for the commands that use it.
        /// </summary>
        private class CommandObj {
            public string command { get; set; }
            public string value { get; set; }
        }

        #region Event

        #region PageLoad
        /// <summary>
        /// Only non-callback requests fill the combos here; callback commands reload them
        /// themselves where they need to.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            if (!CallBackPanelDashBoard.IsCallback) {
                LoadData();
            }
        }
        #endregion PageLoad

        #endregion Event

        #region Methods

        #region LoadData

        private void LoadData() {
            LoadData("");
        }

        /// <summary>
        /// Rebuilds the first combo from rows with an empty Key5 and passes each non-empty Key5 to
        /// the second combo. When fullkey is given and a Key5 row's FullKey contains it as a
        /// substring, cpShowCombo is set to "true".
        /// </summary>
        private void LoadData(string fullkey) {
            var key5List = configKeyList.Copy();
            var overviewCount = 0;
            // the combo keeps its items across postbacks and callbacks: they are built anew
            comboBoxFirstKey.Items.Clear();
            AddValueToComboboxTwo("Default");
            foreach (DataRow row in configKeyList.Rows) {
                if (StringX.IIsNullOrEmpty(row["Key5"].ToString(), true)) {
                    // Inserts a space before each capital that follows a lowercase letter, e.g.
                    // Key3 "MyTimetable" becomes "My Timetable". The FullKey stays the item value.
                    string name = Regex.Replace(row["Key3"].ToString(), "(?<=[a-z])([A-Z])", " $1", RegexOptions.Compiled);
                    comboBoxFirstKey.Items.Add(new ListEditItem(name, row["FullKey"].ToString()));
                    ++overviewCount;
                } else {
                    
                    // "fullkey" resolves to the FullKey column because DataTable column lookup by
                    // name falls back to a case-insensitive match.
                    if (!StringX.IIsNullOrEmpty(fullkey, true) && row["fullkey"].ToString().Contains(fullkey)) {
                        CallBackPanelDashBoard.JSProperties["cpShowCombo"] = "true";
                    }

                    AddValueToComboboxTwo(row["Key5"].ToString());
                }
            }
        }

        /// <summary>
        /// Copies Comment, QUATAVIOComment and Value from the row whose FullKey equals fullkey into
        /// the two memos and the HTML editor. First() throws when no row matches, so fullkey must
        /// come from configKeyList. Comment is read with as, which yields null for DBNull; the
        /// other two columns use a direct string cast.
        /// </summary>
        private void LoadPageValues(string fullkey) {
            textboxComments.Text = configKeyList.Rows.Cast<DataRow>().Where(dr => (string) dr["FullKey"] == fullkey).Select(dr => dr["Comment"] as string).First();
            textboxQuatavioComments.Text = configKeyList.Rows.Cast<DataRow>().Where(dr => (string) dr["FullKey"] == fullkey).Select(dr => (string) dr["QUATAVIOComment"]).First();
            htmlEditor.Html = configKeyList.Rows.Cast<DataRow>().Where(dr => (string) dr["FullKey"] == fullkey).Select(dr => (string) dr["Value"]).First();
        }

        /// <summary>
        /// Adds an item to ComboBoxConfigKey with the same text and value, skipping empty input and
        /// values already present. "Default" adds a preselected "None Selected" item with an empty
        /// value, and only once. LoadData does not clear this combo, so these checks keep repeated
        /// loads from doubling its items.
        /// </summary>
        private void AddValueToComboboxTwo(string valueAndName) {
            if (StringX.IIsNullOrEmpty(valueAndName, true)) return;
            if (ComboBoxConfigKey.Items.FindByValue(valueAndName) == null) {
                if (valueAndName == "Default") {
                    if (ComboBoxConfigKey.Items.FindByValue(string.Empty) == null) {
                        var noneItem = new ListEditItem("None Selected", string.Empty);
                        noneItem.Selected = true;
                        ComboBoxConfigKey.Items.Add(noneItem);
                    }
                } else {
                    var valueAndNameItem = new ListEditItem(valueAndName, valueAndName);
                    ComboBoxConfigKey.Items.Add(valueAndNameItem);
                }
            }
        }

        #endregion LoadData

        #endregion Methods

        #region Events

        /// <summary>
        /// Dispatches on the lowercased command after resetting cpSaved and cpMessage to "false".
        /// Every command except revertcommand returns inside the switch. Only revertcommand reaches
        /// the shared pane sizing below and sets cpReload to "true".
        /// </summary>
        protected void CallBackPanelDashBoard_Callback(Object sender, CallbackEventArgsBase e) {
            string[] fullKeyArray;
            int OverviewCount;
            var CommandObj = JsonConvert.DeserializeObject<CommandObj>(e.Parameter.IToString());
            SplitterPane pane = SplitterPageEditor.GetPaneByName("ComboPanel");
            CallBackPanelDashBoard.JSProperties["cpSaved"] = "false";
            CallBackPanelDashBoard.JSProperties["cpMessage"] = "false";
            switch (CommandObj.command.ToLower()) {
                case "pagecomboboxvalue":
                    //Disable the KEY 5 ComboBox and set the correct size
                    pane.MinSize = Unit.Pixel(56);
                    pane.Size = Unit.Pixel(82);
                    pane.MaxSize = Unit.Pixel(56);

                    // Reselects the empty-valued None Selected item, so after a page change the
                    // second combo shows no Key5.
                    if (ComboBoxConfigKey.Items.FindByValue(string.Empty) is ListEditItem listedit) {
                        ComboBoxConfigKey.SelectedItem = listedit;
                    }
                    CallBackPanelDashBoard.JSProperties["cpShowCombo"] = "false";
                    // LoadData can set cpShowCombo back to "true" when the chosen page has Key5
                    // variants.
                    LoadData(CommandObj.value);
                    LoadPageValues(CommandObj.value);

                    return;
                case "key5command":
                    pane.MinSize = Unit.Pixel(100);
                    pane.Size = Unit.Pixel(100);
                    pane.MaxSize = Unit.Pixel(100);
                    key5Container.Attributes.CssStyle.Clear();

                    LoadPageValues(CommandObj.value);
                    return;
                case "oninit":
                    return;
                case "savecommand":
                    // The editor contents are captured before anything reloads, because
                    // LoadPageValues further down overwrites both controls from the cached list.
                    string fullKeyValue = CommandObj.value;
                    string tmpComment = textboxComments.Text;
                    string tmpHTML = htmlEditor.Html;

                    // An empty or whitespace key skips the database write, but the rest of the
                    // branch still runs.
                    if (!string.IsNullOrWhiteSpace(fullKeyValue)) {
                        string fullKeyType = configKeyList.Rows.Cast<DataRow>().Where(dr => (string) dr["FullKey"] == fullKeyValue).Select(dr => (string) dr["Type"]).First();
                        ConfigManager.UpdateConfigKey(fullKeyValue, fullKeyType, htmlEditor.Html, textboxComments.Text);
                    }

                    // FullKey is pipe-separated: segment 2 is compared with Key3 and segment 4
                    // decides the layout. E.g. value "a|b|Home|c|" with one Home row gives an
                    // empty segment 4 and a count of 1, so the combo is hidden and the pane gets
                    // the 56px layout. A non-empty segment 4 or a second Home row gives the 100px
                    // layout with the combo shown.
                    fullKeyArray = CommandObj.value.IToString().Split(new char[] {'|'});

                    OverviewCount = configKeyList.Rows.Cast<DataRow>().Where(dr => (string) dr["Key3"] == fullKeyArray[2]).Select(dr => (string) dr["Key3"]).Count();
                    if (StringX.IIsNullOrEmpty(fullKeyArray[4], true) && OverviewCount == 1) {
                        CallBackPanelDashBoard.JSProperties["cpShowCombo"] = "false";
                        pane.MinSize = Unit.Pixel(56);
                        pane.Size = Unit.Pixel(82);
                        pane.MaxSize = Unit.Pixel(56);
                    }

                    else {
                        CallBackPanelDashBoard.JSProperties["cpShowCombo"] = "true";
                        pane.MinSize = Unit.Pixel(100);
                        pane.Size = Unit.Pixel(100);
                        pane.MaxSize = Unit.Pixel(100);
                        key5Container.Attributes.CssStyle.Clear();
                    }

                    CallBackPanelDashBoard.JSProperties["cpSaved"] = "true";
                    CallBackPanelDashBoard.JSProperties["cpReload"] = "false";
                    // The reload reads the pre-save snapshot, so the captured text is written back
                    // afterwards to keep the values just saved on screen.
                    LoadData(fullKeyValue);
                    LoadPageValues(fullKeyValue);
                    //Revert to the original values
                    textboxComments.Text = tmpComment;
                    htmlEditor.Html = tmpHTML;

                    return;
                case "revertcommand":
                    // Reloads the stored values for the key, discarding edits made on the client
                    // since the last save.
                    LoadPageValues(CommandObj.value.IToString());
                    fullKeyArray = CommandObj.value.IToString().Split(new char[] {'|'});
                    OverviewCount = configKeyList.Rows.Cast<DataRow>().Where(dr => (string) dr["Key3"] == fullKeyArray[2]).Select(dr => (string) dr["Key3"]).Count();
                    break;
                default:
                    return;
            }

            // Same layout rule as in savecommand, reached only by revertcommand.
            if (StringX.IIsNullOrEmpty(fullKeyArray[4], true) && OverviewCount == 1) {
                CallBackPanelDashBoard.JSProperties["cpShowCombo"] = "false";
                pane.MinSize = Unit.Pixel(56);
                pane.Size = Unit.Pixel(82);
                pane.MaxSize = Unit.Pixel(56);
            }

            else {
                CallBackPanelDashBoard.JSProperties["cpShowCombo"] = "true";
                pane.MinSize = Unit.Pixel(100);
                pane.Size = Unit.Pixel(100);
                pane.MaxSize = Unit.Pixel(100);
                key5Container.Attributes.CssStyle.Clear();
            }
            // Revert replies with cpReload "true"; save replies with "false".
            CallBackPanelDashBoard.JSProperties["cpReload"] = "true";
        }

     
        #endregion Events
    }
}
