/*
 * Carries booking-calendar search filters through IBookingCalendarSearchCriteriaModel, with
 * several filters passed as comma-separated strings.
 */
using System;
using Renvivik.Attributes;
using Renvivik.Common;
using Renvivik.Interface;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    public class BookingCalendarSearchCriteriaModel : IBookingCalendarSearchCriteriaModel
    {
        /// <summary>
        /// DateFrom and DateTo are non-nullable, so an unset bound reads as DateTime.MinValue, not
        /// null.
        /// </summary>
        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }

        public string ObjectLocationCsv { get; set; }

        public string ObjectTypeCsv { get; set; }

        public string ObjectCategoryCsv { get; set; }

        public bool ShowLocationFlag { get; set; }

        /// <summary>
        /// Unset, this reads as 0.
        /// </summary>
        public int NumberOfObjectsPerPage { get; set; }

        public string SortByOption { get; set; }

        public string ObjectDescription { get; set; }

        public string ObjectBarcode { get; set; }

        public string ObjectSerial { get; set; }

        public string ObjectModel { get; set; }

        public string BookingID { get; set; }

        public int ObjectStatusCsv { get; set; }
    }
}
