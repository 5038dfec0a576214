/*
 * Holds the state every station shares: a sorted keypad list, the current poll's votes keyed by
 * keypad, and the voting-mode settings the manager sets. Subclasses pass raw keypad input to
 * ProcessDigits. ProcessDigits checks the input against those settings and builds or revises the
 * keypad's Vote while holding the votes lock. It raises BaseStationDataReceived after the lock is
 * released. Connection and polling calls do nothing here unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;

namespace BaseStationMgr
{
    /// <summary>
    /// Base of every station: the keypad list, the vote of each keypad for the current poll, the
    /// voting mode set by the manager and the station events.
    /// </summary>
    public abstract class BasicBaseStation : IBaseStation, IKeypadDataValidator
    {
        public delegate void OnBaseStationDataReceived(object sender, BaseStationDataReceivedEvent ev);
        public delegate void OnBaseStationConnected(object sender, BaseStationConnectedEvent ev);
        public delegate void OnBaseStationDisconnected(object sender, BaseStationDisconnectedEvent ev);
        /// <summary>
        /// Timestamp and battery events reuse BaseStationDataReceivedEvent as their argument type.
        /// </summary>
        public delegate void OnBaseStationTimestamp(object sender, BaseStationDataReceivedEvent ev);
        public delegate void OnBaseStationBatteryLevel(object sender, BaseStationDataReceivedEvent ev);

        public event OnBaseStationDataReceived BaseStationDataReceived;
        public event OnBaseStationConnected BaseStationConnected;
        public event OnBaseStationDisconnected BaseStationDisconnected;
        public event OnBaseStationTimestamp BaseStationTimestamp;
        public event OnBaseStationBatteryLevel BaseStationBatteryLevel;

        protected int id;
        /// <summary>
        /// Unique keypad ids; AddKeypads keeps them sorted, which GetKeypadsRange relies on.
        /// </summary>
        protected List<int> keypads = new List<int>();
        /// <summary>
        /// The current poll's vote per keypad id; every read and write locks on this dictionary
        /// itself.
        /// </summary>
        protected Dictionary<int, Vote> votes = new Dictionary<int, Vote>();
        protected BaseStationType baseStationType;

        /// <summary>
        /// -1: single digit voting; else the number of keys that completes a vote.
        /// </summary>
        protected int digitCount = -1;
        /// <summary>
        /// Fewest non-star keys a multi digit vote needs before the end key can complete it.
        /// </summary>
        protected int minDigitCount;
        /// <summary>
        /// Single digit voting only: false lets each later key replace a complete vote (see the
        /// first check in ProcessDigits), true keeps the first key.
        /// </summary>
        protected bool firstDigit = true;
        /// <summary>
        /// freeVote and ratingVoteFlag each turn off the digit pattern check in ProcessDigits.
        /// </summary>
        protected bool freeVote;
        protected bool preferenceOrder;
        protected bool revisable;
        protected bool ratingVoteFlag;
        protected bool decimalPointFlag;
        /// <summary>
        /// Allowed keys in ExpandRange form; null or blank lets any digit through.
        /// </summary>
        protected string pattern;
        /// <summary>
        /// Never below 9; raised to the highest key of the pattern, so "1-12" gives 12.
        /// </summary>
        protected int maxValidDigit = 9;
        /// <summary>
        /// Set by SetVoteRange; nothing in this class reads the range.
        /// </summary>
        protected int minVoteRange;
        protected int maxVoteRange;
        /// <summary>
        /// Votes per shared keypad; 0 means the keypad is not shared.
        /// </summary>
        protected int sharingNumber;

        public BasicBaseStation(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// "1-10", "1,3,5", "0-9,12" or "*" (keys 0 to 9) as a list of numbers.
        /// </summary>
        public static List<int> ExpandRange(string range)
        {
            // Parts are taken in the given order and duplicates dropped, so "3,1-3" gives 3,1,2;
            // the result is not sorted.
            List<int> list = new List<int>();
            foreach (string part in range.Split(','))
            {
                string p = part.Trim();
                // Only a dash after the first character makes a span, so "-5" parses as the single
                // number -5.
                int dash = p.IndexOf('-');
                int a, b;
                if (p.Equals("*"))
                {
                    a = 0;
                    b = 9;
                }
                else if (dash > 0 && Int32.TryParse(p.Substring(0, dash), out a) && Int32.TryParse(p.Substring(dash + 1), out b))
                {
                }
                else if (Int32.TryParse(p, out a))
                {
                    b = a;
                }
                else
                {
                    // A part that is neither "*", a span nor a number, such as "a" or an empty
                    // part, is skipped; an empty string gives an empty list.
                    continue;
                }
                // A reversed span such as "5-3" adds nothing.
                for (int i = a; i <= b; i++)
                    if (!list.Contains(i))
                        list.Add(i);
            }
            return list;
        }

        public virtual int GetId()
        {
            return id;
        }

        public virtual void setBaseStationType(BaseStationType type)
        {
            baseStationType = type;
        }

        public virtual BaseStationType getBaseStationType()
        {
            return baseStationType;
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// What a station has no means for throws, as the stations do.
        /// </summary>
        public virtual int GetPort()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual string GetProduct()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual string GetBaseVersion()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual string GetSerialNumber()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual bool IsConnected()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void DisplayKeypadMessage(string message)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void DisplayKeypadMessage(string message, int keypadNum)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual bool IsBaseReady()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual int GetChannel()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void SetChannel(int channel)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void UnLockKeys(string range)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void LockAllKeys()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void SetActiveChannels(string channels)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void SetSoftKeyYesNoAbsFlag()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void SetSmsFlag()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual void SelectSpeedScoringVoting(int count)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }

        public virtual bool Connect()
        {
            // The base has no link to open, so it reports success.
            return true;
        }

        public virtual void Disconnect()
        {
        }

        //
        // Keypads
        //
        public virtual void AddKeypads(string range)
        {
            // Bad parts are dropped silently; e.g. "5,1-3" on an empty list gives 1,2,3,5 after
            // the sort.
            foreach (int k in ExpandRange(range))
                if (!keypads.Contains(k))
                    keypads.Add(k);
            keypads.Sort();
        }

        public virtual void RemoveKeypads(string range)
        {
            // Here "*" means every keypad, unlike ExpandRange where it stands for 0 to 9.
            if (range.Equals("*"))
                keypads.Clear();
            else
                foreach (int k in ExpandRange(range))
                    keypads.Remove(k);
        }

        public virtual void ClearKeypadList()
        {
            keypads.Clear();
        }

        public List<int> GetKeypads()
        {
            // A copy, so callers cannot change the station's list through it.
            return new List<int>(keypads);
        }

        public string GetKeypadsRange()
        {
            string range = "";
            // Collapses runs of consecutive ids: 1,2,3,5,7,8 gives "1-3,5,7-8", and an empty list
            // gives "". Setting i to j skips the ids already written as part of a run.
            for (int i = 0; i < keypads.Count; i++)
            {
                int j = i;
                while (j + 1 < keypads.Count && keypads[j + 1] == keypads[j] + 1)
                    j++;
                range += (range.Length > 0 ? "," : "") + keypads[i] + (j > i ? "-" + keypads[j] : "");
                i = j;
            }
            return range;
        }

        public int GetNumberOfKeypads()
        {
            return keypads.Count;
        }

        public virtual string[] GetSerialNumberKeypadList()
        {
            return new string[keypads.Count];
        }

        //
        // Poll
        //
        /// <summary>
        /// A new poll starts with no votes.
        /// </summary>
        public virtual void StartPolling(bool buffering)
        {
            // The buffering flag plays no part here; keypads stay and only the previous poll's
            // votes go.
            lock (votes)
            {
                votes.Clear();
            }
        }

        public virtual void StopPolling()
        {
        }

        public virtual void ResetPolling()
        {
            lock (votes)
            {
                votes.Clear();
            }
        }

        public virtual void RequestTimestamp()
        {
        }

        public virtual void RequestBatteryLevel(bool initialization)
        {
        }

        public virtual void SpecialMode(int mode)
        {
        }

        //
        // Voting mode
        //
        public virtual void SetDigitPattern(string pattern)
        {
            this.pattern = pattern;
            // Reset first so that a new pattern with lower keys brings maxValidDigit back to 9.
            maxValidDigit = 9;
            foreach (int k in ExpandRange(pattern))
                maxValidDigit = Math.Max(maxValidDigit, k);
        }

        public virtual void SelectSingleDigitVoting(bool firstDigit)
        {
            digitCount = -1;
            this.firstDigit = firstDigit;
        }

        public virtual void SelectMultipleDigitVoting(int min, int max)
        {
            // E.g. min 2, max 3: "1" then the end key is refused; "1","2" then the end key
            // completes "12"; "1","2","3" completes on its own.
            minDigitCount = min;
            digitCount = max;
        }

        public virtual void SelectPrefrenceOrderVoting(bool pref)
        {
            preferenceOrder = pref;
        }

        public virtual void SetFreeVote(bool b)
        {
            freeVote = b;
        }

        public virtual void SetRatingVote(bool b)
        {
            ratingVoteFlag = b;
        }

        public virtual void SetRevisable(bool b)
        {
            revisable = b;
        }

        public virtual void SetDecimalPointFlag(bool decimalPoint)
        {
            decimalPointFlag = decimalPoint;
        }

        public virtual void SetSharingNumber(int num)
        {
            sharingNumber = num;
        }

        public virtual void SetVoteRange(int min, int max)
        {
            minVoteRange = min;
            maxVoteRange = max;
        }

        //
        // Votes
        //
        /// <summary>
        /// The vote of a keypad in the current poll, or null. A station holds only its own votes,
        /// so the base id is not needed to find it.
        /// </summary>
        public Vote GetVote(int baseId, int kid)
        {
            // The lock is reentrant, so ProcessDigits can call this while holding it. baseId is
            // not used.
            lock (votes)
            {
                Vote v;
                votes.TryGetValue(kid, out v);
                return v;
            }
        }

        /// <summary>
        /// Replaces any vote the keypad already has; ProcessDigits calls it with the votes lock
        /// held.
        /// </summary>
        protected virtual Vote AddNewVote(int baseId, int kid, string value, string serialNumber)
        {
            Vote v = new Vote(baseId, kid, value, serialNumber);
            votes[kid] = v;
            return v;
        }

        /// <summary>
        /// Takes what a keypad sent: one key ("\r" is the end key) from a keyboard or a simulated
        /// keypad, or the whole entry from a base that reports the keypad's serial number. Single
        /// digit voting: a key in the digit pattern is the vote (the first one, or the last one
        /// when not firstDigit). Multi digit voting: keys are added until the end key or until
        /// digitCount keys; with preference order a key already given is ignored. A complete vote
        /// changes only if revisable. Returns the vote, or null when nothing was taken; each change
        /// raises BaseStationDataReceived. A shared keypad (SetSharingNumber) gives that many votes:
        /// each one is sent when entered, as not complete (how Session takes shared votes), and the
        /// keypad's vote is complete after the last one.
        /// </summary>
        protected Vote ProcessDigits(int kid, string value, string serialNumber)
        {
            Vote v;
            BaseStationDataReceivedEvent ev;
            lock (votes)
            {
                v = GetVote(id, kid);
                bool endKey = value.Equals("\r");
                // A non-empty serial number marks a whole entry, which sets the value at once even
                // in multi digit voting.
                bool wholeEntry = !String.IsNullOrEmpty(serialNumber);
                // In single digit voting with firstDigit false, a complete vote stays open so that
                // each new key replaces it.
                if (v != null && v.VoteComplete && !(revisable || (digitCount == -1 && !firstDigit)))
                    return null;
                // Stars are not counted, so "1*" with minDigitCount 2 cannot be closed yet.
                if (endKey && (v == null || v.VoteComplete || v.Value.Replace("*", "").Length < minDigitCount))
                    return null;
                // Only one-character digit keys are checked against the pattern; longer values
                // such as whole entries pass. E.g. pattern "1-4" refuses "7".
                if (!endKey && !freeVote && !ratingVoteFlag && value.Length == 1 && Char.IsDigit(value[0])
                    && pattern != null && pattern.Trim().Length > 0 && !ExpandRange(pattern).Contains(Int32.Parse(value)))
                    return null;
                // E.g. "2","3","2" in preference order keeps "23" and refuses the second "2".
                if (!endKey && preferenceOrder && digitCount != -1 && v != null && !v.VoteComplete && v.Value.Contains(value))
                    return null;

                if (v == null)
                    v = AddNewVote(GetId(), kid, "", serialNumber);
                else if (v.VoteComplete)
                {
                    v.Value = "";
                    v.VoteComplete = false;
                }
                if (!String.IsNullOrEmpty(serialNumber))
                    v.SerialNumber = serialNumber;

                // The end key closes the vote without adding to its value.
                if (endKey)
                    v.VoteComplete = true;
                else if (digitCount == -1 || wholeEntry)
                {
                    v.Value = value;
                    v.VoteComplete = true;
                }
                else
                {
                    v.Value += value;
                    // E.g. digitCount 3: "1","*","2","3" gives "1*23", which is complete because
                    // three of its keys are not stars.
                    v.VoteComplete = v.Value.Replace("*", "").Length >= digitCount;
                }
                // The event is built inside the lock, so it holds the value as it was here, and it
                // is raised after the lock is released.
                ev = new BaseStationDataReceivedEvent(GetId(), kid, v.Value, v.SerialNumber);
                ev.VoteComplete = v.VoteComplete;
                if (sharingNumber > 0)
                {
                    // Keys of a shared keypad's unfinished entry return without raising an event.
                    if (!v.VoteComplete)
                        return v;
                    v.SharingCount++;
                    // E.g. sharingNumber 3: the first two entries each raise an event, then clear
                    // the value for the next entry; the third leaves SharingCount at 3, the vote
                    // complete and its value kept.
                    v.VoteComplete = v.SharingCount >= sharingNumber;
                    if (!v.VoteComplete)
                        v.Value = "";
                    ev.VoteComplete = false;
                }
            }
            // Subscribers run without the votes lock held.
            RaiseBaseStationDataReceived(this, ev);
            return v;
        }

        //
        // Events
        //
        protected void RaiseBaseStationDataReceived(object sender, BaseStationDataReceivedEvent ev)
        {
            // With no subscriber, raising does nothing.
            if (BaseStationDataReceived != null)
                BaseStationDataReceived(sender, ev);
        }

        protected void RaiseBaseStationConnected(object sender, BaseStationConnectedEvent ev)
        {
            if (BaseStationConnected != null)
                BaseStationConnected(sender, ev);
        }

        protected void RaiseBaseStationDisconnected(object sender, BaseStationDisconnectedEvent ev)
        {
            if (BaseStationDisconnected != null)
                BaseStationDisconnected(sender, ev);
        }

        protected void RaiseBaseStationTimestamp(object sender, BaseStationDataReceivedEvent ev)
        {
            if (BaseStationTimestamp != null)
                BaseStationTimestamp(sender, ev);
        }

        protected void RaiseBaseStationBatteryLevel(object sender, BaseStationDataReceivedEvent ev)
        {
            if (BaseStationBatteryLevel != null)
                BaseStationBatteryLevel(sender, ev);
        }
    }
}
