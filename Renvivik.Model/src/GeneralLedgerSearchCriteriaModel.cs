/*
 * Carries the general ledger search filters, and IsUnset reports whether none of them has been
 * set.
 */
namespace Renvivik.Model
{
    public class GeneralLedgerSearchCriteriaModel : BaseCriteriaModel
    {
        public int Year { get; set; }

        public string Code { get; set; }

        public string CodeSelected { get; set; }

        public string Description { get; set; }

        public string COACode { get; set; }

        public string CostCentre { get; set; }

        public string Division { get; set; }

        public string SubAllocationCode { get; set; }

        public string GovernmentReturnCategory { get; set; }

        public string Active { get; set; }

        public bool IsUnset
        {
            get
            {
                // Only exact defaults count: Year must be 0 and every string null, so Code = ""
                // already makes IsUnset false. Properties inherited from BaseCriteriaModel are not
                // checked.
                return
                    Year == 0 &&
                    Code == null &&
                    CodeSelected == null &&
                    Description == null &&
                    COACode == null &&
                    CostCentre == null &&
                    Division == null &&
                    SubAllocationCode == null &&
                    GovernmentReturnCategory == null &&
                    Active == null
                    ;
            }
        }
    }
}
