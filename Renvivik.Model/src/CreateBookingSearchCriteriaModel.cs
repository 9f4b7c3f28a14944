/*
 * Carries booking search input: a date range plus six string filters, each suffixed Csv. It sets
 * no defaults and checks nothing, so DateFrom may come after DateTo.
 */
using System;
using Renvivik.Common;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    public class CreateBookingSearchCriteriaModel
    {
        public DateTime DateFrom { get; set; }
        public DateTime DateTo { get; set; }
        public string ObjectLocationCsv { get; set; }
        public string ObjectTypeCsv { get; set; }
        public string ObjectCategoryCsv { get; set; }
        public string ObjectElementsCsv { get; set; }
        public string ObjectAttributesCsv { get; set; }
        public string ObjectAttributeValuesCsv { get; set; }
    }
}
