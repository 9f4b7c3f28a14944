/*
 * Provides a DevExpress combo box with a fixed look, an optional code/description column layout,
 * DataTable binding helpers, a selection remembered in the per-session model, and sticky-selection
 * properties, plus a small comment popup opened from an icon. OnInit applies styling, the
 * filtering mode and optional generated columns. The FillLookup overloads all pass into one
 * private binder, which sets the field names, may add columns, checks the table and then binds.
 * After binding, OnDataBound restores a stored selection from the session dictionary keyed by
 * StoreInClientSessionKey, and OnSelectedIndexChanged writes it back on postback. The sticky
 * setters mirror their combined state into an HTML attribute for client script.
 */
using Renvivik.Model;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Renvivik.Extensions;
using System.Web.SessionState;
using System.IO;
using DevExpress.Web;
using Renvivik.Common;

namespace QUATAVIO.WebControls
{
    [System.Web.UI.ToolboxData("<{0}:QUATAVIOComboBox runat=server EnableTheming=false></QUATAVIOComboBox>")]
    public class QUATAVIOComboBox : ASPxComboBox, IStickyControl<string>, IStickyControlBase, IQueryableForReportCriteria
    {
        /// <summary>
        /// Minimum width given to a column that looks like a code column; 45 pixels, the same
        /// number as the public default below.
        /// </summary>
        private static readonly Unit __code_column_width = Unit.Pixel(45);
        /// <summary>
        /// Default for CodeColumnWidth, kept equal to the pixel value of __code_column_width.
        /// </summary>
        public const int __code_column_width_default = 45;
        /// <summary>
        /// Matches "filetype" anywhere or the whole text "code", ignoring case; for example
        /// "FileTypeId" and "CODE" match, but "ProductCode" does not, because ^code$ is anchored.
        /// </summary>
        private static readonly Regex __code_rx = new Regex("filetype|^code$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public QUATAVIOComboBox()
        {
            // The lambda reads SelectedValue only when it is invoked, so report criteria reflect
            // the selection at report time, not at construction; it captures the field, which is
            // assigned before any call can happen.
            _reportDetails = new ReportDetailsClass
            {
                GetCriteriaValue = () => _reportDetails.GetTextCriteriaValue(SelectedValue)
            };
        }

        /// <summary>
        /// When true, the binder adds the " Not Selected" item even if the FillLookup overload
        /// passed false.
        /// </summary>
        public bool AddNotSelectedItemFlag { get; set; }

        /// <summary>
        /// Asks OnInit and the binder to create columns when none are declared in markup.
        /// </summary>
        public bool SynGenerateColumns { get; set; }

        /// <summary>
        /// Width of the value column that the binder adds.
        /// </summary>
        private int _CodeColumnWidth = __code_column_width_default;

        public int CodeColumnWidth
        {
            get
            {
                return _CodeColumnWidth;
            }

            set
            {
                _CodeColumnWidth = value;
            }
        }

        /// <summary>
        /// Used for the text column added by the binder and for the columns generated in OnInit.
        /// </summary>
        private int _DescriptionColumnWidth = 80;

        public int DescriptionColumnWidth
        {
            get
            {
                return _DescriptionColumnWidth;
              
            }

            set
            {
                _DescriptionColumnWidth = value;
            }
        }

        /// <summary>
        /// An unset property holds StartsWith, because it is the enum's first member (value 0).
        /// </summary>
        public filterMode FilterMode { get; set; }

        public enum filterMode
        {
            StartsWith,
            Contains,
            None
        }

        protected override void OnInit(EventArgs e)
        {
            // The base initialisation runs first, so the style assignments below override
            // DevExpress defaults rather than being reset by them.
            base.OnInit(e);

            // An exception thrown while styling is caught below, so page initialisation continues
            // with whatever was set up to that point.
            try
            {

                //Set to default look and feel
                Font.Size = System.Web.UI.WebControls.FontUnit.Parse("11px");
                Font.Name = "Arial";
                Spacing = 0;
                AnimationType = DevExpress.Web.AnimationType.Fade;
                Cursor = "default";

                //Change the button style to look like a drop down box
                ButtonStyle.Border.BorderWidth = Unit.Pixel(0);
                ButtonStyle.BackColor = System.Drawing.Color.White;
                ButtonStyle.Paddings.PaddingTop = Unit.Pixel(0);
                ButtonStyle.Paddings.PaddingLeft = Unit.Pixel(0);
                ButtonStyle.Paddings.PaddingRight = Unit.Pixel(0);
                ButtonStyle.Paddings.PaddingBottom = Unit.Pixel(0);
                ButtonStyle.PressedStyle.BackColor = System.Drawing.Color.White;
                

                //Change the focused style to the same look as nomal
                this.FocusedStyle.Border.BorderColor = System.Drawing.ColorTranslator.FromHtml("#9F9F9F");
                this.FocusedStyle.BackColor = System.Drawing.Color.White;

                //Add new image to button
                this.ButtonStyle.BackgroundImage.ImageUrl = "~/Images/dropdownbuttonbackground.png";
                this.DropDownButton.Image.Url = "~/Images/dropdownarrow.png";
                this.DropDownButton.Image.UrlDisabled = "~/Images/dropdownarrowDisabled.png";
                this.DropDownButton.Image.UrlHottracked = "~/Images/dropdownarrowSelected.png";
                this.DropDownButton.Image.UrlPressed = "~/Images/dropdownarrowSelected.png";
                this.DropDownButton.Width = 10;

                //Change the client instance name, if not set
                this.ClientInstanceName = UseUniqueClientInstanceName ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, this.ClientInstanceName);


                //Set disabled style look
                DisabledStyle.CssClass = " QUATAVIOComboBox quatavioDisabled ";

                //Add identifier class for text highlighting
                if (!this.CssClass.Contains(" QUATAVIOComboBox ")) this.CssClass += " QUATAVIOComboBox ";

                // Maps the local enum onto DevExpress's mode; the default branch only catches
                // integer values cast to the enum outside the three defined members.
                switch (FilterMode)
                {
                    case filterMode.Contains:
                        IncrementalFilteringMode = DevExpress.Web.IncrementalFilteringMode.Contains;
                        break;

                    case filterMode.StartsWith:
                        IncrementalFilteringMode = DevExpress.Web.IncrementalFilteringMode.StartsWith;
                        break;

                    case filterMode.None:
                        IncrementalFilteringMode = DevExpress.Web.IncrementalFilteringMode.None;
                        break;

                    default:
                        IncrementalFilteringMode = DevExpress.Web.IncrementalFilteringMode.StartsWith;
                        break;
                }

                //Add SynGenerateColumns
                if (SynGenerateColumns && this.Columns.Count == 0)
                {
                    //Add attributes to allow jquery to work out that the columns have changed
                    this.Attributes["SynGenerateColumns"] = "true";

                    //Add columns to control
                    this.Columns.Add(this.ValueField.IToString("Code"), "Code", Unit.Pixel(_DescriptionColumnWidth)).Name = "Code";
                    // In a multi-column DevExpress combo box, "{1}" shows the second column's
                    // value in the edit box.
                    this.TextFormatString = this.TextFormatString.IToString("{1}");
                    this.Columns.Add(this.ValueField.IToString("Description"), "Description", Unit.Pixel(_DescriptionColumnWidth)).Name = "Code";
                }

                //Add flag for clientside ignoring change alert
                if (IgnoreClientsideChangeAlert) this.Attributes["IgnoreClientsideChangeAlert"] = true.ToString();
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// Central binder behind every FillLookup overload. It sets the format and field names,
        /// widens one code-like column, may add a value and a text column, checks that the table
        /// holds both fields, binds, then optionally inserts a not-selected item and selects a
        /// default.
        /// </summary>
        private void FillLookupItemsFromDataTable(String textField, String valueField, DataTable dt, String defaultValue, Boolean removeEmptyKeysFlag, bool addNotSelectedFlag)
        {
            // cb is this same instance, typed as the base class.
            ASPxComboBox cb = this;

            // Widens the first column narrower than 45 pixels whose field name, column name or the
            // table's SQLString extended property matches __code_rx. For example, a column named
            // "Code" that is 30 pixels wide becomes 45. Because the SQL text is checked for every
            // column, a query containing "filetype" qualifies the first narrow column whatever its
            // name.
            Action ensureCodeWidth = () =>
            {
                if ((cb != null)
                    && (cb.Columns != null)
                    && (cb.Columns.Count > 0))
                {
                    // Stays empty when the table has no SQLString property, so only column names
                    // are tested.
                    var dsQry = "";
                    if ((dt != null)
                        && (dt.ExtendedProperties != null)
                        && (dt.ExtendedProperties.ContainsKey("SQLString")))
                    {
                        dsQry = dt.ExtendedProperties["SQLString"].IToString("");
                    }
                    for (int i = 0, len = cb.Columns.Count; i < len; i++)
                    {
                        var column = cb.Columns[i];
                        if (column != null)
                        {
                            var columnValues = new string[] { column.FieldName, column.Name, dsQry };
                            if ((column.Width.Value < __code_column_width.Value)
                                //Find out if this column looks like a code filed
                                && columnValues
                                    .Where(m => !m.IIsNullOrEmpty(true))
                                    .Any(m => __code_rx.IsMatch(m)))
                            {
                                column.Width = __code_column_width;
                                // Stops after one change, so each call widens at most one column.
                                break;
                            }
                        }
                    }
                }
            };

            try
            {
                cb.TextFormatString = cb.TextFormatString.IToString("{1}");
                cb.ValueField = cb.ValueField.IToString(valueField);
                cb.TextField = cb.TextField.IToString(textField);

                // Runs before the columns below are added, so it only sees columns declared in
                // markup or created in OnInit.
                ensureCodeWidth();

                // Columns are added when SynGenerateColumns is set and none exist, or for the
                // standard pair compared without case; for example FillLookup(dt) on an empty
                // column list yields the value column at CodeColumnWidth, then the text column at
                // DescriptionColumnWidth.
                if ((SynGenerateColumns && cb.Columns.Count == 0)
                    || (cb.Columns.Count == 0 && textField.ToLower() == "description" && valueField.ToLower() == "code"))
                {
                    cb.Columns.Add(cb.ValueField, cb.ValueField, Unit.Pixel(_CodeColumnWidth));
                    cb.Columns.Add(cb.TextField, cb.TextField, Unit.Pixel(_DescriptionColumnWidth));
                }
                // Checking the fields before binding gives a message that names the missing
                // column; the throw is caught below and rethrown with the control ID.
                if (!dt.Columns.Contains(cb.ValueField))
                {
                    throw new Exception($"The dataset for {cb.ID} doesn't contain the data column {cb.ValueField}");
                }
                else if (!dt.Columns.Contains(cb.TextField))
                {
                    throw new Exception($"The dataset for {cb.ID} doesn't contain the data column {cb.TextField}");
                }

                cb.DataSource = dt;
                cb.DataBind();

                // The text lookup stops a second not-selected item from being inserted when the
                // same control is filled again.
                if ((addNotSelectedFlag || AddNotSelectedItemFlag)
                    && cb.Items.FindByTextWithTrim("Not Selected") == null)
                {
                     //When value data type is int
                    if (this.ValueType == typeof(System.Int32))
                        cb.Items.Insert(0, new DevExpress.Web.ListEditItem(" Not Selected", 0));
                    else
                        cb.Items.Insert(0, new DevExpress.Web.ListEditItem(" Not Selected", null));
                }
                //set the default value when one is given
                if (!defaultValue.IIsNullOrEmpty(true))
                {
                    // A default that matches no item leaves the selection unchanged and raises no
                    // error.
                    if (cb.Items.FindByValue(defaultValue) != null)
                    {
                        cb.Items.FindByValue(defaultValue).Selected = true;
                    }
                }
            }
            catch (Exception x)
            {
                // Callers receive one exception carrying the control ID and the inner message
                // text.
                throw new Exception($"Error Binding control {cb.ID}, {x.Message}");
            }
        }

        private readonly ReportDetailsClass _reportDetails;
        public ReportDetailsClass ReportDetails
        {
            get
            {
                return _reportDetails;
            }
        }

        /// <summary>
        /// Binds with text field "Description", value field "Code", no default value and no
        /// not-selected item unless AddNotSelectedItemFlag is set.
        /// </summary>
        public void FillLookup(DataTable dt)
        {
            this.FillLookupItemsFromDataTable("Description", "Code", dt, String.Empty, false, false);
        }
        public void FillLookup(String textField, String valueField, DataTable dt)
        {
            this.FillLookupItemsFromDataTable(textField, valueField, dt, String.Empty, false, false);
        }

        public void FillLookup(String textField, String valueField, DataTable dt, bool addNotSelectedFlag)
        {
            this.FillLookupItemsFromDataTable(textField, valueField, dt, String.Empty, false, addNotSelectedFlag);
        }

        public void FillLookup(String textField, String valueField, DataTable dt, String SetDefaultValue, bool addNotSelectedFlag)
        {
            this.FillLookupItemsFromDataTable(textField, valueField, dt, SetDefaultValue, false, addNotSelectedFlag);
        }

        /// <summary>
        /// Differs from the other overloads by forwarding aRemoveEmptyKeysFlag to the binder.
        /// </summary>
        public void FillLookup(String textField, String valueField, DataTable dt, bool aSingleTextFlag, bool aRemoveEmptyKeysFlag)
        {
            this.FillLookupItemsFromDataTable(textField, valueField, dt, String.Empty, aRemoveEmptyKeysFlag, false);
        }

        /// <summary>
        /// Key into the session dictionary of selected values; it is lowercased before every lookup
        /// or write.
        /// </summary>
        public string StoreInClientSessionKey { get { return storeInClientSessionKey; } set { storeInClientSessionKey = value; } }
        private string storeInClientSessionKey;

        public bool CombinedNotSelected { get { return combinedNotSelected; } set { combinedNotSelected = value; } }
        private bool combinedNotSelected;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Exposes the current value to client script as an HTML attribute.
            if (this.UseUniqueClientInstanceName)
            {
                this.Attributes["CurrentValue"] = SelectedValue.IToString();
            }
        }

        protected override void OnDataBound(EventArgs e)
        {
            base.OnDataBound(e);

            // The attribute is refreshed after binding because binding can change the selection.
            if (this.UseUniqueClientInstanceName)
            {
                this.Attributes["CurrentValue"] = (SelectedValue).IToString("");
            }

            //Check for setting session values
            if ((!StoreInClientSessionKey.IIsNullOrEmpty(true))
                && (StoreInClientSessionKey != ""))
            {
                SessionModel myModel = Renvivik.Model.SessionInfo<MySession>.Current.Model;
                var dicKey = StoreInClientSessionKey.IToString("").ToLower();
                string dicValue;
                // Values are compared as strings, so an item value of 5 matches a stored "5"; the
                // first match wins, and no match leaves the selection as bound.
                if (myModel.DicSelectedValueComboxBox.TryGetValue(dicKey, out dicValue))
                {
                    foreach (DevExpress.Web.ListEditItem item in Items)
                    {
                        if (item.Value.IToString() == dicValue.IToString())
                        {
                            SelectedItem = item;
                            break;
                        }
                    }
                }

                // Without autopostback the server never sees the change, so the selection is saved
                // from the browser by a registered script.
                if (!AutoPostBack)
                {
                    Page page = (Page)HttpContext.Current.CurrentHandler;
                    // The script block is registered under the fixed key "cComboBoxValueSave", so
                    // repeated calls on one page register it only once.
                    ScriptManager.RegisterClientScriptBlock(page, page.GetType(), "cComboBoxValueSave",
                        @"<script> function comboBoxValueSave(s,e) {"
                        + "s.GetMainElement().onclick = _Syn.Session.UpdateControlSelectedValueInSession(" + ClientInstanceName.IToString("") + ", '" + dicKey
                        + "');"
                        + " } </script>", false);
                    // Points the client SelectedIndexChanged event at the function defined in the
                    // script block above.
                    Properties.ClientSideEvents.SelectedIndexChanged = "comboBoxValueSave";
                }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            // This server-side save runs only with AutoPostBack; the other case is handled by the
            // client script registered in OnDataBound.
            if ((!StoreInClientSessionKey.IIsNullOrEmpty(true))
                && (StoreInClientSessionKey != "")
                && (AutoPostBack))
            {
                try
                {
                    SessionModel myModel = SessionInfo<MySession>.Current.Model;
                    var val = SelectedItem.IToString("").ToLower();
                    var key = StoreInClientSessionKey.IToString("").ToLower();
                    // Adds the key on the first selection and later overwrites it only when the
                    // stored value differs.
                    if (!myModel.DicSelectedValueComboxBox.ContainsKey(key))
                    {
                        myModel.DicSelectedValueComboxBox.Add(key, val);
                    }
                    else
                    {
                        if (myModel.DicSelectedValueComboxBox[key] != val)
                        {
                            myModel.DicSelectedValueComboxBox[key] = val;
                        }
                    }
                }
                catch (Exception)
                {
                    throw new Exception("Error Binding control {0}, an element with same cached key already exists.".IFormat(this.ClientInstanceName));
                }
            }

        }

        /// <summary>
        /// This wrapper needs to be provided back to tabviews with DataSets.
        /// </summary>
        /// <param name="value"></param>
        public void SetLookupValue(String value)
        {
            this.SelectedIndex = this.Items.IndexOf(this.Items.FindByValue(value));
        }

        /// <summary>
        /// Selects the first item whose text contains value, compared case-sensitively; when none
        /// matches, SelectedItem is set to null, which clears the selection.
        /// </summary>
        public void SetLookupTextContains(String value)
        {
            DevExpress.Web.ListEditItem foundItem = null;
            foreach (DevExpress.Web.ListEditItem item in Items)
            {
                if (item.Text.Contains(value))
                {
                    foundItem = item;
                    break;
                }
            }
            this.SelectedItem = foundItem;
        }

        /// <summary>
        /// Never returns null: a null Value becomes an empty string; use SelectedValueNull to tell
        /// "no value" apart from an empty value.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                return this.Value == null ? string.Empty : this.Value.ToString();
            }

            set
            {
                // A matching item is selected first, then Value is assigned anyway, so a value
                // absent from the list is still stored.
                DevExpress.Web.ListEditItem item = Items.FindByValue(value);
                if (item != null)
                {
                    SelectedItem = item;
                }

                this.Value = value;
            }
        }

