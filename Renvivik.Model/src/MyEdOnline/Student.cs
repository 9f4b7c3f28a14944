/*
 * Groups Student entries under a SchoolCode; Student adds nothing to Person, so it carries only
 * ID, Name and Email.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Renvivik.Model.MyEdOnline
{
    public class SchoolStudentList
    {
        public string SchoolCode { get; set; }

        public IEnumerable<Student> Students { get; set; }
    }
    public class Student : Person {}
}
