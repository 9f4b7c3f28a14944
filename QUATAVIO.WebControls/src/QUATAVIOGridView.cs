/*
 * Extends the DevExpress grid with a right-click popup menu for exporting rows (Excel, PDF, CSV),
 * tagging and untagging records, email and RALBETO actions, a record count and a view of the
 * grid's SQL string. OnInit creates the shared exporter and popup menu and hooks the custom data
 * callback. OnLoad fills the menu, handles a menu click that arrives as a full postback, then
 * pushes tagging data to the client. Both postback and callback clicks go through MenuItemClicked,
 * which either exports a table built from BoundDataTable through a temporary grid or raises the
 * Email, RALBETO or Tag event. BindToDataTable builds the grid's columns from
 * "name|caption|visible" strings before binding.
 */
#region

using DevExpress.Web;
using DevExpress.XtraPrinting;
using Renvivik.Common;
using Renvivik.Common.Assessments;
using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MenuItem = DevExpress.Web.MenuItem;

#endregion

namespace QUATAVIO.WebControls
{
    /// <summary>
    /// Designer markup used when the control is placed on a page from the toolbox; the class itself
    /// keeps its menu and exporter state in the fields below.
    /// </summary>
    [ToolboxData("<{0}:QUATAVIOGridView runat=server></{0}:QUATAVIOGridView>")]
    public class QUATAVIOGridView : ASPxGridView
    {
        /// <summary>
        /// Keys for JSProperties; DevExpress exposes such "cp"-prefixed entries as custom
        /// properties on the client grid object, where client script reads the SQL string, the tag
        /// id field name and the JSON list of ids set by UpdateTaggingData.
        /// </summary>
        private const  string __JSP_SQLString = "cpSQLString";
        private const  string __JSP_IdForTagsField = "cpIdForTagsField";
        private const  string __JSP_IdForTags = "cpIdForTags";
        /// <summary>
        /// Culture-aware, case-insensitive comparer shared by the id-field lookups for tagging and
        /// the set of column names that the visible-column export keeps.
        /// </summary>
        private static StringComparer _stringComparer = StringComparer.CurrentCultureIgnoreCase;
        /// <summary>
        /// Standard ASP.NET postback form fields; for a menu click the target is read as
        /// "QUATAVIOGridPopupMenu|itemName|UniqueID" and the argument as the row number (see
        /// DoMenuClickIfPostBack).
        /// </summary>
        private const  string            CONTEXT_MENU_EVENTARGUMENT = "__EVENTARGUMENT";
        private const  string            CONTEXT_MENU_EVENTTARGET   = "__EVENTTARGET";
        /// <summary>
        /// Initial text of the record-count item; it is also passed to the client context-menu
        /// handler, while UpdateRecordCount later overwrites the item text on the server.
        /// </summary>
        private const  string            dataTableRowCountString    = "Record Count: {0}";
        /// <summary>
        /// Captures the number in column names such as "result_12"; used only when the exported
        /// table has a SubjectClassesSeq column, to rename result columns after their heading.
        /// </summary>
        private static readonly Regex    m_RegexResultMaint         = new Regex(@"result_(\d+)", RegexOptions.IgnoreCase|RegexOptions.Compiled);
        /// <summary>
        /// A visible column named "placeholder_N" marks a pivoted subject-class grid, which makes
        /// GetExportToExcelDataTable return the table without reordering its columns.
        /// </summary>
        private static readonly Regex    _RegexPlaceHolder          = new Regex("placeholder_(\\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// The parent-level email and RALBETO flags default to true but only matter on pages listed
        /// in _ShowAllEmailAndRALBETOOptions and when the matching top-level flag is on.
        /// </summary>
        private                 bool     m_EmailAllParentsVisibleFlag = true;
        private                 bool              m_EmailParentVisibleFlag = true;
        private                 ASPxGridViewExporter m_AspxGridViewExporter;
        private                 ASPxPopupMenu        m_ASPxPopupMnu;
        /// <summary>
        /// Email, RALBETO and query-viewer items are off by default; pages must set the public
        /// flags before OnLoad builds the menu.
        /// </summary>
        private                 bool     m_EmailVisibleFlag, m_RALBETOVisibleFlag, m_ShowQueryOrProcVisibleFlag;
        private                 bool     m_RALBETOAllParentsVisibleFlag = true;
        private                 bool     m_RALBETOParentVisibleFlag = true;
        /// <summary>
        /// When false, SetupContextMenu returns after applying the client-name override and
        /// UpdateRecordCount does nothing.
        /// </summary>
        private                 bool     m_ShowRightClickMenuFlag = true;
        /// <summary>
        /// Name by which UpdateRecordCount finds the record-count item again after it has been
        /// created.
        /// </summary>
        private const  string            RECORD_COUNT_MENU_ITEM = "RecordCountMenuItem";
        /// <summary>
        /// Order matters: UpdateTaggingData takes the first name in this list that the bound table
        /// has, because Intersect keeps this list's order; OnDataBound only needs any of them to
        /// keep tagging enabled.
        /// </summary>
        private readonly        string[] _idFieldHierarchyForTag   = new string[] { "LinkedID", "RelatedID", "DebtorID", "StaffID", "StudentID", "ID", "SchoolStaffCode" };
        /// <summary>
        /// Compared, ignoring case, with the runtime type name of the page, which for a compiled
        /// page such as stud.aspx is "stud_aspx"; on these pages the parent email and RALBETO items
        /// are added.
        /// </summary>
        private readonly        string[] _ShowAllEmailAndRALBETOOptions = new string[]
                                                                        {
                                                                            "stud_aspx",
                                                                            "pastoralcare_aspx",
                                                                            "unaccountedstudents_aspx",
                                                                            "repmig_s_aspx",
                                                                            "viewstudentresults_aspx",
                                                                            "reprsr_aspx",
                                                                            "class_aspx",
                                                                            "studentclassallocation_aspx",
                                                                            "repexternaltestsresults_aspx",
                                                                        };
        /// <summary>
        /// Export column map of the form "Column:Header,Column2:Header2"; when set, its columns are
        /// kept in the visible export and renamed to their headers.
        /// </summary>
        private string _PrintColumns;
        public bool ForceEmailRALBETOInvisible;
        public bool ForceTagInvisible;
        /// <summary>
        /// Null means the visible export falls back to the grid's visible columns; an empty string
        /// is not null and so still takes the rename path.
        /// </summary>
        public string PrintColumns { get { return _PrintColumns; } set { _PrintColumns = value; } }
        /// <summary>
        /// The tag handler returns an object whose ToString becomes the callback result; a null
        /// return becomes an empty string.
        /// </summary>
        public delegate  object             TagEventHandler   (object sender, QUATAVIOGridViewArgs e);
        public delegate  void               EmailEventHandler (object sender, QUATAVIOGridViewArgs e);
        /// <summary>
        /// Supplies extra menu items; clicking one of them is handled only on the client, because
        /// SetupContextMenu adds script that stops server processing for their names.
        /// </summary>
        public delegate  IEnumerable<QUATAVIOGridViewAdditionalPopupMenuItem> TOnGetAdditionalPopupMenuItems();
        /// <summary>
        /// Tag and export items are on by default; OnDataBound may later switch tagging off when
        /// the data has no id column.
        /// </summary>
        public           QUATAVIOGridView()       { TagVisibleFlag = true;  ExportVisibleFlag = true; }
        public           TOnGetAdditionalPopupMenuItems OnGetAdditionalPopupMenuItems    { get; set; }
        public           bool EmailParentVisibleFlag    { get { return m_EmailParentVisibleFlag;    } set { m_EmailParentVisibleFlag    = value; } }
        public           bool EmailAllParentsVisibleFlag{ get { return m_EmailAllParentsVisibleFlag;} set { m_EmailAllParentsVisibleFlag= value; } }
        public           bool RALBETOParentVisibleFlag      { get { return m_RALBETOParentVisibleFlag;      } set { m_RALBETOParentVisibleFlag      = value; } }
        public           bool RALBETOAllParentsVisibleFlag  { get { return m_RALBETOAllParentsVisibleFlag;  } set { m_RALBETOAllParentsVisibleFlag  = value; } }
        public           bool ShowRightClickMenuFlag    { get { return m_ShowRightClickMenuFlag;    } set { m_ShowRightClickMenuFlag    = value; } }
        /// <summary>
        /// True for any postback with a non-empty __EVENTTARGET, not only menu clicks, so
        /// DoMenuClickIfPostBack checks the target's parts before acting.
        /// </summary>
        public           bool IsRightClickEventFlag       { get { return !string.IsNullOrEmpty(Request.Unvalidated[CONTEXT_MENU_EVENTTARGET]); } }
        /// <summary>
        /// When true, OnInit uses ClientID as the client instance name instead of the shared
        /// helper's name.
        /// </summary>
        public bool UseUniqueClientInstanceName { get; set; }
        /// <summary>
        /// Builds the popup menu and wires its client script; it runs from OnLoad, after OnInit has
        /// created the menu and exporter. The item block runs only while the menu has no item named
        /// ExportExcelMenuItem, and groups are started with BeginGroup to draw separators between
        /// the export, tag, email and RALBETO sections.
        /// </summary>
        private void SetupContextMenu()
        {
            // The override is applied before the early return and before ClientInstanceName is
            // written into the client script strings further down.
            if (!string.IsNullOrEmpty(OverrideClientInstanceName)) this.ClientInstanceName = OverrideClientInstanceName;
            if (!m_ShowRightClickMenuFlag) return;
            MenuItem menu_item = null;
            if (m_ASPxPopupMnu.Items.FindByName("ExportExcelMenuItem") == null && ShowRightClickMenuFlag)
            {
                if (ExportVisibleFlag)
                {
                    menu_item = m_ASPxPopupMnu.Items.Add("Export to Excel");
                    menu_item.Name = "ExportExcelMenuItem";
                    menu_item = m_ASPxPopupMnu.Items.Add("Export to Excel (all fields)");
                    menu_item.Name = "ExportExcelAllMenuItem";
                    menu_item = m_ASPxPopupMnu.Items.Add("Export to PDF");
                    menu_item.Name = "ExportPDFMenuItem";
                    menu_item = m_ASPxPopupMnu.Items.Add("Export to CSV");
                    menu_item.Name = "ExportCSVMenuItem";
                }
                if (TagVisibleFlag)
                {
                    menu_item = m_ASPxPopupMnu.Items.Add("Tag Record");
                    menu_item.Name = QUATAVIOGridViewArgs.EventMode.TagRecord.ToString();
                    menu_item.BeginGroup = true;
                    menu_item = m_ASPxPopupMnu.Items.Add("Untag Record");
                    menu_item.Name = QUATAVIOGridViewArgs.EventMode.UnTagRecord.ToString();
                    menu_item = m_ASPxPopupMnu.Items.Add("Tag All Records");
                    menu_item.Name = QUATAVIOGridViewArgs.EventMode.TagAll.ToString();
                    menu_item = m_ASPxPopupMnu.Items.Add("Untag All Records");
                    menu_item.Name = QUATAVIOGridViewArgs.EventMode.UnTagAll.ToString();
                }
                // True when the current page's type name is listed in
                // _ShowAllEmailAndRALBETOOptions, which enables the "parent" variants of the email
                // and RALBETO items.
                bool showAllRalbetoAndEmailOptions = Array.FindIndex(_ShowAllEmailAndRALBETOOptions
                                                             , p => p.Equals(Page.GetType().Name, StringComparison.CurrentCultureIgnoreCase)) != -1;
                if (EmailVisibleFlag)
                {
                    // The email section starts a new group only if the last item added did not
                    // already start one. With tags on, the last item is "Untag All Records", which
                    // has BeginGroup false, so email begins a group; with no export or tag items,
                    // menu_item is null and no group is started.
                    bool beginGroupVal = (menu_item != null) ? (!menu_item.BeginGroup) : false;
                    menu_item = m_ASPxPopupMnu.Items.Add("Email Selected Record");
                    menu_item.Name      = "EmailMenuItem";
                    menu_item.BeginGroup = beginGroupVal;
                    if (showAllRalbetoAndEmailOptions && EmailParentVisibleFlag)
                    {
                        menu_item = m_ASPxPopupMnu.Items.Add("Email Parent of Selected Record");
                        menu_item.Name = "EmailParentMenuItem";
                    }
                    menu_item = m_ASPxPopupMnu.Items.Add("Email All Records");
                    menu_item.Name = "EmailAllMenuItem";
                    if (showAllRalbetoAndEmailOptions && EmailAllParentsVisibleFlag)
                    {
                        menu_item = m_ASPxPopupMnu.Items.Add("Email All Parents");
                        menu_item.Name = "EmailAllParentMenuItem";
                    }
                }
                // Same layout as the email section, but its first item never sets BeginGroup.
                if (RALBETOVisibleFlag)
                {
                    menu_item = m_ASPxPopupMnu.Items.Add("RALBETO Selected Record");
                    menu_item.Name = "RALBETOMenuItem";
                    if (showAllRalbetoAndEmailOptions && RALBETOParentVisibleFlag)
                    {
                        menu_item = m_ASPxPopupMnu.Items.Add("RALBETO Parent of Selected Record");
                        menu_item.Name = "RALBETOParentMenuItem";
                    }
                    menu_item = m_ASPxPopupMnu.Items.Add("RALBETO All Records");
                    menu_item.Name = "RALBETOAllMenuItem";
                    if (showAllRalbetoAndEmailOptions && RALBETOAllParentsVisibleFlag)
                    {
                        menu_item = m_ASPxPopupMnu.Items.Add("RALBETO All Parents");
                        menu_item.Name = "RALBETOAllParentMenuItem";
                    }
                }
                // The query viewer item reads the SQLString extended property of the bound table
                // when clicked.
                if (m_ShowQueryOrProcVisibleFlag)
                {
                    menu_item = m_ASPxPopupMnu.Items.Add("View Grid Query/Stored Proc");
                    menu_item.Name = "ViewGridQueryProcMenuItem";
                    menu_item.BeginGroup = true;
                }
                // The record-count item exists only if a table or array was bound when the menu
                // was built; later bindings just update its text.
                if (BoundDataTable != null)
                {
                    menu_item = m_ASPxPopupMnu.Items.Add(dataTableRowCountString);
                    menu_item.Name = RECORD_COUNT_MENU_ITEM;
                    menu_item.BeginGroup = true;
                }
            }
            // Runs on every load, so the count follows the current data even though items are
            // added only once.
            UpdateRecordCount();
            string oneTimeActionMenuItemsJs = "";
            // For extra items, the generated script tests an object literal such as
            // {'Print':true,'Copy':true}[e.item.name]; a clicked item whose name is listed sets
            // processOnServer false and returns before the shared server handler is called.
            if (OnGetAdditionalPopupMenuItems != null)
            {
                IEnumerable<QUATAVIOGridViewAdditionalPopupMenuItem> quatavioGridViewAdditionalPopupMenuItems = OnGetAdditionalPopupMenuItems();
                // The sequence from the delegate is enumerated for the check, for adding the items
                // and for building the script.
                if (quatavioGridViewAdditionalPopupMenuItems.IAny())
                {
                    foreach (QUATAVIOGridViewAdditionalPopupMenuItem quatavioGridViewAdditionalPopupMenuItem in quatavioGridViewAdditionalPopupMenuItems)
                    {
                        MenuItem mi = m_ASPxPopupMnu.Items.Add(quatavioGridViewAdditionalPopupMenuItem.Text, quatavioGridViewAdditionalPopupMenuItem.Name, quatavioGridViewAdditionalPopupMenuItem.ImageURL, quatavioGridViewAdditionalPopupMenuItem.NavigateURL);
                        mi.BeginGroup = quatavioGridViewAdditionalPopupMenuItem.BeginGroup;
                    }
                    oneTimeActionMenuItemsJs = "\r\n" +
                                               "if ({" +
                                               quatavioGridViewAdditionalPopupMenuItems.Select(m => "'" + m.Name + "':true").IToCsv() +
                                               "}[e.item.name])\r\n" +
                                               "{\r\n" +
                                               "  e.processOnServer = false;\r\n" +
                                               "  return;\r\n" +
                                               "}";
                }
            }
            // Derived from the grid's client name, so the grid's context-menu handler below can
            // address this popup by that name.
            m_ASPxPopupMnu.ClientInstanceName = ClientInstanceName + "ASPXPopupMenu";
            // Doubled braces are escaped braces in String.Format. Placeholder {4} is written
            // without quotes, so the grid's client instance name is passed as a JavaScript
            // identifier, while the event mode names, ID and UniqueID are quoted strings.
            m_ASPxPopupMnu.ClientSideEvents.ItemClick = String.Format
                (
@"
function(s, e) {{
    {7}
    _Syn.OnMenuItemClick(s, e, '{0}', '{1}', '{2}', '{3}', {4}, '{5}', '{6}');
}}", QUATAVIOGridViewArgs.EventMode.TagAll.ToString()
   , QUATAVIOGridViewArgs.EventMode.TagRecord.ToString()
   , QUATAVIOGridViewArgs.EventMode.UnTagAll.ToString()
   , QUATAVIOGridViewArgs.EventMode.UnTagRecord.ToString()
   , ClientInstanceName
   , ID
   , UniqueID
   , oneTimeActionMenuItemsJs);
            // Both the popup and grid names are written unquoted and so must be valid client-side
            // object names; the count placeholder text is passed quoted.
            ClientSideEvents.ContextMenu = String.Format("function(s, e) {{ _Syn.OnClientContextMenu(s, e, {0}, {1}, '{2}'); }}"
                                                            , m_ASPxPopupMnu.ClientInstanceName
                                                            , ClientInstanceName
                                                            , dataTableRowCountString);
            // Points the exporter at this grid; every export later repoints it at the temporary
            // grid created in ExportTo.
            m_AspxGridViewExporter.GridViewID = ID;
            m_AspxGridViewExporter.ExportSelectedRowsOnly = false;
        }
        /// <summary>
        /// Rewrites the record-count item text from the bound row count, for example 42 rows give
        /// "RecordCount: 42". It does nothing until the popup exists, when the menu is off, when
        /// the item was never added or when nothing is bound.
        /// </summary>
        public void UpdateRecordCount()
        {
            if (m_ASPxPopupMnu == null || !m_ShowRightClickMenuFlag)
                return;
            MenuItem menu_item = null;
            menu_item = m_ASPxPopupMnu.Items.FindByName(RECORD_COUNT_MENU_ITEM);
            if (menu_item != null && BoundDataTable != null)
                menu_item.Text = String.Format("RecordCount: {0}", BoundDataTable.Rows.Count);
        }
        /// <summary>
        /// When set, this delegate supplies the table for the visible-column exports instead of the
        /// column filtering below, but only after the empty-data check has passed.
        /// </summary>
        public Func<DataTable> OnExportVisibleDataTableCustom { get; set; }
        /// <summary>
        /// Builds the table for the Excel, PDF and CSV visible exports. It takes
        /// GetExportToExcelDataTable's ordered copy, keeps the id column, the grid's visible
        /// columns and any PrintColumns entries, and returns null after registering a client alert
        /// when there is nothing to export.
        /// </summary>
        private        DataTable GetExportVisibleDataTable()
        {
            if (BoundDataTable == null || BoundDataTable.Rows.Count == 0)
            {
                string alertMsg = string.Empty;
                if (BoundDataTable == null)
                    alertMsg = "'Data export failed as there was no data to export.<br />There was no data bound at the time the export method was executed.'";
                else
                    alertMsg = "'Export failed because there was no data found for the in the selected grid.<br />If you feel this is an error please contact your system administer.'";
                // The alert text is already a quoted JavaScript literal and is passed as the
                // argument of _SynRightClickExportError; the null return makes every ExportTo*
                // method stop early.
                Page.ClientScript.RegisterClientScriptBlock(GetType(), "NoExportData", "_SynRightClickExportError({0})".IFormat(alertMsg), true);
                return null;
            }
            if (OnExportVisibleDataTableCustom != null)
            {
                return OnExportVisibleDataTableCustom();
            }
            // Filled by GetExportToExcelDataTable with the id column and the names of visible
            // columns, then extended from PrintColumns or the PurchaseOrders case.
            HashSet<string> visibleColsArrayList = new HashSet<string>(_stringComparer);
            DataTable exportToExcelDataTable = GetExportToExcelDataTable(visibleColsArrayList);
            // Adds the source name of each PrintColumns entry; "DOB:Birth Date,Name:Student" adds
            // "DOB" and "Name".
            Action<string> addDictionaryColumnsToVisibleArrayList = a => visibleColsArrayList.IAdd(a.Split(',').Select(item => item.Split(':')[0]));
            // Renames each listed column that exists in the export table to the text after its
            // colon, so "DOB:Birth Date" renames DOB to "Birth Date". Every entry must contain a
            // colon, because the second part is always read for columns that exist.
            Action<DataTable, string> setColumnOutputNames        = (a , b) =>
                                                                    {
                                                                        for (int c = 0; c < b.Split(',').Length; c++)
                                                                        {
                                                                            if (a.Columns.IndexOf(b.Split(',')[c].Split(':')[0]) >= 0)
                                                                            {
                                                                                a.Columns[a.Columns.IndexOf(b.Split(',')[c].Split(':')[0])].ColumnName = b.Split(',')[c].Split(':')[1];
                                                                            }
                                                                        }
                                                                    };
            if (PrintColumns != null)
            {
                addDictionaryColumnsToVisibleArrayList(PrintColumns);
                setColumnOutputNames(exportToExcelDataTable, PrintColumns);
            }
            // Only add the visible columns to the export
            else if (exportToExcelDataTable.TableName.IEquals("PurchaseOrders", StringComparison.OrdinalIgnoreCase))
            {
                visibleColsArrayList.Add("OrderNumber");
                visibleColsArrayList.Add("CreditorName");
            }

            // These two columns pass through the removal loop and are then removed from the copy,
            // so they never reach the visible export.
            string[] rmProcNames = new[] { "RestrictedEndDate", "MedicalConditionSeverityDisplayColour" };
            // Walks the bound table's columns and drops from the export table each one that is not
            // in the visible set, where the set ignores case.
            for (int i = 0; i < BoundDataTable.Columns.Count; i++)
            {
                string colName = BoundDataTable.Columns[i].ColumnName;
                if (!visibleColsArrayList.Contains(colName)
                    && exportToExcelDataTable.Columns.IndexOf(colName) >= 0
                    && !rmProcNames.Contains(colName))
                {
                    exportToExcelDataTable.Columns.Remove(colName);
                }
            }

            // The two extra columns are removed from a copy, so the table built by
            // GetExportToExcelDataTable is not changed by this step.
            var visibleDataTable = exportToExcelDataTable.Copy();
            for (int i = 0; i < rmProcNames.Count(); i++)
            {
                if (visibleDataTable.Columns.IndexOf(rmProcNames[i]) >= 0)
                {
                    visibleDataTable.Columns.Remove(rmProcNames[i]);
                }
            }
            return visibleDataTable;
        }
        /// <summary>
        /// Turns an array of objects into a DataTable with one column per public property of the
        /// first element. Nullable properties become columns of their underlying type, because
        /// DataColumn does not accept Nullable types. An empty array gives an empty table.
        /// </summary>
        private DataTable ArrayToDataTable(object[] ArrayInput)
        {
            DataTable Descriptors = new DataTable();
            if (ArrayInput.Length == 0)
                return new DataTable();
            // Every element must have the properties of the first element, because each row reads
            // them by name from its own runtime type.
            PropertyInfo[] properties = ArrayInput[0].GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                if (property.PropertyType.IsGenericType && (property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                {
                    Descriptors.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType));
                }
                else
                {
                    Descriptors.Columns.Add(property.Name, property.PropertyType);
                }
            }
            foreach (object row in ArrayInput)
            {
                DataRow newRow = Descriptors.NewRow();
                for (int i = 0; i < properties.Length; i++)
                {
                    // Reads the property by name through reflection on the row's own type, not
                    // from the PropertyInfo taken from the first element.
                    object val = row.GetType().InvokeMember(properties[i].Name, BindingFlags.GetProperty, null, row, null);
                    if (val != null)
                    {
                        newRow[i] = val;
                    }
                    else
                    {
                        // Nulls in these named properties become 0 or DateTime's default value
                        // instead of DBNull.
                        switch (properties[i].Name)
                        {
                            case "Preference": newRow[i] = 0;break;
                            case "EnrolledToClassDate": newRow[i] = default(DateTime); break;
                            case "StudentElectivePreferencesSeq": newRow[i] = 0; break;
                            case "PortalSubmissionDate": newRow[i] = default(DateTime); break;
                            // Other nulls become "" for string columns and DBNull for the rest.
                            default:newRow[i] = Descriptors.Columns[i].DataType == typeof(string) ? (object)"" : DBNull.Value;break;
                        }
                    }
                }
                Descriptors.Rows.Add(newRow);
            }
            return Descriptors;
        }
        /// <summary>
        /// Runs a menu action by item name, ignoring case. Export items write a file to the
        /// response, email and RALBETO items raise their events, the query item registers a prompt
        /// script, and only the tag items return a value, which is the tag handler's result;
        /// unknown names return null.
        /// </summary>
        private object MenuItemClicked(string aMenuItemName, int aRowNumber)
        {
            object retObj = null;
            switch (aMenuItemName.ToLower())
            {
                case "exportexcelmenuitem":
                    // Visible export: the id column, the visible grid columns and PrintColumns, in
                    // the grid's column order.
                    ExportToExcel(GetExportVisibleDataTable());
                    break;
                case "exportexcelallmenuitem":
                    // A null list of visible columns means GetExportToExcelDataTable records none,
                    // and all columns are exported in the grid's order.
                    ExportToExcel(GetExportToExcelDataTable(null));
                    break;
                case "exportpdfmenuitem":
                    ExportToPDF(GetExportVisibleDataTable());
                    break;
                case "exportcsvmenuitem":
                    ExportToCSV(GetExportVisibleDataTable());
                    break;
                case "ralbetomenuitem":
                    // Single-row actions pass a one-row table copied from BoundDataTable.Rows at
                    // aRowNumber, which is used directly as an index into the bound rows.
                    var singleSmsargs = new QUATAVIOGridViewArgs
                                            {
                                                BoundDataTable     = ReturnRowAsDataTable(aRowNumber),
                                                SelectedRowNumber  = aRowNumber,
                                                Mode = QUATAVIOGridViewArgs.EventMode.RALBETO
                                            };
                    OnRALBETOEvent(this, singleSmsargs );
                    break;
                case "ralbetoparentmenuitem":
                    var singleRalbetoParentsargs = new QUATAVIOGridViewArgs
                                                   {
                                                       BoundDataTable     = ReturnRowAsDataTable(aRowNumber),
                                                       SelectedRowNumber  = aRowNumber,
                                                       Mode = QUATAVIOGridViewArgs.EventMode.RALBETOParent
                                                   };
                    OnRALBETOEvent(this, singleRalbetoParentsargs );
                    break;
                // "All" variants pass the whole bound table and leave SelectedRowNumber at its
                // default.
                case "ralbetoallparentmenuitem":
                    var multiRALBETOParentargs = new QUATAVIOGridViewArgs
                                                 {
                                                     BoundDataTable     = BoundDataTable,
                                                     Mode = QUATAVIOGridViewArgs.EventMode.RALBETOAllParent
                                                 };
                    OnRALBETOEvent(this, multiRALBETOParentargs );
                    break;
                case "ralbetoallmenuitem":
                    var multiSmsargs = new QUATAVIOGridViewArgs
                                           {
                                               BoundDataTable     = BoundDataTable,
                                               Mode = QUATAVIOGridViewArgs.EventMode.RALBETOAll
                                           };
                    OnRALBETOEvent(this, multiSmsargs );
                    break;
                case "emailmenuitem":
                    var singleEmailargs = new QUATAVIOGridViewArgs
                    {
                        BoundDataTable = ReturnRowAsDataTable(aRowNumber),
                        SelectedRowNumber = aRowNumber,
                        Mode = QUATAVIOGridViewArgs.EventMode.Email
                    };
                    OnEmailEvent(this, singleEmailargs );
                    break;
                case "emailparentmenuitem":
                    var singleEmailParentsargs = new QUATAVIOGridViewArgs
                    {
                        BoundDataTable = ReturnRowAsDataTable(aRowNumber),
                        SelectedRowNumber = aRowNumber,
                        Mode = QUATAVIOGridViewArgs.EventMode.EmailParent
                    };
                    OnEmailEvent(this, singleEmailParentsargs );
                    break;
                case "emailallmenuitem":
                    var multiEmailargs = new QUATAVIOGridViewArgs
                    {
                        BoundDataTable = BoundDataTable,
                        Mode = QUATAVIOGridViewArgs.EventMode.EmailAll
                    };
                    OnEmailEvent(this, multiEmailargs );
                    break;
                case "emailallparentmenuitem":
                    var multiEmailParentargs = new QUATAVIOGridViewArgs
                    {
                        BoundDataTable = BoundDataTable,
                        Mode = QUATAVIOGridViewArgs.EventMode.EmailAllParent
                    };
                    OnEmailEvent(this, multiEmailParentargs );
                    break;
                case "viewgridqueryprocmenuitem":
                    // Needs a SQLString extended property on the bound table; the value is
                    // JavaScript-string-encoded before it is placed inside the quoted prompt text.
                    string sqlStr = BoundDataTable.ExtendedProperties["SQLString"].ToString();
                    string script = "<script language=javascript>window.prompt('data:', '" + HttpUtility.JavaScriptStringEncode(sqlStr) + "');</script>";
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ViewProcScript", script);
                    break;
                // Unlike email and RALBETO, the tag actions pass the whole bound table together
                // with the row number and return the handler's result to the callback.
                case "tagrecord":
                    QUATAVIOGridViewArgs tagrecordargs = new QUATAVIOGridViewArgs();
                    tagrecordargs.BoundDataTable    = BoundDataTable;
                    tagrecordargs.SelectedRowNumber = aRowNumber;
                    tagrecordargs.Mode = QUATAVIOGridViewArgs.EventMode.TagRecord;
                    return OnTagEvent(this, tagrecordargs);
                case "tagall":
                    QUATAVIOGridViewArgs tagallargs = new QUATAVIOGridViewArgs();
                    tagallargs.BoundDataTable = BoundDataTable;
                    tagallargs.Mode = QUATAVIOGridViewArgs.EventMode.TagAll;
                    return OnTagEvent(this, tagallargs);
                case "untagrecord":
                    QUATAVIOGridViewArgs untagrecordargs = new QUATAVIOGridViewArgs();
                    untagrecordargs.BoundDataTable = BoundDataTable;
                    untagrecordargs.SelectedRowNumber = aRowNumber;
                    untagrecordargs.Mode = QUATAVIOGridViewArgs.EventMode.UnTagRecord;
                    return OnTagEvent(this, untagrecordargs);
                case "untagall":
                    QUATAVIOGridViewArgs untagallargs = new QUATAVIOGridViewArgs();
                    untagallargs.BoundDataTable = BoundDataTable;
                    untagallargs.Mode = QUATAVIOGridViewArgs.EventMode.UnTagAll;
                    return OnTagEvent(this, untagallargs);
            }
            return retObj;
        }