        public string SelectedValueNull
        {
            get
            {
                return this.Value == null ? null : this.Value.ToString();
            }
        }

        /// <summary>
        /// Inserts an empty text/value item at the top only when the list is empty or its first
        /// item has text, so repeated calls add at most one blank; for example ["", "A"] is left
        /// unchanged.
        /// </summary>
        public void AddBlankLine()
        {
            // Do not add blank lines to
            if (Items.Count == 0 || (Items.Count > 0 && !string.IsNullOrEmpty(Items[0].Text)))
            {
                Items.Insert(0, new DevExpress.Web.ListEditItem("", ""));
            }
        }

        public void AddBlankLine(Boolean DefaultNotSelectedText)
        {
            // Do not add blank lines to
            if (Items.Count == 0 || (Items.Count > 0 && !string.IsNullOrEmpty(Items[0].Text)))
            {
                // true inserts "Not Selected" with an empty value; false goes to the plain
                // overload, which repeats the same check.
                if (DefaultNotSelectedText)
                    Items.Insert(0, new DevExpress.Web.ListEditItem("Not Selected", ""));
                else
                    AddBlankLine();

            }
        }

        /// <summary>
        /// Same guard as the other overloads, with caller-supplied text and an empty value.
        /// </summary>
        public void AddBlankLine(String NotSelectedText)
        {
            // Do not add blank lines to
            if (Items.Count == 0 || (Items.Count > 0 && !string.IsNullOrEmpty(Items[0].Text)))
            {
                Items.Insert(0, new DevExpress.Web.ListEditItem(NotSelectedText, ""));
            }
        }

