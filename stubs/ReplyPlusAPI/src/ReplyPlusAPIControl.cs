// Stand-in for the Reply+ base station API (ReplyPlusAPIControl of the Reply+ SDK), the device
// behind BaseStationMgr.WelvaDexG3BaseStation. Only the members the G3 station calls. No base is
// attached here: whoever plays the keypads plugs a base (Plug), hands it votes as keypads send
// them (KeypadVote) and reads the messages sent to keypads (Messages).
using System;
using System.Collections.Generic;

namespace ReplyPlusAPI
{
    public class ReplyPlusAPIControl
    {
        public delegate void TDebugMessage(string baseSerial, string message);
        public delegate void TErrorMessage(string baseSerial, string message);
        public delegate void TKeypadPing(string baseSerial, string serial, int id);

        public enum PngTimer { THIRTYMINUTE }
        public enum AddrMode { SEMIAUTOADDR, FIXEDADDR }
        public enum BasePowerLevel { LOW, MID, HIGH, EUROMAX, USMAX }
        public enum Band { NONE, LOW, LOWMID, LOWHIGH, MID, MIDHIGH, HIGH }
        public enum MnuAccess { NO_ACCESS, FULL_ACCESS }
        public enum AnswerType { ONETWOTHREE, YESNOABST, SINGLEDIGIT, MULTIALPHANUMERIC }
        public enum LineOnePrompt { CUSTMSG }

        /// <summary>
        /// One base on the radio: its channel, the keypad votes it received and the messages it
        /// sent to keypads.
        /// </summary>
        public class Base
        {
            public string Serial;
            public string Version = "3.04.72";
            public int Channel;
            public Queue<string> Votes = new Queue<string>();
            public List<string> Messages = new List<string>();
            public DateTime Start = DateTime.Now;

            /// <summary>
            /// A keypad sends its entry: kept as "serial|id|timestamp|ntpId|battery|digits|m1|m2".
            /// </summary>
            public void KeypadVote(int keypadId, string digits)
            {
                lock (this)
                {
                    int time = (int)(DateTime.Now - Start).TotalSeconds;
                    Votes.Enqueue(keypadId + "|" + keypadId + "|" + time + "|0|4|" + digits + "||");
                }
            }
        }

        private static Dictionary<string, Base> bases = new Dictionary<string, Base>();

        /// <summary>
        /// Plugs a base in, found by its serial number or by "address:port".
        /// </summary>
        public static Base Plug(string serialOrAddress, int channel)
        {
            lock (bases)
            {
                Base b = new Base();
                b.Serial = serialOrAddress;
                b.Channel = channel;
                bases[serialOrAddress] = b;
                return b;
            }
        }

        private Base device;
        private List<string> keypadList = new List<string>();

        public event TDebugMessage OnDebug;
        public event TErrorMessage OnError;
        public event TKeypadPing OnKeypadPing;

        public int CommunicationTimeout { get; set; }
        public bool KeyLockFeedback { get; set; }
        public bool KeypadAlertEnabled { get; set; }
        public bool AutoConnect { get; set; }
        public bool ShowReceived { get; set; }
        public bool ShowSending { get; set; }
        public bool SMSEntry { get; set; }
        public bool KeypadBacklight { get; set; }
        public bool KeypadsPowerDown { get; set; }
        public bool PowerKeyDisabled { get; set; }
        public bool KeypadsOutOfRange { get; set; }
        public PngTimer PingTimer { get; set; }
        public string CustomMessage { get; set; }
        public AddrMode AddressMode { get; set; }
        public BasePowerLevel PowerLevel { get; set; }
        public Band AvoidWifi { get; set; }
        public MnuAccess MenuAccess { get; set; }
        public int MaxKeypadsAllowed { get; set; }

        public void ValidateAPI(byte[] key)
        {
        }

        public bool Connected
        {
            get { return device != null; }
        }

        public bool Connect(string serial)
        {
            lock (bases)
            {
                bases.TryGetValue(serial, out device);
            }
            return Connected;
        }

        public bool Connect(string ip, int port)
        {
            return Connect(ip + ":" + port);
        }

        public void Disconnect()
        {
            device = null;
        }

        public string BaseSerial
        {
            get { return device.Serial; }
        }

        public string BaseVersion
        {
            get { return device.Version; }
        }

        public int BaseChannel
        {
            get { return device.Channel; }
            set { device.Channel = value; }
        }

        public void BeginQuestion(int number, AnswerType type)
        {
        }

        public void BeginQuestion(LineOnePrompt prompt, int number, AnswerType type, string text)
        {
        }

        public void ClearDataBuffer()
        {
            lock (device)
            {
                device.Votes.Clear();
            }
        }

        public int NumberOfKeypadVotes
        {
            get
            {
                if (device == null)
                    return 0;
                lock (device)
                {
                    return device.Votes.Count;
                }
            }
        }

        public string GetNextKeypadVote()
        {
            lock (device)
            {
                return device.Votes.Dequeue();
            }
        }

        public void ClearKeypadList()
        {
            keypadList.Clear();
        }

        public int KeypadListCount
        {
            get { return keypadList.Count; }
        }

        /// <summary>
        /// "serial id,serial id,..."
        /// </summary>
        public string KeypadList
        {
            get { return String.Join(",", keypadList); }
        }

        public void AddKeypad(string serial, int id, bool active)
        {
            if (keypadList.Count < MaxKeypadsAllowed)
                keypadList.Add(serial + " " + id);
        }

        public void RemoveKeypadByID(string id)
        {
            keypadList.RemoveAll(k => k.EndsWith(" " + id));
        }

        public void UnlockKeys(string keys)
        {
        }

        public void LockKeys(string keys)
        {
        }

        public void SendMsgByID(int id, string message)
        {
            lock (device)
            {
                device.Messages.Add(id + ":" + message);
            }
        }
    }
}
