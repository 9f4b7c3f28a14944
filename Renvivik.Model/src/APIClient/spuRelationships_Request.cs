/*
 * Relationship update request: the fields of spiRelationships_Request plus RelationshipSeq, the
 * key that spsRelationships_Response also returns.
 */
namespace Renvivik.Model.APIClient
{
    public class spuRelationships_Request
    {
        public int RelationshipSeq { get; set; }
        public int RelatedID { get; set; }
        public string Relationship { get; set; }
        public string UseEmail { get; set; }
        public string UseRALBETO { get; set; }
        public string PortalApproval { get; set; }
        public string NonCommunityRelation { get; set; }
    }
}
