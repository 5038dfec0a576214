/*
 * Simulates a keypad base station that produces votes by itself instead of reading hardware.
 * StartPolling connects, falls back to keypads 1-10 when none are set, and starts a background
 * thread. That thread repeatedly walks the keypad list and picks a random key, digit string or
 * letter string for each keypad according to the current voting settings, then feeds it to
 * ProcessDigits. Keypads whose vote comes back complete drop out of the list, and the thread ends
 * when the list is empty or threadStarted is cleared. KillGenerator, StopPolling, Disconnect and
 * Dispose stop the thread only by clearing that flag, which the loop checks before each keypad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;

namespace BaseStationMgr
{
	public class RandomBaseStation : BasicBaseStation, IKeypadDataValidator
    {
        private bool connected = false;
        private bool polling = false;

        private Random rnd = new Random();
        /// <summary>
        /// Thread running GeneratorThreadRoutine; null before the first StartPolling and after
        /// KillGenerator.
        /// </summary>
        private Thread generator = null;

        public RandomBaseStation(int port)  : base(port)
        {
            // The port number doubles as this station's id, which GetPort returns.
            id = port;
        }
        public override int GetPort()
        {
            return id;
        }
        public override string GetSerialNumber()
        {
            return "";
        }
        public override string GetBaseVersion()
        {
            return "";
        }
        public override string GetProduct()
        {
            return "RANDOM";
        }
        public override void Dispose()
        {
            KillGenerator();
            base.Dispose();
        }
        /// <summary>
        /// Stops the generator cooperatively: clearing threadStarted makes its loop exit before the
        /// next keypad, but the thread is not joined, so it may still finish its current
        /// ProcessDigits call after this returns.
        /// </summary>
        protected void KillGenerator()
        {
            if (generator != null)
            {
                threadStarted = false;
                generator = null;
            }
        }

        public override bool IsConnected()
        {
            return connected;
        }
        /// <summary>
        /// The connected event is raised only on the change from disconnected, so repeated calls,
        /// such as one from each StartPolling, report it once.
        /// </summary>
        public override bool Connect()
        {
            base.Connect();

            if (!connected)
            {
                connected = true;
                RaiseBaseStationConnected(this, new BaseStationConnectedEvent(GetId()));
            }

            return connected;
        }
        public override void Disconnect()
        {
            if (connected)
            {
                connected = false;
                KillGenerator();
                RaiseBaseStationDisconnected(this, new BaseStationDisconnectedEvent(GetId()));
            }
        }
        public override void StartPolling(bool buffering)
        {
            if (keypads == null || keypads.Count == 0)
                AddKeypads("1-10");

            // A previous generator is told to stop and given 100 ms to see the cleared flag before
            // the new thread starts, because the new thread sets threadStarted back to true and
            // the old one would then keep running.
            if (generator != null)
            {
                KillGenerator();
                Thread.Sleep(100);
            }

            base.StartPolling(buffering);
            Connect();
            polling = true;
            generator = new Thread(new ThreadStart(GeneratorThreadRoutine));
            generator.Start();
        }
        public override void StopPolling()
        {
            // Both flags are cleared before base.StopPolling, so the generator stops even if that
            // call throws; its exception is only traced, not passed on.
            polling = false;
            KillGenerator();
            try
            {
                base.StopPolling();
            }catch(Exception ex)
            {
                Trace.WriteLine("Random StopPolling error " + ex.Message); 
                Trace.WriteLine("Random StopPolling error " + ex.StackTrace);
            }
        }

        public override void DisplayKeypadMessage(string message)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
        // Display a message
        public override void DisplayKeypadMessage(string message, int keypadNum)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
        public override Boolean IsBaseReady()
        {
            return true;
        }

        /// <summary>
        /// Moment-to-moment voting is simulated as single-digit voting on the first digit; count
        /// and resolution are ignored.
        /// </summary>
        public override void SelectMomentToMomentVoting(int count, MomentToMomentVotingResolution res)
        {
            SelectSingleDigitVoting(true);
        }
        public override void SetSoftKeyYesNoAbsFlag()
        {
        }
        public override void SetSmsFlag()
        {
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
            base.SelectMultipleDigitVoting(min, max);
        }
		// Set channel(s)
		public override void SetActiveChannels(string channels)
		{
            throw new Exception(KeypadMgrRes.NotImplemented);
		}
        // Get active channel (1-15)
        public override int GetChannel()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
        // Set active channel (1-15)
        public override void SetChannel(int channel)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
        // Unlock keypad key (key1 - key10, D, B, *)
        public override void UnLockKeys(string range)
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
        // Lock all keypad Keys
        public override void LockAllKeys()
        {
            throw new Exception(KeypadMgrRes.NotImplemented);
        }
        /// <summary>
        /// Runs on the generator thread. The pattern and the keypad list are copied once at the
        /// start, so keypads added later are not voted for in this run, while flags such as
        /// ratingVoteFlag, preferenceOrder, freeVote and specialRTVMode are read on each keypad.
        /// </summary>
        private void GeneratorThreadRoutine()
        {
            // Set here rather than in StartPolling, so the flag turns true only once the thread is
            // actually running.
            threadStarted = true;

            try
            {
                Trace.WriteLine("Random pattern >> " + pattern);

                string strPattern = pattern;
                if (strPattern == null || strPattern.Trim().Length == 0)
                    strPattern = "0-9";

                // startRandom is the lowest index the key draw can return: index k from 1 sends
                // the k-th expanded pattern key, and index 0 sends Enter ("\r"). Index 0 is
                // allowed only when digitCount > 0 and the pattern has no "\r" of its own; e.g.
                // with ten pattern keys the draw is 0..10 then and 1..10 otherwise.
                int startRandom = 1;
                if (digitCount > 0 && !strPattern.Contains("\r"))
                    startRandom = 0;

                List<int> validPatternKeys = ExpandRange(strPattern);
                List<int> validKeypads = new List<int>(keypads);
                if (rnd == null) rnd = new Random();

                int endRandom = 1;
                // If the rating vote flag is true, it means that this vote is a rating vote
                // The digits of the pattern can be sent as many times as the digit count.
                // If this boolean value is true, we have to check the digitCount value to send the vote
                if (ratingVoteFlag)
                {
                    // In rating mode the bounds become the first and last values of the expanded
                    // list, not indexes; e.g. values 1..5 with digitCount 3 can yield "425".
                    startRandom = validPatternKeys[0];
                    endRandom = validPatternKeys[validPatternKeys.Count - 1];
                }

                if (specialRTVMode > 0)
                {
                    // One flag per keypad, marking which positions getSpecialRandom has already
                    // handed out in this run; it must exist before getSpecialRandom runs in a mode
                    // other than 2.
                    specialRandomArea = new bool[validKeypads.Count];
                    for (int i = 0; i < specialRandomArea.Length; i++)
                        specialRandomArea[i] = false;
                }

                // Each pass of the outer loop sweeps the remaining keypads, and a keypad stays in
                // the list until its vote is complete, so it can be voted for over several sweeps.
                while (threadStarted && validKeypads.Count > 0)
                {
                    int i = 0;
                    while (i < validKeypads.Count)
                    {
                        if (!threadStarted) break;
                        //pick a key
                        int rndInt = ratingVoteFlag ? startRandom : rnd.Next(startRandom, validPatternKeys.Count + 1);
                        
                        // In special mode the value is picked by getSpecialRandom
                        if (specialRTVMode > 0) rndInt = getSpecialRandom();

                        // If this vote is a rating vote, we have to send multiple digits
                        string strVote = "";
                        if(ratingVoteFlag)
                        {
                            // Each digit is drawn independently within startRandom..endRandom
                            // inclusive, so digits can repeat; rndInt is left holding the last
                            // digit drawn, which is the value the preference-order check compares.
                            for (int j = 0; j < digitCount; j++)
                            {
                                rndInt = rnd.Next(startRandom, endRandom + 1);
                                strVote += Convert.ToString(rndInt);
                            }
                            Trace.WriteLine("Random ratingVote >> (" + validKeypads[i] + ") " + strVote);
                        }

                        // when preferenceOrder is true, the vote received by the keypad can't
                        // contain the same value twice, so we have to check if the previous vote
                        // already holds the value that we're going to send...if it's the case we have
                        // to recalculate the input vote.
                        if (preferenceOrder == true)
                        {
                            Vote v = GetVote(-1, validKeypads[i]);
                            string sentKey = (specialRTVMode > 0 || ratingVoteFlag)
                                ? Convert.ToString(rndInt)
                                : (rndInt == 0 ? "\r" : Convert.ToString(validPatternKeys[rndInt - 1]));
                            // A key already in the vote skips the rest of the body without
                            // advancing i and without the 20 ms pause, so the same keypad is
                            // retried at once with a fresh draw.
                            if (v != null && v.Value.Contains(sentKey))
                                continue;
                        }

                        Vote res = null;
                        if (specialRTVMode > 0)
                        {
                            // digitCount is overwritten with the length of the value being sent,
                            // e.g. 12 gives 2, before ProcessDigits is called.
                            digitCount = Convert.ToString(rndInt).Length;
                            res = ProcessDigits(
                                validKeypads[i]
                                , Convert.ToString(rndInt)
                                , "");
                        }
                        else
                        {
                            // Precedence is rating digits first, then a random letter string for
                            // free votes, else the drawn pattern key or Enter for index 0.
                            if (ratingVoteFlag) res = ProcessDigits(
                                validKeypads[i]
                                , strVote
                                , "");
                            else if (freeVote) res = ProcessDigits(
                                validKeypads[i]
                                , getRandomString()
                                , "");
                            else res = ProcessDigits(
                                validKeypads[i]
                                , rndInt == 0 ? "\r" : Convert.ToString(validPatternKeys[rndInt - 1])
                                , "");
                        }

                        if (res != null)
                        {
                            // A completed keypad is removed and i stays put, because the next
                            // keypad shifts into slot i. An incomplete one gets "*" appended to
                            // its stored vote once, and the sweep moves on. A null result advances
                            // nothing, so that keypad is tried again.
                            if (res.VoteComplete)
                                validKeypads.RemoveAt(i);
                            else
                            {
                                Vote vote = GetVote(GetId(), validKeypads[i]);
                                if (vote != null && !vote.Value.EndsWith("*"))
                                    vote.Value = vote.Value + "*";
                                i++;
                            }
                        }

                        // Paces submissions at roughly one keypad per 20 ms.
                        Thread.Sleep(20);
                    }
                }
            }
            catch (ThreadAbortException e)
            { Trace.WriteLine(">> GeneratorThreadRoutine " + e.Message); }
            polling = false;
            Trace.WriteLine(">> GeneratorThreadRoutine out !! ");
        }

        #region RTV
        private bool threadStarted = false;
        private int specialRTVMode = 0;
        private bool[] specialRandomArea;

        public override void SpecialMode(int mode)
        {
            // Any value above 0 enables special mode. A value of 2 selects range-based values in
            // getSpecialRandom, and other positive values select non-repeating keypad positions.
            // The flag array is only allocated when a generator starts, so a new mode needs a new
            // StartPolling.
            specialRTVMode = mode;
        }

        /// <summary>
        /// Mode 2 draws within minVoteRange..maxVoteRange inclusive. Other modes hand out keypad
        /// positions without repeats: the start is drawn from 1..Count-1, since Next's upper bound
        /// is exclusive, then the loop walks forward, wrapping from Count to 1, and takes the first
        /// unused position. E.g. with 3 keypads, start 2 and position 2 used, it returns 3. Once
        /// every position is used it returns 0.
        /// </summary>
        private int getSpecialRandom()
        {
            if (specialRTVMode == 2)
            {
                return rnd.Next(minVoteRange, maxVoteRange + 1);
            }

            List<int> validKeypads = new List<int>(keypads);
            int iTmp = rnd.Next(1, validKeypads.Count);
            for (int i = 0; i < validKeypads.Count; i++)
            {
                if (!specialRandomArea[iTmp - 1])
                {
                    specialRandomArea[iTmp - 1] = true;
                    return iTmp;
                }
                iTmp++;
                if (iTmp > validKeypads.Count)
                    iTmp = 1;

            }
            return 0;
        }
        /// <summary>
        /// Create a random string
        /// </summary>
        /// <returns></returns>
        private string getRandomString()
        {
            int length = rnd.Next(1, 30); // One Letter to 29 letters...

            StringBuilder sb = new StringBuilder();
            System.Random r = new Random();
            for (int i = 0; i < length; i++)
            {
                // 26 * NextDouble() lies in [0, 26), so floor plus 65 gives codes 65..90, the
                // uppercase letters A to Z.
                char c = Convert.ToChar( Convert.ToInt32(Math.Floor(26 * r.NextDouble() + 65)) );
                sb.Append(c);
            }

            return sb.ToString();
        }
        #endregion
    }
}
