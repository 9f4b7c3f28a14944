/*
 * Relationship create request holding the related person's ID, a relationship code and four option
 * strings, with no RelationshipSeq.
 */
namespace Renvivik.Model.APIClient
{
    public class spiRelationships_Request
    {
        public int RelatedID { get; set; }
        public string Relationship { get; set; }
        public string UseEmail { get; set; }
        public string UseRALBETO { get; set; }
        public string PortalApproval { get; set; }
        public string NonCommunityRelation { get; set; }
    }
}
