/*
 * Wraps a button in an AJAX Control Toolkit modal confirmation: clicking the button opens a hidden
 * panel with a header, a message and Ok/Cancel buttons instead of posting back. The child controls
 * are built in the constructor so the text properties can be set before OnInit, which then lays
 * them out in two tables and adds the panel and a ModalPopupExtender under this control. Ok posts
 * back and raises ConfirmButtonClick; Cancel closes the popup on the client through the extender's
 * CancelControlID.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web;
using AjaxControlToolkit;
using Renvivik.Common;


namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:quatavioConfirmButton Text=\"quatavioConfirmButton\" runat=server></{0}:quatavioConfirmButton>")]
    public class QUATAVIOConfirmButton : QUATAVIOButton
    {
		public class ConfirmButtonClickEventArgs : EventArgs
        {
            private ConfirmButton m_ConfirmButton;
            public ConfirmButton ConfirmButton
            {
                get { return m_ConfirmButton; }
                set { m_ConfirmButton = value; }
            }
            public ConfirmButtonClickEventArgs(ConfirmButton button)
            {
                m_ConfirmButton = button;
            }
        }
		public delegate void ConfirmButtonClickEventHandler(object sender, ConfirmButtonClickEventArgs e);
		public delegate void PostbackEventHandler(object sender, EventArgs e);
		public event ConfirmButtonClickEventHandler ConfirmButtonClick;
		public event PostbackEventHandler Postback;

		private Panel m_ModelPanel;
        private Table m_HeaderTable;
        private Table m_ContentTable;
        private QUATAVIOLabel m_LabelHeader;
        private QUATAVIOLabel m_LabelConfirmMessage;
        private QUATAVIOButton m_OkButton;
        private QUATAVIOButton m_CancelButton;
        private ModalPopupExtender m_ModalPopupExtender;

        /// <summary>
        /// Setters write straight to the child buttons and labels made in the constructor; getters
        /// fall back to a default text when the child's text is empty.
        /// </summary>
        public virtual string OkButtonText
        {
            get
            {
	            string s = m_OkButton.Text;
	            if (String.IsNullOrEmpty(s))
	            {
		            s = "Ok";
	            }
                
	            return s;
            }
            set
            {
                m_OkButton.Text = value;
            }
        }
        public string CancelButtonText
        {
            get
            {
	            string cancelText = m_CancelButton.Text;
	            if (String.IsNullOrEmpty(cancelText))
	            {
		            cancelText = "Cancel";
	            }
                
	            return cancelText;
            }
            set
            {
                m_CancelButton.Text = value;
            }
        }
        public string ConfirmMessage
        {
		    get
		    {
			    string s = m_LabelConfirmMessage.Text;
			    if (String.IsNullOrEmpty(s))
			    {
				    s = "Are you sure you want to proceed?";
			    }
			    return s;
		    }
            set { m_LabelConfirmMessage.Text = value; }
        }
        public QUATAVIOButton OkButton
        {
            get { return m_OkButton; }
        }
        public QUATAVIOButton CancelButton
        {
            get { return m_CancelButton; }
        }
        /// <summary>
        /// Every child control exists from construction, so the property setters never hit a null
        /// field even when markup sets them before OnInit.
        /// </summary>
        public QUATAVIOConfirmButton()
		{
			m_ModelPanel = new Panel();
			m_HeaderTable = new Table();
			m_ContentTable = new Table();
			m_LabelHeader = new QUATAVIOLabel();
			m_LabelConfirmMessage = new QUATAVIOLabel();
			m_OkButton = new QUATAVIOButton();
			m_CancelButton = new QUATAVIOButton();
			m_ModalPopupExtender = new ModalPopupExtender();
		}

        protected override void OnInit(EventArgs e)
        {
			base.OnInit(e);
			// With no auto postback the click stays on the client, where the extender targeting
			// this ID opens the popup.
			this.AutoPostBack = false;

			// Child IDs are built from this control's ID so several confirm buttons on one page do
			// not clash, e.g. ID "btnDelete" gives "panelbtnDelete" and "buttonOkbtnDelete".
			m_ModelPanel.ID = "panel" + this.ID;
	        // The panel starts hidden; the extender shows it.
	        m_ModelPanel.Style.Add(HtmlTextWriterStyle.Display, "none");

            // Reads Page.Title, so the control must already sit on a page when OnInit runs.
            m_LabelHeader.Text = this.Page.Title;
			m_LabelConfirmMessage.Text = this.ConfirmMessage;

            m_OkButton.ID = "buttonOk" + this.ID;
            m_OkButton.Width = Unit.Pixel(50);
            m_OkButton.Text = this.OkButtonText;

			m_OkButton.EnableClientSideAPI = true;

            // Subscribed on every OnInit, so the Ok postback finds its handler on each request.
            m_OkButton.Click += m_OkButton_Click;
            //the OkButton should be the first button
            m_OkButton.TabIndex= 1;

            m_CancelButton.ID = "buttonCancel" + this.ID;
            m_CancelButton.Width = Unit.Pixel(50);
            m_CancelButton.Text = this.CancelButtonText;
            m_CancelButton.AutoPostBack = false;
            m_CancelButton.ClientEnabled = true;
			m_CancelButton.TabIndex = 2;
			m_CancelButton.Focus();

			m_HeaderTable.CssClass = "popup_form_header";
            m_HeaderTable.Width = Unit.Pixel(300);
            m_HeaderTable.CellSpacing = 0;
            m_HeaderTable.CellPadding = 5;
            TableRow headerRow1 = new TableRow();
            TableCell headerCell1 = new TableCell();
            headerCell1.Controls.Add(m_LabelHeader);
            headerCell1.ColumnSpan = 2;
            headerRow1.Cells.Add(headerCell1);
            m_HeaderTable.Rows.Add(headerRow1);

            m_ContentTable.CssClass = "popup_form";
            m_ContentTable.Width = Unit.Pixel(300);
            m_ContentTable.CellSpacing = 0;
            m_ContentTable.CellPadding = 5;
            // Row 1 holds the message across all three cells; row 2 has a 175px spacer, then Ok
            // and Cancel, inside the 300px table.
            TableRow row1 = new TableRow();
            TableCell cell1 = new TableCell();
            cell1.ColumnSpan = 3;
            cell1.Controls.Add(this.m_LabelConfirmMessage);
            row1.Cells.Add(cell1);
            TableRow row2 = new TableRow();
            TableCell cell2 = new TableCell();
            cell2.Width = Unit.Pixel(175);
            cell2.Text = "";
            TableCell cell3 = new TableCell();
            cell3.HorizontalAlign = HorizontalAlign.Right;
            cell3.Controls.Add(m_OkButton);
            TableCell cell4 = new TableCell();
            cell4.HorizontalAlign = HorizontalAlign.Right;
            cell4.Controls.Add(m_CancelButton);
            row2.Cells.Add(cell2);
            row2.Cells.Add(cell3);
            row2.Cells.Add(cell4);
            m_ContentTable.Rows.Add(row1);
            m_ContentTable.Rows.Add(row2);

            m_ModelPanel.Controls.Add(m_HeaderTable);
            m_ModelPanel.Controls.Add(m_ContentTable);

            // Replaces the extender made in the constructor, and only this instance is added to
            // Controls, so ShowConfirmDialog takes effect only when called after OnInit.
            m_ModalPopupExtender = new ModalPopupExtender();
            m_ModalPopupExtender.TargetControlID = this.ID;
            m_ModalPopupExtender.CancelControlID = m_CancelButton.ClientID;
            m_ModalPopupExtender.PopupControlID = m_ModelPanel.ID;
            m_ModalPopupExtender.BackgroundCssClass = "modalBackground";

            this.Controls.Add(m_ModelPanel);
            this.Controls.Add(m_ModalPopupExtender);
        }
        public void ShowConfirmDialog()
        {
            m_ModalPopupExtender.Show();
        }
		/// <summary>
		/// Raised only when Ok posts back; handlers receive the OkButton value in the event
		/// arguments.
		/// </summary>
		private void m_OkButton_Click(object sender, EventArgs e)
		{
			if(ConfirmButtonClick != null)
            {
	            ConfirmButtonClick(this, new ConfirmButtonClickEventArgs(ConfirmButton.OkButton));
            }
		}
		/// <summary>
		/// Raises Postback to any subscribers first, then shows the dialog from the server side.
		/// </summary>
		private void QUATAVIOConfirmButton_Click(object sender, EventArgs e)
        {
			//fire the developer post back event

            if(Postback != null)
            {
                Postback(this,e);
            }
            m_ModalPopupExtender.Show();
        }
    }
}
