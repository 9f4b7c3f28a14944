/*
 * Reads and writes a flat settings file whose CustomSettings root holds one child element per
 * setting, converting it to and from a string dictionary keyed by element name. It can also copy
 * the file into an XmlBackup folder beside it. The path is fixed at construction and shared by
 * every instance method. The static Load overload works on an in-memory document instead, such as
 * the one ServiceSuiteHelper.ConvertOldServiceSuiteConfig returns.
 */
using Renvivik.Configuration.Manager.Interfaces;
using Renvivik.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Renvivik.Configuration.Manager
{
    public class XmlFileManager : IFile
    {
        private string path;

        public XmlFileManager(string filePath)
        {
            this.path = filePath;
        }

        /// <summary>
        /// This method parses an xml node and returns a dictionary representation of the node and its children nodes. I.e:
        /// <?xml version="1.0" encoding="utf-8" ?>
        /// <CustomSettings>
        ///    <AuthenticationMode>Sql</AuthenticationMode>
        /// </CustomSettings> -> Dictionary<"AuthenticationMode", "Sql">
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> Load()
        {
            var xDoc = new XmlDocument();
            try
            {
                // A missing file is not an error: the document stays empty and the result is an
                // empty dictionary.
                if (File.Exists(path))
                    xDoc.Load(path);
            }
            catch(Exception ex)
            {
                // Malformed XML or read failures surface only as this generic message; the
                // original exception is not attached.
                throw new Exception("Unable to read file from path.");
            }
            return ConvertXDocToDictionary(xDoc);
        }

        public static Dictionary<string, string> Load(XDocument xDoc)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xDoc.Document.ToString());
            return ConvertXDocToDictionary(xmlDoc);
        }

        private static Dictionary<string, string> ConvertXDocToDictionary(XmlDocument xDoc)
        {
            // Only direct children of CustomSettings count, each value is the concatenated text of
            // everything inside that child, and ToDictionary throws ArgumentException if two
            // children share a name.
            return xDoc.SelectNodes("/CustomSettings/*").Cast<XmlNode>().ToDictionary(n => n.Name, n => n.InnerText);
        }

        public void Backup()
        {
            // User.config, for instance, becomes UserBackup<yyyyMMddHHmmss>.config. File.Copy
            // below does not overwrite, so two backups within the same second throw IOException.
            string filename = StringX.IFormat("{0}Backup{1}{2}", new object[] { Path.GetFileNameWithoutExtension(path), DateTime.Now.ToString("yyyyMMddHHmmss"), Path.GetExtension(path) });
            string folder = StringX.IFormat(@"{0}\XmlBackup", new object[] { GetDirectory() });

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }

            File.Copy(path, StringX.IFormat(@"{0}\{1}", new object[] { folder, filename }));
        }

        public void Save(Dictionary<string, string> values)
        {
            var writingSettings = new XmlWriterSettings();
            writingSettings.Indent = true;
            // XmlWriter.Create rewrites the whole file, so settings absent from values are lost;
            // elements follow the dictionary's enumeration order.
            using (XmlWriter writer = XmlWriter.Create(path, writingSettings))
            {
                writer.WriteStartElement("CustomSettings");

                var key = "";
                var value = "";

                foreach (var item in values)
                {
                    key = ObjectX.IToString(item.Key, "");
                    value = ObjectX.IToString(item.Value, "");

                    writer.WriteElementString(key, value);
                }

                writer.WriteEndElement();
            }
        }

        /// I.e. "c:\Data\Auckland\LandClassificationMap.csv" will return "c:\Data\Auckland"
        public string GetDirectory()
        {
            return ObjectX.IToString(Path.GetDirectoryName(path), "");
        }

        /// I.e. "c:\Data\Auckland\LandClassificationMap.csv" will return "LandClassificationMap.csv"
        public string GetFileName()
        {
            return ObjectX.IToString(Path.GetFileName(path), "");
        }
    }
}
