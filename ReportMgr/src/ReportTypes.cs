/*
 * Holds the list of report types and stores it as XML at Config.DataDirectory plus
 * Config.ReportTypeFile. SaveXml overwrites that file, and LoadXml reads it back. LoadXml opens
 * the file with FileMode.Open, so it throws unless Exists is true.
 */
using System;
using JaldaDex;
using System.Xml;
using System.Xml.Serialization;

namespace ReportMgr
{
    [XmlRoot]
    public class ReportTypes
    {
        /// <summary>
        /// Starts empty rather than null, so a new object serializes with no entries.
        /// </summary>
        private ReportType[] reports = new ReportType[0];

        public static Boolean Exists()
        {
            return System.IO.File.Exists(Config.DataDirectory + Config.ReportTypeFile);
        }

        public static Boolean SaveXml(ReportTypes obj)
        {
            System.IO.TextWriter writer = new System.IO.StreamWriter(Config.DataDirectory + Config.ReportTypeFile);
            XmlSerializer serializer = new XmlSerializer(typeof(ReportTypes));

            serializer.Serialize(writer, obj);
            writer.Close();

            return true;
        }

        public static ReportTypes LoadXml()
        {
            System.IO.FileStream file = new System.IO.FileStream(Config.DataDirectory + Config.ReportTypeFile, System.IO.FileMode.Open);
            XmlSerializer ser = new XmlSerializer(typeof(ReportTypes));
            ReportTypes ss = (ReportTypes)ser.Deserialize(file);
            file.Close();

            return ss;
        }

        /// <summary>
        /// Each array item is written as a repeated ReportType element under the root, with no
        /// wrapping element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ReportType")]
        public ReportType[] ReportTypeList
        {
            get
            {
                return reports;
            }
            set
            {
                reports = value;
            }
        }
    }
}
