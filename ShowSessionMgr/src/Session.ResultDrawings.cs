using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using BaseStationMgr;
using JaldaDex;

namespace ShowSessionMgr
{
    /// <summary>
    /// The result drawings that showResult hands over: comparison, bubble and demographic
    /// charts, the test page, scores, multi-digit answers, Yes/No/Abstention, keypad messages,
    /// and the hot backup.
    /// </summary>
    public partial class Session : PPTEventListen, BasicBaseStationListener
    {
        private HotBackup hotBackup = null;
        /// <summary>The backup program's copy of this session; null when HotBackupDlg set none.</summary>
        private IRemoteBackup remoteBackup = null;

        /// <summary>
        /// Starts the hot backup that HotBackupDlg set: as the backup program this session takes
        /// the data and questions it receives; as the running program it gets the backup's copy.
        /// </summary>
        private void StartHotBackup()
        {
            if (hotBackup == null)
                hotBackup = new HotBackup();
            remoteBackup = hotBackup.Start(this);
        }

        /// <summary>
        /// Sends one change of the session to the backup program; a backup that went away is
        /// dropped, and the session goes on alone.
        /// </summary>
        private void SendToBackup(Action<IRemoteBackup> send)
        {
            if (remoteBackup == null) return;
            try
            {
                send(remoteBackup);
            }
            catch (Exception e)
            {
                Trace.WriteLine("Hot backup lost: " + e.Message);
                remoteBackup = null;
            }
        }

        private Hashtable GetResultVoters(bool criteria)
        {
            if (criteria && !Criteria.IsEmpty())
                return data.GetVoters(true);
            return data.GetVoters();
        }

        /// <summary>
        /// The last votes of the slides named in the given properties; null when a slide has no
        /// vote or the answer counts differ.
        /// </summary>
        private QuestionEntry[] GetNamedVotes(params RendererProperty[] names)
        {
            QuestionEntry[] votes = new QuestionEntry[names.Length];
            for (int j = 0; j < names.Length; j++)
            {
                votes[j] = data.GetLastVoteBySlideName(Config.getRenderer().getProperty(names[j]));
                if (votes[j] == null || votes[j].getQuestion() == null ||
                    votes[j].getQuestion().getAnswerCount() != votes[0].getQuestion().getAnswerCount())
                    return null;
            }
            return votes;
        }

        /// <summary>
        /// Per answer, one series for each of the two compared slides; false when they cannot be compared.
        /// </summary>
        public bool CheckAndShowComparison(bool criteria)
        {
            QuestionEntry[] votes = GetNamedVotes(RendererProperty.ComparisonSlideName1, RendererProperty.ComparisonSlideName2);
            if (votes == null) return false;
            Hashtable voters = GetResultVoters(criteria);
            string[] legends = { Config.getRenderer().getProperty(RendererProperty.ComparisonLegend1),
                                 Config.getRenderer().getProperty(RendererProperty.ComparisonLegend2) };
            Answer[] answers = votes[0].getQuestion().getAnswers();
            string[] texts = Array.ConvertAll(answers, a => a.getText());
            double[,] scores = new double[votes.Length, answers.Length];
            for (int j = 0; j < votes.Length; j++)
                for (int i = 0; i < answers.Length; i++)
                    scores[j, i] = votes[j].getValidVote(voters, Convert.ToString(i + 1));
            // The renderer draws a comparison chart from one row per question over the answers.
            Config.getRenderer().showScores(texts, scores, legends, nextCounter);
            // displayResult tells whether the show stepped on, not whether the result was drawn.
            Config.getRenderer().displayResult();
            return true;
        }

        public bool CheckAndShowBubble(bool criteria)
        {
            QuestionEntry[] votes = GetNamedVotes(RendererProperty.EdiVoteBubbleSlideName1, RendererProperty.EdiVoteBubbleSlideName2, RendererProperty.EdiVoteBubbleSlideName3);
            if (votes == null) return false;
            Hashtable voters = GetResultVoters(criteria);
            Answer[] answers = votes[0].getQuestion().getAnswers();
            string[] texts = Array.ConvertAll(answers, a => a.getText());
            double[][] scores = new double[3][];
            string[] labels = new string[3];
            for (int j = 0; j < 3; j++)
            {
                scores[j] = new double[answers.Length];
                labels[j] = votes[j].getQuestion().getText();
                for (int i = 0; i < answers.Length; i++)
                    scores[j][i] = votes[j].getValidVote(voters, Convert.ToString(i + 1));
            }
            return ((SolteMexRendererInterface)Config.getRenderer()).showBubbleScores(texts, scores[0], scores[1], scores[2], labels);
        }

