/*
 * Finalises and displays the result of an event booking held in Transaction, which SetTransaction
 * must set before Display or Finalise run. Display binds three repeaters from the transaction's
 * ticket, checkbox and text-field dictionaries, and their ItemDataBound handlers write each model
 * into labels. Finalise updates the attendee record, runs the base payment-live step, writes
 * attribute rows for free events with no payment provider, and marks the reserved tickets as paid.
 */
namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using QUATAVIO.WebControls;
    using Renvivik.Extensions;
    using Renvivik.Model;
    using Renvivik.CalnoNor.Manager;
    using Renvivik.Utilities;

    public class UCtrlTransactionResultEvent : UCtrlTransactionResultBase
    {
        #region FIELDS

        /// <summary>
        /// Display, Finalise and GetCommunityCurrentAttendeeModel all dereference this field, so it
        /// must be set first.
        /// </summary>
        public EventTransactionModel Transaction;

        protected PlaceHolder placeholderDisplay;
        protected Label labelInvitee;
        protected PlaceHolder placeholderTickets;
        protected Repeater repeaterTickets;
        protected Repeater repeaterCheckboxes;
        protected Repeater repeaterTextfields;

        #endregion

        #region PAGE EVENTS

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Only data rows are handled, since header, footer and separator rows carry no data item.
        /// </summary>
        protected void repeaterTickets_OnItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            RepeaterItem repeaterItem = e.Item;
            if ((repeaterItem.ItemType == ListItemType.AlternatingItem) ||
                (repeaterItem.ItemType == ListItemType.Item))
            {

                EventAttributeTicketsModel model = repeaterItem.DataItem as EventAttributeTicketsModel;

                // Zero-quantity rows are hidden, yet their labels are still filled.
                if (model.Quantity == 0) { repeaterItem.Visible = false; }

                Label labelDescription = repeaterItem.FindControl("labelDescription") as Label;
                Label labelPrice = repeaterItem.FindControl("labelPrice") as Label;
                Label labelQuantity = repeaterItem.FindControl("labelQuantity") as Label;
                Label labelTotal = repeaterItem.FindControl("labelTotal") as Label;

                labelDescription.Text = model.Description;
                // Prices show two decimals: a unit price of 12.5 and a total of 25 print as 12.50
                // and 25.00.
                labelPrice.Text = model.UnitPrice.ToString("0.00");
                labelTotal.Text = model.TotalCost.ToString("0.00");
                labelQuantity.Text = model.Quantity.IToString();
            }
        }

        protected void repeaterCheckboxes_OnItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            RepeaterItem repeaterItem = e.Item;
            if ((repeaterItem.ItemType == ListItemType.AlternatingItem) ||
                (repeaterItem.ItemType == ListItemType.Item))
            {

                EventAttributeCheckboxModel model = repeaterItem.DataItem as EventAttributeCheckboxModel;

                Label labelFlag = repeaterItem.FindControl("labelCheckboxFlag") as Label;
                Label labelDescription = repeaterItem.FindControl("labelCheckboxDesc") as Label;

                labelDescription.Text = model.Description;

                // The flag is shown as ": True" or ": False" after the description label.
                if (model.Flag) { labelFlag.Text = ": True"; }
                else { labelFlag.Text = ": False"; }

            }
        }

        protected void repeaterTextfields_OnItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            RepeaterItem repeaterItem = e.Item;
            if ((repeaterItem.ItemType == ListItemType.AlternatingItem) ||
                (repeaterItem.ItemType == ListItemType.Item))
            {

                EventAttributeTextfieldModel model = repeaterItem.DataItem as EventAttributeTextfieldModel;

                Label labelDescription = repeaterItem.FindControl("labelDescription") as Label;
                Label labelComment = repeaterItem.FindControl("labelComment") as Label;

                // The description gets a trailing ": ", so "Diet" reads "Diet: " before the
                // comment.
                labelDescription.Text = StringX.IFormat("{0}: ", model.Description);
                labelComment.Text = model.Comment;

            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// The attendee update happens first and is not undone if the base step throws on a failed
        /// payment-live update; in that case the free-event attribute writes and the paid-ticket
        /// update are skipped.
        /// </summary>
        public override void Finalise()
        {
            // Attach the finalised CommunityID to the session Community object
            EventsManager.UpdateCurrentAttendeeDetail(GetCommunityCurrentAttendeeModel());
            base.Finalise();
            // Perform additional logic for FreeAndNoPayment parishes
            if (Transaction.IsFreeAndNoPaymentProvider)
            {
                // UpdateTable repeats this same free-event check internally.
                UpdateTable();
            }
            // Update the reserved tickets table to reflect that tickets are paid
            EventsManager.UpdateTicketsReservedDetailAsPaid(Transaction.CommunityEventsTicketsSeq, Transaction.EventsSeq, Transaction.TicketQuantity);
        }

        public override void Display()
        {
            // Populate the ticket summary display if there are tickets.
            if (Transaction.TicketQuantity > 0)
            {
                // Ticket rows bind only when TicketQuantity is positive and the ticket dictionary
                // has entries; this path needs the dictionary to be non-null whenever
                // TicketQuantity is positive.
                if (Transaction.TicketAttributesList.Values.Count > 0)
                {
                    // The dictionary's values are bound, so rows follow its enumeration order.
                    repeaterTickets.DataSource = Transaction.TicketAttributesList.Values;
                    repeaterTickets.DataBind();
                }
                else 
                { 
                    placeholderTickets.Visible = false;
                }
            }
            else 
            { 
                placeholderTickets.Visible = false;
            }

            // Populate the checkbox attribute summary display
            if (Transaction.CheckboxAttributesList != null)
            {
                // Checkbox and text-field repeaters bind only when their dictionaries exist; an
                // empty dictionary binds and renders no rows.
                repeaterCheckboxes.DataSource = Transaction.CheckboxAttributesList.Values;
                repeaterCheckboxes.DataBind();
            }

            // Populate the selection attribute summary display
            if (Transaction.TextfieldAttributesList != null)
            {
                repeaterTextfields.DataSource = Transaction.TextfieldAttributesList.Values;
                repeaterTextfields.DataBind();
            }

            // Populate the invitee name display
            labelInvitee.Text = Transaction.InviteeName;

            // Make the display visible
            placeholderDisplay.Visible = true;
        }

        public void SetTransaction(EventTransactionModel transaction)
        {
            Transaction = transaction;
        }

        public EventCommunityAttendeeCurrentModel GetCommunityCurrentAttendeeModel()
        {
            // EventComment carries the receipt comment only for free events with no payment
            // provider and is null otherwise.
            EventCommunityAttendeeCurrentModel model = new EventCommunityAttendeeCurrentModel();

            model.ID = Transaction.InviteeID;
            model.EventsSeq = Transaction.EventsSeq;
            model.EventStatusCode = Transaction.EventStatusCodeTable;
            model.EventComment = (Transaction.IsFreeAndNoPaymentProvider) ? Transaction.Receipt.Comment : null;

            return model;
        }

        /// <summary>
        /// Each entry in any of the three dictionaries becomes one UpdateCurrentAttribute call, and
        /// a null dictionary is skipped. Every model sets the event, attribute and community IDs
        /// plus one value: AdditionalQuantity for tickets, Flag for checkboxes, Comment for text
        /// fields.
        /// </summary>
        private void UpdateTable()
        {
            // Write the tickets, checkbox and selection attributes to the current attributes area
            if ((Transaction.IsFreeAndNoPaymentProvider))
            {
                // Update Tickets
                if (Transaction.TicketAttributesList != null)
                {
                    // Ticket entries are sent even when their quantity is 0, giving an
                    // AdditionalQuantity of 0.
                    foreach (KeyValuePair<int, EventAttributeTicketsModel> pair in Transaction.TicketAttributesList)
                    {
                        EventAttributeTicketsModel eventAttributeTicketsModel = pair.Value;

                        EventCommunityAttributeCurrentModel model = new EventCommunityAttributeCurrentModel();
                        model.EventsSeq = Transaction.EventsSeq;
                        model.EventAttributesSeq = eventAttributeTicketsModel.AttributesSeq;
                        model.ID = eventAttributeTicketsModel.CommunityID;
                        model.AdditionalQuantity = eventAttributeTicketsModel.Quantity;
                        EventsManager.UpdateCurrentAttribute(model);
                    }
                }

                // Update Checkboxes
                if (Transaction.CheckboxAttributesList != null)
                {
                    foreach (KeyValuePair<int, EventAttributeCheckboxModel> pair in Transaction.CheckboxAttributesList)
                    {
                        EventAttributeCheckboxModel eventAttributeCheckboxModel = pair.Value;

                        EventCommunityAttributeCurrentModel model = new EventCommunityAttributeCurrentModel();
                        model.EventsSeq = Transaction.EventsSeq;
                        model.EventAttributesSeq = eventAttributeCheckboxModel.AttributesSeq;
                        model.ID = eventAttributeCheckboxModel.CommunityID;
                        model.Flag = eventAttributeCheckboxModel.Flag;
                        EventsManager.UpdateCurrentAttribute(model);
                    }
                }

                // Update selection attributes
                if (Transaction.TextfieldAttributesList != null)
                {
                    foreach (KeyValuePair<int, EventAttributeTextfieldModel> pair in Transaction.TextfieldAttributesList)
                    {
                        EventAttributeTextfieldModel eventAttributeSelectionModel = pair.Value;

                        EventCommunityAttributeCurrentModel model = new EventCommunityAttributeCurrentModel();
                        model.EventsSeq = Transaction.EventsSeq;
                        model.EventAttributesSeq = eventAttributeSelectionModel.AttributesSeq;
                        model.ID = eventAttributeSelectionModel.CommunityID;
                        model.Comment = eventAttributeSelectionModel.Comment;
                        EventsManager.UpdateCurrentAttribute(model);
                    }
                }
            }
        }

        #endregion
    }
}
