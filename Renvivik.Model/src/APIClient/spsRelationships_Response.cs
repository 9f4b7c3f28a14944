/*
 * Relationship read record: RelationshipSeq, the ID and RelatedID pair with _PersonalInfo for each
 * side, and the same relationship code and option strings that the create and update requests
 * send, some joined by descriptions.
 */
namespace Renvivik.Model.APIClient
{
    public class spsRelationships_Response
    {
        public int RelationshipSeq { get; set; }
        public int ID { get; set; }
        public _PersonalInfo PersonalInfo { get; set; }
        public int RelatedID { get; set; }
        public _PersonalInfo RelatedPersonalInfo { get; set; }
        public string Relationship { get; set; }
        public string RelationshipDescription { get; set; }
        public string NonCommunityRelation { get; set; }
        /// <summary>
        /// UseEmail and UseRALBETO each come with a description field, while PortalApproval and
        /// NonCommunityRelation have none.
        /// </summary>
        public string UseEmail { get; set; }
        public string UseEmailDescription { get; set; }
        public string UseRALBETO { get; set; }
        public string UseRALBETODescription { get; set; }
        public string PortalApproval { get; set; }
    }
}