        /// <summary>
        /// One series per value of the demographic variable (values separated by ';'), numbered
        /// from 1, as the criteria lists are drawn.
        /// </summary>
        public void ShowDemographicComparison(string variable, string split)
        {
            string[] values = split.Split(';');
            int num = Config.getRenderer().getAnswerNumber();
            for (int j = 0; j < values.Length; j++)
            {
                Hashtable voters = QuestionEntry.getVotersByCriteria(data.GetVoters(), variable, values[j]);
                int validNum = currentQuestion.getValidByCriteriaVoteNumber(voters);
                int max = 0;
                for (int i = 0; i < num; i++)
                    max = Math.Max(max, currentQuestion.getValidByCriteriaVote(Convert.ToString(i + 1), voters));
                for (int i = 0; i < num; i++)
                    Config.getRenderer().showResult(null, i + 1, currentQuestion.getValidByCriteriaVote(Convert.ToString(i + 1), voters), validNum, max, values, j + 1);
            }
        }

        /// <summary>
        /// The test page of the base station at nextCounter: its identity, and per keypad the
        /// last key pressed and the battery level.
        /// </summary>
        public void DisplayTestPage()
        {
            List<IBaseStation> baseStations = bsmgr.BaseStations;
            if (baseStations.Count == 0) return;
            if (nextCounter >= baseStations.Count) nextCounter = 0;
            IBaseStation bs = baseStations[nextCounter];
            List<int> keypads = bs.GetKeypads();
            int size = 0;
            foreach (int k in keypads) size = Math.Max(size, k);
            int[] votes = new int[size];
            int[] batteryLevels = new int[size];
            foreach (VoterEntry voter in data.GetSortedVoters())
            {
                int k = voter.GetKeypadId();
                if (k < 1 || !keypads.Contains(k) || voter.GetBaseStationInfo() == null || voter.GetBaseStationInfo().Channel != bs.GetId())
                    continue;
                int vote;
                if (currentQuestion != null && Int32.TryParse(currentQuestion.getVote(voter.GetKey()), out vote))
                    votes[k - 1] = vote;
                batteryLevels[k - 1] = voter.GetBatteryLevel();
            }
            Config.getRenderer().showTestPage(bs.GetPort(), bs.GetProduct(), bs.GetBaseVersion(), bs.GetSerialNumber(), bs.GetId(), votes, batteryLevels);
            if (testToolDlg != null)
                testToolDlg.showTestPage(bs.GetPort(), bs.GetProduct(), bs.GetBaseVersion(), bs.GetSerialNumber(), bs.GetId(), votes, batteryLevels);
        }

        /// <summary>Sorts both arrays by value, highest first.</summary>
        public void sortScoring(string[] names, int[] values)
        {
            Array.Sort(values, names);
            Array.Reverse(values);
            Array.Reverse(names);
        }

        /// <summary>Rating slides: per item its average rate, on the scale of the highest rate.</summary>
        public void processMultiRating(int num)
        {
            bool criteria = !Criteria.IsEmpty();
            int maxRate = currentQuestion.getQuestion().getMaxRate();
            Answer[] answers = currentQuestion.getQuestion().getAnswers();
            for (int i = 0; i < num && i < answers.Length; i++)
            {
                double average = currentQuestion.getAverageMultiVoteValue(i + 1, criteria);
                Config.getRenderer().showResult(answers[i].getText(), i + 1, average, maxRate, maxRate, null, -1);
            }
        }

        /// <summary>
        /// Several answers chosen with one multi-digit vote: each answer counts the voters whose
        /// vote holds its digit (0 for the tenth).
        /// </summary>
        public void ShowMultiSelectionResult(bool criteria)
        {
            Hashtable voters = GetResultVoters(criteria);
            int num = currentQuestion.getQuestion().getAnswerCount();
            int[] counts = new int[num];
            foreach (DictionaryEntry entry in voters)
            {
                string vote = currentQuestion.getVote((string)entry.Key);
                if (String.IsNullOrEmpty(vote)) continue;
                for (int i = 0; i < num; i++)
                    if (vote.IndexOf(Convert.ToString((i + 1) % 10)) != -1) counts[i]++;
            }
            int validNum = currentQuestion.getValidVoteNumber(voters);
            int max = 0;
            foreach (int c in counts) max = Math.Max(max, c);
            for (int i = 0; i < num; i++)
                Config.getRenderer().showResult(null, i + 1, counts[i], validNum, max, null, -1);
        }

        /// <summary>
        /// A free multi-digit answer: the values given, most frequent first, one bar each.
        /// </summary>
        public void ShowMultiDigitResult(bool criteria)
        {
            Hashtable voters = GetResultVoters(criteria);
            Dictionary<string, int> counts = new Dictionary<string, int>();
            foreach (DictionaryEntry entry in voters)
            {
                string vote = currentQuestion.getVote((string)entry.Key);
                if (String.IsNullOrEmpty(vote)) continue;
                int c;
                counts.TryGetValue(vote, out c);
                counts[vote] = c + 1;
            }
            string[] names = new string[counts.Count];
            int[] values = new int[counts.Count];
            counts.Keys.CopyTo(names, 0);
            counts.Values.CopyTo(values, 0);
            sortScoring(names, values);
            int validNum = currentQuestion.getValidVoteNumber(voters);
            int num = Math.Min(names.Length, Config.getRenderer().getAnswerNumber());
            for (int i = 0; i < num; i++)
                Config.getRenderer().showResult(names[i], i + 1, values[i], validNum, values[0], null, -1);
        }

