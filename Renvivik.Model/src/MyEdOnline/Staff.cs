using System.Collections.Generic;
using Newtonsoft.Json;


namespace Renvivik.Model.MyEdOnline
{
    /// <summary>
    /// Staff and student people share Person, which holds ID, Name and Email; Staff adds
    /// TeacherFlag, and SchoolStaffList groups staff under a SchoolCode.
    /// </summary>
    public class SchoolStaffList
    {
        public string SchoolCode { get; set; }

        /// <summary>
        /// IEnumerable, so a caller cannot add to it through this type, and it is null until
        /// assigned.
        /// </summary>
        public IEnumerable<Staff> Staff { get; set; }
    }

    public class Person
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }

    public class Staff : Person
    {
        public bool TeacherFlag { get; set; }
    }
}
