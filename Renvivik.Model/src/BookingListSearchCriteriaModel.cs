/*
 * Carries booking-list search filters, with several filters held as comma-separated strings.
 */
using System;

namespace Renvivik.Model
{
    public class BookingListSearchCriteriaModel
    {
        /// <summary>
        /// Both dates are non-nullable and read as DateTime.MinValue until set.
        /// </summary>
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public string ObjectLocationCsv { get; set; }

        public string ObjectTypeCsv { get; set; }

        public string ObjectCategoryCsv { get; set; }

        public string ObjectStatusCsv { get; set; }

        public string BookedByID { get; set; }

        public string GuestName { get; set; }

        public string BookingID { get; set; }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool ShowUnallocatedOnlyFlag { get; set; }

        public string BookingTypeCsv { get; set; }
    }
}
