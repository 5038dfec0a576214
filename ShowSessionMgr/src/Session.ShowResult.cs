/*
 * Turns the votes of the current question into result values and sends them to the slide renderer
 * that JaldaDex.Config provides. showResult first sets up the shared Criteria filter. It does this
 * in one of three ways: stepping through data's criteria for a cross-tab, asking the user through
 * CriteriaForm, or reading a default criteria name from the renderer or from liveCriteria. Next it
 * copies renderer properties onto currentQuestion's display and counting flags. Then it branches
 * on the renderer's slide code to compute counts, scores or voter lists and pass them on. State
 * shared across calls includes firstCriteria and defaultCriteriaPos, which carry cross-tab
 * stepping from one call to the next, and refreshFlag, which decides whether the renderer is
 * switched into result display at the end.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using System.Runtime.Remoting.Lifetime;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using JaldaDex;
using BaseStationMgr;

namespace ShowSessionMgr
{
    public partial class Session:PPTEventListen,BasicBaseStationListener
    {
        #region "show vote result"

        /// <summary>
        /// criteria asks for a filtered result, crossTab steps to the next criteria on each call,
        /// and next keeps the current Criteria without selecting again. Returns false when data, a
        /// question, a registered slide type or a criteria is missing, or when the dialog is
        /// cancelled. Returns true otherwise, including when a slide branch only showed an error
        /// box or when there is no renderer.
        /// </summary>
        public bool showResult(bool criteria, bool crossTab, bool next)
        {
            System.Diagnostics.Trace.WriteLine(">>>> !!! >>>>SHOW RESULT");
            // Open data is checked before the test tool, so even the test page needs data loaded.
            if (data == null)
            {
                MessageBox.Show(MessagesRes.NoDataOpen);
                return false;
            }
            // While the test tool dialog is open, the test page replaces any result, and no
            // current question is needed.
            if (testToolDlg != null)
            {
                DisplayTestPage();
                return true;
            }
            if (currentQuestion == null)
            {
                MessageBox.Show(MessagesRes.NoVote);
                return false;
            }
            // With next set, this block does nothing, so the Criteria list from the previous call
            // is reused as it is.
            if (criteria)
            {
                if (!next)
                {
                    // Cross-tab stepping advances data's criteria cursor once per call. The first
                    // criteria returned is remembered in firstCriteria. When a later call gets a
                    // criteria equal to it, the step is undone with getPreviousCriteria,
                    // firstCriteria is cleared and criteria is turned off, so that call shows the
                    // unfiltered result. The call after that starts a new round.
                    if (crossTab)
                    {
                        Criteria criteriaRes = data.getNextCriteria();
                        // If the very first call returns null, firstCriteria stays null and the
                        // null check below aborts with the no-criteria message.
                        if (firstCriteria == null)
                        {
                            firstCriteria = criteriaRes;

                        } else if (firstCriteria.Equals(criteriaRes))
                        {
                            data.getPreviousCriteria();
                            firstCriteria = null;
                            criteria = false;
                        }
                        // criteria is false here only when the round has just closed, and then the
                        // Criteria list keeps its previous content.
                        if (criteria)
                        {
                            // The shared Criteria list is replaced, not appended to, so each
                            // cross-tab step filters by exactly one criteria.
                            if (criteriaRes != null)
                            {
                                Criteria.Clear();
                                Criteria.Add(criteriaRes);
                            } else
                            {
                                MessageBox.Show(MessagesRes.NoCriteria);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Both dialog variants read the same property choices; the ediVote variant
                        // passes two extra true flags. The check after each dialog reads the
                        // shared Criteria list, so pressing OK while leaving it empty still
                        // aborts.
                        if (ediVoteFlag)
                        {
                            Trace.WriteLine("CriteriaForm " + data.getPropertiesChoices().Count);
                            CriteriaForm criteriaFormEdiVote = new CriteriaForm(data.getPropertiesChoices(), true, true);
                            DialogResult res = criteriaFormEdiVote.ShowDialog();
                            if (res != DialogResult.OK)
                            {
                                return false;
                            }
                            if (Criteria.IsEmpty())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            CriteriaForm criteriaForm = new CriteriaForm(data.getPropertiesChoices());
                            DialogResult res = criteriaForm.ShowDialog();
                            if (res != DialogResult.OK)
                            {
                                return false;
                            }
                            if (Criteria.IsEmpty())
                            {
                                return false;
                            }
                        }
                    }
                }
            } else
            {
                // An unfiltered call clears data's criteria and sets defaultCriteriaPos back to
                // -1, so the next cross-tab pass over a default criteria starts from its first
                // value.
                data.resetCriteria();
                defaultCriteriaPos = -1;
            }
            // Both stay empty when there is no renderer. slideType also stays empty in ediVote
            // mode, where no SlideType lookup is done.
            string slideType = "";
            string slideCode = "";
            if (JaldaDex.Config.getRenderer() != null)
            {
                slideCode = JaldaDex.Config.getRenderer().getSlideCode();
                SlideType type = null;
                // Outside ediVote mode the renderer's slide code must match a registered
                // SlideType; an unmatched code stops the whole call.
                if (!ediVoteFlag)
                {
                    //checks if the slide template is in the PowerPoint file
                    ArrayList typeList = SlideType.getList();
                    // Linear search that takes the first SlideType whose PPT code equals the slide
                    // code exactly, with case counting.
                    for (int i = 0; i < typeList.Count; i++)
                    {
                        SlideType slideType1 = (SlideType)typeList[i];
                        if (slideType1.getPPTCode().Equals(slideCode))
                        {
                            type = slideType1;
                            break;
                        }
                    }
                    if (type == null)
                    {
                        MessageBox.Show(MessagesRes.TypeSlideNotAllowedStartNotPossible);
                        return false;
                    }
                }
                // Score slides are finished here. They skip default criteria, the question flags
                // and the slide dispatch below, and get -1 for both the max index and the max
                // value in showResultShape.
                if (slideCode.StartsWith("Score"))
                {
                    Trace.WriteLine(">>>>CalculateScore(criteria);");
                    CalculateScore(criteria);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTESTATUS, RendererStatusVote.SHOWVOTE.ToString(), -1, -1);
                    showResultShape(slideCode, criteria, -1, -1);
                    return true;
                }

                //display votes
                slideType = "";
                if (type != null)
                {
                    slideType = type.getName();
                }
            }
            //display the slide with a criteria defined in the file

            String generalVariable = JaldaDex.Config.getRenderer()?.getProperty(RendererProperty.DefaultCriteria);
            // A non-null liveCriteria overrides the renderer's DefaultCriteria property. An empty
            // liveCriteria therefore switches default criteria off even when the property is set.
            if (liveCriteria != null)
            {
                generalVariable = liveCriteria;
            }

            if (!String.IsNullOrEmpty(generalVariable))
            {
                // The name must be a key of the property choices table, whose values are read here
                // as string arrays of the allowed values.
                if (data.getPropertiesChoices().Contains(generalVariable))
                {
                    string[] values = (string[])data.getPropertiesChoices()[generalVariable];
                    String criteriaValue = JaldaDex.Config.getRenderer()?.getProperty(RendererProperty.DefaultCriteriaValue);
                    // DefaultCriteriaValue is a 1-based index into values, and 0 selects
                    // ALLDEFINED. With values {"A","B","C"}, "2" selects B and "0" selects all
                    // defined. "4" is above Length, so Criteria is left as it was. A non-numeric
                    // text throws in Convert.ToInt32 and the empty catch ignores it.
                    if (!String.IsNullOrEmpty(criteriaValue))
                    {
                        try
                        {
                            int i = Convert.ToInt32(criteriaValue);
                            if (i <= values.Length)
                            {
                                if (i == 0)
                                {
                                    Criteria.Clear();
                                    Criteria.Add(new Criteria(generalVariable, Criteria.ALLDEFINED));
                                } else
                                {
                                    Criteria.Clear();
                                    Criteria.Add(new Criteria(generalVariable, values[i - 1]));
                                }
                                // Forcing criteria on makes the later branches filter even when
                                // the caller asked for an unfiltered view.
                                criteria = true;
                            }
                        } catch (Exception)
                        {

                        }

                    } else
                    {
                        // Without a fixed value, cross-tab walks the values one per call and then
                        // shows ALLDEFINED once. With three values the calls give A, B, C and then
                        // ALLDEFINED, after which the position is -1 again and the next call
                        // starts at A. criteria is not forced on in this path.
                        if (crossTab)
                        {
                            if (defaultCriteriaPos == -1)
                            {
                                defaultCriteriaPos = 0;
                            }
                            if (defaultCriteriaPos < values.Length)
                            {
                                Criteria.Clear();
                                Criteria.Add(new Criteria(generalVariable, values[defaultCriteriaPos]));
                                defaultCriteriaPos++;
                            }
                            else
                            {
                                Criteria.Clear();
                                Criteria.Add(new Criteria(generalVariable, Criteria.ALLDEFINED));
                                defaultCriteriaPos = -1;
                            }
                        }
                        else
                        {
                            Criteria.Clear();
                            Criteria.Add(new Criteria(generalVariable, Criteria.ALLDEFINED));
                            defaultCriteriaPos = -1;
                        }
                    }
                    
                    
                    // The label shows the first criteria whatever path set it, including a
                    // Criteria list left over from an earlier call when the numeric index was out
                    // of range.
                    String title = Criteria.GetFirstCriteria().ToString();
                    JaldaDex.Config.getRenderer()?.setShape(JaldaDex.RendererShapeName.CRITERIALABEL, title, -1, -1);

                }
            }
            // Everything from here on needs a renderer. Without one the method only applies
            // criteria and returns true.
            if (JaldaDex.Config.getRenderer() != null)
            {
                // num is the number of bars drawn by the counting loops below. maxIndex is
                // 1-based, and because the tests use a strict greater-than from 0, it stays -1
                // when every count is zero. Counts {0,3,5,5} give max 5 and maxIndex 3, the first
                // of the tied bars.
                int num = JaldaDex.Config.getRenderer().getAnswerNumber();
                int maxIndex = -1;
                int max = 0;
                System.Diagnostics.Trace.WriteLine("!!!!! num " + num);
                // Each flag is true only when the property text equals RendererValue.TRUE as a
                // string; any other text clears it, so the flags follow the current slide's
                // settings on every call.
                if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.AddValueInKWeights).Equals(RendererValue.TRUE.ToString())))
                {
                    currentQuestion.BarInfoKWeight = true;
                } else {
                    currentQuestion.BarInfoKWeight = false;
                }
                if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.AddValueInPercentage).Equals(RendererValue.TRUE.ToString())))
                {
                    currentQuestion.BarInfoPercentage = true;
                } else {
                    currentQuestion.BarInfoPercentage = false;
                }
                if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.AddValueInCount).Equals(RendererValue.TRUE.ToString())))
                {
                    currentQuestion.BarInfoCount = true;
                } else {
                    currentQuestion.BarInfoCount = false;
                }

                // weight factor
                if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.STAT1).Equals(RendererValue.TRUE.ToString())))
                {
                    currentQuestion.WeightFactor = true;
                } else {
                    currentQuestion.WeightFactor = false;
                }

                // non voting valid
                if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.STAT2).Equals(RendererValue.TRUE.ToString())))
                {
                    currentQuestion.NonVotingValid = true;
                } else {
                    currentQuestion.NonVotingValid = false;
                }

                if((JaldaDex.Config.getRenderer().getProperty(RendererProperty.STAT4).Equals(RendererValue.TRUE.ToString())))
                {
                    // Proxy votes are read only once per question, while ProxyVote is still false,
                    // and only when data.ReadProxyVotes reports success.
                    if (currentQuestion.ProxyVote == false) {
                        if (data.ReadProxyVotes()) {
                            System.Diagnostics.Trace.WriteLine("!!! GLOBAL PROXYVOTE ");
                            currentQuestion.ProxyVote = true;

                            // Every sorted voter who has no vote yet receives an empty vote, while
                            // existing votes are left unchanged. Empty votes added here remain
                            // even after the flag is cleared.
                            foreach (VoterEntry voter in data.GetSortedVoters(false))
                            {
                                String key = voter.GetKey();
                                if (currentQuestion.getVote(key) != null)
                                {

                                } else
                                {
                                    currentQuestion.addVote(key, "");
                                }
                            }
                        }
                    }

                }else
                {
                    // Clearing the flag when the property is off lets a later call with the
                    // property on read proxy votes again.
                    currentQuestion.ProxyVote = false;
                }

                //handle slideType
                if (slideCode.StartsWith("QAMSComparisonGraph"))
                {
                    // The branches test the slide code in order, and the first match wins, so
                    // StartsWith prefixes must not overlap the exact codes checked later. A failed
                    // comparison or bubble check only shows a message; the method still continues
                    // to showResultShape and returns true.
                    Trace.WriteLine("CheckAndShowComparison OK");

                    if (CheckAndShowComparison(criteria) == false)
                    {
                        MessageBox.Show("Comparison slides not compatible or not exist.");

                    }
                }
                else if (slideCode.StartsWith("Bubble"))
                {
                    Trace.WriteLine("Bubble OK");
                    if (CheckAndShowBubble(criteria) == false)
                    {
                        MessageBox.Show("Bubble slides not compatible or not exist.");

                    }
                } else if (slideCode.StartsWith("QAMSVGraphDemoComp"))
                {
                    // Demographic comparison needs both a criteria name, from the renderer's
                    // default or from liveCriteria, and the renderer's SET_CRITERIA_SPLIT
                    // property.
                    if (!string.IsNullOrEmpty(generalVariable))
                    {
                        String split = JaldaDex.Config.getRenderer().getProperty(RendererProperty.SET_CRITERIA_SPLIT);

                        if (!string.IsNullOrEmpty(split))
                        {
                            Trace.WriteLine("QAMSVGraphDemoComp");
                            ShowDemographicComparison(generalVariable, split);
                        } else
                        {
                            MessageBox.Show("No slide value selected!");
                        }
                    } else
                    {
                        MessageBox.Show("No demographic value selected!");
                    }
                   
                }
                else if (slideCode.Equals("AuctionCounter"))
                {
                    // The best voter is computed over the criteria filter when criteria is set,
                    // and only the name is sent to VOTERNAME.
                    string voter = data.getBestVoter(criteria, currentQuestion, false);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTERNAME, voter, -1, -1);
                }
                else if (slideCode.Equals("AuctionValue"))
                {
                    // The returned array holds the voter name at index 0 and that voter's vote at
                    // index 1.
                    String[] votersAnsweers = data.getBestVoterAndVote(criteria, currentQuestion, true);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTERNAME, votersAnsweers[0], -1, -1);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTERVALUE, votersAnsweers[1], -1, -1);
                }
                else if (slideCode.Equals("WELDAZAAuctions"))
                {
                    // Same as AuctionValue, but the vote is also written to VOTERCOUNTER.
                    String[] votersAnsweers = data.getBestVoterAndVote(criteria, currentQuestion, true);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTERNAME, votersAnsweers[0], -1, -1);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTERVALUE, votersAnsweers[1], -1, -1);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTERCOUNTER, votersAnsweers[1], -1, -1);
                }
                else if (slideCode.Equals("TestPage"))
                {
                        DisplayTestPage();
                }
                else if (slideCode.StartsWith("SMSSlide"))
                {
                    // The SMS slide draws one value: the valid votes matching the SMS word, out of
                    // all valid votes.
                    String smsWord = JaldaDex.Config.getRenderer().getProperty(RendererProperty.SET_SMS_WORD);


                    bool smsType = currentQuestion.SmsVoteType;

                    Hashtable voters = data.GetVoters();
                    // Voters are narrowed to the filtered set only when a criteria is both
                    // requested and present in the shared list.
                    if (criteria && !Criteria.IsEmpty())
                    {
                        voters = data.GetVoters(true);
                    }

                    int totalVote = currentQuestion.getValidVoteNumber(voters);

                    int totalSmsVote = currentQuestion.getValidVote(voters, smsWord);

                    JaldaDex.Config.getRenderer().showResult(null, -1, totalSmsVote, totalVote,-1, null, -1);
                   

                }
                else if (slideCode.Equals("Delegate"))
                {
                    // Delegate slides take the answer labels from the renderer and one point value
                    // per label from currentQuestion over the criteria-filtered voters.
                    String[] choices = JaldaDex.Config.getRenderer().getAnswers();

                    double[] values = currentQuestion.GetDelegatePoints(data.GetVoters(criteria));

                    JaldaDex.Config.getRenderer().showScores(choices, values, null, null, -1, -1, false);

                }else
                {
                    // digitNumber decides below whether the multi-digit branches are used. It
                    // defaults to 1 when the question entry has no question.
                    int digitNumber = 1;
                    if (currentQuestion.getQuestion() != null)
                    {
                        digitNumber = currentQuestion.getQuestion().getMaxDigitsNumber();
                    }
                    System.Diagnostics.Trace.WriteLine("!!!!! digitNumber " + digitNumber);
                    // YesNoAbs+ slides are forced into the single-digit path whatever the question
                    // allows.
                    if (slideCode.StartsWith("YesNoAbs+"))
                    {
                        digitNumber = 1;

                    }
                    // With moment-to-moment digits, the bar count becomes their length and each
                    // bar counts votes equal to its digit instead of its 1-based position.
                    int[] momentToMomentDigits = JaldaDex.Config.getRenderer().getMomentToMomentDigits();
                    if (momentToMomentDigits != null)
                    {
                        num = momentToMomentDigits.Length;
                    }
                    // Joker2 is always treated as two single-digit bars.
                    if (slideCode.Equals("Joker2"))
                    {
                        digitNumber = 1;
                        num = 2;

                    }
                    // Prioritisation is compared with the literal "true", unlike the other flags,
                    // which compare with RendererValue.TRUE.
                    String prioritisation = JaldaDex.Config.getRenderer().getProperty(RendererProperty.PRIORITISATION);

                    if (prioritisation != null && prioritisation.Equals("true"))
                    {
                        System.Diagnostics.Trace.WriteLine("!!!!! PRIORITISATION");

                        // With MULTI_RATING_PERCENT set, the total passed to the renderer becomes
                        // the number of valid voters instead of the sum of the scores. For scores
                        // {4,6} from 25 valid voters the total is 25 instead of 10.
                        bool NumericDSPercent = false;
                        if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.MULTI_RATING_PERCENT).Equals(RendererValue.TRUE.ToString())))
                        {
                            NumericDSPercent = true;

                        }

                        Answer[] answers = currentQuestion.getQuestion().getAnswers();

                        // The stacked bar gets a matrix of values from data and the answer texts.
                        // It also receives nextCounter, and no max or total is computed for it.
                        if (slideCode.Equals("MultiPrioStakedBar"))
                        {
                            double[,] matrix = data.GetPrioValues(currentQuestion, criteria);

                            var choicesMultiPrioStakedBar = new string[answers.Length];
                            for (int i = 0; i < answers.Length; i++)
                            {
                                choicesMultiPrioStakedBar[i] = answers[i].getText();
                            }
                            JaldaDex.Config.getRenderer().showScores(choicesMultiPrioStakedBar, matrix, null, nextCounter);

                        } else
                        {
                            // One score per answer. When data returns null, nothing is drawn for
                            // this slide, and max and maxIndex stay at their defaults.
                            int[] values = data.GetPrioScores(currentQuestion, criteria);

                            if (values != null)
                            {
                                int total = 0;

                                // max and maxIndex are found here in the original answer order,
                                // before any sorting below.
                                for (int i = 0; i < values.Length; i++)
                                {
                                    System.Diagnostics.Trace.WriteLine("!!!!! PRIORITISATION " + i + "," + values[i]);
                                    if (values[i] > max)
                                    {
                                        max = values[i];
                                        maxIndex = i + 1;
                                    }
                                    total += values[i];
                                }



                                if (NumericDSPercent == true)
                                {
                                    //field will contain allUserCount
                                    int allUserCount = currentQuestion.getValidVoteNumber(data.GetVoters());
                                    System.Diagnostics.Trace.WriteLine("!!!!! PRIORITISATION " + allUserCount + " , " + digitNumber);
                                    total = allUserCount;
                                }

                                // The labels and scores go through sortScoring before drawing, and
                                // each entry is drawn at position i + 1 in the order the arrays
                                // have afterwards. Every bar shares the same total and max.
                                if (slideCode.Equals("MultiPrioScoring") || slideCode.Equals("MultiPrioScoringTotal"))
                                {
                                    var choicesMultiPrioScoring = new string[values.Length];
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        choicesMultiPrioScoring[i] = answers[i].getText();
                                    }
                                    sortScoring(choicesMultiPrioScoring, values);

                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        JaldaDex.Config.getRenderer().showResult(choicesMultiPrioScoring[i], i + 1, values[i], total, max, null, -1);
                                    }
                                }
                                else
                                {
                                    var choices = new string[values.Length];
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        choices[i] = answers[i].getText();
                                        // These graph codes get no label through showResult. Of
                                        // them, only MultiPrioBar gets its name separately through
                                        // setBarName, while any other code passes the text inside
                                        // showResult.
                                        if (slideCode.Equals("MultiPrioBar") || slideCode.Equals("MultiPrioVGraph")||
                                            slideCode.Equals("MultiPrioHGraph") || slideCode.Equals("MultiPrioPieGraph") ||
                                            slideCode.Equals("MultiPrioV") || slideCode.Equals("MultiPrioH") ||
                                            slideCode.Equals("MultiPrioHorBar"))
                                        {
                                            JaldaDex.Config.getRenderer().showResult(null, i + 1, values[i], total, max, null, -1);
                                            if (slideCode.Equals("MultiPrioBar"))
                                            {
                                                JaldaDex.Config.getRenderer().setBarName(i + 1, choices[i]);
                                            }
                                        }
                                        else
                                        {

                                            JaldaDex.Config.getRenderer().showResult(choices[i], i + 1, values[i], total, max, null, -1);
                                        }

                                    }
                                }
                            }
                        }
                        
                    } else if (digitNumber > 1 && slideCode.Equals("QABHAlpha"))
                    {
                        // This branch is reached only when the question has more than one digit
                        // and the slide is QABHAlpha.
                        System.Diagnostics.Trace.WriteLine("!!! QABHAlpha >> ");

                        // Single mode draws two bars: correct free votes and all other valid
                        // votes. With 10 valid votes and 4 correct, the bars are 4 of 10 and 6 of
                        // 10, with max 6.
                        if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.QABHALPHA_SINGLE).Equals(RendererValue.TRUE.ToString())))
                        {
                            String refValue = JaldaDex.Config.getRenderer().getProperty(RendererProperty.QABHALPHA_REFERENCE);
                            Hashtable voters = data.GetVoters(criteria);
                            int validAnswerNum = currentQuestion.getValidVoteNumber(voters);
                            System.Diagnostics.Trace.WriteLine("!!! QABHAlpha validAnswerNum >> " + validAnswerNum + " ... " + currentQuestion.getQuestion().isFreeVote());
                            int totalRight = 0;

                            totalRight = currentQuestion.getRightFreeVoteNumber(voters);
                            int totalFree = validAnswerNum - totalRight;
                            if (totalRight > totalFree)
                            {
                                max = totalRight;
                            } else
                            {
                                max = totalFree;
                            }
                            JaldaDex.Config.getRenderer().showResult(null, 1, totalRight, totalRight + totalFree, max, null, -1);
                            JaldaDex.Config.getRenderer().showResult(null, 2, totalFree, totalRight + totalFree, max, null, -1);
                        }
                        else
                        {
                            // refValue stays -1 when the reference property does not parse as a
                            // double in the current culture. Such a value, like any reference
                            // below -1, sends the method to the two empty bars at the end.
                            double refValue = -1;
                            String value = JaldaDex.Config.getRenderer().getProperty(RendererProperty.QABHALPHA_REFERENCE);
                            try
                            {
                                refValue = Convert.ToDouble(value);
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.WriteLine("!!! QABHAlpha >> " + ex.Message);
                            }

                            if (refValue > -1)
                            {
                                // With a nearby property set, votes split into three bars: exact
                                // reference, near the reference, and the rest. A nearby text that
                                // is not a decimal throws from Convert.ToDecimal, because no catch
                                // surrounds that call.
                                String nearbyRaw = JaldaDex.Config.getRenderer().getProperty(RendererProperty.QABHALPHA_NEARBY);
                                if (!string.IsNullOrEmpty(nearbyRaw))
                                {
                                    Hashtable voters = data.GetVoters(criteria);

                                    // validNum counts the valid votes whose values fall between
                                    // the two bounds passed here. refNum counts the votes that
                                    // equal the reference text.
                                    int validNum = currentQuestion.getValidVote(voters, 0, 9999999999);
                                    int refNum = currentQuestion.getRightVoteNumber(voters, value);

                                    decimal nearby = Convert.ToDecimal(nearbyRaw);
                                    bool include = false;
                                    if ((JaldaDex.Config.getRenderer().getProperty(RendererProperty.QABHALPHA_INCLUDE).Equals(RendererValue.TRUE.ToString())))
                                    {
                                        include = true;
                                    }
                                    // include is passed to getNearbyVoteNumber together with the
                                    // reference and the nearby distance, and is true only when
                                    // QABHALPHA_INCLUDE is TRUE.
                                    int nearbyNum = currentQuestion.getNearbyVoteNumber(voters, refValue, (double) nearby, include);

                                    // The rest is what remains after the exact and nearby votes.
                                    // With 20 valid votes, 3 exact and 5 nearby, the rest is 12,
                                    // the max is 12 and each bar's total is 20.
                                    int lowNum = validNum - refNum - nearbyNum;
                                    if (refNum > lowNum)
                                    {
                                        max = refNum;
                                    } else
                                    {
                                        max = lowNum;
                                    }
                                    if (nearbyNum > max)
                                    {
                                        max  = nearbyNum;
                                    }
                                    System.Diagnostics.Trace.WriteLine("!!! FreeNum  >> " + refNum + "," + nearbyNum+"," + lowNum);
                                    JaldaDex.Config.getRenderer().showResult(null, 1, refNum, refNum + nearbyNum + lowNum, max, null, -1);
                                    JaldaDex.Config.getRenderer().showResult(null, 2, nearbyNum, refNum + nearbyNum + lowNum, max, null, -1);
                                    JaldaDex.Config.getRenderer().showResult(null, 3, lowNum, refNum + nearbyNum + lowNum, max, null, -1);

                                } else
                                {
                                    // Without a nearby distance, the reference is stored on the
                                    // question as FreeNumericInput, and two bars are drawn: exact
                                    // matches and all other valid votes.
                                    currentQuestion.FreeNumericInput = refValue;

                                    Hashtable voters = data.GetVoters(criteria);

                                    int validNum = currentQuestion.getValidVote(voters, 0, 9999999999);
                                    int refNum = currentQuestion.getRightVoteNumber(voters, value);
                                    int lowNum = validNum - refNum;
                                    if (refNum > lowNum)
                                    {
                                        max = refNum;
                                    } else
                                    {
                                        max = lowNum;
                                    }
                                    JaldaDex.Config.getRenderer().showResult(null, 1, refNum, refNum + lowNum, max, null, -1);
                                    JaldaDex.Config.getRenderer().showResult(null, 2, lowNum, refNum + lowNum, max, null, -1);
                                }

                            } else
                            {
                                // Zero values with total and max of 1 draw two empty bars instead
                                // of leaving the previous bars on screen.
                                JaldaDex.Config.getRenderer().showResult(null, 1, 0, 1, 1, null, -1);
                                JaldaDex.Config.getRenderer().showResult(null, 2, 0, 1, 1, null, -1);
                            }

                        }
                            

                    } else if (digitNumber > 1 || slideType.StartsWith("M"))
                    {
                        // Reached for multi-digit questions other than QABHAlpha, or when the
                        // registered slide type name starts with "M". Indiv codes do nothing here
                        // and are handled by the voter list code further down.
                        System.Diagnostics.Trace.WriteLine("!!! M >> ");
                        if (!slideCode.StartsWith("Indiv"))
                        {
                            // MultiRating codes take precedence over the answer-count test.
                            // Otherwise a question with more than one answer uses the
                            // multi-selection view and any other uses the multi-digit view.
                            if (slideCode.Equals("MultiRatingBar") || slideCode.Equals("MultiRatingVGraph") ||
                                slideCode.Equals("MultiRatingHGraph") || slideCode.Equals("MultiRatingPieGraph") ||
                                slideCode.Equals("MultiRatingH") || slideCode.Equals("MultiRatingV"))
                            {
                                processMultiRating(num);
                            }
                            else if (currentQuestion.getQuestion().getAnswerCount() > 1)
                            {
                                System.Diagnostics.Trace.WriteLine("!!! ShowMultiSelectionResult");
                                ShowMultiSelectionResult(criteria);

                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLine("!!! ShowMultiDigitResult");
                                ShowMultiDigitResult(criteria);

                            }

                        }
                    }
                    else if (criteria && !Criteria.IsEmpty())
                    {
                        // A criteria list draws one group of bars per list value, passing the list
                        // values and the 1-based group number j + 1 to the renderer.
                        if (Criteria.ContainsCriteriaList())
                        {
                            Criteria criteriaList = Criteria.GetFirstCriteriaList();

                            // max is not reset between groups. Each group is therefore drawn with
                            // the largest count seen in it and in the groups before it.
                            for (int j = 0; j < criteriaList.GetListValues().Length; j++)
                            {
                                String it = criteriaList.GetListValues()[j];
                                // Voters are narrowed to those matching the list's name and this
                                // single value, and that count becomes the group's total of valid
                                // votes.
                                Hashtable votersByCriteria = QuestionEntry.getVotersByCriteria(data.GetVoters(), criteriaList.GetName(), it);
                                int validNum = currentQuestion.getValidByCriteriaVoteNumber(votersByCriteria);
                                System.Diagnostics.Trace.WriteLine("!!! Criteria >> " + votersByCriteria.Count + "," + validNum);
                                // The first pass only finds max and maxIndex, so that the second
                                // pass can send every bar of the group with the same max. Votes
                                // are looked up by text keys such as "1", "2" or the
                                // moment-to-moment digit.
                                for (int i = 0; i < num; i++)
                                {
                                    int value = 0;
                                    if (momentToMomentDigits != null)
                                    {
                                        value = currentQuestion.getValidByCriteriaVote(Convert.ToString(momentToMomentDigits[i]), votersByCriteria);
                                    }
                                    else
                                    {
                                        value = currentQuestion.getValidByCriteriaVote(Convert.ToString(i + 1), votersByCriteria);
                                    }
                                    if (value > max)
                                    {
                                        max = value;
                                        maxIndex = i + 1;
                                    }
                                }
                                for (int i = 0; i < num; i++)
                                {
                                    int value = 0;
                                    if (momentToMomentDigits != null)
                                    {
                                        value = currentQuestion.getValidByCriteriaVote(Convert.ToString(momentToMomentDigits[i]), votersByCriteria);
                                        JaldaDex.Config.getRenderer().showResult(null, momentToMomentDigits[i], value, validNum, max, criteriaList.GetListValues(), j + 1);
                                    }
                                    else
                                    {
                                        value = currentQuestion.getValidByCriteriaVote(Convert.ToString(i + 1), votersByCriteria);
                                        JaldaDex.Config.getRenderer().showResult(null, i + 1, value, validNum, max, criteriaList.GetListValues(), j + 1);
                                    }
                                }
                            }



                        }
                        else
                        {
                            // A single criteria counts over all voters through the ByCriteria
                            // methods of the question, again with a max pass before the drawing
                            // pass.
                            int validNum = currentQuestion.getValidByCriteriaVoteNumber(data.GetVoters());
                            for (int i = 0; i < num; i++)
                            {
                                int value = 0;
                                if (momentToMomentDigits != null)
                                {
                                    value = currentQuestion.getValidByCriteriaVote(Convert.ToString(momentToMomentDigits[i]), data.GetVoters());
                                }
                                else
                                {
                                    value = currentQuestion.getValidByCriteriaVote(Convert.ToString(i + 1), data.GetVoters());
                                }
                                if (value > max)
                                {
                                    max = value;
                                    maxIndex = i + 1;
                                }
                            }
                            System.Diagnostics.Trace.WriteLine("!!! Criteria 2 >> " + validNum);
                            for (int i = 0; i < num; i++)
                            {
                                int value = 0;
                                if (momentToMomentDigits != null)
                                {
                                    value = currentQuestion.getValidByCriteriaVote(Convert.ToString(momentToMomentDigits[i]), data.GetVoters());
                                    JaldaDex.Config.getRenderer().showResult(null, momentToMomentDigits[i], value, validNum, max, null, -1);
                                }
                                else
                                {
                                    value = currentQuestion.getValidByCriteriaVote(Convert.ToString(i + 1), data.GetVoters());
                                    JaldaDex.Config.getRenderer().showResult(null, i + 1, value, validNum, max, null, -1);
                            }
                            }
                            System.Diagnostics.Trace.WriteLine("!!! Criteria 2 >> " + validNum);
                            // handle yesnoabs
                            if (slideCode.StartsWith("YesNoAbs+"))
                            {
                                // The YesNoAbs+ extra view is shown here for filtered results. The
                                // later call runs only when criteria is false, so it is shown once
                                // either way.
                                System.Diagnostics.Trace.WriteLine("!esNoAbs+");
                                ShowYesNoAbs();
                            }
                        }


                    }
                    else if (slideCode.Equals("MultiRatingBar") || slideCode.Equals("MultiRatingVGraph") ||
                                slideCode.Equals("MultiRatingHGraph") || slideCode.Equals("MultiRatingPieGraph") ||
                                slideCode.Equals("MultiRatingH") || slideCode.Equals("MultiRatingV"))
                    {
                        // MultiRating slides without a criteria go to processMultiRating with the
                        // current bar count.
                        processMultiRating(num);
                    }
                    else
                    {

                        // The unfiltered default counts each answer key over all voters. With
                        // three bars and votes "1":2, "2":5, "3":1, the bars are drawn against the
                        // total from getValidVoteNumber, with max 5 and maxIndex 2. Bar info is
                        // set only in the 1-based path, not for moment-to-moment digits.
                        int validNum = currentQuestion.getValidVoteNumber(data.GetVoters());
                        System.Diagnostics.Trace.WriteLine("!!! numberOfVoter >> " + validNum);
                        for (int i = 0; i < num; i++)
                        {
                            int value = 0;
                            if (momentToMomentDigits != null)
                            {
                                value = currentQuestion.getValidVote(data.GetVoters(), Convert.ToString(momentToMomentDigits[i]));
                            }
                            else
                            {
                                value = currentQuestion.getValidVote(data.GetVoters(), Convert.ToString(i + 1));
                            }
                            if (value > max)
                            {
                                max = value;
                                maxIndex = i + 1;
                            }
                        }
                        for (int i = 0; i < num; i++)
                        {
                            int value = 0;
                            if (momentToMomentDigits != null)
                            {
                                value = currentQuestion.getValidVote(data.GetVoters(), Convert.ToString(momentToMomentDigits[i]));
                                JaldaDex.Config.getRenderer().showResult(null, momentToMomentDigits[i], value, validNum, max, null, -1);
                            }
                            else
                            {
                                value = currentQuestion.getValidVote(data.GetVoters(), Convert.ToString(i + 1));
                                JaldaDex.Config.getRenderer().showResult(null, i + 1, value, validNum, max, null, -1);
                                JaldaDex.Config.getRenderer().setBarInfo(i + 1, currentQuestion.GetBarInfo(value, validNum));
                            }
                        }
                    }

                    // Bars slides also receive the question text and every answer text after any
                    // of the branches above.
                    if (slideCode.StartsWith("Bars"))
                    {
                        var answers = currentQuestion.getQuestion().getAnswers();
                        var text = new string[answers.Length];
                        for (int i = 0; i < answers.Length; i++)
                        {
                            text[i] = answers[i].getText();
                        }
                        JaldaDex.Config.getRenderer().setData(currentQuestion.getQuestion().getText(), text);
                    }
                    //display the list of names
                    if (slideCode.StartsWith("Indiv") || slideCode.StartsWith("Seat"))
                    {
                        // Voter lists follow data's sorted order. A voter is highlighted only when
                        // the vote is non-empty and hasRightVote holds for that voter, and a
                        // missing vote leaves the flag false.
                        VoterEntry[] voters = data.GetSortedVoters(false);
                        var ids = new string[voters.Length];
                        var answers = new string[voters.Length];
                        var highlitedFlag = new bool[voters.Length];
                        for (int i = 0; i < voters.Length; i++)
                        {
                            VoterEntry voter = voters[i];
                            ids[i] = Convert.ToString(voter.GetId());
                            answers[i] = currentQuestion.getVote(voter.GetKey());
                            if (answers[i] != null)
                            {
                                if (answers[i].Equals(""))
                                {
                                    highlitedFlag[i] = false;
                                }
                                else
                                {
                                    if (currentQuestion.hasRightVote(voter))
                                    {
                                        highlitedFlag[i] = true;
                                    }
                                    else
                                    {
                                        highlitedFlag[i] = false;
                                    }
                                }
                            }
                        }
                        // Missing votes become empty strings unless INDIV_NOVOTE_HIDEN is TRUE; in
                        // that case they stay null for the renderer.
                        if (!JaldaDex.Config.getRenderer().getProperty(RendererProperty.INDIV_NOVOTE_HIDEN).Equals(RendererValue.TRUE.ToString()))
                        {
                             
                            for (int i = 0; i < answers.Length; i++)
                            {
                                if (answers[i] == null)
                                {
                                    answers[i] = "";
                                }
                            }
                        }
                        //Indiv-150-locationX-locationY
                        if (slideCode.StartsWith("Indiv150"))
                        {
                            // Only Indiv150 slides pass nextCounter to showScores; every other
                            // list slide passes -1 there.
                            JaldaDex.Config.getRenderer().showScores(ids, null, answers, highlitedFlag, -1, nextCounter, false);
                        }
                        else
                        {
                            JaldaDex.Config.getRenderer().showScores(ids, null, answers, highlitedFlag, -1, -1, false);
                        }
                        //seatseating order (slide file defined)
                        if (slideCode.StartsWith("Seat"))
                        {
                            // Seat slides also receive the question text and answer texts, as Bars
                            // slides do.
                            var answers2 = currentQuestion.getQuestion().getAnswers();
                            var text = new string[answers2.Length];
                            for (int i = 0; i < answers2.Length; i++)
                            {
                                text[i] = answers2[i].getText();
                            }
                            JaldaDex.Config.getRenderer().setData(currentQuestion.getQuestion().getText(), text);
                        }
                    }
                }

                // Unfiltered YesNoAbs+ slides get their extra view here, after the bars have been
                // drawn.
                if (slideCode.StartsWith("YesNoAbs+") && !criteria)
                {
                    ShowYesNoAbs();
                }

                //candidate name if defined
                //the user should place a name to identify the biggest candidate score (checkbox "display question" )
                showResultShape(slideCode, criteria, maxIndex, max);


                //Enable elections tools slide and candidate listbox
                if (!refreshFlag)
                {
                    // A refresh leaves the renderer's state alone. Otherwise the voting shapes are
                    // hidden and the status shape is set to show the vote.
                    JaldaDex.Config.getRenderer().setVotingShapesVisible(false);
                    JaldaDex.Config.getRenderer().setShape(JaldaDex.RendererShapeName.VOTESTATUS, RendererStatusVote.SHOWVOTE.ToString(), -1, -1);
                    System.Diagnostics.Trace.WriteLine("displayResult " + crossTab + "," + next);
                    // The renderer is switched to result display only on a plain call. Cross-tab
                    // or next steps update the values of a result that is already displayed.
                    if (crossTab == false && next == false)
                    {
                        JaldaDex.Config.getRenderer().displayResult();
                    }
                }
                System.Diagnostics.Trace.WriteLine("End Show Result");

            }

            // Reached on every path that did not return early, including the one with no renderer.
            return true;
        }
        #endregion

    }
}