        public void AddLine(string aText, object aValue)
        {
            Items.Add(aText, aValue);
        }
        /// <summary>
        /// The string overload lets calls with string values bind without boxing to the object
        /// overload.
        /// </summary>
        public void AddLine(string aText, string aValue)
        {
            Items.Add(aText, aValue);
        }

        /// <summary>
        /// Read in OnInit, which writes it as an attribute for client script.
        /// </summary>
        public bool IgnoreClientsideChangeAlert { get; set; }

        /// <summary>
        /// Also decides whether OnLoad and OnDataBound write the CurrentValue attribute.
        /// </summary>
        public bool UseUniqueClientInstanceName { get; set; }

      
        #region IStickyControl Implementation

        public WebControl Control
        {
            get
            {
                return this;
            }
        }

        public string StickySessionKey
        {
            get
            {
                // Built from ClientID, so the same control in different naming containers gets
                // different keys.
                return Renvivik.Common.StickyConstants.GetSessionKey(this.ClientID);
            }
        }

        private Boolean m_StickyEnableAjax;
        public bool StickyEnableAjax
        {
            get
            {
                return m_StickyEnableAjax;
            }

            set
            {
                m_StickyEnableAjax = value;
                // The attribute is "True" only when both flags are set; each setter recomputes it
                // from both fields, so assignment order does not matter. For example StickyFlag =
                // true then StickyEnableAjax = true gives "True".
                this.Attributes["synstickyajax"] = (value && m_StickyFlag).ToString();
            }
        }

