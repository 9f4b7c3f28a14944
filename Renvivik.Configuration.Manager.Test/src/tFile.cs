/*
 * Saves a small XML file, then checks that XmlFileManager.Load returns its one child element as a
 * dictionary entry from element name to text.
 */
using Renvivik.Configuration.Manager;
using System.Collections.Generic;
using System.Xml.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Renvivik.Configuration.Manager.Test {
  [TestClass]
  public class tFile {

    [TestMethod]
    public void LoadXmlFile() {
      // This is a relative path, so the file is written to the test's working directory and
      // replaced on each run.
      string filePath = "mock.xml";
      var xDoc = new XDocument(new XElement("CustomSettings",
      new XElement("DatabaseServer", "dbhost.example")));
      xDoc.Save(filePath);
      var settings = new XmlFileManager(filePath).Load();
      CollectionAssert.AreEqual(new Dictionary<string, string>() { {
          "DatabaseServer",
          "dbhost.example"
        }
      }, settings);
    }
  }
}
