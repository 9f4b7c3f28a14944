/*
 * Extends absCommunityCommunication with a primary-only value held as an int, an optional created
 * date and a notify mobile phone.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityCommunicationCurrent : absCommunityCommunication
    {
        public int PrimaryOnlyFlag { get; set; }

        public DateTime? CommunicationCreatedDate { get; set; }

        public string NotifyMobilePhone { get; set; }
    }
}
