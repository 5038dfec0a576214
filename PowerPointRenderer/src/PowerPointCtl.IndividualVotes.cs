/*
 * Builds and updates PowerPoint slides for live voting: a bubble chart fed from score arrays,
 * keypad grids of 50, 150 and 250 keypads, a 5×10 grid, joker slides and moment-to-moment bar
 * slides, plus a hot-key listener that forwards actions to ediVoteActionListener. The public entry
 * points showVotes, resetVotes, showBubbleScores and getMomentToMomentDigits take the slide from
 * GetShowSlide, fall back to GetCurrentSlide, then branch on its SLIDETYPETAG tag. The creation
 * routines name shapes "keypad"+n and "choice"+n, and the show and reset routines later find
 * shapes only by those names. Because of this, names and counts must stay in step. Hot keys follow
 * a set order: initPPTKeyEventListen creates the hotkeys object, startPPTKeyEventListen registers
 * the saved keys and starts a polling thread, and stopPPTKeyEventListen clears the keys and flags
 * that thread to end.
 */
using System;
using System.Threading;
using JaldaDex;
using PowerPointMgrInterface;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl
    {

        
        #region bubble
        /// <summary>
        /// Fills the data sheet of the shape named "MSGraph" on the active slide, with one row per
        /// answer. It returns false when there is no slide, shape or data sheet. scores1, scores2
        /// and scores3 must each have at least answers.Length entries, and legends at least three.
        /// Two answers, for example, write rows 2 and 3.
        /// </summary>
        public bool showBubbleScores(string[] answers, double[] scores1, double[] scores2, double[] scores3, string[] legends)
        {
            // The slide from GetShowSlide is preferred and GetCurrentSlide is only the fallback;
            // showVotes, resetVotes and getMomentToMomentDigits pick their slide the same way.
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if(selectedSlide==null)
                 selectedSlide= pptMgr.GetCurrentSlide();
            if(selectedSlide==null)
                return false;
            PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
            if(shape==null)
                return false;
            ChartDataSheet dataSheet = shape.getDataSheet();
            if(dataSheet==null)
                return false;
            for (int i = 0; i < answers.Length; i++)
            {
                // Rows start at 2, so row 1 is never written here. Column 1 takes the answer text
                // and columns 2 to 4 take the three score series of the same index.
                dataSheet.Cells[i + 2, 1] = answers[i];
                dataSheet.Cells[i + 2, 2] = scores1[i];
                dataSheet.Cells[i + 2, 3] = scores2[i];
                dataSheet.Cells[i + 2, 4] = scores3[i];
            }
            if(!shape.HasLegend())
              shape.SetLegend(true);
            System.Diagnostics.Trace.WriteLine("Bubble updateSlideMSGraph !!! ");
            
            shape.ApplyDataLabel(false, 3, answers.Length, 0, false, true);
            // The legends are passed out of array order: entry 2 comes first, then entries 0 and
            // 1.
            shape.SetGraphTitles(legends[2], legends[0], legends[1]);
            // Called last, after the data, legend, labels and titles have all been set on the
            // shape.
            shape.UpdateChart();
            return true;
        }
 
         
        #endregion
        #region Wins
        /// <summary>
        /// Inserts a slide from the template and then lays out the grid that matches the code. For
        /// a code outside the switch, the slide is still inserted but the method returns false.
        /// </summary>
        private bool createIndividualSlide(string code, string quest, string[] answers, string template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
                return false;
            // "Indiv150" gets no question text; its grid starts at top 40 instead of the 100 used
            // by the 50-keypad layout.
            if(!code.Equals("Indiv150"))
                if(quest!=null)
                  addQuestion(newSlide, quest);
   
            bool result = false;
            // "Indiv50" and "Indiv50V" share one layout and differ only later, when
            // showIndividual50Votes colours the boxes.
            switch (code)
            {
                case "Indiv50":
                case "Indiv50V":
                    result = createIndividual50Slide(newSlide, answers);
                    break;
                case "Indiv150":
                    result = createIndividual150Slide(newSlide, answers);
                    break;
                case "Indiv50Grid":
                    result = createIndividual50GridSlide(newSlide);
                    break;
                case "Indiv250":
                    result = createIndividual250Slide(newSlide);
                    break;

            }
            return result;

        }
        /// <summary>
        /// keypads, votes and rights are parallel arrays, where entry j of each belongs to the same
        /// vote. nextCounter is only used by the 150 layout, which pages through the votes. A slide
        /// with any other tag returns false.
        /// </summary>
        public bool showVotes(string[] keypads, string[] votes, bool[] rights, int nextCounter)
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
                selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null)
                return false;
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")||
               selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V"))
                return showIndividual50Votes(selectedSlide, keypads, votes);
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv150"))
                return showIndividual150Votes(selectedSlide, keypads, votes, rights, nextCounter);
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50Grid"))
                return showIndividual50GridVotes(selectedSlide, keypads, votes);
            // For "Indiv250", the result comes from showIndividual250Votes; every other path that
            // falls through ends with false.
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv250"))
                if (showIndividual250Votes(selectedSlide, keypads, votes, rights))
                    return true;
  
            return false;
        }
        /// <summary>
        /// Puts the active slide's boxes back to their state after creation, dispatching on the
        /// same tags as showVotes.
        /// </summary>
        public bool resetVotes()
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
                selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null)
                return false;
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")||
               selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V"))
                return resetIndividual50Votes(selectedSlide);
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv150"))
                return resetIndividual150Votes(selectedSlide);
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50Grid"))
                return resetIndividual50GridVotes(selectedSlide);
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv250"))
                if (resetIndividual250Votes(selectedSlide))
                    return true;

            return false;
        }
        /// <summary>
        /// Lays out 50 keypad number rectangles with a choice box 31 points below each, 20 per row
        /// with a 33-point step (30 wide plus a 3-point gap). The answer texts and their bars go
        /// underneath.
        /// </summary>
        private bool createIndividual50Slide(PowerPointSlide selectedSlide, string[] answers)
        {
            int left1 = 30;
            int top1 = 100;

            for (int i = 0; i < 50; i++)
            {
                PowerPointShape shape1 = selectedSlide.Shapes.AddShapeRectangle(left1, top1, 30, 25);
                shape1.Name = "keypad" + (i + 1);
                shape1.setText(System.Convert.ToString(i + 1), -1, false);
                PowerPointShape shape2 = selectedSlide.Shapes.AddShapeRectangle(left1, top1 + 31, 30, 25);
                shape2.Name = "choice" + (i + 1);
                shape2.setText("0", -1, false);
                shape2.FillTransparency = 1.0F;
                shape2.SetFontColor(BLACKCOLOR);
                left1 += 33;
                // After each 20th keypad the next row moves down 62, which covers a number row and
                // a choice row. After the 40th, the last 10 start at x 195. Keypads 41 to 50 then
                // span 195 to 522, centred under the full rows, which span 30 to 687.
                if (((i + 1) % 20) == 0)
                {
                    top1 += 62;
                    left1 = 30;
                    if ((i + 1) % 40 == 0)
                        left1 = 30 + 165;
                }
            }
            if (answers.Length > 0)
            {
                // Splits 220 points of height among the answers with integer division. For
                // example, 4 answers give 55, which puts the text boxes at y 300, 355, 410 and 465
                // with bars 45 high. 3 answers give 73.
                int top2 = 220 / answers.Length;
                for (int i = 0; i < answers.Length; i++)
                {
                    PowerPointShape answerShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 300 + i * top2, 340, 30);
                    answerShape.setText((i + 1) + ": " + answers[i], 24, true);
                    answerShape.Name = ANSWERTAG + (i + 1);
                    if (answerShape.HasTextFrame)
                    {
                        answerShape.setTextAlignLeft();
                    }
                    // Each answer gets a bar to the right of its text at x 400, 200 wide. The bar
                    // is 10 points shorter than its band so that neighbouring bars keep a gap.
                    addBar(Convert.ToString(i+1), null, 400, 300 + i * top2, 200, top2 - 10);
                }
            }
            addAnimationSettingsForBars(selectedSlide, answers, 1);
            return true;
        }
       
       
        /// <summary>
        /// For each of the 50 choice boxes, searches keypads for the box number written as a
        /// string, so keypad "12" lands in box 12 (i = 11). The first match wins and supplies votes
        /// at the same index. A box with no match shows "-".
        /// </summary>
        private bool showIndividual50Votes(PowerPointSlide selectedSlide,  string[] keypads,string[] votes)
        {
             
            for (int i = 0; i < 50; i++)
            {
                // Each box has its own try, so a box that fails to be found or written is skipped
                // silently and the others still update.
                try
                {
                    PowerPointShape shape2 = selectedSlide.Shapes["choice" + (i + 1)];
                    string choice = null;
                    for (int j = 0; j < keypads.Length; j++)
                    {
                        if (keypads[j].Equals(Convert.ToString(i + 1)))
                        {
                            
                            choice = votes[j];
                            break;
                        }
                    }
                    if (choice != null)
                    {
                        
                        shape2.setText(choice, -1, false);

                        // Only on "Indiv50V" slides is the fill made opaque: green for the vote
                        // "V" and red for anything else. Nothing here makes the fill transparent
                        // again; resetIndividual50Votes does that.
                        if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V"))
                        {

                            if (choice.Equals("V"))
                            {
                                shape2.FillTransparency = 0.0F;
                                shape2.SetBackgroundColor(GREENCOLOR);
                              
                            }
                            else
                            {
                                shape2.FillTransparency = 0.0F;
                                shape2.SetBackgroundColor(REDCOLOR);
                            
                             }
                        }
                    }
                    else
                    {
                        shape2.setText("-", -1, false);
                    }
                }
                catch (Exception e)
                {

                }
  
            }
           
            return true;
        }
        /// <summary>
        /// Restores the text "0" and full fill transparency that createIndividual50Slide set, for
        /// all 50 choice boxes; the font colour is not touched.
        /// </summary>
        private bool resetIndividual50Votes(PowerPointSlide selectedSlide)
        {

             
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    
                    PowerPointShape shape = selectedSlide.Shapes["choice" + (i + 1)];
                   
                    shape.setText("0",-1,false);
                    shape.FillTransparency = 1.0F;
                }
                catch (Exception e)
                {
                }
               
            }
            return true;
        }
        /// <summary>
        /// Same 20-per-row keypad and choice layout as the 50 version, but starting at top 40 with
        /// 150 keypads and no answer texts or bars. Seven full rows hold 140. After the 140th
        /// keypad, the last row of 10 starts at x 195 and y 474.
        /// </summary>
        private bool createIndividual150Slide(PowerPointSlide selectedSlide, string[] answers)
        {
            int left1 = 30;
            int top1 = 40;

            for (int i = 0; i < 150; i++)
            {
                PowerPointShape shape1 = selectedSlide.Shapes.AddShapeRectangle(left1, top1, 30, 25);
                shape1.Name = "keypad" + (i + 1);
                shape1.setText(System.Convert.ToString(i + 1), -1, false);
                PowerPointShape shape2 = selectedSlide.Shapes.AddShapeRectangle(left1, top1 + 31, 30, 25);
                shape2.Name = "choice" + (i + 1);
                shape2.setText("0", -1, false);
                shape2.FillTransparency = 1.0F;
                shape2.SetFontColor(BLACKCOLOR);
                left1 += 33;
                if (((i + 1) % 20) == 0)
                {
                    top1 += 62;
                    left1 = 30;
                    if ((i + 1) % 140 == 0)
                        left1 = 30 + 165;
                }
            }
            return true;
        }
        /// <summary>
        /// Deletes the keypad and choice pair of every box from range+1 up to 150; range 100, for
        /// example, removes boxes 101 to 150.
        /// </summary>
        private bool deleteIndividual150Slide(PowerPointSlide selectedSlide,int range)
        {
           
            for (int i = range; i < 150; i++)
            {
                PowerPointShape shape1 = selectedSlide.Shapes["keypad" + (i + 1)];
                shape1.Delete();
                PowerPointShape shape2 = selectedSlide.Shapes["choice" + (i + 1)];
                shape2.Delete();
            }
            return true;
        }
        
       
        
        /// <summary>
        /// Unlike the 50 and 250 versions, this one indexes the arrays by position rather than by
        /// searching: position i is shown as keypad i+1, and only keypads.Length is read from the
        /// keypads array. DISPLAY_MIN (1-based) and DISPLAY_MAX set the page size. If either
        /// property fails to parse, its default of 1 or 150 is kept.
        /// </summary>
        private bool showIndividual150Votes(PowerPointSlide selectedSlide,  string[] keypads,string[] votes,bool[] rights,int nextCounter)
        {
            PowerPointShape shape2;
            int Green = GREENCOLOR;
            try
            {
                // GOOD_ANSWER_COLOR is read as an integer colour. If it is not a number,
                // GREENCOLOR stays.
                Green = Convert.ToInt32(getProperty(RendererProperty.GOOD_ANSWER_COLOR));
            }
            catch (Exception ex)
            { }
            int min = 1;
            try
            {
                min = Convert.ToInt32(getProperty(RendererProperty.DISPLAY_MIN));
            }
            catch (Exception ex)
            { }
            int max = 150;
            try
            {
                max = Convert.ToInt32(getProperty(RendererProperty.DISPLAY_MAX));
            }
            catch (Exception ex)
            { }
            // With min made 0-based, the page holds max - min positions and nextCounter selects
            // the page. Example: min 1 and max 100 give a page size of 100. With nextCounter 1,
            // min1 is 100 and max1 is 200, so positions 100 to 199 are shown.
            min-=1;
            int min1 = min + nextCounter * (max - min);
            int max1 = max + nextCounter * (max - min);
            int num = 0;
            for (int i = 0; i < keypads.Length; i++)
            {
                try
                {
                    if (i >= min1 && i < max1)
                    {
                        num++;
                        // The box index is shifted by min1 so that the first position of the page
                        // lands in box 1. The keypad label is rewritten with the real number; on
                        // page 1 with size 100, box 1 reads "101".
                        PowerPointShape shape1 = selectedSlide.Shapes["keypad" + ((i + 1) - min1)];
                        shape1.setText(System.Convert.ToString(i + 1), -1, false);
                        shape2 = selectedSlide.Shapes["choice" + ((i + 1) - min1)];
                        // A right answer gets an opaque fill in the configured colour, and a wrong
                        // one a transparent fill. This is set again on each call, so earlier
                        // colours do not remain.
                        if (rights[i])
                        {
                            shape2.FillTransparency = 0.0F;
                            shape2.SetBackgroundColor(Green);
                        }
                        else
                        {
                            shape2.FillTransparency = 1.0F;
                        }
                        string choice = votes[i];
                        if (choice != null)
                        {
                            shape2.setText(choice, -1, false);
                            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V"))
                            {
                                if (choice.Equals("V"))
                                {
                                    shape2.FillTransparency = 0.0F;
                                    shape2.SetBackgroundColor(GREENCOLOR);
                                }
                                else
                                {
                                    shape2.FillTransparency = 0.0F;
                                    shape2.SetBackgroundColor(REDCOLOR);
                                }
                            }
                        }
                        else
                        {
                            shape2.setText("-", -1, false);
                        }
                    }
                }
                catch (Exception e)
                {
                }
            }
            // num counts the positions that fell on this page, so every box after them is blanked:
            // the label is emptied and the choice box goes back to "0" and transparent. Example:
            // with 130 votes, a page size of 100 and nextCounter 1, 30 boxes are filled and boxes
            // 31 to 150 are cleared.
            for (int i = num; i < 150; i++)
            {
                try
                {
                    PowerPointShape shape1 = selectedSlide.Shapes["keypad" + (i + 1)];
                    shape1.setText("", -1, false);

                    shape2 = selectedSlide.Shapes["choice" + (i + 1)];

                    shape2.setText("0", -1, false);
                    shape2.FillTransparency = 1.0F;

                }
                catch (Exception e)
                { 
                }
            }
            return true;
        }
       
        /// <summary>
        /// Besides clearing the choice boxes, this writes back the keypad labels 1 to 150, since
        /// showIndividual150Votes replaces them with paged numbers or empty text.
        /// </summary>
        private bool resetIndividual150Votes(PowerPointSlide selectedSlide)
        {


            for (int i = 0; i < 150; i++)
            {
                try
                {
                    PowerPointShape shape1 = selectedSlide.Shapes["keypad" + (i + 1)];
                    shape1.setText(Convert.ToString(i+1), -1, false);
                    PowerPointShape shape = selectedSlide.Shapes["choice" + (i + 1)];
                    shape.setText("0", -1, false);
                    shape.FillTransparency = 1.0F;
                }
                catch (Exception e)
                {
                }

            }

            return true;
        }
        /// <summary>
        /// The 250 layout has no choice boxes; showIndividual250Votes writes votes into the keypad
        /// rectangles themselves. Rows are 31 apart, since only one row of shapes per line is
        /// needed. After the 240th keypad, the last 10 start at x 195 on a row at y 472.
        /// </summary>
        private bool createIndividual250Slide(PowerPointSlide selectedSlide)
        {
            int left1 = 30;
            int top1 = 100;

            for (int i = 0; i < 250; i++)
            {
                PowerPointShape shape1 = selectedSlide.Shapes.AddShapeRectangle(left1, top1, 30, 25);
                shape1.Name = "keypad" + (i + 1);
                shape1.setText(System.Convert.ToString(i + 1), -1, false);

                left1 += 33;
                if (((i + 1) % 20) == 0)
                {
                    top1 += 31;
                    left1 = 30;
                    if ((i + 1) % 240 == 0)
                        left1 = 30 + 165;
                }
            }

            return true;
        }
        /// <summary>
        /// Searches keypads by box number as the 50 version does and colours a right answer with
        /// GOOD_ANSWER_COLOR. With the JOKER4 play-joker type and both PLAYJOKER_MIN and
        /// PLAYJOKER_MAX set, a vote shows only if it parses to a number within that inclusive
        /// range. Otherwise it shows "-".
        /// </summary>
        private bool showIndividual250Votes(PowerPointSlide selectedSlide,  string[] keypads,string[] votes,bool[] rights)
        {
            int Green = GREENCOLOR;
            try
            {
                Green = Convert.ToInt32(getProperty(RendererProperty.GOOD_ANSWER_COLOR));
            }
            catch (Exception ex)
            { }
            // -1 means no range. If PLAYJOKER_MIN fails to parse, min stays -1 and every vote is
            // shown unfiltered.
            int min = -1;
            int max = -1;
            if (getProperty(RendererProperty.PLAYJOKER_TYPE).Equals(RendererValue.JOKER4.ToString()))
            {
                string minv =getProperty(RendererProperty.PLAYJOKER_MIN);
                string maxv = getProperty(RendererProperty.PLAYJOKER_MAX);
                if (!minv.Equals("") && !maxv.Equals(""))
                {
                    try
                    {
                        min = Convert.ToInt32(minv);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        max = Convert.ToInt32(maxv);
                    }
                    catch (Exception ex)
                    { }
                }
            }
            for (int i = 0; i < 250; i++)
            {
                try
                {
                    PowerPointShape shape1 = selectedSlide.Shapes["keypad" + (i + 1)];
                    string choice = null;
                    for (int j = 0; j < keypads.Length; j++)
                    {
                       
                        if (keypads[j].Equals(Convert.ToString(i + 1)))
                        {
                            // The colour is applied before the range check, so a keypad with a
                            // right answer is coloured even when its vote is then hidden as "-".
                            // The fill is only cleared by resetIndividual250Votes.
                            if (rights[j])
                            {
                                shape1.FillTransparency = 0.0F;
                                shape1.SetBackgroundColor(Green);
                            }
                            choice = votes[j];
                            if (min == -1)
                                break;
                            // A vote that is not a number stays at -1. For a range with min 0 or
                            // more, it fails the check and is shown as "-". If max failed to parse
                            // it also stays -1, so with min 0 or more every vote fails.
                            int value=-1;
                            try
                            {
                                value = Convert.ToInt32(choice);
                            }
                            catch (Exception exx)
                            { }
                            if (value >= min && value <= max)
                                break;
                            choice = null;
                            break;

                        }
                    }
                    if (choice != null)
                    {
                       shape1.setText(choice,-1,false);
 
                    }
                    else
                    {
                        
                      shape1.setText("-", -1, false);
                    }
                }
                catch (Exception e)
                {

                }

            }

            return true;
        }
        /// <summary>
        /// Writes each keypad number back and makes the fill transparent, undoing both the vote
        /// text and the right-answer colour.
        /// </summary>
        private bool resetIndividual250Votes(PowerPointSlide selectedSlide)
        {


            for (int i = 0; i < 250; i++)
            {
                try
                {
                    PowerPointShape shape1 = selectedSlide.Shapes["keypad" + (i + 1)];
                    shape1.setText(Convert.ToString(i + 1), -1, false);
                    shape1.FillTransparency = 1.0F;
                }
                catch (Exception e)
                {
                }

            }

            return true;
        }
     
        

        /// <summary>
        /// Builds 5 rows of 10 squares, each 50 points, starting at x 110 and y 120, and names them
        /// choice1 to choice50 row by row. Each row has a text label on the left and one on the
        /// right. A correct-answer text box goes below the grid.
        /// </summary>
        private bool createIndividual50GridSlide(PowerPointSlide selectedSlide)
        {
            int left1 = 110;
            int top1 = 120;
            PowerPointShape shape1;
            int shapenum = 1;
            for (int i = 0; i < 5; i++)
            {
                shape1 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left1 - 50, top1 + i * 50 + 6, 50, 50);
                // i + "1" is string concatenation, giving "01", "11", "21", "31" and "41", the
                // first number of each row. The right-hand label (i+1)*10 gives the last number,
                // 10 to 50.
                shape1.setText(i+"1", 24, true);
                for (int j = 0; j < 10; j++)
                {
                    shape1 = selectedSlide.Shapes.AddShapeRectangle(left1 + j * 50, top1 + i * 50, 50, 50);
                    shape1.Name = "choice" + (shapenum);
                    shape1.setText(" ", -1, false);
                    shape1.FillTransparency = 1.0F;
                    shape1.SetFontColor(BLACKCOLOR);
                    shapenum++;
                }
                shape1 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left1 + 500, top1 + i * 50 + 6, 50, 50);
                shape1.setText(Convert.ToString((i+1)*10), 24, true);
            }
            // A 4-point-wide bar with colour value 0 runs from x 358 to 362, centred on the x 360
            // boundary between columns 5 and 6. It is 250 high, which covers all five rows.
            shape1 = selectedSlide.Shapes.AddShapeRectangle(left1 + 248, top1, 4, 250);
            shape1.SetBackgroundColor(0);
            shape1 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left1, 440, 500, 50);
            shape1.setTextAlignCenter();
            string text = "Correct Answer = ## ";
            shape1.setText(text, 36, true);
            // The initial text is also kept in the "OldText" tag of the box named RIGHTANSWERTAG,
            // next to the text itself.
            shape1.Tags.Add("OldText", text);
            shape1.Name = RIGHTANSWERTAG;
           
            return true;
        }
        /// <summary>
        /// Grid boxes are reset to a single space and a transparent fill, the same as
        /// createIndividual50GridSlide leaves them.
        /// </summary>
        private bool resetIndividual50GridVotes(PowerPointSlide selectedSlide)
        {
 
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    PowerPointShape shape2 = selectedSlide.Shapes["choice" + (i + 1)];
                    shape2.FillTransparency = 1.0F;
                    shape2.setText(" ", -1, false);
                 }
                catch (Exception e)
                {

                }

            }
            return true;
        }
        /// <summary>
        /// Finds each square's vote as showIndividual50Votes does. Here only "V" gets an opaque
        /// green fill; other votes change only the text. A square with no vote gets an empty string
        /// rather than the space used by creation and reset.
        /// </summary>
        private bool showIndividual50GridVotes(PowerPointSlide selectedSlide,  string[] keypads,string[] votes)
        {
            for (int i = 0; i < 50; i++)
            {
                try
                {
                    PowerPointShape shape2 = selectedSlide.Shapes["choice" + (i + 1)];
                    string choice = null;
                    for (int j = 0; j < keypads.Length; j++)
                    {

                        if (keypads[j].Equals(Convert.ToString(i + 1)))
                        {
                            choice = votes[j];
                                break;
                        }
                    }
                    if (choice != null)
                    {
                        
                        shape2.setText(choice, -1, false);
                       
                        if (choice.Equals("V"))
                        {
                            shape2.FillTransparency = 0.0F;
                            shape2.SetBackgroundColor(GREENCOLOR);
                        }
                        
                    }
                    else
                    {
                         
                        shape2.setText("", -1, false);
                    }
                }
                catch (Exception e)
                {

                }

            }

            return true;
        }
        #endregion
        #region Joker

        
        /// <summary>
        /// Inserts a slide titled with the given title or "Select Your Category", then lists the
        /// categories numbered from 1 in a band 320 points high starting at y 150.
        /// </summary>
        private bool createSlideJokerCategory(string title,string[] categories,string template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
                return false;
            PowerPointShape shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 20, 600, 100);
            if (title != null)
                shape.setText(title, 36, true);
            else
                shape.setText("Select Your Category", 36, true);
            shape.setTextAlignCenter();
            if (categories != null && categories.Length > 0)
            {
                int fontsize = 28;
                // The font shrinks by 2 for each category beyond 5. With 8 categories it is 22,
                // bandsize is 40, offset is 20, boxes sit at y 160, 200 and so on, and each box is
                // min(34, 20) = 20 high.
                if (categories.Length > 5)
                    fontsize -= (categories.Length - 5)*2;
                int bandsize = 320 / categories.Length;
                int offset = bandsize / 2;

                int left = 0;
                for (int i = 0; i < categories.Length; i++)
                {
                    // left is never set back, so from the 10th category on (the first two-digit
                    // number) every box starts 16 points further left, at x 44.
                    if (i == 9)
                        left = 16;
                    PowerPointShape shape1 = newSlide.Shapes.AddTextboxTextOrientationHorizontal(60 - left, 150 + offset / 2 + i * bandsize, 300, Math.Min(34, offset));
                    shape1.setText((i + 1) + ": " + categories[i], fontsize, true);
                    shape1.Name = ANSWERTAG + (i + 1);
                    shape1.setTextAlignLeft();
                }
            }
            return true;

        }
        /// <summary>
        /// Inserts a slide with a title, or "Play your joker" when none is given, and two answer
        /// columns at x 200 and 400. Only the "100%" boxes above the "1=YES" and "2=NO" labels are
        /// named ANSWERTAG + "1" and ANSWERTAG + "2", so only they can be found by name later.
        /// </summary>
        private bool createSlidePlayJoker(string title, string template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
                return false;
            PowerPointShape shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 20, 600, 100);
            if (title != null)
                shape.setText(title, 36, true);
            else
                shape.setText("Play your joker", 36, true);
            shape.setTextAlignCenter();

            shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(200, 400, 150, 50);
            shape.setText("1=YES", 36, true);
            shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(200, 300, 150, 50);
            shape.setText("100%", 36, true);
            shape.Name = ANSWERTAG + "1";
           

            shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 400, 150, 50);
            shape.setText("2=NO", 36, true);
            shape = newSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 300, 150, 50);
            shape.setText("100%", 36, true);
            shape.Name = ANSWERTAG + "2";
            return true;

        }
        #endregion
        #region PPTKeyEventListen
        /// <summary>
        /// Creates the hotkeys object with a HotKeyDlg form and subscribes hotkeys_HotKeyPress. It
        /// must run before startPPTKeyEventListen or stopPPTKeyEventListen, because both call
        /// hotkeys.Clear().
        /// </summary>
        public void initPPTKeyEventListen()
        {
            HotKeyDlg form = new HotKeyDlg();
            hotkeys = new HotKey(form );
            hotkeys.HotKeyPress += new HotKey.HotKeyHandler(hotkeys_HotKeyPress);

        }
        /// <summary>
        /// Sets the stop flag and aborts the polling thread. Unlike stopPPTKeyEventListen, it
        /// leaves the registered keys and PPTKeyEventListenStarted as they are.
        /// </summary>
        public void endPPTKeyEventListen()
        {
            if (internalActionThread != null)
            {
                internalActionThreadStop = true;
                internalActionThread.Abort();
                internalActionThread = null;

            }
        }
        /// <summary>
        /// A hot-key press is passed straight to DoAction on the thread that raises the event; it
        /// does not go through internalAction and the polling thread.
        /// </summary>
        private void hotkeys_HotKeyPress(object sender, HotKeyArgs args)
        {
            System.Diagnostics.Trace.WriteLine("HotKeyPress : " + internalAction);
            ediVoteActionListener.DoAction(args.Action);
        }
        /// <summary>
        /// Passes the mouse event's action to the same listener as the hot keys.
        /// </summary>
        private void MousePress(object sender, MouseArgs args)
        {
            System.Diagnostics.Trace.WriteLine("MousePress : " + args.MouseMsg + "," + args.Action);
            ediVoteActionListener.DoAction(args.Action);
           
        }

        /// <summary>
        /// Does nothing when already started. Any old polling thread is only flagged to stop and
        /// dropped, not waited for. If hotKeyMgr is null, it returns after that without registering
        /// keys or starting a thread.
        /// </summary>
        public void startPPTKeyEventListen()
        {
            System.Diagnostics.Trace.WriteLine("startPPTKeyEventListen In");

            if (PPTKeyEventListenStarted)
                return;
            if (internalActionThread != null)
            {
                internalActionThreadStop = true;
              
                internalActionThread = null;
            }
            if (hotKeyMgr == null)
                return;
            hotkeys.Clear();
            // The list saved by the hot key dialog is read again, so keys saved since the start apply.
            hotKeyMgr = HotKeyMgr.LoadXml() ?? hotKeyMgr;
            // Each key is registered on its own, so a key that fails to parse or register is
            // logged with its label and the others are still registered.
            foreach (HotKeyInfo info in hotKeyMgr.HotKeys)
            {
                try
                {
                    hotkeys.RegisterHotKey(getHotKey(info), getHotKeyModifiers(info), info.Action);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine("startPPTKeyEventListen Error " + ex.Message + " : " + info.KeyLabel);

                }
            }
           
            PPTKeyEventListenStarted = true;
            // InternalKeyProcess sets the shared stop flag back to false when it starts. The old
            // thread checks the flag every 10 ms, and this 100 ms pause gives it time to see true
            // and end before the new thread clears the flag.
            Thread.Sleep(100);
            internalActionThread = new Thread(InternalKeyProcess);
            internalActionThread.Start();
            System.Diagnostics.Trace.WriteLine("startPPTKeyEventListen Out");

           
        }
        /// <summary>
        /// Flags the polling thread to end on its next 10 ms check and drops the reference without
        /// waiting for it. It then clears the keys and marks listening as stopped, so
        /// startPPTKeyEventListen can run again.
        /// </summary>
        public void stopPPTKeyEventListen()
        {

            if (internalActionThread != null)
                System.Diagnostics.Trace.WriteLine("stopPPTKeyEventListen In" + internalActionThread.ManagedThreadId+" , " + PPTKeyEventListenStarted);
            if (internalActionThread != null)
            {
                internalActionThreadStop = true;
               
                internalActionThread = null;

            }  
            
            // Every key the start registered from the list.
            hotkeys.Clear();
            PPTKeyEventListenStarted = false;
            System.Diagnostics.Trace.WriteLine("stopPPTKeyEventListen Out");

        }
        
        /// <summary>
        /// The key of a saved shortcut: a name of the hot key dialog's list ("[PAUSE]") or of Keys ("Space").
        /// </summary>
        private static Keys getHotKey(HotKeyInfo info)
        {
            // When the dialog list gives null for the name, Enum.Parse reads it as a Keys member
            // name. An unknown name throws ArgumentException, which startPPTKeyEventListen catches
            // and logs.
            return (Keys)(HotKeyMgr.getAvailableKeys()[info.Key] ?? Enum.Parse(typeof(Keys), info.Key));
        }

        private static HotKey.HotKeyModifiers getHotKeyModifiers(HotKeyInfo info)
        {
            // Combines the flags that are set; no modifiers gives 0. Control with Shift, for
            // example, gives Control | Shift.
            return (info.Alt ? HotKey.HotKeyModifiers.Alt : 0) | (info.Control ? HotKey.HotKeyModifiers.Control : 0)
                | (info.Shift ? HotKey.HotKeyModifiers.Shift : 0);
        }

        /// <summary>
        /// Runs on the thread started by startPPTKeyEventListen and polls every 10 ms for a pending
        /// internalAction. It runs until the stop flag is set.
        /// </summary>
        private void InternalKeyProcess()
        {
            try
            {
                internalActionThreadStop = false;
                while (!internalActionThreadStop)
                {
                    try
                    {
                        Thread.Sleep(10);

                        if (internalAction != null)
                        {
                            System.Diagnostics.Trace.WriteLine("HotKeyProcess >> " + internalAction);

                            // The action is copied and the field cleared before dispatch, so the
                            // next poll does not dispatch the same action again.
                            string action = internalAction;
                            internalAction = null;
                            ediVoteActionListener.DoAction(action);


                        }

                    }
                    catch (Exception ex)
                    {
     
                        // A failing DoAction is only logged, and polling continues with the next
                        // cycle.
                        System.Diagnostics.Trace.WriteLine("HotKeyMessageProcess >> " + ex.Message);
                    }
                }
                System.Diagnostics.Trace.WriteLine("HotKeyMessageProcess end ");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("HotKeyMessageProcess error " + ex.StackTrace);
            }
        }
        #endregion
       #region MTM
        /// <summary>
        /// Returns the keypad digits that count on a moment-to-moment slide. The three bar and
        /// graph types give {1, 3}, matching the "1=Feel Good" and "3=Feel Bad" labels, and "MTM++"
        /// gives {1, 2, 3, 4}, matching its four labels. Any other tag, or no slide, gives null.
        /// </summary>
        public int[] getMomentToMomentDigits()
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
                selectedSlide = pptMgr.GetCurrentSlide();
            int[] digits = null;
            if (selectedSlide != null)
            {
                if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTMBar") ||
                    selectedSlide.Tags[SLIDETYPETAG].Equals("MTMBarGraph") ||
                    selectedSlide.Tags[SLIDETYPETAG].Equals("MTMGraph"))
                {
                    digits = new int[2];
                    digits[0] = 1;
                    digits[1] = 3;
                }
                else if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTM++")) {
                    digits = new int[4];
                    for (int i = 0; i < 4; i++)
                        digits[i] = i + 1;
                }
            }
            return digits;
        }
        /// <summary>
        /// Inserts a slide and builds the layout for the code. A code outside the switch, such as
        /// "MTMBarGraph", leaves the inserted slide and returns false.
        /// </summary>
        private bool createSlideMomentToMoment(string code,string quest,string[] answers, string template)
        {
            PowerPointSlide newSlide = insertSlide(template);
            if (newSlide == null)
                return false;
            
            bool result = false;
            switch (code)
            {
                case "MTMBar":
                    result= createSlideMTMBar(newSlide,template);
                    break;
                case "MTMGraph":
                    result = createSlideMTMGraph(newSlide, template);
                    break;
                case "MTM++":
                    result = createSlideMTMPlusPlus(newSlide, template);
                    break;

            }
            return result;

        }
        /// <summary>
        /// Places a "1=Feel Good" and a "3=Feel Bad" label with a 150×300 bar each, at x 200 and
        /// 400 from y 100. The bars are coloured goodColor and badColor.
        /// </summary>
        private bool createSlideMTMBar(PowerPointSlide selectedSlide, string template)
        {
            PowerPointShape shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(20, 0, 250, 50);
            shape.setText("1=Feel Good", 36, true);
            // AddBar

            addBar("Good", null, 200, 100, 150, 300);
            PowerPointShape barShape = null;
            // getShapeBar with the same name passed to addBar fetches the bar just added. If it is
            // not found, the bar keeps its default colour and creation still returns true.
            barShape = getShapeBar(selectedSlide, "Good", 1);
            if (barShape != null)
                barShape.SetBackgroundColor(goodColor);

            shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(470, 0, 250, 50);
            shape.setText("3=Feel Bad", 36, true);
            addBar("Bad", null, 400, 100, 150, 300);
            barShape = getShapeBar(selectedSlide, "Bad", 1);
            if (barShape != null)
                barShape.SetBackgroundColor(badColor);
           
            return true;
        }
        /// <summary>
        /// Same two coloured bars as createSlideMTMBar, but with four stacked labels from "1=++" to
        /// "4=--" down the left edge, 50 points apart.
        /// </summary>
        private bool createSlideMTMPlusPlus(PowerPointSlide selectedSlide, string template)
        {
            PowerPointShape shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(0, 0, 150, 50);
            shape.setText("1=++", 36, true);
            shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(0, 50, 150, 50);
            shape.setText("2=+", 36, true);
            shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(0, 100, 150, 50);
            shape.setText("3=-", 36, true);
            shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(0, 150, 150, 50);
            shape.setText("4=--", 36, true);
            
            addBar("Good", null, 200, 100, 150, 300);
            PowerPointShape barShape = null;
            barShape = getShapeBar(selectedSlide, "Good", 1);
            if (barShape != null)
                barShape.SetBackgroundColor(goodColor);

            addBar("Bad", null, 400, 100, 150, 300);

           

            barShape = getShapeBar(selectedSlide, "Bad", 1);
            if (barShape != null)
                barShape.SetBackgroundColor(badColor);
             return true;
        }
       
       
        #endregion
    }
}
