/*
 * Builds voting slides (demographic, scoreboard, chart) by inserting a slide from a template,
 * adding named text boxes or a chart, and writing slide tags that later calls read back. For
 * example, updateScoringSlideHitEdiVoteTime finds rows through the SCORENUM tag and the
 * ElementN/ScoreN names that createScoringSlideHitEdiVote sets. specialUpdateMSGraph reads the
 * CURRENTBARVALUETYPETAG tag that addMSGraph writes and refills the same "MSGraph" data layout.
 * The slide type is kept as a string property and mapped to and from EdiVoteSlideType with the
 * same twelve strings in both directions. Slide-show events reset display flags and shapes, then
 * pass the event on to eventListen when one is set.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using JaldaDex;
using PowerPointMgrInterface;
using PowerPointRenderer.Properties;
namespace PowerPointRenderer
{
    public partial class PowerPointCtl
    {
        /// <summary>
        /// Returns false with nothing added when insertSlide gives no slide. Otherwise it adds two
        /// fixed choices and records them in tags: DEMONUM holds the count, and each DEMO-n holds
        /// the Name of the matching text box.
        /// </summary>
        private bool createDemographicSlideSex(String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            createDemographicText(newSlide, Resources.DemographicTextSex);

            PowerPointShape shape;

            shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(200, 300, 300, 50);
            shape.setText("1 = FEMALE", 36, true);
            shape.Name = "female";

            shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(200, 400, 300, 50);
            shape.setText("2 = MALE", 36, true);
            shape.Name = "male";

            // Each DEMO-n value must equal a shape Name set above, so renaming a shape means
            // changing its tag value too.
            newSlide.Tags.Add("DEMONUM", "2");
            newSlide.Tags.Add("DEMO-1", "female");
            newSlide.Tags.Add("DEMO-2", "male");
            return true;
        }

        /// <summary>
        /// Splits the range 0 to 100 into num age brackets, one text box per bracket, stacked over
        /// 300 points starting at y = 200. Example, num = 4: incr = 75 and nameIncr = 25, giving "1
        /// :  &lt; 25", "2 : 26 - 50", "3 : 51 - 75" and "4 :  &gt; 75" at y = 200, 275, 350 and
        /// 425. With num = 1 the single row is " &lt; 100".
        /// </summary>
        private bool createDemographicSlideAges(int num, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            createDemographicText(newSlide, Resources.DemographicTextAge);

            PowerPointShape shape;
            newSlide.Tags.Add("DEMONUM", Convert.ToString(num));

            // Integer division: num = 0 throws DivideByZeroException after the slide and its text
            // are already in place. Any remainder, such as 100 / 3 = 33, is simply dropped, so the
            // last upper bound can fall short of 100.
            int incr = 300 / num;
            int nameIncr = 100 / num;
            int prev = 0;

            for (int i = 0; i < num; i++)
            {
                // Upper bound of bracket i. prev carries the previous bound, so each middle row
                // starts one above it.
                int nextToDisplay = nameIncr * (i + 1);
                String toDisplay;
                if (i == 0)
                {
                    toDisplay = " < " + nextToDisplay;
                }
                else if (i + 1 == num)
                {
                    // The last row shows only the previous bound with ">", so its own
                    // nextToDisplay is never printed.
                    toDisplay = " > " + prev;
                }
                else
                {
                    toDisplay = (prev + 1) + " - " + nextToDisplay;
                }

                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 200 + i * incr, 300, 34);
                shape.setText(((i + 1) + " : " + toDisplay), 28, true);
                shape.Name = "DemoChoice" + (i + 1);
                if (shape.HasTextFrame)
                {
                    shape.setTextAlignLeft();
                }
                // Ties the numbered choice to its shape name the same way as the fixed demographic
                // slides.
                newSlide.Tags.Add("DEMO-" + (i + 1), "DemoChoice" + (i + 1));
                prev = nextToDisplay;

            }
            return true;
        }

        /// <summary>
        /// Lays out free-text choices as numbered rows. A null or empty entry shows "Choice n"
        /// instead. DEMONUM and the DEMO-n tags follow the same pattern as the age slide.
        /// </summary>
        private bool createDemographicSlideFree(String[] choices, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            int num = choices.Length;

            createDemographicText(newSlide, null);

            PowerPointShape shape;
            newSlide.Tags.Add("DEMONUM", Convert.ToString(num));

            // Font size shrinks by 2 for each choice above 5, down to 6. Example: 8 choices give size 22,
            // incr 40 and nameIncr 20, so rows start at y = 160, 200, 240 and so on, each 20 high.
            int size = 28;
            if (num > 5)
            {
                size = Math.Max(6, size - 2 * (num - 5));
            }

            // Rows share 320 points of height. From 21 choices on, 320 / num drops below 16, so
            // the row step is held at 16 and the font is forced to 6. The rows then run past 320
            // points, for example 30 choices span 480.
            int incr = 320 / num;
            if (incr < 16)
            {
                incr = 16;
                size = 6;
            }
            // Half the row step sets the box height, capped at 34, and the first row's extra
            // offset. Example: 4 choices give incr 80 and nameIncr 40, so boxes 34 high at y =
            // 170, 250, 330, 410.
            int nameIncr = incr / 2;
            int toSub = 0;

            for (int i = 0; i < num; i++)
            {
                // From the tenth choice on, toSub stays 16, so those boxes sit at x = 44 instead
                // of 60.
                if (i == 9)
                {
                    toSub = 16;
                }

                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(60 - toSub, 150 + nameIncr / 2 + i * incr, 300, Math.Min(34, nameIncr));
                if (choices[i] == null || choices[i].Equals(""))
                {
                    shape.setText(((i + 1) + " : Choice" + (i + 1)), size, true);
                }
                else
                {
                    shape.setText(((i + 1) + " : " + choices[i]), size, true);
                }
                shape.Name = "DemoChoice" + (i + 1);
                shape.setTextAlignLeft();
                newSlide.Tags.Add("DEMO-" + (i + 1), "DemoChoice" + (i + 1));
            }
            return true;
        }

        /// <summary>
        /// Numeric-input demographic slide: only the text and a DEMODIGIT tag holding num. No
        /// choice shapes or DEMO-n tags are created.
        /// </summary>
        private bool createDemographicSlideInput(int num, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            createDemographicText(newSlide, Resources.DemographicTextInput);

            newSlide.Tags.Add("DEMODIGIT", Convert.ToString(num));
            return true;
        }
        
        public int createEdiVoteToolbar(bool pro)
        {
            return 0;
        }

        /// <summary>
        /// Scans every slide and keeps the last one whose Name equals slideName, so with duplicate
        /// names the later slide decides. No match gives UNDEFINED, while a matching slide with no
        /// type property gives UNKNOWN through GetEdiVoteSlideTypeFromValue.
        /// </summary>
        public EdiVoteSlideType GetEdiVoteSlideType(String slideName)
        {
            PowerPointSlide[] slides = pptMgr.GetSlides();
            PowerPointSlide slide = null;
            for (int i = 0; i < slides.Length; ++i)
            {
                if (slides[i].Name.Equals(slideName))
                {
                    slide = slides[i];
                }
            }
            if (slide == null)
                return EdiVoteSlideType.UNDEFINED;

            String str = getPropertyFromSlide(slide, RendererProperty.EDIVOTESLIDETYPE);
            return GetEdiVoteSlideTypeFromValue(str);
        }
        /// <summary>
        /// Exact, case-sensitive match on the strings the EdiVoteSlideType setter writes. Null or
        /// empty gives UNKNOWN, and any other text gives UNDEFINED. Adding a type means adding it
        /// both here and in the setter.
        /// </summary>
        private EdiVoteSlideType GetEdiVoteSlideTypeFromValue(String value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return EdiVoteSlideType.UNKNOWN;
            }
            if (value.Equals("STANDARD")) return EdiVoteSlideType.STANDARD;
            if (value.Equals("GAME")) return EdiVoteSlideType.GAME;
            if (value.Equals("DEMOGRAPHIC")) return EdiVoteSlideType.DEMOGRAPHIC;
            if (value.Equals("RANKING")) return EdiVoteSlideType.RANKING;
            if (value.Equals("RATING")) return EdiVoteSlideType.RATING;
            if (value.Equals("ALPHANUMERIC")) return EdiVoteSlideType.ALPHANUMERIC;
            if (value.Equals("TEAMGAME")) return EdiVoteSlideType.TEAMGAME;
            if (value.Equals("TEXTING")) return EdiVoteSlideType.TEXTING;
            if (value.Equals("YESNOABS")) return EdiVoteSlideType.YESNOABS;
            if (value.Equals("COMPARISON")) return EdiVoteSlideType.COMPARISON;
            if (value.Equals("DELEGATE")) return EdiVoteSlideType.DELEGATE;
            if (value.Equals("BUBBLE")) return EdiVoteSlideType.BUBBLE;
            return EdiVoteSlideType.UNDEFINED;
        }

        /// <summary>
        /// Works on the property read and written through getProperty and setProperty, not on a
        /// named slide as GetEdiVoteSlideType does.
        /// </summary>
        public EdiVoteSlideType EdiVoteSlideType
        {
            get
            {
                String str = getProperty(RendererProperty.EDIVOTESLIDETYPE);

                Trace.WriteLine("Get EdiVoteSlideType" + str);
                return GetEdiVoteSlideTypeFromValue(str);
            }
            set
            {
                // Values with no branch below, such as UNKNOWN or UNDEFINED, write nothing and
                // leave the stored string as it was.
                Trace.WriteLine("Set EdiVoteSlideType" + value);

                if (value == EdiVoteSlideType.STANDARD)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "STANDARD");
                }
                else if (value == EdiVoteSlideType.GAME)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "GAME");
                }
                else if (value == EdiVoteSlideType.DEMOGRAPHIC)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "DEMOGRAPHIC");
                }
                else if (value == EdiVoteSlideType.RANKING)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "RANKING");
                }
                else if (value == EdiVoteSlideType.RATING)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "RATING");
                }
                else if (value == EdiVoteSlideType.ALPHANUMERIC)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "ALPHANUMERIC");
                }
                else if (value == EdiVoteSlideType.TEAMGAME)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "TEAMGAME");
                }
                else if (value == EdiVoteSlideType.TEXTING)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "TEXTING");
                }
                else if (value == EdiVoteSlideType.YESNOABS)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "YESNOABS");
                }
                else if (value == EdiVoteSlideType.COMPARISON)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "COMPARISON");
                }
                else if (value == EdiVoteSlideType.DELEGATE)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "DELEGATE");
                }
                else if (value == EdiVoteSlideType.BUBBLE)
                {
                    setProperty(RendererProperty.EDIVOTESLIDETYPE, "BUBBLE");
                }

            }
        }

        public void addEdiVoteButtons()
        {
        }

        /// <summary>
        /// Two actions are handled here and always return 0, with any exception from the slide-show
        /// calls swallowed. "ActiveShow" calls SlideShowActivate unless SlideShowActive returns -1.
        /// "ActivePresentation" calls SlideShowDesactivate unless it returns 0. Every other action,
        /// including null or empty, is passed to ediVoteActionListener.DoAction and its result
        /// returned.
        /// </summary>
        public int doEdiVoteAction(String action)
        {
            if (!string.IsNullOrEmpty(action))
            {
                if (action.Equals("ActiveShow"))
                {
                    try
                    {
                        if (pptMgr.SlideShowActive() != -1)
                        {
                            pptMgr.SlideShowActivate();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    return 0;
                }
                if (action.Equals("ActivePresentation"))
                {
                    try
                    {
                        if (pptMgr.SlideShowActive() != 0)
                        {
                            pptMgr.SlideShowDesactivate();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    return 0;
                }
            }
            return ediVoteActionListener.DoAction(action);
        }

        /// <summary>
        /// Resets the "MSGraph" chart's data to placeholder values for the given answers and stores
        /// each answer in an AnswerN tag. It returns false only when the shape lookup yields null.
        /// Row 1 holds category labels and row 2 the values, starting at column 2.
        /// </summary>
        private bool specialUpdateMSGraph(PowerPointSlide selectedSlide, String[] answers)
        {
            String type = selectedSlide.Tags[SLIDETYPETAG];

            PowerPointShape ppt = selectedSlide.Shapes["MSGraph"];

            if (ppt == null)
            {
                return false;
            }

            // Cleared first so the sheet holds only the cells written in the loop below.
            ChartDataSheet data = ppt.getDataSheet();

            data.Clear();
            // For this code the columns are filled in reverse: with 3 answers, answer 1 goes to
            // column 4 and answer 3 to column 2. Every other code uses column i + 2.
            if (type.Equals("QAMSHGraph"))
            {
                for (int i = 0; i < answers.Length; i++)
                {
                    selectedSlide.Tags.Add("Answer" + (i + 1), answers[i]);
                    if (type.Equals("ListProcDistri"))
                    {
                        data.Cells[1, answers.Length - i + 1] = answers[i];
                    }
                    else
                    {
                        data.Cells[1, answers.Length - i + 1] = i + 1;
                    }
                    if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
                    {
                        // 100 / answers.Length is integer division before the float divide. Every
                        // bar gets the same share: 3 answers give 33 / 100f = 0.33, and 7 give
                        // 0.14.
                        data.Cells[2, answers.Length - i + 1] = (100 / answers.Length / 100f);
                    }
                    else
                    {
                        // Number mode uses rising dummy values: 50, 100, 150, and so on.
                        data.Cells[2, answers.Length - i + 1] = (i + 1) * 50;
                    }
                }
            }
            else
            {
                for (int i = 0; i < answers.Length; i++)
                {
                    selectedSlide.Tags.Add("Answer" + (i + 1), answers[i]);
                    if (type.Equals("ListProcDistri"))
                    {
                        data.Cells[1, i + 2] = answers[i];
                    }
                    else
                    {
                        data.Cells[1, i + 2] = i + 1;
                    }
                    if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
                    {
                        data.Cells[2, i + 2] = (100 / answers.Length / 100f);
                    }
                    else
                    {
                        data.Cells[2, i + 2] = (i + 1) * 50;
                    }
                }
            }
            Trace.WriteLine("updateSlideMSGraph" + selectedSlide.Tags[CURRENTBARVALUETYPETAG]);
            // Percent labels take their decimal count from getPercentageDecimalNumber for this
            // slide, while number labels pass 0.
            if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
            {
                ppt.ApplyDataLabel(true, answers.Length, 1, getPercentageDecimalNumber(selectedSlide), false, false);
            }
            else
            {
                ppt.ApplyDataLabel(false, answers.Length, 1, 0, false, false);
            }

            ppt.UpdateChart();
            return true;
        }

        /// <summary>
        /// Adds a "Scoreboard" title, then one 38-point band per row starting at y = 150. Each band
        /// has a full-width rectangle, an "Element n" box at x = 100 and a "Score n" box at x =
        /// 400. SCORENUM records the row count. Example: 5 rows give bands at y = 150, 188, 226,
        /// 264 and 302.
        /// </summary>
        private bool createScoringSlideHitEdiVote(int scoreNumber, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));

            PowerPointShape shape;

            shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 60, 600, 45);
            shape.setText("Scoreboard", 36, true);

            int incr = 38;
            int size = getFontSize(10);
            for (int i = 0; i < scoreNumber; i++)
            {

                shape = newSlide.Shapes.AddShapeRectangle(0, 150 + incr * i, 720, incr);
                // Row index 0, the first row, takes SCOREBOARDCOLOREVEN, and colours alternate
                // from there.
                if (i % 2 == 1)
                {
                    shape.SetBackgroundColor(SCOREBOARDCOLORODD);
                }
                else
                {
                    shape.SetBackgroundColor(SCOREBOARDCOLOREVEN);
                }

                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 150 + incr * i, 250, incr);
                shape.setText("Element " + (i + 1), size, true);
                // updateScoringSlideHitEdiVoteTime finds rows by these names and by SCORENUM, so
                // they must stay in step.
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();

                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 150 + incr * i, 200, incr);
                shape.setText("Score " + (i + 1), size, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
            }
            return true;
        }

        /// <summary>
        /// For each row counted by SCORENUM, reads the keypad shown in ElementN and finds it in
        /// keypads. It then appends that keypad's time from scores, at the same index, to ScoreN.
        /// Rows with a missing shape, an unknown keypad or no usable time are skipped. It always
        /// returns true.
        /// </summary>
        private bool updateScoringSlideHitEdiVoteTime(PowerPointSlide selectedSlide, String[] keypads, double[] scores)
        {
            int max = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            for (int i = 0; i < max; i++)
            {
                PowerPointShape ppt = null;
                try
                {
                    ppt = selectedSlide.Shapes["Score" + (i + 1)];
                }
                catch (Exception e)
                {
                    // A failed lookup is only traced, and the null check below then skips the row.
                    System.Diagnostics.Trace.WriteLine(">> PPTCS7" + e.Message);
                }
                if (ppt == null)
                {
                    continue;
                }
                PowerPointShape ppt1 = null;
                try
                {
                    ppt1 = selectedSlide.Shapes["Element" + (i + 1)];
                }
                catch(Exception e1)
                {
                    System.Diagnostics.Trace.WriteLine(">> PPTCS8" + e1.Message);
                }
                
                if (ppt1 == null)
                {
                    continue;
                }
                String keypad = ppt1.getText();
                // Keeps only the text after the first ". ", so "3. 1042" becomes "1042". Text
                // without that marker is used whole.
                int index = keypad.IndexOf(". ");
                if (index != -1)
                {
                    keypad = keypad.Substring(index + 2);
                }

                int pos = findKeypadIndex(keypads, keypad);

                if (pos == -1)
                {
                    continue;
                }

                double score = scores[pos];
                // A score of zero or less, or one equal to Int32.MaxValue, adds nothing to the
                // row.
                if (score <= 0 || score == System.Int32.MaxValue)
                {
                    continue;
                }

                // The score is treated as milliseconds. Example: 125430 gives minutes 2, seconds
                // 5430 / 1000 = 5 and millisec 430, shown as "(2:05:430)".
                int minutes = (int)(score / 60000);
                int seconds = (int)((score % 60000) / 1000);
                int millisec = (int)(score % 1000);
                // The time is appended to the current text, so each further call adds another
                // bracketed time to the same row.
                ppt.setText(ppt.getText() + "   (" + minutes + ":" + seconds.ToString("00") + ":" + millisec.ToString("000") + ")", -1, true);
            }
            return true;
        }

        /// <summary>
        /// Start/stop markers without the wait marker.
        /// </summary>
        public void createEdiVoteButton(PowerPointSlide selectedSlide)
        {
            createEdiVoteButton(selectedSlide, false);
        }
        /// <summary>
        /// Replaces the hidden marker text boxes. It deletes any existing EdiVoteStart and
        /// EdiVoteStop first, and EdiVoteWait too when waitShape is set, so repeated calls do not
        /// pile up shapes. Lookup or delete errors are ignored. With waitShape false, an existing
        /// EdiVoteWait is left in place.
        /// </summary>
        public void createEdiVoteButton(PowerPointSlide selectedSlide, bool waitShape)
        {
            PowerPointShape ppt = null;

            try
            {
                ppt = selectedSlide.Shapes["EdiVoteStart"];
                if (ppt != null)
                {
                    ppt.Delete();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                ppt = selectedSlide.Shapes["EdiVoteStop"];
                if (ppt != null)
                {
                    ppt.Delete();
                }
            }
            catch (Exception)
            {
            }

            if (waitShape)
            {
                try
                {
                    ppt = selectedSlide.Shapes["EdiVoteWait"];
                    if (ppt != null)
                    {
                        ppt.Delete();
                    }
                }
                catch (Exception)
                {
                }
            }

            // Placed at y = -20 with 1-point text, above the slide's top edge. Each box gets an
            // appear effect, numbered 1, 2 and 3, that carries its "Start", "Stop" or "Wait"
            // label.
            ppt = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(200, -20, 100, 50);
            ppt.setText("EdiVoteStart", 1, false);
            ppt.Name = "EdiVoteStart";
            selectedSlide.AddAppearEffect(ppt, 1, "Start");

            ppt = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(400, -20, 100, 50);
            ppt.setText("EdiVoteStop", 1, false);
            ppt.Name = "EdiVoteStop";
            selectedSlide.AddAppearEffect(ppt, 2, "Stop");

            if (waitShape)
            {
                ppt = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(600, -20, 100, 50);
                ppt.setText("EdiVoteWait", 1, false);
                ppt.Name = "EdiVoteWait";
                selectedSlide.AddAppearEffect(ppt, 3, "Wait");
                // Adding the wait marker also sets RESUMEVISIBLE to "True".
                setProperty(RendererProperty.RESUMEVISIBLE, "True");
            }
        }

        /// <summary>
        /// Removes only the start and stop markers. An EdiVoteWait shape, if present, stays on the
        /// slide.
        /// </summary>
        public void deleteEdiVoteButton(PowerPointSlide selectedSlide)
        {
            PowerPointShape ppt = null;

            try
            {
                ppt = selectedSlide.Shapes["EdiVoteStart"];
                if (ppt != null)
                {
                    ppt.Delete();
                }
            }
            catch (Exception)
            {
            }

            try
            {
                ppt = selectedSlide.Shapes["EdiVoteStop"];
                if (ppt != null)
                {
                    ppt.Delete();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Resets autoDisplayDone and seatFirstShow, and hides the voting and lock-voting shapes.
        /// Result shapes are hidden only when a slide name is given. Dynamic elements are then
        /// shown, and the event is passed to eventListen if one is set.
        /// </summary>
        public void SlideShowNextSlide(String slideName)
        {
            this.autoDisplayDone = false;
            this.seatFirstShow = false;
            setVotingShapesVisible(false);
            SetShapeVisible(RendererShapeName.LOCKVOTINGSHAPES, -1, false);
            if (slideName != null)
            {
                setResultShapesVisible(false);
            }
            DisplayDynamicElements(true);
            if (this.eventListen != null)
            {
                this.eventListen.SlideShowNextSlide(slideName);
            }
        }

        public void SlideSelectionChanged(string slideName)
        {
            if (this.eventListen != null)
            {
                this.eventListen.SlideSelectionChanged(slideName);
            }
        }

        /// <summary>
        /// Only sets autoDisplayDone, and slideName is not read.
        /// </summary>
        public void SlideShowNextBuild(String slideName)
        {
            this.autoDisplayDone = true;
        }

        /// <summary>
        /// Inserts a ShockwaveFlash OLE object named "Flash" at the top-left of the current slide.
        /// It returns false when there is no current slide or when the object cannot be added, in
        /// which case a message box is shown first.
        /// </summary>
        public bool addFlashMovie(String path)
        {
            PowerPointSlide currentSlide = pptMgr.GetCurrentSlide();
            if (currentSlide == null)
            {
                return false;
            }
            try
            {
                PowerPointShape ppt = null;
                // Any lookup that returns without throwing, with or without a shape, ends with
                // false. Only a throwing lookup lets the insert go ahead.
                try
                {
                    ppt = currentSlide.Shapes["Flash"];
                    return false;
                }
                catch (Exception)
                {
                }
                String str = "ShockwaveFlash.ShockwaveFlash.1";
                ppt = currentSlide.Shapes.AddOLEObject(str, 0, 0, 100, 100);
                ppt.Name = "Flash";
            }
            catch (Exception)
            {
                MessageBox.Show("ShockwaveFlash Problem");
                return false;
            }
            return true;
        }

        public void playFlashMovie()
        {
        }

        public void setSpecialForceUpdate(bool b)
        {
            specialForceUpdate = b;
        }

        /// <summary>
        /// Yes/No/Abstention slide whose distribution is drawn as a chart: question, answers, the
        /// YesNoAbs info boxes and an "MSGraph" chart.
        /// </summary>
        private bool createSlideYesNoGraph(String code, String quest, String[] answers, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            addQuestion(newSlide, quest);
            createAnswerShapes(newSlide, answers, false);
            addSlideYesNoAbsInfo(newSlide);
            // Returns the chart step's result, so false means addMSGraph failed after the question
            // and answers were added.
            return addMSGraph(newSlide, code, answers);
        }

        /// <summary>
        /// Demographic slide with the question and one numbered line per choice.
        /// </summary>
        private bool createSlideDemoSliding(String quest, String[] answers, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            addQuestion(newSlide, quest);
            return createAnswerShapes(newSlide, answers, false);
        }

        /// <summary>
        /// Chart slide with an optional question, since the question is added only when quest is
        /// not null.
        /// </summary>
        private bool createSlideMSGraph(String code, String quest, String[] answers, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }

            if (quest != null)
            {
                addQuestion(newSlide, quest);
            }
            return addMSGraph(newSlide, code, answers);
        }

        /// <summary>
        /// Adds an "MSGraph" chart and sets its type and legend from code. It fills the data sheet
        /// with placeholder values, tags the slide with the bar value mode and AnswerN entries,
        /// then adds data labels, animation and, for most codes, the start/stop markers.
        /// </summary>
        private bool addMSGraph(PowerPointSlide selectedSlide, String code, String[] answers)
        {
            PowerPointShape ppt = null;
            // These four codes get a 330 by 330 chart at (300, 130). All other codes get 500 by
            // 300 at (200, 100).
            if (code.Equals("QAMSVGraph") || code.Equals("QAMSHGraph") || code.Equals("QAMSPie") || code.Equals("QAMSVGraphDemoComp"))
            {
                ppt = selectedSlide.Shapes.AddChart(300, 130, 330, 330);
            }
            else
            {
                ppt = selectedSlide.Shapes.AddChart(200, 100, 500, 300);
            }

            Trace.WriteLine("AddChart End");

            ppt.Name = "MSGraph";

            // Codes with no branch here, such as "MSGraph" or "QAMSComparisonGraph", keep the
            // chart's default type and have their legend deleted.
            if (code.Equals("QAMSHGraph"))
            {
                ppt.SetChartType(ShapeChartType.XlBarByClass);
            }
            else if (code.Equals("QAMSVGraph"))
            {
                ppt.SetChartType(ShapeChartType.XlColumnByClass);
            }
            else if (code.Equals("QAMSVGraphDemoComp"))
            {
                ppt.SetChartType(ShapeChartType.XlColumnByClass);
            }
            else if (code.Equals("ListProcDistri"))
            {
                ppt.SetChartType(ShapeChartType.XlBarClustered);
            }
            else if (code.Equals("Bubble"))
            {
                ppt.SetChartType(ShapeChartType.XlBubble);
            }
            else if (code.Equals("MSPie") || code.Equals("QAMSPie"))
            {
                ppt.SetChartType(ShapeChartType.XlPie);
            }
            else if (code.Equals("MSExplodedPie"))
            {
                ppt.SetChartType(ShapeChartType.XlPieExploded);
            }
            else
            {
                ppt.DeleteLegend();
            }

            Trace.WriteLine("SetChartType End");
            // Bubble returns here with createBubbleScores' result, so none of the legend, tag,
            // data, label or animation steps below run for it.
            if (code.Equals("Bubble"))
            {
                return createBubbleScores();
            }

            // Legend off for these three codes and on for all others. This includes codes whose
            // legend was just deleted above.
            if (code.Equals("QAMSVGraph") || code.Equals("QAMSHGraph") || code.Equals("MSGraph"))
            {
                ppt.SetLegend(false);
                Trace.WriteLine("SetLegend End");
            }
            else
            {
                ppt.SetLegend(true);
                Trace.WriteLine("SetLegend End");
            }
            ppt.SetDefaultChart();

            // barValue decides both tags at creation. CURRENTBARVALUETYPETAG is read below and by
            // specialUpdateMSGraph to pick percent or number values and labels.
            if (barValue == RendererBarValueType.Percent)
            {
                selectedSlide.Tags.Add(BARVALUETYPETAG, "Percent");
                selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG,"Percent");
            }
            else
            {
                selectedSlide.Tags.Add(BARVALUETYPETAG, "Number");
                selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
            }

            ChartDataSheet data = ppt.getDataSheet();

            data.Clear();
            int i;
            // Same column layout as specialUpdateMSGraph: reversed for QAMSHGraph, columns 2
            // onwards for the rest.
            if (code.Equals("QAMSHGraph"))
            {
                for (i = 0; i < answers.Length; i++)
                {
                    selectedSlide.Tags.Add("Answer" + (i + 1), answers[i]);
                    if (code.Equals("ListProcDistri"))
                    {
                        data.Cells[1, answers.Length - i + 1] = answers[i];
                    }
                    else
                    {
                        data.Cells[1, answers.Length - i + 1] = i + 1;
                    }
                    if (barValue == RendererBarValueType.Percent)
                    {
                        // Same integer share as in specialUpdateMSGraph, rounded to 2 decimals.
                        // For example, 3 answers give about 0.33.
                        float temp = (100 / answers.Length / 100f);
                        Trace.WriteLine("temp " + temp);
                        Trace.WriteLine("temp " + Math.Round(temp,2));
                        data.Cells[2, answers.Length - i + 1] = Math.Round(temp,2);
                    }
                    else
                    {
                        data.Cells[2, answers.Length - i + 1] = (i + 1) * 50;
                    }
                }
            }
            else
            {
                for (i = 0; i < answers.Length; i++)
                {
                    selectedSlide.Tags.Add("Answer" + (i + 1), answers[i]);
                    if (code.Equals("ListProcDistri"))
                    {
                        data.Cells[1, i + 2] = answers[i];
                    }
                    else
                    {
                        data.Cells[1, i + 2] = i + 1;
                    }

                    if (barValue == RendererBarValueType.Percent)
                    {
                        float temp = (100 / answers.Length / 100f);
                        data.Cells[2, i + 2] = Math.Round(temp, 2);
                        Trace.WriteLine("temp " + temp);

                        Trace.WriteLine("temp " + Math.Round(temp,2));

                        // Comparison charts get a third row with the same values, and Bubble a
                        // third and fourth row.
                        if (code.Equals("QAMSComparisonGraph"))
                        {
                            temp = (100 / answers.Length / 100f);
                            data.Cells[3, i + 2] = Math.Round(temp,2);
                        }
                        else if (code.Equals("Bubble"))
                        {
                            temp = (100 / answers.Length / 100f);
                            data.Cells[3, i + 2] = Math.Round(temp,2);
                            temp = (100 / answers.Length / 100f);
                            data.Cells[4, i + 2] = Math.Round(temp,2);
                        }
                    }
                    else
                    {
                        data.Cells[2, i + 2] = (i + 1) * 50;
                        if (code.Equals("QAMSComparisonGraph"))
                        {
                            data.Cells[3, i + 2] = (i + 1) * 50;
                        }
                        else if (code.Equals("Bubble"))
                        {
                            data.Cells[3, i + 2] = (i + 1) * 50;
                            data.Cells[4, i + 2] = (i + 1) * 50;
                        }
                    }

                }
            }
            Trace.WriteLine("add BARVALUETYPETAG" + selectedSlide.Tags[CURRENTBARVALUETYPETAG]);
            // The percent and number label calls differ only in the second-to-last numeric
            // argument, 2 for comparison, 3 for Bubble and 1 otherwise, and in the decimal count.
            if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
            {
                if (code.Equals("QAMSComparisonGraph"))
                {
                    ppt.ApplyDataLabel(true, answers.Length, 2, getPercentageDecimalNumber(selectedSlide), true, true);
                }
                else if (code.Equals("Bubble"))
                {
                    ppt.ApplyDataLabel(true, answers.Length, 3, getPercentageDecimalNumber(selectedSlide), true, true);
                }
                else
                {
                    ppt.ApplyDataLabel(true, answers.Length, 1, getPercentageDecimalNumber(selectedSlide), true, true);
                }
            }
            else
            {
                if (code.Equals("QAMSComparisonGraph"))
                {
                    ppt.ApplyDataLabel(false, answers.Length, 2, 0, true, true);
                }
                else if (code.Equals("Bubble"))
                {
                    ppt.ApplyDataLabel(false, answers.Length, 3, 0, true, true);
                }
                else
                {
                    ppt.ApplyDataLabel(false, answers.Length, 1, 0, true, true);
                }
            }
            // Legend texts come from the global renderer configuration. For a comparison chart
            // they replace the "Before" and "After" series names only when non-blank and the chart
            // has a legend.
            String beforeStr = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.QAMSBEFORELEGEND);
            String afterStr = ((SolteMexRendererInterface)Config.getRenderer()).getProperty(RendererProperty.QAMSAFTERLEGEND);
            if (code.Equals("QAMSComparisonGraph"))
            {
                ppt.ApplyDataLabel(false, answers.Length, 2, 0, true, true);
                data.Cells[2, 1] = "Before";
                data.Cells[3, 1] = "After";
                if (!String.IsNullOrWhiteSpace(beforeStr) && ppt.HasLegend())
                {
                    data.Cells[2, 1] = beforeStr;
                }
                if (!String.IsNullOrWhiteSpace(afterStr) && ppt.HasLegend())
                {
                    data.Cells[3, 1] = afterStr;

                }
            }
            // The chart is tagged with SHOWVISIBLE set to TAGTRUE.
            ppt.Tags.Add(SHOWVISIBLE, TAGTRUE);
            // These three codes get animation setting 1 and no start/stop markers. All other codes
            // get the markers from createEdiVoteButton and setting 3.
            if (code.Equals("QAMSVGraphDemoComp") || code.Equals("QAMSComparisonGraph") || code.Equals("Bubble"))
            {
                addAnimationSettings(selectedSlide, ppt, 1);
            }
            else
            {
                createEdiVoteButton(selectedSlide);
                addAnimationSettings(selectedSlide, ppt, 3);
            }
            // The size is stored in tags only when positive, so a zero width or height adds no
            // tag.
            if (ppt.Width > 0)
            {
                ppt.Tags.Add("VisibleWidth", ppt.Width.ToString());
            }
            if (ppt.Height > 0)
            {
                ppt.Tags.Add("VisibleHeight", ppt.Height.ToString());
            }
            ppt.UpdateChart();
            return true;
        }

    }
}
