/*
 * Drop-down list that fills its items from a DataTable, building each item's text from one column,
 * several columns or the first two columns, and skipping blank values and duplicate items when
 * asked. On init it gives the list a default height and wires a client keydown script so that
 * Delete or Space selects the first blank-valued option. It also exposes report-criteria details
 * that read the selected value, plus helpers to select by value and to add blank or plain lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Renvivik.Model;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:quatavioDropDownlist runat=server></{0}:quatavioDropDownList>")]
    public class QUATAVIOStandardDropDownList : DropDownList, IQueryableForReportCriteria 
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Only an unset height gets the 19-pixel default; a height from markup is kept.
            if (this.Height == Unit.Empty)
            {
                this.Height = Unit.Pixel(19);
            }

            // On Delete or Space the handler selects the first option whose value is empty and
            // returns false, which cancels the key's default action. It returns nothing for other
            // keys and true when no control was passed.
            const string lStartUpScript = @"
                    <script type='text/javascript'>
                
                    function QUATAVIODropDownListOnKeyDown(e, senderControl)
                    {
                        var evt = e ? e : window.event;
                        
                        var ctrl = senderControl; //  document.getElementById(controlClientID);
                        if (ctrl != null)
                        {
                            if ((evt.keyCode == 46) // delete
                                    || (evt.keyCode == 32)) // space
                            {
                                // loop the items and try and find a blank
                                for(var i = 0, limit = ctrl.options.length; i < limit; i++)
                                {
                                    // alert(ctrl.options[i].value + ' ' + ctrl.options[i].text);
                                    if (ctrl.options[i].value == '')
                                    {
                                        ctrl.options.selectedIndex = i;
                                        break;
                                    }
                                }
                                // alert('The selected option is: '+ctrl.options.selectedIndex);
                                
                                return false;
                            }
                        }
                        else
                        {
                            return true;
                        }    
                    } 
                
                    </script>
                ";

            // A second registration with the same type and key is ignored, so several lists on one
            // page share one copy of the function.
            Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "StandardDropDownListKeyDown", lStartUpScript);
            // ClientID is passed unquoted, so the script receives whatever the global name with
            // that id refers to, which in browsers is the select element itself.
            Attributes.Add("onkeydown", String.Format("return QUATAVIODropDownListOnKeyDown(event, {0})", ClientID));
        }
        
        /// <summary>
        /// Overload with no name-attribute column; string.Empty tells the main overload to skip the
        /// attribute.
        /// </summary>
        void FillLookupItemsFromDataTable(string textField, string valueField, DataTable dataTable, bool singleTextFlag, bool removeEmptyKeysFlag)
        {
            FillLookupItemsFromDataTable(textField, valueField, dataTable, singleTextFlag, removeEmptyKeysFlag, string.Empty);
        }
        
        /// <summary>
        /// For each row it builds a ListItem, optionally adds a name attribute, then sets Value and
        /// then Text, and finally adds the item unless a filter rejects it. Value is set first
        /// because the single-column text rule compares against it.
        /// </summary>
        void FillLookupItemsFromDataTable(string rextField, string valueField, DataTable dataTable, bool singleTextFlag, bool removeEmptyKeysFlag, string nameValue)
        {
            foreach (DataRow lRow in dataTable.Rows)
            {
                ListItem lLookItem = new ListItem();
                // When not empty, nameValue must be a column in the table, and that column's text
                // is copied into the item's name attribute.
                if (nameValue != string.Empty)
                {
                    lLookItem.Attributes.Add("name", lRow[nameValue].ToString());
                }
                // An empty valueField takes the first column; otherwise everything up to the first
                // dot is dropped, so "t.Code" reads column Code.
                if (valueField == "")
                {
                    lLookItem.Value = lRow[0].ToString();
                }
                else
                {    if (valueField.IndexOf(".") > -1) { valueField = valueField.Substring(valueField.IndexOf(".") + 1).Trim(); }
                     lLookItem.Value = lRow[valueField].ToString();
                }


                // With no text field, the text comes from the second column, prefixed by the first
                // column and " / ". The prefix is left off when singleTextFlag is set, the first
                // column is empty or both columns match. For example, row (7, Red) gives "7 / Red"
                // and row (Red, Red) gives "Red".
                if (rextField == "")
                {
                    if (singleTextFlag || lRow[0].ToString() == "" || lRow[0].ToString() == lRow[1].ToString())
                    {
                        lLookItem.Text = lRow[1].ToString();
                    }
                    else
                    {
                        lLookItem.Text = lRow[0].ToString() + " / " + lRow[1].ToString();
                    }
                }
                else if (rextField.Contains(","))
                {
                    // A comma list joins each named field with " / ", after stripping any dotted
                    // prefix; e.g. "t.Code, Name" on row (7, Red) gives "7 / Red".
                    string lString = rextField;
                    string fieldName = lString;
                    lLookItem.Text = "";
                    while (lString.Contains(","))
                    {
                        if (lLookItem.Text != "")
                        {
                            lLookItem.Text += " / ";
                        }
                        fieldName = lString.Substring(0, lString.IndexOf(",")).Trim();
                        if (fieldName.IndexOf(".") > -1) { fieldName = fieldName.Substring(fieldName.IndexOf(".") + 1).Trim(); }
                        // The runtime type name is compared, so only real DateTime values get
                        // short-date formatting; DBNull and every other type fall through to
                        // ToString.
                        if (lRow[fieldName].GetType().ToString() == "System.DateTime")
                        {
                            lLookItem.Text += Convert.ToDateTime(lRow[fieldName]).ToShortDateString();
                        }
                        else
                        {
                            lLookItem.Text += lRow[fieldName].ToString();
                        }
                        lString = lString.Remove(0, lString.IndexOf(",") + 1);
                    }
                    // The field after the last comma is handled outside the loop; it is always
                    // joined with " / " and converted with plain ToString, without date
                    // formatting.
                    fieldName = lString.Trim();
                    if (fieldName.IndexOf(".") > -1) { fieldName = fieldName.Substring(fieldName.IndexOf(".") + 1).Trim(); }
                    lLookItem.Text = lLookItem.Text + " / " + lRow[fieldName].ToString();
                }
                else
                {
                    // A single text field loses any dotted prefix and then any case-sensitive " AS
                    // " alias, e.g. "t.Name AS Label" becomes "Label".
                    if (rextField.IndexOf(".") > -1) { rextField = rextField.Substring(rextField.IndexOf(".") + 1).Trim(); }
                    if (rextField.IndexOf(" AS ") > -1) { rextField = rextField.Substring(rextField.IndexOf(" AS ") + 4).Trim(); }
                    // If the cleaned name is not a column of the table, no Text is assigned to the
                    // item.
                    if (dataTable.Columns.IndexOf(rextField) > -1)
                    {
                        // This follows the same pairing rule, but against the item's Value: value
                        // 7 with text Red gives "7 / Red", unless singleTextFlag is set, the value
                        // is empty or the text equals the value.
                        if (singleTextFlag || lLookItem.Value.ToString() == "" || lLookItem.Value.ToString() == lRow[rextField].ToString())
                        {
                            lLookItem.Text = lRow[rextField].ToString();
                        }
                        else
                        {
                            lLookItem.Text = string.Format("{0} / {1}", lLookItem.Value, lRow[rextField]);
                        }

                    }
                }
                // With removeEmptyKeysFlag set, items with an empty Value are dropped. ListItem
                // equality compares both Text and Value, so a row repeating an existing text/value
                // pair is skipped.
                if (!removeEmptyKeysFlag || lLookItem.Value.ToString() != "")
                {
                    if (this.Items.IndexOf(lLookItem) == -1)
                    {
                        this.Items.Add(lLookItem);
                    }
                }
            }
        }

        /// <summary>
        /// The field is created once in the constructor and exposed read-only, so callers share one
        /// details object per list.
        /// </summary>
        private readonly ReportDetailsClass _reportDetails;
        public ReportDetailsClass ReportDetails { get { return _reportDetails; } }
        public QUATAVIOStandardDropDownList()
        {
            // The lambda reads SelectedValue only when GetCriteriaValue is invoked, after the
            // field is assigned, so it reports the selection at that moment.
            _reportDetails = new ReportDetailsClass
            {
                GetCriteriaValue = () => _reportDetails.GetTextCriteriaValue(this.SelectedValue) 
            };
        }
        /// <summary>
        /// Both public name-less fills use singleTextFlag false and removeEmptyKeysFlag true, so
        /// blank-valued rows are dropped and text is paired with the value where they differ.
        /// </summary>
        public void FillLookup(string aTextField, string aValueField, DataTable aDataTable)
        {
            FillLookupItemsFromDataTable(aTextField, aValueField, aDataTable, false, true, string.Empty);
        }
        
        public void FillLookup(string aTextField, string aValueField, DataTable aDataTable, string nameValue)
        {
            FillLookupItemsFromDataTable(aTextField, aValueField, aDataTable, false, true, nameValue);
        }
        /// <summary>
        /// This overload lets the caller choose both flags.
        /// </summary>
        public void FillLookup(string textField, string valueField, DataTable dataTable, bool singleTextFlag, bool removeEmptyKeysFlag)
        {
            FillLookupItemsFromDataTable(textField, valueField, dataTable, singleTextFlag, removeEmptyKeysFlag);
        }
        /// <summary>
        /// When no item has the value, FindByValue gives null, IndexOf then returns -1, and setting
        /// SelectedIndex to -1 clears the selection.
        /// </summary>
        public void SetLookupValue(string aValue)
        {
            this.SelectedIndex = this.Items.IndexOf(this.Items.FindByValue(aValue));
        }
        public void AddBlankLine() { AddBlankLine(""); }
        /// <summary>
        /// A blank-valued item goes in at the top only when the list is empty or the first item has
        /// text. With the default empty text, items ["Red"] become ["", "Red"], and a second call
        /// then sees empty text first and does nothing.
        /// </summary>
        public void AddBlankLine(string aBlankLineText)
        {
            if (this.Items.Count == 0 || (this.Items.Count > 0 && !string.IsNullOrEmpty(this.Items[0].Text)))
            {
                this.Items.Insert(0, new ListItem(aBlankLineText, ""));
            }
        }

        //property that verifies implementation of iqueryableforReport class
        public string Value { get { return SelectedValue; } set { SelectedValue = value; } }

        /// <summary>
        /// The value is converted with ToString, so a null aValue throws a NullReferenceException.
        /// </summary>
        public void AddLine(string aText, object aValue)
        { Items.Add(new ListItem(aText, aValue.ToString())); }

        public void AddLine(string aText, string aValue)
        { Items.Add(new ListItem(aText, aValue)); }
    }
}