        /// <summary>
        /// Builds an export copy of the bound data. It picks the id column, copies the table or
        /// only the filtered rows, then walks the grid's visible columns to rename and reorder
        /// them, and moves the id column to the front. Visible names are added to
        /// aVisibleColsArrayList when one is given; null records nothing. Returns null when nothing
        /// is bound.
        /// </summary>
        private DataTable GetExportToExcelDataTable(ICollection<string> aVisibleColsArrayList)
        {
            if (BoundDataTable == null)
                return null;
            string studentIdFieldKey = "";
            Action<string> addStudentId = a =>
                                          {
                                              if (aVisibleColsArrayList != null)
                                                  aVisibleColsArrayList.Add(a);
                                          };
            // Priority list for the id column: the first listed name that the table has wins,
            // ignoring case; a table with both ID and StudentID gives ID. This order differs from
            // _idFieldHierarchyForTag.
            foreach (string typ in new string[]{ "LinkedID", "RelatedID", "DebtorID", "StaffID", "ID", "SchoolStaffCode", "StudentID" })
            {
                if (!string.IsNullOrEmpty(studentIdFieldKey)) break;
                for (int i = 0; i < BoundDataTable.Columns.Count; i++)
                {
                    if (BoundDataTable.Columns[i].ColumnName.ToLower() == typ.ToLower())
                    {
                        // Stores the spelling from the list, not the column's own spelling; the
                        // later lookup by name on the copy still finds it because
                        // DataColumnCollection falls back to a case-insensitive match.
                        studentIdFieldKey = typ;
                        break;
                    }
                }
            }
            if (!string.IsNullOrEmpty(studentIdFieldKey))   addStudentId(studentIdFieldKey);
            DataTable newDT = BoundDataTable.Copy();
            // With a grid filter active, only the rows the grid shows are exported. Building them
            // also selects every row in the grid.
            if (FilterExpression != "")
            {
                var newDT_ = BoundDataTable.Clone();
                Selection.SelectAll();
                for (int i = 0; i < VisibleRowCount; i++)
                {
                    // DataRowView rows are copied by value array; other row objects are copied
                    // property by property, so each property name must match a column of the
                    // cloned table.
                    if (GetRow(i).GetType() == typeof(DataRowView))
                    {
                        DataRow dr_ = (GetRow(i) as DataRowView).Row;
                        newDT_.Rows.Add(dr_.ItemArray);
                    }
                    else
                    {
                        DataRow dr_ = newDT_.NewRow();
                        foreach (PropertyInfo pi_ in GetRow(i).GetType().GetProperties())
                        {
                            object obj = GetRow(i).GetType().GetProperty(pi_.Name).GetValue(GetRow(i));
                            if (obj != null)
                            {
                                dr_[pi_.Name] = obj;
                            }
                            else
                            {
                                dr_[pi_.Name] = System.DBNull.Value;
                            }
                        }
                        newDT_.Rows.Add(dr_);
                    }
                }
                newDT = newDT_;
            }
            // Primary keys are cleared because DataTable refuses to remove a column that belongs
            // to the primary key, and later steps remove and rename columns.
            newDT.PrimaryKey = null;
            Func<string, Func<bool>> containsCol = (colName) => () => newDT.Columns.Contains(colName);
            // Two special layouts are detected by key columns: subject-class results
            // (SubjectClassesSeq) and external test results (StudentExternalTestsSeq).
            var isSubjectClassesSeq = containsCol("SubjectClassesSeq")();
            var isExternalTestsSeq  = containsCol("StudentExternalTestsSeq")();
            // A subject-class grid with placeholder_N visible columns and a SubjectClassResult
            // table in its DataSet is exported as the copied table, without reordering and without
            // recording visible columns beyond the id column.
            if (isSubjectClassesSeq)
            {
                if (this.VisibleColumns.IAny(vc => _RegexPlaceHolder.IsMatch(vc.Name)) 
                    && this.BoundDataTable.DataSet != null 
                    && this.BoundDataTable.DataSet.Tables != null 
                    && this.BoundDataTable.DataSet.Tables.Count > 0)
                {
                    if (this.BoundDataTable.DataSet.Tables.Contains(TPivotTableName.SubjectClassResult.ToString()))
                    {
                        DataTable dataSourceTable = this.BoundDataTable.DataSet.Tables[TPivotTableName.SubjectClassResult.ToString()]; 
                        if (!this.VisibleColumns.Select(vc => _RegexPlaceHolder.Matches(vc.Name))
                                        .Where(m=> m!= null && m.Count>=1 && m[0].Groups != null && m[0].Groups.Count >= 2)
                                        .Select(m => m[0].Groups[1].Value.IToInt())
                                        .IAny())
                        {
                            // Thrown when none of the visible placeholder column names yields a
                            // number.
                            throw new Exception("VisibleColumns.Select(vc => _RegexPlaceHolder.Matches(vc.Name)[0].Groups[1].Value.IToInt()) is empty");
                        }
                        return newDT;
                    }
                }
            }
            { 
                // The loop index is also the target position: each visible column found in the
                // copy is moved to ordinal i, so the copy follows the grid's column order.
                int cnt = this.VisibleColumns.Count;
                for (int i = 0; i < cnt; i++)
                {
                    var columnName = this.VisibleColumns[i].Name;
                    var columnNameLower = columnName.ToLower(); // cache it. So we don't have to call ToLower() twice
                    // "hyperlink" is 9 characters, so "hyperlinkName" maps back to the data column
                    // "Name" when it exists, matching how BindToDataTable names hyperlink columns.
                    if (columnNameLower.StartsWith("hyperlink"))
                    {
                        string colName = columnName.Substring(9);
                        // -- This is for the SWA Portal, for hyperlinked fields (Software generated: in ExportHyperlinks=True mode)
                        if (newDT.Columns.IndexOf(colName) > -1) columnName = colName;
                    }
                    else if (columnNameLower.StartsWith("ignoreexport")) // Ignore the hidden placeholders that are used to import data into the gridview
                    {
                        // Columns named "ignoreexport..." are neither recorded nor moved, so the
                        // visible export removes them.
                        continue;
                    }
                    if (isSubjectClassesSeq)
                    {
                        // Renames "result_N" to N plus the heading_N value of the first row;
                        // "result_12" with heading_12 = "Term 1" becomes "12_Term 1". The renamed
                        // column is recorded under its new name and is not moved.
                        var actionResultMaintRegx = m_RegexResultMaint.Matches(columnName);
                        if (actionResultMaintRegx.Count > 0)
                        {
                            var assessmentName = actionResultMaintRegx[0].Groups[1].Value; 
                            DataRow resultRow = newDT.Rows.Count > 0 ? newDT.Rows[0] : null;
                            var headingColName = "heading_{0}".IFormat(assessmentName);
                            if (resultRow != null && newDT.Columns.Contains(headingColName))
                            {
                                var newColName = "{0}_{1}".IFormat( assessmentName, resultRow[headingColName].IToString());
                                newDT.Columns[columnName].ColumnName = newColName;
                                addStudentId(newColName);
                                continue;
                            }
                        }
                    }
                    if (isExternalTestsSeq)
                    {
                        // For external test columns not yet recorded, the first regex group is put
                        // in front of the caption, the StudentID caption is set to "ID", and the
                        // column is recorded. The table must have a StudentID column.
                        var regexExternalTestAreaSeq = RenvivikCommon.RegexExternalTestAreaSeq.Matches(columnName);
                        if (regexExternalTestAreaSeq.Count > 0 && aVisibleColsArrayList != null && !aVisibleColsArrayList.Contains(columnName))
                        {
                            var area = regexExternalTestAreaSeq[0].Groups[1].Value;
                            newDT.Columns[columnName].Caption = "{0}_{1}".IFormat(area, newDT.Columns[columnName].Caption);
                            addStudentId(columnName);
                            if (newDT.Columns["StudentID"].Caption != "ID")
                                newDT.Columns["StudentID"].Caption = "ID";
                                // This continue runs whether or not the StudentID caption was
                                // changed, so such columns are never moved.
                                continue;
                        }
                    }
                    if (newDT.Columns.IndexOf(columnName) > -1)
                    {
                        // The ordinal is clamped to the last column: with 5 columns and i = 7 the
                        // column goes to position 4.
                        newDT.Columns[columnName].SetOrdinal(Math.Min(i, newDT.Columns.Count - 1));
                        addStudentId(columnName);
                    }
                }
            }
            // Runs after the reordering, so the id column always ends up first.
            if (!string.IsNullOrEmpty(studentIdFieldKey)) newDT.Columns[studentIdFieldKey].SetOrdinal(0);
            newDT.PrimaryKey = null;
            return newDT;
        }

