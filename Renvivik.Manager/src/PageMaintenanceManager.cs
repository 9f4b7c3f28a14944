/*
 * Builds the ASP.NET controls for one maintenance tab and handles its Edit, Update and Cancel
 * buttons. The record is fetched through GetMaintenanceNavBarGroupDataModel and
 * GetMaintenanceRecord, which caches it per session under a key of user id, resource and record
 * id. Each DataTable in the record is rendered either as a DevExpress grid or as a label/value
 * table; the table can show input controls when the query string puts this tab in edit mode. The
 * buttons post back to static handlers: Edit and Cancel redirect with editMode set, and Update
 * finds each input control by its ColumnName ID, sends only changed values to the update
 * procedure, clears the cached record and redirects. Rendering and updating must agree on two
 * things: control IDs equal ColumnName, and the order of the comma-separated values in each
 * button's CommandArgument.
 */
namespace Renvivik.Manager
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using Renvivik.Model;
    using Renvivik.Database;
    using Renvivik.Extensions;

    using DevExpress.Utils;
    using DevExpress.Data;
    using DevExpress.Web;
    using DevExpress.Web.Data;
    using QUATAVIO.WebControls;

    public static class PageMaintenanceManager
    {
        #region Member Variables

        /// <summary>
        /// Screen names matched case-insensitively by IsTabEditableFlag against the second
        /// pipe-separated segment of a resource, e.g. "ClassMaint" in "REP|ClassMaint|General".
        /// Only these screens can show an Edit button.
        /// </summary>
        public static readonly List<string> editableMaintenanceScreens = new List<string>()
        {
            "ClassMaint", "CourseMaint", "LearningAreaMaint", "SubjectAssessmentAreaMaint", "ExternalTestsMaint", "SportsCoCurricularMaint"
        };

        #endregion

        # region Public Methods

        /// <summary>
        /// Returns a PlaceHolder with one rendered control per DataTable in the record, each
        /// wrapped in a titled round panel when there is more than one table. renderGridViewFlag
        /// chooses grid rendering or the label/value layout. dataBindFlag matters only for grids.
        /// configResourcesSeq identifies this tab in the query string and in the button arguments.
        /// </summary>
        public static PlaceHolder GetMaintenancePageControls(string fullResource, int id, bool renderGridViewFlag, bool dataBindFlag, int configResourcesSeq)
        {
            // The label/value layout below reads one row per field (ColumnName, ColumnValue,
            // ColumnCaption, EditControlType and so on), so the record is requested unpivoted
            // exactly when no grid is rendered. buttonUpdate_Command passes the same flag back
            // through its CommandArgument.
            MaintenanceNavBarGroupDataModel pageModel = GetMaintenanceNavBarGroupDataModel(fullResource, id, !renderGridViewFlag);

            // With several tables, each one gets its own round panel whose header comes from
            // groupHeaders; a single table is added to the placeholder with no panel.
            bool renderSeparateRoundPanelsFlag = pageModel.MaintenanceRecordDataSet.Tables.Count > 1;

            // Both CSVs are read by table index. RemoveEmptyEntries drops blank entries, so later
            // values shift left: "3,,2" gives ["3","2"], table 1 gets 2 columns, and table 2 falls
            // back to the default.
            string[] numCols = pageModel.NumberOfColumnsToRenderCSV.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string[] groupHeaders = pageModel.GroupHeadersCSV.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            PlaceHolder maintenancePlaceHolder = new PlaceHolder();

            // editableFlag controls whether the Edit button is shown; it needs an editable screen
            // and update permission.
            bool editableFlag = false;
            if (IsTabEditableFlag(fullResource))
            {
                editableFlag = true;
            }
            // Edit mode needs an editable tab, editMode=true and a tab parameter equal to
            // configResourcesSeq, so only the tab that was clicked opens for editing.
            // Convert.ToBoolean accepts only true/false text and throws FormatException on other
            // non-empty values. editableFlag is then cleared so Edit is hidden while Update and
            // Cancel are shown.
            bool inEditModeFlag = false;
            if (editableFlag &&
                !string.IsNullOrEmpty(HttpContext.Current.Request.QueryString["editMode"]) &&
                Convert.ToBoolean(HttpContext.Current.Request.QueryString["editMode"]) &&
                HttpContext.Current.Request.QueryString["tab"] == configResourcesSeq.ToString()
            )
            {
                inEditModeFlag = true;
                editableFlag = false;
            }

            // The definition table belongs to the model that GetMaintenanceRecord caches. Its rows
            // are removed as each grid consumes them, so the code works on a copy that is disposed
            // in the finally block and leaves the cached table untouched.
            DataTable pelnoVioTableDefn = null;
            if (DataTableX.IGotRows(pageModel.PelnoVioTableDefinition))
            {
                pelnoVioTableDefn = pageModel.PelnoVioTableDefinition.Copy();
            }
            try
            {
                for (int tabIndx = 0; tabIndx < pageModel.MaintenanceRecordDataSet.Tables.Count; tabIndx++)
                {
                    DataTable renderTable = pageModel.MaintenanceRecordDataSet.Tables[tabIndx];

                    WebControl render = null;
                    if (renderGridViewFlag)
                    {
                        // The grid ID is the resource with its pipes removed plus a 1-based table
                        // number, e.g. "REP|ClassMaint|General" and table 0 give
                        // "gridViewREPClassMaintGeneral1".
                        QUATAVIOGridView renderGrid = new QUATAVIOGridView() { ID = string.Format("gridView{0}{1}", fullResource.Replace("|", ""), (tabIndx + 1).ToString()) };
                        VisualManager.SetEmailVisibleFlagAndEventHandler(renderGrid);
                        VisualManager.SetRALBETOVisibleFlagAndEventHandler(renderGrid);
                        // Without dataBindFlag the grid is created with no key, data source or
                        // column setup.
                        if (dataBindFlag)
                        {
                            renderGrid.KeyFieldName = "Seq";
                            renderGrid.SettingsPager.PageSize = 500;
                            renderGrid.DataSource = renderTable;
                            // A cell value containing "a href" in any case is HTML-decoded and
                            // shown without encoding, so stored anchor markup renders as a working
                            // link. Every other value keeps the grid's default encoding.
                            renderGrid.CustomColumnDisplayText += new ASPxGridViewColumnDisplayTextEventHandler(delegate(object s, ASPxGridViewColumnDisplayTextEventArgs e)
                            {
                                if (e.Value.ToString().ToLower().Contains("a href"))
                                {
                                    e.EncodeHtml = false;
                                    e.DisplayText = HttpContext.Current.Server.HtmlDecode(e.Value.ToString());
                                }
                            });
                            renderGrid.Styles.Header.Wrap = DefaultBoolean.False;
                            renderGrid.DataBind();

                            #region Set Grid Headers

                            // Column setup runs only while the definition copy still has rows.
                            // Grid columns whose Name is not among the names IGetColumnNames
                            // returns for the definition are hidden first.
                            if (DataTableX.IGotRows(pelnoVioTableDefn))
                            {
                                IEnumerable<string> colNames = DataTableX.IGetColumnNames(pelnoVioTableDefn);
                                foreach (GridViewColumn gvc in renderGrid.Columns)
                                {
                                    if (!colNames.Any(c => c == gvc.Name))
                                    {
                                        gvc.VisibleIndex = -1;
                                        gvc.Visible = false;
                                    }
                                }

                                // Rows are gathered and removed after the loop, because deleting
                                // from Rows while enumerating it would throw
                                // InvalidOperationException.
                                List<DataRow> delList = new List<DataRow>();
                                foreach (DataRow dr in pelnoVioTableDefn.Rows)
                                {
                                    // Do for the given tabIndx.
                                    int dataTableNo = ObjectX.IToInt(dr["DataTableNo"], -1);
                                    // Rows whose DataTableNo is missing or unparsable become -1
                                    // and, like rows for other tables, are skipped and kept for
                                    // later iterations.
                                    if (dataTableNo < 0 || dataTableNo != tabIndx)
                                    {
                                        continue;
                                    }
                                    string colName = ObjectX.IToString(dr["FieldName"]);
                                    string caption = ObjectX.IToString(dr["Caption"]);
                                    // A missing VisibleIndex defaults to 0, which shows the column
                                    // first. Any negative value hides it, e.g. -1 sets Visible to
                                    // false.
                                    int visibleIndex = ObjectX.IToInt(dr["VisibleIndex"], 0);
                                    if (StringX.IIsNullOrEmpty(colName, true))
                                    {
                                        delList.Add(dr);
                                        continue;
                                    }
                                    GridViewColumn gvc2 = renderGrid.Columns[colName];
                                    if (gvc2 == null)
                                    {
                                        delList.Add(dr);
                                        continue;
                                    }
                                    gvc2.VisibleIndex = visibleIndex;
                                    gvc2.Visible = visibleIndex > -1;
                                    if (!StringX.IIsNullOrEmpty(caption, true) && caption != gvc2.Caption)
                                    {
                                        gvc2.Caption = caption;
                                    }
                                    delList.Add(dr);
                                }
                                pelnoVioTableDefn.Rows.IRemove(delList);
                            }
                            #endregion
                        }
                        render = renderGrid;
                    }
                    else
                    {
                        #region Non Gridview Rendering Code

                        Table detailsTable = new Table();
                        detailsTable.CellSpacing = 0;
                        detailsTable.CellPadding = 5;

                        // Fields per visual row come from numCols[tabIndx]. A missing entry,
                        // unparsable text or zero falls back to 2.
                        int numOfColumns = 0;
                        if (numCols.Length < tabIndx + 1 || !int.TryParse(numCols[tabIndx].Trim(), out numOfColumns) || numOfColumns == 0)
                        {
                            numOfColumns = 2;
                        }

                        // Fields are laid out row-major, two cells each (label and value). With 5
                        // fields and 2 columns the rows hold fields 0–1, 2–3 and 4, and the last
                        // row simply stops after field 4.
                        for (int rowIndx = 0; rowIndx < renderTable.Rows.Count; rowIndx += numOfColumns)
                        {
                            TableRow detailsTableRow = new TableRow();
                            for (int colCount = 0; colCount < numOfColumns; colCount++)
                            {
                                int individualIndx = rowIndx + colCount;
                                if (individualIndx < renderTable.Rows.Count)
                                {
                                    DataRow drMaintenanceField = renderTable.Rows[individualIndx];

                                    string maintenanceCols = ObjectX.IToString(drMaintenanceField["ColumnName"]);
                                    string columnValue = ObjectX.IToString(drMaintenanceField["ColumnValue"]);
                                    object columnDataType = drMaintenanceField["EditControlType"];

                                    TableCell columnLabel = new TableCell();
                                    columnLabel.CssClass = "labelCell";
                                    var quatavioLabel = new Label();
                                    // The label ID is prefixed so that it differs from the input
                                    // control, whose ID is the bare ColumnName that
                                    // GetConvertedDataTypeValue looks up.
                                    quatavioLabel.ID = string.Format("quatavioLabel{0}", maintenanceCols);
                                    quatavioLabel.Text = (string)drMaintenanceField["ColumnCaption"];
                                    // Captions such as "Active Flag:" are shortened to "Active:".
                                    if (quatavioLabel.Text.Contains(" Flag:"))
                                    {
                                        quatavioLabel.Text = quatavioLabel.Text.Replace(" Flag:", ":");
                                    }

                                    columnLabel.Controls.Add(quatavioLabel);

                                    detailsTableRow.Cells.Add(columnLabel);

                                    if (!inEditModeFlag)
                                    {
                                        TableCell readonlyColValue = new TableCell();
                                        readonlyColValue.CssClass = "valueCell";
                                        var quatavioLabelValue = new Label();
                                        string readOnlyValue = string.Empty;

                                        // An empty value leaves the cell blank and skips both
                                        // formatting and the dropdown lookup.
                                        if (columnValue != "")
                                        {
                                            string dType = drMaintenanceField["CSharpDataType"].ToString();
                                            switch (dType)
                                            {
                                                // Dates show day/month/year without leading zeros;
                                                // the 12-hour time is added only when the time of
                                                // day is not midnight.
                                                case "System.DateTime":
                                                    DateTime datCol = Convert.ToDateTime(columnValue);
                                                    if (datCol.TimeOfDay.Ticks > 0)
                                                        readOnlyValue = datCol.ToString("d/M/yyyy h:mm tt");
                                                    else
                                                        readOnlyValue = datCol.ToString("d/M/yyyy");
                                                    break;
                                                // Only the text "1" shows as Yes; every other value,
                                                // including "True", shows as No.
                                                case "System.Boolean":
                                                    if (columnValue.ToString() == "1")
                                                        readOnlyValue = "Yes";
                                                    else
                                                        readOnlyValue = "No";

                                                    break;
                                                default:
                                                    readOnlyValue = columnValue.ToString();
                                                    break;
                                            }

                                            // For dropdown fields the stored code is replaced by
                                            // its description. DataSourceSql is run against the
                                            // finance or the general database depending on
                                            // FinanceDatabaseFlag.
                                            if (columnDataType != DBNull.Value)
                                            {
                                                if (columnDataType.ToString() == "dropdown" && !string.IsNullOrEmpty(columnValue.ToString()))
                                                {
                                                    DataTable dtTable = new DataTable();
                                                    if ((bool)drMaintenanceField["FinanceDatabaseFlag"])
                                                    {
                                                        dtTable = LookupTableManager.GetDataTableFromFinance(drMaintenanceField["DataSourceSql"].ToString());
                                                    }
                                                    else
                                                    {
                                                        dtTable = LookupTableManager.GetDataTable(drMaintenanceField["DataSourceSql"].ToString(), false);
                                                    }

                                                    // Every row is scanned, so if several rows share the
                                                    // code, the last one wins. If none match, the
                                                    // formatted value from the switch above stays.
                                                    for (int i = 0; i < dtTable.Rows.Count; i++)
                                                    {
                                                        DataRow drCurrentRow = dtTable.Rows[i];
                                                        if (drCurrentRow["Code"].ToString() == columnValue.ToString())
                                                        {
                                                            readOnlyValue = drCurrentRow["Description"].ToString();
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        quatavioLabelValue.Text = readOnlyValue;
                                        readonlyColValue.Controls.Add(quatavioLabelValue);

                                        detailsTableRow.Cells.Add(readonlyColValue);
                                    }
                                    else if (inEditModeFlag)
                                    {
                                        // Each edit control gets ColumnName as its ID so that
                                        // GetConvertedDataTypeValue can find it on Update. A null
                                        // EditControlType keeps this ID-less Label, and the update
                                        // path then treats the field as unchanged.
                                        TableCell editableColValue = new TableCell();
                                        editableColValue.CssClass = "editCell";
                                        object cell = new Label() { Text = columnValue.ToString() };
                                        if (columnDataType != DBNull.Value)
                                        {
                                            switch (columnDataType.ToString())
                                            {
                                                // A blanklabel is a QUATAVIOLabel, not a text box.
                                                // The default branch of GetConvertedDataTypeValue
                                                // therefore falls back to the stored value and never
                                                // reports a change for it.
                                                case "blanklabel":
                                                    cell = new QUATAVIOLabel() {ID = maintenanceCols, Text = "" };
                                                    break;
                                                case "textarea":
                                                    cell = new QUATAVIOMultilineTextBox() { ID = maintenanceCols, Text = columnValue.ToString(), Width = 250 };
                                                    break;
                                                case "textbox":
                                                    cell = new QUATAVIOTextBox() { ID = maintenanceCols, Text = columnValue.ToString() };
                                                    break;
                                                case "checkbox":
                                                    // The stored value must be integer text; any
                                                    // non-zero number checks the box.
                                                    QUATAVIOCheckBox cbx = new QUATAVIOCheckBox() { ID = maintenanceCols, Checked = Convert.ToBoolean(Convert.ToInt32(columnValue)), Enabled = true };
                                                    // On the class general tab, the database function
                                                    // decides from the record id whether the
                                                    // multiple-staff flag may be changed. Its first row
                                                    // supplies the Enabled state (true when the value is
                                                    // unreadable) and a tooltip; with no rows the
                                                    // checkbox stays enabled.
                                                    if (fullResource == "REP|ClassMaint|General" && maintenanceCols == "MultipleStaffMarkBookFlag")
                                                    {
                                                        Dictionary<string, object> param = new Dictionary<string, object>()
                                                        {
                                                            { "@seq",  id }
                                                        };
                                                        var allowMultipleStaffFlag = DataAccessManager.RunGeneralQuery("SELECT * FROM fnSubjectClassesMultipleStaffMarkbookEditable(@seq)", param);
                                                        if(allowMultipleStaffFlag.IAny())
                                                        {
                                                            cbx.Enabled = allowMultipleStaffFlag.Rows[0]["EditableFlag"].IToBool(true);
                                                            cbx.ToolTip = allowMultipleStaffFlag.Rows[0]["NonEditableReason"].IToString("");
                                                        }
                                                    }
                                                    cell = cbx;
                                                    break;
                                                // An empty stored value leaves the date editor with
                                                // no selected date.
                                                case "datetime":
                                                    QUATAVIODateTimeEdit dateTime = new QUATAVIODateTimeEdit() { ID = maintenanceCols };
                                                    if (!StringX.IIsNullOrEmpty(columnValue.ToString(), true))
                                                    {
                                                        dateTime.SelectedDate = StringX.IToDateTime(columnValue.ToString());
                                                    }
                                                    cell = dateTime;
                                                    break;
                                                // The dropdown is filled with Description as text
                                                // and Code as value. Its selected value is what
                                                // Update sends back.
                                                case "dropdown":
                                                    var ddlCell = new QUATAVIOStandardDropDownList();
                                                    ddlCell.ID = maintenanceCols;
                                                    bool dropDownRecordsFromFinanceDatabaseFlag = (bool)drMaintenanceField["FinanceDatabaseFlag"];
                                                    if (dropDownRecordsFromFinanceDatabaseFlag)
                                                    {
                                                        ddlCell.FillLookup("Description", "Code",
                                                            LookupTableManager.GetDataTableFromFinance(drMaintenanceField["DataSourceSql"].ToString()), false, false);
                                                    }
                                                    else
                                                    {
                                                        // Lookup overrides keyed by "resource|ColumnName".
                                                        // Only the external tests TypeCode field is listed:
                                                        // its DataSourceSql gets a "dbo." prefix and is run
                                                        // with @TestType set to the field's current value,
                                                        // with the result cached at application scope.
                                                        Dictionary<string, Func<DataTable>> dataLists = new Dictionary<string, Func<DataTable>>
                                                            {
                                                                {
                                                                    "REP|ExternalTestsMaint|Details|TypeCode",
                                                                    () => { return LookupTableManager.GetDataTable(StringX.IFormat("dbo.{0}", drMaintenanceField["DataSourceSql"].ToString()), new Dictionary<string, object>(1) {{"@TestType", (string) drMaintenanceField["ColumnValue"]}}, true, CacheScope.Application); }
                                                                }
                                                            };
                                                        DataTable dt = null;
                                                        // Builds the override key, e.g.
                                                        // "REP|ExternalTestsMaint|Details" and TypeCode give
                                                        // "REP|ExternalTestsMaint|Details|TypeCode". Any
                                                        // other column runs DataSourceSql without
                                                        // parameters.
                                                        string fullResourceCol = StringX.ConcatWithDelimiter(fullResource, '|', drMaintenanceField["ColumnName"].ToString());

                                                        if (dataLists.Keys.Contains(fullResourceCol))
                                                        {
                                                            dt = dataLists[fullResourceCol]();
                                                        }
                                                        else
                                                        {
                                                            dt = LookupTableManager.GetDataTable(drMaintenanceField["DataSourceSql"].ToString(), false);
                                                        }

                                                        ddlCell.FillLookup("Description", "Code", dt, false, false);
                                                    }
                                                    
                                                    ddlCell.Width = Unit.Percentage(75);
                                                    // Preselects the stored code. The third argument
                                                    // tells SetActiveItem whether the value contains a
                                                    // closing anchor tag.
                                                    VisualManager.SetActiveItem(ddlCell, columnValue.ToString(), columnValue.Contains("</a>"));
                                                    cell = ddlCell;
                                                    break;
                                                default:
                                                    cell = new Label() { Text = columnValue.ToString() };
                                                    break;
                                            }
                                        }

                                        // Every branch assigns a Control, so this cast holds for
                                        // every EditControlType.
                                        editableColValue.Controls.Add((Control)cell);
                                        detailsTableRow.Cells.Add(editableColValue);
                                    }
                                }
                            }
                            detailsTable.Rows.Add(detailsTableRow);
                        }

                        // A final row holds the buttons and the error label beneath the fields.
                        TableRow actionButtonsAndErrorTableRow = new TableRow();
                        TableCell actionButtonsAndErrorCell = new TableCell();
                        actionButtonsAndErrorCell.CssClass = "";
                        // The span is numOfColumns × 3, e.g. 6 for the default two-column layout.
                        // That covers the numOfColumns × 2 cells a full field row uses.
                        actionButtonsAndErrorCell.ColumnSpan = numOfColumns * 3;

                        Control actionButtonsAndErrorTable = null;
                        var actionTable = new Table();
                        TableRow trow = new TableRow();
                        if (editableFlag)
                        {
                            TableCell actionButtonsEdit = new TableCell();
                            QUATAVIOButton editButтton = new QUATAVIOButton();
                            editButтton.Text = "Edit";
                            // The handlers are static and are attached while the controls are
                            // built. As with any dynamically created ASP.NET control, the tab must
                            // be rebuilt on postback before the Command event can reach them.
                            editButтton.Command += buttonEdit_Command;
                            // "tab,id" — buttonEdit_Command reads index 0 as the tab and index 1
                            // as the record id.
                            editButтton.CommandArgument = string.Format("{0},{1}", configResourcesSeq, id);
                            actionButtonsEdit.Controls.Add(editButтton);
                            trow.Cells.Add(actionButtonsEdit);
                        }

                        if (inEditModeFlag)
                        {
                            TableCell actionButtonsSave = new TableCell();
                            QUATAVIOButton updateButton = new QUATAVIOButton();
                            updateButton.Text = "Update";
                            updateButton.Command += buttonUpdate_Command;
                            // Four values in the order buttonUpdate_Command reads them: resource,
                            // record id, unpivot flag and tab. The resource must contain no comma,
                            // or this split would shift the values.
                            updateButton.CommandArgument = string.Format("{0},{1},{2},{3}", fullResource, id, !renderGridViewFlag, configResourcesSeq);
                            actionButtonsSave.Controls.Add(updateButton);
                            trow.Cells.Add(actionButtonsSave);

                            TableCell actionButtonsCancel = new TableCell();
                            QUATAVIOButton cancelButton = new QUATAVIOButton();
                            cancelButton.Text = "Cancel";
                            cancelButton.Command += buttonCancel_Command;
                            // Cancel needs only the record id; its redirect carries no tab
                            // fragment.
                            cancelButton.CommandArgument = id.ToString();
                            actionButtonsCancel.Controls.Add(cancelButton);
                            trow.Cells.Add(actionButtonsCancel);
                        }
                        TableCell actionErrorCell = new TableCell();
                        QUATAVIOLabel errorLabel = new QUATAVIOLabel();
                        // buttonUpdate_Command finds this label by the ID "labelErrors" and shows
                        // it when no update procedure is configured.
                        errorLabel.ID = "labelErrors";
                        errorLabel.Text = "";
                        errorLabel.ForeColor = Color.Red;
                        errorLabel.Visible = false;
                        actionErrorCell.Controls.Add(errorLabel);
                        trow.Cells.Add(actionErrorCell);

                        actionTable.Rows.Add(trow);
                        actionButtonsAndErrorTable = actionTable;

                        actionButtonsAndErrorCell.Controls.Add(actionButtonsAndErrorTable);
                        actionButtonsAndErrorTableRow.Cells.Add(actionButtonsAndErrorCell);
                        detailsTable.Rows.Add(actionButtonsAndErrorTableRow);

                        render = detailsTable;
                        #endregion
                    }

                    // When there are several tables, the header comes from the CSV entry at this
                    // index. A missing or empty entry uses the last pipe segment of the resource,
                    // e.g. "General" for "REP|ClassMaint|General".
                    if (renderSeparateRoundPanelsFlag)
                    {
                        string tabHeaderText = string.Empty;

                        if (groupHeaders.Length > tabIndx)
                        {
                            tabHeaderText = groupHeaders[tabIndx];
                        }

                        // With no pipe, LastIndexOf returns -1 and the whole resource becomes the
                        // header.
                        if (string.IsNullOrEmpty(tabHeaderText))
                        {
                            tabHeaderText = fullResource.Substring(fullResource.LastIndexOf("|") + 1, fullResource.Length - 1 - fullResource.LastIndexOf("|"));
                        }

                        QUATAVIORoundPanel roundPanel = new QUATAVIORoundPanel();
                        roundPanel.HeaderText = tabHeaderText;
                        roundPanel.Width = Unit.Percentage(100);
                        roundPanel.View = DevExpress.Web.View.GroupBox;
                        roundPanel.HeaderStyle.BorderBottom.BorderWidth = Unit.Pixel(0);
                        roundPanel.Controls.Add(render);
                        roundPanel.CssClass += " dynamicRoundPanel";
                        maintenancePlaceHolder.Controls.Add(roundPanel);
                    }
                    else
                    {
                        maintenancePlaceHolder.Controls.Add(render);
                    }
                }
            }
            finally
            {
                // Disposes only the copy made above; the cached definition table stays in the
                // model.
                if (pelnoVioTableDefn != null)
                {
                    pelnoVioTableDefn.Dispose();
                }
            }

            return maintenancePlaceHolder;
        }

        ///<summary>Returns true if can render an edit button and if permissions are met.</summary>
        public static bool IsTabEditableFlag(string fullResource)
        {
            // "REP|ClassMaint|General" splits into at most three parts. "ClassMaint" is in the
            // list, so the result is UserCanUpdate("SZ|REP|ClassMaint|General"). A null or empty
            // resource returns false.
            if (!string.IsNullOrEmpty(fullResource))
            {
                string[] resourceSplit = fullResource.Split(new char[] { '|' }, 3);
                if (editableMaintenanceScreens.Contains(resourceSplit[1], StringComparer.OrdinalIgnoreCase))
                {
                    return SecurityManager.UserCanUpdate(string.Format("SZ|{0}", fullResource));
                }
            }
            return false;
        }

        #endregion

        # region Private Function Methods

        /// <summary>
        /// Reads the posted value of one field from the control whose ID is its ColumnName,
        /// searching from the button's parent. Because FindControl resolves IDs within the naming
        /// container, the IDs must be unique there. isValueChanged is a plain text comparison with
        /// the stored ColumnValue.
        /// </summary>
        private static string GetConvertedDataTypeValue(object sender, DataRow drMaintenanceField, out bool isValueChanged)
        {
            string valueToUpdate = string.Empty;
            string maintenanceCols = ObjectX.IToString(drMaintenanceField["ColumnName"]);
            string columnValue = ObjectX.IToString(drMaintenanceField["ColumnValue"]);
            // A missing EditControlType becomes an empty string and falls to the default branch.
            string columnDataType = drMaintenanceField["EditControlType"].ToString();
            switch (columnDataType)
            {
                case "dropdown":
                    // For the dropdown, checkbox, textarea and datetime cases, a missing control
                    // leaves the empty string. That counts as a change whenever the stored value
                    // is not empty.
                    QUATAVIOStandardDropDownList ddCell = (QUATAVIOStandardDropDownList)((QUATAVIOButton)sender).Parent.FindControl(maintenanceCols);
                    if (ddCell == null)
                    {
                        break;
                    }
                    valueToUpdate = ddCell.SelectedValue;
                    break;
                case "checkbox":
                    QUATAVIOCheckBox cbxCell = (QUATAVIOCheckBox)((QUATAVIOButton)sender).Parent.FindControl(maintenanceCols);
                    if (cbxCell == null)
                    {
                        break;
                    }
                    // Checked.ToString() gives "True" or "False", while the display path reads the
                    // stored value as an integer such as "1". The text never matches, so every
                    // checkbox field found is reported as changed.
                    valueToUpdate = cbxCell.Checked.ToString();
                    break;
                case "textarea":
                    QUATAVIOMultilineTextBox mlCell = (QUATAVIOMultilineTextBox)((QUATAVIOButton)sender).Parent.FindControl(maintenanceCols);
                    if (mlCell == null)
                    {
                        break;
                    }
                    valueToUpdate = mlCell.Text;
                    break;
                case "datetime":
                    QUATAVIODateTimeEdit dtCell = (QUATAVIODateTimeEdit)((QUATAVIOButton)sender).Parent.FindControl(maintenanceCols);
                    if (dtCell == null)
                    {
                        break;
                    }
                    // A date not later than the threshold leaves the value empty. Clearing a
                    // stored date is therefore sent as an empty string.
                    if (dtCell.Date > StringX.IToDateTime("1/1/1753"))
                    {
                        valueToUpdate = dtCell.SelectedDate.ToString();
                    }
                    break;
                // Covers textbox, blanklabel and any unknown type. Anything that is not a
                // QUATAVIOTextBox returns the stored value, so no change is reported.
                default:
                    QUATAVIOTextBox txtCell = ((QUATAVIOButton)sender).Parent.FindControl(maintenanceCols) as QUATAVIOTextBox;
                    if (txtCell != null)
                    {
                        valueToUpdate = txtCell.Text;
                    }
                    else
                    {
                        valueToUpdate = columnValue;
                    }
                    break;
            }

            isValueChanged = valueToUpdate != columnValue.ToString();

            return valueToUpdate;
        }

        /// <summary>
        /// Chooses the file type, year and semester for the query. On the class general tab they
        /// come from the class search criteria, with no defaults applied. Elsewhere an empty type
        /// or a negative year or semester is replaced by the login defaults.
        /// </summary>
        private static MaintenanceNavBarGroupDataModel GetMaintenanceNavBarGroupDataModel(string fullResource, int id, bool unpivotTableFlag)
        {
            string fileTypeCode = SessionManager.Model.SelectedFileType;
            int fileYear = SessionManager.Model.SelectedFileYear;
            int fileSemester = SessionManager.Model.SelectedFileSemester;

            // MultipleStaffMarkBookFlag may be enabled/disabled based on file selected from the class search criteria.
            if (fullResource == "REP|ClassMaint|General")
            {
                fileTypeCode = SessionManager.Model.ClassSearchCriteriaModel.FileType;
                fileYear = SessionManager.Model.ClassSearchCriteriaModel.FileYear.IToInt();
                fileSemester = SessionManager.Model.ClassSearchCriteriaModel.FileSemester.IToInt();
            }
            else
            {
                if (string.IsNullOrEmpty(fileTypeCode))
                {
                    fileTypeCode = LoginManager.GetDefaultFileType();
                }
                if (fileYear < 0)
                {
                    fileYear = LoginManager.GetDefaultFileYear();
                }
                if (fileSemester < 0)
                {
                    fileSemester = LoginManager.GetDefaultFileSemester();
                }
            }

            // The tab model is copied field by field into the nav bar model the callers use.
            PageMaintenanceTabModel maintenanceResult = GetMaintenanceRecord(fullResource, id, fileTypeCode, fileYear, fileSemester, unpivotTableFlag);

            MaintenanceNavBarGroupDataModel pageModel = new MaintenanceNavBarGroupDataModel()
            {
                MaintenanceRecordDataSet = maintenanceResult.MaintenanceRecordDataSet,
                NumberOfColumnsToRenderCSV = maintenanceResult.NumberOfColumnsToRenderCSV,
                GroupHeadersCSV = maintenanceResult.GroupHeadersCSV,
                UpdateProcName = maintenanceResult.UpdateProcName,
                PelnoVioTableDefinition = maintenanceResult.PelnoVioTableDefinition,
            };

            return pageModel;
        }

        /// <summary>
        /// The cache key uses this class's name, this method's name, the user id, the resource and
        /// the record id. The file context and unpivotTableFlag are not in the key, so while an
        /// entry is cached, every call for the same user, resource and id gets that same entry.
        /// </summary>
        private static PageMaintenanceTabModel GetMaintenanceRecord(string fullResource, int id, string fileType, int fileYear, int fileSemester, bool unpivotTableFlag)
        {
            string key = CacheManager.GenerateApplicationKey(MethodInfo.GetCurrentMethod().ReflectedType.Name,
                MethodInfo.GetCurrentMethod().Name, new string[] { LoginManager.GetUserID().ToString(), fullResource, id.ToString() });
            // On a cache miss the data layer fills the dataset and returns the CSV layout strings,
            // the update procedure name and the column definition table through out parameters.
            PageMaintenanceTabModel result = (PageMaintenanceTabModel)CacheManager.Get(key, true);
            if (result == null)
            {
                string numberOfColumnsToRenderCSV = "";
                string groupHeadersCSV = "";
                string updateProcName = "";
                DataTable pelnoVioTableDefinition = null;
                DataSet maintenanceRecord = DataAccessManager.GetMaintenanceRecord(fullResource, id, fileType, fileYear, fileSemester, unpivotTableFlag,
                     out numberOfColumnsToRenderCSV, out groupHeadersCSV, out updateProcName, out pelnoVioTableDefinition);

                result = new PageMaintenanceTabModel()
                {
                    MaintenanceRecordDataSet = maintenanceRecord,
                    NumberOfColumnsToRenderCSV = numberOfColumnsToRenderCSV,
                    GroupHeadersCSV = groupHeadersCSV,
                    UpdateProcName = updateProcName,
                    PelnoVioTableDefinition = pelnoVioTableDefinition
                };

                // Cached per session: maintenance handles one record at a time, so an application-wide cache could serve another user's record.
                CacheManager.Add(key, result, CacheScope.Session);
            }

            return result;
        }

        /// <summary>
        /// Keeps only the file name of the request path, e.g. a request for
        /// /site/admin/Details.aspx gives "~/Details.aspx". Folders and the query string are
        /// dropped.
        /// </summary>
        private static string GetCurrentPageAbsolutePath(Control sender)
        {
            return "~/" + System.IO.Path.GetFileName(sender.Page.Request.Url.AbsolutePath);
        }

        /// <summary>
        /// Leaves edit mode for the record. With no tab parameter, every tab renders read-only.
        /// </summary>
        private static void buttonCancel_Command(object sender, CommandEventArgs e)
        {
            string absolutePath = GetCurrentPageAbsolutePath(sender as Control);
            PageManager.Redirect(string.Format("{1}?id={0}&editMode=false", e.CommandArgument, absolutePath));
        }

        private static void buttonEdit_Command(object sender, CommandEventArgs e)
        {
            string absolutePath = GetCurrentPageAbsolutePath(sender as Control);
            // Arguments "4,120" give "~/Page.aspx?id=120&editMode=true&tab=4#tab_4", where the
            // page is the current one. The tab value must equal the tab's configResourcesSeq for
            // edit mode to start.
            string[] commandArgs = e.CommandArgument.ToString().Split(',');

            /* The javascript for tabs uses hashmarks in the URL so adding tab_x to the URL creates tabs we need and removes hashmarks when left out */
            PageManager.Redirect(string.Format("{2}?id={1}&editMode=true&tab={0}#tab_{0}", commandArgs[0], commandArgs[1], absolutePath));
        }

        /// <summary>Cached data invalidation used to ensure changed data gets refreshed when being reviewed.</summary>
        private static void InvalidateCache(string[] commandArgs)
        {
            // Global/Session Cache Invalidation
            if (!commandArgs.IAny())
            {
                return;
            }
            // Expects the update arguments: resource at index 0, record id at index 1. For the
            // class general tab, the cached subject classes for that id are removed.
            if (StringX.IEquals(commandArgs[0], "REP|ClassMaint|General", System.StringComparison.CurrentCultureIgnoreCase))
            {
                if (commandArgs.Length < 2)
                {
                    return;
                }
                string seq = commandArgs[1];
                CacheManager.Remove(CacheManager.GenerateApplicationKey("SubjectClassManager", "GetSubjectClasses", seq));
            }
            else if (StringX.IEquals(commandArgs[0], "REP|ExternalTestsMaint|Details", System.StringComparison.CurrentCultureIgnoreCase))
            {
                if (commandArgs.Length < 2)
                {
                    return;
                }
                // For external tests, the saved search is run again with the session criteria, so
                // the result list shows the updated record.
                DataTable externalTestMaintSearchData = ExternalTestManager.Search(SessionManager.Model.ExternalTestMaintSearchCriteria);
                SessionManager.Model.ExternalTestMaintSearchData = externalTestMaintSearchData;
            }
        }

        /// <summary>
        /// The model is read again with the original arguments and will usually come from the
        /// session cache. Its ColumnValue entries are the baseline each posted value is compared
        /// against.
        /// </summary>
        private static void buttonUpdate_Command(object sender, CommandEventArgs e)
        {
            string[] commandArgs = e.CommandArgument.ToString().Split(',');
            MaintenanceNavBarGroupDataModel pageModel = GetMaintenanceNavBarGroupDataModel(commandArgs[0].ToString(), Convert.ToInt32(commandArgs[1]), Convert.ToBoolean(commandArgs[2]));

            // With no procedure name, the error label on the button's row is shown and nothing is
            // saved.
            if (string.IsNullOrEmpty(pageModel.UpdateProcName))
            {
                QUATAVIOLabel errorText = (QUATAVIOLabel)((QUATAVIOButton)sender).Parent.FindControl("labelErrors");
                errorText.Text = string.Format("Error: Unable to locate stored procedure for resource {0}", commandArgs[0].ToString());
                errorText.Visible = true;
                return;
            }

            Dictionary<string, string> tableColumnAndValueUpdated = new Dictionary<string, string>();
            // Fields from every table go into one parameter set named "@ColumnName". If the same
            // column changes in two tables, Dictionary.Add throws ArgumentException.
            for (int i = 0; i < pageModel.MaintenanceRecordDataSet.Tables.Count; i++)
            {
                DataTable renderTable = pageModel.MaintenanceRecordDataSet.Tables[i];
                for (int rowIndx = 0; rowIndx < renderTable.Rows.Count; rowIndx++)
                {
                    DataRow drMaintenanceField = renderTable.Rows[rowIndx];
                    string colName = ObjectX.IToString(drMaintenanceField["ColumnName"]);
                    bool isValueChanged;
                    string valueToUpdate = GetConvertedDataTypeValue(sender, drMaintenanceField, out isValueChanged);
                    if (isValueChanged)
                    {
                        tableColumnAndValueUpdated.Add(string.Format("@{0}", colName), valueToUpdate);
                    }
                }
            }

            // When nothing changed, no update, cache clearing or redirect happens, and the
            // postback stays in edit mode.
            if (tableColumnAndValueUpdated.Count > 0)
            {
                // The key rebuilt after this call must match the one GetMaintenanceRecord builds.
                // It repeats that method's name as a literal, so renaming the method would leave
                // the stale record cached.
                DataAccessManager.UpdateMaintenanceRecord(pageModel.UpdateProcName, Convert.ToInt32(commandArgs[1]), tableColumnAndValueUpdated);

                // Update the cache (various)
                CacheManager.Remove(CacheManager.GenerateApplicationKey(MethodInfo.GetCurrentMethod().ReflectedType.Name,
                    "GetMaintenanceRecord", new string[] { LoginManager.GetUserID().ToString(), commandArgs[0].ToString(), commandArgs[1].ToString() }));
                // Clears caches tied to this resource so related screens show the saved values.
                InvalidateCache(commandArgs);

                // Redirect the view to non edit mode
                string absolutePath = GetCurrentPageAbsolutePath(sender as Control);

                // Returns to read-only view of the same record. The #tab_ fragment reopens the tab
                // that was edited.
                PageManager.Redirect(string.Format("{2}?id={0}&editMode=false#tab_{1}", commandArgs[1], commandArgs[3], absolutePath));
            }
        }

        # endregion
    }
}
