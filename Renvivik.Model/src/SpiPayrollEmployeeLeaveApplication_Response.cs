/*
 * Holds an output sequence and an error message string.
 */
namespace Renvivik.Model
{
    public class SpiPayrollEmployeeLeaveApplication_Response
    {
        public int? PayrollEmployeeLeaveApplicationsSeqOut { get; set; }

        public string ErrorMessage { get; set; }
    }
}