        private Boolean m_StickyFlag;
        public bool StickyFlag
        {
            get
            {
                return m_StickyFlag;
            }

            set
            {
                m_StickyFlag = value;
                this.Attributes["synstickyajax"] = (value && m_StickyEnableAjax).ToString();
            }
        }

        public string OverrideStickyConfigKey { get; set; }
        private string m_StickyConfigKey;
        public string StickyConfigKey
        {
            get
            {
                // A non-empty override replaces the generated key entirely.
                if (!OverrideStickyConfigKey.IIsNullOrEmpty(true))
                {
                    return OverrideStickyConfigKey;
                }

                var viewName = new FileInfo(HttpContext.Current.Request.Url.AbsolutePath).Name;
                // Yields "SelectionHistory|<top naming container>|{0}|<key>"; the doubled braces
                // leave a literal {0} in the result for a later format call.
                return $"SelectionHistory|{this.IGetTopNamingContainer().ToString()}|{{0}}|{m_StickyConfigKey}";
            }
            set
            {
                m_StickyConfigKey = value;
            }
        }

        public Boolean StickyHandleSaveManually { get; set; }

        public void ApplyStickyConfigKey(string aValue)
        {
            // Value is set even when no item matches; a matching item is then marked selected as
            // well.
            this.Value = aValue;
            DevExpress.Web.ListEditItem item = Items.FindByValue(aValue);
            if (item != null)
            {
                item.Selected = true;
            }
        }

