/*
 * Holds one citizenship or passport entry as settable properties on RenvivikBaseRecord; both
 * passport dates are nullable, so a missing date stays null instead of DateTime.MinValue.
 */
using System;

namespace Renvivik.Model
{
    public class CommunityCitizenshipRecord : RenvivikBaseRecord
    {
        public int CommunityCitizenshipsSeq { get; set; }

        public string CountryCode { get; set; }

        public string NameOnPassport { get; set; }

        public string PassportNo { get; set; }

        public DateTime? PassportIssuedDate { get; set; }

        public DateTime? PassportExpiryDate { get; set; }

        public int SortOrder { get; set; }
    }
}
