/*
 * Holds a list of Delegate objects and saves or loads it as XML through XmlSerializer, under a
 * "root" element with a "Delegates" array of "Delegate" items. The serializer reaches the list
 * only through the Delegates property.
 */
namespace ShowSessionMgr
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Xml.Serialization;

    [XmlRoot("root")]
    public class DelegateInfo
    {
        [XmlArrayItem("Delegate"),
        XmlArray("Delegates")]
        public Delegate[] Delegates
        {
            // Returns a new array on each call, so changing the array leaves the list as it was,
            // but the Delegate objects are shared.
            get
            {
                Delegate[] arr = new Delegate[delegates.Count];
                delegates.CopyTo(arr);
                return arr;
            }
            set
            {
                // Clearing first means null, or an empty array, leaves the list empty.
                delegates.Clear();
                if (value == null)
                    return;
                foreach (Delegate del1 in value)
                    delegates.Add(del1);
            }
        }

        public void addDelegate(Delegate del)
        {
            delegates.Add(del);
        }


        private ArrayList delegates = new ArrayList();

        /// <summary>
        /// Creates or overwrites the file; failures throw, so the result is true whenever the
        /// method returns.
        /// </summary>
        public static bool Save(DelegateInfo delInfo, String filename)
        {

            // set serializer
            TextWriter writer = new StreamWriter(filename);
            XmlSerializer serializer = new XmlSerializer(typeof(DelegateInfo));
            // serialize the information
            serializer.Serialize(writer, delInfo);
            // close file
            writer.Close();

            return true;

        }

        /// <summary>
        /// Returns null when the file is missing or its XML does not deserialize, closing the
        /// stream if it was opened.
        /// </summary>
        public static DelegateInfo Load(String filename)
        {
            // get reader
            DelegateInfo obj = null;
            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Open);
                // set serializer
                XmlSerializer serializer = new XmlSerializer(typeof(DelegateInfo));
                // unserialize the information
                obj = (DelegateInfo)serializer.Deserialize(fs);
                // close file
                fs.Close();
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            // return info
            return obj;


        }
    }
}
