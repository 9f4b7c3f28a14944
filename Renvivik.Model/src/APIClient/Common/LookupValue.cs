namespace Renvivik.Model.APIClient.Common
{
    /// <summary>
    /// A code with its description, as the API returns coded fields.
    /// </summary>
    public class LookupValue
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The class a class-list response is about.
    /// </summary>
    public class ClassInfo
    {
        public int SubjectClassesSeq { get; set; }
        public int FileYear { get; set; }
        public int FileSemester { get; set; }
        public LookupValue FileType { get; set; }
        public LookupValue ClassCampus { get; set; }
        public string ClassCode { get; set; }
        public string ClassCodeDescription { get; set; }
    }

    /// <summary>
    /// A person's ID and names.
    /// </summary>
    public class GeneralPersonalInfo
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string Surname { get; set; }
        public string Given1 { get; set; }
        public string Preferred { get; set; }
    }

    /// <summary>
    /// A student's ID and names with the year level.
    /// </summary>
    public class GeneralPersonalInfoWithYearLevel : GeneralPersonalInfo
    {
        public string YearLevel { get; set; }
    }
}