        private string m_StickyDefaultValue = String.Empty;
        public string StickyDefaultValue
        {
            get
            {
                return m_StickyDefaultValue;
            }

            set
            {
                m_StickyDefaultValue = value;
            }
        }

        public string GetStickyControlValue()
        {
            // Returns the raw Value through IToString, without the empty-string handling of
            // SelectedValue.
            return this.Value.IToString();
        }

        #endregion
    }

    #region QUATAVIOCommentPopupControl

    /// <summary>
    /// Renders a comment icon image and a DevExpress popup attached to it, both configured in
    /// OnInit and added as child controls.
    /// </summary>
    public class QUATAVIOCommentPopupControl : UserControl
    {
        private System.Web.UI.WebControls.Image m_Image;
        private DevExpress.Web.ASPxPopupControl m_ASPxPopupControl;
        private bool m_HighlightBalloonFlag;

        public Unit Width
        {
            get
            {
                // Falls back to 250 pixels while the popup width is empty.
                Unit size = Unit.Pixel(250);
                if (!m_ASPxPopupControl.Width.IsEmpty)
                {
                    size = m_ASPxPopupControl.Width;
                }
                return size;
            }

            set
            {
                m_ASPxPopupControl.Width = value;
            }
        }

        public string Text
        {
            get
            {
                return m_ASPxPopupControl.Text;
            }

            set
            {
                m_ASPxPopupControl.Text = value;
            }
        }

