/*
 * Class roster shape for XmlSerializer, holding file, campus and class descriptors plus student
 * and staff id lists. Its namespace is Renvivik.Model.myEdOnline in lower camel case, unlike the
 * other files' Renvivik.Model.MyEdOnline.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Renvivik.Model.myEdOnline
{
    public class Class
    {
        public string FileType { get; set; }
        public string FileYear { get; set; }
        public string CampusCode { get; set; }
        public string ClassCode { get; set; }
        public string ClassDescription { get; set; }

        /// <summary>
        /// Under XmlSerializer, each array entry is written as a Student element, and IsNullable
        /// false means null entries get no xsi:nil element.
        /// </summary>
        [XmlArrayItem("Student", IsNullable = false)]
        public ClassStudent[] StudentList { get; set; }

        [XmlArrayItem("Staff", IsNullable = false)]
        public List<ClassStaff> StaffList { get; set; }
    }

    /// <summary>
    /// XmlRoot takes effect only when ClassStaff is serialized as the top element; inside StaffList
    /// the XmlArrayItem name applies.
    /// </summary>
    [XmlRoot("Staff")]
    public class ClassStaff
    {
        public int ID { get; set; }
    }

    [XmlRoot("Student")]
    public class ClassStudent
    {
        public int ID { get; set; }
    }
}
