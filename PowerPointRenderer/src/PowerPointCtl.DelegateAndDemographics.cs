/*
 * Builds and updates several kinds of voting slides through the PowerPoint wrapper: numeric and
 * progress-bar counters, a region/country grid of yes/no buttons with three summary bars, a
 * numbered delegate list with score boxes, and demographic slides. Slide state lives on the slide
 * itself, as named shapes and string tags (REGIONNUM, COUNTRYNUM, DelegateSize,
 * DelegateCurrentSize, DEMONAME, DEMONUM and others). Later calls find shapes by rebuilding those
 * names and read counts back from the tags, so names and tags must stay in step with the creation
 * code. Most show, reset and demographic calls use the show slide and fall back to the current
 * slide. The shared TEMPCOUNTRY*COLOR fields are filled by showRegionCountryVotes before
 * updateButton reads them. Many steps catch and drop exceptions, so a missing shape or tag
 * silently skips that step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using PowerPointMgrInterface;
using System.Diagnostics;

using JaldaDex;
using PowerPointRenderer.Properties;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl
	{
        /// <summary>
        /// Returns false without changes when a shape with this name already exists. An exception
        /// from the lookup is treated as "not there", so creation goes ahead.
        /// </summary>
        private bool addSpecialNumericCounter(PowerPointSlide selectedSlide, String name, int pos, int color){
			PowerPointShape upper;
			try{
				upper = selectedSlide.Shapes[name];
                if (upper != null)
                {
                    return false;
                }
			} catch (System.Exception){
				
			}
			// Left edge and size are fixed at 740 and 60×20; only the vertical position comes from
			// pos.
			upper = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(740.0f, pos, 60.0f, 20.0f);
			upper.setText("000",counterSize,true);
			// A negative color keeps the textbox's default font color.
			if(color > -1){
				upper.SetFontColor(color);			
			}
			upper.Name = name;
			// Both tags are read back through INTERNALCOUNTERTYPETAG and INTERNALCOUNTERMAXTAG, so
			// counters of different types share the same tag keys.
			upper.Tags.Add(INTERNALCOUNTERTYPETAG,"000");
			upper.Tags.Add(INTERNALCOUNTERMAXTAG,"0");
			return true;
		}
		
		/// <summary>
		/// Adds a 160×20 rectangle at (520,500) named counterName, so getMaxCounterInfo can find it
		/// later. The max is stored as a decimal string; for example, max 25 becomes tag "25".
		/// Always returns true.
		/// </summary>
		private bool addHorProgressBarCounter(PowerPointSlide selectedSlide, int max){
			PowerPointShape np = selectedSlide.Shapes.AddShapeRectangle(520,500,160,20);
            np.Name = counterName;
			np.Tags.Add(INTERNALCOUNTERTYPETAG,"LeftRightHorProgressBar");
			np.Tags.Add(INTERNALCOUNTERMAXTAG,Convert.ToString(max));
			np.Tags.Add(INTERNALCOUNTERSTARTWIDTHTAG,"-1");
			return true;
		}

        /// <summary>
        /// Reads the max tag from the shape named counterName. A missing shape, a missing tag or a
        /// non-numeric value is logged and gives 0. For example, after
        /// addHorProgressBarCounter(slide, 25) this returns 25.
        /// </summary>
        private int getMaxCounterInfo(PowerPointSlide selectedSlide)
        {
			int max = 0;
			try	{
                PowerPointShape rcnt= selectedSlide.Shapes[counterName];
                String val = rcnt.Tags[INTERNALCOUNTERMAXTAG];
                max = Convert.ToInt32(val);
            } catch (System.Exception e){
				Trace.WriteLine("getMaxCounterInfo() >> " + e.Message);
			}
			return max;
		}
        /// <summary>
        /// Inserts a slide from the template first. Only code "RegionCountry" fills it; any other
        /// code leaves the inserted slide empty and returns false.
        /// </summary>
        private bool createSlideRegionCountry(String code, String quest,
                                            String[] answers, String template)
        {

            PowerPointSlide slide = this.insertSlide(template);
            if (slide == null) return false;
            bool ok = false;
            switch (code)
            {
                case "RegionCountry":
                    addQuestion(slide, quest);
                    ok = createSlideRegionCountryList(slide, answers);
                    break;
            }
            return ok;
        }

        /// <summary>
        /// parameters is read sequentially: the region count, then for each region its name and
        /// country count, then for each country its name and a flag file or "-". For example,
        /// {"1","Europe","2","France","fr.png","Spain","-"} puts Europe at row 50, France at 70,
        /// Spain at 85, and sets COUNTRYNUM to 2. A bad number or too few entries throws and
        /// returns false; shapes already added stay on the slide.
        /// </summary>
        private bool createSlideRegionCountryList(PowerPointSlide selectedSlide, String[] parameters)
        {
            if (selectedSlide == null) return false;

            int numRegions = -1;
            String regionName = "";
            int numCountries = -1;
            String countryName = "";
            String flag = "";
            PowerPointShape shape = null;
            // Flag file names from parameters are resolved under
            // Config.PersonalDirectory\Images\Flags.
            String basedir = System.IO.Path.Combine(Config.PersonalDirectory, "Images", "Flags");
            try
            {
                numRegions = Convert.ToInt32(parameters[0]);
                // REGIONNUM tells showRegionCountryVotes how many leading items are regions, and
                // tells resetRegionCountryVotes how many Region-n labels to walk.
                selectedSlide.Tags.Add("REGIONNUM", Convert.ToString(numRegions));
                // count is the read cursor into parameters; it starts after the region count.
                int count = 1;
                int row = 50;
                int pos = 0;
                for (int ii = 0; ii < numRegions; ii++)
                {
                    regionName = parameters[count++];
                    // The 22-character cut must match the one in showRegionCountryVotes, because
                    // the button name is built from the cut name there too.
                    if (regionName.Length > 22)
                    {
                        regionName = regionName.Substring(0, 22);
                    }
                    shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(70, row, 100, 10);
                    shape.setText(regionName, 10, false);
                    // Labels are numbered from 1. resetButton reads this label's text to find the
                    // matching "ButRegion-" button.
                    shape.Name = "Region-" + (ii + 1);
                    //next button
                    shape = selectedSlide.Shapes.AddShapeOval(167, row, 20, 16);
                    // The button is keyed by the region's cut name, not its index, so vote updates
                    // find it by name.
                    shape.Name = "ButRegion-" + regionName;
                    shape.setText("-", 10, false);
                    shape.SetBackgroundColor(COUNTRYDONTKNOWCOLOR);

                    // Vertical layout: 20 points after a region header, 15 per country row, and 20
                    // more after each region block.
                    row += 20;
                    numCountries = Convert.ToInt32(parameters[count++]);
                    for (int jj = 0; jj < numCountries; jj++)
                    {
                        countryName = parameters[count++];
                        if (countryName.Length > 22)
                        {
                            countryName = countryName.Substring(0, 22);
                        }
                        // The country label sits 4 points above its row so it lines up with the
                        // smaller oval.
                        shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(70, row - 4, 100, 12);
                        shape.setText(countryName, 10, false);
                        // pos counts countries across all regions, so Country-n numbering
                        // continues from one region to the next; its final value becomes
                        // COUNTRYNUM.
                        shape.Name = "Country-" + (pos + 1);
                        pos++;

                        flag = parameters[count++];
                        // "-" means no flag. A failed picture load is swallowed so the country
                        // still gets its label and button.
                        if (!flag.Equals("-"))
                        {
                            try
                            {
                                shape = selectedSlide.Shapes.AddPicture(System.IO.Path.Combine(basedir, flag), 40, row, 20, 12);
                                shape.Name = "Flag-" + countryName;
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        //next button
                        shape = selectedSlide.Shapes.AddShapeOval(170, row, 15, 12);
                        shape.Name = "ButCountry-" + countryName;
                        shape.setText("-", 10, false);
                        shape.SetBackgroundColor(COUNTRYDONTKNOWCOLOR);

                        row += 15;
                    }
                    row += 20;
                }
                selectedSlide.Tags.Add("COUNTRYNUM", Convert.ToString(pos));

                // Bar preferences are set before the three bars are added. The yes, no and
                // don't-know bars sit at x 520, 590 and 660, each 40 wide and 200 high, and are
                // colored after creation through getShapeBar index 1.
                setBarPreferences(RendererBarValueType.Percent, RendererBarPosition.OVER, false, false);
                addBar(COUNTRYYESBARTAG, null, 520, 50, 40, 200);
                shape = getShapeBar(selectedSlide, COUNTRYYESBARTAG, 1);
                if (shape != null)
                {
                    shape.SetBackgroundColor(COUNTRYYESCOLOR);
                }
                addBar(COUNTRYNOBARTAG, null, 590, 50, 40, 200);
                shape = getShapeBar(selectedSlide, COUNTRYNOBARTAG, 1);
                if (shape != null)
                {
                    shape.SetBackgroundColor(COUNTRYNOCOLOR);
                }
                addBar(COUNTRYDONTKNOWBARTAG, null, 660, 50, 40, 200);
                shape = getShapeBar(selectedSlide, COUNTRYDONTKNOWBARTAG, 1);
                if (shape != null)
                {
                    shape.SetBackgroundColor(COUNTRYDONTKNOWCOLOR);
                }
                // Y N
                PowerPointShape pshape = null;
                int fontsize = 14;
                // Number boxes under each bar start with placeholder "100". Their names are how
                // the show and reset methods find them.
                pshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(515, 250, 75, 30);
                pshape.setText("100", fontsize, true);
                pshape.Name = COUNTRYYESNUMTAG;
                pshape.setTextAlignLeft();
                pshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(590, 250, 75, 30);
                pshape.setText("100", fontsize, true);
                pshape.Name = COUNTRYNONUMTAG;
                pshape.setTextAlignLeft();
                pshape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(660, 250, 75, 30);
                pshape.setText("100", fontsize, true);
                pshape.Name = COUNTRYDONTKNOWNUMTAG;
                pshape.setTextAlignLeft();

                return true;

            }
            catch (System.Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// items holds region names first (REGIONNUM of them), then country names. The country loop
        /// stops one item before the end. votes holds three entries per item (yes, no, don't know),
        /// then the three totals. For example, items of length 4 with one region ends with count 3,
        /// so the totals come from votes[9..11]. There is no catch here, so a missing tag or shape
        /// throws to the caller.
        /// </summary>
        private bool showRegionCountryVotes(String[] items, String[] votes, bool[] rights)
        {
            // Prefers the slide being shown and falls back to the current slide; the reset and
            // demographic getters use the same order.
            PowerPointSlide slide = pptMgr.GetShowSlide();
            if (slide == null)
            {
                slide = pptMgr.GetCurrentSlide();
            }
            if (slide == null) return false;

            int numRegions = Convert.ToInt32(slide.Tags["REGIONNUM"]);

            PowerPointShape shape = null;
            // Copies the bar colors now on the slide into the shared TEMP fields. updateButton
            // reads them, so this must run before the button loops.
            shape = slide.Shapes["bar" + COUNTRYYESBARTAG];
            TEMPCOUNTRYYESCOLOR = shape.GetBackgroundColor();
            shape = slide.Shapes["bar" + COUNTRYNOBARTAG];
            TEMPCOUNTRYNOCOLOR = shape.GetBackgroundColor();
            shape = slide.Shapes["bar" + COUNTRYDONTKNOWBARTAG];
            TEMPCOUNTRYDONTKNOWCOLOR = shape.GetBackgroundColor();

            int count = 0;
            String name;
            for (int ii = 0; ii < numRegions; ii++)
            {
                name = items[ii];
                if (name.Length > 22)
                {
                    name = name.Substring(0, 22);
                }
                updateButton(slide, "ButRegion-" + name, votes, count);
                count++;
            }
            String name2;
            for (int ii = numRegions; ii < items.Length - 1; ii++)
            {
                name2 = items[ii];
                if (name2.Length > 22)
                {
                    name2 = name2.Substring(0, 22);
                }
                updateButton(slide, "ButCountry-" + name2, votes, count);
                count++;
            }

            int cyes = Convert.ToInt32(votes[count * 3]);
            int cno = Convert.ToInt32(votes[count * 3 + 1]);
            int cdont = Convert.ToInt32(votes[count * 3 + 2]);
            // max is the total of all answers and maxper the largest single count. For example, 3
            // yes, 1 no and 0 don't know give max 4 and maxper 3, and both go to each
            // updateSlideBar call.
            int max = cyes + cno + cdont;
            int maxper = Math.Max(cyes, cno);
            maxper = Math.Max(maxper, cdont);

            shape = slide.Shapes[COUNTRYYESNUMTAG];
            shape.setText("" + cyes, -1, false);
            updateSlideBar(slide, COUNTRYYESBARTAG, -1, cyes, max, maxper);

            shape = slide.Shapes[COUNTRYNONUMTAG];
            shape.setText("" + cno, -1, false);
            updateSlideBar(slide, COUNTRYNOBARTAG, -1, cno, max, maxper);

            shape = slide.Shapes[COUNTRYDONTKNOWNUMTAG];
            shape.setText("" + cdont, -1, false);
            updateSlideBar(slide, COUNTRYDONTKNOWBARTAG, -1, cdont, max, maxper);

            return true;

        }


        /// <summary>
        /// Colors the button from the yes and no counts of item number count. A tie shows "?" in
        /// the don't-know color, more yes shows "Y", otherwise "N". For example, "5","2","9" gives
        /// "Y". A missing shape or too-short votes array leaves the button unchanged.
        /// </summary>
        private void updateButton(PowerPointSlide selectedSlide, String shapeName, String[] votes, int count)
        {
            try
            {
                PowerPointShape pshape = null;
                pshape = selectedSlide.Shapes[shapeName];

                int cyes = Convert.ToInt32(votes[count * 3]);
                int cno = Convert.ToInt32(votes[count * 3 + 1]);
                Convert.ToInt32(votes[count * 3 + 2]);
                // A tie includes 0 against 0, so items with no votes show "?".
                if (cyes == cno)
                {
                    pshape.SetBackgroundColor(TEMPCOUNTRYDONTKNOWCOLOR);
                    pshape.setText("?", -1, false);
                }
                else if (cyes > cno)
                {
                    pshape.SetBackgroundColor(TEMPCOUNTRYYESCOLOR);
                    pshape.setText("Y", -1, false);
                }
                else
                {
                    pshape.SetBackgroundColor(TEMPCOUNTRYNOCOLOR);
                    pshape.setText("N", -1, false);
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Walks Region-n and Country-n labels from the counts stored at creation, resets each
        /// matching button, then zeroes the three numbers and bars. Missing tags or number shapes
        /// throw, since there is no catch here.
        /// </summary>
        private bool resetRegionCountryVotes()
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null) return false;

            int numRegions = Convert.ToInt32(selectedSlide.Tags["REGIONNUM"]);
            int numCountries = Convert.ToInt32(selectedSlide.Tags["COUNTRYNUM"]);
            PowerPointShape pshape = null;
            for (int ii = 0; ii < numRegions; ii++)
            {
                resetButton(selectedSlide, "Region-", ii + 1);
            }
            for (int ii = 0; ii < numCountries; ii++)
            {
                resetButton(selectedSlide, "Country-", ii + 1);
            }

            pshape = selectedSlide.Shapes[COUNTRYYESNUMTAG];
            pshape.setText("0", -1, false);
            resetBar(selectedSlide, COUNTRYYESBARTAG, -1, 3);

            pshape = selectedSlide.Shapes[COUNTRYNONUMTAG];
            pshape.setText("0", -1, false);
            resetBar(selectedSlide, COUNTRYNOBARTAG, -1, 3);

            pshape = selectedSlide.Shapes[COUNTRYDONTKNOWNUMTAG];
            pshape.setText("0", -1, false);
            resetBar(selectedSlide, COUNTRYDONTKNOWBARTAG, -1, 3);

            return true;
        }


        /// <summary>
        /// Finds the label shapeName+index, reads its text, and rebuilds the button name from it.
        /// For example, "Country-" and 2 with label text "Spain" gives "ButCountry-Spain". This
        /// works because the label and the button use the same cut name; a failure skips only this
        /// button.
        /// </summary>
        private void resetButton(PowerPointSlide selectedSlide, String shapeName, int index)
        {
            try
            {
                PowerPointShape pshape = null;
                pshape = selectedSlide.Shapes[shapeName + index];
                String areaName = pshape.getText();

                pshape = selectedSlide.Shapes["But" + shapeName + areaName];
                pshape.setText("-", -1, false);
                pshape.SetBackgroundColor(COUNTRYDONTKNOWCOLOR);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Inserts a slide and adds the question only when quest is non-null. For "Delegate",
        /// DelegateSize keeps the original count for resets, while DelegateCurrentSize tracks how
        /// many entries are on the slide now. Other codes return false and leave the inserted
        /// slide.
        /// </summary>
        private bool createDelegateSlide(String code, String quest,
                                        String[] answers, String template)
        {

            PowerPointSlide slide = this.insertSlide(template);
            if (slide == null) return false;

            if(quest!=null){
				addQuestion(slide, quest);
			}
            bool ok = false;
            switch (code)
            {
                case "Delegate":
                    ok = createBasicDelegateSlide(slide, answers);
                    slide.Tags.Add("DelegateReset", "Yes");
			        slide.Tags.Add("DelegateSize", Convert.ToString(answers.Length));
                    slide.Tags.Add("DelegateCurrentSize", Convert.ToString(answers.Length));
                    break;
            }
            return ok;
        }


        /// <summary>
        /// Reads back the text of answer shapes 1..DelegateCurrentSize in order. Any failure is
        /// logged and gives null instead of a partial array.
        /// </summary>
        private String[] getDelegateAnswers(PowerPointSlide selectedSlide)
        {
            try
            {
                int num = Convert.ToInt32(selectedSlide.Tags["DelegateCurrentSize"]);
                String[] res = new String[num];
                for (int ii = 0; ii < num; ii++)
                {
                    String str = selectedSlide.getPageText(ANSWERTAG + (ii + 1));
                    res[ii] = str;
                }
                return res;
            }
            catch (Exception e)
            {
                Trace.WriteLine("getDelegateAnswers >> " + e.Message);
            }
            return null;

        }
        private bool createBasicDelegateSlide(PowerPointSlide objSlide, String[] answers)
        {
            // Over 100 entries give digit tag 3, 11 to 100 give 2, and fewer give 1.
            if (answers.Length > 100)
            {
                objSlide.Tags.Add(SLIDEDIGITSTAG, Convert.ToString(3));
            }
            else if (answers.Length > 10)
            {
                objSlide.Tags.Add(SLIDEDIGITSTAG, Convert.ToString(2));
            }
            else
            {
                objSlide.Tags.Add(SLIDEDIGITSTAG, Convert.ToString(1));
            }
            int mcolumn = 0;
            int mrow = 0;
            // Up to 10 entries use one column, 11 to 20 use two, and more use three, with rows
            // rounded up. For example, 25 entries give 3 columns of (25+2)/3 = 9 rows.
            if (answers.Length < 11)
            {
                mcolumn = 1; mrow = answers.Length;
            }
            else if (answers.Length < 21)
            {
                mcolumn = 2;
                mrow = (answers.Length + 1) / 2;
            }
            else
            {
                mcolumn = 3;
                mrow = (answers.Length + 2) / 3;
            }

            // An empty list leaves mrow at 0; this check keeps 320 / mrow from dividing by zero,
            // and no entries are drawn.
            if (answers != null && answers.Length > 0)
            {
                // Rows share 320 points of height; for example, 9 rows get a gap of 35. Font size
                // drops as rows grow: 20 below 11 rows, 16 below 21, else 10.
                int gap = 320 / mrow;
                int fontsize = 0;
                if (mrow < 11)
                {
                    fontsize = 20;
                }
                else if (mrow < 21)
                {
                    fontsize = 16;
                }
                else
                {
                    fontsize = 10;
                }
                // Over 100 entries: the first call draws 99 entries in 3×33 from index 0. The
                // second starts at index 99, which also triggers the 500-point offset, with
                // mrow−33 rows. For example, 150 entries give mrow 50, so the second call draws
                // 3×17 = 51, which ends at 150.
                if (answers.Length > 100)
                {
                    gap = 9;
                    createDelegateEntries(objSlide, answers, 3, 33, gap, fontsize, 0);
                    createDelegateEntries(objSlide, answers, 3, mrow - 33, gap, fontsize, 99);
                }
                else
                {
                    createDelegateEntries(objSlide, answers, mcolumn, mrow, gap, fontsize, 0);
                }
            }
            return true;
        }

        /// <summary>
        /// Each entry is a 160-wide answer box at x 20+ii*220 and a 50-wide score box at x
        /// 190+ii*220, both at y 150+jj*gap+offset. count is both the index of the next answer and
        /// the running total, which is why the caller passes 99 for the second half.
        /// </summary>
        private void createDelegateEntries(PowerPointSlide selectedSlide, String[] answers, int column, int row,
                                int gap, int fontSize, int count)
        {
            PowerPointShape shape = null;
            int offset = 0;
            // A start index of exactly 99 marks the second half of a list over 100 entries and
            // moves it 500 points down.
            if (count == 99)// line split
            {
                offset = 500;
            }
            for (int ii = 0; ii < column && count < answers.Length; ii++)
            {
                for (int jj = 0; jj < row; jj++)
                {
                    shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(20 + ii * (200 + 20), 150 + jj * gap + offset, 160, fontSize + 10);
                    String str = null;
                    // Drops any text up to the first ": " and writes the result back into the
                    // caller's array. Renumbering then gives, for example, "7: Alice" → "Alice" →
                    // "1: Alice", so rebuilding an already numbered list does not stack prefixes.
                    int index = answers[count].IndexOf(": ");
                    if (index != -1)
                    {
                        answers[count] = answers[count].Substring(index + 2);
                    }
                    str = (count + 1) + ": " + answers[count];
                    shape.setText(str, fontSize, false);
                    shape.Name = ANSWERTAG + (count + 1);
                    shape.setTextAlignLeft();
                    // The numbered text is kept in a tag so resetBasicDelegateSlide can restore
                    // the answer text after scores have overwritten it.
                    selectedSlide.Tags.Add("Delegate"+ANSWERTAG + (count + 1), str);
                    shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(190 + ii * (200 + 20), 150 + jj * gap + offset, 50, fontSize + 10);
                    shape.setText("-", fontSize, false);
                    shape.Name = SCORETAG + (count + 1);
                    shape.setTextAlignRight();

                    count++;
                    // The last column may be short; stop once every entry is placed. The break
                    // only leaves the row loop; the column loop also stops once every entry is
                    // placed.
                    if (count >= answers.Length)
                    {
                        break;
                    }
                }
            }
        }
		
		/// <summary>
		/// deleteDelegateInfo must run before the size tags change, because it uses the old
		/// DelegateCurrentSize to know how many shapes and tags to remove. Both size tags then take
		/// the new length, so later resets restore this list instead of the first one.
		/// </summary>
		private bool updateDelegateSlide(PowerPointSlide selectedSlide, String[] items){
            Trace.WriteLine("!!!!!!!!! updateDelegateSlide");
            deleteDelegateInfo(selectedSlide);
            createBasicDelegateSlide(selectedSlide, items);
            selectedSlide.Tags.Add("DelegateSize", Convert.ToString(items.Length));
            selectedSlide.Tags.Add("DelegateCurrentSize", Convert.ToString(items.Length));
			return true;
		}

        /// <summary>
        /// A different entry count forces a full rebuild through updateDelegateSlide. With the same
        /// count, each answer shape and its restore tag are overwritten in place, with the raw item
        /// text and no "n: " renumbering.
        /// </summary>
        private bool updateDelegateSlideWithoutCreation(PowerPointSlide selectedSlide, String[] items)
        {
            Trace.WriteLine("!!!!!!!!! updateDelegateSlideWithoutCreation");
            int num = Convert.ToInt32(selectedSlide.Tags["DelegateCurrentSize"]);
            Trace.WriteLine("deleteDelegateInfo "+selectedSlide.Tags.Count);
            if (num != items.Length)
            {
                return updateDelegateSlide(selectedSlide, items);
            }
            else
            {
                for (int ii = 0; ii < num; ii++)
                {
                    try
                    {
                        PowerPointShape pshape = selectedSlide.Shapes[ANSWERTAG + (ii + 1)];
                        // A missing answer shape is skipped, but the restore tag below is still
                        // rewritten.
                        pshape.setText(items[ii], -1, false);
                    }
                    catch (System.Exception)
                    {
                    }

                    // special saving
                    String str1 = selectedSlide.Tags[ "Delegate"+ANSWERTAG + (ii + 1)];
                    selectedSlide.Tags["Delegate" + ANSWERTAG + (ii + 1)] = items[ii];
                    String str2 = selectedSlide.Tags["Delegate" + ANSWERTAG + (ii + 1)];
                    Trace.WriteLine("delegate "+str1+"<>"+str2);
                }
            }

            return true;
        }


        /// <summary>
        /// When property BCOL equals BCOL_TRUE, items and scores are sorted together in descending
        /// score order, in place, so the caller's arrays change. For example, scores {2,5,3} with
        /// items {A,B,C} become {5,3,2} with {B,C,A}. Text is then written for entries
        /// 1..scores.Length, and the first missing shape stops the remaining writes. items must be
        /// at least as long as scores.
        /// </summary>
        private bool showDelegateScoringSlide(PowerPointSlide selectedSlide, String[] items, double[] scores)
        {
            Trace.WriteLine("!!!!!!!!! showDelegateScoringSlide");
            String res = getProperty(RendererProperty.BCOL);
            if (res.Equals("" + (RendererValue.BCOL_TRUE)))
            {
                double tmpdbl = 0;
                String tmpstr = null;
                for (int ii = 0; ii < scores.Length; ii++)
                {
                    for (int jj = ii; jj < scores.Length; jj++)
                    {
                        // Each pass swaps any later higher score into position ii, so after pass
                        // ii that position holds the largest remaining score.
                        if (scores[jj] > scores[ii])
                        {
                            tmpstr = items[ii];
                            tmpdbl = scores[ii];
                            items[ii] = items[jj];
                            scores[ii] = scores[jj];
                            items[jj] = tmpstr;
                            scores[jj] = tmpdbl;
                        }
                    }
                }
            }

            try
            {
                for (int ii = 0; ii < scores.Length; ii++)
                {
                    PowerPointShape shape = selectedSlide.Shapes[ANSWERTAG + (ii + 1)];
                    shape.setText(Convert.ToString(items[ii]), -1, false);
                    shape = selectedSlide.Shapes[SCORETAG + (ii + 1)];
                    // Scores are formatted by Convert.ToString(double), so the decimal separator
                    // follows the current culture.
                    shape.setText(Convert.ToString(scores[ii]), -1, false);
                }
            }
            catch (System.Exception)
            {
            }

            return true;
        }
        /// <summary>
        /// Uses only the current slide, not the show slide, and resets it only when its slide type
        /// tag is "Delegate".
        /// </summary>
        private bool resetDelegateSlide()
        {
            PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null) return false;
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Delegate"))
            {
                return resetBasicDelegateSlide(selectedSlide);
            }
            return false;
        }


        /// <summary>
        /// Sets DelegateCurrentSize back to DelegateSize, then for each entry restores the answer
        /// text from its "Delegate" tag and sets the score back to "-". A failure on one entry
        /// skips only that entry.
        /// </summary>
        private bool resetBasicDelegateSlide(PowerPointSlide selectedSlide)
        {
            int num = Convert.ToInt32(selectedSlide.Tags["DelegateSize"]);
            selectedSlide.Tags.Add("DelegateCurrentSize", Convert.ToString(num));

            String[] origin = new String[num];
            for (int ii = 0; ii < num; ii++)
            {
                try
                {
                    origin[ii] = selectedSlide.Tags["Delegate" + ANSWERTAG + (ii + 1)];
                    Trace.WriteLine("resetBasicDelegateSlide :" + origin[ii]);
                    PowerPointShape shape = selectedSlide.Shapes[ANSWERTAG + (ii + 1)];
                    shape.setText(origin[ii], -1, false);
                    shape = selectedSlide.Shapes[SCORETAG + (ii + 1)];
                    shape.setText("-", -1, false);
                }
                catch (System.Exception)
                {
                    origin[ii] = Convert.ToString(ii+1);
                }
            }
            return true;
        }


        /// <summary>
        /// Deletes answer and score shapes 1..DelegateCurrentSize and their restore tags. Each
        /// shape deletion is tried separately, so a missing answer shape does not stop the score
        /// shape from being deleted.
        /// </summary>
        private void deleteDelegateInfo(PowerPointSlide selectedSlide)
        {

            int num = Convert.ToInt32(selectedSlide.Tags["DelegateCurrentSize"]);
            Trace.WriteLine("deleteDelegateInfo "+selectedSlide.Tags.Count);
            for (int ii = 0; ii < num; ii++)
            {
                try
                {
                    PowerPointShape shape = selectedSlide.Shapes[ANSWERTAG + (ii + 1)];
                    shape.Delete();
                }
                catch (System.Exception)
                {
                }
                try
                {
                    PowerPointShape shape = selectedSlide.Shapes[SCORETAG + (ii + 1)];
                    shape.Delete();
                }
                catch (System.Exception)
                {
                }
                selectedSlide.Tags.Delete("Delegate" + ANSWERTAG + (ii + 1));
            }
            Trace.WriteLine("deleteDelegateInfo after "+selectedSlide.Tags.Count);

        }
		
		/// <summary>
		/// Dispatches on code to a builder, then fetches the current slide again, so the tags go on
		/// whatever slide is current after building. num is at least 1, even for empty choices.
		/// answernum is num only for DemoInput and 1 otherwise. Errors inside are logged, and the
		/// ok value reached so far is returned.
		/// </summary>
		public bool createDemographicSlide(String code, String name,String[] choices, String template)
        {
			PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
			if(selectedSlide == null) return false;
			
			bool ok = false;
			int num = choices.Length;
			if(num<1){
				num = 1;
			}
			try{
            int answernum = 1;
            switch (code)
            {
                case "DemoSex":
                    ok = createDemographicSlideSex(template);
                    // Only the sex and age slides get a default name from resources when none is
                    // given.
                    if (name == null || name.Equals(""))
                    {
                        name = Resources.DemographicSexName;
                    }
                    break;
                case "DemoAges":
                    ok = createDemographicSlideAges(num, template);
                    if (name == null || name.Equals(""))
                    {
                        name = Resources.DemographicAgeName;
                    }
                    break;
                case "DemoFree":
                case "DemoFreeBar":
                    ok = createDemographicSlideFree(choices, template);
                    break;
                case "DemoInput":
                    ok = createDemographicSlideInput(num, template);
                    answernum = num;
                    break;
                default:
                    break;
            }
            selectedSlide = pptMgr.GetCurrentSlide();
            if (ok)
            {
                switch (code)
                {
                    // DemoFreeBar gets an answer count tag and right-hand bars labeled "1".."num";
                    // for example, num 3 gives labels "1","2","3".
                    case "DemoFreeBar":
                        if (selectedSlide != null)
                        {
                            selectedSlide.Tags.Add(ANSWERNUMBERTAG, Convert.ToString(num));
                        }
                        String[] fields = new String[num];
                        for (int ii = 0; ii < num; ii++)
                        {
                            fields[ii] = Convert.ToString(ii + 1);
                        }
                        addRightHorizontalBars(selectedSlide, code, fields, null);
                        break;
                    default:
                        break;
                }
            }
            if (selectedSlide != null)
            {
                selectedSlide.Tags.Add("DEMONAME", name);
            }
            addTag(selectedSlide, code, null, answernum, null, null, null);
			} catch(System.Exception e){
				Trace.WriteLine(">> "+e.Message);
			}
            return ok;
        }

        public bool convertDemographicSlide(String code, String name)
        {
            PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null) return false;
            // A null or empty name sets both DEMONAME and DEMONUM to "". getDemographies and
            // getAllDemographicValues skip empty names, and the DEMONUM path in
            // getDemographicValues then finds no count.
            if (String.IsNullOrEmpty(name))
            {
                selectedSlide.Tags.Add("DEMONAME", "");
                selectedSlide.Tags.Add("DEMONUM", "");
                return true;
            }
            if (code != null)
            {
                selectedSlide.Tags.Add(SLIDETYPETAG, code);
            }
            selectedSlide.Tags.Add("DEMONAME", name);
            // Unlike createDemographicSlide, the answer count here comes from getAnswerNumber
            // rather than from the choices.
            int answernum = getAnswerNumber();
            selectedSlide.Tags.Add("DEMONUM", Convert.ToString(answernum));

            return true;

        }
        /// <summary>
        /// Returns the choice texts of the show or current slide. Bullet slides with exactly one
        /// extracted answer are split on ';'. Otherwise DEMONUM gives the count of DEMO-n tags to
        /// read. If DEMONUM is empty but DEMODIGIT is set, the result is an empty array. If both
        /// are empty, res stays null, the loop throws, and null is returned after logging.
        /// </summary>
        public String[] getDemographicValues()
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null) return null;
            String[] res = null;
            try
            {
                if (selectedSlide.Tags[SLIDEKEEPBULLET].Equals("Yes"))
                {
                    String ss = selectedSlide.Tags["DEMONUM"];
                    if (String.IsNullOrEmpty(ss))
                    {
                        return null;
                    }
                    ArrayList lst = extractPotentialAnswerList();
                    // Only a single extracted answer is split; any other count falls through to
                    // the DEMONUM path.
                    if (lst != null && lst.Count == 1)
                    {
                        // Split gives at most 20 parts, so a 20th part keeps any remaining ';'
                        // unsplit, and only the first 10 parts are kept. For example, "a;b;…;l"
                        // with 12 parts returns a..j.
                        res = ((String)lst[0]).Split(new char[] { ';' }, 20);
                        if (res.Length > 10)
                        {
                            String[] res2 = new String[10];
                            for (int ii = 0; ii < res2.Length; ii++)
                            {
                                res2[ii] = res[ii];
                            }
                            res = res2;
                        }
                        return res;
                    }
                }

                String num = selectedSlide.Tags["DEMONUM"];

                if (!num.Equals(""))
                {
                    res = new String[Convert.ToInt32(num)];
                }
                else
                {
                    num = selectedSlide.Tags["DEMODIGIT"];
                    if (!num.Equals(""))
                    {
                        res = new String[0];
                    }
                }
                for (int ii = 0; ii < res.Length; ii++)
                {
                    res[ii] = selectedSlide.Tags["DEMO-" + (ii + 1)];
                    // A tag containing "DemoChoice" names a shape by its text from "DemoChoice"
                    // onward. The shape's text after the first ':' is used, trimmed; for example,
                    // "2: Female" becomes "Female". Other tag values are returned as they are.
                    if (res[ii].Contains("DemoChoice"))
                    {
                        PowerPointShape shape = selectedSlide.Shapes[res[ii].Substring(res[ii].IndexOf("DemoChoice"))];
                        if (shape.HasTextFrame)
                        {
                            res[ii] = shape.getText();
                            if (res[ii] != null && res[ii].IndexOf(":") != -1)
                            {
                                res[ii] = res[ii].Substring(res[ii].IndexOf(":") + 1).Trim();
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(">> " + e.Message);
            }
            return res;

        }
        /// <summary>
        /// Returns the DEMONAME tag. Only when that read throws does it build a name by joining the
        /// values with '-', for example {"Male","Female"} → "Male-Female", or use the resource text
        /// when there are no values.
        /// </summary>
        public String getDemographicName()
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null) return null;
            String res = null;
            try
            {
                res = selectedSlide.Tags["DEMONAME"];
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(">> " + e.Message);
                String[] vals = getDemographicValues();
                if (vals != null)
                {
                    for (int ii = 0; ii < vals.Length; ii++)
                    {
                        if (res == null)
                        {
                            res = "";
                        }
                        else
                        {
                            res += "-";
                        }
                        res += vals[ii];

                    }
                }
                else
                {
                    res = Resources.DemographicNameNotDefined;
                }
            }
            return res;
        }
		public void setDemographicName(String name)
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null) return;
            try
            {
                // A null lookup result means the tag is absent, so it is added; otherwise the
                // existing value is overwritten.
                if(selectedSlide.Tags["DEMONAME"]==null){
                    selectedSlide.Tags.Add("DEMONAME", name);
                } else {
                    selectedSlide.Tags["DEMONAME"] = name;
                }
            } catch(System.Exception e){
				Trace.WriteLine("setDemographicName"+e.StackTrace);
			}
        }

        /// <summary>
        /// Collects the distinct non-empty DEMONAME and PROPFREENUMDEMO values across all slides,
        /// in slide order. If a read throws on a slide, the rest of that slide is skipped.
        /// </summary>
        public String[] getDemographies()
        {
            ArrayList lst = new ArrayList();
            PowerPointSlide[] slides = pptMgr.GetSlides();
            for (int ii = 0; ii < slides.Length; ii++)
            {
                try
                {
                    String name = slides[ii].Tags["DEMONAME"];
                    if (!String.IsNullOrEmpty(name) && !lst.Contains(name))
                    {
                        lst.Add(name);
                    }
                    String field = slides[ii].Tags[PROPFREENUMDEMO];
                    if (!String.IsNullOrEmpty(field) && !lst.Contains(field))
                    {
                        lst.Add(field);
                    }
                }
                catch (System.Exception)
                {
                }
            }
            String[] res = new String[lst.Count];
            lst.CopyTo(res);
            return res;
        }

        /// <summary>
        /// Gathers every demographic value in the presentation, each suffixed with its demographic
        /// name. A slide with both DEMONAME and PROPFREENUMDEMO set is processed twice, once under
        /// each name.
        /// </summary>
        public String[] getAllDemographicValues()
        {
            ArrayList lst = new ArrayList();
            PowerPointSlide[] slides = pptMgr.GetSlides();
            Trace.WriteLine("getAllDemographicValues() " + slides.Length);
            for (int ii = 0; ii < slides.Length; ii++)
            {
                try
                {
                    String name = slides[ii].Tags["DEMONAME"];
                    if (!String.IsNullOrEmpty(name))
                    {
                        getAllDemographicValues(name, slides[ii], lst);
                    }
                    String field = slides[ii].Tags[PROPFREENUMDEMO];
                    if (!String.IsNullOrEmpty(field))
                    {
                        getAllDemographicValues(field, slides[ii], lst);
                    }
                }
                catch (System.Exception e)
                {
                    Trace.WriteLine("getAllDemographicValues() error " + e.Message);
                }
            }
            String[] res = new String[lst.Count];
            lst.CopyTo(res);
            return res;
        }

        /// <summary>
        /// Requires DEMONUM to parse to at least 1; an unparsable value counts as -1 and returns.
        /// Bullet slides add every extracted answer as "text(name)". Otherwise only DEMO-n tags
        /// that point to a DemoChoice shape whose text has a ':' are added; for example, "1: Male"
        /// under "Sex" gives "Male(Sex)".
        /// </summary>
        private void getAllDemographicValues(String demoName, PowerPointSlide slide, ArrayList list)
        {
            String ss = slide.Tags["DEMONUM"];
            int num = -1;
            try
            {
                num = Convert.ToInt32(ss);
            }
            catch (System.Exception)
            {
            }
            if (num < 1) return;
            // On bullet slides the DEMO-n tags are not read at all; the extracted answer list
            // replaces them.
            if (slide.Tags[SLIDEKEEPBULLET].Equals("Yes"))
            {
                ArrayList lst = new ArrayList();
                extractPotentialAnswerList(slide, lst);
                for (int jj = 0; jj < lst.Count; jj++)
                {
                    String tmpstr = (String)lst[jj];
                    list.Add(tmpstr + "(" + demoName + ")");
                }
                return;
            }
            if (num > 0)
            {
                for (int jj = 0; jj < num; jj++)
                {
                    String name = slide.Tags["DEMO-" + (jj + 1)];
                    if (name.Contains("DemoChoice"))
                    {
                        PowerPointShape shape = slide.Shapes[name.Substring(name.IndexOf("DemoChoice"))];
                        if (shape.HasTextFrame)
                        {
                            name = shape.getText();
                            if (name != null && name.IndexOf(":") != -1)
                            {
                                name = name.Substring(name.IndexOf(":") + 1).Trim();
                                list.Add(name + "(" + demoName + ")");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a 600×140 box at (100,60) named "demographic", so it can be found by name. The text
        /// is shown at size 36, with the resource default used when str is null. Always returns
        /// true.
        /// </summary>
        private bool createDemographicText(PowerPointSlide objSlide, String str)
        {
            PowerPointShape shape = objSlide.Shapes.AddTextboxTextOrientationHorizontal(100, 60, 600, 140);
            if (str == null)
            {
                shape.setText(Resources.DemographicTextDefault, 36, true);
            }
            else
            {
                shape.setText(str, 36, true);
            }
            shape.Name = "demographic";
            return true;
        }
    }
}
