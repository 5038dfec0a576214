/*
 * Manages named shapes on PowerPoint slides that show voting results, and builds and refreshes
 * risk-assessment and scoring slides. GetShape maps a RendererShapeName to a fixed shape name and
 * returns null when the shape is absent; the public visibility, delete and contains helpers build
 * on that null test. createRiskSlide inserts a slide and hands it to the single, multi or list
 * builder chosen by the code, and the update methods later add or remove answer rows to match a
 * new answer count. showScores reads the slide-type tag written at creation and sends the score
 * arrays to the matching update routine. Answer shapes are named ANSWERTAG plus a one-based index,
 * and the create, update and delete paths must keep that naming in step.
 */
using System;
using System.Diagnostics;
using System.Collections;
using PowerPointMgrInterface;
using JaldaDex;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl
    {
        /// <summary>
        /// Returns the shape on selectedSlide that stands for name, or null. index matters only for
        /// CALLABEL and CALCULATIONCOLOR, where it is appended to the base name; a null slide
        /// throws inside the try and so also gives null.
        /// </summary>
        private PowerPointShape GetShape(PowerPointSlide selectedSlide, RendererShapeName name, int index)
        {
            try
            {
                PowerPointShape foundShape = null;
                // The enum is mapped to a fixed shape name. An unknown name, or CALLABEL or
                // CALCULATIONCOLOR with index -1, yields null. A lookup that throws, for example on a
                // missing name, is traced and also yields null, so callers only test for null.
                if (name == RendererShapeName.AVERAGE)
                {
                    foundShape = selectedSlide.Shapes[AVERAGETAG];
                }
                else if (name == RendererShapeName.VARIANCE)
                {
                    foundShape = selectedSlide.Shapes[VARIANCETAG];
                }
                else if (name == RendererShapeName.STANDARDDEVIATION)
                {
                    foundShape = selectedSlide.Shapes[STDDEVIATIONTAG];
                }
                else if (name == RendererShapeName.CORRECTNUMBER)
                {
                    foundShape = selectedSlide.Shapes[CORRECTNUMTAG];
                }
                else if (name == RendererShapeName.CORRECTPERCENT)
                {
                    foundShape = selectedSlide.Shapes[CORRECTPERCENTTAG];
                }
                else if (name == RendererShapeName.NONVOTEPERCENT)
                {
                    foundShape = selectedSlide.Shapes[NOVOTEPERCENTTAG];
                }
                else if (name == RendererShapeName.NONVOTENUMBER)
                {
                    foundShape = selectedSlide.Shapes[NOVOTENUMBERTAG];
                }
                else if (name == RendererShapeName.QUESTIONSCORE)
                {
                    foundShape = selectedSlide.Shapes[QUESTIONSCORETAG];
                }
                else if (name == RendererShapeName.RIGHTANSWER)
                {
                    foundShape = selectedSlide.Shapes[RIGHTANSWERTAG];
                }
                else if (name == RendererShapeName.RECEIVEDVOTES)
                {
                    foundShape = selectedSlide.Shapes[RECEIVEDVOTESTAG];
                }
                else if (name == RendererShapeName.CALLABEL)
                {
                    // index is concatenated as text, so index 3 looks up CALNUMTAG followed by
                    // "3"; -1 means no indexed shape and leaves the result null.
                    if (index != -1)
                        foundShape = selectedSlide.Shapes[CALNUMTAG + index];
                }
                else if (name == RendererShapeName.CALCULATIONCOLOR)
                {
                    if (index != -1)
                        foundShape = selectedSlide.Shapes[CALCOLORTAG + index];
                }
                else if (name == RendererShapeName.RIGHTANSWERCIRCLE)
                {
                    foundShape = selectedSlide.Shapes[RIGHTANSWERCIRCLETAG];
                }
                else if (name == RendererShapeName.RIGHTANSWERCHECKBOX)
                {
                    foundShape = selectedSlide.Shapes[RIGHTANSWERCHECKBOXTAG];
                }
                else if (name == RendererShapeName.CRITERIALABEL)
                {
                    foundShape = selectedSlide.Shapes[CRITERIALABELTAG];
                }
                else if (name == RendererShapeName.PERMANENTBOX)
                {
                    foundShape = selectedSlide.Shapes[PERMANENTBOXTAG];
                }
                else if (name == RendererShapeName.VOTESTATUS)
                {
                    foundShape = selectedSlide.Shapes[VOTESTATUSTAG];
                }
                else if (name == RendererShapeName.AUCTIONRESULT)
                {
                    foundShape = selectedSlide.Shapes[AUCTIONRESULTNAME];
                }
                else if (name == RendererShapeName.AUCTIONVALUE)
                {
                    foundShape = selectedSlide.Shapes[AUCTIONVALUENAME];
                }
                else if (name == RendererShapeName.AUCTIONHCB)
                {
                    foundShape = selectedSlide.Shapes[AUCTIONHCBNAME];
                }
                else if (name == RendererShapeName.RISKIMPACT)
                {
                    foundShape = selectedSlide.Shapes[IMPACTAVERAGETAG];
                }
                else if (name == RendererShapeName.RISKPROBABILITY)
                {
                    foundShape = selectedSlide.Shapes[PROBABILITYAVERAGETAG];
                }
                else if (name == RendererShapeName.RISKCONTROL)
                {
                    foundShape = selectedSlide.Shapes[CONTROLAVERAGETAG];
                }
                else if (name == RendererShapeName.TOTALRISK)
                {
                    foundShape = selectedSlide.Shapes[TOTALTAG];
                }
                else if (name == RendererShapeName.TIMESTAMPCOUNTER)
                {
                    foundShape = selectedSlide.Shapes[TIMESTAMPCOUNTERTAG];
                }
                else if (name == RendererShapeName.NONRESPTABLE)
                {
                    foundShape = selectedSlide.Shapes[notRespondName];
                }
                else if (name == RendererShapeName.TIMER)
                {
                    foundShape = selectedSlide.Shapes[timerName];
                }
                else if (name == RendererShapeName.COUNTER)
                {
                    foundShape = selectedSlide.Shapes[counterName];
                }
                else if (name == RendererShapeName.HARDWARECOUNTER)
                {
                    foundShape = selectedSlide.Shapes[hardwareCounterName];
                }
                else if (name == RendererShapeName.BYOPADCOUNTER)
                {
                    foundShape = selectedSlide.Shapes[byopadCounterName];
                }
                else if (name == RendererShapeName.MSGRAPH)
                {
                    // The chart shape is found by the literal name "MSGraph", the same literal
                    // SetShapeVisible compares against to choose its graph-specific branch.
                    foundShape = selectedSlide.Shapes["MSGraph"];
                }
                else if (name == RendererShapeName.YESNOABSYESPERCENT)
                {
                    foundShape = selectedSlide.Shapes[YESNOABSYESPERCENTTAG];
                }
                else if (name == RendererShapeName.YESNOABSNOPERCENT)
                {
                    foundShape = selectedSlide.Shapes[YESNOABSNOPERCENTTAG];
                }
                else if (name == RendererShapeName.YESNOABSAPPROVED)
                {
                    foundShape = selectedSlide.Shapes[YESNOABSAPPROVEDTAG];
                }
                else if (name == RendererShapeName.YESNOABSNOTAPPROVED)
                {
                    foundShape = selectedSlide.Shapes[YESNOABSNOTAPPROVEDTAG];
                }
                // Every lookup is traced, including those that found nothing, so null results also
                // appear in the log.
                System.Diagnostics.Trace.WriteLine("Find shape ??? " + name + " " + foundShape);
                return foundShape;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Get shape " + name + " " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Deletes the shape for name and index when the two-argument GetShape finds one, else
        /// returns false; a second call for an already deleted shape therefore returns false.
        /// </summary>
        public bool deleteShape(RendererShapeName name, int index)
        {
            PowerPointShape s = GetShape(name, index);
            if (s != null)
            {
                s.Delete();
                return true;
            }
            return false;
        }
        /// <summary>
        /// True exactly when the lookup returns a shape; any lookup failure counts as absent,
        /// because GetShape turns exceptions into null.
        /// </summary>
        public bool containsShape(RendererShapeName name, int index)
        {
            PowerPointShape s = GetShape(name, index);
            if (s != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports whether a result shape is visible. The show slide is preferred and the edit
        /// slide is the fallback; with neither, false is returned before any lookup.
        /// </summary>
        public bool IsShapeVisible(RendererShapeName name, int index)
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            Trace.WriteLine("IsShapeVisible  " + selectedSlide);
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            Trace.WriteLine("IsShapeVisible  2 " + selectedSlide);
            if (selectedSlide == null)
            {
                return false;
            }
            // The shape itself is found through the two-argument GetShape overload; selectedSlide
            // is used here only for the bar fallback below.
            PowerPointShape s = GetShape(name, index);
            if (s != null)
            {
                return s.Visible;
            }
            // A slide with no MSGraph shape may draw its chart as separate bars, so visibility is
            // then read from the bars, numbered from 1.
            if (name == RendererShapeName.MSGRAPH)
            {
                Trace.WriteLine("IsShapeVisible  3 " + selectedSlide);
                int answerNum = getAnswerNumber();
                for (int i = 0; i < answerNum; i++)
                {
                    try
                    {
                        // Returns on the first bar whose check does not throw: with three answers
                        // the result comes from bar 1 unless that check fails, then bar 2, and so
                        // on. If every check throws, false is returned.
                        return isBarVisible(selectedSlide, null, i + 1);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(">> setBarVisible " + e.Message);
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Picks the show slide, or else the current edit slide, and hands off to the private
        /// overload; returns false when no slide is open.
        /// </summary>
        public bool SetShapeVisible(RendererShapeName name, int index, bool visible)
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null)
            {
                return false;
            }
            return SetShapeVisible(selectedSlide, name, index, visible);
        }

        /// <summary>
        /// Sets the visibility of one result shape on selectedSlide. Returns true when a shape was
        /// found and changed, or when name is MSGRAPH and the bar fallback ran; returns false when
        /// nothing matched.
        /// </summary>
        private bool SetShapeVisible(PowerPointSlide selectedSlide, RendererShapeName name, int index, bool visible)
        {
            PowerPointShape s = GetShape(selectedSlide, name, index);
            if (s != null)
            {
                // The name test is made on the shape that was found, so the graph branch runs only
                // when the MSGRAPH lookup succeeded.
                if (s.Name.Equals("MSGraph"))
                {
                    Trace.WriteLine("Graph visible ? " + visible);
                    s.Visible = visible;
                    // Only when pptMgr reports a version string starting with "12" and the graph
                    // is being shown is the LABELTAG shape's text written back unchanged with size
                    // -1. A missing label or any error there is ignored, so the graph change still
                    // counts.
                    if (pptMgr.Version.StartsWith("12"))
                    {
                        if (visible)
                        {
                            PowerPointShape r = null;
                            try
                            {
                                r = selectedSlide.Shapes[LABELTAG];
                                if (r != null)
                                    r.setText(r.getText(), -1, false);
                            }
                            catch (Exception re)
                            {

                            }
                        }
                    }
                System.Diagnostics.Trace.WriteLine("Graph size " + s.Width + s.Height);
                }
                else
                {
                    s.Visible = visible;
                }

                return true;
            }
            // No single chart shape exists, so each bar from 1 to answerNum is set separately. A
            // bar that throws is traced and skipped, and true is returned even if every bar
            // failed.
            if (name == RendererShapeName.MSGRAPH)
            {
                int answerNum = getAnswerNumber();
                System.Diagnostics.Trace.WriteLine("SetShapeVisible  3 " + answerNum);
                for (int i = 0; i < answerNum; i++)
                {
                    try
                    {
                        setBarVisible(selectedSlide, null, i + 1, visible);
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(">> setBarVisible " + e.Message);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows or hides the nine standard result shapes, each with index -1. Shapes missing from
        /// the slide are skipped, because the boolean results are not checked.
        /// </summary>
        public void setResultShapesVisible(bool visible)
        {
            SetShapeVisible(RendererShapeName.AVERAGE, -1, visible);
            SetShapeVisible(RendererShapeName.VARIANCE, -1, visible);
            SetShapeVisible(RendererShapeName.STANDARDDEVIATION, -1, visible);
            SetShapeVisible(RendererShapeName.CORRECTPERCENT, -1, visible);
            SetShapeVisible(RendererShapeName.CORRECTNUMBER, -1, visible);
            SetShapeVisible(RendererShapeName.NONVOTEPERCENT, -1, visible);
            SetShapeVisible(RendererShapeName.NONVOTENUMBER, -1, visible);
            SetShapeVisible(RendererShapeName.RIGHTANSWER, -1, visible);
            SetShapeVisible(RendererShapeName.RECEIVEDVOTES, -1, visible);
        }

        /// <summary>
        /// Inserts a slide from template, then fills it according to code. A null from insertSlide
        /// stops everything with false; an unrecognised code leaves the inserted slide empty and
        /// returns false.
        /// </summary>
        private bool createRiskSlide(string code, string quest, int digits, string[] answers, bool[] rights, int[] weights, String template)
        {
            PowerPointSlide slide = insertSlide(template);
            if (slide == null)
            {
                return false;
            }

            bool ready = false;
            // RiskSingle1, RiskSingle2 and RiskSingle3 share one builder; the code is passed on so
            // createRiskBasicSlide can highlight impact, probability or control respectively.
            switch (code)
            {
                case "RiskMulti":
                    ready = createRiskMultiSlide(slide, code, quest, digits, answers, rights, weights, template);
                    break;
                case "RiskSingle1":
                case "RiskSingle2":
                case "RiskSingle3":
                    ready = createRiskSingleSlide(slide, code, quest, digits, answers, rights, weights, template);
                    break;
                case "RiskList":
                    ready = createRiskListSlide(slide, code, quest, digits, answers, rights, weights, template);
                    break;
            }

            return ready;
        }
        /// <summary>
        /// Builds a single-dimension risk slide: the shared header and total row, then one answer
        /// text box and one bar per answer, then bar animation. Returns false if the header fails
        /// or any step throws.
        /// </summary>
        private bool createRiskSingleSlide(PowerPointSlide selectedSlide, string code, string quest, int digits, string[] answers, bool[] rights, int[] weights, String template)
        {
            PowerPointShape TheShape = null;
            // createRiskBasicSlide draws on pptMgr's current slide, not on the selectedSlide
            // parameter.
            bool ready = createRiskBasicSlide(code, quest);
            if (!ready)
                return ready;

            try
            {
                // The 280-point band starting at y=200 is split evenly. With four answers height
                // is 70: answer i's text box sits at 200+70i-4 with height 35, and its bar fills
                // the lower half at 235+70i. Zero answers divide by zero, and the catch turns that
                // into false.
                int height = 280 / answers.Length;
                for (int i = 0; i < answers.Length; i++)
                {
                    TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 200 + i * height - 4, 500, height / 2);
                    TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                    TheShape.Name = ANSWERTAG + (i + 1);
                    TheShape.setTextAlignLeft();
                    // Bars are named by their one-based number, the same number
                    // updateRiskSingleSlide uses to find bar groups or bar parts when rows are
                    // removed.
                    addBar("" + (i + 1), null, 60, 200 + height / 2 + i * height, 500, height / 2);
                }
                addAnimationSettingsForBars(selectedSlide, answers, 1);
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the three-column risk slide: each answer appears three times, under the impact,
        /// probability and control headers at x 90, 270 and 450. The header result is ignored and
        /// nothing here is caught, so exceptions, including division by zero on an empty answers
        /// array, reach the caller.
        /// </summary>
        private bool createRiskMultiSlide(PowerPointSlide selectedSlide, string code, string quest, int digits, string[] answers, bool[] rights, int[] weights, String template)
        {
            createRiskBasicSlide(code, quest);

            PowerPointShape TheShape = null;

            // Each row fills a full height slot: three answers give height 93 (integer division of
            // 280), with rows at 200, 293 and 386.
            int height = 280 / answers.Length;
            for (int i = 0; i < answers.Length; i++)
            {
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(90, 200 + i * height, 170, height);
                TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                TheShape.Name = ANSWERTAG + (i + 1);
                TheShape.setTextAlignLeft();
            }
            for (int i = 0; i < answers.Length; i++)
            {
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(270, 200 + i * height, 170, height);
                TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                // The second and third columns reuse the first column's name followed by
                // MULTIRISKTAG and "1" or "2", which updateRiskMultiSlide relies on when deleting
                // rows.
                TheShape.Name = ANSWERTAG + (i + 1) + MULTIRISKTAG + "1";
                TheShape.setTextAlignLeft();
            }
            for (int i = 0; i < answers.Length; i++)
            {
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(450, 200 + i * height, 170, height);
                TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                TheShape.Name = ANSWERTAG + (i + 1) + MULTIRISKTAG + "2";
                TheShape.setTextAlignLeft();
            }
            return true;
        }

        /// <summary>
        /// Builds a two-column list, with risk names on the left and their value boxes on the
        /// right. Unlike the other risk layouts, it adds no header or total row. An empty answers
        /// array returns false before anything is added.
        /// </summary>
        private bool createRiskListSlide(PowerPointSlide selectedSlide, string code, string quest, int digits, string[] answers, bool[] rights, int[] weights, String template)
        {
            if (answers.Length < 1)
                return false;
            // RISKNUM stores the row count; updateRiskListSlide and resetRiskListSlide read it to
            // know how many Risk/Value pairs to visit.
            selectedSlide.Tags.Add("RISKNUM", Convert.ToString((answers.Length)));
            PowerPointShape TheShape = null;
            // The 450 points below y=50 are shared out; three risks give height 150 and rows at
            // 50, 200 and 350.
            int height = 450 / answers.Length;
            for (int i = 0; i < answers.Length; i++)
            {
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 50 + height * i, 200, height);
                TheShape.setText(answers[i], 24, true);
                TheShape.Name = "Risk" + (i + 1);
                TheShape.setTextAlignLeft();

                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(350, 50 + height * i, 200, height);
                // The value box starts as "Value n" and is replaced by a score or "-" when scores
                // are shown or reset.
                TheShape.setText("Value " + (i + 1), 24, true);
                TheShape.Name = "Value" + (i + 1);
                TheShape.setTextAlignRight();
            }
            return true;
        }

        /// <summary>
        /// Brings a single risk slide to the length of answers. getAnswerNumber gives the current
        /// row count; surplus rows are removed from the highest number downward, and missing rows
        /// are appended with the same geometry as createRiskSingleSlide.
        /// </summary>
        private bool updateRiskSingleSlide(PowerPointSlide selectedSlide, string[] answers)
        {
            PowerPointShape TheShape = null;

            if (getAnswerNumber() > answers.Length)
            {
                // With five rows and three answers, this removes rows 5 and 4. Each row's removal
                // sits in its own try, so a failed delete skips the rest of that row but not the
                // other rows.
                for (int i = getAnswerNumber(); i > answers.Length; i--)
                {
                    try
                    {
                        deleteShape(selectedSlide, ANSWERTAG + i);
                        selectedSlide.Tags.Delete(ANSWERTAG + i);
                        // A bar may exist as one group or as three loose shapes; when no group
                        // named bargroup plus the number is found, the bar, its value and its name
                        // are removed one by one.
                        if (!deleteShape(selectedSlide, "bargroup" + i))
                        {
                            deleteShape(selectedSlide, "bar" + i);
                            deleteShape(selectedSlide, "bar" + i + "-value");
                            deleteShape(selectedSlide, "bar" + i + "-name");
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            else
            {
                // height is computed from the new count, so going from two rows to four adds rows
                // 3 and 4 at 200+70i, while rows 1 and 2 keep the positions they already had.
                // Equal counts add no rows but still reapply the bar animation.
                int height = 280 / answers.Length;
                for (int i = getAnswerNumber(); i < answers.Length; i++)
                {
                    TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60f, 200 + i * height, 500f, height / 2);
                    TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                    TheShape.Name = ANSWERTAG + (i + 1);
                    TheShape.setTextAlignLeft();
                    addBar("" + (i + 1), null, 60, 200 + height / 2 + i * height, 500, height / 2);
                }
                // Animation is set up again over all answers after the new bars are added.
                addAnimationSettingsForBars(selectedSlide, answers, 1);
            }
            return true;
        }

        /// <summary>
        /// Follows the same resize rule as updateRiskSingleSlide, applied to all three columns and
        /// without bars or animation.
        /// </summary>
        private bool updateRiskMultiSlide(PowerPointSlide selectedSlide, string[] answers)
        {
            PowerPointShape TheShape = null;

            if (getAnswerNumber() > answers.Length)
            {
                // The boxes of all three columns, and the ANSWERTAG+n tag, are removed here.
                for (int i = getAnswerNumber(); i > answers.Length; i--)
                {
                    try
                    {
                        deleteShape(selectedSlide, ANSWERTAG + i);
                        selectedSlide.Tags.Delete(ANSWERTAG + i);
                        deleteShape(selectedSlide, ANSWERTAG + i + MULTIRISKTAG + "1");
                        deleteShape(selectedSlide, ANSWERTAG + i + MULTIRISKTAG + "2");
                    }
                    catch (Exception e)
                    {
                    }
                }
            }
            else
            {
                // All three loops start at the old row count, so each column gets only the new
                // rows, with the geometry of createRiskMultiSlide.
                int height = 280 / answers.Length;
                for (int i = getAnswerNumber(); i < answers.Length; i++)
                {
                    TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(90, 200 + i * height, 170, height);
                    TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                    TheShape.Name = ANSWERTAG + (i + 1);
                    TheShape.setTextAlignLeft();
                }
                for (int i = getAnswerNumber(); i < answers.Length; i++)
                {
                    TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(270, 200 + i * height, 170, height);
                    TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                    TheShape.Name = ANSWERTAG + (i + 1) + MULTIRISKTAG + "1";
                    TheShape.setTextAlignLeft();
                }
                for (int i = getAnswerNumber(); i < answers.Length; i++)
                {
                    TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(450, 200 + i * height, 170, height);
                    TheShape.setText((i + 1) + ": " + answers[i], 18, true);
                    TheShape.Name = ANSWERTAG + (i + 1) + MULTIRISKTAG + "2";
                    TheShape.setTextAlignLeft();
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the shared risk header and total row to pptMgr's current slide. Returns false when
        /// there is no current slide or when any shape call throws; shapes added before the error
        /// stay on the slide.
        /// </summary>
        private bool createRiskBasicSlide(string code, string quest)
        {
            PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null)
            {
                return false;
            }
            try
            {
                PowerPointShape TheShape = null;
                // The question title is optional; a null quest leaves it out while the rest is
                // still built.
                if (quest != null)
                {
                    TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60f, 50f, 600f, 50f);
                    TheShape.setText(quest, 36, true);
                    TheShape.setTextAlignCenter();
                    TheShape.Name = QUESTIONTAG;
                }

                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(90f, 130f, 160f, 40f);
                TheShape.setText(IMPACTLABEL, 24, true);
                TheShape.setTextAlignCenter();
                TheShape.Name = IMPACTTAG;
                // Exactly one header gets the riskHighlight fill, chosen by the code; RiskMulti
                // and any other code highlight none.
                if (code.Equals("RiskSingle1"))
                {
                    TheShape.SetBackgroundColor(riskHighlight);
                    TheShape.FillVisible = true;
                }
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(270f, 130f, 160f, 40f);
                TheShape.setText(PROBABILITYLABEL, 24, true);
                TheShape.setTextAlignCenter();
                TheShape.Name = PROBABILITYTAG;
                if (code.Equals("RiskSingle2"))
                {
                    TheShape.SetBackgroundColor(riskHighlight);
                    TheShape.FillVisible = true;
                }
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(450, 130, 160, 40);
                TheShape.setText(CONTROLLABEL, 24, true);
                TheShape.setTextAlignCenter();
                TheShape.Name = CONTROLTAG;
                if (code.Equals("RiskSingle3"))
                {
                    TheShape.SetBackgroundColor(riskHighlight);
                    TheShape.FillVisible = true;
                }
                // The bottom row reads impact average + probability average - control average =
                // total. The operator boxes are unnamed, while the averages and the total carry
                // the names GetShape maps to RISKIMPACT, RISKPROBABILITY, RISKCONTROL and
                // TOTALRISK.
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 494, 100, 28);
                TheShape.setText(AVERAGELABEL, 18, true);
                TheShape.setTextAlignLeft();
                TheShape.Name = IMPACTAVERAGETAG;
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(190, 490, 40, 36);
                TheShape.setText("+", 24, true);
                TheShape.setTextAlignCenter();
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(240, 494, 100, 28);
                TheShape.setText(AVERAGELABEL, 18, true);
                TheShape.setTextAlignLeft();
                TheShape.Name = PROBABILITYAVERAGETAG;
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(337, 490, 40, 36);
                TheShape.setText("-", 24, true);
                TheShape.setTextAlignCenter();
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(380, 494, 100, 28);
                TheShape.setText(AVERAGELABEL, 18, true);
                TheShape.setTextAlignLeft();
                TheShape.Name = CONTROLAVERAGETAG;
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(480, 494, 80, 36);
                TheShape.setText("=", 24, true);
                TheShape.setTextAlignCenter();
                TheShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(560, 494, 100, 28);
                // "##" holds the place of the total until a value is written through TOTALRISK.
                TheShape.setText("##", 18, true);
                TheShape.setTextAlignLeft();
                TheShape.Name = TOTALTAG;
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes risk names and scores into the Risk and Value boxes for as many rows as RISKNUM
        /// records, and returns true once the loop ends.
        /// </summary>
        private bool updateRiskListSlide(PowerPointSlide selectedSlide, string[] risks, double[] scores)
        {
            int length = Convert.ToInt32(selectedSlide.Tags["RISKNUM"]);
            for (int i = 0; i < length; i++)
            {
                PowerPointShape TheShape = null;
                try
                {
                    TheShape = selectedSlide.Shapes["Risk" + (i + 1)];
                    TheShape.setText(risks[i], -1, true);
                }
                catch (Exception e)
                {
                    // A missing Risk box, or a risks array shorter than RISKNUM, throws here and
                    // is traced; the Value box of the same row is still tried.
                    Trace.WriteLine(">> " + e.Message);
                }
                try
                {
                    // Each lookup sits in its own try, so a failed lookup is only traced and the
                    // loop goes on.
                    TheShape = selectedSlide.Shapes["Value" + (i + 1)];
                    // A score of exactly 1 is shown as "-"; any other value goes through
                    // Convert.ToString in the current culture, so 2.5 shows as "2.5" under an
                    // invariant-style culture and 0 shows as "0".
                    if (scores[i] != 1)
                    {
                        TheShape.setText(Convert.ToString(scores[i]), -1, true);
                    }
                    else
                    {
                        TheShape.setText("-", -1, true);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> " + e.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes "0" into the three average boxes and the total through setShape, passing -1 for
        /// both trailing arguments.
        /// </summary>
        private void resetRiskAverages()
        {
            setShape(RendererShapeName.RISKIMPACT, "0", -1, -1);
            setShape(RendererShapeName.RISKPROBABILITY, "0", -1, -1);
            setShape(RendererShapeName.RISKCONTROL, "0", -1, -1);
            setShape(RendererShapeName.TOTALRISK, "0", -1, -1);
        }
        /// <summary>
        /// Puts "-" into every Value box counted by RISKNUM and leaves the risk names as they are;
        /// a missing box is traced and skipped.
        /// </summary>
        private void resetRiskListSlide(PowerPointSlide selectedSlide)
        {
            int length = Convert.ToInt32(selectedSlide.Tags["RISKNUM"]);
            for (int i = 0; i < length; i++)
            {
                PowerPointShape TheShape = null;
                try
                {
                    TheShape = selectedSlide.Shapes["Value" + (i + 1)];
                    TheShape.setText("-", -1, true);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> " + e.Message);
                }
            }
        }

        /// <summary>
        /// Creates the scoring slide named by code. A scoreNumber below 1 is raised to 1. After the
        /// builder runs, the slide that is then current is tagged with code even when the builder
        /// returned false or code matched no case; an exception anywhere in the try skips the
        /// remaining steps, is traced, and leaves ready at its last value.
        /// </summary>
        public bool createScoringSlide(string code, int scoreNumber, string template, string[] defaultValues)
        {
            PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null)
            {
                return false;
            }
            bool ready = false;
            if (scoreNumber < 1)
            {
                scoreNumber = 1;
            }
            try
            {
                switch (code)
                {
                    case "ScoreHit":
                    case "ScoreGroupHit":
                        ready = createScoringSlideHit(scoreNumber, template);
                        break;
                    case "ScoreBar":
                    case "ScoreHisto":
                        ready = createScoringSlideBar(code, scoreNumber, template, defaultValues);
                        break;
                    case "XYGraph":
                        ready = createMSXYGraph(scoreNumber, null, template);
                        break;
                    case "ScoreHitTime":
                        ready = createScoringSlideHitTime(scoreNumber, template);
                        break;
                    case "ScoreVoteHitTime":
                        ready = createScoringSlideVoteHitTime(scoreNumber, template);
                        break;
                    case "ScoreVoteScore":
                        ready = createScoringSlideVoteScore(scoreNumber, template);
                        break;
                    case "ScoreVoteScoreHitTime":
                        ready = createScoringSlideVoteScoreHitTime(scoreNumber, template);
                        break;
                    case "ScoreGroupAnalyse":
                        ready = createScoringSlideScoreAnalyse(scoreNumber);
                        break;
                    case "ScoreHitEdiVote":
                        ready = createScoringSlideHitEdiVote(scoreNumber, template);
                        break;
                }
                // The current slide is fetched again after the builder, so the tag lands on
                // whichever slide is current at that point, not necessarily the one checked above.
                selectedSlide = pptMgr.GetCurrentSlide();
                addTag(selectedSlide, code, null, 1, null, null, null);
            }
            catch (Exception e)
            {
                Trace.WriteLine(">> PPTCS1" + e.Message);
            }
            return ready;
        }

        // Updates scores for different slide types
        public bool showScores(string[] items, double[] scores, string[] votes, bool[] rights, int right, int nextCounter, bool multi)
        {
            // The show slide is preferred and the edit slide is the fallback; with neither, false
            // is returned before any score is processed. nextCounter is stored on the instance
            // before the dispatch.
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null)
            {
                return false;
            }
            this.nextCounter = nextCounter;
            // highScore is the largest score truncated to int, and totalScore is the sum of the
            // truncated scores: scores 2.7, 5.9 and 1 give highScore 5 and totalScore 8. If no
            // score is above 0, highScore stays 0.
            int highScore = 0;
            int totalScore = 0;
            for (int i = 0; i < scores.Length; i++)
            {
                if (scores[i] > highScore)
                {
                    highScore = (int)scores[i];
                }
                totalScore += (int)scores[i];
            }
            // When the renderer's multi-choice scoring property equals MULTICHOICESCORING_NONE,
            // highScore becomes the number of votes instead, which changes the scale passed to the
            // graph and bar updates.
            if (((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.MULTICHOICESCORING).Equals(Convert.ToString(RendererValue.MULTICHOICESCORING_NONE)))
            {
                Trace.WriteLine(" MULTICHOICESCORING " + votes.Length);
                highScore = votes.Length;
            }
            // The slide-type tag written at creation picks the update routine. The tests run in
            // order, and the SeatTable prefix is checked before the broader Seat prefix; swapping
            // them would send SeatTable slides to showSeatSlide.
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHit")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreGroupHit")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("ListProcHighscore")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiScoring")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteHitTime")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScore")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitTime")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitEdiVote")
                || selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScoreHitTime"))
            {
                return updateScoringSlideHit(selectedSlide, items, scores, votes, rights, right);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreGroupAnalyse"))
            {
                return updateScoringSlideAnalyse(selectedSlide, items, scores, votes, rights, right);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("ListProcHighscoreGraph") || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph") || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph"))
            {
                // Graph slides receive the truncated total and high score computed above.
                return updateSlideListProcGraph(selectedSlide, items, scores, totalScore, highScore);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("RiskList"))
            {
                return updateRiskListSlide(selectedSlide, items, scores);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreBar"))
            {
                // ScoreBar uses the overload that takes rights and right, while ScoreHisto below
                // uses the one without them.
                return updateScoringSlideBar(selectedSlide, items, scores, rights, right);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHisto"))
            {
                return updateScoringSlideBar(selectedSlide, items, scores);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("Bars") || selectedSlide.Tags[SLIDETYPETAG].Equals("QABH") || selectedSlide.Tags[SLIDETYPETAG].Equals("QABV"))
            {
                // Bar slides update one bar per item, numbered from 1, each with its score
                // truncated to int.
                for (int i = 0; i < items.Length; i++)
                {
                    updateSlideBar(selectedSlide, null, i + 1, (int)scores[i], totalScore, highScore, multi);
                }
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("Delegate"))
            {
                return showDelegateScoringSlide(selectedSlide, items, scores);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].StartsWith("SeatTable"))
            {
                showSeatTableVotes(items, votes, rights);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].StartsWith("Slider"))
            {
                showSliderVotes(items, votes, rights);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].StartsWith("Seat"))
            {
                return showSeatSlide(selectedSlide, items, votes, rights);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].StartsWith("Indiv"))
            {
                showVotes(items, votes, rights, nextCounter);
            }
            // Reached after the Bars, SeatTable, Slider and Indiv branches finish their work, and
            // for any slide type that matched no test.
            return false;
        }
    }
}
