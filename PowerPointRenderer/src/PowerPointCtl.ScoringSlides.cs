/*
 * Builds and fills the scoring slides of a presentation. The create methods insert a slide from a
 * template and store the row count in the SCORENUM tag. Most of them then lay out rows of text
 * boxes named Element n, Score n, and on some layouts Vote n and SCTime n. The update methods
 * later look those shapes up by name and write ranked results into them, so a slide must be
 * created before it is updated. showScores picks an updater from the slide's type tag and stores
 * the shared nextCounter field, which updateScoringSlideHit uses to choose which page of results
 * to show. Histogram slides use a chart shape named MSScore, whose data sheet keeps category
 * labels in row 1 and values in row 2, starting at column 2.
 */
using JaldaDex;
using PowerPointMgrInterface;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl
    {
        /// <summary>
        /// Works on the slide being shown in the running slide show, or on the current slide when
        /// no show slide is found, and returns false when neither exists. Only the last branch
        /// passes its result back; the other branches update their slide and still return false, as
        /// does a tag that matches no branch.
        /// </summary>
        public bool showScores(String[] keypads, double[,] scores,
            String[] votes, int nextCounter)
        {
            PowerPointSlide currentSlide = pptMgr.GetShowSlide();
            if (currentSlide == null)
            {
                currentSlide = pptMgr.GetCurrentSlide();
            }
            if (currentSlide == null)
            {
                return false;
            }
            // Stored in the field before dispatch so the paging logic in updateScoringSlideHit can
            // read it later.
            this.nextCounter = nextCounter;
            if (currentSlide.Tags[SLIDETYPETAG].Equals("MultiStakedBar"))
            {
                updateScoringMSStackedBarGraph(currentSlide, keypads, scores);
            }
            else if (currentSlide.Tags[SLIDETYPETAG].Equals("MultiPrioStakedBar"))
            {
                updateScoringMSPrioStackedBarGraph(currentSlide, keypads, scores);
            }
            else if (currentSlide.Tags[SLIDETYPETAG].Equals("MultiRatingXYGraph"))
            {
                // MultiRatingXYGraph and the four XY tags in the next branch all go to the same XY
                // updater with the same arguments.
                updateScoringMSXYGraph(currentSlide, keypads, scores);
            }
            else if (currentSlide.Tags[SLIDETYPETAG].Equals("XYGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("ListProcXY") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("PairedWeightingSubXY") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("PairedWeightingXY"))
            {
                updateScoringMSXYGraph(currentSlide, keypads, scores);
            }
            else if (currentSlide.Tags[SLIDETYPETAG].StartsWith("RegionCountry"))
            {
                showRegionCountryVotes(keypads, votes, null);
            }
            else if (currentSlide.Tags[SLIDETYPETAG].Equals("MSGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("QAMSComparisonGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("MSPie") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("DemoGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("DemoGraphH") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("MultiPrioVGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHGraph") ||
                currentSlide.Tags[SLIDETYPETAG].Equals("QAMSPie"))
            {
                // This is the only branch that returns its updater's result.
                return updateSlideMSGraphComparison(currentSlide, keypads, scores, votes);
            }
            return false;
        }

        /// <summary>
        /// Picks a smaller font as rows are added, so the rows still fit the fixed 380-point band.
        /// Examples: 10 rows give 24, 15 rows give 20, 25 give 16, 35 give 12, and 41 or more give
        /// 8.
        /// </summary>
        private int getFontSize(int scoreNumber)
        {
            int fontSize = 24;
            if (scoreNumber > 40)
            {
                fontSize = 8;
            }
            else if (scoreNumber > 30)
            {
                fontSize = 12;
            }
            else if (scoreNumber > 20)
            {
                fontSize = 16;
            }
            else if (scoreNumber > 10)
            {
                fontSize = 20;
            }
            return fontSize;
        }

        /// <summary>
        /// Lays out a "High Score" slide with one row per rank: a name box at x=100 and a score box
        /// at x=400. The placeholder texts are replaced later by updateScoringSlideHit.
        /// </summary>
        private bool createScoringSlideHit(int scoreNumber, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }
            // updateScoringSlideHit, updateScoringSlideSpecialHitTime and the bar updaters read
            // this tag back to learn how many rows the slide has.
            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));
            PowerPointShape shape = newSlide.Shapes.
                AddTextboxTextOrientationHorizontal(100f, 60f, 600f, 45f);
            shape.setText("High Score", 36, true);

            // Integer division spreads the rows over 380 points. With 10 rows each step is 38, so
            // the rows sit at y=150, 188 and so on up to 492. A scoreNumber of zero throws
            // DivideByZeroException here.
            int height = 380 / scoreNumber;
            int fontSize = getFontSize(scoreNumber);
            for (int i = 0; i < scoreNumber; i++)
            {
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(100f,
                    (float)(150 + height * i), 200f, (float)(fontSize + 4));
                shape.setText("Element " + (i + 1), fontSize, true);
                // The 1-based names are the keys the update methods use to find each row, so they
                // must match the names those methods build.
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400f,
                    (float)(150 + height * i), 200f, (float)(fontSize + 4));
                shape.setText("Score " + (i + 1), fontSize, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
            }
            return true;
        }

        /// <summary>
        /// Same two-column layout as the High Score slide, but with no title and with rows starting
        /// at y=100. Each row starts with a "Choice n" label, which updateScoringSlidePrio fills by
        /// answer number.
        /// </summary>
        private bool createScoringSlidePrio(int scoreNumber, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }
            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));
            int height = 380 / scoreNumber;
            int fontSize = getFontSize(scoreNumber);
            for (int i = 0; i < scoreNumber; i++)
            {
                PowerPointShape shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(100f,
                    (float)(100 + height * i), 200f, (float)(fontSize + 4));
                shape.setText("Choice " + (i + 1), fontSize, true);
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400f,
                    (float)(100 + height * i), 200f, (float)(fontSize + 4));
                shape.setText("Score " + (i + 1), fontSize, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
            }
            return true;
        }


        /// <summary>
        /// Same layout as the High Score slide, but the Score boxes start with a time placeholder.
        /// updateScoringSlideHit later writes minutes:seconds:milliseconds into them.
        /// </summary>
        private bool createScoringSlideHitTime(int scoreNumber, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }
            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));
            PowerPointShape shape = newSlide.Shapes.
                AddTextboxTextOrientationHorizontal(100f, 60f, 600f, 45f);
            shape.setText("High Speed Time", 36, true);

            int height = 380 / scoreNumber;
            int fontSize = getFontSize(scoreNumber);
            for (int i = 0; i < scoreNumber; i++)
            {
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(100,
                    150 + height * i, 200, fontSize + 4);
                shape.setText("Element " + (i + 1), fontSize, true);
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400,
                    150 + height * i, 200, fontSize + 4);
                shape.setText("MM SS mmm " + (i + 1), fontSize, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
            }
            return true;
        }

        /// <summary>
        /// Adds a middle column between the name and the time. It is a rectangle rather than a text
        /// box, so updateScoringSlideHit can fill its background green or red.
        /// </summary>
        private bool createScoringSlideVoteHitTime(int scoreNumber, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }
            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));
            PowerPointShape shape = newSlide.Shapes.
                AddTextboxTextOrientationHorizontal(100f, 60f, 600f, 45f);
            shape.setText("Vote + Speed Time", 36, true);

            int height = 380 / scoreNumber;
            int fontSize = getFontSize(scoreNumber);
            for (int i = 0; i < scoreNumber; i++)
            {
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(60,
                    150 + height * i, 200, fontSize + 4);
                shape.setText("Element " + (i + 1), fontSize, true);
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();
                // The Vote n rectangle is 140 wide here and the time column starts at x=440. This
                // differs from the Vote + Score layouts, which use a 100-wide rectangle.
                shape = newSlide.Shapes.AddShapeRectangle(280, 150 + height * i, 140, fontSize + 4);
                shape.setText("Vote " + (i + 1), fontSize, true);
                shape.Name = "Vote" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(440,
                    150 + height * i, 200, fontSize + 4);
                shape.setText("MM SS mmm " + (i + 1), fontSize, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
            }
            return true;
        }

        /// <summary>
        /// Three columns per row: name at x=60, a 100-wide Vote rectangle at x=280, and a 100-wide
        /// Score box at x=400.
        /// </summary>
        private bool createScoringSlideVoteScore(int scoreNumber, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }
            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));
            PowerPointShape shape = newSlide.Shapes.
                AddTextboxTextOrientationHorizontal(100f, 60f, 600f, 45f);
            shape.setText("Vote + Score", 36, true);

            int height = 380 / scoreNumber;
            int fontSize = getFontSize(scoreNumber);
            for (int i = 0; i < scoreNumber; i++)
            {
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(60,
                    150 + height * i, 200, fontSize + 4);
                shape.setText("Element " + (i + 1), fontSize, true);
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddShapeRectangle(280, 150 + height * i,
                    100, fontSize + 4);
                shape.setText("Vote " + (i + 1), fontSize, true);
                shape.Name = "Vote" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400,
                    150 + height * i, 100, fontSize + 4);
                shape.setText("Score " + (i + 1), fontSize, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
            }
            return true;
        }

        /// <summary>
        /// Adds a fourth column, SCTime n at x=520. updateScoringSlideSpecialHitTime fills it, not
        /// the main row update. On this layout the Vote text is centered rather than left aligned.
        /// </summary>
        private bool createScoringSlideVoteScoreHitTime(int scoreNumber, String template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }
            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));
            PowerPointShape shape = newSlide.Shapes.
                AddTextboxTextOrientationHorizontal(100f, 60f, 600f, 45f);
            shape.setText("Vote + Score + Time", 36, true);

            int height = 380 / scoreNumber;
            int fontSize = getFontSize(scoreNumber);
            for (int i = 0; i < scoreNumber; i++)
            {
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(60,
                    150 + height * i, 200, fontSize + 4);
                shape.setText("Element " + (i + 1), fontSize, true);
                shape.Name = "Element" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddShapeRectangle(280, 150 + height * i,
                    100, fontSize + 4);
                shape.setText("Vote " + (i + 1), fontSize, true);
                shape.Name = "Vote" + (i + 1);
                shape.setTextAlignCenter();
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400,
                    150 + height * i, 100, fontSize + 4);
                shape.setText("Score " + (i + 1), fontSize, true);
                shape.Name = "Score" + (i + 1);
                shape.setTextAlignLeft();
                shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(520,
                    150 + height * i, 200, fontSize + 4);
                shape.setText("MM SS mmm " + (i + 1), fontSize, true);
                shape.Name = "SCTime" + (i + 1);
                shape.setTextAlignLeft();
            }
            return true;
        }


        /// <summary>
        /// Sorts the caller's arrays in place, so the caller sees keypads, scores, votes and rights
        /// reordered. It then takes one page of nextCounter-selected rows and writes them into the
        /// Element, Vote and Score shapes. Rows left over from a fuller earlier page are cleared. A
        /// right value of -999 skips sorting; -1 sorts by highest score; any other value sorts by
        /// closeness to that value.
        /// </summary>
        private bool updateScoringSlideHit(PowerPointSlide selectedSlide,
            String[] keypads, double[] scores, String[] votes, bool[] rights, int right)
        {
            // On the four-column slide, a call without votes only refreshes the SCTime column from
            // the names already on the slide. The other shapes keep what an earlier call wrote.
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScoreHitTime") &&
                votes == null)
            {
                updateScoringSlideSpecialHitTime(selectedSlide, keypads, scores);
                return true;
            }
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitEdiVote") &&
                votes != null)
            {
                updateScoringSlideHitEdiVoteTime(selectedSlide, keypads, scores);
                return true;
            }
            // The row count comes from the tag written when the slide was created. It is also the
            // page size for the paging below.
            int num = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            if (right != -999)
            {
                if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteHitTime"))
                {
                    // This is an exchange sort: for each i, every later j is compared with i and
                    // the two rows are swapped when the test holds. Row j moves forward when it is
                    // marked right and row i is not, or when it has the smaller score. votes and
                    // rights must be non-null and at least as long as scores on this path.
                    for (int i = 0; i < scores.Length; i++)
                    {
                        for (int j = i; j < scores.Length; j++)
                        {
                            if ((rights[j] && rights[j] && (!rights[i])) || (scores[j] < scores[i]))
                            {
                                String tempK = keypads[i];
                                double tempI = scores[i];
                                String tempV = votes[i];
                                bool tempR = rights[i];
                                keypads[i] = keypads[j];
                                scores[i] = scores[j];
                                keypads[j] = tempK;
                                scores[j] = tempI;
                                // Votes and rights are swapped along with keypads and scores, so
                                // each row's four values stay together.
                                votes[i] = votes[j];
                                votes[j] = tempV;
                                rights[i] = rights[j];
                                rights[j] = tempR;
                            }
                        }
                    }
                }
                else if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScore") ||
                    selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScoreHitTime"))
                {
                    for (int i = 0; i < scores.Length; i++)
                    {
                        for (int j = i; j < scores.Length; j++)
                        {
                            if ((rights[j] && rights[j] && (!rights[i])) || (scores[j] < scores[i]))
                            {
                                String tempK = keypads[i];
                                double tempI = scores[i];
                                String tempV = votes[i];
                                bool tempR = rights[i];
                                keypads[i] = keypads[j];
                                scores[i] = scores[j];
                                keypads[j] = tempK;
                                scores[j] = tempI;
                                votes[i] = votes[j];
                                votes[j] = tempV;
                                rights[i] = rights[j];
                                rights[j] = tempR;
                            }

                        }
                    }
                }
                else if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitTime"))
                {
                    // Same test as the vote variants, but this slide has no vote column, so only
                    // keypads, scores and rights are swapped.
                    for (int i = 0; i < scores.Length; i++)
                    {
                        for (int j = i; j < scores.Length; j++)
                        {
                            if ((rights[j] && rights[j] && (!rights[i])) || (scores[j] < scores[i]))
                            {
                                String tempK = keypads[i];
                                double tempI = scores[i];
                                bool tempR = rights[i];
                                keypads[i] = keypads[j];
                                scores[i] = scores[j];
                                keypads[j] = tempK;
                                scores[j] = tempI;
                                rights[i] = rights[j];
                                rights[j] = tempR;
                            }
                        }
                    }
                }
                else if (right == -1)
                {
                    // Highest score first. Only keypads move with the scores; votes and rights are
                    // left in their order.
                    for (int i = 0; i < scores.Length; i++)
                    {
                        for (int j = i; j < scores.Length; j++)
                        {
                            if (scores[j] > scores[i])
                            {
                                String tempK = keypads[i];
                                double tempI = scores[i];
                                keypads[i] = keypads[j];
                                scores[i] = scores[j];
                                keypads[j] = tempK;
                                scores[j] = tempI;
                            }
                        }
                    }
                }
                else
                {
                    // Orders rows by distance from right, nearest first. For example, with
                    // right=50 and scores 47, 55, 50, the first pass gives 50, 55, 47 and the
                    // second gives 50, 47, 55.
                    for (int i = 0; i < scores.Length; i++)
                    {
                        for (int j = i; j < scores.Length; j++)
                        {
                            if (Math.Abs(scores[j] - right) < Math.Abs(scores[i] - right))
                            {
                                String tempK = keypads[i];
                                double tempI = scores[i];
                                keypads[i] = keypads[j];
                                scores[i] = scores[j];
                                keypads[j] = tempK;
                                scores[j] = tempI;
                            }
                        }
                    }
                }

            }
            // NEXT COUNTER
            int previous = 0;
            // A FOCUSID value that is missing or does not convert leaves previous at 0, which
            // means no focus offset.
            try
            {
                previous = Convert.ToInt32(getProperty(RendererProperty.FOCUSID));

            }
            catch (Exception)
            {

            }
            // Keeps the counter from before it is wrapped to a page index; the one-page case below
            // checks it.
            int currentCounter = nextCounter;
            if (previous > 0)
            {
                // Number of pages, rounded up. For example, 25 keypads with 10 rows per page give
                // 3 pages, and a nextCounter of 4 wraps to page 1. The wrapped value is written
                // back to the shared field.
                int num_pages = (keypads.Length + num - 1) / num; // rounding up
                if (num_pages != 0)
                {
                    int current_slide = nextCounter % num_pages;
                    Trace.WriteLine("Next Counter " + nextCounter + "," + num_pages + "," + current_slide);
                    nextCounter = current_slide;
                }
            }
            else
            {
                int num_pages = (keypads.Length + num - 1) / num; // rounding up
                if (num_pages != 0)
                {
                    int current_slide = nextCounter % num_pages;
                    Trace.WriteLine("Next Counter " + nextCounter + "," + num_pages + "," + current_slide);
                    nextCounter = current_slide;
                }
            }
            int length = Math.Min(num, keypads.Length);
            // The first row shown is page times page size plus the focus. When the focus is
            // positive it counts from 1, so page 1, 10 rows and focus 3 start at index 12.
            int start = nextCounter * num + previous;
            if (previous > 0)
            {
                start = nextCounter * num + previous - 1;
            }
            // A start before the list or past its end falls back to the first row.
            if (start < 0)
            {
                start = 0;
            }
            if (start >= keypads.Length)
            {
                start = 0;
            }
            // When the slide holds every keypad at once, a focused call with a nonzero counter
            // always shows the list from the top.
            if (num == keypads.Length && currentCounter != 0 && previous > 0)
            {
                Trace.WriteLine("num == keypads.Length");
                start = 0;
            }
            // Shortens the last page. For example, 25 keypads, start 20 and 10 rows give 5 rows.
            if (start + num > keypads.Length)
            {
                length = Math.Min(num, keypads.Length - start);
            }
            if (length < 0)
            {
                length = 0;
            }

            String[] nameToShow = new String[length];
            double[] scoreToShow = new double[length];
            String[] votesToShow = new String[length];
            // Stays null when no rights were passed, so only the vote colouring depends on it.
            bool[] rightsToShow = null;
            if (rights != null)
            {
                rightsToShow = new bool[length];
            }
            for (int i = 0; i < length; i++)
            {
                scoreToShow[i] = scores[start + i];
                // The label carries the overall rank, such as "21. name" on the third page.
                // updateScoringSlideSpecialHitTime strips this prefix at ". " to find the keypad
                // again.
                nameToShow[i] = (start + i + 1) + ". " + keypads[start + i];
                if (votes != null)
                {
                    votesToShow[i] = votes[start + i];
                }
                else
                {
                    votesToShow[i] = "";
                }
                if (rightsToShow != null)
                {
                    rightsToShow[i] = rights[start + i];
                }
            }
            // Each shape is written in its own try, so a layout without a Vote or Score column
            // only logs the missing shape. The other columns are still filled.
            for (int i = 0; i < nameToShow.Length; i++)
            {
                PowerPointShape shape = null;
                try
                {
                    shape = selectedSlide.Shapes["Element" + (i + 1)];
                    shape.setText(nameToShow[i], -1, true);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> PPTCS2" + e.Message);
                }

                try
                {
                    shape = selectedSlide.Shapes["Vote" + (i + 1)];
                    shape.setText(votesToShow[i], -1, true);
                    // Green marks a row whose rights entry is true and red one that is false.
                    // Transparency 0 makes the fill show again after the clearing loop below has
                    // set it to 1.
                    if (rightsToShow[i])
                    {
                        shape.SetBackgroundColor(GREENCOLOR);
                    }
                    else
                    {
                        shape.SetBackgroundColor(REDCOLOR);
                    }
                    shape.FillTransparency = 0f;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> PPTCS3" + e.Message);
                }

                try
                {
                    shape = selectedSlide.Shapes["Score" + (i + 1)];
                    if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitTime") ||
                        selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteHitTime"))
                    {
                        // Time slides hold milliseconds; a value of zero or below, or
                        // int.MaxValue, is shown as a dash. For example, 83456 gives mm 1, ss 23
                        // and mmm 456, so the text is "1:23:456".
                        if (scoreToShow[i] <= 0 || scoreToShow[i] == int.MaxValue)
                        {
                            shape.setText("-", -1, true);
                        }
                        else
                        {
                            int mm = (int)(scoreToShow[i] / 60000);
                            int ss = (int)((scoreToShow[i] % 60000) / 1000);
                            int mmm = (int)(scoreToShow[i] % 1000);
                            shape.setText(mm + ":" + ss.ToString("00") +
                                ":" + mmm.ToString("000"), -1, true);
                        }
                    }
                    else
                    {
                        // A whole number such as 7.0 is printed as "7". A fractional value is
                        // formatted with the DoubleFormat string from the resources.
                        double doubleValue = Convert.ToDouble((int)scoreToShow[i]);
                        if (doubleValue == scoreToShow[i])
                        {
                            shape.setText(scoreToShow[i] + "", -1, true);
                        }
                        else
                        {
                            String valFormat = PowerPointRenderer.Properties.Resources.DoubleFormat;
                            shape.setText(scoreToShow[i].ToString(valFormat), -1, true);
                        }
                    }

                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> PPTCS4" + e.Message);
                }

            }
            // Blanks the rows from the last one filled up to the slide's row count, so a short
            // last page does not keep names from a longer page. Vote fills are made fully
            // transparent.
            for (int i = nameToShow.Length; i < num; i++)
            {
                PowerPointShape shape = null;
                try
                {
                    shape = selectedSlide.Shapes["Element" + (i + 1)];
                    shape.setText("", -1, true);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> PPTCS4" + e.Message);
                }

                try
                {
                    shape = selectedSlide.Shapes["Vote" + (i + 1)];
                    shape.setText("", -1, true);
                    shape.FillTransparency = 1f;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> PPTCS5" + e.Message);
                }

                try
                {
                    shape = selectedSlide.Shapes["Score" + (i + 1)];
                    shape.setText("", -1, true);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> PPTCS6" + e.Message);
                }

            }
            return true;
        }

        /// <summary>
        /// For each row, reads the name already written into Element n, removes the "rank. " prefix
        /// and finds that keypad. It then writes the keypad's time into SCTime n. Rows without an
        /// SCTime shape are skipped, and rows whose name cannot be matched are blanked.
        /// </summary>
        private bool updateScoringSlideSpecialHitTime(PowerPointSlide selectedSlide,
            String[] keypads, double[] scores)
        {
            int num = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            for (int i = 0; i < num; i++)
            {
                PowerPointShape shapeTime = null;
                try
                {
                    shapeTime = selectedSlide.Shapes["SCTime" + (i + 1)];
                }
                catch (Exception e)
                {
                    Trace.WriteLine(">> PPTCS7" + e.Message);
                }
                if (shapeTime != null)
                {
                    PowerPointShape shapeKeypad = null;
                    try
                    {
                        shapeKeypad = selectedSlide.Shapes["Element" + (i + 1)];
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(">> PPTCS8" + e.Message);
                    }
                    if (shapeKeypad != null)
                    {
                        String t = shapeKeypad.getText();
                        // Only the text after the first ". " is kept, so "3. name" becomes "name".
                        // Text without that separator is looked up as it stands.
                        int index = t.IndexOf(". ");
                        if (index != -1)
                        {
                            t = t.Substring(index + 2);
                        }
                        int keyIndex = findKeypadIndex(keypads, t);
                        if (keyIndex != -1)
                        {
                            double val = scores[keyIndex];
                            // Same time rule and m:ss:mmm formatting as the Score column in
                            // updateScoringSlideHit.
                            if (val <= 0 || val == int.MaxValue)
                            {
                                shapeTime.setText("-", -1, true);
                            }
                            else
                            {
                                int mm = (int)(val / 60000);
                                int ss = (int)((val % 60000) / 1000);
                                int mmm = (int)(val % 1000);
                                shapeTime.setText(mm + ":" + ss.ToString("00") +
                                ":" + mmm.ToString("000"), -1, true);
                            }
                        }
                        else
                        {
                            shapeTime.setText("", -1, true);
                        }
                    }
                    else
                    {
                        shapeTime.setText("", -1, true);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the index of the first keypad equal to the name, using a case-sensitive ordinal
        /// comparison. It returns -1 when there is no match.
        /// </summary>
        private int findKeypadIndex(String[] keypads, String name)
        {
            for (int i = 0; i < keypads.Length; i++)
            {
                if (keypads[i].Equals(name))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes one answer's result into row answerNum, which is 1-based. MultiPrioScoring slides
        /// show the votes per voter with two decimals; other slides show the raw vote count. Any
        /// failure, such as a missing shape, is logged and returns false.
        /// </summary>
        private bool updateScoringSlidePrio(PowerPointSlide selectedSlide,
            String answer, int answerNum, int voteNumber, int numberOfVoter)
        {
            try
            {
                PowerPointShape voteText = null;
                voteText = selectedSlide.Shapes["Score" + answerNum];
                if (selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioScoring"))
                {
                    // A voter count below 1 is treated as 1, which avoids dividing by zero. For
                    // example, 7 votes from 4 voters show "1.75", and 3 votes from 0 voters show
                    // "3.00".
                    if (numberOfVoter < 1)
                    {
                        numberOfVoter = 1;
                    }
                    double voteRatio = voteNumber / (double)numberOfVoter;
                    voteText.setText(voteRatio.ToString("0.00"), -1, true);
                }
                else
                {
                    voteText.setText(Convert.ToString(voteNumber), -1, true);
                }
                // A null answer leaves the row's existing label in place.
                if (answer != null)
                {
                    voteText = selectedSlide.Shapes["Element" + answerNum];
                    voteText.setText(answer, -1, true);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(">> PPTCS9" + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates a histogram slide with a chart named MSScore and no legend. Row 1 of the chart's
        /// data sheet gets the category labels and row 2 gets rising placeholder heights of 50,
        /// 100, 150 and so on. Both start at column 2.
        /// </summary>
        private bool createScoringSlideBar(String code,
            int scoreNumber, String template, String[] defaultValues)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
            {
                return false;
            }
            newSlide.Tags.Add("SCORENUM", Convert.ToString(scoreNumber));
            PowerPointShape shape = newSlide.Shapes.
                AddTextboxTextOrientationHorizontal(100f, 60f, 600f, 50f);
            // The code ScoreHisto gets the "Value Histogram" title; any other code gets "Score
            // Histogram".
            if (code.Equals("ScoreHisto"))
            {
                shape.setText("Value Histogram", 36, true);
            }
            else
            {
                shape.setText("Score Histogram", 36, true);
            }

            PowerPointShape histo = null;
            histo = newSlide.Shapes.AddChart(100f, 150f, 500f, 300f);
            histo.Name = "MSScore";
            histo.DeleteLegend();

            ChartDataSheet dataSheet = histo.getDataSheet();
            dataSheet.Clear();

            // With default labels, the label count is stored under the literal key
            // HISTODEFAULTVALUETAG and each label under the constant plus its 1-based index. The
            // other updateScoringSlideBar overload and getHistoDefaultValues read these tags back.
            // defaultValues must hold at least scoreNumber entries.
            if (defaultValues != null)
            {
                newSlide.Tags.Add("HISTODEFAULTVALUETAG", Convert.ToString(scoreNumber));
                for (int j = 0; j < scoreNumber; j++)
                {
                    dataSheet.Cells[1, j + 2] = defaultValues[j];
                    dataSheet.Cells[2, j + 2] = ((j + 1) * 50);
                    newSlide.Tags.Add(HISTODEFAULTVALUETAG + (j + 1), defaultValues[j]);
                }
            }
            else
            {
                for (int j = 0; j < scoreNumber; j++)
                {
                    dataSheet.Cells[1, j + 2] = (j + 1);
                    dataSheet.Cells[2, j + 2] = ((j + 1) * 50);
                }
            }
            histo.UpdateChart();
            return true;
        }

        /// <summary>
        /// Counts scores into scoreNumber bins of equal integer width and writes bin labels and
        /// counts into the MSScore chart. With right=-1 the bins start at the lowest score.
        /// Otherwise they are centred on right, with one bin for exact hits.
        /// </summary>
        private bool updateScoringSlideBar(PowerPointSlide selectedSlide,
            String[] keypads, double[] scores, bool[] rights, int right)
        {
            int scoreNumber = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            if (scoreNumber < 0)
            {
                return false;
            }
            // maxScore starts at 0, so it is never below 0. For an empty score list, minScore
            // stays at double.MaxValue until the check below pulls it down to maxScore.
            double maxScore = 0;
            double minScore = double.MaxValue;
            for (int i = 0; i < scores.Length; i++)
            {
                if (scores[i] > maxScore)
                {
                    maxScore = scores[i];
                }
                if (scores[i] < minScore)
                {
                    minScore = scores[i];
                }
            }

            if (minScore > maxScore)
            {
                minScore = maxScore;
            }
            // Bin width, truncated to an integer. For example, scores from 10 to 49 in 5 bins give
            // (39+5)/5 = 8.8, so 8. Because max is at least min, the width is at least 1, and
            // scoreNumber times the width always exceeds max minus min.
            int width = (int)((maxScore - minScore + scoreNumber) / scoreNumber);
            int[] counts = new int[scoreNumber];
            int mid = 0;
            if (right == -1)
            {
                // Bins are closed at the bottom and open at the top. With min 10 and width 8 they
                // are [10,18), [18,26) and so on, and every score lands in exactly one bin.
                for (int i = 0; i < scores.Length; i++)
                {
                    for (int j = 0; j < scoreNumber; j++)
                    {
                        if (scores[i] >= minScore + j * width &&
                            scores[i] < minScore + (j + 1) * width)
                        {
                            counts[j]++;
                        }

                    }
                }
            }
            else
            {
                // The middle bin is floor(n/2), 0-based. For example, 5 bins give mid 2. That bin
                // counts only exact hits on right. Bins below it are closed at the bottom and bins
                // above it are closed at the top.
                mid = scoreNumber / 2;
                for (int i = 0; i < scores.Length; i++)
                {
                    for (int j = 0; j < scoreNumber; j++)
                    {
                        if (j == mid)
                        {
                            if ((int)scores[i] == right)
                            {
                                counts[j] += 1;
                            }
                        }
                        else if (j < mid)
                        {
                            if ((int)scores[i] >= right + (-scoreNumber / 2 + j) * width &&
                            (int)scores[i] < right + (-scoreNumber / 2 + j + 1) * width)
                            {
                                counts[j]++;
                            }
                        }
                        else
                        {
                            if ((int)scores[i] > right + (-scoreNumber / 2 + j - 1) * width &&
                            (int)scores[i] <= right + (-scoreNumber / 2 + j) * width)
                            {
                                counts[j]++;
                            }
                        }

                    }
                }
            }

            PowerPointShape histo = selectedSlide.Shapes["MSScore"];
            ChartDataSheet dataSheet = histo.getDataSheet();
            if (right == -1)
            {
                for (int j = 0; j < scoreNumber; j++)
                {
                    // Each label is the bin start plus half the width less one, rounded down. With
                    // min 10 and width 8 the labels are 13, 21, 29 and so on.
                    dataSheet.Cells[1, j + 2] = (minScore + j * width + (width - 1) / 2);
                    dataSheet.Cells[2, j + 2] = counts[j];
                }
            }
            else
            {
                for (int j = 0; j < scoreNumber; j++)
                {
                    if (j == mid)
                    {
                        dataSheet.Cells[1, j + 2] = right;
                    }
                    else
                    {
                        // Labels here are offsets from right rather than absolute values. With 5
                        // bins and width 8 they read -16, -8, then right itself, then 8 and 16.
                        dataSheet.Cells[1, j + 2] = ((-scoreNumber / 2 + j) * width);
                    }
                    dataSheet.Cells[2, j + 2] = counts[j];
                }
            }
            histo.UpdateChart();
            return true;
        }

        /// <summary>
        /// Writes already-counted values straight into the MSScore chart, one column per score,
        /// with no binning. scores must not be longer than the keypads list or the stored labels.
        /// </summary>
        private bool updateScoringSlideBar(PowerPointSlide selectedSlide,
            String[] keypads, double[] scores)
        {
            PowerPointShape histo = selectedSlide.Shapes["MSScore"];
            ChartDataSheet dataSheet = histo.getDataSheet();
            int defaultLength = 0;
            try
            {
                // A missing or non-numeric count leaves defaultLength at 0, so the keypads are
                // used as labels instead.
                defaultLength = Convert.ToInt32(selectedSlide.Tags["HISTODEFAULTVALUETAG"]);
            }
            catch (Exception)
            {
            }
            if (defaultLength > 0)
            {
                // The loop runs over the scores, not over the stored label count. Each column's
                // label comes from the default-value tag with that 1-based index.
                for (int j = 0; j < scores.Length; j++)
                {
                    String key = selectedSlide.Tags[HISTODEFAULTVALUETAG + (j + 1)];
                    dataSheet.Cells[1, j + 2] = key;
                    dataSheet.Cells[2, j + 2] = (scores[j]);
                }
            }
            else
            {
                for (int j = 0; j < scores.Length; j++)
                {
                    dataSheet.Cells[1, j + 2] = (keypads[j]);
                    dataSheet.Cells[2, j + 2] = (scores[j]);
                }
            }
            histo.UpdateChart();
            return true;
        }


        /// <summary>
        /// Reads back the default labels that createScoringSlideBar stored, one per SCORENUM row.
        /// Any failure is logged and returns null.
        /// </summary>
        private String[] getHistoDefaultValues(PowerPointSlide selectedSlide)
        {
            try
            {
                int scoreNumber = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
                String[] defaultValues = new String[scoreNumber];
                for (int j = 0; j < scoreNumber; j++)
                {
                    String key = selectedSlide.Tags[HISTODEFAULTVALUETAG + (j + 1)];
                    defaultValues[j] = key;
                }
                return defaultValues;
            }
            catch (Exception e)
            {
                Trace.WriteLine(">> PPTCS10" + e.Message);
            }
            return null;
        }

        /// <summary>
        /// Zeroes only the value row of the chart, so the category labels stay for the next update.
        /// A negative SCORENUM returns false without touching the chart.
        /// </summary>
        private bool resetScoringSlideBar(PowerPointSlide selectedSlide)
        {
            int scoreNumber = Convert.ToInt32(selectedSlide.Tags["SCORENUM"]);
            if (scoreNumber < 0)
            {
                return false;
            }
            PowerPointShape histo = selectedSlide.Shapes["MSScore"];
            ChartDataSheet dataSheet = histo.getDataSheet();
            for (int j = 0; j < scoreNumber; j++)
            {
                dataSheet.Cells[2, j + 2] = 0;
            }
            histo.UpdateChart();
            return true;
        }


        /// <summary>
        /// Rebuilds the stacked bar chart from scratch. For each keypad j, the keypad becomes the
        /// header of column j+2 and "j+1- Choice" becomes the label of row j+2. Row j+2 is filled
        /// with every score in row j of the matrix, which must have at least as many rows as there
        /// are keypads.
        /// </summary>
        private bool updateScoringMSStackedBarGraph(PowerPointSlide selectedSlide,
            String[] keypads, double[,] scores)
        {
            PowerPointShape msStackedBarGraph = selectedSlide.Shapes["MSStackedBarGraph"];
            ChartDataSheet dataSheet = msStackedBarGraph.getDataSheet();
            dataSheet.Clear();
            for (int j = 0; j < keypads.Length; j++)
            {
                // Records each keypad as an Answer n tag on the slide. The index is 1-based,
                // matching the chart's column order.
                selectedSlide.Tags.Add("Answer" + (j + 1), keypads[j]);
                dataSheet.Cells[1, j + 2] = (keypads[j]);
                dataSheet.Cells[j + 2, 1] = ((j + 1) + "- Choice");
                for (int score_count = 0; score_count < scores.GetLength(1);
                    score_count++)
                {
                    dataSheet.Cells[j + 2, score_count + 2] = (scores[j, score_count]);
                }
            }
            msStackedBarGraph.UpdateChart();
            return true;
        }
    }
}
