/*
 * Holds one payroll leave application, with every value-typed member nullable.
 */
using System;

namespace Renvivik.Model
{
    public class SpiPayrollEmployeeLeaveApplication
    {
        /// <summary>
        /// Null, rather than 0, marks an unset sequence, ID or approver.
        /// </summary>
        public int? PayrollEmployeeLeaveApplicationsSeq { get; set; }

        public int? ID { get; set; }

        public string LeaveCode { get; set; }

        public DateTime? LeaveDateStart { get; set; }

        public DateTime? LeaveDateReturn { get; set; }

        /// <summary>
        /// Units is a nullable decimal, so fractional amounts are kept exactly.
        /// </summary>
        public decimal? Units { get; set; }

        public string LeaveUnitsCode { get; set; }

        public string LeaveComment { get; set; }

        public string LeaveStatusCode { get; set; }

        public string RejectReason { get; set; }

        public int? ApproverID { get; set; }

        public string LeaveSubCategoryCode { get; set; }
    }
}
