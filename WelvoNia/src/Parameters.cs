/*
 * Saves a settings object as XML in the directory given by JaldaDex.Config.DataDirectory and reads
 * it back. Saving deletes any existing file, writes the object with DataContractSerializer and
 * returns true or false. Loading reads the same file and falls back to a new default instance on
 * any failure, so callers always get a non-null object. Errors are written to Trace instead of
 * being thrown.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;

namespace WelvoNia
{
    [DataContract(Namespace = "")]
    [XmlRoot]
    public class Parameters
    {
        public static string ParametersFile = "Parameters.xml";

        public static bool SaveParameters(Parameters param)
        {
            FileStream fs = null;

            try
            {
                // The path is a plain string join, so DataDirectory needs a trailing separator;
                // "data/" gives "data/Parameters.xml".
                string ParametersDataFileName = JaldaDex.Config.DataDirectory + ParametersFile;
                if (File.Exists(ParametersDataFileName))
                {
                    File.Delete(ParametersDataFileName);
                }
                fs = new FileStream(ParametersDataFileName, FileMode.Create);
                DataContractSerializer ser = new DataContractSerializer(typeof(Parameters));
                ser.WriteObject(fs, param);
                fs.Close();
                return true;
            }
            catch (Exception ex)
            {
                // On failure the stream is closed and false is returned.
                Trace.WriteLine("SaveParameters error : " + ex.Message + ex.StackTrace );
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return false;
        }



        public static Parameters LoadParameters()
        {
            Parameters param = null;
            FileStream ms = null;

            try
            {
                string ParametersDataFileName = JaldaDex.Config.DataDirectory + ParametersFile;
                // FileMode.Open throws when the file is missing, which goes to the catch and ends
                // in defaults.
                ms = new FileStream(ParametersDataFileName, FileMode.Open);
                DataContractSerializer ser = new DataContractSerializer(typeof(Parameters));
                param = (Parameters)ser.ReadObject(ms);
                ms.Close();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("LoadParameters error : " + ex.Message + ex.StackTrace);
                if (ms != null)
                {
                    ms.Close();
                }
            }

            // Null here means the file was missing or unreadable; the new instance keeps the field
            // defaults "Demo Info" and "ALL".
            if (param == null)
            {
                param = new Parameters();
            }


            return param;
        }


        private string demoInfo = "Demo Info";
        private string demoAll = "ALL";

        /// <summary>
        /// DataMember Order fixes this element's position in the serialized XML, ahead of DemoAll.
        /// </summary>
        [XmlElement]
        [DataMember(Order = 1)]
        public string DemoInfo
        {
            get { return demoInfo; }
            set { demoInfo = value; }
        }

        [DataMember(Order = 2)]
        [XmlElement]
        public string DemoAll
        {
            get { return demoAll; }
            set { demoAll = value; }
        }
    }
}
