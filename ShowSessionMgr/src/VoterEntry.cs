/*
 * Holds one voter's state for a vote session: identity (id, key, keypad, serial number), scoring,
 * presence and validity flags, joker settings and a free-form table of string properties. Most
 * members are plain get/set pairs. Logic lives in a few places: ToString falls back from the name
 * to the key, and the base channel is read from the attached base station when there is one.
 * SetProperty mirrors three named keys into typed fields, and CompareTo orders entries by id, then
 * by share number. A string extension escapes the five XML special characters.
 */
using System;

namespace ShowSessionMgr
{
    #region VoterEntry
    //----------------------------------------------
    // Informations Voter
    //----------------------------------------------
    [Serializable()]
    public class VoterEntry : IComparable
    {
        /// <summary>
        /// Returns the name when it is non-empty, otherwise the key; for example, with name "" and
        /// key "K7" the result is "K7".
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrEmpty(GetName()))
                return GetName();
            else
                return GetKey();
        }

        //-------------------------------
        // ID
        private int id = -1;

        public void SetId(int id)
        {
            this.id = id;
        }

        public int GetId()
        {
            return this.id;
        }

        //-------------------------------
        // Key
        private String key = "";

        public void SetKey(String key)
        {
            this.key = key;
        }

        public String GetKey()
        {
            return this.key;
        }

        //-------------------------------
        // Keypad
        private int keypadId = -1;

        public void SetKeypadId(int keypadId)
        {
            this.keypadId = keypadId;
        }

        public int GetKeypadId()
        {
            return keypadId;
        }

        //-------------------------------
        // ShareNumber
        private int shareNumber = 0;

        public void SetShareNumber(int shareNumber)
        {
            this.shareNumber = shareNumber;
        }

        public int GetShareNumber()
        {
            return this.shareNumber;
        }

        //-------------------------------
        // BaseStation
        private BaseStationMgr.BaseStationInfo baseStation = null;

        public void SetBaseStationInfo(BaseStationMgr.BaseStationInfo baseStation)
        {
            this.baseStation = baseStation;
        }

        public BaseStationMgr.BaseStationInfo GetBaseStationInfo()
        {
            return this.baseStation;
        }

        /// <summary>
        /// Fallback channel, used only while no base station is attached.
        /// </summary>
        private int channel = -1;

        /// <summary>
        /// The call is ignored once a base station is attached, because GetBaseChannel then reads
        /// the station's channel. A value set before attaching is kept and shows again if the
        /// station is later cleared with null.
        /// </summary>
        public void SetBaseChannel(int channel)
        {
            if (this.baseStation == null)
                this.channel = channel;
        }

        public int GetBaseChannel()
        {
            if (this.baseStation != null)
                return this.baseStation.Channel;
            else
                return this.channel;
        }

        //-------------------------------
        // VoteSession
        private string session = "";
        public string Session
        {
            get { return session; }
            set { session = value; }
        }

        //-------------------------------
        // Properties
        private System.Collections.Hashtable properties = new System.Collections.Hashtable();

        /// <summary>
        /// An empty or null key or value returns before anything is stored, so a property cannot be
        /// cleared through this method. Keys are matched case-sensitively. "ADDING SCORE" = "12"
        /// sets addingScore to 12 and stores "12". "ADDING SCORE" = "abc" makes the conversion
        /// throw, leaves addingScore unchanged and still stores "abc".
        /// </summary>
        public void SetProperty(String key, String value)
        {
            System.Diagnostics.Trace.WriteLine("SetProperty " + key + " : " + value);
            if (String.IsNullOrEmpty(key))
                return;
            if (String.IsNullOrEmpty(value))
                return;
            if (key.Equals("ADDING SCORE"))
            {
                try
                {
                    this.SetAddingScore(Convert.ToInt32(value));
                }
                catch(Exception)
                {
                }
            }
            else if (key.Equals("JOKER CATEGORY"))
            {
                try
                {
                    this.SetJokerCategory(value);
                }
                catch (Exception)
                { }
            }
            else if (key.Equals("NUMBEROFJOKERS"))
            {
                try
                {
                    this.SetNumberOfJoker(Convert.ToInt32(value));
                }
                catch (Exception)
                { }
            }
            // Runs for every accepted key, including the three typed ones, after their conversion
            // has been tried, whether or not it succeeded.
            if (properties.Contains(key))
                properties[key] = value;
            else
                properties.Add(key, value);
        }

        /// <summary>
        /// Returns "" for a missing key or a null value, so callers never get null back. A null key
        /// makes Hashtable.ContainsKey throw ArgumentNullException.
        /// </summary>
        public String GetProperty(String key)
        {
            if (!properties.ContainsKey(key))
                return "";
            if (properties[key] == null)
                return "";
            return (String)properties[key];
        }

        /// <summary>
        /// Orders ascending by id, then by share number. For example, this entry (id 3, share 1)
        /// compared with another (id 3, share 2) gives -1, so this entry sorts first. Any object
        /// that is not a VoterEntry, null included, compares as equal (0).
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is VoterEntry)
            {
                if (((VoterEntry)obj).GetId() > this.GetId())
                    return -1;
                if (((VoterEntry)obj).GetId() < this.GetId())
                    return +1;
                if (((VoterEntry)obj).GetShareNumber() > this.GetShareNumber())
                    return -1;
                if (((VoterEntry)obj).GetShareNumber() < this.GetShareNumber())
                    return +1;
            }
            return 0;
        }

        //-------------------------------
        // Weight
        private int weight = 1;

        public void SetWeight(int weight)
        {
            this.weight = weight;
        }

        public int GetWeight()
        {
            return weight;
        }

        //-------------------------------
        // Score
        private int score = 0;

        public void SetScore(int score)
        {
            this.score = score;
        }

        public int GetScore()
        {
            return score;
        }

        //--------
        private int lastScore = 0;
        public void SetLastScore(int score)
        {
            this.lastScore = score;
        }
        public int GetLastScore()
        {
            return this.lastScore;
        }

        //-------------------------------
        // Name
        private String name = "";

        public String GetName()
        {
            return name;
        }

        public void SetName(String name)
        {
            this.name = name;
        }

        //-------------------------------
        // Present
        private bool present = true;

        public bool GetPresence()
        {
            return present;
        }

        public void SetPresence(bool present)
        {
            this.present = present;
        }

        //-------------------------------
        // Valid
        private bool valid = true;

        public bool GetValid()
        {
            return valid;
        }

        public void SetValid(bool valid)
        {
            this.valid = valid;
        }

        //--------
        private bool eliminate = false;
        public bool GetEliminate()
        {
            return this.eliminate;
        }

        public void SetEliminate(bool eliminate)
        {
            this.eliminate = eliminate;
        }

        //-------------------------------
        // Battery Level
        private int batteryLevel = BaseStationMgr.BaseStationDataReceivedEvent.BATNOLEVEL;

        public void SetBatteryLevel(int batteryLevel)
        {
            this.batteryLevel = batteryLevel;
        }

        public int GetBatteryLevel()
        {
            return batteryLevel;
        }

        // Serialnumber
        private String serialNumber = "";

        public void SetKeypadSerialNumber(String serialNumber)
        {
            this.serialNumber = serialNumber;
        }

        public String GetKeypadSerialNumber()
        {
            return serialNumber;
        }

        //----------------------------------------
        // JOKER

        private int numberOfJoker = 1;

        /// <summary>
        /// Set only through PlayJoker and independent of numberOfJoker; nothing here decrements the
        /// joker count when a joker is played.
        /// </summary>
        private bool hasJokerPlayed = false;

        public bool HasJokerPlayed()
        {
            return hasJokerPlayed;
        }

        public void PlayJoker(bool b)
        {
            hasJokerPlayed = b;
        }

        //-------------------------------
        // JokerCategory
        private String jokerCategory = null;

        public void SetJokerCategory(String cat)
        {
            this.jokerCategory = cat;
        }

        public String GetJokerCategory()
        {
            return jokerCategory;
        }

        //-------------------------------
        // AddingScore
        private int addingScore = 0;

        public void SetAddingScore(int addingScore)
        {
            this.addingScore = addingScore;
        }

        public int GetAddingScore()
        {
            return addingScore;
        }

        /// <summary>
        /// Accumulates onto the current value, whereas SetAddingScore replaces it; 5 followed by
        /// AddAddingScore(3) gives 8.
        /// </summary>
        public void AddAddingScore(int addingScore)
        {
            this.addingScore += addingScore;
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        private bool excludedFromReport = false;

        public bool GetExcludedFromReport()
        {
            return excludedFromReport;
        }

        public void SetExcludedFromReport(bool b)
        {
            excludedFromReport = b;
        }

        public void SetNumberOfJoker(int numberOfJoker)
        {
            this.numberOfJoker = numberOfJoker;
        }

        public int GetNumberOfJoker()
        {
            return numberOfJoker;
        }

        //---------------------
        private String category = "";
        public String GetCategory()
        {
            return this.category;
        }

        public void SetCategory(String category)
        {
            this.category = category;
        }

        //---------------------
        private String proxyVote = "";
        public String GetProxyVote()
        {
            return this.proxyVote;
        }

        public void SetProxyVote(String proxyVote)
        {
            this.proxyVote = proxyVote;
        }

        //---------------------

    }
    #endregion

    public static class XmlTextExtentions
    {
        /// <summary>
        /// Returns null for null input. Otherwise `a&lt;b &amp; "c"` becomes `a&amp;lt;b &amp;amp;
        /// &amp;quot;c&amp;quot;`, and ' becomes &amp;apos;.
        /// </summary>
        public static string RemoveTroubleCharacters(this string inString)
        {
            if (inString == null) return null;

            string newString = inString;
            // Ampersands must be escaped first; done later, the "&" inside "&lt;" and the other
            // entities would be escaped again, e.g. "<" would end up as "&amp;lt;".
            newString = inString.Replace("&", "&amp;");
            newString = newString.Replace("<", "&lt;");
            newString = newString.Replace(">", "&gt;");
            newString = newString.Replace("\"", "&quot;");
            newString = newString.Replace("'", "&apos;");

            return newString;
        }
    }

}
