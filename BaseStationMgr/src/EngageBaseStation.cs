/*
 * Connects the application to RF keypad base stations through a native library and exposes them
 * through the BasicBaseStation interface. One static EngageReceiver form is created on first use,
 * and InitHost registers its handle with the library so that WM_RF419 messages reach it. Each
 * station that connects adds itself to that form's table under its base id. WndProc parses each
 * incoming buffer and sends votes to that station's KeypadDataReceived, or sends channel replies
 * to SetInternalChannel. Keypads must be added before Connect, and the voting-mode flags must be
 * set before StartPolling picks which native start call to make.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ReplyPlusAPI;

namespace BaseStationMgr
{
    /// <summary>
    /// One instance drives one base, reached either by cable serial (USB constructor) or by IP and
    /// port (TCP constructor). The base id handed to the native calls is taken from channel each
    /// time Connect runs.
    /// </summary>
    public class EngageBaseStation: BasicBaseStation
    {
        #region V1 DLL functions definition
        /// <summary>
        /// Gives the library an application handle, a window handle and a message number. InitHost
        /// passes the receiver form's handle and WM_RF419, and WndProc only reacts to that number.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "Set_Hnd_MsgNo")]
        public static extern Boolean Set_Hnd_MsgNo(IntPtr AppH, IntPtr WndH, Int32 MsgNo);

        /// <summary>
        /// Returns, through out parameters, a native pointer to a comma-separated list of cable
        /// serials and its length in bytes. addEngageBase and testConnection copy exactly StrLen
        /// bytes from it.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "GetAvailableBases")]
        public static extern Int32 GetAvailableBases(out IntPtr CableSn, out Int32 StrLen);

        [DllImport("RF419_Com.dll", EntryPoint = "CloseHnd")]
        public static extern Boolean CloseHnd();
        //CONNECT USB
        [DllImport("RF419_Com.dll", EntryPoint = "Connect")]
        public static extern Int32 Connect(byte cNo, Int32 MaxId, Int32 MinId, IntPtr
        CableSn, byte Is_Dynamic);
        //CONNECT TCP/TLS
        [DllImport("RF419_Com.dll", EntryPoint = "Connect")]
        public static extern Int32 Connect(byte cNo, Int32 MaxId, Int32 MinId, IntPtr
        CableSn, byte Is_Dynamic, byte cableType, Int32 TcpPort);

        /// <summary>
        /// Takes the same base id that Connect was given. The return code is only traced by the
        /// callers here.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "DisConnect")]
        public static extern Int32 DisConnect(Int32 CommPort);

        /// <summary>
        /// NumberOfOptions is filled from keys.Count by StartPolling, and VoteRevisable receives
        /// the negation of the inherited revisable flag.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "Start_SingleDigit")]
        public static extern Int32 Start_SingleDigit(byte cNo, Boolean SessionVote,
        Boolean VoteRevisable, Boolean ShowSending, Boolean ShowReceive, Boolean
        ReturnSn, Boolean ReturnBat, Boolean ReturnTime, Boolean SubmissionKeyEnabled,
        byte NumberOfOptions, Boolean ShowNumbersEnabled, Boolean SecretVote, byte
        mNewOrRepeat);

        /// <summary>
        /// MinLen and MaxLen bound how many entries a keypad may send, and NoRepeat is set only for
        /// preference-order votes.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "Start_MultiDigit")]
        public static extern Int32 Start_MultiDigit(byte cNo, Boolean SessionVote, Boolean
        VoteRevisable, Boolean ShowSending, Boolean ShowReceive, Boolean ReturnSn, Boolean
        ReturnBat, Boolean ReturnTime, Boolean SymEnabled, byte NumberOfOptions, Boolean
        ShowNumbersEnabled, byte MinLen, byte MaxLen, Boolean NoRepeat, byte mNewOrRepeat);

        [DllImport("RF419_Com.dll", EntryPoint = "Start_Texting")]
        public static extern Int32 Start_Texting(byte cNo, Boolean SessionVote, Boolean
        VoteRevisable, Boolean ShowSending, Boolean ShowReceive, Boolean ReturnSn, Boolean
        ReturnBat, Boolean ReturnTime, byte mNewOrRepeat);

        /// <summary>
        /// Private because only StartPolling uses it. The yes, no and abstain replies it produces
        /// are mapped to digits in KeypadDataReceived.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "Start_YNA")]
        private static extern Int32 Start_YNA(byte cNo, Boolean SessionVote,
        Boolean VoteRevisable,Boolean ShowSending,Boolean ShowReceive, Boolean ReturnSn,
        Boolean ReturnBat, Boolean ReturnTime, Boolean SubmissionKeyEnabled, Boolean
        AbstainEnabled,Boolean SecretVote, Boolean WaitForAck, Boolean DisVoting, byte
        mNewOrRepeat);

        /// <summary>
        /// StopPolling is the only caller. It passes 2 as KeypadDisMode and true for all the Show
        /// and Return flags.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "Stop_Receiver")]
        public static extern Int32 Stop_Receiver(byte cNo,byte KeypadDisMode,Boolean
        FreeTextEnabled, Boolean ShowSending,Boolean ShowReceive,Boolean ReturnSn,Boolean
        ReturnBat,Boolean ReturnTime, Boolean CanPowerOff);

        /// <summary>
        /// Called right after each successful Start_ call, so that vote timestamps count from the
        /// start of the poll.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "Reset_Time")]
        public static extern Int32 Reset_Time(byte cNo);

        [DllImport("RF419_Com.dll", EntryPoint = "AddAMsg")]
        public static extern Int32 AddAMsg(byte cNo, Byte Mode,Byte SnU,Byte SnH,Byte SnL,Int32
                                           ID,IntPtr amMsg);

        [DllImport("RF419_Com.dll", EntryPoint = "Pay_Attention")]
        public static extern Int32 Pay_Attention(byte cNo,byte PayPara);

        [DllImport("RF419_Com.dll", EntryPoint = "Set_Base_PowerLevel")]
        public static extern Int32 Set_Base_PowerLevel(byte cNo,byte PowerLevel);

        [DllImport("RF419_Com.dll", EntryPoint = "Control_Command")]
        public static extern Int32 Control_Command(byte cNo, byte DownComNo,byte
        CommandPara,byte ReceiveMode, Int32 FirstId,Int32 LastId,Int32 KeyPadId,byte
        SnU,byte SnH,byte SnL);

        /// <summary>
        /// Writes a new id into the base addressed by cNo. SetInternalChannel2 treats a return of 1
        /// as success.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "ModifyBaseId")]
        public static extern Int32 ModifyBaseId(byte cNo, Int32 NewBaseId);

        /// <summary>
        /// Only asks the base for its id. A return of 1 means the request was accepted. The value
        /// itself arrives later as a 0x0A message, which WndProc passes to SetInternalChannel.
        /// </summary>
        [DllImport("RF419_Com.dll", EntryPoint = "ReadBaseId")]
        public static extern Int32 ReadBaseId(byte cNo);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpszClass, string lpszWindow);

        #endregion V1 DLL functions definition


        #region Fields

        /// <summary>
        /// WM_USER (0x400) plus one, which is 1025. The same constant is registered in InitHost and
        /// tested in WndProc, so the two must stay equal.
        /// </summary>
        private const Int32 WM_RF419 = (0x400+1);

        /// <summary>
        /// Cable serial given to the USB form of Connect. It stays empty for TCP stations.
        /// </summary>
        string serial = "";
        /// <summary>
        /// Connect chooses the transport from this field: an empty value means USB, anything else
        /// means TCP.
        /// </summary>
        string IP = "";
        /// <summary>
        /// Passed as TcpPort only on the IP path. The TCP constructor also copies it into channel.
        /// </summary>
        Int32 port = 9000;
        bool connected = false;
        /// <summary>
        /// Doubles as the base id: Connect copies it into id. A SetChannel or a channel reply
        /// received before the next Connect therefore changes which base number the native calls
        /// address.
        /// </summary>
        int channel;
        bool timeStampFlag = true;
        /// <summary>
        /// Allowed key values, filled by UnLockKeys. It stays null until then, and StartPolling
        /// reads keys.Count in both the single-digit and the multi-digit branch.
        /// </summary>
        List<int> keys;
        /// <summary>
        /// Set by RequestBatteryLevel. When true, KeypadDataReceived raises a battery event for
        /// every vote.
        /// </summary>
        bool batteryLevelFlag;
        /// <summary>
        /// Set by SetSmsFlag. Cleared by StopPolling, SelectSingleDigitVoting and
        /// SelectMultipleDigitVoting.
        /// </summary>
        bool smsFlag = false;
        /// <summary>
        /// Checked first in StartPolling, so it overrides every other mode until StopPolling clears
        /// it.
        /// </summary>
        bool yesNoAbs = false;
        bool infoSending = true;
        bool infoReceived = true;
        bool infoNumbers = true;
        /// <summary>
        /// Holds the inverse of BaseStationInfo.CommitMode and is passed as the submission-key flag
        /// of the single-digit and YNA starts.
        /// </summary>
        bool infoOK = false;
        /// <summary>
        /// Modal dialog opened by GetInternalChannel. SetInternalChannel closes it when the channel
        /// reply arrives.
        /// </summary>
        WaitingReplyInteract waitChannelDlg;
        private static bool callbackSet;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Sets id to the channel at once, then makes sure the shared receiver window exists, using
        /// a zero application handle.
        /// </summary>
        public EngageBaseStation(int channel, string serial): base(0)
        {
            this.serial = serial;
            this.channel = channel;
            id = channel;

            IntPtr vHandle = IntPtr.Zero;
            InitHost(vHandle);
        }

        /// <summary>
        /// The TCP station uses its port as the channel and does not call InitHost. Its Connect
        /// registers it with the receiver only if another instance has already created host.
        /// </summary>
        public EngageBaseStation(string IP, int port): base(0)
        {
            channel = port;
            this.IP = IP;
            this.port = port;
        }

        public EngageBaseStation(IntPtr vHandle): base(0)
        {
            InitHost(vHandle);
        }

        /// <summary>
        /// Runs only while host is null, so the first caller's handle is the one registered with
        /// the library. Later calls with another handle change nothing.
        /// </summary>
        public void InitHost(IntPtr vHandle)
        {
            System.Diagnostics.Trace.WriteLine("!!!!! Engage Init Host ? " + host);
            if (host == null)
            {
                System.Diagnostics.Trace.WriteLine("!!!!! Engage Init Host ");
                host = new EngageReceiver();
                Set_Hnd_MsgNo(vHandle, host.Handle, WM_RF419);
            }
        }


        #endregion Ctor

         #region BasicBaseStation methods implementation

        public override int GetPort()
        {
            return 0;
        }

        public override string GetProduct()
        {
            return "Engage";
        }

        public override string GetBaseVersion()
        {
            return "1.0";
        }

        public override string GetSerialNumber()
        {
            return serial;
        }

        /// <summary>
        /// Called from WndProc on a 0x0A message. Closing the dialog ends the ShowDialog call in
        /// GetInternalChannel, which then returns the channel stored here.
        /// </summary>
        public void SetInternalChannel(int ch)
        {
            System.Diagnostics.Trace.WriteLine("Engage SetInternalChannel " + ch);
            this.channel = ch;
            if ( waitChannelDlg != null)
            {
                System.Diagnostics.Trace.WriteLine("Close waitDlg");
                this.waitChannelDlg.Close();
                this.waitChannelDlg = null;
            } else
            {
                System.Diagnostics.Trace.WriteLine("waitChannelDlg == null");
            }
        }

        /// <summary>
        /// Static, so every instance shares one receiver window and one caller table.
        /// </summary>
        private static EngageReceiver host;


        /// <summary>
        /// The base id is cast to a byte. channel is updated only when ModifyBaseId returns 1. Any
        /// exception is traced and swallowed, so callers cannot tell whether the change succeeded.
        /// </summary>
        public void SetInternalChannel2(int baseId, int channel)
        {
            try
            {
                int ret = ModifyBaseId((byte) baseId, channel);
                System.Diagnostics.Trace.WriteLine("Engage SetInternalChannel2 ret " + ret);
                if ( ret == 1)
                {
                    this.channel = channel;
                }
                System.Diagnostics.Trace.WriteLine("Engage SetInternalChannel2 channel " + channel);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Engage SetInternalChannel2 error " + e.Message);
            }
        }

        /// <summary>
        /// Sends ReadBaseId to the current id and, if it is accepted, blocks in a modal dialog
        /// owned by f. The modal loop keeps pumping messages, so the 0x0A reply can reach WndProc
        /// and close the dialog through SetInternalChannel. If the request fails or throws, the
        /// existing channel is returned unchanged.
        /// </summary>
        public int GetInternalChannel(Form f)
        {
            try
            {
                Int16 ret = (Int16)ReadBaseId((byte)id);
                System.Diagnostics.Trace.WriteLine("Engage GetChannel values " + ret);
                if ( ret == 1)
                {
                    System.Diagnostics.Trace.WriteLine("Start waiting dialog");
                    waitChannelDlg = new WaitingReplyInteract("Wait Channel Info");
                    waitChannelDlg.ShowDialog(f);
                }
            }
            catch ( Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Engage GetChannel error " + e.Message);
            }
            return channel;
        }


        public override int GetChannel()
        {
            return channel;
        }

        public override void SetChannel(int channel)
        {
            this.channel = channel;
        }

        public override void RequestBatteryLevel(bool initialization)
        {
            batteryLevelFlag = initialization;
        }

        public override bool IsConnected()
        {
            return this.connected;
        }
        /// <summary>
        /// CommitMode is inverted into infoOK, and the other three settings are copied as they are.
        /// </summary>
        public void setProperties(BaseStationInfo bsInfo) 
        {
            infoNumbers = bsInfo.EngageNumbers;
            infoOK = !bsInfo.CommitMode;
            infoSending = bsInfo.EngageSending;
            infoReceived = bsInfo.EngageReceived;
        }

        /// <summary>
        /// Returns at once if already connected. Otherwise it sets id from channel and connects
        /// over USB or TCP. The keypad list must not be empty: its first element is passed as MinId
        /// and its last as MaxId, and an empty list makes keypads[0] throw.
        /// </summary>
        public override bool Connect()
        {
            if (connected)
            {
                return true;
            }
            base.Connect();
            System.Diagnostics.Trace.WriteLine(">>>>> Connect Channel " + serial +
                "," + this.channel + "," + id + "," + callbackSet);

            id = this.channel;
            System.Diagnostics.Trace.WriteLine(">>>>> Engage Base Station Range : " + keypads[0] + "-" + keypads[keypads.Count - 1]);

            // serial number
            int ret = 0;
            if (String.IsNullOrEmpty(IP))
            {
                System.Diagnostics.Trace.WriteLine(">>>>> Engage Base Station " + id + "(" + serial + ")");
                // USB overload with cableType 0 and port 0, addressing the base by its cable
                // serial.
                ret = Connect((byte) id,
                                keypads[keypads.Count - 1], keypads[0], System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(serial), 0, 0, 0);
            }
            else
            {
                // IP Address and port
                
                System.Diagnostics.Trace.WriteLine(">>>>> Engage Base Station IP " + id + "(" + IP + "," + port + ")");
                // TCP overload with cableType 1, addressing the base by its IP text and the stored
                // port.
                ret = Connect((byte) id,
                                keypads[keypads.Count - 1], keypads[0], System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(IP), 0, 1, port);
            }
            // Registration happens before ret is checked, so the station stays in the routing
            // table even when the native Connect did not return 1.
            if (host != null)
            {
                host.addCaller(id , this);
            }
            // Only a return of 1 marks the station connected and raises the connected event. Any
            // other code is traced and false is returned.
            if (ret == 1)
            {
                System.Diagnostics.Trace.WriteLine("Engage Connected successfully");
                connected = true;
                RaiseBaseStationConnected(this, new BaseStationConnectedEvent(GetId()));
                return true;
            } else
            {
                System.Diagnostics.Trace.WriteLine("Engage Error occurred while connecting. Please retry " + ret);
            }
            return false;
        }

        /// <summary>
        /// Does nothing unless connected. The DisConnect return code is only traced: the station is
        /// always removed from the receiver, the disconnected event is raised and the flag is
        /// cleared. It uses the id set at Connect, even if channel has changed since then.
        /// </summary>
        public override void Disconnect()
        {
            if (!connected)
            {
                return;
            }
            int rc = DisConnect((byte)id);
            if (host != null)
            {
                host.removeCaller(id);
            }
            System.Diagnostics.Trace.WriteLine("Engage Disconnect RC : " + rc);

            RaiseBaseStationDisconnected(this, new BaseStationDisconnectedEvent(GetId()));

            connected = false;
        }

        /// <summary>
        /// Connects first, which does nothing if already connected. Modes are tried in a fixed
        /// order: YNA, then single digit (not a free vote and digitCount of -1), then texting, then
        /// multi digit. Reset_Time is sent only after a start call returns 1.
        /// </summary>
        public override void StartPolling(bool buffering)
        {
            Connect();
            base.StartPolling(buffering);
            if (connected)
            {
                System.Diagnostics.Trace.WriteLine("Engage StartPolling " + id + "," + digitCount + "," + smsFlag + "," + this.freeVote);

                // Yes , No, and abstain
                if (yesNoAbs)
                {
                    if (Start_YNA(Convert.ToByte(id), false, !revisable,
                                  infoSending, infoReceived, true, true, true,
                                  infoOK, true, false, false, false, 0) == 1)
                    {
                        Reset_Time((byte)id);
                        System.Diagnostics.Trace.WriteLine("Engage Voting with YNA Started.");
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("An Error occured while Starting Engage YNA");
                    }
                }
                else if (!this.freeVote && digitCount == -1)
                {
                    // A key set of exactly {1,3} gets 2 appended, so {1,3} becomes {1,3,2} and
                    // three options are started. The change persists in keys for later polls.
                    if (keys.Count == 2 && keys[0] == 1 && keys[1] == 3)
                    {
                        // hack needed for moment to moment. Only Yes and No
                        System.Diagnostics.Trace.WriteLine("Engage moment to moment ");
                        keys.Add(2);
                    }
                    // Convert.ToByte throws if keys holds more than 255 entries.
                    if (Start_SingleDigit(Convert.ToByte(id),false,!revisable,
                                          infoSending, infoReceived, true, true, true,
                                          infoOK,
                                          Convert.ToByte(keys.Count), infoNumbers, false, 0)
                                   == 1)
                    {
                        Reset_Time((byte)id);
                        System.Diagnostics.Trace.WriteLine("Engage Voting with " + keys.Count + " Options Started.");
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("An Error occured while Starting Engage Single Digit");
                    }
                }
                else if (smsFlag)
                {
                    // Texting starts with no length limit passed, and digitCount is overwritten
                    // with 200.
                    digitCount = 200; // hack

                    if (Start_Texting(Convert.ToByte(id), false, !revisable,
                                      infoSending, infoReceived, true, true, true, 0)
                                      == 1)
                    {
                        Reset_Time((byte)id);
                        System.Diagnostics.Trace.WriteLine("Voting Text ");
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("An Error occured while Starting Text");
                    }
                }

                else
                {
                    bool noRepeat = false;
                    bool symbolEnabled = false;
                    int mini = 0;
                    int maxi = 0;
                    int nOptions = 0;
                    // Preference order forbids repeats and allows 1 to digitCount entries out of
                    // keys.Count options. A free vote allows 0 to 9 entries over 10 options with
                    // symbols enabled. Any other case takes its bounds from minDigitCount and
                    // digitCount. Example: UnLockKeys("*") then SelectMultipleDigitVoting(1,3)
                    // gives nOptions 10, mini 1, maxi 3, assuming the base method stores min and
                    // max in minDigitCount and digitCount.
                    if (this.preferenceOrder)
                    {
                        noRepeat = true;
                        mini = 1;
                        maxi = digitCount;
                        nOptions = keys.Count;
                    }
                    else if (this.freeVote)
                    {
                        noRepeat = false;
                        symbolEnabled = true;
                        mini = 0;
                        maxi = 9;
                        nOptions = 10;
                        // Overwrites digitCount for the free vote, so it no longer holds -1 on
                        // later checks.
                        digitCount = 200;
                    }
                    else
                    {
                        mini = this.minDigitCount;
                        maxi = digitCount;
                        nOptions = keys.Count;
                    }
                    System.Diagnostics.Trace.WriteLine("Multi Engage StartPolling " + keys.Count + "," + mini + "," + maxi + "," + nOptions);
                    if (Start_MultiDigit(Convert.ToByte(id), false,
                                         !revisable, infoSending, infoReceived, true,
                                         true, true, symbolEnabled,
                                         Convert.ToByte(nOptions), infoNumbers, Convert.ToByte(mini),
                                         Convert.ToByte(maxi), noRepeat, 0) == 1)
                    {
                        Reset_Time((byte)id);
                        System.Diagnostics.Trace.WriteLine("Multi Digit Started with  Number of Options: " + this.digitCount + " Minimum Entries: " + mini + " Maximum Entries: " + maxi + " Multiple Entries of the same is allowed: " + (!noRepeat));
                    }
                    else
                        System.Diagnostics.Trace.WriteLine("An Error occured starting Multi Digit");
                }
            }
        }

        /// <summary>
        /// Acts only while connected. Only smsFlag and yesNoAbs are reset here. Other mode settings
        /// carry over to the next StartPolling.
        /// </summary>
        public override void StopPolling()
        {
            if (this.connected == true)
            {
                Stop_Receiver(Convert.ToByte(id), Convert.ToByte(2), false, true,
                               true, true, true, true, true);  // Type of System Feedback  0 = None, 1 = beep on reception of vote, 2 = final vote received
                smsFlag = false;  // Need to be careful with this flag
                yesNoAbs = false; // Need to be careful with this flag
            }
        }

        public override void DisplayKeypadMessage(string message)
        {
        }

        public override void DisplayKeypadMessage(string message, int keypadNum)
        {
            // This feature is not supported on the Engage BS
        }


        public override void ClearKeypadList()
        {
            base.ClearKeypadList();
        }


        public override void AddKeypads(string range)
        {
            base.AddKeypads(range);
        }


        public override void RemoveKeypads(string range)
        {
            base.RemoveKeypads(range);
        }


        /// <summary>
        /// "*" unlocks the ten keys 0 to 9. Any other text is passed to the inherited ExpandRange,
        /// and the result replaces the previous list.
        /// </summary>
        public override void UnLockKeys(string range)
        {
            System.Diagnostics.Trace.WriteLine("UnLockKeys " + range);
            if ( range.Equals("*"))
            {
                keys = new List<int> { };
                for (int i = 0; i <=9 ; i++)
                {
                    keys.Add(Convert.ToInt32(i.ToString()));
                }
            }
            else
            {
                keys = ExpandRange(range);
            }
        }

        public override void LockAllKeys()
        {
        }

        public override bool IsBaseReady()
        {
            return true;
        }

        public override void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res)
        {
            // This Base Station does not support this mode natively
        }

        public override void SetSoftKeyYesNoAbsFlag()
        {
            yesNoAbs = true;
        }

        public override void SetSmsFlag()
        {
            smsFlag = true;
        }

        public override void SelectSpeedScoringVoting(int count)
        {
            // Preorder, Speed scoring, and Ranking are not supported natively by the BS. The system forces a finalvote to be received an thus the
            // modes are more awkward than in the compvote or rf300
        }

        /// <summary>
        /// The base class sets the digit mode, and clearing smsFlag afterwards keeps StartPolling
        /// from choosing texting.
        /// </summary>
        public override void SelectSingleDigitVoting(bool firstDigit)
        {
            base.SelectSingleDigitVoting(firstDigit);
            smsFlag = false;
        }


        public override void SelectMultipleDigitVoting(int min, int max)
        {
            base.SelectMultipleDigitVoting(min, max);
            smsFlag = false;
        }

        public override void SetActiveChannels(string channels)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion BasicBaseStation methods implementation

        #region Engage base

        /// <summary>
        /// Asks the library for attached cables and creates one station per serial, numbered from
        /// 1. Each station is connected just long enough to read its channel, which can block on a
        /// dialog owned by f. Stations are added to baseStations before the connect attempt, so
        /// ones that fail to connect stay in the list.
        /// </summary>
        public unsafe void addEngageBase(Form f, bool removeControls, List<IBaseStation> baseStations)
        {
            IBaseStation bs = null;
            try
            {
                IntPtr cableSerial;
                Int32 strLen;
                Int32 size = GetAvailableBases(out cableSerial, out strLen);
                // strLen bytes are copied from the native pointer into this 2500-byte buffer, so
                // the serial list has to fit within it.
                byte[] barray = new byte[2500];
                byte* ptr = (byte*)cableSerial.ToPointer();
                String str = "";
                for (int i = 0; i < strLen; i++) { barray[i] = ptr[i]; }
                str = System.Text.Encoding.Default.GetString(barray, 0, strLen);
                String[] serials = str.Split(',');
                // Split on an empty string yields one empty element, so an empty list is replaced
                // by an empty array to avoid creating a station with no serial.
                if (String.IsNullOrEmpty(str)) serials = new String[] { };
                System.Diagnostics.Trace.WriteLine("There are " + serials.Length + " Base(s) connected. The cables have the serial numbers: " + str);
                for (int i = 0; i < serials.Length; i++)
                {
                    // Example: "A,B" creates stations with channels 1 and 2. If the second base
                    // replies with channel 7, its later Connect will use 7 as its id, while the
                    // Disconnect just below still uses 2.
                    bs = new EngageBaseStation(i+1, serials[i]);
                    bs.AddKeypads("1-" + 500);
                    baseStations.Add(bs);
                    try
                    {
                        bs.Connect();
                        int ch = ((EngageBaseStation)bs).GetInternalChannel(f);
                        System.Diagnostics.Trace.WriteLine("addEngageBase GetChannel value " + ch);
                        bs.Disconnect();
                    }
                    catch (Exception e)
                    {
                        System.Diagnostics.Trace.WriteLine("addEngageBase GetChannel error " + e.Message);
                    }
                }
                    
            }
            catch ( Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Engage Connect BaseId error " + e.Message);
            }            
        }

        /// <summary>
        /// Adds keypads 1-500 so Connect has a range, then connects (a failure is only traced) and
        /// writes newChannel into the base at the current id. It returns true even when the id
        /// change failed, because SetInternalChannel2 swallows its own errors.
        /// </summary>
        public bool ChangeParameters(Form f, int newChannel)
        {
            try
            {
                System.Diagnostics.Trace.WriteLine(">>>>> ChangeEngageParameters " + id + "(" + serial + ") >> " + newChannel);
                this.AddKeypads("1-500");
                System.Diagnostics.Trace.WriteLine(">>>>> ChangeEngageParameters 0");
                try
                {
                    Connect();
                } catch ( Exception  e)
                {
                    System.Diagnostics.Trace.WriteLine("ChangeParameters connect " + e.Message);
                }
                SetInternalChannel2(id, newChannel);
                Disconnect();
                return true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("ChangeEngageParameters error " + e.Message);
            }
            return false;
        }
#endregion Engage base

        #region Event handlers

        /// <summary>
        /// Raise a BaseStationDataReceivedEvent event for subscribing clients 
        /// containing the digit information.
        /// </summary>
        /// <param name="keypadID"></param>
        /// <param name="value"></param>
        protected void KeypadDataReceived(int keypadID, 
                                          string value,
                                          string serialNumber,
                                          int timeStamp,
                                          int batteryLevel)
        {
            // A yes/no/abstain reply arrives as a letter and is turned into a digit before
            // ProcessDigits: Y becomes 1, N becomes 2, A becomes 3. Other values pass through
            // unchanged.
            try {
                if (this.yesNoAbs)
                {
                    if (value.Equals("Y"))
                        value = "1";
                    else if (value.Equals("A"))
                        value = "3";
                    else if (value.Equals("N"))
                        value = "2";
                }

                ProcessDigits(keypadID, value, serialNumber);
            } catch ( Exception e) {
                // Errors from mapping or processing are shown to the user instead of thrown back
                // into WndProc. The timestamp and battery events below are raised in either case.
                MessageBox.Show(" Engage KeypadDataReceived error" + e.Message +
                                 keypadID + value + "(" + e.StackTrace + ")"); 
            }
            if (timeStampFlag)
            {
                // The timestamp event carries an empty value and is tagged FWG3, while the battery
                // event below is tagged ENGAGE.
                BaseStationDataReceivedEvent e = new BaseStationDataReceivedEvent(
                    base.GetId(), // base ID
                    keypadID,
                    "",
                    timeStamp,
                    BaseStationDataReceivedEvent.FWG3);   // base station type
                e.SerialNumber = serialNumber;
                base.RaiseBaseStationTimestamp(this, e);
            }
            if (this.batteryLevelFlag)
            {
                // The raw level maps as 0 to BATLEVEL5 (full), 1 to BATLEVEL0, 2 to BATLEVEL2 and
                // 3 to BATLEVEL3. Any other number keeps the BATLEVEL0 default.
                int bat = BaseStationDataReceivedEvent.BATLEVEL0; // bad battery
                System.Diagnostics.Trace.WriteLine("Engage batteryLevel " + batteryLevel);
                if ( batteryLevel == 1)
                {
                    bat  = BaseStationDataReceivedEvent.BATLEVEL0;
                } else if ( batteryLevel == 2 )
                {
                    bat = BaseStationDataReceivedEvent.BATLEVEL2;
                }
                else if (batteryLevel == 3)
                {
                    bat = BaseStationDataReceivedEvent.BATLEVEL3;
                }
                else if (batteryLevel == 0)
                {
                    bat = BaseStationDataReceivedEvent.BATLEVEL5; // full
                }

                BaseStationDataReceivedEvent e = new BaseStationDataReceivedEvent(
                    base.GetId(), // base ID
                    keypadID,
                    bat,  // function type
                    BaseStationDataReceivedEvent.ENGAGE,   // base station type
                    serialNumber);
                base.RaiseBaseStationBatteryLevel(this, e);
            }

        }

        //Test
        public unsafe void testConnection()
        {
            // Same enumeration as addEngageBase, but it connects every cable directly with base
            // ids from 1 and keypad ids 1 to 10, without creating station objects.
            IntPtr cableSerial;
            Int32 strLen;
            Int32 size = GetAvailableBases(out cableSerial, out strLen);
            byte[] barray = new byte[2500];
            String str = "";
            byte* ptr = (byte*)cableSerial.ToPointer();
            for (int i = 0; i < strLen; i++) { barray[i] = ptr[i]; }
            str = System.Text.Encoding.Default.GetString(barray, 0, strLen);
            String[] serials = str.Split(',');
            if (String.IsNullOrEmpty(str)) serials = new String[] { };
            System.Diagnostics.Trace.WriteLine("There are " + serials.Length + " Base(s) connected. The cables have the serial numbers: " + str);
            for (int i = 0; i < serials.Length; i++)
            {
                //RETURNS 0 IF NO VALID BASES ARE FOUND AND 1 IF SUCCESSFUL
                int ret = Connect(Convert.ToByte(i + 1), 10, 1, System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(serials[i]), 0);
                if (ret == 1)
                {
                    System.Diagnostics.Trace.WriteLine("Engage Connected successfully " + serials[i]);
                    this.connected = true;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Engage Error occurred while disconnecting. Please retry " + serials[i] + " RC " + ret);
                }
            }
        }

        public void testDisconnection()
        {
            // Calls DisConnect for base ids 1 and 2 only, whatever testConnection opened, and
            // traces each return code.
            for (int i = 0; i < 2; i++)
            {
                //RETURNS 0 IF ERROR AND 1 IF SUCCESSFUL
                Int32 ret = DisConnect((i+1));
                if (ret == 1)
                {
                    System.Diagnostics.Trace.WriteLine("Engage Connected successfully " + (i + 1));
                    this.connected = true;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Engage Error occurred while connecting. Please retry " + (i+1) + "RC" + ret);
                }
            }
        }

        /// <summary>
        /// A form used for its window handle: the library delivers WM_RF419 messages to it, and the
        /// callerList table routes each one by base id.
        /// </summary>
        public class EngageReceiver: Form
        {
            /// <summary>
            /// Maps a base id to the station registered under it. Only the latest registration for
            /// an id is kept.
            /// </summary>
            private Hashtable callerList = new Hashtable();

            public void addCaller(int baseId, EngageBaseStation caller)
            {
                System.Diagnostics.Trace.WriteLine("EngageReceiver add " + baseId);
                if ( callerList.ContainsKey(baseId))
                {
                    callerList[baseId] = caller;
                } else
                {
                    callerList.Add(baseId, caller);
                }
            }

            public void removeCaller(int baseId)
            {
                System.Diagnostics.Trace.WriteLine("EngageReceiver remove " + baseId);
                if (callerList.ContainsKey(baseId))
                {
                    callerList.Remove(baseId);
                }
            }

            /// <summary>
            /// Returns null for an id that has no station registered, and WndProc then drops the
            /// message.
            /// </summary>
            private EngageBaseStation getCaller(int baseId)
            {
                if ( callerList.ContainsKey(baseId))
                {
                    return (EngageBaseStation)callerList[baseId];
                }
                return null;
            }

            /// <summary>
            /// WParam holds the base id. LParam points to five header bytes followed by a
            /// zero-terminated text. Header byte 0 is the message kind (0x02 for a vote, 0x0A for
            /// base data), and byte 4 holds the function type in its low six bits. base.WndProc
            /// runs for every message, including the ones handled here.
            /// </summary>
            protected unsafe override void WndProc(ref Message msg)
            {
                System.Diagnostics.Trace.WriteLine("WndProc " + msg.Msg);
                if (msg.Msg == WM_RF419)
                {
                    Int32 baseID = (Int32)msg.WParam;
                    byte[] ArgIn = new byte[5];
                    byte[] cBuffer = new byte[250];
                    int i;
                    IntPtr ArgIn2 = msg.LParam;
                    byte* ptr = (byte*)ArgIn2.ToPointer();
                    String str;
                    Int32 len = 0;
                    str = "";
                    for (i = 0; i < 5; i++) { ArgIn[i] = Convert.ToByte(ptr[i]); }
                    i = 5;
                    len = 0;
                    // Copies bytes until the terminating zero into a 250-byte buffer, so the text
                    // has to be shorter than that.
                    while (ptr[i] != 0) { cBuffer[len] = ptr[i]; i++; len++; }
                    str = System.Text.Encoding.Default.GetString(cBuffer, 0, len);
                    System.Diagnostics.Trace.WriteLine("WndProc " + ArgIn[0] + "," + str);
                    switch (ArgIn[0])
                    {
                        case 0x02: //Keypad Voted data received;
                            // The keypad id is built from the low seven bits of header bytes 1 and
                            // 2. Example: bytes 3 and 5 give 3*32+5 = 101.
                            Int32 id = Convert.ToInt16(((ArgIn[1] & 0x7F) * 32) + (ArgIn[2] & 0x7F));
                            Int32 FunType = Convert.ToInt16(ArgIn[4] & 0x3F);
                            switch (FunType)
                            {
                                // 0 = KEYPAD_DISABLED, 1 = SINGLEDIGIT, 2 = MULTIDIGIT, 3 = SMS, 4 = YNA, 5 = SMS YNA
                                case 0x01:
                                    // The vote text starts at index 14. A single ":" is reported
                                    // as key 10.
                                    string digit1 = str.Substring(14);
                                    if (digit1.Equals(":"))
                                    { digit1 = "10"; }
                                    System.Diagnostics.Trace.WriteLine("Single Digit " + ">>> Serial: " + str.Substring(6, 6) + " >>> ID:" + (id.ToString()) + " >>> Base ID:" + (Convert.ToString(baseID)) + " >>> VOTED:" + digit1 + " >>> Battery:" + str.Substring(12, 2) + " >>> Time:" + Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier));
                                    EngageBaseStation caller1 = getCaller(baseID);
                                    if (caller1 != null)
                                    {
                                        // The text is laid out as a six-digit hex timestamp at
                                        // 0-5, a six-character serial at 6-11, a two-digit decimal
                                        // battery level at 12-13 and the vote from 14 on. Example:
                                        // a timestamp of "00001A" parses to 26.
                                        caller1.KeypadDataReceived(id, digit1, str.Substring(6, 6), Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier), Int32.Parse(str.Substring(12, 2)));
                                    }
                                    break;
                                case 0x02:
                                    string digit2 = str.Substring(14);
                                    if (digit2.Equals(":"))
                                    { digit2 = "10"; }
                                    System.Diagnostics.Trace.WriteLine("Multi Digit " + ">>> Serial: " + str.Substring(6, 6) + " >>> ID:" + (id.ToString()) + " >>> Base ID:" + (Convert.ToString(baseID)) + " >>> VOTED:" + digit2 + " >>> Battery:" + str.Substring(12, 2) + " >>> Time:" + Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier));
                                    EngageBaseStation caller2 = getCaller(baseID);
                                    if (caller2 != null)
                                    {
                                        caller2.KeypadDataReceived(id, digit2, str.Substring(6, 6), Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier), Int32.Parse(str.Substring(12, 2)));
                                    }
                                    break;
                                case 0x03:
                                    // Texting passes the whole text from index 14 through without
                                    // the ":" mapping.
                                    System.Diagnostics.Trace.WriteLine("TEXTING " + ">>> Serial: " + str.Substring(6, 6) + " >>> ID:" + (id.ToString()) + " >>> Base ID:" + (Convert.ToString(baseID)) + " >>> VOTED:" + str.Substring(14) + " >>> Battery:" + str.Substring(12, 2) + " >>> Time:" + Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier));
                                    EngageBaseStation caller3 = getCaller(baseID);
                                    if (caller3 != null)
                                    {
                                        caller3.KeypadDataReceived(id, str.Substring(14), str.Substring(6, 6), Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier), Int32.Parse(str.Substring(12, 2)));
                                    }
                                    break;
                                case 0x04:
                                    string digit4 = str.Substring(14);
                                    if (digit4.Equals(":"))
                                    { digit4 = "10"; }
                                    System.Diagnostics.Trace.WriteLine("YNA Digit " + ">>> Serial: " + str.Substring(6, 6) + " >>> ID:" + (id.ToString()) + " >>> Base ID:" + (Convert.ToString(baseID)) + " >>> VOTED:" + digit4 + " >>> Battery:" + str.Substring(12, 2) + " >>> Time:" + Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier));
                                    EngageBaseStation caller4 = getCaller(baseID);
                                    if (caller4 != null)
                                    {
                                        caller4.KeypadDataReceived(id, digit4, str.Substring(6, 6), Int32.Parse(str.Substring(0, 6), System.Globalization.NumberStyles.AllowHexSpecifier), Int32.Parse(str.Substring(12, 2)));
                                    }
                                    break;
                            }

                            break;
                        case 0x0A://Data from base station;
                            EngageBaseStation caller10 = getCaller(baseID);
                            if ( caller10 != null)
                            {
                                // The first character is skipped and the rest is parsed as the
                                // channel, which also closes any dialog waiting in
                                // GetInternalChannel.
                                caller10.SetInternalChannel(Convert.ToInt32(str.Substring(1)));
                            }
                            break;
                    }
                }
                base.WndProc(ref msg);
            }

        }

        #endregion Event handlers
    }
}
