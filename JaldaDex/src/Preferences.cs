using System;
using System.IO;
using System.Xml.Serialization;

namespace JaldaDex
{
    /// <summary>
    /// The user's preferences: the objects a new voting slide gets, and the sounds of a vote. One
    /// copy is shared by the program and kept as XML in the data folder. A null sound is off.
    /// </summary>
    [XmlRoot()]
    public class Preferences
    {
        private static Preferences preferences;
        private const string FileName = "Preferences.xml";

        public bool Timer { get; set; }
        public bool Counter { get; set; }
        public bool VoteStatus { get; set; }
        public bool VoteReceived { get; set; }
        public bool RightAnswer { get; set; }
        public bool CorrectNumber { get; set; }
        public bool CorrectPercentage { get; set; }
        public bool NonVoteNumber { get; set; }
        public bool NonVotePercentage { get; set; }
        public bool Average { get; set; }
        public bool Variance { get; set; }
        public bool StdDev { get; set; }
        public bool WeightFactor { get; set; }
        public bool BlueVoteCounter { get; set; }
        public bool RedByopadVoteCounter { get; set; }
        public string DefaultSound { get; set; }
        public string SoundVote { get; set; }
        public string SoundStartVote { get; set; }
        public string SoundStopVote { get; set; }
        public string SoundOpenSlide { get; set; }

        /// <summary>
        /// The shared copy: the saved preferences, or the defaults when none are saved.
        /// </summary>
        public static Preferences getPreferences()
        {
            if (preferences == null)
            {
                preferences = LoadPreferences() ?? new Preferences();
            }
            return preferences;
        }

        /// <summary>
        /// Reads the saved preferences; null when there is no readable file.
        /// </summary>
        public static Preferences LoadPreferences()
        {
            string file = Config.DataDirectory + FileName;
            if (!File.Exists(file))
            {
                return null;
            }
            try
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    return (Preferences)new XmlSerializer(typeof(Preferences)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the shared copy to the data folder.
        /// </summary>
        public static void SavePreferences()
        {
            using (StreamWriter writer = new StreamWriter(Config.DataDirectory + FileName))
            {
                new XmlSerializer(typeof(Preferences)).Serialize(writer, getPreferences());
            }
        }
    }
}
