/*
 * Pairs a community id with free-text user notes, nothing more.
 */
namespace Renvivik.Model.MedicalActionMessage
{
    public class MedicalActionMessage
    {
        public string communityId { get; set; }
        public string userNotes { get; set; }
    }
}
