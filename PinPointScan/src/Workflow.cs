/*
 * A scan destination as stored on disk: one XML file, <name>.xml, in MainForm.WKF_FOLDER. Only
 * the fields that were set are written, and a field missing from the file reads as empty or false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PinPointScan
{
    public class Workflow
    {
        public const string TYPE_FOLDER = "Folder";
        public const string TYPE_EMAIL = "Email";
        public const string TYPE_APP = "Application";

        // element name -> text, for the fields that were set, in the order they were set
        private readonly Dictionary<string, string> m_fields = new Dictionary<string, string>();

        public void setName(string name) { m_fields["Name"] = name; }
        public void setType(string type) { m_fields["Type"] = type; }
        public void setDestPath(string destPath) { m_fields["DestPath"] = destPath; }
        public void setAppPath(string appPath) { m_fields["AppPath"] = appPath; }
        public void setBrowseFolders(bool browseFolders) { SetFlag("BrowseFolders", browseFolders); }
        public void setPromptFileName(bool promptFileName) { SetFlag("PromptFileName", promptFileName); }
        public void setColor(bool color) { SetFlag("Color", color); }
        public void setDesktop(bool desktop) { SetFlag("Desktop", desktop); }
        public void setPaperport(bool paperport) { SetFlag("Paperport", paperport); }

        public string getType() { return GetField("Type"); }
        public string getDestPath() { return GetField("DestPath"); }
        public string getAppPath() { return GetField("AppPath"); }
        public bool getBrowseFolders() { return GetFlag("BrowseFolders"); }
        public bool getPromptFileName() { return GetFlag("PromptFileName"); }
        public bool getColor() { return GetFlag("Color"); }

        /// <summary>
        /// Writes the workflow file, replacing one of the same name; throws when the name was not
        /// set or the file cannot be written.
        /// </summary>
        public void createXML()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Workflow");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> field in m_fields)
            {
                root.AppendChild(doc.CreateElement(field.Key)).InnerText = field.Value;
            }
            doc.Save(GetFilePath(m_fields["Name"]));
        }

        public static Workflow loadWorkflow(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(GetFilePath(name));
            Workflow wkf = new Workflow();
            foreach (XmlNode field in doc.DocumentElement.ChildNodes)
            {
                wkf.m_fields[field.Name] = field.InnerText;
            }
            return wkf;
        }

        public static void DeleteWorkflow(string name)
        {
            File.Delete(GetFilePath(name));
        }

        private static string GetFilePath(string name)
        {
            return Path.Combine(MainForm.WKF_FOLDER, name + ".xml");
        }

        private void SetFlag(string field, bool value)
        {
            m_fields[field] = XmlConvert.ToString(value);
        }

        private bool GetFlag(string field)
        {
            return GetField(field) == XmlConvert.ToString(true);
        }

        private string GetField(string field)
        {
            string value;
            return m_fields.TryGetValue(field, out value) ? value : String.Empty;
        }
    }
}
