/*
 * Pairs a debtor ID with a student ID, both integers defaulting to 0.
 */
namespace Renvivik.Model.Finance
{
    public class DebtorModel
    {
        public int DebtorId { get; set; }
        public int DebtorStudentId { get; set; }
    }
}
