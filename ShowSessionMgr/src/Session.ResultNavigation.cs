/*
 * Pushes result figures for the current question into the slide renderer as text shapes, and steps
 * the result display forward, back or to a given criteria. showResultShape writes summary values
 * (average, variance, standard deviation, correct counts and percentages, non-vote figures, score,
 * right answer), then fills each CRIT and J_CRIC shape using criteria parsed from that shape's own
 * properties, and finally puts the session's criteria list back. resetResultShape blanks the same
 * shapes. The navigation methods move nextCounter and then call the three-argument showResult,
 * turning on the criteria flag whenever the criteria list is not empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using BaseStationMgr;
using JaldaDex;

#pragma warning disable HeapAnalyzerImplicitParamsArrayCreationRule
#pragma warning disable HeapAnalyzerEnumeratorAllocationRule
#pragma warning disable HeapAnalyzerBoxingRule

namespace ShowSessionMgr
{
    public partial class Session : PPTEventListen, BasicBaseStationListener
    {
        /// <summary>
        /// Turns the current question's results into renderer shape values. It returns at once when
        /// there is no current question. topAnswerNumber stands in for the correct answer number
        /// when the question has none. code is checked only for a "MultiRating" prefix.
        /// </summary>
        void showResultShape(string code, bool criteria, int topAnswerNumber, int maxValue)
        {
            Trace.WriteLine("showResultShape >>" + currentQuestion);
            if (currentQuestion == null) return;
            Hashtable voters = data.GetVoters();
            VoterEntry[] voterArray = data.GetSortedVoters(criteria);
            // Result data comes from the voter array sorted according to the criteria flag. For
            // MultiRating slides it is replaced below.
            double[] tmp = currentQuestion.getResultData(voterArray);
            string value = null;
            // For MultiRating, each entry becomes the average rating of answer l+1 over all valid
            // votes. For example, 3 answers with scores 8, 12 and 4 and 4 valid votes give 2.0,
            // 3.0 and 1.0. With no valid votes the array stays all zeros, so the statistics below
            // show 0.00.
            if (code.StartsWith("MultiRating"))
            {
                int voteNumber = currentQuestion.getValidVoteNumber(voters);
                int answerNumber = Config.getRenderer().getAnswerNumber();
                Trace.WriteLine("MultiRating>>" + answerNumber);
                tmp = new double[answerNumber];
                if (voteNumber > 0)
                    for (int l = 0; l < answerNumber; l++)
                        tmp[l] = ((double)currentQuestion.getRatingScore(l + 1, null)) / voteNumber;
            }
            Trace.WriteLine("showResultShape 2 >>" + tmp);
            // The statistics are formatted with two decimals in the current culture, so 2.5 is
            // written as "2.50" or "2,50".
            if (tmp != null)
            {
                double average = EdiMath.GetAverage(tmp);
                value = average.ToString("0.00");
                Config.getRenderer().setShape(RendererShapeName.AVERAGE, value);
                double variance = EdiMath.GetVariance(tmp);
                value = variance.ToString("0.00");
                Config.getRenderer().setShape(RendererShapeName.VARIANCE, value);
                double stdValue = EdiMath.GetStdev(tmp);
                value = stdValue.ToString("0.00");
                Config.getRenderer().setShape(RendererShapeName.STANDARDDEVIATION, value);
            }

            int rightVoteNumber = currentQuestion.getRightVoteNumber();
            value = Convert.ToString(rightVoteNumber);
            Config.getRenderer().setShape(RendererShapeName.CORRECTNUMBER, value);
            int rightVoteRatio = 0;
            // Integer division truncates: 7 right answers out of 9 valid votes gives 700 / 9 = 77.
            // With no valid votes the percent stays 0.
            if (currentQuestion.getValidVoteNumber(voters) != 0)
                rightVoteRatio = rightVoteNumber * 100 / currentQuestion.getValidVoteNumber(voters);
            value = Convert.ToString(rightVoteRatio);
            Config.getRenderer().setShape(RendererShapeName.CORRECTPERCENT, value);
            // Despite its name, validVoteRatio ends up holding the share of voters without a valid
            // vote, written to NONVOTEPERCENT. For example, 10 voters with 8 valid votes gives
            // unValidVote 2, so 20. With no voters it stays at 100.
            int validVoteRatio = 100;
            int unValidVote = data.GetVoters().Count - currentQuestion.getValidVoteNumber(voters);
            if (data.GetVoters().Count != 0)
                validVoteRatio = unValidVote * 100 / data.GetVoters().Count;
            value = Convert.ToString(validVoteRatio);
            Config.getRenderer().setShape(RendererShapeName.NONVOTEPERCENT, value);
            // The non-vote count is written only when the renderer's IS_NON_RATIO_ONLY_NUMBER
            // property is not the string "true". Otherwise NONVOTENUMBER keeps whatever it held.
            if (!Config.getRenderer().getProperty(RendererProperty.IS_NON_RATIO_ONLY_NUMBER).Equals("true"))
            {
                value = Convert.ToString(unValidVote);
                Config.getRenderer().setShape(RendererShapeName.NONVOTENUMBER, value);
            }
            int questionScore = currentQuestion.getScoreValue(criteria, voters);
            value = Convert.ToString(questionScore);
            Config.getRenderer().setShape(RendererShapeName.QUESTIONSCORE, value);
            if (currentQuestion.getQuestion() != null)
            {
                value = currentQuestion.getQuestion().getRightAnswer();
                Config.getRenderer().setShape(RendererShapeName.RIGHTANSWER, value);
                int rightAnsNum = currentQuestion.getQuestion().getFirstRightAnswerNumber();
                Trace.WriteLine("!! rightAnsNum  = " + rightAnsNum);
                // A question with no right answer reports -1. In that case the caller's top answer
                // number is used instead. If both are -1, CORRECTANSWER and RANKING are left
                // unchanged.
                if (rightAnsNum == -1 && topAnswerNumber != -1)
                    rightAnsNum = topAnswerNumber;
                if (rightAnsNum != -1)
                {
                    value = Convert.ToString(rightAnsNum);
                    Config.getRenderer().setShape(RendererShapeName.CORRECTANSWER, value);
                }
                if (rightAnsNum != -1)
                {
                    value = Convert.ToString(rightAnsNum);
                    Config.getRenderer().setShape(RendererShapeName.RANKING, value);
                }
                int[] arr = currentQuestion.getQuestion().getRightAnswerNumbers();
                // Each right answer number is written in turn to the same RIGHTANSWERNUMS shape
                // name.
                foreach (int num in arr)
                {
                    value = Convert.ToString(num);
                    Config.getRenderer().setShape(RendererShapeName.RIGHTANSWERNUMS, value);
                }
            }
            // With criteria requested but none set, the user is told and the method returns early.
            // The CRIT and J_CRIC shapes below are then not refreshed.
            if (criteria)
            {
                if (Criteria.GetFirstCriteria() == null)
                {
                    MessageBox.Show(MessagesRes.NoCurrentCrietria);
                    return;
                }
                value = Criteria.GetFirstCriteria().ToString();
                Config.getRenderer().setShape(RendererShapeName.CRITERIALABEL, value);
            }
            else
            {
                Config.getRenderer().setShape(RendererShapeName.CRITERIALABEL, "ALL");
            }

            // Each CRIT shape carries its own criteria and question number. Criteria is
            // overwritten with each shape's criteria, and the global criteria used above is put
            // back after the CRIT and J_CRIC shapes.
            ArrayList savedCriteria = Criteria.getList();
            // Each returned table holds one CRIT shape's properties. The loop index z + 1 is
            // passed back to setShape as that shape's one-based position.
            Hashtable[] hashTables = Config.getRenderer().getShapeProperties(RendererShapeName.CRIT, -1);
            if (hashTables != null)
            {
                for (int z = 0; z < hashTables.Length; z++)
                {
                    // Parsing the shape's criteria string into Criteria changes what the
                    // getValidByCriteria counts below see. Convert.ToInt32 turns a missing
                    // question number (null) into 0, which selects the current question.
                    string criStr = (string)hashTables[z][ParamProperties.CRITERIAPROP];
                    Criteria.setFormatedData(criStr);
                    int quesNum = Convert.ToInt32((string)hashTables[z][ParamProperties.QUESTIONNUMPROP]);
                    QuestionEntry q = null;
                    if (quesNum == 0)
                        q = currentQuestion;
                    else
                        q = data.GetVote(quesNum);
                    if (q != null)
                    {
                        Hashtable voteTable = data.GetVoters();
                        int validByCriteriaVoteNumber = q.getValidByCriteriaVoteNumber(voteTable);
                        int validCriVoteNumber = 0;
                        // Only the first property present decides the count, checked in this
                        // order: non-voters, right votes, all votes matching the criteria, then
                        // votes for the given answer. For example, 30 voters with 12 matching
                        // gives 18 for a non-vote shape.
                        if (hashTables[z][ParamProperties.NONVOTEPROP] != null)
                            validCriVoteNumber = voteTable.Count - validByCriteriaVoteNumber;
                        else if (hashTables[z][ParamProperties.RIGHTVOTEPROP] != null)
                            validCriVoteNumber = q.getRightVoteNumber(voteTable);
                        else if (hashTables[z][ParamProperties.VOTENUMBERPROP] != null)
                            validCriVoteNumber = validByCriteriaVoteNumber;
                        else
                            validCriVoteNumber = q.getValidByCriteriaVote((string)hashTables[z][ParamProperties.ANSWERNUMPROP], voteTable);
                        // The voter total goes with the count as the shape's total.
                        Config.getRenderer().setShape(RendererShapeName.CRIT, Convert.ToString(validCriVoteNumber),
                            voteTable.Count, z + 1);
                    }
                    else
                    {
                        // With no question for that number, the shape gets 0 with a total of 1.
                        Config.getRenderer().setShape(RendererShapeName.CRIT, Convert.ToString(0), 1, z + 1);
                    }
                }
            }

            // J_CRIC shapes get the same per-shape criteria counting as CRIT.
            hashTables = Config.getRenderer().getShapeProperties(RendererShapeName.J_CRIC, -1);
            // J_CRIC repeats the CRIT logic, so a change to one loop needs the same change in the
            // other.
            if (hashTables != null)
            {
                for (int z = 0; z < hashTables.Length; z++)
                {
                    string criStr = (string)hashTables[z][ParamProperties.CRITERIAPROP];
                    Criteria.setFormatedData(criStr);
                    int quesNum = Convert.ToInt32((string)hashTables[z][ParamProperties.QUESTIONNUMPROP]);
                    QuestionEntry q = null;
                    if (quesNum == 0)
                        q = currentQuestion;
                    else
                        q = data.GetVote(quesNum);
                    if (q != null)
                    {
                        Hashtable voteTable = data.GetVoters();
                        int validByCriteriaVoteNumber = q.getValidByCriteriaVoteNumber(data.GetVoters());
                        int validCriVoteNumber = 0;
                        if (hashTables[z][ParamProperties.NONVOTEPROP] != null)
                            validCriVoteNumber = voteTable.Count - validByCriteriaVoteNumber;
                        else if (hashTables[z][ParamProperties.RIGHTVOTEPROP] != null)
                            validCriVoteNumber = q.getRightVoteNumber(voteTable);
                        else if (hashTables[z][ParamProperties.VOTENUMBERPROP] != null)
                            validCriVoteNumber = validByCriteriaVoteNumber;
                        else
                            validCriVoteNumber = q.getValidByCriteriaVote((string)hashTables[z][ParamProperties.ANSWERNUMPROP], voteTable);
                        Config.getRenderer().setShape(RendererShapeName.J_CRIC, Convert.ToString(validCriVoteNumber),
                            voteTable.Count, z + 1);
                    }
                    else
                    {
                        Config.getRenderer().setShape(RendererShapeName.J_CRIC, Convert.ToString(0), 1, z + 1);
                    }
                }
            }
            // The saved entries are re-added after the per-shape criteria strings have overwritten
            // Criteria. The early return for missing criteria happens before anything is
            // overwritten, so it needs no restore.
            Criteria.Clear();
            foreach (Criteria saved in savedCriteria) Criteria.Add(saved);
        }

        /// <summary>
        /// Blanks every result shape that showResultShape fills. RESETVOTE gets its own name as
        /// text, and CURRENTCIRCLE and UNVOTERATIO show the "---%" placeholder.
        /// </summary>
        void resetResultShape()
        {
            Config.getRenderer().setShape(RendererShapeName.AVERAGE);
            Config.getRenderer().setShape(RendererShapeName.VARIANCE);
            Config.getRenderer().setShape(RendererShapeName.STANDARDDEVIATION);
            Config.getRenderer().setShape(RendererShapeName.CORRECTNUMBER);
            Config.getRenderer().setShape(RendererShapeName.CORRECTPERCENT);
            Config.getRenderer().setShape(RendererShapeName.NONVOTEPERCENT);
            Config.getRenderer().setShape(RendererShapeName.NONVOTENUMBER);
            Config.getRenderer().setShape(RendererShapeName.RIGHTANSWER);
            Config.getRenderer().setShape(RendererShapeName.RIGHTANSWERNUMS);
            Config.getRenderer().setShape(RendererShapeName.QUESTIONSCORE);
            Config.getRenderer().setShape(RendererShapeName.CRITERIALABEL);
            Config.getRenderer().setShape(RendererShapeName.CRIT);
            Config.getRenderer().setShape(RendererShapeName.J_CRIC);
            Config.getRenderer().setShape(RendererShapeName.RESETVOTE, "RESETVOTE");
            Config.getRenderer().setShape(RendererShapeName.CURRENTCIRCLE, "---%");
            Config.getRenderer().setShape(RendererShapeName.UNVOTERATIO, "---%");

            // Each indexed CRIT and J_CRIC shape is cleared one by one with a -1 total, as well as
            // through the name-level reset above.
            Hashtable[] hashTables1 = Config.getRenderer().getShapeProperties(RendererShapeName.CRIT, -1);
            if (hashTables1 != null)
            {
                for (int z = 0; z < hashTables1.Length; z++)
                {
                    Config.getRenderer().setShape(RendererShapeName.CRIT, null, -1, z + 1);
                }
            }
            hashTables1 = Config.getRenderer().getShapeProperties(RendererShapeName.J_CRIC, -1);
            if (hashTables1 != null)
            {
                for (int z = 0; z < hashTables1.Length; z++)
                {
                    Config.getRenderer().setShape(RendererShapeName.J_CRIC, null, -1, z + 1);
                }
            }
        }

        /// <summary>
        /// Only stores the flag in ediVoteCtrlSFlag.
        /// </summary>
        public void SetEdiVoteHitTime(bool b)
        {
            this.ediVoteCtrlSFlag = b;
        }

        /// <summary>
        /// Only stores the string in liveCriteria.
        /// </summary>
        public void SetLiveCriteria(String criteria)
        {
            this.liveCriteria = criteria;
        }

        /// <summary>
        /// An open test tool dialog forces test-page mode whatever the slide code is.
        /// </summary>
        public bool showNextResult()
        {
            String code = Config.getRenderer().getSlideCode();
            if (testToolDlg != null)
                code = "TestPage";
            if (code != null && code.Equals("TestPage"))
            {
                // In test-page mode nextCounter walks the base stations and wraps. With 3
                // stations, a counter of 2 becomes 3 and then resets to 0. The renderer result is
                // cleared first, and the result is shown without criteria.
                nextCounter++;
                List<IBaseStation> baseStations = bsmgr.BaseStations;
                if (nextCounter >= baseStations.Count)
                    nextCounter = 0;
                if (Config.getRenderer() != null)
                {
                    Config.getRenderer().resetResult(false);
                }
                return this.showResult(false, false, false);
            }
            else
            {
                bool c = false;
                if (!Criteria.IsEmpty()) c = true;
                // Outside test-page mode the counter increases with no upper bound, and criteria
                // apply whenever the list is not empty.
                nextCounter++;
                return this.showResult(c, false, true);
            }
        }

        /// <summary>
        /// Mirrors showNextResult, but in test-page mode the counter stops at 0 instead of
        /// wrapping: 0 becomes -1 and is clamped back to 0.
        /// </summary>
        public bool showPreviousResult()
        {
            String code = Config.getRenderer().getSlideCode();
            if (testToolDlg != null)
                code = "TestPage";
            if (code != null && code.Equals("TestPage"))
            {
                nextCounter--;
                if (nextCounter < 0)
                    nextCounter = 0;
                if (Config.getRenderer() != null)
                {
                    Config.getRenderer().resetResult(false);
                }
                return this.showResult(false, false, false);
            }
            else
            {
                bool c = false;
                if (!Criteria.IsEmpty()) c = true;
                // Here the counter is decremented with no lower clamp, so it can go negative.
                nextCounter--;
                return this.showResult(c, false, true);
            }
        }

        /// <summary>
        /// Redisplays with the current counter and with criteria on whenever any are set.
        /// </summary>
        public bool showCurrentResult()
        {
            bool c = false;
            if (!Criteria.IsEmpty()) c = true;
            return this.showResult(c, false, true);
        }

        /// <summary>
        /// Resets nextCounter to 0 before showing, so navigation restarts from the first position.
        /// </summary>
        public bool showResult(bool criteria, bool crossTab)
        {
            nextCounter = 0;
            return this.showResult(criteria, crossTab, true);
        }

        /// <summary>
        /// Replaces the whole criteria list with the data's previous criteria and shows the result
        /// with both criteria and crossTab on. It shows a message and returns false when no data is
        /// open or there is no previous criteria.
        /// </summary>
        bool showPreviousCriteria()
        {
            if (data == null)
            {
                MessageBox.Show(MessagesRes.NoDataOpen);
                return false;
            }
            Criteria previusCriteria = data.getPreviousCriteria();
            if (previusCriteria != null)
            {
                Criteria.Clear();
                Criteria.Add(previusCriteria);
            }
            else
            {
                MessageBox.Show(MessagesRes.NoCriteria);
                return false;
            }
            return this.showResult(true, true, true);
        }

        public void showComparisonResult()
        {
            // The false argument is passed through to CheckAndShowComparison. A false result only
            // produces the message.
            bool a = this.CheckAndShowComparison(false);
            if (!a) MessageBox.Show("Comparison slides not compatible or not exist.");
        }

        public void showBubbleResult()
        {
            // Same pattern as showComparisonResult, for bubble slides.
            bool a = this.CheckAndShowBubble(false);
            if (!a) MessageBox.Show("Bubble slides not compatible or not exist.");
        }
    }
}
