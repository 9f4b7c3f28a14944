/*
 * Holds one alert with its category code and message; AlertDateForm and AlertDateTo are nullable,
 * so either end of the date range may be left unset.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityAlert
    {
        public int ID { get; set; }
        
        public string AlertCategoryCode { get; set; }

        public string AlertMessage { get; set; }

        public DateTime? AlertDateForm { get; set; }

        public DateTime? AlertDateTo { get; set; }
    }
}
