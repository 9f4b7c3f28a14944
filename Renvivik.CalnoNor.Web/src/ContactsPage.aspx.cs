/*
 * Builds the contacts tab for the student currently selected in the portal session. Page_Load sets
 * both headings from configuration and adds the configured top HTML. It then calls
 * RenderContactTables, which fetches a data set of up to two tables and writes header, subheading
 * and contact rows into cla_table and oth_table. Each contact row comes from AddNewContact, which
 * uses the configured email mode to decide whether the name links to the portal email page, to a
 * mailto address or to nothing. Any exception on this path hides panel1 and passes its message to
 * ProcessSystemError.
 */
using System;
using System.Data;
using Renvivik.Common.SynComPort;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Extensions;
using Renvivik.Utilities;
using System.Linq;
using System.Web;
using Renvivik.Interface;
using System.Web.UI.WebControls;

namespace Renvivik.CalnoNor.Web
{
    public class ContactsPage : PortalBasePage
    {
        private DataSet contactsDataSet;
        private int UserID;

        protected System.Web.UI.WebControls.Panel panel1;
        protected System.Web.UI.WebControls.Literal customHTMLTopLiteral;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lb_name;
        protected System.Web.UI.WebControls.Table cla_table;
        protected System.Web.UI.HtmlControls.HtmlGenericControl otherContainerTable;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lb_othercontacts_name;
        protected System.Web.UI.WebControls.Table oth_table;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Page_Load writes this value into InnerHtml without encoding, so the value is treated as
        /// markup; the default spells its ampersand as an HTML entity.
        /// </summary>
        public string HeadingClass
        {
            get
            {
                return ConfigManager.GetConfigValue("CommunityPortal|CustomHTML|ContactUs|Heading|Class", "Academic &amp; Co-Curricular").ToString();
            }
        }

