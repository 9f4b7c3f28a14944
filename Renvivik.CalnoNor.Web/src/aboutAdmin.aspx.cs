/*
 * Shows an admin summary of the portal configuration. It loads the settings XML file named in the
 * session, adds fixed rows for the file name, user and assembly version, then turns each element
 * into a readable name and value. Password values are decrypted and shown only as asterisks of the
 * same length.
 */
using System;
using Manager = Renvivik.CalnoNor.Manager;
using Utilities = Renvivik.Utilities;
using System.Reflection;
using System.Data;
using System.Xml;

namespace Renvivik.CalnoNor.Web
{
    public partial class aboutAdmin : Renvivik.CalnoNor.Web.AdminBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            RenderSettings();

   
        }
        
        private void RenderSettings()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external resources such as DTDs or entities referenced by the file
            // are not fetched.
            xmlDoc.XmlResolver = null;

            try
            {
                xmlDoc.Load(Manager.SynComPortSessionManager.Model.PortalConfigSettingsRecord.FullFileName);
            }
            catch
            {
                // Any load failure falls back to an empty document, so the fixed rows still
                // display.
                xmlDoc.LoadXml("<customsettings></customsettings>");
            }

            DataTable settings = new DataTable();
            settings.Columns.Add("Name");
            settings.Columns.Add("Description");
            settings.Columns.Add("Value");

            // The fixed rows leave Name empty because they do not come from the XML.
            settings.Rows.Add("","Config File", Manager.SynComPortSessionManager.Model.PortalConfigSettingsRecord.FullFileName);
            settings.Rows.Add("", "User Name", Manager.SynComPortSessionManager.Model.UserLogin);
            settings.Rows.Add("", "User ID", Manager.SynComPortSessionManager.Model.CurrentLoggedInUserID);
            settings.Rows.Add("", "Community Portal Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());


            XmlNodeReader xmlReader = new XmlNodeReader(xmlDoc);

            while (xmlReader.Read())
            {
                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name != "CustomSettings")
                {
                    string name = Utilities.RenvivikStringUtils.PascalCaseToHumanReadable(xmlReader.Name);
                    // ReadString takes the element's text content and moves the reader forward.
                    string value = xmlReader.ReadString();

                    if (xmlReader.Name.ToLower().Contains("password"))
                    {
                        string newString = "";


                        // The decryption routine depends on SingleDatabaseFlag. Whichever is used,
                        // only the length of the result survives the masking below.
                        value = ( Manager.SynComPortSessionManager.Model.PortalConfigSettingsRecord.SingleDatabaseFlag )
                                    ? Renvivik.Utilities.RenvivikEncryptUtils.SynDecrypt(value, "<PORTAL_INI_KEY>") 
                                    : Utilities.RenvivikEncryptUtils.Decrypt(value);

                        for (int i = 0; i < value.Length; i++)
                            newString += "*";

                        value = newString;
                    }
                    settings.Rows.Add(xmlReader.Name, name, value);
                }          
            }

            xmlReader.Close();

            // Only Description and Value are shown; the Name column stays in the table but is not
            // bound.
            configQUATAVIOGridView.BindToDataTable(settings, new string[] { "Description", "Value" });
        }

    }
}
