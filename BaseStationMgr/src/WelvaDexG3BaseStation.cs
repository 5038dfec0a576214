/*
 * Drives a keypad base station through one API control object: it connects by IP address or serial
 * number, keeps the control's keypad list in step with the inherited keypads list, opens questions
 * whose answer type depends on flags set before polling, and turns incoming vote records into
 * events. StartPolling connects, clears buffered votes, begins a question and starts a background
 * thread running GetVotes. That thread loops while g3Started is true, normalising each record's
 * digits, handing them to ProcessDigits and raising timestamp and battery-level events.
 * StopPolling clears g3Started, locks the keys, resets the answer-type flags and joins the thread.
 * Serial, version and channel are cached and refreshed from the control only while it is connected
 * or the cache is empty.
 */
using JaldaDex;
using ReplyPlusAPI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace BaseStationMgr
{
    public class WelvaDexG3BaseStation : WelvaDexBaseStation
    {
        /// <summary>
        /// The single control object every method here talks to; it is created with the instance,
        /// so it exists before Attach runs in the constructor.
        /// </summary>
        private ReplyPlusAPIControl plusBase = new ReplyPlusAPIControl();
        /// <summary>
        /// Set true by StartPolling and false by StopPolling; GetVotes keeps looping only while it
        /// is true, so clearing it is what stops the vote thread.
        /// </summary>
        protected bool g3Started = false;
        /// <summary>
        /// While true (the default), every processed vote also raises a timestamp event built from
        /// the record's timestamp field.
        /// </summary>
        protected bool timeStampFlag = true;
        /// <summary>
        /// Set by RequestBatteryLevel and cleared by StopPolling; while true, each processed vote
        /// also raises a battery-level event.
        /// </summary>
        protected bool batteryLevelFlag = false;
        protected bool g3Beep = false;
        /// <summary>
        /// When true, StartPolling turns the keypad backlight on, and StopPolling starts the timer
        /// that turns it off two seconds later.
        /// </summary>
        protected bool g3BacklightPolling = false;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the thread that owns the message loop it was
        /// created on, not on the vote thread.
        /// </summary>
        protected System.Windows.Forms.Timer timer;
        /// <summary>
        /// Read by Disconnect: while true, keypads are powered down before the link closes.
        /// setProperties overwrites it from the settings.
        /// </summary>
        private bool g3AutoLogoff = true;
        /// <summary>
        /// When set, the ONETWOTHREE answer type takes precedence over every other choice in
        /// StartPolling and DisplayKeypadMessage; StopPolling resets it.
        /// </summary>
        private bool momentToMomentFlag = false;
        /// <summary>
        /// Set by SetSoftKeyYesNoAbsFlag and cleared by StopPolling; it selects the YESNOABST
        /// answer type, limits unlocked keys to the three soft keys and maps the vote symbols to
        /// "1", "2" or "3".
        /// </summary>
        private bool softKeyYesNoAbsFlag = false;
        /// <summary>
        /// Set by SetSmsFlag and cleared by StopPolling; in multi-digit mode it turns on SMS entry,
        /// and UnLockKeys then unlocks the digits plus Sym.
        /// </summary>
        private bool smsFlag = false;

        /// <summary>
        /// A value containing a dot is stored as an IP address, anything else as a serial number;
        /// Connect later uses the IP address whenever it is non-null. The base is given port 0.
        /// </summary>
        public WelvaDexG3BaseStation(String serialNumber) : base(WelvaDexBaseStationTypes.G3, 0)
        {
            if (serialNumber.IndexOf(".") != -1)
            {
                SetIPAddress(serialNumber);
            }
            else
            {
                SetSerialNumber(serialNumber);
            }
            Attach(null);
        }

        /// <summary>
        /// Same selection as the other constructor, but the given port is stored and later used by
        /// Connect for an IP connection.
        /// </summary>
        public WelvaDexG3BaseStation(String serialNumber, int port) : base(WelvaDexBaseStationTypes.G3, port)
        {
            if (serialNumber.IndexOf(".") != -1)
            {
                SetIPAddress(serialNumber);
            }
            else
            {
                SetSerialNumber(serialNumber);
            }
            Attach(null); // must be LAST call in constructor!!!
        }

        /// <summary>
        /// Calls GetSerialNumber and GetBaseVersion, so it may query the control when those values
        /// are not yet cached.
        /// </summary>
        public override string ToString()
        {
            return "ReplyPlus-" + GetSerialNumber() + "(" + GetBaseVersion() + ")";
        }

        /// <summary>
        /// While connected, the live timeout is read and written back into timeOut; otherwise the
        /// last stored value is returned.
        /// </summary>
        public override int GetTimeOut()
        {
            if (plusBase.Connected) {
                timeOut = plusBase.CommunicationTimeout;
            }
            return timeOut;
        }

        /// <summary>
        /// The field is updated in every case, so GetTimeOut returns this value while disconnected;
        /// the control only receives it when already connected.
        /// </summary>
        public override void SetTimeOut(int timeOut)
        {
            if (plusBase.Connected) {
                plusBase.CommunicationTimeout = timeOut;
            }
            this.timeOut = timeOut;
        }

        /// <summary>
        /// Fills the cache from the control only when it is null. Any exception is swallowed and
        /// the cached value is returned, which can still be null.
        /// </summary>
        public override string GetSerialNumber()
        {
            try {
                if (serialNumber == null) {
                    serialNumber = plusBase.BaseSerial;
                }
            } catch (Exception) {
            }
            return serialNumber;
        }

        /// <summary>
        /// Same lazy caching as GetSerialNumber: the version is read from the control once,
        /// failures are ignored, and the cached value (possibly null) is returned.
        /// </summary>
        public override string GetBaseVersion()
        {
            try {
                if (baseVersion == null) {
                    baseVersion = plusBase.BaseVersion;
                }
            } catch (Exception) {
            }
            return baseVersion;
        }

        public override string GetProduct()
        {
            return "Reply +";
        }

        /// <summary>
        /// Subscribes the debug, error and ping handlers, then validates the API with a 32-byte
        /// key. The host form is ignored and no control is returned. Each call subscribes the
        /// handlers again, so calls must be paired with Detach.
        /// </summary>
        public override Control Attach(Form host)
        {
            plusBase.OnDebug += new ReplyPlusAPIControl.TDebugMessage(PlusBase_OnDebug);
            plusBase.OnError += new ReplyPlusAPIControl.TErrorMessage(PlusBase_OnError);
            plusBase.OnKeypadPing += PlusBase_OnKeypadPing;
            byte[] key = new byte[32]; // API validation key placeholder
            plusBase.ValidateAPI(key);
            return null;
        }

        /// <summary>
        /// A fresh delegate for the same method and target compares equal, so each removal undoes
        /// one subscription made by Attach.
        /// </summary>
        public override void Detach(Form host)
        {
            plusBase.OnDebug -= new ReplyPlusAPIControl.TDebugMessage(PlusBase_OnDebug);
            plusBase.OnError -= new ReplyPlusAPIControl.TErrorMessage(PlusBase_OnError);
            plusBase.OnKeypadPing -= PlusBase_OnKeypadPing;
        }

        public override bool IsConnected()
        {
            return plusBase.Connected;
        }

        /// <summary>
        /// When already connected, this only traces the channel and returns true. Otherwise it
        /// connects by IP address and port if an address was given, else by serial number, and
        /// returns false on failure before any option is set. On success it applies keypad options,
        /// then refreshes the cached channel, serial and version and copies the channel into id.
        /// </summary>
        public override bool Connect()
        {
            base.Connect();
            Trace.WriteLine("Plus Connect");
            if (!plusBase.Connected) {
                Trace.WriteLine("Plus IPAddress " + IPAddress + " , " + port);
                bool connected;
                if (IPAddress != null) {
                    connected = plusBase.Connect(IPAddress, port);
                } else {
                    Trace.WriteLine("G3 serialNumber " + serialNumber);
                    connected = plusBase.Connect(serialNumber);
                }
                Trace.WriteLine("Plus Connected ? " + plusBase.Connected);
                if (!connected) {
                    return false;
                }
                plusBase.KeyLockFeedback = true;
                plusBase.KeypadAlertEnabled = true;
                plusBase.PingTimer = ReplyPlusAPIControl.PngTimer.THIRTYMINUTE;
                plusBase.AutoConnect = true;
                plusBase.ShowReceived = true;
                plusBase.ShowSending = true;

                // These reads run while connected, so each getter stores the control's current
                // value in its cache.
                GetChannel();
                GetSerialNumber();
                GetBaseVersion();
                id = GetChannel();
                Trace.WriteLine("G3 channel " + id);
            }
            Trace.WriteLine("G3 Channel " + GetChannel());
            return true;
        }

        /// <summary>
        /// Every exception is swallowed, so Disconnect never throws. The power-down request is sent
        /// before the link is closed, since afterwards the control could not deliver it.
        /// </summary>
        public override void Disconnect()
        {
            try {
                if (g3AutoLogoff) {
                    plusBase.KeypadsPowerDown = true;
                }
                plusBase.Disconnect();
            } catch (Exception) {
                    
            }
        }

        /// <summary>
        /// Order matters: the base state is set first, then the connection is made (its result is
        /// not checked), then buffered votes are cleared so old records are not counted.
        /// Answer-type precedence is moment-to-moment, then digitCount -1 (yes/no/abstain or single
        /// digit), then multi-digit (yes/no/abstain, SMS or plain). Example: digitCount 3 with
        /// smsFlag set turns on SMS entry and asks a MULTIALPHANUMERIC question.
        /// </summary>
        public override void StartPolling(bool buffering)
        {
            Trace.WriteLine("StartPolling Plus " + digitCount + ", freevote : " + freeVote);
            base.StartPolling(buffering);
            Connect();
            plusBase.ClearDataBuffer();
            if (freeVote)
            {
                // A value of 200 is never -1, so free voting always takes the multi-digit branch
                // below.
                digitCount = 200;
            }
            plusBase.AutoConnect = true;
            // Clears any custom message or SMS mode left from DisplayKeypadMessage or an earlier
            // question before the new question starts.
            plusBase.CustomMessage = "";
            plusBase.SMSEntry = false;
            if (momentToMomentFlag)
            {
                plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.ONETWOTHREE);
            }
            else if (digitCount == -1)
            {
                if (softKeyYesNoAbsFlag)
                {
                    plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.YESNOABST);
                }
                else
                {
                    plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.SINGLEDIGIT);
                }
            }
            else
            {
                if (softKeyYesNoAbsFlag)
                {
                    Trace.WriteLine("StartPolling Plus softKeyYesNoAbsFlag");
                    plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.YESNOABST);
                } 
                else if (smsFlag)
                {
                    Trace.WriteLine("StartPolling Plus MultiAlphaNumeric SMS");
                    plusBase.SMSEntry = true;
                    plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.MULTIALPHANUMERIC);
                }
                else
                {
                    Trace.WriteLine("StartPolling Plus MultiAlphaNumeric");
                    plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.MULTIALPHANUMERIC);
                }
            }
            // Set before the thread starts, so GetVotes finds its loop condition true on entry.
            g3Started = true;
            if (g3BacklightPolling)
            {
                plusBase.KeypadBacklight = true;
            }
            // Only one reader thread exists at a time; a second StartPolling without StopPolling
            // keeps the running thread.
            if (voteThread == null)
            {
                voteThread = new Thread(new ThreadStart(GetVotes));
                voteThread.Start();
            }
        }
        /// <summary>
        /// Holds the running GetVotes thread, or null when none is running; StopPolling joins it
        /// and sets it back to null.
        /// </summary>
        private Thread voteThread;
        /// <summary>
        /// While connected, this locks every key, clears buffered votes and replaces the active
        /// question with a single-digit one. It then starts the backlight-off timer if needed and
        /// resets the three answer-type flags, so the next poll starts from plain digit voting. The
        /// thread is joined even when disconnected.
        /// </summary>
        public override void StopPolling()
        {
            if (plusBase.Connected) {
                g3Started = false;
                batteryLevelFlag = false;
                LockAllKeys();
                plusBase.ClearDataBuffer();
                plusBase.BeginQuestion(1, ReplyPlusAPIControl.AnswerType.SINGLEDIGIT);
                if (g3BacklightPolling) {
                    // The timer is created once and reused; each StopPolling restarts it for a
                    // single 2000 ms tick.
                    if (timer == null) {
                        timer = new System.Windows.Forms.Timer();
                        timer.Tick += new EventHandler(timerTick);
                        timer.Interval = 2000;
                    }
                    timer.Start();
                }
                momentToMomentFlag = false;
                softKeyYesNoAbsFlag = false;
                smsFlag = false;
            }
            if (voteThread != null)
            {
                // The thread ends when it sees g3Started false; it is waited for so that a quick
                // restart does not leave two threads reading the votes.
                g3Started = false;
                voteThread.Join();
                voteThread = null;
            }
            base.StopPolling();
        }

        /// <summary>
        /// Stopping the timer here makes it fire once per StopPolling rather than every two
        /// seconds.
        /// </summary>
        public void timerTick(object sender, EventArgs args)
        {
            plusBase.KeypadBacklight = false;
            timer.Stop();
        }

        /// <summary>
        /// Shows the message on all keypads by setting CustomMessage and starting a new question
        /// with the custom-message prompt. It picks the answer type like StartPolling, except that
        /// the multi-digit branch checks only smsFlag. Nothing is sent while disconnected.
        /// </summary>
        public override void DisplayKeypadMessage(string message)
        {
            if (plusBase.Connected)
            {
                plusBase.SMSEntry = false;
                plusBase.CustomMessage = message;
                if (momentToMomentFlag)
                {
                    plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.CUSTMSG, 1, ReplyPlusAPIControl.AnswerType.ONETWOTHREE, "");
                }
                else if (digitCount == -1)
                {
                    if (softKeyYesNoAbsFlag)
                    {
                        plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.CUSTMSG, 1, ReplyPlusAPIControl.AnswerType.YESNOABST, "");
                    }
                    else
                    {
                        plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.CUSTMSG, 1, ReplyPlusAPIControl.AnswerType.SINGLEDIGIT, "");
                    }
                }
                else
                {
                    if (smsFlag)
                    {
                        plusBase.SMSEntry = true;
                        plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.CUSTMSG, 1, ReplyPlusAPIControl.AnswerType.MULTIALPHANUMERIC, "");
                    }
                    else
                    {
                        plusBase.BeginQuestion(ReplyPlusAPIControl.LineOnePrompt.CUSTMSG, 1, ReplyPlusAPIControl.AnswerType.MULTIALPHANUMERIC, "");
                    }
                }
            }
        }

        /// <summary>
        /// Sends the text to the single keypad with that ID; does nothing while disconnected.
        /// </summary>
        public override void DisplayKeypadMessage(String message, int keypadNum)
        {
            if (plusBase.Connected)
            {
                plusBase.SendMsgByID(keypadNum, message);
            }
        }

        /// <summary>
        /// The inherited list is cleared first, then the connection is made, because the control's
        /// list can only be changed once connected.
        /// </summary>
        public override void ClearKeypadList()
        {
            base.ClearKeypadList();
            Connect();
            plusBase.ClearKeypadList();
        }

        /// <summary>
        /// After the inherited list is updated, the control's list is rebuilt from scratch from the
        /// whole keypads list, not just the given range. MaxKeypadsAllowed is set to the full count
        /// before any keypad is added.
        /// </summary>
        public override void AddKeypads(string range)
        {
            Trace.WriteLine("AddKeypads " + range);
            base.AddKeypads(range);
            Connect();
            Trace.WriteLine("KeypadListCount " + plusBase.KeypadListCount + "," + plusBase.MaxKeypadsAllowed);
            plusBase.ClearKeypadList();
            plusBase.MaxKeypadsAllowed = keypads.Count;
            Trace.WriteLine("KeypadListCount " + plusBase.KeypadListCount + "" + plusBase.MaxKeypadsAllowed);
            for (int i = 0; i < keypads.Count; i++)
            {
                plusBase.AddKeypad("0", keypads[i], true);
            }
            Trace.WriteLine("KeypadListCount " + plusBase.KeypadListCount);
        }

        /// <summary>
        /// The "*" range clears the control's whole list; any other range is expanded and each ID
        /// is removed as a string. The local keypads list hides the field of the same name.
        /// </summary>
        public override void RemoveKeypads(string range)
        {
            Trace.WriteLine("RemoveKeypads " + range);
            base.RemoveKeypads(range);
            Connect();
            if (range.Equals("*"))
            {
                plusBase.ClearKeypadList();
            } 
            else
            {
                List<int> keypads = BasicBaseStation.ExpandRange(range);
                for (int i = 0; i < keypads.Count; i++)
                {
                    plusBase.RemoveKeypadByID(keypads[i].ToString());
                }
            }
        }

        /// <summary>
        /// Builds the comma-separated key names passed to the control. "*" unlocks every key.
        /// Otherwise each expanded number becomes a digit key, with 10 mapped to the 0 key and
        /// larger numbers adding no key name; for example, 1, 2 and 10 give "1,2,0". Soft-key mode
        /// then replaces the whole list with the three soft keys, and SMS mode with the digits plus
        /// Sym; SMS is checked last, so it wins when both flags are set.
        /// </summary>
        public override void UnLockKeys(string range)
        {
            string keys = null;
            Trace.WriteLine("G3 Range : " + range);
            if (range.Equals("*"))
            {
                keys = "1,2,3,4,5,6,7,8,9,0,Left,Middle,Right,Sym,Scan";
            }
            else
            {
                List<int> keypads = BasicBaseStation.ExpandRange(range);
                for (int i = 0; i < keypads.Count; i++)
                {
                    if (i == 0)
                    {
                        if (keys == null)
                        {
                            keys = "";
                        }
                    } 
                    else
                    {
                        keys += ",";
                    }
                    int keypadNum = keypads[i];
                    if (keypadNum == 10)
                    {
                        keypadNum = 0;
                    }
                    if (keypadNum < 10)
                    {
                        keys += Convert.ToString(keypadNum);
                    }
                }
                // Sym is added whenever digits above 9 are valid, so that multi-character entries
                // can be finished.
                if (maxValidDigit > 9)
                {
                    keys += ",Sym";
                }
            }
            if (softKeyYesNoAbsFlag)
            {
                keys = "Left,Middle,Right";
            }
            if (smsFlag)
            {
                keys = "1,2,3,4,5,6,7,8,9,0,Sym";
            }
            Trace.WriteLine("UnLockKeys " + keys);
            plusBase.UnlockKeys(keys);
        }

        /// <summary>
        /// Always locks the full key set, whatever was unlocked before, but only while connected.
        /// </summary>
        public override void LockAllKeys()
        {
            String keys = "1,2,3,4,5,6,7,8,9,0,Left,Middle,Right,Sym,Scan";
            if (plusBase.Connected)
            {
                plusBase.LockKeys(keys);
            }
        }   

        public override bool IsBaseReady()
        {
            return true;
        }

        /// <summary>
        /// Returns true even when disconnected, in which case nothing is sent; it returns false
        /// only if the control throws.
        /// </summary>
        internal bool KeypadsPowerDown()
        {
            try {
                if (plusBase.Connected) {
                    plusBase.KeypadsPowerDown = true;
                }
                return true;
            } catch (Exception) {

            }
            return false;
        }

        public override void SetSoftKeyYesNoAbsFlag()
        {
            softKeyYesNoAbsFlag = true;
        }

        public override void SetSmsFlag()
        {
            smsFlag = true;
        }

        public override void SelectSpeedScoringVoting(int count)
        {
        }

        public override void SelectSingleDigitVoting(bool firstDigit)
        {
            base.SelectSingleDigitVoting(firstDigit);
        }

        public override void SelectMultipleDigitVoting(int min, int max)
        {
            base.SelectMultipleDigitVoting(min,  max);
        }

        public override void SetActiveChannels(string channels)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// While connected, the live channel replaces the cached one; on exception or while
        /// disconnected, the cached channel is returned.
        /// </summary>
        public override int GetChannel()
        {
            try {
                if (plusBase.Connected) {
                    channel = plusBase.BaseChannel;
                }
            } catch (Exception) {
            }
            return channel;
        }

        /// <summary>
        /// The channel is always stored locally and also copied into port, which Connect passes
        /// along with an IP address.
        /// </summary>
        public override void SetChannel(int channel)
        {
            try {
                if (plusBase.Connected) {
                    plusBase.BaseChannel = channel;
                }
            } catch (Exception) {
            }
            this.channel = channel;
            port = channel;
        }

        /// <summary>
        /// The inner loop drains every queued vote back to back. Only when the queue is empty does
        /// it sleep 100 ms and fall back to the outer loop, which rechecks g3Started. After
        /// StopPolling clears the flag, the thread ends once the current backlog is drained and the
        /// sleep has passed.
        /// </summary>
        public void GetVotes()
        {
            while (g3Started)
            {
                while (true)
                {
                    if (plusBase.NumberOfKeypadVotes <= 0)
                    {
                        Thread.Sleep(100);
                        break;
                    }
                    String voteStr = plusBase.GetNextKeypadVote();
                    try
                    {
                        // Each vote record is pipe-separated with at least eight fields: serial,
                        // keypad id, timestamp, NTP response id, battery level, digits and two moment
                        // fields. Fewer fields throw IndexOutOfRangeException and the record is skipped.
                        string[] votes = voteStr.Split(new char[] { '|' });
                        String serialNumber = votes[0].PadLeft(6, '0');
                        String id = votes[1];
                        String timestamp = votes[2];
                        String ntpResponseId = votes[3];
                        String batteryLevel = votes[4];
                        String digits = votes[5];
                        String momentData1 = votes[6];
                        String momentData2 = votes[7];
                        Trace.WriteLine("Plus Vote " + serialNumber + "," + id + "," + timestamp + "," + batteryLevel + "," + digits);

                        // A non-numeric id field throws FormatException and the record is skipped.
                        int keypadID = Int32.Parse(votes[1]);

                        string voteResult = digits;
                        // In speed or score mode (maxValidDigit above 10, no decimal point), each
                        // separator symbol becomes "*". The result is cut to digitCount characters
                        // when digitCount is above 1, and always ends with "*". Example: "12,5"
                        // with digitCount 3 becomes "12*5", then "12*", and keeps its ending; "7"
                        // becomes "7*".
                        if (maxValidDigit > 10 && !decimalPointFlag)
                        {
                            string[] speedChar = { ",", ";", "%", ".", "+", "-", "|", "(", ")", "&", "!", "x", "=" };
                            for (int i = 0; i < speedChar.Length; i++)
                            {
                                if (voteResult.Contains(speedChar[i]))
                                {
                                    voteResult = voteResult.Replace(speedChar[i], "*");
                                }
                            }
                            if (digitCount > 1) {
                                if (voteResult.Length > digitCount) {
                                    voteResult = voteResult.Substring(0, digitCount);
                                }
                            }
                            if (!voteResult.EndsWith("*"))
                            {
                                voteResult += "*";
                            }
                        }
                        // Outside decimal mode, a "." left by the branch above (which only runs in
                        // speed mode) is turned into "*" as well.
                        if (!decimalPointFlag && voteResult.Contains("."))
                        {
                            voteResult = voteResult.Replace(".", "*");
                        }
                        // Soft keys arrive as symbols: "<" becomes "1", ">" becomes "2" and "="
                        // becomes "3"; any other value passes through unchanged.
                        if (softKeyYesNoAbsFlag)
                        {
                            if (voteResult.Contains("<"))
                            {
                                voteResult = "1";
                            }
                            else if (voteResult.Contains(">"))
                            {
                                voteResult = "2";
                            }
                            else if (voteResult.Contains("="))
                            {
                                voteResult = "3";
                            }
                            Trace.WriteLine("Plus Vote YesNoAbs " + voteResult);
                        }
                        // The serial passed here is padded to six digits. The vote is handed on
                        // before the timestamp and battery fields are parsed, so a bad field later
                        // in the record skips only the events, not the vote.
                        ProcessDigits(keypadID, voteResult, serialNumber);
                        if (timeStampFlag)
                        {
                            // A non-numeric timestamp throws FormatException, which the catch
                            // below handles after the vote has already been processed.
                            int timeStamp = Int32.Parse(timestamp);
                            BaseStationDataReceivedEvent e = new BaseStationDataReceivedEvent(GetId(), keypadID, "", timeStamp, BaseStationDataReceivedEvent.FWG3);
                            e.SerialNumber = serialNumber;
                            RaiseBaseStationTimestamp(this, e);
                        }
                        if (batteryLevelFlag)
                        {
                            // Field values 1 to 4 map to BATLEVEL0, BATLEVEL2, BATLEVEL3 and
                            // BATLEVEL5; any other value keeps BATLEVEL0.
                            int level = BaseStationDataReceivedEvent.BATLEVEL0;
                            Trace.WriteLine("G3 batteryLevel " + batteryLevel);
                            int voteLevel = Int32.Parse(batteryLevel);
                            if (voteLevel == 1)
                            {
                                level = BaseStationDataReceivedEvent.BATLEVEL0;
                            }
                            else if (voteLevel == 2)
                            {
                                level = BaseStationDataReceivedEvent.BATLEVEL2;
                            }
                            else if (voteLevel == 3)
                            {
                                level = BaseStationDataReceivedEvent.BATLEVEL3;
                            }
                            else if (voteLevel == 4)
                            {
                                level = BaseStationDataReceivedEvent.BATLEVEL5;
                            }
                            BaseStationDataReceivedEvent evt = new BaseStationDataReceivedEvent(GetId(), keypadID, level, BaseStationDataReceivedEvent.FWG3, serialNumber);
                            RaiseBaseStationBatteryLevel(this, evt);
                        }
                        Trace.WriteLine("Test Keypad Count " + keypads.Count);
                        Trace.WriteLine("Test KeypadListCount " + plusBase.MaxKeypadsAllowed + "," + plusBase.KeypadListCount + "," + plusBase.KeypadList);
                        // A vote from a keypad missing from the local list has already been
                        // processed above; the keypad is only removed from the control's list
                        // afterwards.
                        if (!keypads.Contains(keypadID)) {
                            plusBase.RemoveKeypadByID(keypadID.ToString());
                            Trace.WriteLine("Remove KeypadList " + keypadID + "," + plusBase.KeypadListCount + "," + plusBase.KeypadList);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A malformed record is skipped; the thread goes on with the next one.
                        Trace.WriteLine("Plus Vote record error " + voteStr + "," + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Expects an object array holding a string code and an int keypad number. It waits one
        /// second, then sends "1" as Yes, "2" as Abstain and "3" as No to that keypad; any other
        /// code sends nothing. A wrongly shaped argument throws and is caught.
        /// </summary>
        private void SendSoftKeyAnswer(Object obj)
        {
            try {
                int timeout = 1000;
                System.Threading.Thread.Sleep(timeout);
                string yesNoAbs = (string)((System.Object[])obj)[0];
                int keypadNum = (int)((System.Object[])obj)[1];
                if (yesNoAbs.Equals("1")) {
                    DisplayKeypadMessage("R: Yes", keypadNum);
                } else if (yesNoAbs.Equals("2")) {
                    DisplayKeypadMessage("R: Abstain", keypadNum);
                } else if (yesNoAbs.Equals("3")) {
                    DisplayKeypadMessage("R: No", keypadNum);
                }
            } catch (Exception) {
                Trace.WriteLine("SendSoftKeyAnswer error");
            }
        }

        /// <summary>
        /// Only sets the flag, so levels arrive with the next votes read by GetVotes; the
        /// initialization argument is not used.
        /// </summary>
        public override void RequestBatteryLevel(bool initialization)
        {
            batteryLevelFlag = true;
        }

        public override void RequestTimestamp()
        {
        }

        /// <summary>
        /// Parses the integer after the last space in momentData; a missing space or a bad number
        /// leaves data at 0. The value is then binned: below -2 gives "--", -2 to -1 gives "-", 0
        /// gives "0", 1 to 2 gives "+" and above 2 gives "++". Example: "... 4" gives "++". A
        /// non-numeric serialNumber throws FormatException from Int32.Parse, which nothing in this
        /// method catches.
        /// </summary>
        private void PlusBase_OnMomentToMoment(string baseSerial, string serialNumber, int keypadID, int batteryLevel, string momentData)
        {
            int data = 0;
            try {
                data = Convert.ToInt32(momentData.Substring(momentData.LastIndexOf(" ")));
            } catch (Exception) {
            }
            string voteResult = "0";
            if (data < -2)
            {
                voteResult = "--";
            }
            else if (data < 0)
            {
                voteResult = "-";
            }
            else if (data > 2)
            {
                voteResult = "++";
            }
            else if (data > 0)
            {
                voteResult = "+";
            }
            int keypadNum = Int32.Parse(serialNumber);
            BaseStationDataReceivedEvent e = new BaseStationDataReceivedEvent(GetId(), keypadNum, voteResult, "");
            RaiseBaseStationDataReceived(this, e);
        }

        /// <summary>
        /// Formats the local time as hours, minutes, seconds and milliseconds, each zero-padded,
        /// and only writes a trace line.
        /// </summary>
        private void PlusBase_OnKeypadPing(string baseSerial, string serialNumber, int keypadID)
        {
            string message = DateTime.Now.Hour.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Minute.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Second.ToString().PadLeft(2, '0') + ":" + DateTime.Now.Millisecond.ToString().PadLeft(3, '0');
            Trace.WriteLine(message +  " - " + baseSerial + ": Keypad " + serialNumber + " ID " + keypadID.ToString() + " pinged!");
        }

        /// <summary>
        /// Connects first, then copies each setting onto the matching control property. An enum
        /// value with no matching branch leaves that control property unchanged. The power-key and
        /// beep settings are inverted: an enabled power key clears PowerKeyDisabled, and an enabled
        /// beep clears KeypadsOutOfRange. Menu access is either full or none.
        /// </summary>
        public bool setProperties(BaseStationInfo bsInfo)
        {
            if (plusBase == null)
            {
                return false;
            }
            Connect();
            if (bsInfo.Dynamic)
            {
                plusBase.AddressMode = ReplyPlusAPIControl.AddrMode.SEMIAUTOADDR;
            }
            else
            {
                plusBase.AddressMode = ReplyPlusAPIControl.AddrMode.FIXEDADDR;
            }
            if (bsInfo.PowerLevel == PowerLevelEnum.Low)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.LOW;
            }
            else if (bsInfo.PowerLevel == PowerLevelEnum.Mid)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.MID;
            }
            else if (bsInfo.PowerLevel == PowerLevelEnum.High)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.HIGH;
            }
            else if (bsInfo.PowerLevel == PowerLevelEnum.EuroMax)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.EUROMAX;
            }
            else if (bsInfo.PowerLevel == PowerLevelEnum.USmax)
            {
                plusBase.PowerLevel = ReplyPlusAPIControl.BasePowerLevel.USMAX;
            }

            if (bsInfo.WifiAvoidance == WifiAvoidanceEnum.None)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.NONE;
            }
            else if (bsInfo.WifiAvoidance == WifiAvoidanceEnum.Low)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.LOW;
            }
            else if (bsInfo.WifiAvoidance == WifiAvoidanceEnum.LowMid)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.LOWMID;
            }
            else if (bsInfo.WifiAvoidance == WifiAvoidanceEnum.LowHigh)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.LOWHIGH;
            }
            else if (bsInfo.WifiAvoidance == WifiAvoidanceEnum.Mid)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.MID;
            }
            else if (bsInfo.WifiAvoidance == WifiAvoidanceEnum.MidHigh)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.MIDHIGH;
            }
            else if (bsInfo.WifiAvoidance == WifiAvoidanceEnum.High)
            {
                plusBase.AvoidWifi = ReplyPlusAPIControl.Band.HIGH;
            }

            g3AutoLogoff = bsInfo.G3AutoLogoff;
            plusBase.PowerKeyDisabled = !bsInfo.G3PowerKey;
            plusBase.KeypadsOutOfRange = !bsInfo.G3Beep;
            g3Beep = bsInfo.G3Beep;
            if (!bsInfo.G3Menu)
            {
                plusBase.MenuAccess = ReplyPlusAPIControl.MnuAccess.NO_ACCESS;
            }
            else 
            {
                plusBase.MenuAccess = ReplyPlusAPIControl.MnuAccess.FULL_ACCESS;
            }

            g3BacklightPolling = bsInfo.G3BacklightPolling;
            plusBase.KeypadBacklight = bsInfo.G3Backlight;

            return true;
        }

        // Events
        private void PlusBase_OnDebug(string baseSerial, string Message)
        {
            Trace.WriteLine("OnDebugPlus " + baseSerial + ": " + Message);
        }

        private void PlusBase_OnError(string baseSerial, string Error)
        {
            Trace.WriteLine("OnErrorPlus " + baseSerial + ": " + Error);
        }

        /// <summary>
        /// Writes a trace line only; Attach does not subscribe it.
        /// </summary>
        private void PlusBase_OnKeypadNotAuthorized(string baseSerial, string serialNumber)
        {
            Trace.WriteLine("KeypadNotAuthorized: " + serialNumber);
        }

        /// <summary>
        /// Returns one slot per local keypad, each starting as "". The control's KeypadList is read
        /// as comma-separated "serial id" pairs, and each serial goes into slot id - 1. Example:
        /// "00012 1,00034 3" with three keypads gives "00012", "", "00034". A malformed entry or an
        /// id outside the array throws, which stops the parse; slots already filled are kept.
        /// </summary>
        public override string[] GetSerialNumberKeypadList()
        {
            string[] keypadSerialNumber = new string[keypads.Count];
            for (int i = 0; i < keypadSerialNumber.Length; i++)
            {
                keypadSerialNumber[i] = "";
            }
            try
            {
                Trace.WriteLine("GetSerialNumberKeypadList Count " + keypads.Count);
                Trace.WriteLine("GetSerialNumberKeypadList " + plusBase.MaxKeypadsAllowed + "," + plusBase.KeypadListCount + "," + plusBase.KeypadList);
                string[] keypadString = plusBase.KeypadList.Split(new char[] { ',' });
                foreach (string keypadList in keypadString)
                {
                    string[] keypadNumber = keypadList.Split(new char[] { ' ' });
                    int index = Convert.ToInt32(keypadNumber[1]);
                    keypadSerialNumber[index - 1] = keypadNumber[0];
                }
            } catch (Exception e) {
                Trace.WriteLine("GetSerialNumberKeypadList Error " + e.Message);
            }
            return keypadSerialNumber;
        }
    }
}
