/*
 * Carries the date range and comma-separated location, type and category filters for a booking
 * availability search, behind its interface.
 */
using System;
using Renvivik.Interface;

namespace Renvivik.Model
{
    public class BookingAvailabilitySearchCriteriaModel : IBookingAvailabilitySearchCriteriaModel
    {
        public DateTime DateFrom { set; get; }
        public DateTime DateTo { set; get; }
        public string ObjectLocationCsv { set; get; }
        public string ObjectTypeCsv { set; get; }
        public string ObjectCategoryCsv { set; get; }
    }
}
