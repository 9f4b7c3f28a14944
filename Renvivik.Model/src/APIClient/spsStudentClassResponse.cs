/*
 * Class enrolment response: one class's ClassInfo and a list of StudentClass entries with personal
 * info, dates, lookups and unit counts.
 */
using Renvivik.Model.APIClient.Common;
using System.Collections.Generic;

namespace Renvivik.Model.APIClient
{
    public class spsStudentClassResponse
    {
        public ClassInfo ClassInfo { get; set; }

        public List<StudentClass> StudentClassInfos { get; set; }
    }

    public class StudentClass
    {
        public GeneralPersonalInfo StudentInfo { get; set; }

        /// <summary>
        /// StartDate and StopDate are strings, so no date format is checked or parsed here.
        /// </summary>
        public string StartDate { get; set; }

        public string StopDate { get; set; }

        public bool AssessableFlag { get; set; }

        public LookupValue ClassStatus { get; set; }

        public LookupValue PTIRequest { get; set; }

        public LookupValue FocusArea { get; set; }

        public LookupValue Course { get; set; }

        public int DefaultUnits { get; set; }

        public int UnitsAdjustment { get; set; }

        /// <summary>
        /// UnitsTotal is stored, not computed: DefaultUnits 4 with UnitsAdjustment -1 leaves
        /// UnitsTotal at whatever value was sent.
        /// </summary>
        public int UnitsTotal { get; set; }

        public bool ResultsCopiedFlag { get; set; }
 
        public string Comment { get; set; }
    }
}
