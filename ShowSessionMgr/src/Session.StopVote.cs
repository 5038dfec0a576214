/*
 * Handles slide show events and toolbar commands for a polling session, with stopVote as the main
 * routine. stopVote ends the running poll and pushes the final counters to the renderer. It then
 * fills in proxy votes, records the question's votes into data according to the slide code, merges
 * detailed results from the InfoMantis base station, and scores free-answer or game questions.
 * Finally it can display results and team scores. Most branches are chosen by string properties
 * read from the renderer returned by Config.getRenderer. The methods share session fields such as
 * timerStop, pause, textingVote, currentQuestion, data, bsmgr, resetFlag and
 * infoMantisKeypadTable, so stopVote expects a question to have been started with those fields
 * set.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using BaseStationMgr;
using JaldaDex;
using ExcelMgr;

namespace ShowSessionMgr
{
    /// <summary>
    /// Session implements a polling session
    /// </summary>
    public partial class Session : PPTEventListen, BasicBaseStationListener
    {
        /// <summary>
        /// Called when the slide show moves to another slide. It records the slide name and, when
        /// ediVoteFlag is set, may display the next result automatically.
        /// </summary>
        public void SlideShowNextSlide(String slideName)
        {
            Trace.WriteLine("SlideShowNextSlide " + slideName + " (" + ediVoteFlag + ")");
            // A null name is stored as an empty string, so showSlideName is never null after this
            // method runs.
            if (slideName == null)
            {
                showSlideName = "";
                this.setShowSlideStatus();
            }
            else
            {
                Preferences prefs = JaldaDex.Preferences.getPreferences();
                showSlideName = slideName;
                this.setShowSlideStatus();
                // Automatic display happens only when both conditions hold: ediVoteFlag is set and
                // the renderer's current slide code equals ScoreHitEdiVote. In every other case
                // the slide change only updates the stored name.
                if (ediVoteFlag)
                {
                    string slideCode = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getSlideCode();
                    Trace.WriteLine("Next Slide " + slideCode);
                    if (slideCode.Equals(JaldaDex.RendererSlideType.ScoreHitEdiVote))
                    {
                        // Display the next result automatically
                        this.showResult(false, false);
                    }
                }
            }
        }

        /// <summary>
        /// The slide name argument is ignored; only setShowSlideStatus is called.
        /// </summary>
        public void SlideSelectionChanged(String slideName)
        {
            this.setShowSlideStatus();
        }

        public void SlideShowNextBuild(String slideName)
        {
            // Do nothing
        }

        private void setShowSlideStatus()
        {
        }


        /// <summary>
        /// timerStop is set to true by stopVote, so this returns false from the moment a vote has
        /// been stopped.
        /// </summary>
        public bool isVotePolling()
        {
            return !timerStop;
        }

        /************************************************/
        /** Manage events of Edivote toolbar in ppt   ***/
        /************************************************/

        public bool pauseUnpauseTextingVote()
        {
            // Works only on an unmoderated texting vote. It returns false when there is no texting
            // vote or the vote is moderated, which tells the caller nothing was toggled. stopVote
            // nulls textingVote, so after a stop this always returns false.
            if (textingVote != null && !textingVote.moderated)
            {
                textingVote.pauseResumeUnmoderatedVote();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the current vote and runs all end-of-question processing. It returns false without
        /// processing when bsmgr or currentQuestion is null. It returns true after a full or
        /// early-exit run, and also when an exception is caught and reported in a message box.
        /// </summary>
        public bool stopVote()
        {
            Trace.WriteLine("Session stopVote()");
            Cursor.Current = Cursors.WaitCursor;
            // Elapsed time since the vote started, taken once at entry. It is later used as the
            // default answer time for voters with no recorded time. Example: started 12 seconds
            // ago gives a 12-second default.
            TimeSpan span = DateTime.Now.Subtract(startTimeDate);
            try
            {
                // While paused, stopping first unpauses, then stops like a running vote.
                if (pause)
                {
                    this.pauseUnpauseVote();
                }
                {
                    // Marks polling as stopped before anything else is torn down, so isVotePolling
                    // reports false even if a later step throws.
                    timerStop = true;

                    // A moderated texting vote is left running here; only an unmoderated one is
                    // stopped and released.
                    if (textingVote != null && !textingVote.moderated)
                    {
                        Trace.WriteLine("stopUnmoderatedVote");
                        textingVote.stopUnmoderatedVote();
                        textingVote = null;
                    }
                    // The non-responder dialog, if open, is told the vote stopped so it can stop
                    // tracking.
                    if (nonResponderDlg != null)
                    {
                        nonResponderDlg.StopVote();
                    }
                }
                // Without a base station manager nothing is recorded and the method returns false.
                if (bsmgr != null)
                {
                    // Any playing media is stopped and the reference cleared, so a later stop does
                    // not stop it again.
                    if (media != null)
                    {
                        media.Stop();
                        media = null;
                    }
                    // All vote recording below needs a current question; without one the method
                    // returns false after media has been stopped.
                    if (currentQuestion != null)
                    {
                        // Polling on the base stations is stopped before the final counters are
                        // read, so the figures written next are the last ones collected.
                        bsmgr.StopPolling();
                        
                        if (Config.getRenderer() != null)
                        {
                            // The final counters are written out once more so the displayed totals
                            // match the stopped state.
                            UpdateChairmansSlide(this.timeCounter, this.counter);
                            Trace.WriteLine("Stop vote show last counter " + counter + "," + this.infomantisCounter);

                            // Locking currentQuestion keeps the counter, timer and valid-vote
                            // figures consistent with other code that locks the same question. The
                            // timer shape shows timeCounter plus autoTimeCounter.
                            lock (this.currentQuestion)
                            {
                                ((SolteMexRendererInterface)Config.getRenderer()).setCounter(counter, this.infomantisCounter);
                                ((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.TIMER, Convert.ToString(timeCounter + autoTimeCounter));
                                ((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.RECEIVEDVOTES, Convert.ToString(this.currentQuestion.getValidVoteNumber()));
                            }
                        }
                        ((SolteMexRendererInterface)Config.getRenderer()).setShape(RendererShapeName.VOTESTATUS, RendererStatusVote.STOPVOTE.ToString());
                        // Check proxy vote
                        RendererVoteType voteType = 0;
                        try
                        {
                            // The vote type comes from a renderer property as an integer. If it
                            // cannot be converted, the exception is swallowed and voteType keeps
                            // its initial value of 0.
                            voteType = (RendererVoteType)Convert.ToInt32(((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.VoteType));
                        }
                        catch (Exception ex)
                        {

                        }

                        // Proxy votes are applied only when the ProxyVote property equals YES and
                        // session data exists.
                        if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.ProxyVote).Equals(Convert.ToString(RendererValue.YES)) && data != null)
                        {
                            int questionNumber = this.currentQuestion.QuestionNumber;

                            // A question number below 1 is replaced with the next number after the
                            // data's current vote count. Example: 4 recorded votes gives 5.
                            if (questionNumber < 1)
                            {
                                questionNumber = data.getVoteNumber() + 1;
                            }

                            // Proxy values are paired with voters by position in the sorted voter
                            // list.
                            string[] proxyVotes = data.GetProxyVotes(questionNumber);
                            VoterEntry[] voters = data.GetSortedVoters(false);
                            Trace.WriteLine("!!! PROXYVOTE " + proxyVotes);
                            if (proxyVotes != null)
                            {
                                Trace.WriteLine("!!! PROXYVOTE " + proxyVotes.Length);
                            }
                            // The values are applied only when there is exactly one proxy value
                            // per voter. If the counts differ, nothing is changed and the question
                            // is not flagged as a proxy vote.
                            if (proxyVotes != null && proxyVotes.Length == voters.Length)
                            {
                                currentQuestion.ProxyVote = true;
                                for (int i = 0; i < voters.Length; i++)
                                {
                                    VoterEntry voter = voters[i];
                                    // A voter with no vote yet gets an empty one, so every voter
                                    // has an entry on the question before the proxy value is set.
                                    if (this.currentQuestion.getVote(voter.GetKey()) == null)
                                    {
                                        this.currentQuestion.addVote(voter.GetKey(), "");
                                    }
                                    Trace.WriteLine("!!! PROXYVOTE " + i + "," + proxyVotes[i]);
                                    voter.SetProxyVote(proxyVotes[i]);
                                }
                            }


                        }

                        // With the test tool dialog open, only the serial numbers are saved. The
                        // method then returns true without recording votes, showing results or
                        // scoring teams.
                        if (testToolDlg != null)
                        {
                            data.SaveSerialNumber();
                            return true;
                        }

                        // For the NODATA vote type, all recording, timing and scoring below is
                        // skipped. The auto-display and team-game steps after this block still
                        // run.
                        if (voteType != RendererVoteType.NODATA)
                        {
                            // The slide code read here selects how the question's votes are stored
                            // and scored for the rest of this block.
                            string slideType = ((SolteMexRendererInterface)Config.getRenderer()).getSlideCode();
                            VoterEntry[] voters = data.GetSortedVoters(false);
                            // On a test page only the serial numbers are saved. The checks below
                            // for MultiQ, Joker2 and the default recording still apply afterwards.
                            if (slideType.Equals(RendererSlideType.TestPage))
                            {
                                data.SaveSerialNumber();
                            }
                            else if (JaldaDex.RendererSlideType.Slot.Equals(slideType))
                            {
                                // On a Slot slide, the question text names a voter property, and
                                // each voter's value of that property is converted into a vote.
                                string propertyName = currentQuestion.getQuestion().getText();
                                if (propertyName != null)
                                {
                                    // The allowed values of the named property come from
                                    // data.getPropertiesChoices(). If the property has no choice
                                    // list, no votes are added.
                                    String[] answerProps = (String[])data.getPropertiesChoices()[propertyName];
                                    if (answerProps != null)
                                    {
                                        for (int i = 0; i < voters.Length; i++)
                                        {
                                            VoterEntry voter = voters[i];
                                            string propValue = voter.GetProperty(propertyName);
                                            for (int j = 0; j < answerProps.Length; j++)
                                            {
                                                // The vote is the 1-based position of the matching
                                                // choice. Example: choices Red and Blue with a voter
                                                // value of Blue adds the vote "2".
                                                if (propValue.Equals(answerProps[j]))
                                                {
                                                    this.currentQuestion.addVote(voter.GetKey(), Convert.ToString(j + 1));
                                                }
                                            }
                                        }
                                    }
                                }

                            }

                            // Each of these branches stores the question's votes into data in a
                            // different way: multi-question votes, joker votes, or a normal vote.
                            if (slideType.Equals(RendererSlideType.MultiQ))
                            {
                                data.AddMultiVotes(currentQuestion);
                            }
                            else if (slideType.Equals(RendererSlideType.Joker2))
                            {
                                data.AddJoker(currentQuestion);
                            }
                            else
                            {

                                // Normal recording first runs the joker check on the question,
                                // then adds the vote to the session data.
                                data.CheckJoker(currentQuestion);

                                // The data mode is saved so that a SECRET vote type can switch the
                                // data to SECRET mode while the vote is added. The saved mode is
                                // restored afterwards, so the change lasts only for this question.
                                SessionMode saveMode = data.Mode;
                                if (voteType == RendererVoteType.SECRET)
                                {
                                    data.Mode = SessionMode.SECRET;
                                }
                                // The same question is also passed to SendToBackup while the mode
                                // is still switched. The reference number property is then set
                                // from the question's vote number.
                                data.AddVote(currentQuestion);
                                SendToBackup(b => b.AddVote(currentQuestion));
                                data.Mode = saveMode;

                                Trace.WriteLine("!!!!!!!!!!!!! CURRENTQUESTIONNUMBER " + currentQuestion.getVoteNumber());
                                ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).setProperty(RendererProperty.ReferenceNumber, currentQuestion.getVoteNumber().ToString());
                            }
                            // Voters whose time is still TimeSpan.MaxValue, meaning no time was
                            // recorded, get the elapsed time since the vote started.
                            for (int i = 0; i < voters.Length; i++)
                            {
                                VoterEntry voter = voters[i];
                                if (currentQuestion.getTime(voter.GetKey()) == TimeSpan.MaxValue)
                                {
                                    currentQuestion.addTime(voter.GetKey(), span); // Add a default value if there is no result
                                }
                            }

                            // When an InfoMantis base station is present, its per-device details
                            // replace the answer times and votes for the devices it reports.
                            if (bsmgr.InfoMantisBSContains())
                            {
                                // On ajoute les temps de reponse dans le cas ou les clickers ne sont pas pris en compte

                                for (int i = 0; i < voters.Length; i++)
                                {
                                    // Every voter's time is first reset to zero. Only devices
                                    // listed in the detail result then receive a measured time, so
                                    // voters without an InfoMantis entry end up at zero.
                                    VoterEntry voter = voters[i];
                                    currentQuestion.addTime(voter.GetKey(), new TimeSpan(0)); // Add a default value if there is no result
                                }

                                Trace.WriteLine("InfoMantis Show !!");
                                // If the detail result is null, the InfoMantis merge is skipped.
                                BaseStationMgr.InfomantisBaseStation.DetailResult detailResult = bsmgr.InfoMantisBS.GetVoteDetails();
                                if (detailResult != null)
                                {
                                    // The digits count from the renderer decides whether a device
                                    // answer is appended to a multi-digit vote or stored as a
                                    // single answer.
                                    int digitsNumber = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getDigitsNumber();
                                    int channel = ((BasicBaseStation)bsmgr.InfoMantisBS).GetChannel();
                                    // Starts at Int64.MaxValue so the first parsable timestamp
                                    // always becomes the earliest.
                                    long infomantisStartTime = Int64.MaxValue;

                                    DateTime start = DateTime.Now;
                                    // First pass: finds the earliest timestamp among all devices.
                                    // It becomes time zero for the measured answer times.
                                    // Timestamps that fail to parse are traced and skipped. If
                                    // none parse, start keeps the DateTime.Now taken just before
                                    // the loop.
                                    for (int i = 0; i < detailResult.getSize(); i++)
                                    {
                                        try
                                        {
                                            Trace.WriteLine("InfoMantis Result for " + i + ">>" + detailResult.date + " " + detailResult.getTimeStamp(i));
                                            DateTime d = DateTime.ParseExact(detailResult.date + " " + detailResult.getTimeStamp(i), "yyyy-MM-dd HH:mm:ss", null);
                                            if (d.Ticks < infomantisStartTime)
                                            {
                                                infomantisStartTime = d.Ticks;
                                                start = d;
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            Trace.WriteLine("byopad Get min time error " + e.StackTrace);
                                        }
                                    }

                                    // Second pass: maps each device serial to a keypad id, then
                                    // writes that device's answer time and vote onto the matching
                                    // voter.
                                    for (int i = 0; i < detailResult.getSize(); i++)
                                    {
                                        int keypadId = 0;
                                        // Known serials reuse the keypad id stored in
                                        // infoMantisKeypadTable, so a device keeps the same voter
                                        // across questions.
                                        if (infoMantisKeypadTable.ContainsKey(detailResult.getDevices(i)))
                                        {
                                            keypadId = (int)infoMantisKeypadTable[detailResult.getDevices(i)];
                                        }
                                        else
                                        {
                                            string sn = detailResult.getDevices(i);
                                            // A new serial takes the index reported by the device.
                                            // An index below 1 is replaced by the table size plus
                                            // one. Example: 2 known devices and an index of 0 give
                                            // keypad id 3.
                                            keypadId = detailResult.getIndex(i);
                                            Trace.WriteLine("keypadId   " + keypadId);
                                            if (keypadId < 1)
                                            {
                                                keypadId = infoMantisKeypadTable.Count + 1;
                                            }
                                            // The new mapping is stored, and the voter found for
                                            // that channel and keypad id is given the device
                                            // serial number.
                                            infoMantisKeypadTable.Add(sn, keypadId);
                                            String key1 = this.GetVoterKey(channel, keypadId, 1);
                                            Trace.WriteLine("key1 " + key1);
                                            VoterEntry voter1 = data.GetVoter(key1);
                                            Trace.WriteLine("voter1  " + voter1);
                                            voter1.SetKeypadSerialNumber(sn);
                                        }
                                        // The voter key is built from the channel, the keypad id
                                        // and 1. Devices that do not resolve to an existing voter
                                        // are skipped.
                                        String key = this.GetVoterKey(channel, keypadId, 1);
                                        VoterEntry voter = data.GetVoter(key);
                                        if (voter != null)
                                        {
                                            try
                                            {
                                                // The answer time is the device's timestamp minus
                                                // the earliest one. Example: with the earliest at
                                                // 10:00:02, a device at 10:00:09 gets 7 seconds.
                                                DateTime d = DateTime.ParseExact(detailResult.date + " " + detailResult.getTimeStamp(i), "yyyy-MM-dd HH:mm:ss", null);
                                                TimeSpan ti = d.Subtract(start);
                                                currentQuestion.addTime(key, ti);

                                            }
                                            catch (Exception e)
                                            {
                                                Trace.WriteLine("byopadTimeSpan error " + e.StackTrace);
                                            }

                                            // The device answer is turned into a vote in one of
                                            // three ways: free text kept as is, an appended answer
                                            // position for multi-digit votes, or a single answer
                                            // position.
                                            String newVote = detailResult.getAnswer(i);
                                            // With more than one digit, QABHAlpha and QATexting
                                            // slides store the raw answer text. Other slides
                                            // append the answer's position to the voter's existing
                                            // vote.
                                            if (digitsNumber > 1)
                                            {
                                                if (slideType.Equals(JaldaDex.RendererSlideType.QABHAlpha) || slideType.Equals(JaldaDex.RendererSlideType.QATexting))
                                                {
                                                    currentQuestion.forceAddVote(key, newVote);
                                                    Trace.WriteLine("InfoMantis Free Result for " + i + ">>" + newVote);
                                                }
                                                else
                                                {
                                                    // The position is appended to the current vote, and
                                                    // a null vote concatenates as an empty string.
                                                    // Example: existing vote "12" and a new answer at
                                                    // position 4 give "124".
                                                    int answerPos = currentQuestion.getQuestion().getAnswerPosition(newVote);
                                                    string vote = currentQuestion.getVote(key);
                                                    vote = vote + answerPos.ToString();
                                                    Trace.WriteLine("InfoMantis Multi Result for " + i + ">>" + newVote + ">>" + answerPos + ">>" + vote);
                                                    // The result is cut to the digits count. Example:
                                                    // with 3 digits, "1242" becomes "124", so answers
                                                    // beyond the limit are dropped.
                                                    if (vote.Length > digitsNumber)
                                                    {
                                                        vote = vote.Substring(0, digitsNumber);
                                                        Trace.WriteLine("InfoMantis Multi substring Result for " + i + ">>" + vote);
                                                    }
                                                    currentQuestion.forceAddVote(key, vote);
                                                }
                                            }
                                            else if (slideType.Equals(JaldaDex.RendererSlideType.QATexting))
                                            {
                                                // A single-digit QATexting slide keeps the raw
                                                // answer text instead of a position.
                                                currentQuestion.forceAddVote(key, newVote);
                                                Trace.WriteLine("InfoMantis Text Result for " + i + ">>" + newVote);

                                            }
                                            else
                                            {
                                                // Every other single-digit case stores the answer's
                                                // position in the question as the vote text.
                                                int answerPos = currentQuestion.getQuestion().getAnswerPosition(newVote);
                                                Trace.WriteLine("InfoMantis Result for " + i + ">>" + answerPos);
                                                currentQuestion.forceAddVote(key, answerPos.ToString());
                                            }

                                        }



                                    }
                                    // The question is added to the data again so the InfoMantis
                                    // votes and times just merged are included.
                                    data.AddVote(this.currentQuestion);

                                }




                            }
                            // Scoring for free-answer and game slides, chosen by the renderer's
                            // slide type: ALPHANUMERIC, GAME, or any other type, which is handled
                            // as a moderated free vote.
                            if (ediVoteFlag)
                            {
                                // Add free points
                                EdiVoteSlideType slideCode = JaldaDex.Config.getRenderer().EdiVoteSlideType;
                                Trace.WriteLine("EdiVoteSlideType.ALPHANUMERIC ? " + slideCode);
                                // ALPHANUMERIC slides compare each voter's typed answer with the
                                // expected FREEVOTE value and award freePoints for a match.
                                if (EdiVoteSlideType.ALPHANUMERIC == slideCode)
                                {
                                    // PPT Question/ Freevote where voter has to answer with a number (431 or 90 (kg)) 
                                    // and the voter's answer will be compared to corresponding value within current question 

                                    //number of points given when guess is correct
                                    int freePoints = 0;
                                    string freePointsValue = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.FreeNumPoint);
                                    // If FreeNumPoint is empty, freePoints stays 0, so a correct
                                    // answer is recorded as right but scores nothing, and the
                                    // question's FreePoints is left unchanged.
                                    if (!String.IsNullOrEmpty(freePointsValue))
                                    {
                                        freePoints = Convert.ToInt32(freePointsValue);
                                        currentQuestion.FreePoints = freePoints;
                                    }

                                    // When FreeNumAlphaTrim is YES, answers are compared as text.
                                    // Otherwise the expected value is treated as a number, which
                                    // allows near answers to score.
                                    if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.FreeNumAlphaTrim).Equals(RendererValue.YES.ToString()))
                                    {
                                        //FREENUMALPHA = 1

                                        // Case sensitive and case insensitive evaluation of the answers.

                                        Trace.WriteLine("RendererProperty.FREENUMALPHA");

                                        // Get the correct value:
                                        string rightValue = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.FREEVOTE);
                                        // The expected answer is stored on the question so it is
                                        // kept with the question's other data.
                                        currentQuestion.getQuestion().FreeVote = rightValue;

                                        // Parse all voters and compare with the correct value:
                                        Trace.WriteLine("RendererProperty.FREENUMALPHA" + voters.Length);

                                        for (int i = 0; i < voters.Length; i++)
                                        {
                                            VoterEntry voter = voters[i];
                                            string vote = currentQuestion.getVote(voter.GetKey());
                                            Trace.WriteLine("RendererProperty.FREENUMALPHA" + vote);
                                            // Voters with a null or empty vote are skipped and
                                            // recorded as neither right nor wrong.
                                            if (!String.IsNullOrEmpty(vote))
                                            {
                                                //If includelikealphanum option is yes then do a case sensitive evaluation. 
                                                //Else do the case insensitive evalution            
                                                if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.INCLUDELIKEALPHNUMERIC).Equals(RendererValue.YES.ToString()))
                                                {
                                                    // When INCLUDELIKEALPHNUMERIC is YES, the comparison
                                                    // is exact, including case. Example: expected
                                                    // "Paris" and vote "paris" is recorded as wrong
                                                    // here, but right in the lower-cased branch.
                                                    if (vote.Equals(rightValue))
                                                    {
                                                        currentQuestion.addScore(voter.GetKey(), freePoints);
                                                        currentQuestion.addRightFreeVote(voter.GetKey(), vote);
                                                    }
                                                    else
                                                    {
                                                        currentQuestion.addWrongFreeVote(voter.GetKey(), vote);
                                                    }


                                                }
                                                else
                                                {
                                                    // Both sides are lower-cased before comparing, so
                                                    // answers that differ only in case score freePoints.
                                                    if (vote.ToLower().Equals(rightValue.ToLower()))
                                                    {
                                                        currentQuestion.addScore(voter.GetKey(), freePoints);
                                                        currentQuestion.addRightFreeVote(voter.GetKey(), vote);
                                                    }
                                                    else
                                                    {
                                                        currentQuestion.addWrongFreeVote(voter.GetKey(), vote);
                                                    }
                                                }

                                            }
                                        }

                                    }
                                    else
                                    {
                                        // FREENUMALPHA=0
                                        //Is the correct value a number, ie can we get double out of it?
                                        double correctValue = -1;
                                        // In numeric mode the expected answer is also stored on
                                        // the question, then parsed as a double.
                                        string freeValue = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.FREEVOTE);
                                        currentQuestion.getQuestion().FreeVote = freeValue;

                                        try
                                        {
                                            // If the expected value cannot be converted,
                                            // correctValue stays -1 and the scoring below is
                                            // skipped.
                                            correctValue = Convert.ToDouble((freeValue));

                                        }
                                        catch (Exception e)
                                        {
                                            Trace.WriteLine("!!! QABHAlpha >> " + e.Message);
                                        }

                                        //Let's go through the scoring option:

                                        if (correctValue > -1)
                                        {
                                            //  let's get the scope value ( the float value x of "+/-x) from renderer and try
                                            // to convert it into a number
                                            string scopeString = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.NearbyScope);
                                            double scopeValue = -1;
                                            try
                                            {
                                                // The plus-or-minus tolerance for near answers. If
                                                // it cannot be parsed it stays -1, which disables
                                                // near-answer scoring because that branch needs a
                                                // value above 0.
                                                scopeValue = Convert.ToDouble(scopeString);

                                            }
                                            catch (Exception e)
                                            {
                                                Trace.WriteLine("!!! scopeValue error >> " + e.Message);
                                            }

                                            // now optionpercent aka percentvaluecheckbox identifies whether the +/- is percentage or fixed number
                                            bool isPercentageValue = false;
                                            // Only the value YES makes the tolerance a percentage;
                                            // any other value makes it a fixed amount.
                                            if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.NearbyPercentage).Equals(RendererValue.YES.ToString()))
                                            {
                                                isPercentageValue = true;
                                            }
                                            Trace.WriteLine("FreeVote percentage : " + isPercentageValue);

                                            // get the nearbypointvalue ( the x value of "nearby x pts")
                                            // or 0 if it cannot be read
                                            double nearbyPointValue = 0;
                                            string nearbyString = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.NearbyPoint);
                                            try
                                            {
                                                // The points for a near answer default to 0 when the
                                                // property cannot be converted.
                                                nearbyPointValue = Convert.ToDouble(nearbyString);
                                            }
                                            catch (Exception e)
                                            {
                                                Trace.WriteLine("!!! nearbyPointValue error >> " + e.Message);
                                            }

                                            // parse all the voters and for each voter test if response is correct/nearby/wrong

                                            for (int i = 0; i < voters.Length; i++)
                                            {
                                                VoterEntry voter = voters[i];
                                                // Each non-empty answer is classed as right, nearby
                                                // or wrong, and the score and the matching free-vote
                                                // list are updated.
                                                string voterAnswerString = currentQuestion.getVote(voter.GetKey());
                                                if (!String.IsNullOrEmpty(voterAnswerString))
                                                {

                                                    //if the voter answer equals the correct value :
                                                    if (voterAnswerString.Equals(freeValue))
                                                    {
                                                        //then score equals freepoint
                                                        currentQuestion.addScore(voter.GetKey(), freePoints);
                                                        // The exact match is a string comparison with the
                                                        // raw property text. Example: expected "431" and
                                                        // answer "431.0" is not an exact match and falls
                                                        // through to the nearby check.
                                                        currentQuestion.addRightFreeVote(voter.GetKey(), voterAnswerString);
                                                    }
                                                    //else if the opscopevalue (the +/- value ) is > 0
                                                    else if (scopeValue > 0)
                                                    {
                                                        // then call the getNearbyVoteNumber() method 
                                                        // if the nearby method returns true : score equals the nearby point
                                                        // else wrong
                                                        if (currentQuestion.getNearbyVoteNumber(voterAnswerString, correctValue, scopeValue, isPercentageValue))
                                                        {
                                                            // getNearbyVoteNumber decides, from the answer,
                                                            // correct value, tolerance and percentage flag,
                                                            // whether the answer is close enough to score. The
                                                            // nearby points are passed as a float.
                                                            currentQuestion.addScore(voter.GetKey(), (float)nearbyPointValue);
                                                            currentQuestion.addNearbyFreeVote(voter.GetKey(), voterAnswerString);
                                                        }
                                                        else
                                                        {
                                                            // Answers outside the tolerance are recorded as
                                                            // wrong and earn no points.
                                                            currentQuestion.addWrongFreeVote(voter.GetKey(), voterAnswerString);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // With no usable tolerance, any answer that is not
                                                        // an exact match is wrong.
                                                        currentQuestion.addWrongFreeVote(voter.GetKey(), voterAnswerString);
                                                    }

                                                }

                                            }
                                        }
                                    }
                                }
                                else if (EdiVoteSlideType.GAME != slideCode)
                                {
                                    // Moderated free vote
                                    for (int i = 0; i < voters.Length; i++)
                                    {
                                        VoterEntry voter = voters[i];
                                        // For this slide type every voter gets a real time of 0
                                        // and an answer time of zero, so no response time takes
                                        // part.
                                        currentQuestion.addRealTime(voter.GetKey(), 0);
                                        currentQuestion.addTime(voter.GetKey(), new TimeSpan(0)); // Add a default value if there is no result
                                    }
                                }

                                else
                                {
                                    // Speed points
                                    int speedScoring = -1;
                                    try
                                    {
                                        // SpeedScoring stays at -1 if it cannot be converted. The
                                        // penalty step runs only for values of 0 or more.
                                        speedScoring = Convert.ToInt32(((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.SpeedScoring));
                                    }
                                    catch (Exception e)
                                    {
                                    }
                                    Trace.WriteLine("!!!!!!!!!!!!! speedScoring "+ speedScoring);
                                    // Deducts a penalty for slow answers. Example: SpeedScoring
                                    // 500 gives a size of 0.5; with a delay of 2 and a step size
                                    // of 1, a real time of 7500 becomes 5500, then 5 whole steps
                                    // by integer division, for a penalty of 2.5.
                                    if (speedScoring >= 0)
                                    {
                                        // Determine for each voter who has answered how long
                                        // it took him to respond
                                        // If the time exceeds "graceTime" an "size" points are deducted from score

                                        float size = ((float)speedScoring) / 1000;


                                        // The step size and the delay each default to 0 when their
                                        // property cannot be converted.
                                        int size2 = 0;
                                        try
                                        {
                                            size2 = Convert.ToInt32(((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.SpeedScoringSize));
                                        }
                                        catch (Exception e)
                                        {
                                        }
                                        int graceTime = 0;
                                        try
                                        {
                                            graceTime = Convert.ToInt32(((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.SpeedScoringDelay));
                                        }
                                        catch (Exception e)
                                        {
                                        }

                                        for (int i = 0; i < voters.Length; i++)
                                        {
                                            VoterEntry voter = voters[i];
                                            String vote = currentQuestion.getVote(voter.GetKey());
                                            if (!String.IsNullOrEmpty(vote))
                                            {
                                                // The recorded real time is compared with the delay
                                                // multiplied by 1000. Only the part beyond it counts
                                                // toward the penalty.
                                                int delay = currentQuestion.getRealTime(voter.GetKey());
                                                Trace.WriteLine("speedScoring " + voter.GetKey()+":"+delay+","+graceTime+","+size2+","+size);
                                                delay = delay - graceTime * 1000;
                                                if (delay > 0)
                                                {
                                                    // Integer division counts whole steps only. A
                                                    // remainder smaller than one step adds no penalty.
                                                    delay = delay / (size2 * 1000); 
                                                    Trace.WriteLine("Add Penality " + delay * size);
                                                    currentQuestion.addPenality(voter.GetKey(), delay * size);
                                                }
                                            }
                                        }
                                    }

                                    // Combinations
                                    Trace.WriteLine("!!!!!!!!!!!!! multiVal[j] " + ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.UseValueOfCorrectAnswers));
                                    // When UseValueOfCorrectAnswers is YES, each voter's score is
                                    // the sum of the weights of the answers chosen in their vote.
                                    if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.UseValueOfCorrectAnswers).Equals(Convert.ToString(RendererValue.YES)))
                                    {
                                        for (int i = 0; i < voters.Length; i++)
                                        {
                                            VoterEntry voter = voters[i];
                                            String vote = currentQuestion.getVote(voter.GetKey());
                                            // Voters with a null vote get a score of 0, which is
                                            // still added.
                                            int score = 0;
                                            if (vote != null)
                                            {

                                                List<int> tbl = new List<int>();
                                                for (int j = 0; j < vote.Length; j++)
                                                {

                                                    // Each character of the vote is parsed as one answer
                                                    // number. The digit 0 stands for answer 10.
                                                    int num = int.Parse(vote.Substring(j, 1));
                                                    if (num == 0)
                                                    {
                                                        num = 10;
                                                    }

                                                    // Repeated digits are counted once. Example: vote
                                                    // "1130" scores the weights of answers 1, 3 and 10.
                                                    if (!tbl.Contains(num))
                                                    {
                                                        tbl.Add(num);
                                                        Question q = currentQuestion.getQuestion();
                                                        // The weight is added only when the number matches
                                                        // an answer position within the question's answer
                                                        // count. Numbers beyond the count add nothing.
                                                        for (int k = 0; k < q.getAnswerCount(); k++)
                                                        {
                                                            Answer ans = q.getAnswer(k + 1);
                                                            if (k + 1 == num)
                                                            {
                                                                score = score + ans.getWeight();

                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // A negative total from negative weights is raised to
                                            // 0, so this step never adds a negative score.
                                            if (score < 0)
                                            {
                                                score = 0;

                                            }
                                            currentQuestion.addScore(voter.GetKey(), score);
                                        }
                                    }
                                }

                            }

                            // Joker state is reset after every slide type except Joker2, so a
                            // joker applies only to the question it was played on.
                            if (!slideType.Equals(JaldaDex.RendererSlideType.Joker2))
                            {
                                data.ResetJoker();
                            }

                            // For slide codes starting with YesNoAbsPlus, each REPLYINTERACT base
                            // station has its commit mode reset once the vote ends.
                            if (slideType.StartsWith(JaldaDex.RendererSlideType.YesNoAbsPlus))
                            {
                                foreach (IBaseStation bs in bsmgr.BaseStations)
                                {
                                    Trace.WriteLine("Stop YesNoAbs+ bs.getBaseStationType()" + bs.getBaseStationType());
                                    if (bs.getBaseStationType() == BaseStationMgr.BaseStationType.REPLYINTERACT)
                                    {
                                        (bs as ReplyInteractBaseStation).resetCommitMode();
                                        Trace.WriteLine("Reset Start YesNoAbs+ Reply Engage");
                                    }
                                }
                            }
                        }
                        // Runs for every vote type, including NODATA. When SlideAutoDisplayResult
                        // is YES, the results are shown as soon as the vote stops.
                        if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.SlideAutoDisplayResult).Equals(Convert.ToString(RendererValue.YES)))
                        {
                            Trace.WriteLine("DISPLAYRESULTSTOPVOTE");
                            // refreshFlag is cleared before the results are drawn. showResult runs
                            // inside a lock on currentQuestion so the question is not changed
                            // while it is drawn.
                            refreshFlag = false;
                           
                            lock (this.currentQuestion)
                            {
                                this.showResult(false, false,false); // Show result after stop vote
                            }
                            resetFlag = false; // shown: the next F7 hides them
                            ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).UpdateChart();
                        }

                        // A non-empty TeamGame property names the voter property that defines the
                        // teams, and team scores are then computed for this question.
                        if (!String.IsNullOrEmpty(((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.TeamGame)))
                        {
                            this.AddTeamGameScore();
                        }
                    }
                    else
                    {
                        // Reached when there is no current question; nothing is recorded.
                        return false;
                    }
                }
                else
                {
                    // Reached when there is no base station manager; nothing is recorded.
                    return false;
                }
            }
            catch (Exception v)
            {
                // Any exception during stop processing is traced and shown to the user. Processing
                // stops at the failing step, and the method still returns true.
                Trace.WriteLine("STOP VOTE error : " + v.Message);
                MessageBox.Show(MessagesRes.StopVoteProblem + v.Message + " (Details :" + v.StackTrace + ")");
            }


            // Restores the normal cursor after normal completion or after a caught exception.
            Cursor.Current = Cursors.Default;
            return true;
        }

        
        /// <summary>
        /// Scores each team by its share of right votes among its valid votes. TeamGameOption then
        /// decides how the TeamGamePoint value is shared, and each result is written to both the
        /// session data and the question.
        /// </summary>
        private void AddTeamGameScore()
        {
            Trace.WriteLine("!!!!!! AddTeamGameScore");
            String teamGameSlot = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.TeamGame);
            // The team names are the choices of the property named by TeamGame. Without such
            // choices the user is told there are no teams and nothing is scored.
            String[] teams = (String[])this.data.getPropertiesChoices()[teamGameSlot];
            if (teams == null)
            {
                MessageBox.Show(MessagesRes.NoTeamInTheRoster);
                return;
            }
            int[] goodVotersPercent = new int[teams.Length];
            double[] res = new double[teams.Length];
            // Total right votes over all voters. If it is zero, every team scores 0, whatever the
            // option.
            double rightVoteNumber = (double)currentQuestion.getRightVoteNumber();
            for (int i = 0; i < teams.Length; i++)
            {
                // Each team's voters are taken from data by property value, and its right and
                // valid vote counts are taken from the question for just those voters.
                Hashtable tower = data.GetVoters(teamGameSlot, teams[i]);
                double rightVoteNumberByTeam = (double)currentQuestion.getRightVoteNumber(tower);
                int voterTowerNumber = currentQuestion.getValidVoteNumber(tower);
                if (voterTowerNumber > 0)
                {
                    // The percentage is rounded by getRoundedPercent. Example: 2 right out of 3
                    // valid gives 66.67, stored as 67. A team with no valid votes gets 0.
                    double temp = (rightVoteNumberByTeam / voterTowerNumber) * 100;
                    goodVotersPercent[i] = (int)getRoundedPercent(temp);
                }
                else
                {
                    goodVotersPercent[i] = 0;
                }
                Trace.WriteLine("!!!!!! AddTeamGameScore score "+rightVoteNumberByTeam+","+ voterTowerNumber+ "," + goodVotersPercent[i]);
            }

            //get the TEAMGAMESCORE property value and convert it into decimal points
            decimal maxPoint = new decimal(0);
            try
            {
                // If TeamGamePoint cannot be converted, maxPoint stays 0, so options 1 and 2 award
                // 0 points.
                maxPoint = Convert.ToDecimal((((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.TeamGamePoint)));
            }
            catch (Exception e)
            {
                Trace.WriteLine("AddTeamGameScore error " + e.Message);
            }

            //fetch the highest tower score if the tower score is bigger then 0
            int maxVal = 0;
            // Finds the highest team percentage. It stays 0 when every team is at 0.
            for (int i = 0; i < goodVotersPercent.Length; i++)
            {
                if (goodVotersPercent[i] > maxVal)
                {
                    maxVal = goodVotersPercent[i];
                }
            }

            //count number of teams with the highest tower score
            int winners = 0;
            // Counts the teams tied at the highest percentage. If every team is at 0, all of them
            // count as winners.
            for (int i = 0; i < goodVotersPercent.Length; i++)
            {
                if (goodVotersPercent[i] == maxVal)
                {
                    winners++;

                }
            }


            for (int i = 0; i < goodVotersPercent.Length; i++)
            {
                // Each team's points are chosen in order: no right votes gives 0, then a maxPoint
                // of -1 gives the percentage itself, then the TeamGameOption rules. Teams that
                // match no rule keep the default of 0.
                if (rightVoteNumber == 0)
                {
                    //if there is no right vote at all
                    res[i] = 0;
                }
                else if (maxPoint == -1)
                {
                    //else if the TEAMGAMESCORE value is undefined (ie == -1)
                    //then score equals the percentage of right vote
                    res[i] = goodVotersPercent[i];
                }
                else if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.TeamGameOption).Equals(Convert.ToString(RendererTeamGameOption.OPTION1)))
                {
                    //else if TEAMGAMEOPTION == 1 then
                    //If tower has the highest score then score  = TEAMGAMESCORE value
                    if (goodVotersPercent[i] == maxVal)
                    {
                        // Option 1 gives the full TeamGamePoint to every tied leader. Example:
                        // percentages 80, 80 and 50 with 10 points give 10, 10 and 0.
                        res[i] = (double)maxPoint;
                    }

                }
                else if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.TeamGameOption).Equals(Convert.ToString(RendererTeamGameOption.OPTION2)))
                {
                    //else if TEAMGAMEOPTION == 2 then
                    // If the tower has the highest score
                    // then score = TEAMGAMESCORE divided by number of winner towers
                    if (goodVotersPercent[i] == maxVal && winners > 0)
                    {
                        // Option 2 splits the points among tied leaders. Example: percentages 80,
                        // 80 and 50 with 10 points give 5, 5 and 0.
                        res[i] = (double)maxPoint / winners;
                    }
                }
                else if (((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.TeamGameOption).Equals(Convert.ToString(RendererTeamGameOption.OPTION3)))
                {
                    //else if TEAMGAMEOPTION == 3 then
                    //score is zero
                    res[i] = 0;
                }
            }

            // When maxPoint is -1, it is replaced by the highest percentage, so the max-point
            // value stored with the scores matches the scale of the percentage scores.
            if (maxPoint == -1)
            {
                for (int i = 0; i < goodVotersPercent.Length; i++)
                {
                    if (goodVotersPercent[i] == maxVal)
                    {
                        maxPoint = goodVotersPercent[i];
                    }
                }
            }
            for (int i = 0; i < goodVotersPercent.Length; i++)
            {
                Trace.WriteLine("AddTeamGameScore "+teamGameSlot+" , "+teams[i]+" : "+res[i]);
                // Each team's score is written to both the session data and the question, so both
                // hold the same values.
                data.AddScoreGroup(teamGameSlot, teams[i], res[i]);
                currentQuestion.SetScoreGroup(teamGameSlot, teams[i], res[i]);
            }
            // The max-point value is stored once, after all team scores.
            data.AddScoreGroupMaxPoint((double)maxPoint);

        }

        /// <summary>
        /// Rounds up only when the fraction is strictly above one half. Examples: 66.67 gives 67,
        /// 50.5 gives 50, 50.4 gives 50.
        /// </summary>
        private double getRoundedPercent(double percent)
        {
            int tempInt = (int)percent;
            double tempFract = percent % 1;

            // Exactly 0.5 is not greater than .5, so halves round down.
            if (tempFract > .5)
            {
                return tempInt + 1;
            }
            return tempInt;
        }
       

        /// <summary>
        /// Toggles between showing and hiding results, using resetFlag as the current state, and
        /// always returns true.
        /// </summary>
        public bool showHideResult()
        {
            // When resetFlag is true, results are hidden and get shown. Otherwise they are cleared
            // with resetResult. stopVote clears resetFlag after its automatic display, so the next
            // toggle hides the results.
            if (resetFlag)
            {
                this.showResult(false, false);
                resetFlag = false;
            }
            else
            {
                this.resetResult(false);
                resetFlag = true;
            }
            return true;
        }

        /// <summary>
        /// Does nothing and always returns true.
        /// </summary>
        public bool showComparison()
        {
            return true;

        }

        /// <summary>
        /// Called when toggle histo bar event is set
        /// </summary>
        /// <returns>Always true</returns>
        public bool toggleBarType()
        {
            // Without a renderer nothing is toggled. Otherwise the bar type is toggled and
            // showResult redraws the results.
            if (Config.getRenderer() != null)
            {
                ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).toggleBarType();
                showResult(false,false);
            }
            return true;
        }
    }


}
