/*
 * Defines the event raised when a base station reports data for one keypad. The data is either a
 * vote value, with an optional timestamp and station type, or a battery level with a serial
 * number. Each constructor fills only the fields its arguments cover and leaves the rest at their
 * defaults: timestamp and StationType 0, battery level BATNOLEVEL, strings null. Every property is
 * read/write, so a handler can adjust the event after it is built. For example, it can set
 * VoteComplete, which no constructor sets.
 */
namespace BaseStationMgr
{
    /// <summary>
    /// Carries one keypad vote or battery report from a base station. The constant set below is the
    /// values expected in StationType.
    /// </summary>
    public class BaseStationDataReceivedEvent : BaseStationEvent
    {
        public static int FWG2 = 1;
        public static int FWIQ = 2;
        public static int FWSR = 3;
        public static int FWG3 = 4;
        public static int ReplyInteract = 5;
        public static int DORRAVO = 6;
        public static int ENGAGE = 7;
        public static int BLACKBOX = 8;


        /// <summary>
        /// Chains to the timestamp overload with 0, so a vote built this way has TimeStamp 0 and
        /// StationType 0.
        /// </summary>
        public BaseStationDataReceivedEvent(int id, int kid, string value) : this(id, kid, value, 0)
        {
        }

        int kid;
        string value;
        int timestamp;
        bool complete;
        private int FWType;
        /// <summary>
        /// Starts at BATNOLEVEL (-1), so vote events, which never set a battery level, carry a
        /// value outside the 0 to 5 levels declared below.
        /// </summary>
        private int batteryLevel = BATNOLEVEL;
        private string serialNumber;


        public static int BATNOLEVEL = -1;
        public static int BATLEVEL0 = 0;
        public static int BATLEVEL1 = 1;
        public static int BATLEVEL2 = 2;
        public static int BATLEVEL3 = 3;
        public static int BATLEVEL4 = 4;
        public static int BATLEVEL5 = 5;


        /// <summary>
        /// Leaves TimeStamp and StationType at 0 and BatteryLevel at BATNOLEVEL.
        /// </summary>
        public BaseStationDataReceivedEvent(int id, int kid, string value, string serialNumber) : base(id)
        {
            this.kid = kid;
            this.value = value;
            this.serialNumber = serialNumber;
        }

        public BaseStationDataReceivedEvent(int id, int kid, string value, int timestamp) : base(id)
        {
            this.kid = kid;
            this.value = value;
            this.timestamp = timestamp;
        }

        public BaseStationDataReceivedEvent(int id, int kid, string value, int timestamp, int type) : base(id)
        {
            this.kid = kid;
            this.value = value;
            this.timestamp = timestamp;
            this.FWType = type;
        }

        /// <summary>
        /// Battery report overload: Value stays null here, so VoteNotification reads true for these
        /// events.
        /// </summary>
        public BaseStationDataReceivedEvent(int id, int kid, int batteryLevel,int type, string serialNumber) : base(id)
        {
            this.kid = kid;
            this.serialNumber = serialNumber;
            this.batteryLevel = batteryLevel;
            this.FWType = type;
        }


        public bool VoteNotification
        {
            get
            {
                // True whenever no value text was given, as with the battery constructor or any
                // constructor passed a null value.
                return this.value == null;
            }
        }

        public bool VoteComplete
        {
            get { return complete; }
            set { complete = value; }
        }

        public int KeypadId
        {
            get { return kid; }
            set { kid = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public int TimeStamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        public int BatteryLevel
        {
            get { return batteryLevel; }
            set { batteryLevel = value; }
        }

        public int StationType
        {
            get { return FWType; }
            set { FWType = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
    }

}
