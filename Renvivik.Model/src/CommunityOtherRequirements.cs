using System.ComponentModel.DataAnnotations.Schema;


namespace Renvivik.Model
{	
/// <summary>
/// Custom EF model for Events Other Requirements data.
/// </summary>
    public class CommunityOtherRequirements
    {
        /// <summary>
        /// The Other Requirement's ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// The Dietary Requirement code
        /// </summary>
        public string DietaryRequirementCode { get; set; }
        /// <summary>
        /// The Dietary Requirement description
        /// </summary>
        public string DietaryRequirement { get; set; }
        /// <summary>
        /// The Physical Requirement notes
        /// </summary>
        public string PhysicalRequirement { get; set; }
    }
}
