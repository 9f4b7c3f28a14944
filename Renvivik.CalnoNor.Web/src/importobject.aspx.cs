/*
 * Imports a guest list from an uploaded Excel workbook into the members of a booking master picked
 * in the combo box. uploadButton_Click saves the workbook, reads its sheet list and, when a sheet
 * named Sheet1 exists, loads it at once; otherwise the user picks a sheet and sheetButton_Click
 * loads it. The loaded rows go into Session, BindFieldDropDowns offers their columns for each
 * member field, and Import_Click inserts one member per row, clears the Session state and
 * redirects back here. Page_Load runs on every request, reloads the booking masters that
 * SelectedBookCount reads, and restores the booking chosen before the redirect.
 */
namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using Manager;
    using System.Data.OleDb;
    using Renvivik.Extensions;
    using Utilities;
    using Common.SynComPort;
    using System.Web;

    public partial class importobject : PortalBasePage
    {
        /// <summary>
        /// Session keys for the state that has to outlive the separate upload, sheet-choice and
        /// import postbacks.
        /// </summary>
        private const string __Session_Excel_DataTable = "6B2B053A-CDD6-4480-96AF-4F82B18D44AB";
        private const string __Session_Excel_Table_Schema_DataTable = "EDDC727D-64D4-4269-8EED-09AAB984D7F0";
        private const string __Session_Excel_FilePath = "7EE6E9AD-E513-4EAB-BB10-B5A485558159";
        private const string __Session_Ddl_SelectedObjectMaster = "5B15363F-7DAD-451D-87A6-408FACBD1569";

        /// <summary>
        /// Returns -1 when nothing is stored; Import_Click sets it just before redirecting and
        /// Page_Load reads it once and removes it.
        /// </summary>
        private int SessionSelectedObjectMaster
        {
            get
            {
                if (Session[__Session_Ddl_SelectedObjectMaster] == null) return -1;

                return Session[__Session_Ddl_SelectedObjectMaster].IToInt();
            }
            set
            {
                Session[__Session_Ddl_SelectedObjectMaster] = value;
            }
        }

        /// <summary>
        /// Server path of the saved workbook; set by uploadButton_Click and read again by
        /// sheetButton_Click on a later postback.
        /// </summary>
        private string ExcelFilePath
        {
            get
            {
                if (Session[__Session_Excel_FilePath] == null) return null;
                return Session[__Session_Excel_FilePath].ToString();
            }
            set
            {
                Session[__Session_Excel_FilePath] = value;
            }
        }

        /// <summary>
        /// Rows of the loaded sheet; a non-null value is what makes Page_Load show the column
        /// mapping.
        /// </summary>
        private DataTable ExcelDataTable
        {
            get
            {
                return Session[__Session_Excel_DataTable] as DataTable;
            }
            set
            {
                Session[__Session_Excel_DataTable] = value;
            }
        }

        /// <summary>
        /// OleDb Tables schema of the workbook, one row per sheet with its name in TABLE_NAME; also
        /// the data source of the sheet dropdown.
        /// </summary>
        private DataTable ExcelSchema
        {
            get
            {
                return Session[__Session_Excel_Table_Schema_DataTable] as DataTable;
            }
            set
            {
                Session[__Session_Excel_Table_Schema_DataTable] = value;
            }
        }

        /// <summary>
        /// Filled in Page_Load, so SelectedBookCount only works after Page_Load has run on the
        /// current request.
        /// </summary>
        private DataSet m_DataSetBookingMaster;

        /// <summary>
        /// BookingCount of the booking master row whose ObjectBookingsMasterSeq equals the combo's
        /// value; Import_Click stops after this many rows.
        /// </summary>
        private int SelectedBookCount
        {
            get {
                int lObjectBookingsMasterSeq = ObjectBookingsMasterSeqCb.Value.IToInt();

                return m_DataSetBookingMaster.Tables[0].ILookup<int, int>("ObjectBookingsMasterSeq", lObjectBookingsMasterSeq, "BookingCount");
            }
        }

        private int SelectedObjectBookingsMasterSeq {
            get {
                return ObjectBookingsMasterSeqCb.Value.IToInt();
            }
            set {
                ObjectBookingsMasterSeqCb.Value = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Hidden on every request; only Import_Click shows it, when no booking is selected.
            erLab.Visible = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Get top decoration html
            customHTMLTopLiteral.Text = VisualManager.GetTopHTML(Common.SynComPort.PortalGlobal.PortalTabsEnum.ImportObject);

            // Hidden by default and shown again below only when sheet rows are already in Session.
            columnSelectTable.Visible = columnSelectLabel.Visible = false;

            int logOnAgentSeq = LoginManager.GetUserID();

            // Booking masters of the logged-on agent dated from now through DateTime.MaxValue; the
            // remaining arguments are passed as shown.
            m_DataSetBookingMaster = ObjectManager.GetObjectBookingsMaster(new int?(logOnAgentSeq), null, DateTime.Now, DateTime.MaxValue, null, null, null, null, null, true, false, true);

            ObjectBookingsMasterSeqCb.DataSource = m_DataSetBookingMaster.Tables[0];
            ObjectBookingsMasterSeqCb.DataBind();

            // Reselects the booking that Import_Click saved before its redirect; the key is
            // removed so later postbacks keep the user's own choice.
            if (SessionSelectedObjectMaster > -1)
            {
                SelectedObjectBookingsMasterSeq = SessionSelectedObjectMaster;
                Session.Remove(__Session_Ddl_SelectedObjectMaster);
            }

            // A sheet already read into session keeps the column mapping visible across postbacks;
            // on a postback the dropdowns keep their columns and the user's choices from ViewState.
            if (ExcelDataTable != null)
            {
                columnSelectTable.Visible = columnSelectLabel.Visible = true;
                if (!IsPostBack) BindFieldDropDowns();
                uploadLabel.InnerText = "Import other excel file";
            } else if (SelectedBookCount > 0)
            {
                // With a BookingCount of 3 the label reads "The first 3 row(s) from Excel will be
                // used to overwrite first 3 row(s) of the grid above."
                uploadLabel.InnerText = string.Format("Upload an excel file to be imported. The first {0} row(s) from Excel will be used to overwrite first {0} row(s) of the grid above.", SelectedBookCount);
            } else
            {
                uploadLabel.InnerText = "Upload an excel file to be imported";
            }

            // Runs on every load, postbacks included, so the grid always follows the combo's
            // current value.
            LoadMemberGrid();

            excelLabel.Visible = ExcelDataTable != null;
        }

        private void LoadMemberGrid()
        {
            DataTable objMemberTable = ObjectManager.GetObjectBookingsMasterMembers(SelectedObjectBookingsMasterSeq);

            memberGv.DataSource = objMemberTable;
            memberGv.DataBind();
        }

        protected void ObjectBookingsMasterSeqCb_SelectedIndexChanged(Object s, EventArgs e)
        {
            excelLabel.InnerText = "Select booking to import guest list";
            LoadMemberGrid();
        }

        /// <summary>
        /// Builds a one-column list of "N/A" followed by every Excel column name, binds it to all
        /// six field dropdowns, then preselects a column for each field from keywords in its
        /// lowercased name. Returns false when any column matches none of the keyword lists, and
        /// uploadButton_Click then leaves the mapping to the user instead of importing
        /// automatically.
        /// </summary>
        protected bool BindFieldDropDowns()
        {
            bool lResult = true;

            using (DataTable rDataTable = new DataTable())
            {
                rDataTable.Columns.Add("FieldName", typeof(string));

                // "N/A" is the first entry and means the field is not imported; Import_Click
                // checks for this exact text.
                rDataTable.Rows.Add(new object[] { "N/A" });

                foreach (DataColumn rColumn in ExcelDataTable.Columns)
                {
                    rDataTable.Rows.Add(new object[] { rColumn.ColumnName });
                }

                SurnameDdl.DataSource = Given1Ddl.DataSource = TitleDdl.DataSource = GenderDdl.DataSource = BirthDateDdl.DataSource = CommentDdl.DataSource = rDataTable;
                SurnameDdl.DataBind();
                Given1Ddl.DataBind();
                TitleDdl.DataBind();
                GenderDdl.DataBind();
                BirthDateDdl.DataBind();
                CommentDdl.DataBind();

                foreach (DataColumn rColumn in ExcelDataTable.Columns)
                {
                    // The tests run in this order and the first match wins, so a column is
                    // assigned to one field at most; a later column that matches the same list
                    // replaces the earlier selection.
                    if (rColumn.ColumnName.ToLower().IContains(new string[] {"given1", "firstname"} ))
                    {
                        Given1Ddl.SelectedValue = rColumn.ColumnName;
                    } else  if (rColumn.ColumnName.ToLower().IContains(new string[] { "lastname", "surname", "familyname" }))
                    {
                        SurnameDdl.SelectedValue = rColumn.ColumnName;
                    } else if (rColumn.ColumnName.ToLower().IContains(new string[] { "title" }))
                    {
                        TitleDdl.SelectedValue = rColumn.ColumnName;
                    } else if (rColumn.ColumnName.ToLower().IContains(new string[] { "gender", "sex" }))
                    {
                        GenderDdl.SelectedValue = rColumn.ColumnName;
                    } else if (rColumn.ColumnName.ToLower().IContains(new string[] { "dob", "birth" }))
                    {
                        BirthDateDdl.SelectedValue = rColumn.ColumnName;
                    } else if (rColumn.ColumnName.ToLower().IContains(new string[] { "comment" }))
                    {
                        CommentDdl.SelectedValue = rColumn.ColumnName;
                    } else
                    {
                        lResult = false;
                    }
                }
            }

            return lResult;
        }


        protected void Import_Click(object sender, EventArgs e)
        {
            // A value of zero or less means no booking master is selected in the combo.
            if (SelectedObjectBookingsMasterSeq <= 0)
            {
                erLab.Visible = true;
                erLab.Text = "Please select booking from the dropdown list";
                return;
            }

            if (ExcelDataTable == null) return;
            if (ExcelDataTable.Rows.Count <= 0) return;
            // With every field set to "N/A" there is nothing to import, so the click does nothing.
            if (SurnameDdl.SelectedValue == "N/A" && Given1Ddl.SelectedValue == "N/A" && TitleDdl.SelectedValue == "N/A" && GenderDdl.SelectedValue == "N/A" && BirthDateDdl.SelectedValue == "N/A" && CommentDdl.SelectedValue == "N/A") return;

            // One-based party number, passed to each inserted member in row order.
            int lPartyNo = 1;

            foreach (DataRow rDataRow in ExcelDataTable.Rows)
            {
                DateTime? lBirthDate = null;

                if (BirthDateDdl.SelectedValue != "N/A")
                {
                    try
                    {
                        // A cell that cannot be converted to a date leaves the birth date null,
                        // and the row is still imported.
                        lBirthDate = rDataRow[BirthDateDdl.SelectedValue].ITo<DateTime>();
                    }
                    catch
                    {
                        lBirthDate = null;
                    }
                }

                // Each mapped field is read from the row by column name; unmapped fields are
                // passed as null.
                ObjectManager.InsertObjectBookingsMasterMembers(SelectedObjectBookingsMasterSeq
                   , null
                   , null
                   , (SurnameDdl.SelectedValue == "N/A") ? null : rDataRow[SurnameDdl.SelectedValue].IToString()
                   , (Given1Ddl.SelectedValue == "N/A") ? null : rDataRow[Given1Ddl.SelectedValue].IToString()
                   , (TitleDdl.SelectedValue == "N/A") ? null : rDataRow[TitleDdl.SelectedValue].IToString()
                   , (GenderDdl.SelectedValue == "N/A") ? null : rDataRow[GenderDdl.SelectedValue].IToString()
                   , lBirthDate
                   , (CommentDdl.SelectedValue == "N/A") ? null : rDataRow[CommentDdl.SelectedValue].IToString()
                   , lPartyNo
                   );
                // The check uses the value before the increment: with a BookingCount of 3, parties
                // 1, 2 and 3 are inserted and the loop stops after the third; at least one row is
                // inserted before the first check.
                if (lPartyNo++ >= SelectedBookCount) break;
            }

            //  Clean-up
            Session.Remove(__Session_Excel_DataTable);
            Session.Remove(__Session_Excel_Table_Schema_DataTable);
            Session.Remove(__Session_Excel_FilePath);
            // Saved so that Page_Load reselects this booking after the redirect.
            SessionSelectedObjectMaster = SelectedObjectBookingsMasterSeq;

            // Redirecting to the same URL reloads the page with the member grid showing the rows
            // just inserted.
            PageManager.Redirect(HttpContext.Current.Request.Url.ToString());
        }

        protected void sheetButton_Click(object sender, EventArgs e)
        {
            // ExcelSchema was stored by uploadButton_Click on an earlier postback.
            var lSheets = ExcelSchema.Rows.Cast<DataRow>().Select(dr => dr["TABLE_NAME"].ToString()).ToList();

            if (lSheets == null) return;
            if (lSheets.Count <= 0) return;
            // The chosen name must be one of the workbook's own sheets; both are compared lowercased.
            if (!lSheets.Exists(s => s.ToLower() == sheetDdl.SelectedValue.ToLower())) return;

            // The sheet name is wrapped in brackets as the table name; the checkbox decides
            // whether the first row supplies the column names.
            var lEntireSheet = RenvivikExcelUtils.RunGeneralQuery(ExcelFilePath, excelFirstRowIsColumnName.Checked, string.Format("SELECT * FROM [{0}]", sheetDdl.SelectedValue));

            try
            {
                // The sheet chooser is hidden whether or not the query returned rows.
                sheetRow.Visible = false;
                if (lEntireSheet != null)
                {
                    ExcelDataTable = lEntireSheet;

                    columnSelectTable.Visible = columnSelectLabel.Visible = excelLabel.Visible = true;
                    BindFieldDropDowns();
                    importButton.Visible = true; ;
                }
            }
            finally
            {
                // The workbook is deleted after the read, even when no rows were loaded.
                if (File.Exists(ExcelFilePath))
                {
                    File.Delete(ExcelFilePath);
                }

                Session.Remove(ExcelFilePath);
            }
        }

        protected void uploadButton_Click(object sender, EventArgs e)
        {
            if (!excelUpload.HasFile)
            {
                return;
            }

            if (excelUpload.PostedFile.ContentLength <= 0)
            {
                return;
            }
            
            // The extension check is case-sensitive, so a file named "Guests.XLSX" makes the click
            // do nothing.
            if (Path.GetExtension(excelUpload.FileName) != ".xls" &&
                Path.GetExtension(excelUpload.FileName) != ".xlsx")
            {
                return;
            }

            // The file is saved as ~/Uploads/ followed by the session ID and the original
            // extension, e.g. <SessionID>.xlsx, so a second upload in the same session overwrites
            // the first.
            ExcelFilePath = Request.MapPath("~/Uploads");
            string tFileExtension = Session.SessionID + Path.GetExtension(excelUpload.FileName);

            ExcelFilePath = Path.Combine(ExcelFilePath, tFileExtension);
            excelUpload.SaveAs(ExcelFilePath);

            try
            {
                if (!File.Exists(ExcelFilePath)) return;

                // retrieve a collection of excel workbook data
                DataTable rExcelSchema = RenvivikExcelUtils.GetExcelSchemaTables(ExcelFilePath)[OleDbSchemaGuid.Tables];

                if (rExcelSchema == null) return;
                if (rExcelSchema.Rows.Count <= 0) return;

                // Kept in Session for sheetButton_Click and bound to the sheet dropdown when a
                // sheet has to be chosen.
                ExcelSchema = rExcelSchema;

                var lSheets = rExcelSchema.Rows.Cast<DataRow>().Select(dr => dr["TABLE_NAME"].ToString()).ToList();

                if (lSheets == null) return;
                if (lSheets.Count <= 0) return;

                DataTable lEntireSheet = null;

                // OleDb reports sheet names with a trailing "$", and the comparison is lowercased,
                // so "Sheet1$" matches.
                if (lSheets.Exists(s => s.ToLower() == @"sheet1$"))
                {
                    try
                    {
                        // Sheet1$ exists
                        lEntireSheet = RenvivikExcelUtils.RunGeneralQuery(ExcelFilePath, excelFirstRowIsColumnName.Checked, "SELECT * FROM [sheet1$]");

                        sheetRow.Visible = false;
                        if (lEntireSheet != null)
                        {
                            ExcelDataTable = lEntireSheet;

                            columnSelectTable.Visible = columnSelectLabel.Visible = excelLabel.Visible = true;
                            // When every column was mapped, the import runs at once with the
                            // booking already in the combo; if Import_Click returns early, for
                            // example because no booking is selected, the mapping and import
                            // button stay on the page.
                            if (BindFieldDropDowns())
                            {
                                Import_Click(sender, e);
                            }
                            importButton.Visible = true; ;
                        }

                        // Returning here still runs both finally blocks, so the workbook is
                        // deleted because the sheet chooser is hidden.
                        return;
                    }
                    finally
                    {
                        Session.Remove(ExcelFilePath);
                    }
                } else
                {
                    // Without a Sheet1 the user must pick a sheet; sheetRow stays visible, which
                    // keeps the outer finally from deleting the workbook that sheetButton_Click
                    // will read.
                    importButton.Visible = false;

                    columnSelectTable.Visible = false;
                    columnSelectLabel.Visible = false;

                    sheetRow.Visible = true;
                    sheetDdl.DataSource = ExcelSchema;
                    sheetDdl.DataBind();
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns and the auto-import
                // redirect; a workbook whose sheet is still to be chosen is kept for sheetButton_Click.
                if (File.Exists(ExcelFilePath) && !sheetRow.Visible)
                {
                    File.Delete(ExcelFilePath);
                }
            }
        }
    }
}