        /// <summary>
        /// Exports through a throwaway grid. It copies the table, drops the excluded columns,
        /// replaces "&lt;br/&gt;" in captions, binds a temporary ASPxGridView whose ID is the file
        /// name, adds it to Controls so the exporter can find it by ID, runs the writer and removes
        /// the grid again in finally.
        /// </summary>
        private void ExportTo(DataTable aDT, Action<string> aOnWriteTo)
        {
            if (aOnWriteTo == null) return;
            if (aDT == null) return;

            string pageName = Path.GetFileName(HttpContext.Current.Request.Url.AbsolutePath);
            // The file name comes from the request path, for example "/stud.aspx" gives "stud",
            // followed by the day of month, hour without a leading zero, minutes and seconds.
            pageName = Path.GetFileNameWithoutExtension(pageName);
            if (string.IsNullOrEmpty(pageName)) pageName = "PelnovioGrid";
            pageName = "{0}_{1}".IFormat(pageName, DateTime.Now.ToString("ddHmmss"));
            // Changes are made to a copy, so exclusions and caption edits do not reach the table
            // passed in.
            using (var dt = aDT.Copy())
            {
                if (!string.IsNullOrWhiteSpace(ExportExcludeColumnNamesCSV))
                {
                    // Comma-separated names, for example "Notes,Photo", with duplicates removed
                    // ignoring case.
                    var colNames = ExportExcludeColumnNamesCSV.ISplit(',').IDistinct(StringComparer.OrdinalIgnoreCase);
                    dt.Columns.IRemove(colNames);
                }
                foreach (DataColumn col in dt.Columns)
                {
                    col.Caption = col.Caption.IReplace("<br/>", " ");
                }
                var gridView = new ASPxGridView { ID = pageName };
                gridView.DataSource = dt;
                // The temporary grid is disposed after the writer runs; finally detaches it from
                // Controls even if writing throws.
                using (gridView)
                {
                    try
                    {
                        gridView.DataBind();
                        Controls.Add(gridView);
                        aOnWriteTo(pageName);
                    }
                    finally
                    {
                        Controls.Remove(gridView);
                    }
                }
            }
        }
        private void ExportToPDF(DataTable aDT)
        {
            if (aDT == null) return;

            ExportTo(aDT, pageName =>
                          {
                              // The exporter is pointed at the temporary grid, which is a child of
                              // this control while the writer runs.
                              m_AspxGridViewExporter.GridViewID = pageName;
                              m_AspxGridViewExporter.WritePdfToResponse();
                          });
        }
        private void ExportToCSV(DataTable aDT)
        {
            if (aDT == null) return;
            ExportTo(aDT, pageName =>
                          {
                              m_AspxGridViewExporter.GridViewID = pageName;
                              m_AspxGridViewExporter.WriteCsvToResponse();
                          });
        }
        private void ExportToExcel(DataTable aDT)
        {
            if (aDT == null) return;
            ExportTo(aDT, pageName =>
                          {
                              m_AspxGridViewExporter.GridViewID = pageName;
                              // Cells are exported as values with hyperlinks and grid lines kept,
                              // the 256-column warning is suppressed, and the sheet is named
                              // "Sheet1".
                              XlsExportOptionsEx xlsExportOptions = new XlsExportOptionsEx();
                              xlsExportOptions.ShowGridLines = true;
                              xlsExportOptions.Suppress256ColumnsWarning = true;
                              xlsExportOptions.TextExportMode = TextExportMode.Value;
                              xlsExportOptions.ExportHyperlinks = true;
                              xlsExportOptions.SheetName = "Sheet1";
                              m_AspxGridViewExporter.WriteXlsToResponse(xlsExportOptions);
                          });
                 // The table passed in is disposed after the response is written.
                 if (aDT != null) aDT.Dispose();
        }
        /// <summary>
        /// Handles a menu click sent as a full postback. The target must split into at least three
        /// parts, starting with "QUATAVIOGridPopupMenu" and ending with this grid's UniqueID, so on
        /// a page with several grids only the clicked one acts. The argument must be an integer row
        /// number; int.Parse throws otherwise.
        /// </summary>
        private void DoMenuClickIfPostBack()
        {
            if (Page.IsPostBack)
            {
                if(!IsRightClickEventFlag) return;

                string[] controlId = Request.Unvalidated[CONTEXT_MENU_EVENTTARGET].Split('|');

                if (controlId.Length < 3 || controlId[0] != "QUATAVIOGridPopupMenu" || controlId[2] != UniqueID)
                    return;

                string rowNumberStr = Request.Unvalidated[CONTEXT_MENU_EVENTARGUMENT];
                MenuItemClicked(controlId[1], int.Parse(rowNumberStr));
            }
        }
        /// <summary>
        /// Creates the exporter and popup menu the first time it is called and reuses them after
        /// that, which lets OnInit, CreateControlHierarchy and OnPreRender each call it without
        /// creating duplicates.
        /// </summary>
        private void SetContextMenuControls()
        {
            if (m_AspxGridViewExporter == null)
            {
                m_AspxGridViewExporter = new ASPxGridViewExporter();
                m_AspxGridViewExporter.ID = ClientID + "ASPXGridViewExporter";
            }
            if (m_ASPxPopupMnu == null)
            {
                m_ASPxPopupMnu = new ASPxPopupMenu();
                m_ASPxPopupMnu.ID = ClientID + "ASPxPopupMenu";
                m_ASPxPopupMnu.Font.Name = "Arial";
                m_ASPxPopupMnu.Font.Size = FontUnit.Parse("11px");
            }
        }
        /// <summary>
        /// Works only for DataTable sources. After updating the record count, it keeps tagging on
        /// only if the data has one of the id columns in _idFieldHierarchyForTag; once false, this
        /// method does not turn it back on.
        /// </summary>
        protected override void OnDataBound(EventArgs e)
        {
            base.OnDataBound(e);
            if (!(DataSource is DataTable)) return;
            DataTable dt = (DataTable) DataSource;
            if (dt == null) return;
            UpdateRecordCount();
            if (dt.Columns == null) return;
            if (dt.Columns.Count <= 0) return;
            if (!TagVisibleFlag) return;
            TagVisibleFlag = _idFieldHierarchyForTag.Intersect(dt.IGetColumnNames(), _stringComparer).IAny();
        }
        /// <summary>
        /// Creates the menu controls early, adds the theme CSS classes and sets the client name
        /// that the client scripts refer to. The callback handler expects
        /// "QUATAVIOGridPopupMenu|itemName|...|rowNumber": it needs at least four parts, does not
        /// check the third, and returns the menu result as text or "".
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            SetContextMenuControls();
            CssClass += " QUATAVIOTheme QUATAVIOGridView";
            ClientInstanceName = UseUniqueClientInstanceName ? ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
            CustomDataCallback += (s, ev) =>
                                  {
                                      if (string.IsNullOrEmpty(ev.Parameters)) return;

                                      string[] controlId = ev.Parameters.Split('|');

                                      if (controlId.Length < 4 || controlId[0] != "QUATAVIOGridPopupMenu") return;

                                      string rowNumberStr = controlId[3];
                                      object retObj = MenuItemClicked(controlId[1], int.Parse(rowNumberStr));
                                      if (retObj == null)
                                          ev.Result = "";
                                      else
                                          ev.Result = retObj.ToString();
                                  };
        }
        /// <summary>
        /// SetupContextMenu must run before DoMenuClickIfPostBack so the menu exists, and
        /// UpdateTaggingData runs last so the client gets the data as it is after any click.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetupContextMenu();
            SettingsText.EmptyHeaders          = " ";
            Settings.ShowGroupPanel            = false;
            StylesPager.Summary.Font.Size      = FontUnit.Smaller;
            DoMenuClickIfPostBack();
            UpdateTaggingData();
        }

        /// <summary>
        /// Sends the SQL string and tag ids to the client. A SQLString on the DataSet replaces one
        /// on the table. The id field is the first match in _idFieldHierarchyForTag. Ids come from
        /// the grid's visible rows, or from all bound rows without duplicates, and are sent as
        /// JSON. It does nothing when no rows are bound, no id column exists or no ids are found.
        /// </summary>
        public void UpdateTaggingData( bool visibleRowsOnly = false )
        {
            if(BoundDataTable == null) return;
            if(!BoundDataTable.Rows.IAny()) return;

            if (BoundDataTable != null && BoundDataTable.ExtendedProperties != null && BoundDataTable.ExtendedProperties.ContainsKey("SQLString"))
            {
                JSProperties[__JSP_SQLString] = BoundDataTable.ExtendedProperties["SQLString"].IToString("");
            }
            if (BoundDataTable.DataSet != null &&
                BoundDataTable.DataSet.ExtendedProperties != null &&
                BoundDataTable.DataSet.ExtendedProperties.ContainsKey("SQLString"))
            {
                JSProperties[__JSP_SQLString] = BoundDataTable.DataSet.ExtendedProperties["SQLString"].IToString("");
            }

            string idField = _idFieldHierarchyForTag.Intersect(BoundDataTable.IGetColumnNames(),_stringComparer).FirstOrDefault(); 
            if(idField.IIsNullOrEmpty()) return;
            
            JSProperties[__JSP_IdForTagsField] = idField;
            string idForTags;
            if (visibleRowsOnly)
            {
                var visibleRows = GetVisibleRows(idField);
                if(!visibleRows.IAny()) return;
                idForTags = string.Format("{0}", visibleRows.IToJSON().ToString() );
            }
            else
            {
                // Values are read as stored in the table, unlike the visible-row path, which turns
                // numeric text into integers.
                var values = BoundDataTable.AsEnumerable().Select(r => r[idField]).Where(id => id != null);
                if(!values.IAny()) return;
                idForTags = values.Distinct().IToJSON().ToString();
            }
            JSProperties[__JSP_IdForTags] = idForTags;
        }

        /// <summary>
        /// Reads columnName from each visible row, in display order, turning values that parse as
        /// integers into ints: "42" becomes 42 and "A7" stays "A7". Every visible row must be a
        /// DataRowView, because each one is cast to it.
        /// </summary>
        public List<object> GetVisibleRows(string columnName ="id")
        {

            List<object> result = new List<object>();
            for (int i = 0; i < VisibleRowCount; i++)
            {
                var stringRowValue = ((DataRowView)GetRow(i)).Row[columnName].ToString();
                int intRowValue;
                if (int.TryParse(stringRowValue, out intRowValue))
                {
                    result.Add(intRowValue);
                }
                else
                {
                    result.Add(stringRowValue);
                }
            }
            return result;
        }

        private void AddClassNameToColumns()
        {
            foreach (var dc in this.VisibleColumns)
            {
                var colName = dc.Name;
                dc.HeaderStyle.CssClass = AppendCssClass(dc.HeaderStyle.CssClass, colName);
                dc.CellStyle.CssClass = AppendCssClass(dc.CellStyle.CssClass, colName);
                dc.FooterCellStyle.CssClass = AppendCssClass(dc.FooterCellStyle.CssClass, colName);
                dc.GroupFooterCellStyle.CssClass = AppendCssClass(dc.GroupFooterCellStyle.CssClass, colName);
            }
        }
        private string AppendCssClass(string cssClass, string columnName)
        {
            return string.IsNullOrEmpty(cssClass)
                       ? columnName
                       : cssClass + " " + columnName;
        }

        /// <summary>
        /// Builds the grid's controls and then, on a right-click postback with both event fields
        /// set, on first load or on a callback, adds the exporter and popup menu as child controls
        /// so their state and client objects are in the tree.
        /// </summary>
        protected override void CreateControlHierarchy()
        {
            base.CreateControlHierarchy();
            UnvalidatedRequestValues formValues = Request.Unvalidated;
            bool isPostBackAndIsRightClickController = Page != null && Page.IsPostBack && !String.IsNullOrEmpty(formValues[CONTEXT_MENU_EVENTTARGET]) && !String.IsNullOrEmpty(formValues[CONTEXT_MENU_EVENTARGUMENT]);
            bool isFirstLoadOrCallback = Page == null || (IsFirstLoad || Page.IsCallback);
            if (isPostBackAndIsRightClickController || isFirstLoadOrCallback)
            {
                SetContextMenuControls();
                Controls.Add(m_AspxGridViewExporter);
                Controls.Add(m_ASPxPopupMnu);
            }
        }

        /// <summary>
        /// Adds the exporter and popup again before rendering, so they are children of the grid on
        /// every request that renders it.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            SetContextMenuControls();
            Controls.Add(m_AspxGridViewExporter);
            Controls.Add(m_ASPxPopupMnu);
        }

        /// <summary>
        /// Applied to ClientInstanceName in SetupContextMenu, which replaces the name OnInit chose.
        /// </summary>
        public string OverrideClientInstanceName { get; set; }

        /// <summary>
        /// Email and RALBETO share a delegate type with no return value, while TagEvent returns a
        /// value to the callback.
        /// </summary>
        public event EmailEventHandler EmailEvent;
        public event EmailEventHandler RALBETOEvent;
        public event TagEventHandler TagEvent;

        protected void OnEmailEvent(object sender, QUATAVIOGridViewArgs e)
        {
            if (EmailEvent != null)
                EmailEvent(sender, e);
        }
        protected void OnRALBETOEvent(object sender, QUATAVIOGridViewArgs e)
        {
            if (RALBETOEvent != null)
                RALBETOEvent(sender, e);
        }
        /// <summary>
        /// Returns null when no handler is attached, which the callback turns into an empty result.
        /// </summary>
        protected object OnTagEvent(object sender, QUATAVIOGridViewArgs e)
        {
            if (TagEvent != null)
                return TagEvent(sender, e);
            return null;
        }

        /// <summary>
        /// Calls aAction for each selected visible row, in display order, and stops at the first
        /// call that returns false.
        /// </summary>
        public void ForSelectedRows(Func<DataRow,bool> aAction)
        {
            if(aAction == null) return;
            for (int i = 0; i < VisibleRowCount; i++)
            {
                if(Selection.IsRowSelected(i))
                    if(!aAction((GetRow(i) as DataRowView).Row )) break;
            }
        }
        /// <summary>
        /// Yields the selected visible rows in display order, then the focused row when it is not
        /// selected, so a focused but unselected row is included last.
        /// </summary>
        public IEnumerable<DataRow> SelectedRows()
        {
            for (int i = 0; i < VisibleRowCount; i++)
            {
                if(Selection.IsRowSelected(i))
                    yield return (GetRow(i) as DataRowView).Row;
            }
            DataRowView fRow = GetRow(FocusedRowIndex) as DataRowView;
            if(fRow != null && !Selection.IsRowSelected(FocusedRowIndex))
                yield return fRow.Row;
        }
        /// <summary>
        /// Calls aAction on every selected visible row, in display order, with no way to stop
        /// early.
        /// </summary>
        public void ForSelectedRows(Action<DataRow> aAction)
        {
            if(aAction == null) return;
            for (int i = 0; i < VisibleRowCount; i++)
            {
                if(Selection.IsRowSelected(i))
                    aAction((GetRow(i) as DataRowView).Row );
            }
        }
        /// <param name="aVisibleColumnNames">{"ColA|Caption|true","ColB|AnotherCaption|true"};</param>
        public void BindToDataTable(DataTable aDataTable, params string[] aVisibleColumnNames)
        {
            // Copies the params array into an ArrayList for the main overload; no names means all
            // table columns with their own names as captions.
            ArrayList newArList = new ArrayList();
            for (int i = 0; i < aVisibleColumnNames.Length; i++)
            {
                newArList.Add(aVisibleColumnNames[i]);
            }
            BindToDataTable(aDataTable, newArList);
        }
        /// <summary>
        /// Binds a DataTable and builds its columns. Tables over 500 rows get pages of 100 rows
        /// with an "All" button. Columns are rebuilt when there are none, when their count differs
        /// from the list, or on a first request that is neither a postback nor a callback;
        /// otherwise the existing columns are kept. Each entry is "name|caption|visible".
        /// </summary>
        public void BindToDataTable(DataTable dataTable,ArrayList aColNameAndCaptionArrayList)
        {
            DataSource = dataTable;
            AutoGenerateColumns = false;

            if (dataTable.Rows.Count > 500)
            {
                SettingsPager.Mode = GridViewPagerMode.ShowPager;
                SettingsPager.PageSize = 100;
                SettingsPager.AllButton.Visible = true;
            }
            else
            {
                SettingsPager.Mode = GridViewPagerMode.ShowAllRecords;
            }
            if (Columns.Count == 0 || Columns.Count != aColNameAndCaptionArrayList.Count || (!Page.IsPostBack && !IsCallback))
            {
                ArrayList colNameArrayList = new ArrayList();
                ArrayList colCaptionArrayList = new ArrayList();
                var visibleArList = new List<bool>();
                if (aColNameAndCaptionArrayList.Count == 0)
                {
                    foreach (DataColumn col in dataTable.Columns)
                    {
                        colNameArrayList.Add(col.ColumnName);
                        colCaptionArrayList.Add(col.ColumnName);
                    }
                }
                else
                {
                    foreach (string colNameCaption in aColNameAndCaptionArrayList)
                    {
                        if (colNameCaption.IndexOf("|") > -1)
                        { //-- If the pipe has been included in the string then splay the 2 word into colname & caption
                            string[] colfacets = colNameCaption.Split('|');
                            colNameArrayList.Add(colfacets[0]);
                            // An empty caption becomes a single space; a missing or blank third
                            // part means visible, and a value that Convert.ToBoolean rejects also
                            // falls back to visible.
                            colCaptionArrayList.Add(String.IsNullOrEmpty(colfacets[1]) ? " " : colfacets[1]);
                            try
                            {
                                visibleArList.Add(colfacets.GetLength(0) < 3 || String.IsNullOrEmpty(colfacets[2].Trim()) || Convert.ToBoolean(colfacets[2].Trim()));
                            }
                            catch
                            {
                                visibleArList.Add(true);
                            }
                        }
                        else
                        {
                            // Entries without a pipe use the name as caption and add no visibility
                            // value.
                            colNameArrayList.Add(colNameCaption);
                            colCaptionArrayList.Add(colNameCaption);
                        }
                    }
                }
                Columns.Clear();
                for (int i = 0; i < colNameArrayList.Count; i++)
                {
                    var colNameStr = colNameArrayList[i].ToString();
                    // The caption is found by the name's first position, so a name listed twice
                    // gets the first entry's caption.
                    var colNameCapt = colCaptionArrayList[colNameArrayList.IndexOf(colNameStr)].ToString();
                    bool showFlag = true;
                    // Columns past the end of the visibility list stay visible.
                    if (visibleArList.Count - 1 >= i) showFlag = visibleArList[i];
                    String PlusHyperlink = "";
                    // Special names are matched by substring. A check-box column also turns on
                    // selecting by row click, and an edit column's caption sets the Edit button
                    // text for the whole grid.
                    if (colNameStr.IndexOf("CheckBoxCommandColumn") > -1)
                    {
                        GridViewCommandColumn newColumn = new GridViewCommandColumn();
                        newColumn.Name = colNameStr;
                        newColumn.ShowSelectCheckbox = true;
                        newColumn.Visible = showFlag;
                        SettingsBehavior.AllowSelectByRowClick = true;
                        Columns.Add(newColumn);
                    }
                    else if (colNameStr.IndexOf("EditCommandColumn") > -1)
                    {
                        GridViewCommandColumn newColumn = new GridViewCommandColumn();
                        newColumn.Name = colNameStr;
                        newColumn.Visible = showFlag;
                        newColumn.ShowEditButton = true;
                        SettingsCommandButton.EditButton.Text = String.IsNullOrEmpty(colNameCapt) ? "Edit" : colNameCapt;
                        Columns.Add(newColumn);
                    }
                    else if (colNameStr.IndexOf("DeleteCommandColumn") > -1)
                    {
                        GridViewCommandColumn newColumn = new GridViewCommandColumn();
                        newColumn.Name = colNameStr;
                        newColumn.ShowDeleteButton = true;
                        Columns.Add(newColumn);
                    }
                    else if (colNameStr.IndexOf("SelectCommandColumn") > -1)
                    {
                        GridViewCommandColumn newColumn = new GridViewCommandColumn();
                        newColumn.Name = colNameStr;
                        newColumn.ShowSelectButton = true;
                        Columns.Add(newColumn);
                    }
                    else if (colNameStr.IndexOf("DateTimeColumn") > -1)
                    {
                        // The "DateTimeColumn" marker is 14 characters and is cut from the front,
                        // so "DateTimeColumnDOB" binds to the field "DOB".
                        GridViewDataDateColumn newColumn = new GridViewDataDateColumn();
                        newColumn.Name = colNameStr;
                        newColumn.FieldName = colNameStr.Substring(14, (colNameStr.Length - 14));
                        Columns.Add(newColumn);
                    }
                    else
                    {
                        GridViewDataColumn newColumn = new GridViewDataColumn();
                        // "hyperlinkName" binds to the field "Name" and keeps the name
                        // "hyperlinkName" when the table has a "Name" column; otherwise the whole
                        // string is the field name.
                        if (colNameStr.Length > 9 && colNameStr.Substring(0, 9).ToLower() == "hyperlink")
                        {
                            string colName2 = colNameStr.Substring(9, colNameStr.Length - 9);
                            // -- This is for the SWA Portal, for hyperlinked fields (Software generated: in ExportHyperlinks=True mode)
                            if (dataTable.Columns.IndexOf(colName2) > -1)
                            {
                                colNameStr = colName2;
                                PlusHyperlink = "hyperlink";
                            }
                        }
                        newColumn.FieldName = colNameStr;
                        newColumn.Name = PlusHyperlink + colNameStr;
                        newColumn.Caption = colNameCapt;
                        newColumn.Visible = showFlag;
                        Columns.Add(newColumn);
                    }
                }
            }
            // Every data column whose name starts with "hyperlink" gets the hyperlink cell
            // template, including columns kept from an earlier binding.
            foreach (GridViewColumn gc in Columns)
            {
                if (gc is GridViewDataColumn && ((GridViewDataColumn)gc).Name.Length > 9 && ((GridViewDataColumn)gc).Name.Substring(0, 9).ToLower() == "hyperlink")
                {
                    ((GridViewDataColumn)gc).DataItemTemplate = new QUATAVIOHyperlinkTemplate();
                }
            }
            // DataBind raises OnDataBound, which updates the record count and may switch tagging
            // off.
            DataBind();
        }
        /// <summary>
        /// Returns a table with the bound schema and one imported copy of the row at rowNumber in
        /// BoundDataTable.Rows; a number outside the rows throws.
        /// </summary>
        public DataTable ReturnRowAsDataTable(int rowNumber)
        {
            DataTable rowTable = BoundDataTable.Clone();
            DataRow row = BoundDataTable.Rows[rowNumber];
            rowTable.ImportRow(row);
            return rowTable;
        }
        /// <summary>
        /// A DataTable source is returned as is. An array source is converted by ArrayToDataTable
        /// into a new table on every read, so changes to that table are not kept; other source
        /// types give null.
        /// </summary>
        public DataTable BoundDataTable
        {
            get
            {
                if (DataSource is DataTable)
                {
                    return DataSource as DataTable;
                }
                if (DataSource != null && DataSource.GetType().IsArray)
                {
                    return ArrayToDataTable(DataSource as object[]);
                } 
                return null;
            }
        }
        public bool ExportVisibleFlag { get; set; }
        /// <summary>
        /// Read by ExportTo for the columns to drop from every export.
        /// </summary>
        public string ExportExcludeColumnNamesCSV { get; set; }
        public bool TagVisibleFlag   { get; set; }
        public bool EmailVisibleFlag      { get { return m_EmailVisibleFlag      ; } set { m_EmailVisibleFlag       = value;} }
        public bool RALBETOVisibleFlag        { get { return m_RALBETOVisibleFlag        ; } set { m_RALBETOVisibleFlag         = value;} }
        public bool ShowQueryOrProcVisibleFlag { get { return m_ShowQueryOrProcVisibleFlag; } set { m_ShowQueryOrProcVisibleFlag = value; } }
        /// <summary>
        /// Index of the only selected visible row; -1 when two or more rows are selected or when
        /// none of the visible rows is selected.
        /// </summary>
        public int RowNumberIfSingleSelection
        {
            get
            {
                int rtnVal = -1;
                if (Selection.Count < 2)
                {
                    for (int i = 0; i < VisibleRowCount; i++)
                    {
                        if (Selection.IsRowSelected(i)) return i;
                    }
                }
                return rtnVal;
            }
        }
        /// <summary>
        /// Selected visible row indexes joined with commas, for example rows 0, 3 and 4 give
        /// "0,3,4"; empty when nothing is selected.
        /// </summary>
        public string SelectedRowsAsCSV
        {
            get
            {
                string retVal = string.Empty;
                for (int i = 0; i < VisibleRowCount; i++)
                {
                    if (Selection.IsRowSelected(i))
                    {
                        if (string.IsNullOrEmpty(retVal))
                        {
                            retVal = i.ToString();
                        }
                        else
                        {
                            retVal = string.Format("{0},{1}", retVal, i.ToString());
                        }
                    }
                }
                return retVal;
            }
        }
        /// <summary>
        /// Casts DataSource to DataTable directly, so it needs a DataTable source; it returns a
        /// table with the same schema holding copies of the selected visible rows.
        /// </summary>
        public DataTable SelectedRowsAsDataTable
        {
            get
            {
                DataTable dt = (DataTable)DataSource;
                DataTable retDT = dt.Clone();
                for (int i = 0; i < VisibleRowCount; i++)
                {
                    if (Selection.IsRowSelected(i))
                    {
                        DataRow dr = (GetRow(i) as DataRowView).Row;
                        retDT.ImportRow(dr);
                    }
                }
                return retDT;
            }
        }
        /// <summary>
        /// Index of the first selected visible row, or -1 when none is selected; the loop counts
        /// from 1 and subtracts one.
        /// </summary>
        public int SelectedSingleRow
        {
            get
            {
                for (int i = 1; i <= VisibleRowCount; i++) if (Selection.IsRowSelected(i - 1))
                    {
                        return i - 1;
                    }
                return -1;
            }
        }
        /// <summary>
        /// Clears every JSProperties entry, including the SQL and tag entries that
        /// UpdateTaggingData sets, before adding the table as JSON and the key field name.
        /// </summary>
        public void SetCpGridViewJsonDataSet(DataTable dt)
        {
            this.JSProperties.Clear();
            this.JSProperties.Add("cpGridViewJsonDataSet", dt.IToJSON());
            this.JSProperties.Add("cpKeyFieldName", this.KeyFieldName);
        }
    }
}
