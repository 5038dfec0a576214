/*
 * Handles a voting session's vote handling and live display. Reset, purge and load calls act on
 * the renderer's slides, the session data and currentQuestion. Keypad events from the base
 * stations give each keypad a voter key and pass the vote through AddVote, which checks rights,
 * cleans the value and records it with its timing on currentQuestion. InternalTimer is a
 * background loop that locks the same currentQuestion object as the data handler. It reads the
 * shared counters and updateData flag to refresh the timer, counters and results on the renderer.
 * A progress form runs on its own thread, stopped by clearing a flag and joining the thread.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BaseStationMgr;
using BaseStationMgr.InfomantisBaseStation;
using JaldaDex;
using ExcelMgr;

namespace ShowSessionMgr
{
    public partial class Session : PPTEventListen, BasicBaseStationListener
    {
        /// <summary>
        /// Reset last result
        /// </summary>
        /// <param name="full">true to reset votes, false to reset only result</param>
        /// <returns>result OK or not</returns>
        public bool resetResult(bool full)
        {
            Trace.WriteLine("Start resetResult");
            // Everything is skipped when no renderer is set; the method still returns true, but
            // resetFlag stays unchanged.
            if (Config.getRenderer() != null)
            {
                Config.getRenderer().resetResult(full);
                Trace.WriteLine("Start resetResult 1");
                // The renderer calls take no slide argument, so they act on whichever slide is
                // selected at that moment.
                Config.getRenderer().getSlideCode();
                Config.getRenderer().resetVotingShapesVisible();
                Trace.WriteLine("Start resetResult 2");

                Trace.WriteLine("Start resetResult 3");
                resetResultShape();
                // A full reset also shows the result shapes and the criteria selection shape
                // again; a partial reset leaves their visibility as it was.
                if (full)
                {
                    Trace.WriteLine("Start resetResult 4");
                    Config.getRenderer().setResultShapesVisible(true);
                    Config.getRenderer().SetShapeVisible(RendererShapeName.SHAPE_CRITERIASELECTION, -1, true);
                }


                // resetFlag is set only when the renderer branch ran.
                resetFlag = true;
            }
            Trace.WriteLine("End resetResult");
            // Returns true in every case, including when no renderer is set.
            return true;
        }

        /// <summary>
        /// Reset all slides result
        /// </summary>
        /// <returns>result OK or not</returns>
        public bool resetAllSlides()
        {
            // The selected slide is saved first because the loop below changes the selection to
            // each slide in turn.
            string selectedPageName = Config.getRenderer().getSelectedSlideName();
            string[] pageNameList = Config.getRenderer().getSlideNameList();
            for (int i = 0; i < pageNameList.Length; i++)
            {
                // resetResult works on the selected slide, so each slide has to be selected before
                // its full reset.
                Config.getRenderer().selectPage(pageNameList[i]);
                resetResult(true);
            }
            // Puts back the slide that was selected before the loop.
            Config.getRenderer().selectPage(selectedPageName);
            return true;
        }

        /// <summary>
        /// Delete last vote
        /// </summary>
        /// <returns>result OK or not</returns>
        public bool deleteLastVote()
        {
            // Passes the current question to the data and returns its result unchanged.
            return data.RemoveVote(currentQuestion);
        }

        /// <summary>
        /// Purge last vote
        /// </summary>
        /// <returns>result OK or not</returns>
        public bool purgeLastVote()
        {
            // Passes the number from data.getVoteNumber() to purgeVote.
            return purgeVote(data.getVoteNumber());
        }

        /// <summary>
        /// Purge a vote for all voters but keep comment
        /// </summary>
        /// <param name="voteNumber"></param>
        /// <returns></returns>
        public bool purgeVote(int voteNumber)
        {
            if (data != null)
            {
                // resetVote runs only when the data reports that the purge succeeded.
                if (data.PurgeVote(voteNumber))
                {
                    resetVote();
                }
            }
            else
            {
                // With no session data open, the user sees a message and nothing is purged.
                MessageBox.Show(MessagesRes.NoDataOpen);
            }
            // Returns true whether or not the purge happened.
            return true;
        }

        /// <summary>
        /// Purge all vote for all voters but keep comment
        /// </summary>
        /// <returns></returns>
        public bool purgeAllVotes()
        {
            // The && stops PurgeAllVotes from being called when no data is open; unlike purgeVote,
            // no message is shown in that case.
            if (data != null && data.PurgeAllVotes())
            {
                resetVote();
            }
            return true;
        }

        /// <summary>
        /// Load vote
        /// </summary>
        /// <param name="voteNum">0 to load from a dialog</param>
        /// <returns></returns>
        public bool loadVote(int voteNum)
        {
            // Any number below 1 means the user picks the vote from a dialog instead.
            if (voteNum < 1)
            {
                if (data != null)
                {
                    string[] voteList = data.getVoteNameList();
                    int i;
                    for (i = 0; i < voteList.Length; i++)
                    {
                        // Entries are numbered from 1 in place, so "Budget" at index 2 becomes "3.
                        // Budget"; the loop below compares against these numbered strings.
                        voteList[i] = (i + 1) + ". " + voteList[i];
                    }
                    SelectList selectDlg = new SelectList(voteList);
                    selectDlg.ShowDialog();
                    // A cancelled dialog returns false and leaves currentQuestion as it was.
                    if (selectDlg.DialogResult == DialogResult.Cancel) return false;
                    object selection = selectDlg.getSelectedObject();
                    if (selection != null)
                    {
                        for (int j = 0; j < voteList.Length; j++)
                        {
                            // selection is typed object, so == compares references; a match needs
                            // the dialog to return one of this array's own string instances.
                            if (selection == voteList[j])
                            {
                                // Turns the 0-based index into a 1-based vote number: picking
                                // index 2 gives vote 3.
                                voteNum = j + 1;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(MessagesRes.NoDataOpen);
                }
            }
            // If nothing was picked or no data is open, voteNum stays below 1, currentQuestion is
            // kept and the method still returns true.
            if (voteNum > 0)
            {
                currentQuestion = data.GetVote(voteNum);
            }
            return true;
        }

        /// <summary>
        /// Last vote corresponding to the slide name param
        /// </summary>
        /// <param name="slideName"></param>
        /// <returns>Right to open session or not</returns>
        public bool loadVote(string slideName)
        {
            // If no vote exists for that slide name, the method returns false and currentQuestion
            // keeps its value.
            QuestionEntry resultQuestion = data.GetLastVoteBySlideName(slideName);
            if (resultQuestion == null) return false;
            currentQuestion = resultQuestion;
            return true;
        }

        #region BaseStationListener Members

        /// <summary>
        /// Entry point for keypad data. It fixes up the keypad id, then sends complete or partial
        /// values to AddVote depending on the sharing and moment-to-moment settings.
        /// </summary>
        public void OnBaseStationDataReceived(object sender, BaseStationDataReceivedEvent ev)
        {
            Trace.WriteLine("BaseStationDataReceived Start  : " + DateTime.Now.Ticks + "-" + DateTime.Now.Millisecond + "," + ev.BaseStationId + "," + ev.KeypadId + "," + ev.Value + "," + ev.VoteComplete);
            try
            {
                // A negative KeypadId marks a keypad that sends no id of its own, so it gets one
                // from its serial number.
                if (ev.KeypadId < 0)
                {
                    // keypads without id are numbered by their serial number
                    int ativaKeypadId = 0;
                    // A serial number seen before keeps the id it was first given.
                    if (ativaKeypadTable.ContainsKey(ev.SerialNumber))
                    {
                        ativaKeypadId = (int)ativaKeypadTable[ev.SerialNumber];
                    }
                    else
                    {
                        // A new serial number gets the next id: with two serials already in the
                        // table, the third gets 3. Ids stay distinct because entries are only ever
                        // added.
                        ativaKeypadId = ativaKeypadTable.Count + 1;
                        ativaKeypadTable.Add(ev.SerialNumber, ativaKeypadId);
                    }
                    Trace.WriteLine("BaseStationDataReceived Ativa  : " + ativaKeypadId + "," + ev.SerialNumber);
                    // Writes the id back into the event so that AddVote and GetVoterKey build the
                    // key from it.
                    ev.KeypadId = ativaKeypadId;
                }
                // InternalTimer locks the same object, so a vote is never recorded while a refresh
                // is reading the question.
                lock (currentQuestion)
                {
                    if (ev.VoteComplete)
                    {
                        // Complete votes are recorded only when no kind of sharing is active. In
                        // sharing mode, a complete event is only traced.
                        if (!(data != null && (data.getSharingVoteNumber() > 0 || (data.getGlobalSharingNumber() > 0))))
                        {
                            AddVote(ev, false);
                            updateData = true;
                        }
                        else
                        {
                            Trace.WriteLine("ev.VoteComplete ?");
                        }
                    }
                    else
                    {
                        // non linear
                        if (momentToMoment)
                        {
                            AddVote(ev, false);
                            updateData = true;
                        }
                        if (data != null && (data.getSharingVoteNumber() > 0 || (data.getGlobalSharingNumber() > 0)))
                        {
                            AddVote(ev, true);
                            updateData = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is traced and dropped, so one bad event does not stop later events
                // from being handled.
                Trace.WriteLine("BaseStationDataReceived error " + e.Message);
            }
        }

        public void OnBaseStationTimestamp(object sender, BaseStationDataReceivedEvent ev)
        {
            Trace.WriteLine("Time stamps " + ev.BaseStationId + "," + ev.KeypadId + "," + ev.TimeStamp);
            // Timestamps from keypad id 0 are ignored.
            if (ev.KeypadId != 0)
            {
                // Under global sharing, GetVoterKey moves currentSharingVote forward, so each
                // timestamp takes up one "ShareN" slot.
                string key = GetVoterKey(ev.BaseStationId, ev.KeypadId, 1);
                VoterEntry voter = data.GetVoter(key);
                if (ediVoteFlag)
                    voter.SetKeypadSerialNumber(ev.SerialNumber);
                // Stores the keypad's own timestamp for this voter on the current question.
                currentQuestion.addRealTime(key, ev.TimeStamp);
                // Welvadex G2 stamps move the manual time counter, and IQ stamps move the auto
                // time counter. The auto counter is added to the displayed timer by InternalTimer.
                if (ev.StationType == BaseStationDataReceivedEvent.FWG2)
                {
                    timeCounter++;
                }
                else if (ev.StationType == BaseStationDataReceivedEvent.FWIQ)
                {
                    autoTimeCounter++;
                }
            }
        }

        public void OnBaseStationBatteryLevel(object sender, BaseStationDataReceivedEvent ev)
        {
            // Skipped under global sharing: the key would be the next share slot and not this
            // keypad's, and building it would also move the sharing counter.
            if (ev.KeypadId != 0 && !isGlobalSharing())
            {
                Trace.WriteLine("BatteryLevel " + ev.KeypadId + "," + ev.BatteryLevel);
                string key = GetVoterKey(ev.BaseStationId, ev.KeypadId, 1);
                VoterEntry voter = data.GetVoter(key);
                // Battery reports from keypads with no voter in the data are ignored.
                if (voter == null) return;
                voter.SetBatteryLevel(ev.BatteryLevel);
                voter.SetKeypadSerialNumber(ev.SerialNumber);
            }
        }

        /// <summary>
        /// Global sharing (a global count and no per-vote sharing): each vote takes the next
        /// "ShareN" key, whatever keypad sends it.
        /// </summary>
        private bool isGlobalSharing()
        {
            // Having both counts above zero means per-vote sharing, not global sharing.
            return data != null && data.getGlobalSharingNumber() > 0 && data.getSharingVoteNumber() < 1;
        }

        /// <summary>
        /// Builds the voter key that the session data uses for a keypad. Under global sharing, each
        /// call takes the next share slot.
        /// </summary>
        private string GetVoterKey(int baseStationId, int keypadId, int shareNum)
        {
            string key = null;
            // Every call under global sharing increments currentSharingVote: with the counter at
            // 2, this call returns "Share3" and leaves 3.
            if (isGlobalSharing())
            {
                currentSharingVote++;
                key = "Share" + currentSharingVote;
            }
            else
            {
                // The station id picks the key form. Station 3, keypad 12 gives "Keypad 12 (3)",
                // and station 0 gives "Keypad 12".
                if (baseStationId == -2)
                { // Random keypad
                    key = "Random (" + keypadId + ")";
                }
                else if (baseStationId == -1)
                { // Keyboard
                    key = "Keyboard (" + keypadId + ")";
                }
                else if (baseStationId == 0)
                { // EdiVote
                    key = "Keypad " + keypadId;
                }
                else
                {
                    key = "Keypad " + keypadId + " (" + baseStationId + ")";
                }
            }
            // Per-vote sharing adds the share number to the key, for example "Keypad 12
            // (3)-Share2". This can add to a "ShareN" key only when both counts are set, and then
            // global sharing is off.
            if (data.getSharingVoteNumber() > 0)
            {
                key += "-Share" + shareNum;
            }
            return key;
        }

        /// <summary>
        /// Checks one value, cleans it and records it on currentQuestion. Returns true when the
        /// value was handled, and false when it was rejected or an error occurred.
        /// </summary>
        private bool AddVote(BaseStationDataReceivedEvent ev, bool sharing)
        {
            try
            {
                Trace.WriteLine("AddVote");
                // Once the sharing counter reaches the global sharing count, every later vote is
                // refused: with a count of 20 and the counter at 20, nothing more is recorded.
                if (data != null && (data.getGlobalSharingNumber() > 0) && (currentSharingVote >= data.getGlobalSharingNumber()))
                {
                    return false;
                }
                // The key is first built with share number 1. Under global sharing this call
                // already takes up the next slot.
                string key = GetVoterKey(ev.BaseStationId, ev.KeypadId, 1);

                VoterEntry voter = data.GetVoter(key);
                // Keys with no matching voter and voters marked not valid are rejected before any
                // value is stored.
                if (voter == null)
                {
                    Trace.WriteLine("Add vote error : Key not found (" + key + ")");
                    return false;
                }
                if (!voter.GetValid())
                {
                    return false;
                }
                if (ediVoteFlag)
                    voter.SetKeypadSerialNumber(ev.SerialNumber);

                Trace.WriteLine("currentQuestion" + this.currentQuestion);

                if (currentQuestion != null)
                {
                    Trace.WriteLine("currentQuestion.getTextingVote() : " + currentQuestion.getTextingVote());
                    // A texting vote takes the raw value and counts it at once. It skips rights
                    // checks, value cleanup, timing and battery requests.
                    if (currentQuestion.getTextingVote() != null)
                    {
                        currentQuestion.getTextingVote().addVote(key, ev.Value);
                        counter++;
                        return true;
                    }
                }

                // With the test tool open, every '*' is removed and the value stored directly.
                // counter counts only accepted values, while receivedVotesCounter counts every
                // value that arrives.
                if (testToolDlg != null)
                {
                    Trace.WriteLine("Test tool Add vote " + key + ":" + ev.Value);
                    if (currentQuestion.addVote(key, ev.Value.Replace("*", "")))
                    {
                        counter++;
                        Trace.WriteLine("Test tool Add vote " + key + " OK =>" + counter);
                    }
                    receivedVotesCounter++;
                    if (batteryLevelFlag)
                        if (DateTime.Now.Ticks > lastBatteryLevelRequest.AddSeconds(2).Ticks)
                        {
                            Trace.WriteLine("Test tool RequestBatteryLevel ");
                            // The battery request is posted to the test dialog's UI thread.
                            // lastBatteryLevelRequest limits requests to one every two seconds.
                            testToolDlg.BeginInvoke(new MethodInvoker(()
                                => { bsmgr.RequestBatteryLevel(false); }));
                            lastBatteryLevelRequest = DateTime.Now;
                        }

                    return true;
                }

                // Check voters rights
                if (currentQuestion.getQuestion() != null && currentQuestion.getQuestion().GetVotingRights().Length > 0)
                {
                    // In EdiVote mode, every category must be valid; a category string of one
                    // character or less is not checked at all.
                    if (ediVoteFlag)
                    {
                        if (voter.GetCategory().Length > 1)
                        {
                            string[] categories = voter.GetCategory().Split('-');
                            foreach (string category in categories)
                            {
                                if (!currentQuestion.getQuestion().VoterCategoryIsValid(category))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside EdiVote mode, a voter with no category is refused, and any one
                        // valid category is enough.
                        if (voter.GetCategory().Length < 1) return false;
                        bool access = false;
                        string[] categories = voter.GetCategory().Split('-');
                        foreach (string category in categories)
                        {
                            if (currentQuestion.getQuestion().VoterCategoryIsValid(category))
                            {
                                access = true;
                                break;
                            }
                        }
                        if (!access) return false;
                    }
                }

                if (currentQuestion.Elimination)
                {
                    // An eliminated voter gets "-1" recorded and the call returns false. If
                    // recording "-1" fails, the real value goes on through the steps below.
                    if (voter.GetEliminate() && currentQuestion.addVote(key, "-1"))
                    {
                        return false;
                    }
                }

                string value = ev.Value;
                // On single-digit questions, a complete "0" or "0*" is stored as "10", so the 0
                // key counts as the tenth choice.
                if (ev.VoteComplete && currentQuestion.DigitNumber == 1 && ("0".Equals(value) || "0*".Equals(value)))
                {
                    value = "10";
                }
                else
                {
                    // Runs of stars shrink to one ("12**3" becomes "12*3"), then one trailing star
                    // alone is dropped ("4*" becomes "4", while "1*2*" keeps both).
                    while (value.Contains("**"))
                    {
                        value = value.Replace("**", "*");
                    }
                    if ((value.IndexOf("*") == value.LastIndexOf("*")) && value.EndsWith("*"))
                    {
                        // remove the last *
                        // infomantis 2d gen sends *
                        value = value.Substring(0, value.Length - 1);
                    }
                }
                string slideCode = currentQuestion.SlideCode;
                // YesNoAbs+ keeps only the first character ("21" becomes "2") and accepts only 1,
                // 2 or 3.
                if (slideCode.StartsWith("YesNoAbs+"))
                {
                    if (value.Length > 1)
                        value = value.Substring(0, 1);
                    if (!("1".Equals(value) || "2".Equals(value) || "3".Equals(value)))
                    {
                        Trace.WriteLine("YesNoAbs+ bad value");
                        return false;
                    }
                }
                // On any slide code not in this list, the remaining stars are removed, so "1*2" is
                // stored as "12".
                if (value.Contains("*") &&
                        !(slideCode.Equals("MultiRating") ||
                        slideCode.Equals("MultiRatingBar") ||
                        slideCode.Equals("MultiRatingVGraph") ||
                        slideCode.Equals("MultiRatingHGraph") ||
                        slideCode.Equals("MultiRatingPieGraph") ||
                        slideCode.Equals("MultiRatingH") ||
                        slideCode.Equals("MultiRatingV") ||
                        slideCode.Equals("MultiPrio") ||
                        slideCode.Equals("MultiPrioDyn") ||
                        slideCode.Equals("MultiPrioVGraph") ||
                        slideCode.Equals("MultiPrioHGraph") ||
                        slideCode.Equals("MultiPrioPieGraph") ||
                        slideCode.Equals("MultiPrioHorBar") ||
                        slideCode.Equals("MultiPrioBar") ||
                        slideCode.Equals("MultiPrioH") ||
                        slideCode.Equals("MultiPrioV") ||
                        slideCode.Equals("Delegate"))
                )
                {
                    // Remove "*" if used not for vote completion if multirating vote
                    value = value.Replace("*", "");
                }

                if (momentToMoment)
                {
                    // Moment-to-moment symbols are turned into digits. A 3-item pattern maps both
                    // plus signs to 1 and both minus signs to 3; a 7-item pattern maps ++, +, -,
                    // -- to 1, 2, 3, 4. Other values pass through unchanged.
                    if (currentPattern.Length == 3)
                    {
                        if (value.Equals("++"))
                            value = "1";
                        else if (value.Equals("+"))
                            value = "1";
                        else if (value.Equals("-"))
                            value = "3";
                        else if (value.Equals("--"))
                            value = "3";
                    }
                    else if (currentPattern.Length == 7)
                    {
                        if (value.Equals("++"))
                            value = "1";
                        else if (value.Equals("+"))
                            value = "2";
                        else if (value.Equals("-"))
                            value = "3";
                        else if (value.Equals("--"))
                            value = "4";
                    }
                }
                // With per-vote sharing, the question gives the next share number for this keypad.
                // From the second one on, the key becomes "Keypad 12 (3)-Share2" and so on, and a
                // share number with no voter rejects the vote.
                if (data.getSharingVoteNumber() > 0)
                {
                    currentSharingVote++;
                    int shareNum = currentQuestion.getNextSharingVoteNumber(key);
                    if (shareNum > 1)
                    {
                        key = GetVoterKey(ev.BaseStationId, ev.KeypadId, shareNum);
                    }
                    voter = data.GetVoter(key);
                    if (voter == null)
                    {
                        return false;
                    }

                }
                // MultiRating values shorter than the question's MinDigit are rejected, with any
                // '*' counted in the length; accessibility mode lowers the minimum to 1. With
                // MinDigit 3, "12" is refused.
                if (slideCode.StartsWith("MultiRating"))
                {
                    int minDigit = currentQuestion.MinDigit;
                    if ((Config.getRenderer().getProperty(RendererProperty.MODE_ACCESSIBILITE)).Equals("true"))
                    {
                        minDigit = 1;
                    }
                    Trace.WriteLine("currentQuestion.MinDigit " + currentQuestion.MinDigit);
                    if (value.Length < minDigit)
                    {
                        return false;
                    }
                }
                // Delegate votes pass the complete flag to addDelegateVote and return true before
                // timing is recorded.
                if (slideCode.Equals("Delegate"))
                {
                    if (currentQuestion.addDelegateVote(key, value, ev.VoteComplete))
                    {
                        counter++;
                        if (nonResponderDlg != null)
                        {
                            string slice = voter.ToString();

                            nonResponderDlg.AddVote(slice);
                        }
                    }
                    // A "000" value always takes one off counter. If it was accepted, this cancels
                    // the increment above; if not, counter ends one lower.
                    if ("000".Equals(value))
                    {
                        counter--;
                    }
                    return true;
                }

                // When the votes-padding property is on, leading zeros are kept.
                bool modeAccessibility = Config.getRenderer().getProperty(RendererProperty.ENABLING_VOTES_PADDING).Equals(
                                      Convert.ToString(RendererValue.On));
                // Otherwise, outside MultiRating and MultiPrio slides, leading zeros are dropped,
                // so "007" becomes "7". A value that does not parse as an int is kept unchanged
                // and only traced.
                if (value.StartsWith("0") && !modeAccessibility
                        && !slideCode.StartsWith("MultiRating")
                        && !slideCode.StartsWith("MultiPrio"))
                {
                    try
                    {
                        value = Convert.ToString(int.Parse(value));
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine("addVote bad value " + value);
                    }
                }
                // counter counts only values the question accepts, and the non-responder dialog is
                // told which voter answered.
                if (currentQuestion.addVote(key, value))
                {
                    counter++;
                    if (nonResponderDlg != null)
                    {
                        string slice = voter.ToString();
                        nonResponderDlg.AddVote(slice);
                    }
                }

                // Timestamp

                receivedVotesCounter++;
                // Response time is measured from startTimeDate.
                TimeSpan timeSpan = DateTime.Now.Subtract(startTimeDate);
                // for fusionned multivot session
                if (timeSpan.Equals(oldTimeSpan))
                {
                    oldTimeSpan = timeSpan;
                    Random rand = new Random();
                    TimeSpan timeSpanPlus = new TimeSpan(0, 0, 0, 0, rand.Next(1, 999));
                    timeSpan = timeSpan.Add(timeSpanPlus);
                }
                else
                {
                    oldTimeSpan = timeSpan;
                }
                currentQuestion.addTime(key, timeSpan);
                if (momentToMoment)
                {
                    // Moment-to-moment data is stored by elapsed seconds, rounded to the nearest
                    // whole second by Convert.ToInt32.
                    currentQuestion.addMomentToMoment(key, Convert.ToInt32(timeSpan.TotalSeconds), value);
                }

                // Battery levels are requested at most once every two seconds.
                if (batteryLevelFlag)
                    if (DateTime.Now.Ticks > lastBatteryLevelRequest.AddSeconds(2).Ticks)
                    {
                        bsmgr.RequestBatteryLevel(false);
                        lastBatteryLevelRequest = DateTime.Now;
                    }

                return true;
            }
            catch (Exception e)
            {
                // Errors are shown to the user with the station and keypad ids and the stack
                // trace, and the vote counts as not recorded.
                MessageBox.Show(MessagesRes.AddVoteError + e.Message + ev.BaseStationId + "(" + ev.KeypadId + ")" + e.StackTrace);
                return false;
            }

        }

        /// <summary>
        /// Returns the count of accepted votes kept by AddVote. The Delegate "000" rule can lower
        /// it.
        /// </summary>
        public int getVoteCounter()
        {
            return counter;
        }

        public void OnBaseStationConnected(object sender, BaseStationConnectedEvent ev)
        {
            Trace.WriteLine("CONNECT = " + ev.BaseStationId);
        }

        public void OnBaseStationDisconnected(object sender, BaseStationDisconnectedEvent ev)
        {
            Trace.WriteLine("DISCONNECT = " + ev.BaseStationId);
        }

        #endregion

        #region Session Members

        /// <summary>
        /// Background refresh loop that runs until timerStop is set. Each pass is timed to last
        /// about sleepTime ms.
        /// </summary>
        private void InternalTimer()
        {
            DateTime oldTime = DateTime.Now;
            // Time length in seconds
            int timeLength = 0;
            int oldCounter = -1;
            int oldAutoTime = -1;
            int updateCounter = 0;
            while (!timerStop)
            {
                try
                {
                    DateTime newTime = DateTime.Now;
                    TimeSpan lapse = newTime.Subtract(oldTime);
                    int lapseTime = Convert.ToInt32(lapse.TotalMilliseconds);
                    // Sleeps only for what is left of sleepTime after the last pass's work: with
                    // sleepTime 1000 and 300 ms of work, it sleeps 700 ms, and never less than 0.
                    Thread.Sleep(Math.Max(0, sleepTime - lapseTime));
                    oldTime = DateTime.Now;

                    // Checked again after the sleep so the loop does not do one more refresh after
                    // a stop request.
                    if (timerStop)
                    {
                        break;
                    }
                    // Uses the same lock as OnBaseStationDataReceived, so the display never reads
                    // a question that is halfway through an update.
                    lock (currentQuestion)
                    {
                        // With the test tool open, results are redrawn on every pass and nothing
                        // else is updated.
                        if (testToolDlg != null)
                        {
                            refreshFlag = true;
                            showResult(false, false, false);
                            refreshFlag = false;
                        }
                        else if (Config.getRenderer() != null)
                        {
                            lapse = System.DateTime.Now.Subtract(startTimeDate);
                            // The shown time is whole seconds since start plus initTime: 65.4 s
                            // with initTime 30 gives 95.
                            timeLength = Convert.ToInt32(lapse.TotalSeconds) + initTime;
                            Config.getRenderer().setTimer(timeLength);
                            if (currentQuestion != null)
                            {

                                // The non-responder list is sent once enough voters have answered
                                // that at most currentNotRespondMaxValue are left: with 100 voters
                                // and a maximum of 5, this starts at 95 valid votes.
                                if (currentNotRespondMaxValue > 0 && currentQuestion.getValidVoteNumber() + currentNotRespondMaxValue >= data.GetVoters().Count)
                                {
                                    int[] keypadIdTable = data.GetNotRespondKeypadIdTable(currentQuestion);
                                    string[] inputIdTable = data.GetNotRespondVoteTable(currentQuestion);
                                    Trace.WriteLine("Start setNotRespons :" + DateTime.Now.Second + "," + DateTime.Now.Millisecond);
                                    Config.getRenderer().setNotRespond(keypadIdTable, inputIdTable);
                                    Trace.WriteLine("End setNotRespons :" + DateTime.Now.Second + "," + DateTime.Now.Millisecond);
                                }
                                // InfoMantis counts are read every sixth pass, starting at the
                                // seventh. Setting oldCounter to -1 forces the counter to be sent
                                // again on that pass.
                                if (updateCounter > 5)
                                {
                                    if (bsmgr.InfoMantisBSContains())
                                    {
                                        Trace.WriteLine("InfoMantis Counter !!");
                                        BaseQuickResult baseQuickResult = bsmgr.InfoMantisBS.GetVoteNumbers();
                                        if (baseQuickResult != null)
                                        {
                                            infomantisCounter = baseQuickResult.votes;
                                            if (currentQuestion.getTextingVote() != null)
                                            {
                                                currentQuestion.getTextingVote().addByopadVote(((FreeQuickResult)baseQuickResult).Data);
                                            }
                                        }
                                    }
                                    updateCounter = 0;
                                    oldCounter = -1;
                                }
                                updateCounter++;
                                // The counter shape is sent only when counter has changed since
                                // the last pass.
                                if (oldCounter != counter)
                                {
                                    Trace.WriteLine("setCounter(counter) by refresh thread " + counter);
                                    Config.getRenderer().setCounter(counter, infomantisCounter);
                                }
                                oldCounter = counter;

                                Config.getRenderer().setShape(RendererShapeName.RECEIVEDVOTES,
                                                              Convert.ToString(currentQuestion.getValidVoteNumber()), -1, -1);
                                UpdateChairmansSlide(timeLength, counter);
                                // The timer shape shows elapsed seconds plus autoTimeCounter and
                                // is redrawn only when that sum changes.
                                if (oldAutoTime != timeLength + autoTimeCounter)
                                {
                                    oldAutoTime = timeLength + autoTimeCounter;
                                    Config.getRenderer().setShape(RendererShapeName.TIMER,
                                                                  Convert.ToString(oldAutoTime), -1, -1);
                                }

                                if (momentToMoment)
                                {
                                    // In moment-to-moment mode, results are redrawn only after the
                                    // data handler set updateData. The flag is cleared first, so a
                                    // vote that arrives during the redraw causes another redraw.
                                    if (updateData)
                                    {
                                        updateData = false;
                                        refreshFlag = true;
                                        if (Criteria.GetFirstCriteria() == null)
                                        {
                                            showResult(false, false, true);
                                        }
                                        else
                                        {
                                            // can't refresh picture
                                            showResult(true, false, true);
                                        }
                                        refreshFlag = false;
                                    }
                                }
                                else if ((refreshTimeValue > 0)
                                    && ((lapse.Minutes * 60 + lapse.Seconds) % refreshTimeValue == 0))
                                {
                                    refreshFlag = true;
                                    showResult(false, false);
                                    refreshFlag = false;
                                }
                                else if (batteryLevelFlag
                                  && ((lapse.Minutes * 60 + lapse.Seconds) % testPageRefleshTime == 0))
                                {
                                    refreshFlag = true;
                                    showResult(false, false, false);
                                    refreshFlag = false;
                                }


                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are traced and the loop carries on with the next pass.
                    System.Diagnostics.Trace.WriteLine("InternalTimer >> " + e.Message + "," + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Sends names, current votes and weights for each voter to the chairman's slide, as three
        /// arrays in the same voter order.
        /// </summary>
        private void UpdateChairmansSlide(int timer, int counter)
        {
            if (ediVoteFlag)
            {
                return;
            }
            // With nothing elapsed and no votes yet, the slide is cleared with null arrays.
            if (timer == 0 && counter == 0)
            {
                Config.getRenderer().UpdateChairmansSlide(0, 0, null, null, null);
                return;
            }
            VoterEntry[] voters = data.GetSortedVoters(false);

            string[] names = new string[voters.Length];
            string[] comments = new string[voters.Length];
            string[] smileys = new string[voters.Length];
            for (int i = 0; i < voters.Length; i++)
            {
                VoterEntry voter = voters[i];
                names[i] = Convert.ToString(voter.GetName());
                // Each comment entry holds the voter's current vote on the question, looked up by
                // the voter's key.
                comments[i] = currentQuestion.getVote(voter.GetKey());
                smileys[i] = Convert.ToString(voter.GetWeight());
            }
            Config.getRenderer().UpdateChairmansSlide(timer, counter, names, comments, smileys);
        }

        #endregion

        #region User Interface

        public void MergeSession()
        {
            MergeSessionDlg mergeSessionDlg = new MergeSessionDlg();
            mergeSessionDlg.ShowDialog();
        }

        /// <summary>
        /// Create a ProgressBarDlg and the correspondant thread
        /// </summary>
        private void startProgressBar()
        {
            // In EdiVote mode only the wait cursor is shown, and no thread is started.
            if (ediVoteFlag)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            else
            {
                // Any running progress thread is stopped first, so at most one progress form
                // exists.
                if (progressBarThread != null) stopProgressBar();
                // The flag is set before Start so the new thread's loop runs at least until
                // stopProgressBar clears it.
                progressBarThreadOn = true;
                progressBarThread = new Thread(new ThreadStart(ProgressTimer));
                progressBarThread.Start();
            }
        }

        /// <summary>
        /// Destroy the progress bar dialog and the corresponding thread and the dialog
        /// </summary>
        private void stopProgressBar()
        {
            if (ediVoteFlag)
            {
                Cursor.Current = Cursors.Default;
            }
            else
            {
                try
                {
                    if (progressBarThread != null)
                    {
                        // The flag ends the loop and the thread hides and disposes its form
                        // (aborting a thread inside Windows Forms crashes Mono).
                        progressBarThreadOn = false;
                        // Join waits until the thread has hidden and disposed its form, so after
                        // this call no progress form is left on screen.
                        progressBarThread.Join();
                        progressBarThread = null;
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("stopProgressBar exception " + e.Message);
                }
            }
        }



        /// <summary>
        /// Runs on the progress thread. The form is created, stepped and disposed on this one
        /// thread.
        /// </summary>
        private void ProgressTimer()
        {
            try
            {
                // Language is applied on this thread before the form is built.
                JaldaDex.Language.Apply();
                ProgressForm progressForm = new ProgressForm(20);
                progressForm.Show();
                while (progressBarThreadOn)
                {
                    try
                    {
                        Thread.Sleep(500);
                        // Steps the bar every 500 ms until progressBarThreadOn is cleared. A
                        // failed step is traced and the loop goes on.
                        progressForm.PerformStep();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(">> Progress Timer" + e.Message);
                    }
                }
                // The form is hidden and disposed on the thread that created it, once the loop has
                // ended.
                if (progressForm != null)
                {
                    progressForm.Hide();
                    progressForm.Dispose();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("ProgressTimer exception " + e.Message);
            }
        }
        #endregion
    }
}
