/*
 * Reads a slide's answer texts, right-answer flags and weights from slide and shape tags and named
 * shapes. It builds and fills a test slide holding a grid of numbered keypads, and it creates,
 * updates and resets a timer shape named timerName in one of three styles. Most public methods use
 * the slide shown in the slideshow and fall back to the slide being edited. addTimer writes
 * internal tags on the timer shape, and setTimer, updateTimer, resetTimer and getMaxTimerInfo
 * later read them back. Most failures are caught and traced and lead to an empty array or false,
 * and NextAction advances the show on a separate thread.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Diagnostics;
using PowerPointRenderer.Properties;
using Microsoft.Win32;
using JaldaDex;
using PowerPointMgrInterface;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl
    {
        /// <summary>
        /// Returns the answer strings for the selected slide. A keep-bullet slide with exactly one
        /// extracted entry is split on ';'. Some slide types are handled on their own. Otherwise
        /// the method reads answers numbered from 1 up to getAnswerNumber(). Any exception,
        /// including a null slide, is traced and gives an empty array.
        /// </summary>
        public string[] getAnswers()
        {
            // When no show slide comes back, the slide being edited is used instead.
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

            if (selectedSlide == null)
                selectedSlide = pptMgr.GetCurrentSlide();

            try
            {
                if (selectedSlide.Tags[SLIDEKEEPBULLET].Equals("Yes"))
                {
                    // Only a list with exactly one entry is split here. Any other count falls
                    // through to the slide-type checks below.
                    ArrayList listAnswers = extractPotentialAnswerList();
                    if (listAnswers != null && listAnswers.Count == 1)
                    {
                        // The count of 20 caps the pieces at 20, with any rest left joined in the
                        // last piece. For example, "A;B;C" gives three answers.
                        String[] answerinfos = ((String)listAnswers[0]).Split(new char[] { ';' }, 20);      // a max of 10 is supported
                        // For example, 12 pieces are cut down to the first 10, and the last two
                        // are dropped.
                        if (answerinfos.Length > 10)
                        {
                            String[] buffer = new string[10];
                            for (int i = 0; i < buffer.Length; i++)
                            {
                                buffer[i] = answerinfos[i];
                            }

                            answerinfos = buffer;
                        }
                        return answerinfos;
                    }
                }

                string[] answer = null;

                // Find answers
                if (selectedSlide.Tags[SLIDETYPETAG].Equals("Delegate"))
                {
                    return getDelegateAnswers(selectedSlide);
                }
                else if (selectedSlide.Tags[SLIDETYPETAG].Equals("ScoreHisto"))
                {
                    return getHistoDefaultValues(selectedSlide);
                }
                else if (selectedSlide.Tags[SLIDETYPETAG].Equals("SliderScoreDemo"))
                {
                    // A null result does not return here. It falls through to the generic
                    // numbered-answer reading below.
                    answer = getSliderDemoValues(selectedSlide);
                    if (answer != null)
                        return answer;
                }
                else if (selectedSlide.Tags[SLIDETYPETAG].Equals("SMSSlide1"))
                {
                    // An SMS slide has a single "answer", which is the phone-number property.
                    answer = new string[1];
                    answer[0] = getProperty(RendererProperty.PHONENUMBER);
                    return answer;
                }

                // A count of zero or below skips the loop and ends in the empty array at the
                // bottom.
                int numberAnswers = getAnswerNumber();

                if (numberAnswers > 0)
                {
                    answer = new string[numberAnswers];

                    for (int i = 0; i < numberAnswers; i++)
                    {
                        // getPageText does not return the correct values on versions of PowerPoint other than the one 
                        // that wrote the pptx.  It returns the last shown value, not the expected value.
                        string curr = selectedSlide.getPageText(ANSWERTAG + (i + 1));
                        // Keys are 1-based: the first answer uses ANSWERTAG followed by "1". Empty
                        // or missing page text falls back to the slide tag of the same name.
                        if( curr == null || curr.Equals("") )
                            curr = selectedSlide.Tags[ANSWERTAG + (i + 1)];

                        answer[i] = curr;
                    }

                    return answer;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(">> getAnswers() " + e.Message);
            }
            // Reached on an exception, on a count of zero or below, and on a slider slide whose
            // numbered-answer count is not positive.
            return new string[0];
        }

        /// <summary>
        /// Returns one right-answer flag per numbered answer, read from slide tags RIGHTTAG plus
        /// the 1-based index. Any failure outside the per-answer parse gives an empty array.
        /// </summary>
        public bool[] getRights()
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

            if (selectedSlide == null)
                selectedSlide = pptMgr.GetCurrentSlide();

            try
            {
                int numberAnswers = getAnswerNumber(); 

                if (numberAnswers > 0)
                {
                    bool[] answer = new bool[numberAnswers];

                    for (int i = 0; i < numberAnswers; i++)
                    {
                        string data = selectedSlide.Tags[RIGHTTAG + (i + 1)];

                        try
                        {
                            // Convert.ToBoolean accepts "True" or "False" in any case and maps a
                            // null string to false. Other text such as "Yes" throws and is stored
                            // as false by the catch below.
                            answer[i] = Convert.ToBoolean(data);
                        }
                        catch (Exception)
                        {
                            answer[i] = false;
                        }
                    }

                    return answer;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(">> getRights()" + e.Message);

            }

            return new bool[0];
        }

        /// <summary>
        /// Returns one integer weight per numbered answer. The weight is first read from the
        /// WEIGHTTAG tag on the answer shape, then from the slide tag WEIGHTTAG plus the 1-based
        /// index. Values that are missing or not numeric become 0.
        /// </summary>
        public int[] getWeights()
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

            if (selectedSlide == null)
                selectedSlide = pptMgr.GetCurrentSlide();

            try
            {
                int numberAnswers = getAnswerNumber();

                if (numberAnswers > 0)
                {
                    int[] answer = new int[numberAnswers];

                    for (int i = 0; i < numberAnswers; i++)
                    {
                        string data = null;

                        try
                        {
                            // If there is no shape named after the answer, or the lookup throws,
                            // data stays null and the slide-level tag is tried.
                            PowerPointShape pptShape = selectedSlide.Shapes[ANSWERTAG + (i + 1)];
                            data = pptShape.Tags[WEIGHTTAG];
                        }
                        catch (Exception)
                        {
                        }

                        // An empty shape tag is turned into null so that the slide-level fallback
                        // below applies to it too.
                        if (data != null && data.Equals(""))
                            data = null;

                        if (data == null)
                            data = selectedSlide.Tags[WEIGHTTAG + (i + 1)];

                        try
                        {
                            // For example, "3" gives 3. A null string gives 0, and "abc" throws
                            // and is stored as 0.
                            answer[i] = Convert.ToInt32(data);
                        }
                        catch (Exception)
                        {
                            answer[i] = 0;
                        }
                    }

                    return answer;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(">> getWeights() " + e.Message);
            }

            return new int[0];
        }

        /// <summary>
        /// Walks every top-level shape by the string form of its 1-based position and recurses into
        /// groups. The visibility of all shapes tagged SHOWVISIBLE is set to b.
        /// </summary>
        private void setSlideVisible(PowerPointSlide selectedSlide, bool b)
        {
            // Positions run from 1 to Count inclusive, hence the + 1 in the bound.
            for (int i = 1; i < selectedSlide.Shapes.Count + 1; i++)
            {
                PowerPointShape pptShape = selectedSlide.Shapes[Convert.ToString(i)];

                if (pptShape.isGroup())
                {
                    // Groups are not changed themselves. Only their leaf members are.
                    setGroupVisible(b, pptShape);
                }
                else
                {
                    setShapeVisible(b, pptShape);
                }
            }
        }

        private void setGroupVisible(bool b, PowerPointShape group)
        {
            // GroupItems is indexed from 1, like Shapes. Nested groups recurse, so members at any
            // depth are reached.
            for (int i = 1; i < group.GroupItems.Count + 1; i++)
            {
                PowerPointShape pptShape = group.GroupItems[i];

                if (pptShape.isGroup())
                {
                    setGroupVisible(b, pptShape);
                }
                else
                {
                    setShapeVisible(b, pptShape);
                }
            }
        }

        private void setShapeVisible(bool b, PowerPointShape sha)
        {
            // Shapes whose SHOWVISIBLE tag is not TAGTRUE keep their visibility. For tagged
            // shapes, this amounts to Visible = b.
            if (sha.Tags[SHOWVISIBLE].Equals(TAGTRUE))
                if (b)
                    sha.Visible = true;
                else
                    sha.Visible = false;
        }


        /// <summary>
        /// Reads the number of percentage decimals from a slide tag. A missing or non-numeric value
        /// gives 0.
        /// </summary>
        private int getPercentageDecimalNumber(PowerPointSlide selectedSlide)
        {
            try
            {
                return Convert.ToInt32(selectedSlide.Tags[PROPPERCENTAGEDECIMALNUM]);
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Inserts a slide from the template and lays out an optional picture and up to five
        /// centred answer text boxes. The boxes start at top 150 and step down 70 points each, with
        /// font sizes 26, 22, then 18. Answers past the fifth are not placed. The method returns
        /// false only when the slide cannot be inserted.
        /// </summary>
        private bool createTofTest(String quest, String[] answers, String template)
        {
            PowerPointSlide selectedSlide = insertSlide(template);

            if (selectedSlide == null)
                return false;

            PowerPointShape pptShape = null;
            if (quest != null)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(quest); 
                // The picture is added only when quest names an existing file. Otherwise the slide
                // simply has no photo.
                if(fi.Exists)
                {
                    pptShape = selectedSlide.Shapes.AddPicture(quest, 500.0f, 100.0f, 100.0f, 100.0f);
                    pptShape.Name = "Photo";
                }

            }

            if (answers.Length > 0)
            {
                // Each box is 500 wide and 50 high at left 100. The names follow "12juin" plus the
                // 1-based answer position.
                pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100.0f, 150.0f, 500.0f, 50.0f);
                pptShape.setText(answers[0], 26, true);
                pptShape.setTextAlignCenter();
                pptShape.Name = "12juin1";
            }

            if (answers.Length > 1)
            {
                pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100.0f, 220.0f, 500.0f, 50.0f);
                pptShape.setText(answers[1], 22, true);
                pptShape.setTextAlignCenter();
                pptShape.Name = "12juin2";
            }

            if (answers.Length > 2)
            {
                pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100.0f, 290.0f, 500.0f, 50.0f);
                pptShape.setText(answers[2], 18, true);
                pptShape.setTextAlignCenter();
                pptShape.Name = "12juin3";
            }

            if (answers.Length > 3)
            {
                pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100.0f, 360.0f, 500.0f, 50.0f);
                pptShape.setText(answers[3], 18, true);
                pptShape.setTextAlignCenter();
                pptShape.Name = "12juin4";
            }

            if (answers.Length > 4)
            {
                pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(100.0f, 430.0f, 500.0f, 50.0f);
                pptShape.setText(answers[4], 18, true);
                pptShape.setTextAlignCenter();
                pptShape.Name = "12juin5";
            }

            return true;
        }

        /// <summary>
        /// Inserts a template slide with label and value pairs for port, product, version, serial
        /// and channel, then a grid of 250 keypad rectangles. Value boxes start as "xxx" and are
        /// named so that resetTestPage and showTestPage can find them.
        /// </summary>
        private bool createTestSlide(String code, String name, String template)
        {
            PowerPointSlide selectedSlide = insertSlide(template);

            if (selectedSlide == null)
                return false;

            PowerPointShape pptShape;
            // The first row holds port, product and version at top 20, and the second holds serial
            // and channel at top 60. Each label box is followed by its named value box.
            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(10.0f, 20.0f, 140.0f, 36.0f);
            pptShape.setText(Resources.TestPagePort, testPageFontSize, false);

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(150.0f, 20.0f, 60.0f, 36.0f);
            pptShape.setText("xxx", testPageFontSize, true);
            pptShape.Name = "port";

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(230.0f, 20.0f, 140.0f, 36.0f);
            pptShape.setText(Resources.TestPageProduct, testPageFontSize, false);

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(380.0f, 20.0f, 60.0f, 36.0f);
            pptShape.setText("xxx", testPageFontSize, true);
            pptShape.Name = "product";

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(460.0f, 20.0f, 140.0f, 36.0f);
            pptShape.setText(Resources.TestPageVersion, testPageFontSize, false);

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(600.0f, 20.0f, 60.0f, 36.0f);
            pptShape.setText("xxx", testPageFontSize, true);
            pptShape.Name = "version";

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(230.0f, 60.0f, 140.0f, 36.0f);
            pptShape.setText(Resources.TestPageSerialNum, testPageFontSize, false);

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(380.0f, 60.0f, 100.0f, 36.0f);
            pptShape.setText("xxx", testPageFontSize, true);
            pptShape.Name = "serial";

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(460.0f, 60.0f, 140.0f, 36.0f);
            pptShape.setText(Resources.TestPageChannel, testPageFontSize, false);

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(600.0f, 60.0f, 60.0f, 36.0f);
            pptShape.setText("xxx", testPageFontSize, true);
            pptShape.Name = "channel";

            int startLeft = 30;
            int startTop = 100;

            // There are 20 keypads per row, stepping 33 points across and 31 points down. For
            // example, keypad 21 sits at left 30, top 131. That makes 12 full rows (240 keypads)
            // and a last row of 10.
            for (int i = 0; i < 25 * 10; i++)       // max number of keypad
            {
                pptShape = selectedSlide.Shapes.AddShapeRectangle(startLeft, startTop, 30.0f, 25.0f);
                pptShape.SetBackgroundColor(testGreyColor);
                // Keypad names and labels are 1-based: index i becomes "keypad" + (i + 1).
                pptShape.Name = "keypad" + (i + 1);
                pptShape.setText((i + 1) + "", -1, false);
                startLeft = startLeft + 33;
                if ((i + 1) % 20 == 0)
                {
                    startTop = startTop + 31;
                    startLeft = 30;

                    // After keypad 240, the last row starts at 195 instead of 30. Its 10 cells
                    // (330 points) are then centred under the 660-point full rows: 195 + 165 = 30
                    // + 330.
                    if ((i + 1) % (24 * 10) == 0)
                    {
                        startLeft = 195;
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// Only acts on slides tagged TestPage, otherwise it returns false. It puts "xxx" back into
        /// the five value boxes and gives each keypad its number and grey background again. Every
        /// lookup has its own try, so a missing shape does not stop the rest.
        /// </summary>
        private bool resetTestPage(PowerPointSlide selectedSlide)
        {
            if (!selectedSlide.Tags[SLIDETYPETAG].Equals("TestPage"))
                return false;

            PowerPointShape pptShape;

            try
            {
                pptShape = selectedSlide.Shapes["port"];
                pptShape.setText("xxx", -1, false);
            }
            catch
            {
            }

            try
            {
                pptShape = selectedSlide.Shapes["product"];
                pptShape.setText("xxx", -1, false);
            }
            catch
            { 
            }
                
            try
            {
                pptShape = selectedSlide.Shapes["version"];
                pptShape.setText("xxx", -1, false);
            }
            catch
            { 
            }
                
            try
            {
                pptShape = selectedSlide.Shapes["serial"];
                pptShape.setText("xxx", -1, false);
            }
            catch
            { 
            }
                
            try
            {
                pptShape = selectedSlide.Shapes["channel"];
                pptShape.setText("xxx", -1, false);
            }
            catch 
            { 
            }
                
            // Covers the same 250 keypads that createTestSlide makes, so the vote numbers and
            // colours from showTestPage are undone.
            for (int i = 0; i < 25 * 10; i++)       // max number of keypad
            {
                try
                {
                    pptShape = selectedSlide.Shapes["keypad" + (i + 1)];
                    pptShape.setText((i + 1) + "", -1, false);
                    pptShape.SetBackgroundColor(testGreyColor);
                }
                catch (Exception)
                {
                }
            }

            return true;
        }

        /// <summary>
        /// Writes device details into the test slide and marks each keypad that voted. votes[i] and
        /// batteryLevels[i] go to keypad i + 1. It returns false when there is no slide or the
        /// slide is not tagged TestPage.
        /// </summary>
        public bool showTestPage(int port, string product, string version, string serial, int channel, int[] votes, int[] batteryLevels)
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

            if (selectedSlide == null)
                selectedSlide = pptMgr.GetCurrentSlide();


            // This check must come before the tag read below, which is outside any try and would
            // throw on a null slide.
            if (selectedSlide == null)
                return false;

            if (!selectedSlide.Tags[SLIDETYPETAG].Equals("TestPage"))
                return false;


            PowerPointShape pptShape;

            try
            {
                pptShape = selectedSlide.Shapes["port"];
                pptShape.setText(Convert.ToString(port), -1, false);
            }
            catch
            { 
            }
                
            try
            {
                pptShape = selectedSlide.Shapes["product"];
                pptShape.setText(product, -1, false);
            }
            catch
            { 
            }
                
            try
            {
                pptShape = selectedSlide.Shapes["version"];
                pptShape.setText(version, -1, false);
            }
            catch
            {
            }

            try
            {
                pptShape = selectedSlide.Shapes["serial"];
                pptShape.setText(serial, -1, false);
            }
            catch 
            { 
            }
                
            try
            {
                pptShape = selectedSlide.Shapes["channel"];
                pptShape.setText(Convert.ToString(channel), -1, false);
            }
            catch
            { 
            }
                
            // Each keypad has its own try. If a lookup fails, or batteryLevels is shorter than
            // votes, only that keypad is skipped or left partly updated.
            for (int i = 0; i < votes.Length; i++)   
            {
                try
                {
                    pptShape = selectedSlide.Shapes["keypad" + (i + 1)];

                    // A zero vote leaves the keypad as it was, so only keypads that answered
                    // change.
                    if (votes[i] != 0)
                    {
                        // The text is set before the colour. If batteryLevels[i] throws, the
                        // keypad shows its vote but keeps its old background.
                        pptShape.setText(Convert.ToString(votes[i]), -1, false);

                        // Battery 0 or 1 gives red, 2 gives yellow, and 3 or more gives green. For
                        // example, 4 gives green.
                        if (batteryLevels[i] < 2)
                        {
                            pptShape.SetBackgroundColor(testRedColor);
                        }
                        else if (batteryLevels[i] < 3)
                        {
                            pptShape.SetBackgroundColor(testYellowColor);
                        }
                        else
                        {
                            pptShape.SetBackgroundColor(testGreenColor);
                        }
                    }

                }
                catch (Exception) 
                { 
                }
            }


            return true;
        }

        /// <summary>
        /// Replaces any timer on the slide being edited with a new one of the style named by code,
        /// then records code in the slide's TIMERTYPETAG. An unknown code builds nothing and
        /// returns false, but the tag is still written. A null slide makes the builder throw, which
        /// is caught and returns false.
        /// </summary>
        public bool addTimer(string code, int max, bool dynamic)
        {
            PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();

            try
            {
                if (selectedSlide != null)
                {
                    PowerPointShape pptShape = null;
                    // found timer in current slide
                    try
                    {
                        // A failed lookup is traced and leaves pptShape null, meaning there is
                        // nothing to delete.
                        pptShape = selectedSlide.Shapes[timerName];
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(">> Timer 1" + e.Message);
                    }
                    if (pptShape != null)
                    {
                        // The old timer must be deleted first, because each add helper returns
                        // false when a shape named timerName already exists.
                        pptShape.Delete();
                    }
                }

                bool success = false;
                switch (code)
                {
                    case "Num":
                        success = addNumericTimer(selectedSlide);
                        break;
                    case "Clock":
                        success = addClockTimer(selectedSlide, max, dynamic);
                        break;
                    case "ClockBar":
                        // Both bar styles share one builder. code decides later whether the bar
                        // grows or shrinks.
                        success = addClockBarTimer(selectedSlide, code, max);
                        break;
                    case "ClockBarDown":
                        success = addClockBarTimer(selectedSlide, code, max);
                        break;
                    default:
                        break;
                }

                if (selectedSlide != null)
                {
                    selectedSlide.Tags.Add(TIMERTYPETAG, code);
                }

                return success;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Add Timer Problem : " + e.Message);

                return false;
            }
        }

        /// <summary>
        /// Applies a tick value to the shown or current slide's timer: -1 resets it, and other
        /// values redraw it. The property, the auction counter and currentTime are updated before
        /// the timer is looked up, so they change even when the slide has no timer and false is
        /// returned.
        /// </summary>
        public bool setTimer(int time)
        {
            Trace.WriteLine("setTimer");

            try
            {
                PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

                if (selectedSlide == null)
                    selectedSlide = pptMgr.GetCurrentSlide();

                setProperty(RendererProperty.TIMER_CURRENTTIME, Convert.ToString(time));

                setAuctionCounter(selectedSlide, time);

                currentTime = time;

                PowerPointShape pptShape = selectTimer(selectedSlide);

                if (pptShape == null)
                    return false;

                bool success = false;

                if (time == -1)    // reset counter
                {
                    success = resetTimer(selectedSlide, pptShape);
                }
                else
                {
                    // At 0, a dynamic clock that still shows a positive number sets its max tag to
                    // -1. getMaxTimerInfo then captures the displayed number as the new max. For
                    // example, "030" becomes 30.
                    if (time == 0)
                    {
                        int alert = Convert.ToInt32(pptShape.getText());
                        if (alert > 0 && "Yes".Equals(pptShape.Tags[INTERNALTIMERDYNTAG]))       // get new max value when counter is flashing
                        {
                            pptShape.Tags[INTERNALTIMERMAXTAG] = "-1";
                            getMaxTimerInfo(selectedSlide);     // retrieve max
                        }
                    }

                    // updateTimer calls getMaxTimerInfo again, so a max captured above is the one
                    // used to draw this tick.
                    success = updateTimer(selectedSlide, pptShape, time);
                }

                return success;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Set Timer Problem : " + e.Message);

                return false;
            }
        }

        /// <summary>
        /// Shows or hides the timer. It uses GetShape and checks for null instead of relying on a
        /// throwing lookup, and any error is only traced.
        /// </summary>
        private void setTimerVisible(bool visible)
        {
            try
            {
                PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

                if (selectedSlide == null)
                    selectedSlide = pptMgr.GetCurrentSlide();

                if (selectedSlide == null)
                    return;

                PowerPointShape pptShape = null;

                pptShape = selectedSlide.GetShape(timerName);

                if (pptShape != null)
                {
                    pptShape.Visible = visible;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("setTimerVisible Problem : " + e.Message);
            }
        }

        /// <summary>
        /// Redraws the timer according to its INTERNALTIMERTYPETAG: mm:ss text, remaining seconds,
        /// or bar width. It gets the max from getMaxTimerInfo on every call, which is where a
        /// pending dynamic max is captured. It returns true whenever it finishes without throwing.
        /// </summary>
        private bool updateTimer(PowerPointSlide selectedSlide, PowerPointShape timer, int time)
        {
            int initmax = getMaxTimerInfo(selectedSlide);
            // update display with time space max
            if (timer.Tags[INTERNALTIMERTYPETAG].Equals("00:00"))
            {
                // For example, time 125 gives seconds "5" padded to "05" and minutes "2" padded to
                // "02", so the display is "02:05". Minutes above 99 show three digits.
                String seconds = Convert.ToString(time % 60);
                if (seconds.Length < 2)
                {
                    seconds = "0" + seconds;
                }

                String minutes = Convert.ToString(time / 60);
                if (minutes.Length < 2)
                {
                    minutes = "0" + minutes;
                }

                timer.setText(minutes + ":" + seconds, -1, true);
            }
            else if (timer.Tags[INTERNALTIMERTYPETAG].Equals("Clock"))
            {
                // The clock shows max minus time, clamped at 0 and not zero-padded. For example,
                // with max 30, time 12 shows "18" and time 40 shows "0".
                if (initmax > -1)
                {
                    int rt = initmax - time;
                    int radiusTime = rt;
                    if (rt < 0)
                    {
                        radiusTime = 0;
                    }

                    String clockTime = Convert.ToString(radiusTime);
                    timer.setText(clockTime, -1, true);
                }
            }
            else if (timer.Tags[INTERNALTIMERTYPETAG].Equals("ClockBar") || timer.Tags[INTERNALTIMERTYPETAG].Equals("ClockBarDown"))
            {
                // manage the group
                if (timer.isGroup())
                {
                    PowerPointShape ppTBar = null;
                    // Each pass resets ppTBar to null, so it is non-null after the loop only when
                    // a member named "TimerBar" was found.
                    for (int i = 1; i < timer.GroupItems.Count + 1; i++)
                    {
                        ppTBar = timer.GroupItems[i];

                        if (ppTBar.Name.Equals("TimerBar"))
                        {
                            break;
                        }
                        ppTBar = null;
                    }

                    if (ppTBar != null)
                    {
                        // When max is 0 or less, the raw time * 100 is used as the percentage.
                        // Otherwise time is clamped to max and integer division is used.
                        int percentage = time * 100;
                        // adjust percentage
                        if (initmax > 0)
                        {
                            if (time > initmax)
                            {
                                time = initmax;
                            }
                            // ClockBar fills with elapsed time: max 10 and time 4 give 40.
                            // ClockBarDown shows what remains: 100 - 40 = 60. Time 15 is clamped
                            // to 10, giving 100 and 0.
                            if (timer.Tags[INTERNALTIMERTYPETAG].Equals("ClockBar"))
                            {
                                percentage = time * 100 / initmax;
                            }
                            else
                            {
                                percentage = 100 - (time * 100 / initmax);
                            }
                        }

                        // The bar's full width is the group width minus 6 points. Its width is
                        // that value scaled by the percentage.
                        float fullWidth = (float)(timer.Width - 6.0f);
                        ppTBar.Width = (float)(fullWidth * percentage / 100.00f);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Puts the timer back to its starting display: "00:00", a three-digit clock, or a full
        /// bar. It returns true unless a tag read or parse throws.
        /// </summary>
        private bool resetTimer(PowerPointSlide selectedSlide, PowerPointShape timer)
        {
            // update display with 00:00
            if (timer.Tags[INTERNALTIMERTYPETAG].Equals("00:00"))
            {
                timer.setText("00:00", -1, true);
            }
            else if (timer.Tags[INTERNALTIMERTYPETAG].Equals("Clock"))
            {
                timer.setText("000", -1, true);
                String dynTag = timer.Tags[INTERNALTIMERDYNTAG];
                // For a dynamic clock, the max tag is set to -1 and the saved dynamic value is
                // shown zero-padded. For example, 30 shows "030", so the next getMaxTimerInfo
                // captures 30 again from the text.
                if (dynTag.Equals("Yes"))
                {
                    timer.Tags[INTERNALTIMERMAXTAG] = "-1";

                    int tofMax = Convert.ToInt32(timer.Tags[INTERNALTIMERDYNVALUETAG]);
                    timer.setText(tofMax.ToString("000"), -1, true);
                }

            }
            else if (timer.Tags[INTERNALTIMERTYPETAG].Equals("ClockBar") || timer.Tags[INTERNALTIMERTYPETAG].Equals("ClockBarDown"))
            {
                // manage the group
                if (timer.isGroup())
                {
                    PowerPointShape ppTBar = null;
                    for (int i = 1; i < timer.GroupItems.Count + 1; i++)
                    {
                        ppTBar = timer.GroupItems[i];

                        if (ppTBar.Name.Equals("TimerBar"))
                        {
                            break;
                        }
                        ppTBar = null;
                    }

                    // Both bar styles reset to the full inner width, whichever way they later
                    // move.
                    if (ppTBar != null)
                    {
                        float fullWidth = (float)(timer.Width - 6.0f);
                        ppTBar.Width = fullWidth;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the shape named timerName. If the lookup throws, including on a null slide, it
        /// traces and returns null.
        /// </summary>
        private PowerPointShape selectTimer(PowerPointSlide selectedSlide)
        {
            PowerPointShape pptShape = null;
            try
            {
                pptShape = selectedSlide.Shapes[timerName];

            }
            catch (Exception e)
            {
                Trace.WriteLine(">> selectTimer " + e.Message);
            }

            return pptShape;
        }

        /// <summary>
        /// Returns the timer's max. A non-dynamic timer parses its max tag. A dynamic timer with a
        /// negative max tag takes the number shown in its text and stores it in both the max and
        /// dyn-value tags. Any failure is traced and gives 0.
        /// </summary>
        private int getMaxTimerInfo(PowerPointSlide selectedSlide)
        {
            // send max inside pptinfo if dynamic max
            int max = 0;
            try
            {
                PowerPointShape pptShape = selectTimer(selectedSlide);
                String dynTag = pptShape.Tags[INTERNALTIMERDYNTAG];
                if (dynTag.Equals("Yes"))
                {
                    String sMax = pptShape.Tags[INTERNALTIMERMAXTAG];
                    max = Convert.ToInt32(sMax);
                    if (max < 0)
                    {
                        // For example, a dynamic clock built with max 30 shows "030" and has max
                        // tag "-1". Its first read here gives 30 and writes "30" into both tags.
                        max = Convert.ToInt32(pptShape.getText());
                        // update max and dynValue
                        pptShape.Tags[INTERNALTIMERMAXTAG] = Convert.ToString(max);
                        pptShape.Tags[INTERNALTIMERDYNVALUETAG] = Convert.ToString(max);
                    }
                }
                else
                {
                    String sMax = pptShape.Tags[INTERNALTIMERMAXTAG];
                    max = Convert.ToInt32(sMax);
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine(">> getMaxTimerInfo " + e.Message);
            }

            return max;
        }

        /// <summary>
        /// Builds the mm:ss timer as a text box at left 20, top 500, with height timerSize + 8. It
        /// returns false if a timer already exists.
        /// </summary>
        private bool addNumericTimer(PowerPointSlide selectedSlide)
        {
            PowerPointShape pptShape = selectTimer(selectedSlide);
            if (pptShape != null)
            {
                return false;
            }

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(20.0f, 500.0f, 80.0f, timerSize + 8);
            pptShape.setText("00:00", timerSize, true);
            pptShape.Name = timerName;

            // add dyn and max tags
            pptShape.Tags.Add(INTERNALTIMERTYPETAG, "00:00");
            // The max tag is created as "0", so getMaxTimerInfo returns 0 for this style.
            pptShape.Tags.Add(INTERNALTIMERMAXTAG, "0");

            return true;
        }

        /// <summary>
        /// Builds the countdown clock text box showing max as three digits: max 5 shows "005", and
        /// max 0 or less shows "000". A dynamic clock keeps max as its dyn value and sets the max
        /// tag to -1, so that the first getMaxTimerInfo captures it from the text.
        /// </summary>
        private bool addClockTimer(PowerPointSlide selectedSlide, int max, bool dynamic)
        {
            PowerPointShape pptShape = selectTimer(selectedSlide);
            if (pptShape != null)
            {
                return false;
            }

            pptShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(20.0f, 500.0f, 80.0f, timerSize + 8);
            if (max > 0)
            {
                pptShape.setText(max.ToString("000"), timerSize, true);
            }
            else
            {
                pptShape.setText("000", timerSize, true);
            }
            pptShape.Name = timerName;

            // add dyn and max tags
            pptShape.Tags.Add(INTERNALTIMERTYPETAG, "Clock");
            pptShape.Tags.Add(INTERNALTIMERMAXTAG, Convert.ToString(max));

            if (dynamic)
            {
                pptShape.Tags.Add(INTERNALTIMERDYNTAG, "Yes");
                pptShape.Tags.Add(INTERNALTIMERDYNVALUETAG, Convert.ToString(max));
                pptShape.Tags[INTERNALTIMERMAXTAG] = "-1";
            }

            return true;
        }

        /// <summary>
        /// Builds the bar timer as a group of a border rectangle and an inner bar. A max of 0
        /// becomes 10.
        /// </summary>
        private bool addClockBarTimer(PowerPointSlide selectedSlide, string code, int max)
        {
            if (max == 0)
            {
                max = 10;
            }

            PowerPointShape ppTimer = selectTimer(selectedSlide);
            if (ppTimer != null)
            {
                return false;
            }

            // The border is 164 wide at left 18 with a 4-point line and a fully transparent fill.
            // The bar sits 2 points inside it, at 20,502 and 160 wide.
            PowerPointShape ppTimerBorder = selectedSlide.Shapes.AddShapeRectangle(18.0f, 500.0f, 164.0f, timerSize + 8 + 4);
            ppTimerBorder.LineWeight = 4.0f;
            ppTimerBorder.FillTransparency = 1.0f;
            ppTimerBorder.SetFontColor(BLACKCOLOR);
            ppTimerBorder.Name = "TimerBorder";

            ppTimer = selectedSlide.Shapes.AddShapeRectangle(20.0f, 502.0f, 160.0f, timerSize + 8);
            ppTimer.Name = "TimerBar";

            object[] groupItems;

            // The group is made from the two shape names. updateTimer and resetTimer later find
            // the bar inside it by the name "TimerBar".
            groupItems = new object[] { ppTimerBorder.Name, ppTimer.Name };

            // ppTimer now refers to the group, so timerName and the tags below go on the group and
            // not on the bar.
            ppTimer = selectedSlide.Shapes.Group(groupItems);

            ppTimer.Name = timerName;
            if (code.Equals("ClockBarDown"))
            {
                ppTimer.Tags.Add(INTERNALTIMERTYPETAG, "ClockBarDown");
            }
            else
            {
                ppTimer.Tags.Add(INTERNALTIMERTYPETAG, "ClockBar");
            }

            // Only the adjusted max is stored. A requested 0 is saved as "10".
            ppTimer.Tags.Add(INTERNALTIMERMAXTAG, Convert.ToString(max));

            return true;
        }

        /// <summary>
        /// Waits half a second, moves the slideshow to the next step only while presenting full
        /// screen, and forces a refresh when pptMgr.Version starts with "12". All exceptions are
        /// swallowed.
        /// </summary>
        public void pressNextActionByThread()
        {
            try
            {
                Thread.Sleep(500);

                Trace.WriteLine("pressNextActionByThread " + pptMgr.Version);

                if (pptMgr.PresIsFullScreen())
                {
                    pptMgr.SlideShowViewNext();
                }

                if (pptMgr.Version.StartsWith("12"))
                {
                    forceSlideShowRefresh();
                }
            }
            catch (Exception)
            {
            }
        }

        // we need to change of slide
        public void NextAction()
        {
            // Runs on a new thread so the caller returns at once and does not wait the 500 ms
            // delay.
            Thread pressNextActionThread = new Thread(pressNextActionByThread);
            pressNextActionThread.Start();
        }

        public RendererShowSlide getShowSlideStatus()
        {
            // -1 maps to NONE, 0 to NONACTIVATE, 1 to ACTIVATE and any other value to NOTDEFINED.
            if (pptMgr.SlideShowActive() == -1)
            {
                return RendererShowSlide.NONE;
            }
            else if (pptMgr.SlideShowActive() == 0)
            {
                return RendererShowSlide.NONACTIVATE;
            }
            else if (pptMgr.SlideShowActive() == 1)
            {
                return RendererShowSlide.ACTIVATE;
            }
            else
            {
                return RendererShowSlide.NOTDEFINED;
            }
        }

        private void ScreenUpdating(bool state)
        {
        }
    }
}