        public string HeadingOther
        {
            get
            {
                return ConfigManager.GetConfigValue("CommunityPortal|CustomHTML|ContactUs|Heading|Other", "Other Contacts").ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            lb_name.InnerHtml = HeadingClass;
            lb_othercontacts_name.InnerHtml = HeadingOther;

            try
            {
                contactsDataSet = new DataSet("student_contacts");
                UserID = LoginManager.GetUserID();

                customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.ContactUs);

                // A student ID of zero or below means no student is selected. Throwing here sends
                // control to the catch, which hides the panel instead of rendering empty tables.
                if (SynComPortSessionManager.Model.CurrentStudentID <= 0)
                {
                    throw new Exception("There are no students to display contacts for");
                }

                RenderContactTables();
            }
            catch (Exception ex)
            {
                // Hiding panel1 takes the contact area out of the rendered page when loading
                // fails; only the error message is passed on.
                panel1.Visible = false;
                ProcessSystemError(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Adds a heading row to cla_table that spans both columns. The text is HTML-encoded
        /// because it comes from the data set.
        /// </summary>
        private void AddClassTypeHeader(string hdr)
        {
            TableRow row1 = new TableRow();
            TableCell row1cell1 = new TableCell();

            row1cell1.Text = HttpUtility.HtmlEncode(hdr);
            row1cell1.CssClass = "class_type_cell";
            row1cell1.ColumnSpan = 2;

            row1.Cells.Add(row1cell1);

            cla_table.Rows.Add(row1);
        }

        /// <summary>
        /// Returns a two-cell row with the name on the left and the phone on the right. The name is
        /// linked only when an email is present and the mode is above portalMailOff. Any other mode
        /// above off leaves detailsLink empty, so the name is shown as plain text. The caller adds
        /// the row to a table.
        /// </summary>
        private TableRow AddNewContact(string aID, string aName, string aEmail, string aPhone)
        {
            TableRow row1 = new TableRow();
            TableCell row1cell1 = new TableCell();
            Literal litStaff = new Literal();
            var mode = ConfigManager.GetEmailMode();
            string detailsLink = "";
            string textName = "";
            string encodedName = HttpUtility.HtmlEncode(aName);
            if (!string.IsNullOrEmpty(aEmail) && (mode > (int)ConfigEmailMode.portalMailOff))
            {
                var encryptedEmail = RenvivikEncryptUtils.Encrypt(aEmail);
                // Apostrophes become '!' only in the value sent as tn, so O'Brien travels as
                // O!Brien. The name shown on this page still uses encodedName.
                textName = aName.Replace("'", "!");
                if (mode.IIsIn((int)ConfigEmailMode.portalMailOn, (int)ConfigEmailMode.portalMailAndDirectEmail))
                {
                    // The email goes out encrypted in te and the adjusted name goes out
                    // URL-encoded in tn. The whole URL is then attribute-encoded because it sits
                    // inside a single-quoted href.
                    detailsLink = "<a href='" + HttpUtility.HtmlAttributeEncode(PageManager.FormatPortalUrl("email.aspx?ss=" + ((int)PortalGlobal.PortalTabsEnum.ContactUs).IToString("60") + "&tn=" + HttpUtility.UrlEncode(textName) + "&te=" + encryptedEmail)) + "' class='emailPageIcon'>";
                }
                else if (mode == (int)ConfigEmailMode.directEmailOn)
                {
                    detailsLink = "<a href='" + HttpUtility.HtmlAttributeEncode("mailto:" + aEmail) + "'>";
                }
            }

            string staff_name_open = "&nbsp;&nbsp;&nbsp;&nbsp<span class='gray_lbl'>";
            string staff_name_close = "</span>";

            litStaff.Text = staff_name_open;

            if (!string.IsNullOrEmpty(detailsLink))
            {
                litStaff.Text = staff_name_open + detailsLink;

                if (!string.IsNullOrEmpty(aEmail))
                {
                    // A linked name gets a mail icon before it, and the anchor and span are closed
                    // together.
                    litStaff.Text += "<img src='images/mailgif.gif' border='0' alt='email'>&nbsp;&nbsp;" + encodedName + "</a>" + staff_name_close;
                }
                else
                {
                    litStaff.Text += encodedName + "</a>" + staff_name_close;
                }
            }
            else
            {
                litStaff.Text = staff_name_open + encodedName + staff_name_close;
            }

            row1cell1.Controls.Add(litStaff);
            row1cell1.CssClass = "res_ttl_cell";
            row1cell1.HorizontalAlign = HorizontalAlign.Left;
            row1.Cells.Add(row1cell1);

            row1cell1 = new TableCell();
            row1cell1.CssClass = "res_ttl_cell";
            row1cell1.HorizontalAlign = HorizontalAlign.Right;
            // An empty phone leaves the right cell blank, but the cell is still added. This keeps
            // two cells per contact row, matching the header rows that span two columns.
            if (!String.IsNullOrEmpty(aPhone))
            {
                row1cell1.Text = HttpUtility.HtmlEncode(aPhone);
            }

            row1.Cells.Add(row1cell1);

            return row1;
        }

        /// <summary>
        /// Go through the list of contacts and put them into the two tables
        /// </summary>
        private void RenderContactTables()
        {
            // Takes the first contact whose CommunityID equals the current student. If none
            // matches, indexing the empty list throws and Page_Load's catch hides the panel.
            ContactModel mainContact = SynComPortSessionManager.Model.CurrentPageContactsList.Where(z => z.CommunityID == SynComPortSessionManager.Model.CurrentStudentID).ToList()[0];
            // When the YearLevel query value converts to 0, the student's own year level is the
            // filter. Any other value replaces it; for example, YearLevel=9 passes 9 to
            // GetStudentContacts.
            var classTypeFilter = (PageManager.GetQueryStringValue("YearLevel").IToInt() == 0) ? mainContact.YearLevel : PageManager.GetQueryStringValue("YearLevel").IToInt();

            DataSet dataset = CommunityManager.GetStudentContacts(SynComPortSessionManager.Model.CurrentStudentID, classTypeFilter);
            // Table 0 feeds the class contacts table, and table 1, when present, feeds the
            // other-contacts table.
            DataRowCollection rows = dataset.Tables[0].Rows;
            int rowCount = rows.Count;
            if (rowCount > 0)
            {
                // Grouping compares each row with the previous one, so rows must arrive ordered by
                // Heading. For example, headings A, B, A would print the A header twice.
                string lastCTCode = string.Empty;
                string lastCTName = string.Empty;
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow row = rows[i];
                    string heading = row["Heading"].IToString();
                    string subHeading = row["SubHeading"].IToString();
                    int staffId = row["StaffId"].IToInt();

                    if (lastCTCode != heading)
                    {
                        AddClassTypeHeader(heading);
                    }
                    lastCTCode = heading;

                    // The subheading check does not look at the heading. So rows (Maths, Year 7)
                    // then (Science, Year 7) print a Science header but no second Year 7 row.
                    if (lastCTName != subHeading)
                    {
                        lastCTName = subHeading;

                        TableRow classRow = new TableRow();
                        TableCell classCell = new TableCell();
                        classCell.Text = HttpUtility.HtmlEncode(lastCTName);
                        classCell.CssClass = "res_ttl_cell";
                        classCell.ColumnSpan = 2;

                        classRow.Cells.Add(classCell);
                        cla_table.Rows.Add(classRow);
                    }

                    if (rowCount > 0)
                    {
                        cla_table.Rows.Add(AddNewContact(staffId.ToString(), row["StaffDisplayName"].ToString(), row["StaffContactUsEmailAddress"].ToString(), row["StaffContactUsPhone"].ToString()));
                    }
                }
            }

            // Starts hidden, so the other-contacts section appears only when table 1 exists and
            // has rows.
            otherContainerTable.Visible = false;

            // Check whether there are other contacts
            if (dataset.Tables.Count < 2)
            {
                return;
            }

            rows = dataset.Tables[1].Rows;
            rowCount = rows.Count;
           
            if (rowCount <= 0)
            {
                return;
            }

            otherContainerTable.Visible = true;

            // Unlike the class table, these rows are not grouped: every row gets its own
            // subheading row, followed by its contact row.
            for (int i = 0; i < rowCount; i++)
            {
                DataRow row = rows[i];
                string middlecat = row["SubHeading"].IToString();
                int staffId = row["StaffId"].IToInt();

                TableRow classRow = new TableRow();
                TableCell classCell = new TableCell();
                classCell.Text = HttpUtility.HtmlEncode(middlecat);
                classCell.CssClass = "res_ttl_cell";
                classCell.ColumnSpan = 2;

                classRow.Cells.Add(classCell);
                oth_table.Rows.Add(classRow);

                oth_table.Rows.Add(AddNewContact(staffId.ToString(), row["StaffDisplayName"].ToString(), row["StaffContactUsEmailAddress"].ToString(), row["StaffContactUsPhone"].ToString()));
            }
        }
    }
}
