/*
 * Persists a list of ByopadSession records as JSON in one fixed file under the configured data
 * directory, using Newtonsoft.Json. SaveJson serializes the whole object and overwrites the file,
 * returning false after tracing any error. LoadJson reads and deserializes that file, returning
 * null when it is missing, unreadable or not valid JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace BaseStationMgr
{
    public class ByopadSessions
    {
        private static string filename = "ByopadSessions.json";
        public List<ByopadSession> Sessions { get; set; }

        public static bool SaveJson(ByopadSessions data)
        {
            try
            {
                string json = JsonConvert.SerializeObject(data);

                // The file name is appended to the directory string as it stands, so the directory
                // setting has to end with a path separator.
                System.IO.File.WriteAllText(JaldaDex.Config.DataDirectory + filename, json);
                 
                return true;
            }
            catch (System.Exception ex)
            {                
                System.Diagnostics.Trace.WriteLine("Save ByopadSessions Json error " + ex.Message);
            }
            return false;
        }

        public static ByopadSessions LoadJson()
        {
            ByopadSessions byopadSessions = null;

            try
            {
                string json = System.IO.File.ReadAllText(JaldaDex.Config.DataDirectory + filename);

                byopadSessions = JsonConvert.DeserializeObject<ByopadSessions>(json);

            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Load ByopadSessions Json error " + ex.Message);
            }
            return byopadSessions;
            
        }
    }
}
