/*
 * Holds the settings for one base station as a property bag saved and loaded through XML
 * serialization, data-contract serialization and, through [Serializable], binary serialization of
 * its fields. Almost every property just reads and writes one private field. The few with logic
 * build display text or a derived count. ToString turns Channel and Type into a label such as
 * CH007 (IQ), and TypeString and GetTypeString give a readable type name. getNumberOfKeypads
 * derives a keypad count from the Range text. Among the read/write properties, only Status is kept
 * out of both XML and data-contract output.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace BaseStationMgr
{
	/// <summary>
	/// This class defines the connection information for a particular base
	/// station.
	/// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract(Name = "BaseStation")]
    public class BaseStationInfo
    {
		/// <summary>
		/// With [Serializable], the private fields are what binary serialization stores.
		/// XmlSerializer uses the public read/write properties, and the DataContract attribute
		/// limits data-contract output to members marked DataMember, under the contract name
		/// BaseStation.
		/// </summary>
		private BaseStationTypes					type;
        private int                                 port;
        /// <summary>
        /// The default range gives 50 keypads through getNumberOfKeypads. Field initializers like
        /// this one run only when the constructor runs. DataContractSerializer builds objects
        /// without calling it, so elements missing from its input leave null, false or 0 instead of
        /// these defaults.
        /// </summary>
        private string range ="1-50";
        private int                                 timeout;
        /// <summary>
        /// EuroMax is the starting power level for constructed instances.
        /// </summary>
        private PowerLevelEnum powerLevel = PowerLevelEnum.EuroMax;
        private int                                 offset;
		private string								serialNumber;
		private string								baseVersion;		
        private string                              ipAddress;
        private int                                 channel;
        private bool                                turnOn;
        private WifiAvoidanceEnum                   wifiAvoidance;
        private bool                                dynamic;

        // these settings below are actually flash memory settings
        // in the G3 base.
        private bool                                g3Menu = true;
        private bool                                g3Beep = true;
        private bool                                g3Logoff;
        private bool                                g3PowerKey = true;
        private bool                                g3Backlight;
        private bool                                g3BacklightPolling;
        /// <summary>
        /// Like the G3 defaults above it, 45 comes from the initializer. It is in place after new
        /// or XmlSerializer loading, but not for a data-contract instance whose element is missing.
        /// </summary>
        private int                                 keyOffTime = 45;

        private bool                                commitMode = true;
        private bool                                buzzerMode;

		/// <summary>
		/// Runtime state: XmlIgnore and the lack of DataMember keep it out of XML and data-contract
		/// output, though binary serialization still stores the field.
		/// </summary>
		private BaseStationStatus					status;


        private int                                 latitude;
        private int                                 longitude;

        // Engage functionality
        private bool                                engageSending = true;
        /// <summary>
        /// All three Engage options start as true.
        /// </summary>
        private bool                                engageReceived = true;
        private bool                                engageNumbers = true;
        private bool continueSession;



        public override string ToString()
        {
            string channel = System.Convert.ToString(this.Channel);
            if (channel == null || channel.Length < 1)
            {
                return "Not Defined";
            }
            else 
            {
                // Pads the channel number to three characters: 7 becomes 007, 42 becomes 042, and
                // 123 or anything longer stays as it is.
                if (channel.Length < 2)
                {
                    channel = "00" + channel;
                }
                else if (channel.Length < 3)
                {
                    channel = "0" + channel;
                }
                // Appends a short type tag. Types other than these five, such as Engage or
                // BlackBox, get no tag, so channel 12 on a G3 base gives CH012 (RP) and on an
                // Engage base gives CH012.
                if (this.type == BaseStationTypes.WelvaDexG2BaseStation)
                {
                    channel = channel + " (WW)";
                }
                else if (this.type == BaseStationTypes.WelvaDexIQBaseStation)
                {
                    channel = channel + " (IQ)";
                }
                else if (this.type == BaseStationTypes.WelvaDexSRBaseStation)
                {
                    channel = channel + " (SR)";
                }
                else if (this.type == BaseStationTypes.WelvaDexG3BaseStation)
                {
                    channel = channel + " (RP)";
                }
                else if (this.type == BaseStationTypes.WelvaDexAtivaBaseStation)
                {
                    channel = channel + " (ATIVA)";
                }
                return "CH" + channel;
            }
        }

        /// <summary>
        /// Counts keypads as end minus start plus one from a Range of the form start-end, so 1-50
        /// gives 50 and 10-20 gives 11. Text that does not split into exactly two parts, such as 5
        /// or 1-2-3, returns 0. Non-numeric parts, an empty part (as in -50) or a null Range throw
        /// inside the try; the problem is written to the trace and 0 is returned. No check orders
        /// the bounds, so 20-10 returns -9.
        /// </summary>
        public int getNumberOfKeypads()
        {
            int range = 0;
            try
            {
                string[] rangeStr = this.range.Split(new char[] { '-' });
                if (rangeStr.Length == 2)
                {
                    int start = System.Convert.ToInt32(rangeStr[0]);
                    int end = System.Convert.ToInt32(rangeStr[1]);
                    range = end - start + 1;
                }
            }
            catch (Exception)
            {
                System.Diagnostics.Trace.WriteLine("Problem during parsing of the range " + this.range);
            }
            return range;
        }




		[System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
		public BaseStationTypes Type
		{
			get { return type; }
			set { type = value; }
		}

        /// <summary>
        /// Get-only and without DataMember, so neither serializer writes it. It adds the suffix
        /// TCP/IP whenever IPAddress is non-empty, so an IQ base with an address shows IQ TCP/IP.
        /// </summary>
        public string TypeString
        {
            get
            {
                string typeStr = GetTypeString(type);
                if (!string.IsNullOrEmpty(ipAddress))
                {
                    typeStr += " TCP/IP";
                }
                return typeStr;
            }
        }

        /// <summary>
        /// Maps each station type to its display name, and gives "Unknown" for any type not listed.
        /// Engage and G3 both show as "Reply+", and InfoMantis shows as "BYOPAD".
        /// </summary>
        public static string GetTypeString(BaseStationTypes type)
        {
            string typeStr = "Unknown";
            if (type == BaseStationTypes.WelvaDexG2BaseStation)
            {
                typeStr = "WW/Mini";
            }
            else if (type == BaseStationTypes.WelvaDexIQBaseStation)
            {
                typeStr = "IQ";
            }
            else if (type == BaseStationTypes.WelvaDexSRBaseStation)
            {
                typeStr = "SR";
            }
            else if (type == BaseStationTypes.WelvaDexG3BaseStation)
            {
                typeStr = "Reply+";
            }
            else if (type == BaseStationTypes.ReplyInteract)
            {
                typeStr = "ReplyInteract";
            }
            else if (type == BaseStationTypes.Meridia)
            {
                typeStr = "Dorravo";
            }
            else if (type == BaseStationTypes.Engage)
            {
                typeStr = "Reply+";
            }
            else if(type == BaseStationTypes.InfoMantis)
            {
                typeStr = "BYOPAD";
            }
            else if(type == BaseStationTypes.BlackBox)
            {
                typeStr = "BlackBox";
            }
            else if(type == BaseStationTypes.ReplyLeaf)
            {
                typeStr = "Reply Leaf";
            }
            else if (type == BaseStationTypes.WelvaDexAtivaBaseStation)
            {
                typeStr = "Ativa";
            }
            return typeStr;

        }



        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
		public int Port
		{
			get { return port; }
			set { port = value; }
		}

        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
		public string Range
		{
			get { return range; }
			set { range = value; }
		}

        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
		public int Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		[System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
		public int TimeOut
		{
			get { return timeout; }
			set { timeout = value; }
		}


        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
		public string SerialNumber
		{
			get { return serialNumber; }
			set { serialNumber = value; }
		}

        /// <summary>
        /// EmitDefaultValue=false leaves this member out of data-contract output while it is null.
        /// The other members are written even at their defaults.
        /// </summary>
        [System.Runtime.Serialization.DataMember(EmitDefaultValue=false)]
        [System.Xml.Serialization.XmlElement()]
        public string BaseVersion
		{
			get { return baseVersion; }
			set { baseVersion = value; }
		}


        /// <summary>
        /// Drives the number shown by ToString.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
		public int Channel
		{
			get { return channel; }
			set { channel = value; }
		}

		/// <summary>
		/// Backed by turnOn, but the XML element and data member are both named On, after the
		/// property.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
		public bool On
		{
			get { return turnOn; }
			set { turnOn = value; }
		}

		/// <summary>
		/// A non-empty value switches TypeString to its TCP/IP form.
		/// </summary>
		[System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
		public string IPAddress
		{
			get { return ipAddress; }
			set { ipAddress = value; }
		}

        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public PowerLevelEnum PowerLevel
        {
            get { return powerLevel; }
            set { powerLevel = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public WifiAvoidanceEnum WifiAvoidance
        {
            get { return wifiAvoidance; }
            set { wifiAvoidance = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool Dynamic
        {
            get { return dynamic; }
            set { dynamic = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool G3Menu
        {
            get { return g3Menu; }
            set { g3Menu = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool G3Beep
        {
            get { return g3Beep; }
            set { g3Beep = value; }
        }

        /// <summary>
        /// Backed by g3Logoff and serialized under the property name G3AutoLogoff.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public bool G3AutoLogoff
        {
            get { return g3Logoff; }
            set { g3Logoff = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public bool G3PowerKey
        {
            get { return g3PowerKey; }
            set { g3PowerKey = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool G3Backlight
        {
            get { return g3Backlight; }
            set { g3Backlight = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool G3BacklightPolling
        {
            get { return g3BacklightPolling; }
            set { g3BacklightPolling = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public int KeyOffTime
        {
            get { return keyOffTime; }
            set { keyOffTime = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool CommitMode
        {
            get { return commitMode; }
            set { commitMode = value; }
        }

        /// <summary>
        /// Backed by buzzerMode and serialized as Buzzer.
        /// </summary>
        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool Buzzer
        {
            get { return buzzerMode; }
            set { buzzerMode = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public BaseStationStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool EngageSending
        {
            get { return engageSending; }
            set { engageSending = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool EngageReceived
        {
            get { return engageReceived; }
            set { engageReceived = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool EngageNumbers
        {
            get { return engageNumbers; }
            set { engageNumbers = value; }
        }

        /// <summary>
        /// City and the other string settings below start as empty strings for constructed
        /// instances. After data-contract loading with the element absent, they are null instead.
        /// </summary>
        string city = "";
        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public string City
        {
            get { return city; }
            set { city = value; }
        }

        string country = "";
        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        string group = "";
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public string Group
        {
            get { return group; }
            set { group = value; }
        }

        string proxy = "";
        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public string Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        /// <summary>
        /// 8080 holds only for constructed instances, as with the other initializers.
        /// </summary>
        int proxyPort = 8080;
        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public int ProxyPort
        {
            get { return proxyPort; }
            set { proxyPort = value; }
        }

        string byopadName = "";
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public string ByopadName
        {
            get { return byopadName; }
            set { byopadName = value; }
        }
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public int Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public int Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }

        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public bool ContinueSession
        {
            get { return continueSession; }
            set { continueSession = value; }
        }

        /// <summary>
        /// Starts empty for constructed instances, like the other strings here.
        /// </summary>
        string sessionName = "";
        [System.Runtime.Serialization.DataMember]
        [System.Xml.Serialization.XmlElement()]
        public string SessionName
        {
            get { return sessionName; }
            set { sessionName = value; }
        }

        /// <summary>
        /// Starts empty for constructed instances and is serialized under the name TedlinkName.
        /// </summary>
        string tedlinkName = "";
        [System.Xml.Serialization.XmlElement()]
        [System.Runtime.Serialization.DataMember]
        public string TedlinkName
        {
            get { return tedlinkName; }
            set { tedlinkName = value; }
        }
    }
}
