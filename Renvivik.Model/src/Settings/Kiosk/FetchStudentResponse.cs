/*
 * Describes a student found at the kiosk, with today's authorised absences and peripatetic
 * check-in state.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Settings.Kiosk
{
    public class AuthorisedAbsensesForToday
    {
        /// <summary>
        /// The from and to times are held as plain strings, not DateTime.
        /// </summary>
        public string from { get; set; }

        public string to { get; set; }

        public string reason { get; set; }
    }

    public class PeripateticStatus
    {
        public bool isCheckedIn { get; set; }

        public string location { get; set; }
    }

    public class FetchStudentResponse
    {
        public string identifier { get; set; }

        public string naturalIdentifer { get; set; }

        public string firstName { get; set; }

        public string lastName { get; set; }

        /// <summary>
        /// The @ prefix lets the C# keyword serve as the property name "class".
        /// </summary>
        public string @class { get; set; }

        public bool shouldSignIn { get; set; }

        public IEnumerable<AuthorisedAbsensesForToday> authorisedAbsensesForToday { get; set; }

        public PeripateticStatus peripateticStatus { get; set; }
    }
}