        public bool HighlightBalloonFlag
        {
            get
            {
                return m_HighlightBalloonFlag;
            }

            set
            {
                m_HighlightBalloonFlag = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return m_Image.ToolTip;
            }

            set
            {
                m_Image.ToolTip = value;
            }
        }

        public QUATAVIOCommentPopupControl()
        {
            // The children are created in the constructor so property setters used before OnInit
            // have objects to write to.
            m_Image = new System.Web.UI.WebControls.Image();
            m_Image.ToolTip = "Comments";
            m_ASPxPopupControl = new DevExpress.Web.ASPxPopupControl();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Initialise Image Control

            m_Image.ID = "imageCommentIcon";
            // The icon is chosen at init, so HighlightBalloonFlag must be set before OnInit to
            // take effect.
            m_Image.ImageUrl = (m_HighlightBalloonFlag == true ? "/Images/16x16PopupCommentGreen.gif" : "/Images/16x16PopupComment.gif");
            m_Image.CssClass = "comment_icon";

            // Initialise PopUp Control

            m_ASPxPopupControl.Font.Name = "arial";
            m_ASPxPopupControl.Font.Size = FontUnit.Parse("11px");

            m_ASPxPopupControl.ShowHeader = false;
            m_ASPxPopupControl.ShowFooter = false;
            m_ASPxPopupControl.ShowCloseButton = false;
            // Relies on the image ID assigned just above to attach the popup to the icon.
            m_ASPxPopupControl.PopupElementID = m_Image.ID;
            // Reading Width returns the popup width or 250 pixels, so this replaces an empty width
            // with the 250 pixel fallback.
            m_ASPxPopupControl.Width = this.Width;
            m_ASPxPopupControl.PopupVerticalAlign = DevExpress.Web.PopupVerticalAlign.Below;
            m_ASPxPopupControl.Text = this.Text;

            // Add elements to control

            this.Controls.Add(m_Image);
            this.Controls.Add(m_ASPxPopupControl);
        }
    }

    #endregion
}
