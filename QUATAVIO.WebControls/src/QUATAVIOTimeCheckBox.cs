/*
 * Composite control that puts a checkbox and a time text box into a one-row, two-cell table. The
 * children are built lazily through EnsureChildControls, which each bound property calls before
 * reading or writing a child, so both fields exist before use. OnLoad wires the checkbox's client
 * ValueChanged event to call TimeCheckboxClick with the text box's client instance name.
 */
using DevExpress.Web;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using System.Web.UI.WebControls;
using System;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:quatavioTimeCheckBox runat=server></{0}:quatavioTimeCheckBox1>")]
    public class QUATAVIOTimeCheckBox : CompositeControl
    {
        /// <summary>
        /// Check Box
        /// </summary>
        private ASPxCheckBox m_CheckBox;

        /// <summary>
        /// Time control
        /// </summary>
        private ASPxTextBox m_TextBox;

        /// <summary>
        /// Create child controls
        /// </summary>
        protected override void CreateChildControls()
        {
            // Create table
            Table lTable = new Table();

            // Add table to controls
            Controls.Add(lTable);

            // Create 1x2 table
            TableRow lTableRow = new TableRow();
            lTable.Rows.Add(lTableRow);

            // New cells
            TableCell lCheckBoxCell = new TableCell();
            TableCell lTimeCell = new TableCell();

            // Add cells to row
            lTableRow.Cells.Add(lCheckBoxCell);
            lTableRow.Cells.Add(lTimeCell);

            // Set checkbox cell
            m_CheckBox = new ASPxCheckBox();
            lCheckBoxCell.Controls.Add(m_CheckBox);

            // Set time textbox
            m_TextBox = new ASPxTextBox();
            lTimeCell.Controls.Add(m_TextBox);

            base.CreateChildControls();
            // IDs are assigned after the children are placed and derive from this control's ID: ID
            // "Start" gives checkbox_Start and textbox_Start, while a null ID gives checkbox_ and
            // textbox_.
            m_CheckBox.ID = string.Format("checkbox_{0}", ID);
            m_TextBox.ID = string.Format("textbox_{0}", ID);
        }


        /// <summary>
        /// Re create child controls
        /// </summary>
        protected override void RecreateChildControls()
        {
            // This calls only EnsureChildControls, which does nothing once the children exist, so
            // existing children are kept rather than rebuilt.
            EnsureChildControls();
        }

        /// <summary>
        /// On control load event
        /// </summary>
        /// <param name="e">Arguments</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // This guarantees both fields are non-null before they are configured below.
            EnsureChildControls();
            // A client name set earlier is kept; otherwise the text box's ClientID, which reflects
            // its ID and naming container, becomes the name the checkbox handler refers to.
            if (string.IsNullOrEmpty(m_TextBox.ClientInstanceName))
            {
                m_TextBox.ClientInstanceName = m_TextBox.ClientID;
            }
            m_TextBox.CssPostfix = "QUATAVIOTextBox";
            // The client-side API is turned on for both children because the ValueChanged script
            // works with the client objects.
            m_CheckBox.EnableClientSideAPI = true;
            m_TextBox.EnableClientSideAPI = true;
            // Double braces produce literal braces in string.Format; a text box named
            // ctl_textbox_Start yields function(s, e) { TimeCheckboxClick(s, 'ctl_textbox_Start');
            // }.
            m_CheckBox.ClientSideEvents.ValueChanged = string.Format("function(s, e) {{ TimeCheckboxClick(s, '{0}'); }}", m_TextBox.ClientInstanceName);
        }

        /// <summary>
        /// Text box css class
        /// </summary>
        [Category("Internal Controls")]
        [Description("TextBox css class")]
        [DefaultValue("")]
        [Bindable(true)]
        [Localizable(true)]
        public virtual string TextBoxCssClass
        {
            get
            {
                // Each accessor ensures the children first, so a value set from markup or code
                // before CreateChildControls triggers the build instead of failing on a null
                // field.
                EnsureChildControls();
                return m_TextBox.CssClass;
            }
            set
            {
                EnsureChildControls();
                m_TextBox.CssClass = value;
            }
        }

        /// <summary>
        /// Text box width
        /// </summary>
        [Category("Internal Controls")]
        [Description("TextBox width")]
        [DefaultValue("")]
        [Bindable(true)]
        [Localizable(true)]
        public virtual Unit TextboxWidth
        {
            get
            {
                EnsureChildControls();
                return m_TextBox.Width;
            }
            set
            {
                EnsureChildControls();
                m_TextBox.Width = value;
            }
        }

        /// <summary>
        /// Time in text box
        /// </summary>
        [Category("Internal Controls")]
        [Description("Time text")]
        [DefaultValue("")]
        [Bindable(true)]
        [Localizable(true)]
        public virtual string TimeText
        {
            get
            {
                EnsureChildControls();
                return m_TextBox.Text;
            }
            set
            {
                EnsureChildControls();
                m_TextBox.Text = value;
            }
        }

        /// <summary>
        /// Checked
        /// </summary>
        [Category("Internal Controls")]
        [Description("Checked")]
        [DefaultValue(false)]
        [Bindable(true)]
        [Localizable(true)]
        public virtual bool Checked
        {
            get
            {
                EnsureChildControls();
                return m_CheckBox.Checked;
            }
            set
            {
                EnsureChildControls();
                m_CheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Gets text box
        /// </summary>
        public ASPxTextBox TextBox
        {
            // Unlike the properties above, this getter does not call EnsureChildControls, so it
            // returns null until the children have been built.
            get
            {
                return m_TextBox;
            }
        }

        /// <summary>
        /// Gets Check box
        /// </summary>
        public ASPxCheckBox CheckBox
        {
            // Like TextBox, this returns null before the children are built.
            get { return m_CheckBox; }
        }
    }
}
