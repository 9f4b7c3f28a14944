/// <summary>
/// General model for LUStudentIDMapper lookup
/// </summary>
namespace Renvivik.Model
{
    /// <summary>
    /// Lookup row mapping a student ID code to its SynergyMeaning; ActiveFlag marks usable entries.
    /// </summary>
    public class LuStudentIDMapper
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string SynergyMeaning { get; set; }
        public bool ActiveFlag { get; set; }
    }
}
