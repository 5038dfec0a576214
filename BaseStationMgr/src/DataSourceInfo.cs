/*
 * Holds the configured base station entries, which LoadXml fills by deserializing the data source
 * file with XmlSerializer; callers read them back as an ArrayList of BaseStationInfo.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace BaseStationMgr
{
    /// <summary>
    /// The base stations configured for this machine, read from Config.DataDirectory + FileName.
    /// </summary>
    [Serializable()]
    public class DataSourceInfo
    {
        public static string FileName = "DataSource.xml";

        private ArrayList baseStations = new ArrayList();

        /// <summary>
        /// Serialized as a BaseStations element with one BaseStation element per BaseStationInfo.
        /// </summary>
        [XmlArray("BaseStations"), XmlArrayItem("BaseStation", typeof(BaseStationInfo))]
        public ArrayList BaseStations
        {
            get { return baseStations; }
            set { baseStations = value; }
        }

        public ArrayList GetBaseStationList()
        {
            return baseStations;
        }

        /// <summary>
        /// With no file there is no station.
        /// </summary>
        public static DataSourceInfo LoadXml()
        {
            // DataDirectory already ends with a separator, so joining the two strings gives the
            // full path.
            string file = JaldaDex.Config.DataDirectory + FileName;
            if (!File.Exists(file))
                return new DataSourceInfo();
            // The stream is closed even when a malformed file makes Deserialize throw, and that
            // exception reaches the caller.
            using (FileStream f = File.OpenRead(file))
            {
                return (DataSourceInfo)new XmlSerializer(typeof(DataSourceInfo)).Deserialize(f);
            }
        }
    }
}
