/*
 * Holds a guest's ID, title, preferred name, company, industry and position codes, physical and
 * dietary requirements, and mobile and email contacts.
 */
using Newtonsoft.Json;

namespace Renvivik.Model.APIClient
{
    public class GuestPeronalInfo
    {
        public int GuestID { get; set; }

        public string Title { get; set; }

        public string Preferred { get; set; }

        public string OccupCompany { get; set; }

        public string OccupIndustryCode { get; set; }
        public string OccupPositionCode { get; set; }
        public string PhysicalRequirements { get; set; }

        /// <summary>
        /// Dietary needs are held both as a code and as the free-text field below.
        /// </summary>
        public string DietaryRequirementCode { get; set; }

        public string DietaryRequirements { get; set; }

        public string MobilePhone { get; set; }

        public string Email { get; set; }
    }
}
