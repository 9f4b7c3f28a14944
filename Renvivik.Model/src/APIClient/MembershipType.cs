/*
 * Identifies a membership type by its integer sequence only.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class MembershipType
    {
        public int MembershipTypeSeq { get; set; }
    }
}
