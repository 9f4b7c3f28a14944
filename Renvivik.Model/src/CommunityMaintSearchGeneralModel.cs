/*
 * Carries the criteria for a general community search as settable properties with no logic. Every
 * criterion except TaggedIDs is a string, so any criterion left unset stays null.
 */
namespace Renvivik.Model
{
    /// <summary>
    /// Item model for CMMCommunityMaintSearchGeneral
    /// </summary>
    public class CommunityMaintSearchGeneralModel
    {
        /// <summary>
        /// The only boolean criterion; it is false unless set.
        /// </summary>
        public bool TaggedIDs { get; set; }
        public string Surname { get; set; }
        public string Preferred { get; set; }
        public string OtherGiven { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string Nationality { get; set; }
        public string Company { get; set; }
        public string BoxPrevSurname { get; set; }
        public string BoxNumberContains { get; set; }
        /// <summary>
        /// Deceased is held as a string rather than a flag, so this type does not fix its allowed
        /// values.
        /// </summary>
        public string Deceased { get; set; }
        public string IDType { get; set; }
        /// <summary>
        /// The sounds-like criteria are separate strings next to Surname, Company and
        /// BoxPrevSurname, not switches on those values.
        /// </summary>
        public string SurnameSoundsLike { get; set; }
        public string Given1 { get; set; }
        public string Gender { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }
        public string CompanySoundsLike { get; set; }
        public string PreSurnameSoundsLike { get; set; }
        public string ParkingSpace { get; set; }
        public string EmailAddress {get; set;} 
    }
}
