/*
 * Keeps application settings and a list of user credential records in memory and stores them in an
 * XML file at Constants.Settings.PATH. LoadConfig reads the SETTINGS root, overwriting the serial
 * number, receive period and GOST flag and rebuilding edusers. Save writes the same element layout
 * back, but only for the first user, so edusers must hold at least one entry before Save is
 * called.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Holds one USER element's values; LoadConfig passes an empty string for any child element
    /// that is absent.
    /// </summary>
    class EdUser
    {
        public string login;
        public string password;
        public string SenderInformation;
        public string ParticipantID;
        public string ServerUrl;

        public EdUser(string login, string password, string SenderInformation, string ParticipantID,string ServerUrl)
        {
            this.login = login;
            this.password = password;
            this.SenderInformation = SenderInformation;
            this.ParticipantID = ParticipantID;
            this.ServerUrl = ServerUrl;
        }
    }
    class Config
    {
        public string ECPSerialNum;
        /// <summary>
        /// These defaults stay in effect when the settings file is missing or fails to parse.
        /// </summary>
        public string ReceivePeriod = "2";
        public string GOST2012 = "0";

        public List<EdUser> edusers = new List<EdUser>();
        public static string MED_DATABASE_PATH { get; set; }
        public static string MED_BACKUP_PATH { get; set; }
        public void LoadConfig()
        {
            if (File.Exists(Constants.Settings.PATH))
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.Load(Constants.Settings.PATH);
                if (XmlDoc.ChildNodes.Count > 0)
                {
                    // A missing SETTINGS child makes SelectSingleNode return null and InnerText
                    // throw. The catch then returns silently, so fields assigned before the
                    // failure keep their new values and edusers may be partly filled.
                    try
                    {
                    // Spaces are stripped, so "01 2A" becomes "012A".
                    ECPSerialNum = XmlDoc.SelectSingleNode("SETTINGS/ECPSerialNum").InnerText.Replace(" ", "");
                    ReceivePeriod = XmlDoc.SelectSingleNode("SETTINGS/ReceivePeriod").InnerText;
                    GOST2012 = XmlDoc.SelectSingleNode("SETTINGS/GOST2012").InnerText;
                    
                    edusers.Clear();
                    // Each child of USERS becomes one EdUser, whatever its element name.
                    foreach (XmlNode node in XmlDoc.SelectSingleNode("SETTINGS/USERS").ChildNodes)
                    {
                        edusers.Add(new EdUser(node["LOGIN"]!=null?node["LOGIN"].InnerText:"",
                                               node["PASSWORD"]!=null?node["PASSWORD"].InnerText:"",
                                               node["SENDERINFO"]!=null?node["SENDERINFO"].InnerText:"",
                                               node["PARTIPIANTID"]!=null?node["PARTIPIANTID"].InnerText:"",
                                               node["SERVER"]!=null?node["SERVER"].InnerText:""));
                    }
                    }
                    catch { return; }

                }
            }
        }


        public void Save()
        {
            // The writer replaces any existing file, and disposing it closes the stream.
            using (XmlTextWriter XmlWriter = new XmlTextWriter(Constants.Settings.PATH, Encoding.UTF8))
            {
                XmlWriter.Formatting = Formatting.Indented;
                XmlWriter.WriteStartDocument();
                XmlWriter.WriteStartElement("SETTINGS");
                XmlWriter.WriteElementString("ECPSerialNum", this.ECPSerialNum);
                XmlWriter.WriteElementString("ReceivePeriod", ReceivePeriod);
                XmlWriter.WriteElementString("GOST2012", GOST2012);
                XmlWriter.WriteStartElement("USERS");

                // users
                XmlWriter.WriteStartElement("USER");
                // An empty edusers list throws ArgumentOutOfRangeException here.
                XmlWriter.WriteElementString("LOGIN", this.edusers[0].login);
                XmlWriter.WriteElementString("PASSWORD", this.edusers[0].password);
                XmlWriter.WriteElementString("SENDERINFO", this.edusers[0].SenderInformation);
                XmlWriter.WriteElementString("PARTIPIANTID", this.edusers[0].ParticipantID);
                XmlWriter.WriteElementString("SERVER", this.edusers[0].ServerUrl);

                XmlWriter.WriteEndElement();

                // These two calls close USERS and then the SETTINGS root.
                XmlWriter.WriteEndElement();
                XmlWriter.WriteEndElement(); 
            }
        }

    }
}
