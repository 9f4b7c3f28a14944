/*
 * Holds a custom XML part as a GUID string and an XmlDocument, each created lazily on first read:
 * a new GUID when the stored one is null or empty, and an empty document when none is set.
 */
using System;
using System.Xml;
using DevExpress.Spreadsheet;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	public class NativeCustomXmlPart : ICustomXmlPart {
		string guid;
		XmlDocument document;
		public string CustomXmlGuid { 
			get {
				if (string.IsNullOrEmpty(guid))
					guid = Guid.NewGuid().ToString();
				return guid; 
			} 
			set {
				guid = value;
			}
		}
		public XmlDocument CustomXmlPartDocument { 
			get {
				if (document == null)
					document = new XmlDocument();
				return document;
			} 
			set {
				document = value;
			} 
		}
		public bool Equals(ICustomXmlPart item) {
			string obj1 = this.document.InnerXml;
			string obj2 = item.CustomXmlPartDocument.InnerXml; 
			if (obj1.Length == obj2.Length && obj1.GetHashCode() == obj2.GetHashCode())
				return true;
			else
				return false;
		}
	}
}
