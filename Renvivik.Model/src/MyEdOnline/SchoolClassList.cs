/*
 * Binds a Classes XML root holding repeated Class elements; SchoolClassList adds a school code.
 */
using System.Xml.Serialization;
using Renvivik.Model.myEdOnline;

namespace Renvivik.Model.MyEdOnline
{
	[XmlRoot("Classes")]
	public class SchoolClasses {
		[XmlElement("Class")]
		public Class[] Classes { get; set; }
	}


	public class SchoolClassList: SchoolClasses
	{
		public string SchoolCode { get; set; }

	}
}
