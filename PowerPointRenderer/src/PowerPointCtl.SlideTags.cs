/*
 * Reads and writes the tags that hold a voting slide's settings, question, answers, right-answer
 * flags and weights, through the presentation wrapper in pptMgr. Most public getters and setters
 * first take the slide of the running show and fall back to the slide being edited. They then go
 * through getTagName, which maps a RendererProperty to the tag key kept on the slide; a property
 * with no key gets null, which setProperty logs and getPropertyFromSlide reads as an empty string.
 * addTag stamps a newly built slide, updateSlideTextAndTag rewrites an existing one, and the rest
 * count answers, list categories and reset vote flags.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using PowerPointMgrInterface;
using JaldaDex;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl
    {

        /// <summary>
        /// Writes the full starting tag set onto a slide: version, type, digit count, question,
        /// per-answer right flags and weights, the answers themselves and the bar value mode taken
        /// from the barValue field. Returns false only when the slide is null, and true otherwise.
        /// Null array or question arguments simply skip their tags.
        /// </summary>
        private bool addTag(PowerPointSlide objSlide, string type, string q, int digits, string[] answerList, bool[] rights, int[] weights)
        {
            if (objSlide != null)
            {
                // The version, type and digits tags are written on every call, even when all the
                // optional arguments are null.
                objSlide.Tags.Add(SLIDEVERSION, version);
                objSlide.Tags.Add(SLIDETYPETAG, type);
                objSlide.Tags.Add(SLIDEDIGITSTAG, Convert.ToString(digits));

                // A null question writes no question tag. An empty string is still written.
                if (q != null)
                    objSlide.Tags.Add(QUESTIONTAG, q);

                // Right flags are numbered from 1, so rights {true, false} become RIGHTTAG+"1" =
                // "True" and RIGHTTAG+"2" = "False" (Convert.ToString of a bool). The parentheses
                // around i + 1 matter: without them the string would be RIGHTTAG + "0" + "1".
                if (rights != null)
                    for (int i = 0; i < rights.Length; i++)
                        objSlide.Tags.Add(RIGHTTAG + (i + 1), Convert.ToString(rights[i]));

                // Each weight is stored twice: once on the slide, numbered like the right flags,
                // and once on the answer shape of the same number under the plain WEIGHTTAG key.
                if (weights != null)
                    for (int i = 0; i < weights.Length; i++)
                    {
                        objSlide.Tags.Add(WEIGHTTAG + (i + 1), Convert.ToString(weights[i]));
                        // If no shape with that answer name exists, or tagging it fails, the
                        // exception is swallowed and the loop moves on to the next weight. The
                        // slide-level weight tag has already been written by then.
                        try
                        {
                            PowerPointShape objShape = objSlide.Shapes[ANSWERTAG + (i + 1)];
                            objShape.Tags.Add(WEIGHTTAG, Convert.ToString(weights[i]));
                            continue;

                        }
                        catch (Exception)
                        {
                            continue;
                        }
                    }

                if (answerList != null)
                {
                    // The answer count is stored alongside the answers. getAnswerNumber reads it
                    // before falling back to scanning tags, so it has to match the number of
                    // ANSWERTAG+n entries written below.
                    objSlide.Tags.Add(ANSWERNUMBERTAG, Convert.ToString(answerList.Length));
                    for (int i = 0; i < answerList.Length; i++)
                        objSlide.Tags.Add(ANSWERTAG + (i + 1), answerList[i]);
                }

                // Both the stored and the current bar value type start with the same mode.
                // PROPBARPERCENTAGE mirrors it as RendererValue.YES in percent mode and as an
                // empty string in number mode.
                if (barValue == RendererBarValueType.Percent)
                {
                    objSlide.Tags.Add(BARVALUETYPETAG, "Percent");
                    objSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
                    objSlide.Tags.Add(PROPBARPERCENTAGE, RendererValue.YES.ToString());
                }
                else
                {
                    objSlide.Tags.Add(BARVALUETYPETAG, "Number");
                    objSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
                    objSlide.Tags.Add(PROPBARPERCENTAGE, "");
                }
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Sets one slide property, or deletes its tag when value is null. A few properties get
        /// special handling first. In most cases the string is then stored under the key from
        /// getTagName, and a null key is only logged. Nothing happens when neither a show slide nor
        /// an edited slide is available.
        /// </summary>
        public void setProperty(RendererProperty name, string value)
        {
            // A slide shown in the running show takes priority over the slide selected in the
            // editor.
            PowerPointSlide objSlide = pptMgr.GetShowSlide();
            if (objSlide == null)
            {
                objSlide = pptMgr.GetCurrentSlide();
            }
            if (objSlide == null) return;
            string tag = getTagName(name);
            // A null value means "remove". For a property with no tag key, nothing is done at all,
            // so a null Name, for instance, leaves the slide name unchanged.
            if (value == null)
            {
                if (tag != null)
                    objSlide.Tags.Delete(tag);
                return;
            }

            // SlidePresDigits has no entry in getTagName. It writes the digits tag directly and
            // returns before the "No tag" log below.
            if (name == RendererProperty.SlidePresDigits)
            {
                objSlide.Tags.Add(SLIDEDIGITSTAG, value);
                return;
            }
            else if (name == RendererProperty.DeleteEmpty)
            {
                // Conversion or deletion errors are swallowed here. Control still falls through to
                // the shared code below, which also stores the value under PROPDELETEEMPTY.
                try
                {
                    this.deleteIndividual150Slide(objSlide, Convert.ToInt32(value));
                }
                catch (Exception ex)
                {
                }
            }
            else if (name == RendererProperty.Name)
            {
                // The slide is renamed directly. On failure the error is traced and rethrown to
                // the caller. Name has no tag key, so a successful rename ends with the "No tag"
                // trace below.
                try
                {
                    objSlide.Name = value;
                }
                catch (Exception ex2)
                {
                    Trace.WriteLine("Slide Name " + value + "," + ex2.Message);
                    throw ex2;
                }
            }
            else if (name == RendererProperty.BarValueType)
            {
                // The value is compared with the text form of RendererValue.YES. Any other string,
                // including an empty one, selects number mode. The shared code below then stores
                // the value under PROPBARPERCENTAGE and writes the same two mode tags again.
                if (value.Equals(Convert.ToString(RendererValue.YES)))
                {
                    objSlide.Tags.Add(BARVALUETYPETAG, "Percent");
                    objSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
                }
                else
                {
                    objSlide.Tags.Add(BARVALUETYPETAG, "Number");
                    objSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
                }
                Trace.WriteLine("set BARVALUETYPETAG" + objSlide.Tags[CURRENTBARVALUETYPETAG]);
            }
            else if (name != RendererProperty.NoVoteSlide && name == RendererProperty.ProRosterData)
            {
                // The roster data key replaces whatever getTagName returned. The value goes into
                // the presentation-wide tags via pptMgr.AddTag and is also written onto the
                // current slide by the block below. getProperty reads it back from the
                // presentation-wide tags.
                tag = PROPROSTERDATA;
                pptMgr.AddTag(tag, value);
            }


            // Shared final step: store the value under the resolved key. This runs for every
            // branch above that did not return early.
            if (tag != null)
            {
                objSlide.Tags.Add(tag, value);
            }
            if (tag == null)
            {
                System.Diagnostics.Trace.WriteLine("No tag for " + name);
            }
            else
            {
                // Keeps the two bar value type tags in step with PROPBARPERCENTAGE, whichever
                // property wrote that key.
                if (tag.Equals(PROPBARPERCENTAGE))
                {
                    if (value.Equals(RendererValue.YES.ToString()))
                    {
                        objSlide.Tags.Add(BARVALUETYPETAG, "Percent");
                        objSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
                    }
                    else
                    {
                        objSlide.Tags.Add(BARVALUETYPETAG, "Number");
                        objSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
                    }
                }
                // Both legend properties refresh the comparison chart legend. The refresh runs
                // only after the new legend text is already on the slide.
                if (name == RendererProperty.ComparisonLegend1)
                {
                    this.updateSlideMSGraphComparisonLegend();
                }
                else if (name == RendererProperty.ComparisonLegend2)
                {
                    this.updateSlideMSGraphComparisonLegend();
                }
            }
            return;
        }

        /// <summary>
        /// Reads one property from the show slide, or from the edited slide when no show is
        /// running. Returns an empty string when neither exists. Roster data is read from the
        /// presentation-wide tags; every other property goes through getPropertyFromSlide.
        /// </summary>
        public string getProperty(RendererProperty name)
        {
            PowerPointSlide objSlide = pptMgr.GetShowSlide();

            if (objSlide == null)
            {
                objSlide = pptMgr.GetCurrentSlide();
            }
            if (objSlide == null)
            {
                return "";
            }
            if (name != RendererProperty.NoVoteWeight && name == RendererProperty.ProRosterData)
            {
                return pptMgr.GetTag(PROPROSTERDATA); // This tag is global
            }
            return this.getPropertyFromSlide(objSlide, name);

        }

        /// <summary>
        /// Returns a computed value for a few properties and the raw tag value for the rest. For a
        /// property that has no tag key, the result is an empty string.
        /// </summary>
        private string getPropertyFromSlide(PowerPointSlide selectedSlide, RendererProperty name)
        {
            // Slide list data is the list data if that is non-empty, otherwise the risk data. Both
            // are read through getProperty, so they come from the show or edited slide rather than
            // from selectedSlide. If both are empty, the code falls through to getTagName, which
            // has no key for SlideListData, and returns "".
            if (name == RendererProperty.SlideListData)
            {
                string tmp = this.getProperty(RendererProperty.ListData);
                if (tmp != null && !tmp.Equals(""))
                {
                    return tmp;
                }

                tmp = this.getProperty(RendererProperty.RiskData);
                if (tmp != null && !tmp.Equals(""))
                {
                    return tmp;
                }

            }
            else if (name == RendererProperty.SlideMaxTime)
            {
                // Timer, counter and no-response limits are computed by helper methods rather than
                // read from a single tag, then turned into strings.
                return Convert.ToString(getMaxTimerInfo(selectedSlide));
            }
            else if (name == RendererProperty.SlideCounterMax)
            {
                return Convert.ToString(getMaxCounterInfo(selectedSlide));
            }
            else if (name == RendererProperty.LearnerNullResponse)
            {
                return Convert.ToString(getMaxNoRespInfo());
            }
            else if (name == RendererProperty.Name)
            {
                return selectedSlide.Name;
            }

            string tag = getTagName(name);
            if (tag != null)
            {
                // Returns the tag value as stored, with no conversion.
                return selectedSlide.Tags[tag];
            }
            return "";
        }

        /// <summary>
        /// Collects the distinct non-empty category values across all slides, in slide order of
        /// first appearance. For example, slides tagged "A", "", "B", "A" give ["A", "B"].
        /// Duplicates are found with string Equals, so the comparison is case-sensitive.
        /// </summary>
        public string[] getCategories()
        {
            ArrayList categoryList = new ArrayList();
            PowerPointSlide[] slides = pptMgr.GetSlides();
            for (int i = 0; i < slides.Length; i++)
            {
                // The key does not depend on the slide. It is looked up again on each pass, and a
                // null key would leave the result empty.
                string tag = getTagName(RendererProperty.SlideCategory);
                if (tag != null)
                {
                    string t = slides[i].Tags[tag];
                    if (t != null && !t.Equals("") && !categoryList.Contains(t))
                        categoryList.Add(t);
                }
            }
            // The ArrayList is copied into a typed array. With no categories the result is an
            // empty array, not null.
            string[] categories = new string[categoryList.Count];
            categoryList.CopyTo(categories);
            return categories;
        }


        /// <summary>
        /// Returns the category of the show or edited slide. The two "nothing" cases differ: ""
        /// means there is no slide at all, while null means the slide has no category value.
        /// </summary>
        public string getCategory()
        {
            PowerPointSlide objSlide = pptMgr.GetShowSlide();
            if (objSlide == null)
            {
                objSlide = pptMgr.GetCurrentSlide();
            }
            if (objSlide == null)
            {
                return "";
            }
            String tag = getTagName(RendererProperty.SlideCategory);
            if (tag != null)
            {
                string t = objSlide.Tags[tag];
                if (t != null && !t.Equals(""))
                    return t;
            }
            return null;
        }


        /// <summary>
        /// Both update methods only pass the call on to the presentation wrapper.
        /// </summary>
        public void updateSelectedShapeInThePresentation()
        {
            pptMgr.UpdateSelectedShapeInThePresentation();
        }

        public void updateSelectedShapeInThePresentationNew()
        {
            pptMgr.UpdateSelectedShapeInThePresentationNew();
        }

        /// <summary>
        /// Marks every slide in the presentation as not yet voted by writing the text form of
        /// RendererValue.NO under the VoteDone key. Tags.Add is also used to overwrite an existing
        /// value.
        /// </summary>
        public void resetVoteDoneFlag()
        {
            PowerPointSlide[] slides = pptMgr.GetSlides();
            for (int i = 0; i < slides.Length; i++)
            {
                String tag = getTagName(RendererProperty.VoteDone);
                slides[i].Tags.Add(tag, Convert.ToString(RendererValue.NO));
            }
        }

        /// <summary>
        /// Maps each RendererProperty to the key under which it is stored on a slide, using one
        /// if/else chain. Properties that are not listed return null. Callers treat null as "no
        /// tag": setProperty only logs it, and getPropertyFromSlide returns "".
        /// </summary>
        private string getTagName(RendererProperty name)
        {
            string tag = null;
            if (name == RendererProperty.SlideMinDigits)
            {
                tag = PROPMINDIGIT;
            }
            else if (name == RendererProperty.SlideResultDisplay)
            {
                tag = PROPPRIO;
            }
            else if (name == RendererProperty.SlideMaxRate)
            {
                tag = PROPMAXRATE;
            }
            else if (name == RendererProperty.SlideType)
            {
                tag = SLIDETYPETAG;
            }
            else if (name == RendererProperty.SlideCounter)
            {
                tag = COUNTERTYPETAG;
            }
            else if (name == RendererProperty.SlideTimer)
            {
                tag = TIMERTYPETAG;
            }
            else if (name == RendererProperty.VoteNotRequested)
            {
                tag = NOTRESPONDTYPETAG;
            }
            else if (name == RendererProperty.SlideGroupName)
            {
                tag = PROPGROUPNAME;
            }
            else if (name == RendererProperty.SlideCategory)
            {
                tag = PROPCATEGORY;
            }
            else if (name == RendererProperty.SlideKeyPadMap)
            {
                tag = PROPKEYPADMAP;
            }
            else if (name == RendererProperty.SlideResultKeyMap)
            {
                tag = PROPRESULTKEYMAP;
            }
            else if (name == RendererProperty.SlideAutoDisplayResult)
            {
                tag = PROPAUTODISPLAYRESULT;
            }
            else if (name == RendererProperty.SlideCurrentTime)
            {
                tag = PROPCURRENTTIME;
            }
            else if (name == RendererProperty.SlideRevisable)
            {
                tag = PROPREVISABLE;
            }
            else if (name == RendererProperty.RightAnswerColor)
            {
                tag = PROPRIGHTCOLOR;
            }
            else if (name == RendererProperty.HistoOthersColor)
            {
                tag = PROPHISTOOTHERS;
            }
            else if (name == RendererProperty.HistoGapColor)
            {
                tag = PROPHISTOGAP;
            }
            else if (name == RendererProperty.DisplayResultsTopVote)
            {
                tag = PROPDISPLAYRESULTSTOPVOTE;
            }
            else if (name == RendererProperty.SoftKeysVote)
            {
                tag = PROPSOFTKEYSVOTE;
            }
            else if (name == RendererProperty.EliminationSlide)
            {
                tag = PROPELIMINATIONSLIDE;
            }
            else if (name == RendererProperty.StopVoteOpenSlide)
            {
                tag = PROPSTARTVOTEOPENSLIDE;
            }
            else if (name == RendererProperty.PrioLowRange)
            {
                tag = PROPLOWRANGE;
            }
            else if (name == RendererProperty.PrioHighRange)
            {
                tag = PROPHIGHRANGE;
            }
            else if (name == RendererProperty.PrioWeights)
            {
                tag = PROPPRIOWEIGHTS;
            }
            else if (name == RendererProperty.PrioOutOfRange)
            {
                tag = PROPOUTOFRANGE;
            }
            else if (name == RendererProperty.DefaultCriteria)
            {
                tag = PROPDEFAULTCRITERIA;
            }
            else if (name == RendererProperty.DefaultCriteriaValue)
            {
                tag = PROPDEFAULTCRITERIAVALUE;
            }
            else if (name == RendererProperty.VoterRights)
            {
                tag = PROPVOTERRIGHTS;
            }
            else if (name == RendererProperty.AddValueInPercentage)
            {
                tag = PROPADDVALUEPERCENTAGE;
            }
            else if (name == RendererProperty.AddValueInCount)
            {
                tag = PROPADDVALUECOUNT;
            }
            else if (name == RendererProperty.AddValueInKWeights)
            {
                tag = PROPADDVALUEKWEIGHTS;
            }
            else if (name == RendererProperty.NonVotingValid)
            {
                tag = PROPNONVOTINGVALID;
            }
            else if (name == RendererProperty.VoteType)
            {
                tag = PROPVOTETYPE;
            }
            else if (name == RendererProperty.ProxyVote)
            {
                tag = PROPPROXYVOTE;
            }
            else if (name == RendererProperty.BarValueType)
            {
                // BarValueType and the percentage flag share this one key. That is why setProperty
                // keeps the bar value type tags in sync whenever this key is written.
                tag = PROPBARPERCENTAGE;
            }
            else if (name == RendererProperty.QuestionNumber)
            {
                tag = PROPQUESTIONNUMBER;
            }
            else if (name == RendererProperty.PreferenceSlideVoteOption)
            {
                tag = PROPPREFSOUNDVOTE;
            }
            else if (name == RendererProperty.PreferenceSoundStartVote)
            {
                tag = PROPPREFSOUNDSTARTVOTE;
            }
            else if (name == RendererProperty.PreferenceSoundStopVote)
            {
                tag = PROPPREFSOUNDSTOPVOTE;
            }
            else if (name == RendererProperty.PreferenceSoundOpenVote)
            {
                tag = PROPPREFSOUNDOPENSLIDE;
            }
            else if (name == RendererProperty.AuctionStep)
            {
                tag = PROPAUCTIONSTEP;
            }
            else if (name == RendererProperty.HCBKeyPad)
            {
                tag = PROPHCBKEYPAD;
            }
            else if (name == RendererProperty.HCBSlide)
            {
                tag = PROPHCBSLIDE;
            }
            else if (name == RendererProperty.SmsRightAnswer)
            {
                tag = PROPSMSRIGHTANSWER;
            }
            else if (name == RendererProperty.SmsRightAnswerText)
            {
                tag = PROPSMSRIGHTANSWERTEXT;
            }
            else if (name == RendererProperty.SmsOnlyNumeric)
            {
                tag = PROPSMSONLYNUMERIC;
            }
            else if (name == RendererProperty.PrioSpeedDecreaseWeight)
            {
                tag = PROPSPEEDDECREASESCORING;
            }
            else if (name == RendererProperty.PrioSpeedWeightFactor)
            {
                tag = PROPWEIGHTFACTOR;
            }
            else if (name == RendererProperty.SlideKeyStart)
            {
                tag = PROPSTARTKEYPAD;
            }
            else if (name == RendererProperty.SlideKeyEnd)
            {
                tag = PROPENDKEYPAD;
            }
            else if (name == RendererProperty.DisplayName)
            {
                tag = PROPDISPLAYNAME;
            }
            else if (name == RendererProperty.DeleteEmpty)
            {
                tag = PROPDELETEEMPTY;
            }
            else if (name == RendererProperty.Duplicate)
            {
                tag = PROPDUPLICATEPRIO;
            }
            else if (name == RendererProperty.StopVoteManual)
            {
                tag = PROPSTOPVOTEMANUALLY;
            }
            else if (name == RendererProperty.RefreshTime)
            {
                tag = PROPREFRESHTIMER;
            }
            else if (name == RendererProperty.NoVoteWeight)
            {
                tag = PROPNOVOTEWEIGHT;
            }
            else if (name == RendererProperty.OldCodes)
            {
                tag = PROPOLDCODE;
            }
            else if (name == RendererProperty.PercentageDecimalNumber)
            {
                tag = PROPPERCENTAGEDECIMALNUM;
            }
            else if (name == RendererProperty.MSGraphComparisonQuestionNumber)
            {
                tag = PROPCOMPARISONQUESTIONNUMBER;
            }
            else if (name == RendererProperty.NoDisplayMSGraph)
            {
                tag = PROPNODISPLAYMSGRAPH;
            }
            else if (name == RendererProperty.NoVoteSlide)
            {
                tag = PROPNOVOTESLIDE;
            }
            else if (name == RendererProperty.InverseToggle)
            {
                tag = PROPINVERSETOGGLE;
            }
            else if (name == RendererProperty.StartItem)
            {
                tag = PROPSTARTITEM;
            }
            else if (name == RendererProperty.ComparisonSlideName1)
            {
                tag = PROPCOMPARISONSLIDENAME1;
            }
            else if (name == RendererProperty.ComparisonSlideName2)
            {
                tag = PROPCOMPARISONSLIDENAME2;
            }
            else if (name == RendererProperty.ComparisonLegend1)
            {
                tag = PROPCOMPARISONLEGEND1;
            }
            else if (name == RendererProperty.ComparisonLegend2)
            {
                tag = PROPCOMPARISONLEGEND2;
            }
            else if (name == RendererProperty.MinRating)
            {
                tag = PROPMINRATE;
            }
            else if (name == RendererProperty.ScoreTotalDemo)
            {
                tag = PROPSCORETOTALDEMO;
            }
            else if (name == RendererProperty.ScoreSlideName)
            {
                tag = PROPSCORESLIDENAME;
            }
            else if (name == RendererProperty.Rating)
            {
                tag = PROPRATING;
            }
            else if (name == RendererProperty.VoteDone)
            {
                tag = PROPVOTEDONE;
            }
            else if (name == RendererProperty.FreeNumInput)
            {
                tag = PROPFREENUMINPUT;
            }
            else if (name == RendererProperty.FreeNumDemo)
            {
                tag = PROPFREENUMDEMO;
            }
            else if (name == RendererProperty.ManualComparison)
            {
                tag = PROPMANUALCOMPARISON;
            }
            else if (name == RendererProperty.TeamGame)
            {
                tag = PROPTEAMGAME;
            }
            else if (name == RendererProperty.TeamGameOption)
            {
                tag = PROPTEAMGAMEOPTION;
            }
            else if (name == RendererProperty.TeamGamePoint)
            {
                tag = PROPTEAMGAMEPOINT;
            }
            else if (name == RendererProperty.SpeedScoring)
            {
                tag = PROPSPEEDSCORING;
            }
            else if (name == RendererProperty.SpeedScoringTime)
            {
                tag = PROPSPEEDSCORINGTIME;
            }
            else if (name == RendererProperty.SpeedScoringDelay)
            {
                tag = PROPSPEEDSCORINGDELAY;
            }
            else if (name == RendererProperty.CurrentQuestionNumber)
            {
                tag = CURRENTQUESTIONNUMBER;
            }
            else if (name == RendererProperty.NearbyScope)
            {
                tag = PROPNEARBYSCOPE;
            }
            else if (name == RendererProperty.NearbyPercentage)
            {
                tag = PROPNEARBYPERCENTAGE;
            }
            else if (name == RendererProperty.NearbyPoint)
            {
                tag = PROPNEARBYPOINT;
            }
            else if (name == RendererProperty.FreeNumAlphaTrim)
            {
                tag = PROPFREENUMALPHA;
            }
            else if (name == RendererProperty.FreeNumPoint)
            {
                tag = PROPFREENUMPOINT;
            }
            else if (name == RendererProperty.FreeNumAlphaCase)
            {
                tag = PROPFREENUMALPHACASE;
            }
            else if (name == RendererProperty.TextingModerated)
            {
                tag = PROPTEXTINGMODERATED;
            }
            else if (name == RendererProperty.TextingAnonymous)
            {
                tag = PROPTEXTINGANONYMOUS;
            }
            else if (name == RendererProperty.YesNoAbsValidate)
            {
                tag = PROPYESNOABSVALIDATE;
            }
            else if (name == RendererProperty.ListData)
            {
                tag = PROPLISTDATA;
            }
            else if (name == RendererProperty.ListItem)
            {
                tag = PROPLISTITEM;
            }
            else if (name == RendererProperty.ListCriteria)
            {
                tag = PROPLISTCRITERIA;
            }
            else if (name == RendererProperty.TextingCategories)
            {
                tag = PROPTEXTINGCATEGORIES;
            }
            else if (name == RendererProperty.PairedData)
            {
                tag = PROPPAIREDDATA;
            }
            else if (name == RendererProperty.PairedItem1)
            {
                tag = PROPPAIREDITEM1;
            }
            else if (name == RendererProperty.PairedItem2)
            {
                tag = PROPPAIREDITEM2;
            }
            else if (name == RendererProperty.PairedCriteria)
            {
                tag = PROPPAIREDCRITERIA;
            }
            else if (name == RendererProperty.RiskData)
            {
                tag = PROPRISKDATA;
            }
            else if (name == RendererProperty.RiskItem)
            {
                tag = PROPRISKITEM;
            }
            else if (name == RendererProperty.RiskCriteria)
            {
                tag = PROPRISKCRITERIA;
            }
            else if (name == RendererProperty.SeatRight)
            {
                tag = PROPSEATRIGHT;
            }
            else if (name == RendererProperty.SeatWrong)
            {
                tag = PROPSEATWRONG;
            }
            else if (name == RendererProperty.SeatGoldenAnswer)
            {
                tag = PROPSEATGOLDANSWER;
            }
            else if (name == RendererProperty.DilemmaColor1)
            {
                tag = PROPDILEMMACOLOR1;
            }
            else if (name == RendererProperty.DilemmaColor2)
            {
                tag = PROPDILEMMACOLOR2;
            }
            else if (name == RendererProperty.DilemmaColor3)
            {
                tag = PROPDILEMMACOLOR3;
            }
            else if (name == RendererProperty.DilemmaGold)
            {
                tag = PROPDILEMMAGOLD;
            }
            else if (name == RendererProperty.DilemmaBronze)
            {
                tag = PROPDILEMMABRONZE;
            }
            else if (name == RendererProperty.DilemmaSilver)
            {
                tag = PROPDILEMMASILVER;
            }
            else if (name == RendererProperty.DilemmaData)
            {
                tag = PROPDILEMMADATA;
            }
            else if (name == RendererProperty.DilemmaName)
            {
                tag = PROPDILEMMANAME;
            }
            else if (name == RendererProperty.DilemmaDemoProp)
            {
                tag = PROPDILEMMADEMOPROP;
            }
            else if (name == RendererProperty.DilemmaDemoCriteria)
            {
                tag = PROPDILEMMADEMOCRITERIA;
            }
            else if (name == RendererProperty.SeatTableData)
            {
                tag = PROPSEATTABLEDATA;
            }
            else if (name == RendererProperty.ScoreSliderData)
            {
                tag = PROPSCORESLIDERDATA;
            }
            else if (name == RendererProperty.RegionData)
            {
                tag = PROPREGIONCOUNTRYDATA;
            }
            else if (name == RendererProperty.MultiChoiceCriteria)
            {
                tag = PROPMULTICHOICESCORING;
            }
            else if (name == RendererProperty.MultiChoiceRightValue)
            {
                tag = PROPMULTICHOICESCORINGRIGHTVALUE;
            }
            else if (name == RendererProperty.MultiChoiceRightPoint)
            {
                tag = PROPMULTICHOICESCORINGRIGHTPOINT;
            }
            else if (name == RendererProperty.DelegateSorting)
            {
                tag = PROPDELEGATELISTSORTING;
            }
            else if (name == RendererProperty.DelegateMinSelection)
            {
                tag = PROPDELEGATEMINSELECTION;
            }
            else if (name == RendererProperty.DelegateMaxSelection)
            {
                tag = PROPDELEGATEMAXSELECTION;
            }
            else if (name == RendererProperty.ElectionMessage1)
            {
                tag = PROPMSGSTART1;
            }
            else if (name == RendererProperty.ElectionMessage2)
            {
                tag = PROPMSGSTART2;
            }
            else if (name == RendererProperty.ElectionMessage3)
            {
                tag = PROPMSGSTART3;
            }
            else if (name == RendererProperty.EndElectionMessage1)
            {
                tag = PROPMSGSTOP1;
            }
            else if (name == RendererProperty.EndElectionMessage2)
            {
                tag = PROPMSGSTOP2;
            }
            else if (name == RendererProperty.EndElectionMessage3)
            {
                tag = PROPMSGSTOP3;
            }
            else if (name == RendererProperty.EdiVoteSlideType)
            {
                tag = PROPEDIVOTESLIDETYPE;
            }
            else if (name == RendererProperty.AnswerNumber)
            {
                tag = ANSWERNUMBERTAG;
            }
            else if (name == RendererProperty.RankingOver100)
            {
                tag = RANKINGOVER100;
            }
            else if (name == RendererProperty.ReorderingElements)
            {
                // ReorderingElements is stored under the PROPDISTRIBUTE3 key.
                tag = PROPDISTRIBUTE3;
            }
            else if (name == RendererProperty.RatingDistribute)
            {
                tag = PROPRATINGDISTRIBUTE;
            }
            else if (name == RendererProperty.RatingDistributeValue)
            {
                tag = PROPRATINGDISTRIBUTEVALUE;
            }
            else if (name == RendererProperty.EdiVoteBubbleSlideName1)
            {
                tag = PROPEDIVOTEBUBBLESLIDENAME1;
            }
            else if (name == RendererProperty.EdiVoteBubbleSlideName2)
            {
                tag = PROPEDIVOTEBUBBLESLIDENAME2;
            }
            else if (name == RendererProperty.EdiVoteBubbleSlideName3)
            {
                tag = PROPEDIVOTEBUBBLESLIDENAME3;
            }
            else if (name == RendererProperty.ManualBubble)
            {
                tag = PROPMANUALBUBBLE;
            }
            else if (name == RendererProperty.YNAShowYes)
            {
                tag = PROPYNASHOWYES;
            }
            else if (name == RendererProperty.YNAShowNo)
            {
                tag = PROPYNASHOWNO;
            }
            else if (name == RendererProperty.YNARule)
            {
                tag = PROPYNARULE;
            }
            else if (name == RendererProperty.YNAName)
            {
                tag = PROPYNANAME;
            }
            else if (name == RendererProperty.YNAApproved)
            {
                tag = PROPYNAAPPROVED;
            }
            else if (name == RendererProperty.YNANotApproved)
            {
                tag = PROPYNANOTAPPROVED;
            }
            else if (name == RendererProperty.YNARegulation)
            {
                tag = PROPYNAREGULATION;
            }
            else if (name == RendererProperty.YNARegulationOther)
            {
                tag = PROPYNAREGOTHER;
            }
            // The EdiVote type is also read and written under the caller's spelling.
            else if (name == RendererProperty.EDIVOTESLIDETYPE)
            {
                tag = PROPEDIVOTESLIDETYPE;
            }
            // Set on a Yes/No/Abstain slide by its creation, read by the session at the vote start.
            else if (name == RendererProperty.YESNOABS)
            {
                // The last three keys are literal strings rather than named constants. Readers and
                // writers elsewhere must use the same spelling.
                tag = "PROPYESNOABS";
            }
            // Written and read by the slide properties dialog ("Non auto" and the refresh mode).
            else if (name == RendererProperty.SLIDE_STATUS)
            {
                tag = "PROPSLIDESTATUS";
            }
            else if (name == RendererProperty.SLIDE_MODE)
            {
                tag = "PROPSLIDEMODE";
            }


            // Null when the property has no mapping.
            return tag;
        }
        /// <summary>
        /// Rewrites the visible text and the matching tags of an existing slide for whichever parts
        /// are supplied. A null question or array, or int.MinValue for the weight, leaves that part
        /// untouched. Always returns true; failures other than a missing weight shape propagate to
        /// the caller.
        /// </summary>
        private bool updateSlideTextAndTag(PowerPointSlide selectedSlide, String quest, int weight, String[] answers, bool[] rights, int[] weights)
        {

            // The question goes both into the slide text and into a tag. getQuestion reads the
            // text first and falls back to the tag.
            if (quest != null)
            {
                selectedSlide.setPageText(QUESTIONTAG, quest);
                selectedSlide.Tags.Add(QUESTIONTAG, quest);
            }

            // int.MinValue acts as "no weight given", so every other int, including 0 and negative
            // values, is stored.
            if (weight != int.MinValue)
            {
                selectedSlide.Tags.Add(QUESTIONWEIGHTTAG, Convert.ToString(weight));
            }

            if (answers != null)
            {
                selectedSlide.Tags.Add(ANSWERNUMBERTAG, Convert.ToString(answers.Length));
                // In keep-bullet mode all answers are written as lines of a single shape named
                // ANSWERTAG. No numbered answer tags are written in that case, only the count
                // above.
                if (selectedSlide.Tags[SLIDEKEEPBULLET].Equals("Yes"))
                {
                    PowerPointShape objShape = selectedSlide.Shapes[ANSWERTAG];
                    objShape.setText(answers);
                }
                else
                {
                    for (int i = 0; i < answers.Length; i++)
                    {
                        Trace.WriteLine(">> ANSWERTAG + (i + 1) " + ANSWERTAG + (i + 1) + ">>" + answers[i]);
                        // In the normal mode, answer n goes into the shape and tag named
                        // ANSWERTAG+n, numbered from 1.
                        selectedSlide.setPageText(ANSWERTAG + (i + 1), answers[i]);
                        selectedSlide.Tags.Add(ANSWERTAG + (i + 1), answers[i]);
                    }
                    if (answers.Length > 0)
                    {
                        // On an SMS slide of type "SMSSlide1", the first answer also becomes the
                        // SMS right answer. Only a non-empty answer list reaches this point.
                        if (selectedSlide.Tags[SLIDETYPETAG].Equals("SMSSlide1"))
                        {
                            selectedSlide.Tags.Add(PROPSMSRIGHTANSWER, answers[0]);
                        }
                    }
                }
            }

            if (rights != null)
            {
                for (int i = 0; i < rights.Length; i++)
                    selectedSlide.Tags.Add(RIGHTTAG + (i + 1), Convert.ToString(rights[i]));
            }

            // Weights follow the same double storage as in addTag: a numbered slide tag, plus a
            // plain WEIGHTTAG on the matching answer shape when that shape can be found.
            if (weights != null)
            {
                for (int i = 0; i < weights.Length; i++)
                {
                    selectedSlide.Tags.Add(WEIGHTTAG + (i + 1), Convert.ToString(weights[i]));
                    try
                    {
                        PowerPointShape objShape = selectedSlide.Shapes[ANSWERTAG + (i + 1)];
                        objShape.Tags.Add(WEIGHTTAG, Convert.ToString(weights[i]));
                        continue;

                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Returns the question of the show or edited slide: the slide text first, then the
        /// question tag when the text is null or empty. If there is no slide at all, the call on a
        /// null slide throws inside the try and the result is "".
        /// </summary>
        public string getQuestion()
        {
            PowerPointSlide objSlide = pptMgr.GetShowSlide();

            if (objSlide == null)
            {
                objSlide = pptMgr.GetCurrentSlide();
            }

            try
            {
                string q = objSlide.getPageText(QUESTIONTAG);
                if (q == null || q.Equals(""))
                {
                    q = objSlide.Tags[QUESTIONTAG];
                }
                return q;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(">> getQuestion() " + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// Returns the stored question weight, or 1 when reading or converting it throws. This
        /// includes the case of no slide. Convert.ToInt32 turns a null string into 0, while an
        /// empty or non-numeric string throws and so gives 1.
        /// </summary>
        public int getWeight()
        {
            PowerPointSlide objSlide = pptMgr.GetShowSlide();

            if (objSlide == null)
            {
                objSlide = pptMgr.GetCurrentSlide();
            }

            try
            {
                string w = objSlide.Tags[QUESTIONWEIGHTTAG];
                return Convert.ToInt32(w);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(">> getWeight() " + ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Returns the digit count stored by addTag or setProperty, or -1 when there is no slide or
        /// the value cannot be converted.
        /// </summary>
        public int getDigitsNumber()
        {
            PowerPointSlide objSlide = pptMgr.GetShowSlide();

            if (objSlide == null)
            {
                objSlide = pptMgr.GetCurrentSlide();
            }

            try
            {
                return Convert.ToInt32(objSlide.Tags[SLIDEDIGITSTAG]);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(">> getDigitsNumber() " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Works out how many answers the current slide has, trying several sources in order: a
        /// keep-bullet list, slide types with their own count, the stored answer count, and finally
        /// a count of the answer tags. Any exception gives -1.
        /// </summary>
        public int getAnswerNumber()
        {
            PowerPointSlide objSlide = pptMgr.GetShowSlide();

            if (objSlide == null)
            {
                objSlide = pptMgr.GetCurrentSlide();
            }

            try
            {
                int i = 0;

                // In keep-bullet mode, a single potential answer entry is split on ';' into at
                // most 20 parts and the result is capped at 10. For example, "A;B;C" gives 3 and
                // twelve items give 10. If there is not exactly one entry, the code goes on to the
                // checks below.
                if (objSlide.Tags[SLIDEKEEPBULLET].Equals("Yes"))
                {
                    ArrayList answerList = extractPotentialAnswerList();
                    if (answerList != null && answerList.Count == 1)
                    {
                        string[] tmp = ((string)answerList[0]).Split(new Char[] { ';' }, 20);
                        if (tmp.Length > 10)
                        {
                            return 10;
                        }
                        else
                        {
                            return tmp.Length;
                        }
                    }
                }
                // Delegate slides count their delegate answers rather than using any answer tag.
                if (objSlide.Tags[SLIDETYPETAG].Equals("Delegate"))
                {
                    return this.getDelegateAnswers(objSlide).Length;
                }
                else if (objSlide.Tags[SLIDETYPETAG].Equals("ScoreHisto"))
                {
                    // Score histogram slides use their SCORENUM tag when it is non-empty.
                    // Otherwise they fall through to the stored answer count.
                    string scoreTmp = objSlide.Tags["SCORENUM"];
                    if (scoreTmp != null && !scoreTmp.Equals(""))
                    {
                        i = Convert.ToInt32(scoreTmp);
                        return i;
                    }
                }
                else if (objSlide.Tags[SLIDETYPETAG].Equals("SliderScoreDemo"))
                {
                    // Slider demo slides use the helper's count only when it is positive. Zero or
                    // less falls through to the stored answer count.
                    i = this.getSliderDemoAnswers(objSlide);
                    if (i > 0)
                    {
                        return i;
                    }
                }
                // The count written by addTag or updateSlideTextAndTag wins over the tag scan
                // below.
                string tmpStr = objSlide.Tags[ANSWERNUMBERTAG];
                if (tmpStr != null && !tmpStr.Equals(""))
                {
                    i = Convert.ToInt32(tmpStr);
                    return i;
                }
                string tag;
                // Last resort: reads the tags keyed "1" to Tags.Count and counts the values that
                // start with ANSWERTAG. An exception here, like one anywhere else in the method,
                // makes the result -1.
                for (int j = 0; j < objSlide.Tags.Count; j++)
                {
                    tag = objSlide.Tags[Convert.ToString(j + 1)];
                    if (tag.StartsWith(ANSWERTAG))
                        i++;
                }
                return i;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(">> getAnswerNumber() " + ex.Message);
                return -1;
            }
        }
    }
}
