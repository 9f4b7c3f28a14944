/*
 * Describes one object booking, with its dates, quantity and status, and checks it through
 * IValidatableObject. Validate reports a start date after the end date and any existing
 * overlapping booking. It caches the result in IsValid.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;

namespace Renvivik.Model.ObjectBooking
{

    public class BookingObjectModel : IValidatableObject
    {
        /// <summary>
        /// Starts true, so IsValid reports true until Validate has run at least once.
        /// </summary>
        private bool _isValid = true;

        [Required]
        public int ObjectNumber { get; set; }

        public int BookedByID { get; set; }

        public int Quantity { get; set; }

        [Required]
        public System.DateTime? DateFrom { get; set; }

        [Required]
        public System.DateTime? DateTo { get; set; }

        public string Comment { get; set; }

        public string StatusCode { get; set; }

        public bool AccommodationFlag { get; set; }

        public bool IsValid { get { return _isValid; } }

        /* legacy properties ported from SCM */
        public int objectBookingsSeq { get; set; }
        public string objectTypeCategoryCodeCsv { get; set; }
        public string objectTypesSeqCsv { get; set; }
        public System.DateTime? bookingDate { get; set; }

        /// <summary>
        /// The ValidationContext's ObjectInstance must be a DataTable of overlapping bookings, not
        /// this model; any other object makes the cast throw InvalidCastException.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> results = new List<ValidationResult>();

            // Compared only when both dates are set; equal dates pass, so a one-day booking is
            // allowed.
            if (DateFrom != null && DateTo != null && DateFrom > DateTo)
            {
                results.Add(new ValidationResult("Start date cannot be greater than end date"));
            }

            // there is a table in validationContext. if there is a row in the data table
            // there is an error ( overlapping bookings ) return a validation error
            if (((DataTable)validationContext.ObjectInstance).Rows.Count > 0)
                results.Add(new ValidationResult("There is an existing booking in the selected time slot."));

            // Set from this call alone, so a later clean Validate clears an earlier failure.
            _isValid = (results.Count == 0);

            return results;
        }

        public bool IsAllowUserEditOwnBooking {get;set;}
    }
}