        /// <summary>
        /// Yes (1) and No (2) as percentages of the Yes and No votes, and the resolution approved
        /// when the Yes percentage passes the rule (a percentage, 50 when not set).
        /// </summary>
        public void ShowYesNoAbs()
        {
            Hashtable voters = data.GetVoters();
            int yes = currentQuestion.getValidVote(voters, "1");
            int no = currentQuestion.getValidVote(voters, "2");
            int yesPercent = yes + no > 0 ? yes * 100 / (yes + no) : 0;
            int noPercent = yes + no > 0 ? 100 - yesPercent : 0;
            int rule;
            // With no rule set on the slide, a resolution needs more than 50 % yes.
            if (!Int32.TryParse(Config.getRenderer().getProperty(RendererProperty.YNARule), out rule))
                rule = 50;
            bool approved = yesPercent > rule;
            Config.getRenderer().setShape(RendererShapeName.YESNOABSYESPERCENT, yesPercent + "%");
            Config.getRenderer().setShape(RendererShapeName.YESNOABSNOPERCENT, noPercent + "%");
            Config.getRenderer().setShape(RendererShapeName.YESNOABSRESOLUTION, Config.getRenderer().getProperty(RendererProperty.YNAName));
            Config.getRenderer().setShape(RendererShapeName.YESNOABSAPPROVED, approved ? Config.getRenderer().getProperty(RendererProperty.YNAApproved) : "");
            Config.getRenderer().setShape(RendererShapeName.YESNOABSNOTAPPROVED, approved ? "" : Config.getRenderer().getProperty(RendererProperty.YNANotApproved));
        }

        /// <summary>
        /// Scores the session and shows every voter's score, highest first, with the vote given
        /// to the current question and whether it was right.
        /// </summary>
        public void CalculateScore(bool criteria)
        {
            data.CalculateScore();
            VoterEntry[] voters = data.GetSortedVoters(criteria);
            Array.Sort(voters, delegate (VoterEntry a, VoterEntry b) { return b.GetScore().CompareTo(a.GetScore()); });
            string right = currentQuestion != null ? currentQuestion.getFirstRightVote() : "";
            string[] items = new string[voters.Length];
            double[] scores = new double[voters.Length];
            string[] votes = new string[voters.Length];
            bool[] rights = new bool[voters.Length];
            for (int i = 0; i < voters.Length; i++)
            {
                items[i] = String.IsNullOrEmpty(voters[i].GetName()) ? voters[i].GetKey() : voters[i].GetName();
                scores[i] = voters[i].GetScore();
                votes[i] = currentQuestion != null ? currentQuestion.getVote(voters[i].GetKey()) : null;
                if (votes[i] == null) votes[i] = "";
                rights[i] = right.Length > 0 && votes[i].Equals(right);
            }
            // A ScoreHitEdiVote slide takes votes only with the answer times of rows already filled.
            bool scoresOnly = Config.getRenderer().getSlideCode().Equals("ScoreHitEdiVote");
            Config.getRenderer().showScores(items, scores, scoresOnly ? null : votes, scoresOnly ? null : rights, -1, nextCounter, false);
        }

        /// <summary>
        /// Sends a text, the voter's total score or the right answer to one voter's keypad (by
        /// voter key), or to every keypad when keypad is null or "ALL".
        /// </summary>
        public void sendMessage(KeypadMessageType type, string keypad, string message)
        {
            if (bsmgr == null || data == null) return;
            foreach (VoterEntry voter in data.GetSortedVoters())
            {
                if (keypad != null && !keypad.Equals("ALL") && !keypad.Equals(voter.GetKey()))
                    continue;
                string text = message;
                if (type == KeypadMessageType.TOTALSCORE)
                    text = Convert.ToString(voter.GetScore());
                else if (type == KeypadMessageType.CORRECT)
                    text = currentQuestion != null ? currentQuestion.getFirstRightVote() : "";
                foreach (IBaseStation bs in bsmgr.BaseStations)
                {
                    if (bs.GetKeypads().Contains(voter.GetKeypadId()) && voter.GetBaseStationInfo() != null && voter.GetBaseStationInfo().Channel == bs.GetId())
                    {
                        Trace.WriteLine("sendMessage " + voter.GetKey() + " : " + text);
                        // A station that cannot display a message is passed, as the manager's
                        // DisplayKeypadMessage passes it, so the other stations' keypads get the text.
                        try
                        {
                            bs.DisplayKeypadMessage(text, voter.GetKeypadId());
                        }
                        catch (Exception e)
                        {
                            Trace.WriteLine("sendMessage " + voter.GetKey() + " : " + e.Message);
                        }
                    }
                }
            }
        }
    }
}
