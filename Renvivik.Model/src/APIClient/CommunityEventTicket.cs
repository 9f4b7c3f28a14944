/*
 * Records a quantity of tickets for one Event on a given ticket date.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityEventTicket
    {
        public Event Event { get; set; }

        public int Quantity { get; set; }

        public DateTime TicketDate { get; set; }
    }
}
