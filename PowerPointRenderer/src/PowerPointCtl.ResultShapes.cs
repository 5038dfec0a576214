/*
 * Creates, updates, resets and looks up the named result shapes (statistic text boxes, free and
 * calculation bars, right-answer markers, vote status dot, list and criteria labels) on the slide
 * being shown, falling back to the current slide when no slide is shown. addShape builds each
 * shape at fixed coordinates and gives it a name constant, and text boxes also get an "OldText"
 * tag holding their starting text with its "##" marker. setShape later finds those shapes by the
 * same names and changes their text, colours, bar values or positions, so the two methods must
 * agree on every name. Free bars keep a running count as a string in a slide tag: addShape raises
 * that count, and setShape reads it to reset every bar at once. resetSpecialShape moves the answer
 * markers back to their starting spots and restores answer colours saved in "OldColor" tags.
 * GetShape resolves the slide the same way and hands the lookup to an overload that takes the
 * slide.
 */
using System;
using JaldaDex;
using PowerPointMgrInterface;
using System.Diagnostics;
using System.Collections;
using System.Drawing;

namespace PowerPointRenderer
{
	public partial class PowerPointCtl
	{
        /**
		 * <p>add shape into templet slide, the shape component is orignal or child component set.</p>
		 * @param the instance of ShapeName that will be add to the slide
		 * @param special properties that will be set into shape
		 * @param the value of property
		 * @return if it is successful to add shape
		 */
        public bool addShape(RendererShapeName name, Hashtable properties, String value)
        {
            // The shown slide is tried first and the current slide second; setShape and GetShape
            // use the same order, so all three methods act on the same slide.
            PowerPointMgrInterface.PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

			if (selectedSlide == null)
			{
				selectedSlide = pptMgr.GetCurrentSlide();
			}
			
			// When the manager gives neither a shown nor a current slide, nothing is added and the
			// caller gets false.
			if (selectedSlide == null)
            {
                return false;
            }

            // Shared size for every placeholder text box below; the list-processing,
            // criteria-label and permanent-box branches pass their own sizes (36 or 28) instead.
            int fontSize = 16;
            PowerPointShape sp = null;

            // Existence probe through the GetShape overload with index 0; any exception from that
            // lookup is swallowed, so a failed lookup counts as the shape not being there.
            try
            {
                sp = GetShape(name, 0);
            }
            catch (Exception e)
            {
            }

            // A shape of this kind that already exists stops the add and returns false, so calling
            // addShape twice does not stack a second copy.
            if (sp != null)
            {
                Trace.WriteLine("Shape '" + name + "' already exist? ");
                return false;
            }


            // One branch per RendererShapeName; a name with no branch here adds nothing and still
            // returns true. Any exception thrown inside a branch reaches the catch at the end and
            // becomes false.
            try
            {
                if (name == RendererShapeName.AVERAGE)
                {
                    // Arguments are left, top, width and height, the same order resetSpecialShape
                    // relies on when it puts the answer circle back at 0, -60, 250, 50. The
                    // average box spans x 570 to 720 on the row at top 450.
                    PowerPointShape spAverage = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)570, (float)450, (float)150, (float)30);
                    // The visible text and the "OldText" tag get the same string, so the starting
                    // text stays stored on the shape after setShape changes what is shown.
                    string str = PowerPointRes.Average + " ## ";
                    spAverage.setText(str, fontSize, true);
                    spAverage.Tags.Add("OldText", str);
                    // setShape finds this box through Shapes[AVERAGETAG], so this name and that
                    // lookup must stay the same.
                    spAverage.Name = AVERAGETAG;
                }

                else if (name == RendererShapeName.VARIANCE)
                {
                    // Bottom row at top 450, from left to right: right answer at x 50, non-vote
                    // percent at 160, standard deviation at 290, variance at 450, average at 570.
                    PowerPointShape spVariance = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)450, (float)450, (float)150, (float)30);
                    string str = PowerPointRes.Variance + " ## ";
                    spVariance.setText(str, fontSize, true);
                    spVariance.Tags.Add("OldText", str);
                    spVariance.Name = VARIANCETAG;
                }

                else if (name == RendererShapeName.STANDARDDEVIATION)
                {
                    // This box is 160 wide instead of 150, so it runs from 290 to 450 and ends
                    // where the variance box starts.
                    PowerPointShape spStdDeviation = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)290, (float)450, (float)160, (float)30);
                    string str = PowerPointRes.StdDeviation + " ## ";
                    spStdDeviation.setText(str, fontSize, true);
                    spStdDeviation.Tags.Add("OldText", str);
                    spStdDeviation.Name = STDDEVIATIONTAG;
                }

                else if (name == RendererShapeName.CORRECTNUMBER)
                {
                    PowerPointShape spCorrectNum = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)100, (float)100, (float)150, (float)30);
                    string str = PowerPointRes.Correct + " ## ";
                    spCorrectNum.setText(str, fontSize, true);
                    spCorrectNum.Tags.Add("OldText", str);
                    spCorrectNum.Name = CORRECTNUMTAG;
                }

                else if (name == RendererShapeName.CORRECTPERCENT)
                {
                    PowerPointShape spCorrectPercent = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)450, (float)100, (float)150, (float)30);
                    // Same label as the correct-number box, but the placeholder has a trailing "%"
                    // so only the number needs to be filled in.
                    string str = PowerPointRes.Correct + " ## %";
                    spCorrectPercent.setText(str, fontSize, true);
                    spCorrectPercent.Tags.Add("OldText", str);
                    spCorrectPercent.Name = CORRECTPERCENTTAG;
                }
               
                else if (name == RendererShapeName.NONVOTEPERCENT)
                {
                    PowerPointShape spNoVotePercent = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)160, (float)450, (float)150, (float)30);
                    // Uses the ": ## %" form with a colon after the label. The non-vote number box
                    // below uses ": ## " without the percent sign.
                    string str = PowerPointRes.NonVotes + " : ## %";
                    spNoVotePercent.setText(str, fontSize, true);
                    spNoVotePercent.Tags.Add("OldText", str);
                    spNoVotePercent.Name = NOVOTEPERCENTTAG;
                }

                else if (name == RendererShapeName.NONVOTENUMBER)
                {
                    PowerPointShape spNoVoteNum = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)420, (float)510, (float)150, (float)30);
                    string str = PowerPointRes.NonVotes + " : ## ";
                    spNoVoteNum.setText(str, fontSize, true);
                    spNoVoteNum.Tags.Add("OldText", str);
                    spNoVoteNum.Name = NOVOTENUMBERTAG;
                }

                else if (name == RendererShapeName.QUESTIONSCORE)
                {
                    PowerPointShape spQuestionScore = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)150, (float)100, (float)150, (float)30);
                    string str = PowerPointRes.Score + " ## ";
                    spQuestionScore.setText(str, fontSize, true);
                    spQuestionScore.Tags.Add("OldText", str);
                    spQuestionScore.Name = QUESTIONSCORETAG;
                }

                else if (name == RendererShapeName.RIGHTANSWER)
                {
                    PowerPointShape spAnswer = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)50, (float)450, (float)150, (float)30);
                    string str = PowerPointRes.Answer + " : ## ";
                    spAnswer.setText(str, fontSize, true);
                    spAnswer.Tags.Add("OldText", str);
                    spAnswer.Name = RIGHTANSWERTAG;
                }
				
                else if (name == RendererShapeName.RECEIVEDVOTES)
                {
                    // Received votes sits at top 480 and is 180 wide, between the statistic row at
                    // 450 and the non-vote number box at 510.
                    PowerPointShape spAnswer = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)500, (float)480, (float)180, (float)30);
                    string str = PowerPointRes.ReceivedVotes + " : ## ";
                    spAnswer.setText(str, fontSize, true);
                    spAnswer.Tags.Add("OldText", str);
                    spAnswer.Name = RECEIVEDVOTESTAG;
                }

                else if (name == RendererShapeName.CALLABEL)
                {
                    // Numbered label: properties must hold "CALNUM" as a boxed int. A missing key
                    // unboxes null and a non-int value fails the cast, and the outer catch turns
                    // either into false.
                    PowerPointShape spCalLabel = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)150, (float)100, (float)150, (float)30);
                    int calNum = (int)properties["CALNUM"];
                    // For CALNUM 3 the text is "Cal3" and the name is CALNUMTAG + 3. setShape
                    // CALLABEL rebuilds that name from its index argument and passes "Cal" + index
                    // as the second text argument.
                    String str = "Cal" + calNum;
                    spCalLabel.setText(str, fontSize, true);
                    spCalLabel.Tags.Add("OldText", str);
                    spCalLabel.Name = CALNUMTAG + calNum;
                }

                else if (name == RendererShapeName.CALCULATIONCOLOR)
                {
                    PowerPointShape spCalColor = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)150, (float)100, (float)150, (float)30);
                    // This branch needs three boxed ints in properties: "CALNUM", "CALCOLOR" and
                    // "CALTRANSPARENCY". A missing or non-int value for any of them ends in the
                    // outer catch.
                    int calNum = (int)properties["CALNUM"];
                    int calColor = (int)properties["CALCOLOR"];
                    int calTransparency = (int)properties["CALTRANSPARENCY"];

                    String str = "CalColor" + calNum;
                    spCalColor.setText(str, fontSize, true);
                    spCalColor.Tags.Add("OldText", str);
                    spCalColor.Name = CALCOLORTAG + calNum;
                    // The requested colour is stored on the shape as a decimal string tag. The
                    // fill set below uses a fixed light grey instead of this value.
                    spCalColor.Tags.Add("CALCOLOR", calColor.ToString());
                    Trace.WriteLine(">>> " + calColor + "  " + CALCOLORTAG + calNum);

                    Color cl = ColorTranslator.FromHtml("#EEEEEE");
                    // Packs the colour with red in the low byte and blue in the high byte. For
                    // #EEEEEE that is 238 + 238·256 + 238·65536 = 15658734. setShape
                    // CALCULATIONCOLOR uses the same packing.
                    int newColor = cl.R + cl.G * 256 + cl.B * 256 * 256;

                    Trace.WriteLine(">>> " + newColor);

                    // The fill is made visible before it is coloured, so the background colour
                    // shows on the text box.
                    spCalColor.FillVisible = true;
                    spCalColor.SetBackgroundColor(newColor);
                    
                    Trace.WriteLine(0.01f * calTransparency);
                    // CALTRANSPARENCY is read as a percentage: 40 becomes 0.4f, so 0 gives an
                    // opaque fill and 100 gives a fully transparent one.
                    spCalColor.FillTransparency = 0.01f * calTransparency;
                }

                else if (name == RendererShapeName.VERTICALBAR)
                {
                    //update const value for FreeVerticalBar
                    String tmpStr = selectedSlide.Tags[FREEVERTICALBARNUMBERTAG];
					// The free vertical bar count is kept as a string in a slide tag. A missing
					// tag converts to 0, and a non-numeric one throws inside the try, which also
					// leaves 0.
					int barNumCount = 0;
					
					try
					{
					 barNumCount = Convert.ToInt32(tmpStr);
					 }
					 catch (Exception ex)
					 {

					 }
					
					// New bars are numbered from the stored count. With the tag at "2", the new
					// bar is number 3, named FREEVERTICALBARTAG + "3", and its first position
					// argument is 200 + 3·20 = 260, so each further bar is offset by 20.
					barNumCount++;
					addBar(FREEVERTICALBARTAG + barNumCount, properties, 200+barNumCount*20, 100, 50, 200);
					// The raised count goes back into the same tag. setShape reads it there to
					// visit bars 1 through count when asked to reset all bars.
					selectedSlide.Tags.Add(FREEVERTICALBARNUMBERTAG, Convert.ToString(barNumCount));
                }

                else if (name == RendererShapeName.HORIZONTALBAR)
                {
                    // Same counting scheme as the vertical bars, kept in a separate tag so the two
                    // kinds are numbered independently.
                    String tmpStr = selectedSlide.Tags[FREEHORIZONTALBARNUMBERTAG];
					int barNumCount = 0;
					
					try
					{
					 barNumCount = Convert.ToInt32(tmpStr);
					 }
					 catch (Exception ex)
					 {

					 }
					
					barNumCount++;
					// Here the second position argument grows instead: the first horizontal bar
					// gets 200 + 1·20 = 220, the next 240.
					addBar(FREEHORIZONTALBARTAG + barNumCount, properties, 200, 200 + barNumCount*20, 250, 50);
					selectedSlide.Tags.Add(FREEHORIZONTALBARNUMBERTAG, Convert.ToString(barNumCount));
                }

                else if (name == RendererShapeName.CALCULATIONBAR)
                {	
                    // The calculation bar count is read but not raised here. The bar number comes
                    // from the CALCCELLPROP cell index instead.
                    String tmpStr = selectedSlide.Tags[FREECALCULATIONBARNUMBERTAG];
					int barNumCount = 0;
					
					try
					{
					 barNumCount = Convert.ToInt32(tmpStr);
					 }
					 catch (Exception ex)
					 {

					 }

                    // CALCCELLPROP is cast to String. A missing key gives null, which converts to
                    // cell 0; a non-numeric string is swallowed and also gives 0; a non-string
                    // value fails the cast and reaches the outer catch.
                    tmpStr = (String)properties["CALCCELLPROP"];
                    int cellIndex = 0;
                    try
                    {
                        cellIndex = Convert.ToInt32(tmpStr);
                    }
                    catch (Exception ex)
                    {

                    }

                    // Only the presence of PERCENTAGENUMBERPROP counts: any non-null value,
                    // whatever it is, selects Percent. The shared barValue member is set before
                    // addBar is called.
                    if (properties["PERCENTAGENUMBERPROP"] != null)
                    {
                        barValue = RendererBarValueType.Percent;
                    }
                    else
                    {
                        barValue = RendererBarValueType.Number;
                    }

                    // The presence of BARVERPROP picks the tall 50×200 size used for free vertical
                    // bars; without it the bar gets the wide 250×50 size used for free horizontal
                    // bars.
                    if (properties["BARVERPROP"] != null)
                    {
                        addBar(FREECALCULATIONBARTAG + cellIndex, properties, 200, 100, 50, 200);
                    }
                    else
                    {
                        addBar(FREECALCULATIONBARTAG + cellIndex, properties, 200, 200, 250, 50);
                    }

                    if (properties["PERCENTAGENUMBERPROP"] != null)
                    {
                        // Both value-type tags get the same word, so the stored type and the
                        // current type start out equal.
                        selectedSlide.Tags.Add(BARVALUETYPETAG, "Percent");
                        selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
                    }
                    else
                    {
                        selectedSlide.Tags.Add(BARVALUETYPETAG, "Number");
                        selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
                    }

                    // The count tag only goes up, to the highest cell index seen so far. With a
                    // count of 2, cell 5 raises it to 5, and cell 1 leaves it at 2. setShape's
                    // reset loop then covers bar numbers 1 to 5.
                    if (cellIndex > barNumCount)
                    {
                        selectedSlide.Tags.Add(FREECALCULATIONBARNUMBERTAG, Convert.ToString(cellIndex));
                    }
                }

                else if (name == RendererShapeName.RIGHTANSWERCIRCLE)
                {
                    // Starts at top -60 with height 50, entirely above the slide, until setShape
                    // moves it over an answer. The fill transparency of 1 is fully transparent, so
                    // the answer under the oval stays visible. resetSpecialShape puts it back at
                    // these same numbers.
                    PowerPointShape spRightCircle = selectedSlide.Shapes.AddShapeOval((float)0, (float)-60, (float)250, (float)50);
                    spRightCircle.FillTransparency = (float)1;
                    spRightCircle.Name = RIGHTANSWERCIRCLETAG;
                    spRightCircle.Tags.Add(SHOWVISIBLE, TAGTRUE);
                }

                else if (name == RendererShapeName.RIGHTANSWERCHECKBOX)
                {
					// Checkbox image loaded from the data directory and parked at -60, -60, off
					// the top-left corner. setShape RIGHTANSWERCHECKBOX later moves it next to the
					// right answer.
					PowerPointShape spRightCheckBox = selectedSlide.Shapes.AddPicture(Config.DataDirectory + "checkbox.gif", (float)-60, (float)-60, (float)60, (float)60);
                    spRightCheckBox.Name = RIGHTANSWERCHECKBOXTAG;
                    spRightCheckBox.Tags.Add(SHOWVISIBLE, TAGTRUE);
                }
                
                else if (name == RendererShapeName.CRITERIALABEL)
                {
                    PowerPointShape spCriteria = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)150, (float)100, (float)150, (float)30);
                    string str = PowerPointRes.CrossTabulation + " ## ";
                    spCriteria.setText(str, fontSize, true);
                    spCriteria.Tags.Add("OldText", str);
                    spCriteria.Name = CRITERIALABELTAG;
                }
                
                else if (name == RendererShapeName.VOTESTATUS)
                {
                    // Small 20×20 status dot near the bottom-right that starts grey. setShape
                    // VOTESTATUS recolours it for each vote state.
                    PowerPointShape spVoteStatus = selectedSlide.Shapes.AddShapeOval((float)680, (float)500, (float)20, (float)20);
                    spVoteStatus.SetBackgroundColor(GREYCOLOR);
                    spVoteStatus.Name = VOTESTATUSTAG;
                    Trace.WriteLine("Add VOTESTATUS");
                }

                else if (name == RendererShapeName.TIMESTAMPCOUNTER)
                {
                    PowerPointShape spVoteStatus = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)150, (float)100, (float)150, (float)30);
                    string str = PowerPointRes.Timestamp + " ## ";
                    spVoteStatus.setText(str, fontSize, true);
                    spVoteStatus.Tags.Add("OldText", str);
                    spVoteStatus.Name = TIMESTAMPCOUNTERTAG;
                }

                else if (name == RendererShapeName.LISTPROCESSINGITEM)
                {
                    // Unlike the other branches, this one reuses a shape that already has the
                    // name. The lookup may throw or give null when the shape is missing, and both
                    // cases lead to creating a new box.
                    PowerPointShape spTitle = null;

                    try {
					spTitle = selectedSlide.Shapes[LISTPROCESSINGITEMTAG];
                    }
                    catch (Exception ex)
                    {

                    }

					if (spTitle == null)
					{
						spTitle = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)60, (float)110, (float)300, (float)50);
					}

                    // Writes the caller's value at size 36 every time, so calling this again with
                    // a new value replaces the item text in place.
                    spTitle.setText(value, 36, true);
                    // The name is set after creation. When an existing shape was reused, it
                    // already had this name.
                    spTitle.Name = LISTPROCESSINGITEMTAG;
                }

                else if (name == RendererShapeName.LISTPROCESSINGCRITERIA)
                {
				
                    PowerPointShape spTitle = null;

                    try {
					spTitle = selectedSlide.Shapes[LISTPROCESSINGCRITERIATAG];
                    }
                    catch (Exception ex)
                    {

                    }

					if (spTitle == null)
					{
						// Same reuse-or-create pattern as the item box, placed to the right at x
						// 360 and centred after the text is set.
						spTitle = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)360, (float)110, (float)300, (float)50);
					}

                    spTitle.setText(value, 36, true);
                    spTitle.Name = LISTPROCESSINGCRITERIATAG;
		    		spTitle.setTextAlignCenter();
                }
			
				else if (name == RendererShapeName.PAIREDWEIGHTINGCRITERIA)
                {					
                    PowerPointShape spTitle = null;

                    try {
					spTitle = selectedSlide.Shapes[PAIREDWEIGHTINGCRITERIATAG];
                    }
                    catch (Exception ex)
                    {

                    }

					if (spTitle == null)
					{
						// Paired-weighting criteria box: same reuse-or-create pattern, wider at
						// 400 and placed higher at top 77.
						spTitle = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)160, (float)77, (float)400, (float)50);
					}

                    spTitle.setText(value, 36, true);
                    spTitle.Name = PAIREDWEIGHTINGCRITERIATAG;
		    		spTitle.setTextAlignCenter();
                }
				
                else if (name == RendererShapeName.SEATGOLD)
                {
                    // For this name the value argument is an image path rather than text. The
                    // picture is parked off-slide at -60, -60.
                    PowerPointShape spSeatGold = selectedSlide.Shapes.AddPicture(value, (float)-60, (float)-60, (float)60, (float)60);
                    spSeatGold.Name = SEATGOLDTAG;
                }

                else if (name == RendererShapeName.CRIT1LABEL)
                {
                    PowerPointShape spCritLabel1 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)270, (float)370, (float)150, (float)50);
                    spCritLabel1.setText(value, 28, true);
                    spCritLabel1.Name = CRIT1LABELTAG;
                }
                else if (name == RendererShapeName.CRIT2LABEL)
                {
					// Uses a vertical text orientation and a tall 50×150 box at the left edge. The
					// first and third criterion labels are horizontal, below and above.
					PowerPointShape spCritLabel2 = selectedSlide.Shapes.AddTextboxTextOrientationVerticalFarEast((float)50, (float)180, (float)50, (float)150);
                    spCritLabel2.setText(value, 28, true);
                    spCritLabel2.Name = CRIT2LABELTAG;
                }
                else if (name == RendererShapeName.CRIT3LABEL)
                {
                    PowerPointShape spCritLabel3 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)260, (float)90, (float)150, (float)50);
                    spCritLabel3.setText(value, 28, true);
                    spCritLabel3.Name = CRIT3LABELTAG;
                }

                //add Auction Message shape
                else if (name == RendererShapeName.PERMANENTBOX)
                {
                    PowerPointShape spPremanentBox = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)350, (float)500, (float)250, (float)50);
                    // Alignment is set before the text here, whereas the list criteria and paired
                    // weighting boxes set it after writing the text.
                    spPremanentBox.setTextAlignCenter(); //set Text Center
                    spPremanentBox.setText(value, 28, true);
                    spPremanentBox.Name = PERMANENTBOXTAG;
                }
                else if (name == RendererShapeName.PERMANENTBOXSTART)
                {
                    // The start and stop boxes differ by only 20 in top (500 and 520). setShape
                    // VOTESTATUS makes the stop box visible when voting stops.
                    PowerPointShape spCritLabel1 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)260, (float)500, (float)250, (float)50);
                    spCritLabel1.setText(value, 28, true);
                    spCritLabel1.Name = PERMANENTBOXSTARTTAG;
                }
                else if (name == RendererShapeName.PERMANENTBOXSTOP)
                {
                    PowerPointShape spCritLabel2 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal((float)260, (float)520, (float)250, (float)50);
                    spCritLabel2.setText(value, 28, true);
                    spCritLabel2.Name = PERMANENTBOXSTOPTAG;
                }
            }
			catch(Exception ex)
			{
				// Any failure while building a shape is logged with its message and reported as
				// false, even if the shape was partly created.
				Trace.WriteLine("Add Shape Error " + ex.Message);
				return false;
			}

            // Also reached when the name matched no branch.
            return true;
        }


        /**
         * <p>Set additional related attribute of ShapeName</p>
         * @param name ShapeName
         * @param value new value
		 * @param maxValue maximum value, only for bar graph
		 * @param index the index of bar, only for free bar graph
         */
        public bool setShape(RendererShapeName name, String value, int maxValue, int index)
        {
            // Same slide choice as addShape: the shown slide first, then the current slide, and
            // false when there is neither.
            PowerPointMgrInterface.PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
			if (selectedSlide == null)
			{
				selectedSlide = pptMgr.GetCurrentSlide();
			}
			if (selectedSlide == null)
            {
                return false;
            }

            // Each branch finds its shape by the name addShape gave it. Whether the indexer throws
            // or gives null for a missing shape, the next member call fails and the catch returns
            // false.
            PowerPointShape sp;
            try
            {
                if (name == RendererShapeName.AVERAGE)
                {
                    sp = selectedSlide.Shapes[AVERAGETAG];
                    // Single-argument update for the placeholder boxes. The numbered calculation
                    // labels further down use the two-argument form with their starting text.
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.VARIANCE)
                {
                    sp = selectedSlide.Shapes[VARIANCETAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.STANDARDDEVIATION)
                {
                    sp = selectedSlide.Shapes[STDDEVIATIONTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.CORRECTNUMBER)
                {
                    sp = selectedSlide.Shapes[CORRECTNUMTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.CORRECTPERCENT)
                {
                    sp = selectedSlide.Shapes[CORRECTPERCENTTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.NONVOTEPERCENT)
                {
                    sp = selectedSlide.Shapes[NOVOTEPERCENTTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.NONVOTENUMBER)
                {
                    sp = selectedSlide.Shapes[NOVOTENUMBERTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.QUESTIONSCORE)
                {
                    sp = selectedSlide.Shapes[QUESTIONSCORETAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.RIGHTANSWER)
                {
                    sp = selectedSlide.Shapes[RIGHTANSWERTAG];
                    sp.UpdateSpecialText(value);
                }
				
				else if (name == RendererShapeName.RECEIVEDVOTES)
                {
                    sp = selectedSlide.Shapes[RECEIVEDVOTESTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.VERTICALBAR)
                {
					// An index of -1 means every free vertical bar, but only a reset is done in
					// that mode. A non-null value with index -1 changes nothing and still returns
					// true.
					if (index == -1)
					{
						String tmpStr = selectedSlide.Tags[FREEVERTICALBARNUMBERTAG];
						int barNumCount = 0;
						
						try
						{
						 barNumCount = Convert.ToInt32(tmpStr);
						 }
						 catch (Exception ex)
						 {

						 }

						// Bars are numbered from 1, so the loop counter is shifted by one: a count
						// of 3 resets FREEVERTICALBARTAG + 1, 2 and 3.
						for (int i = 0; i < barNumCount; i++) 
						{
							if (value == null)
							{
								resetBar(selectedSlide, FREEVERTICALBARTAG + (i+1), -1, 1);
							}
						}
					}
					else
					{
						if (value == null)
						{
							resetBar(selectedSlide, FREEVERTICALBARTAG + index, -1, 1);
						}
						else
						{
							// The value must be an integer string; anything else throws a
							// FormatException and returns false. maxValue is passed for both of
							// the last two arguments.
							updateSlideBar(selectedSlide, FREEVERTICALBARTAG + index, -1, Convert.ToInt32(value), maxValue, maxValue);
						}
					}
                }

                else if (name == RendererShapeName.HORIZONTALBAR)
                {
					// Same all-or-one handling as the vertical bars, using the horizontal count
					// tag and name prefix.
					if (index == -1)
					{
						String tmpStr = selectedSlide.Tags[FREEHORIZONTALBARNUMBERTAG];
						int barNumCount = 0;
						
						try
						{
						 barNumCount = Convert.ToInt32(tmpStr);
						 }
						 catch (Exception ex)
						 {

						 }

						for (int i = 0; i < barNumCount; i++) 
						{
							if (value == null)
							{
								resetBar(selectedSlide, FREEHORIZONTALBARTAG + (i+1), -1, 1);
							}
						}
					}
					else
					{
						if (value == null)
						{
							resetBar(selectedSlide, FREEHORIZONTALBARTAG + index, -1, 1);
						}
						else
						{
							updateSlideBar(selectedSlide, FREEHORIZONTALBARTAG + index, -1, Convert.ToInt32(value), maxValue, maxValue);
						}
					}
                }

                else if (name == RendererShapeName.CALCULATIONBAR)
                {
					// Same all-or-one handling for calculation bars. Their count tag holds the
					// highest cell index seen, so the loop can visit numbers that never got a bar.
					if (index == -1)
					{
						String tmpStr = selectedSlide.Tags[FREECALCULATIONBARNUMBERTAG];
						int barNumCount = 0;
						
						try
						{
						 barNumCount = Convert.ToInt32(tmpStr);
						 }
						 catch (Exception ex)
						 {

						 }

						for (int i = 0; i < barNumCount; i++) 
						{
							if (value == null)
							{
								resetBar(selectedSlide, FREECALCULATIONBARTAG + (i+1), -1, 1);
							}
						}
					}
					else
					{	
						if (value == null)
						{
							resetBar(selectedSlide, FREECALCULATIONBARTAG + index, -1, 1);
						}
						else
						{
							updateSlideBar(selectedSlide, FREECALCULATIONBARTAG + index, -1, Convert.ToInt32(value), maxValue, maxValue);
						}
					}
                }

                else if (name == RendererShapeName.CALLABEL)
                {
					// Nothing happens for index -1, and the method still returns true. The same
					// holds for CALCULATIONCOLOR below.
					if (index != -1)
					{
						sp = selectedSlide.Shapes[CALNUMTAG + index];
						sp.UpdateSpecialText(value, "Cal" + index);
					}
                }

				else if (name == RendererShapeName.CALCULATIONCOLOR)
                {
					if (index != -1)
					{
						sp = selectedSlide.Shapes[CALCOLORTAG + index];
						
						// A null or empty value resets the box to its starting "CalColor" + index
						// text and to the grey #EEEEEE, packed as 15658734, the same colour
						// addShape gives it.
						if (string.IsNullOrEmpty(value))
						{
							sp.UpdateSpecialText(value, "CalColor" + index);
							Color cl = ColorTranslator.FromHtml("#EEEEEE");
							int newColor = cl.R + cl.G * 256 + cl.B * 256 * 256;
							
							sp.SetBackgroundColor(newColor);
						}
						else
						{
							// Otherwise the value must be "text[&@&]colour". For "12[&@&]#FF0000"
							// the text becomes "12" and the colour packs to 255. A value without
							// the separator has only one part, so strValue[1] throws after the
							// text has already been updated, and the method returns false.
							string[] spStr = { "[&@&]" };
							string[] strValue = value.Split(spStr, StringSplitOptions.None);
							sp.UpdateSpecialText(strValue[0], "CalColor" + index);
							//color
							Color cl = ColorTranslator.FromHtml(strValue[1]);
							int newColor = cl.R + cl.G * 256 + cl.B * 256 * 256;
							
							sp.SetBackgroundColor(newColor);	
						}
					}
                }

                else if (name == RendererShapeName.RIGHTANSWERCIRCLE)
                {
                    // The circle lookup checks for null explicitly and returns false. The value is
                    // an answer number, so "2" looks up ANSWERTAG + "2".
                    sp = selectedSlide.Shapes[RIGHTANSWERCIRCLETAG];
					if (sp == null) {
						return false;
					}
                    PowerPointShape rightAnswerSp = selectedSlide.Shapes[ANSWERTAG + value];
                    if (rightAnswerSp != null)
                    {
                        // The circle takes the answer shape's full bounds and covers it exactly.
                        // If the answer shape is null, the circle stays where it is and true is
                        // returned.
                        sp.Top = rightAnswerSp.Top;
                        sp.Left = rightAnswerSp.Left;
                        sp.Width = rightAnswerSp.Width;
                        sp.Height = rightAnswerSp.Height;
                    }
                }

                else if (name == RendererShapeName.RIGHTANSWERCHECKBOX)
                {
                    sp = selectedSlide.Shapes[RIGHTANSWERCHECKBOXTAG];
					if (sp == null) {
						return false;
					}
                    PowerPointShape rightAnswerSp = selectedSlide.Shapes[ANSWERTAG + value];
                    if (rightAnswerSp != null)
                    {
                        sp.Top = rightAnswerSp.Top;
                        sp.Height = rightAnswerSp.Height;
                        // The checkbox becomes a square whose side is the answer's height, placed
                        // just left of the answer. For an answer at left 100 with height 40, the
                        // box is 40×40 at left 60. Width must be set before Left because Left is
                        // computed from it.
                        sp.Width = rightAnswerSp.Height;
                        sp.Left = rightAnswerSp.Left - sp.Width;
                    }
                }

                else if (name == RendererShapeName.RIGHTANSWERCOLOR)
                {
                    // A null value resets all bar colours. Otherwise the value is a bar or answer
                    // number to colour with RIGHTANSWERCOLORPROP.
                    if (value == null)
                    {
                        resetBarColor();
                    }
                    else
                    {
                        // -1 marks a missing or unreadable colour property. The conversion failure
                        // is swallowed, so the check below catches it and returns false without
                        // colouring anything.
                        int rightAnswerColor = -1;
                        try
                        {
                            rightAnswerColor = Convert.ToInt32(getProperty(RendererProperty.RIGHTANSWERCOLORPROP));
                        }
                        catch (Exception ex)
                        {

                        }

                        if (rightAnswerColor == -1)
                        {
                            Trace.WriteLine("RendererShapeName.RIGHTANSWERCOLOR error" + rightAnswerColor);
                            return false;
                        }

                        Trace.WriteLine("set RendererShapeName.RIGHTANSWERCOLOR ok" + value);
                        // The value must parse as an integer. A non-numeric value throws here and
                        // the method returns false.
                        setBarColor(selectedSlide, Convert.ToInt32(value), rightAnswerColor);
                    }
                }

                else if (name == RendererShapeName.CRITERIALABEL)
                {
                    sp = selectedSlide.Shapes[CRITERIALABELTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.PERMANENTBOX)
                {
                    sp = selectedSlide.Shapes[PERMANENTBOXTAG];
                    sp.setText(value, -1, false);
                }

                else if (name == RendererShapeName.VOTESTATUS)
                {
                    Trace.WriteLine("!!!!! VOTESTATUS : " + value);

					// A STOPVOTE state also reveals the stop message box. It is looked up through
					// the slide's GetShape and checked for null, so a slide without that box still
					// gets its status dot recoloured.
					if (value.Equals(RendererStatusVote.STOPVOTE.ToString()))
					{
						PowerPointShape stopSp = null;
						
						stopSp = selectedSlide.GetShape(PERMANENTBOXSTOPTAG);
						
						if (stopSp != null)
						{
							stopSp.Visible = true;
						}
					}

                    // Start is green, stop red, pending blue and default grey. Any other string
                    // leaves the colour as it was, and a null value fails at the first Equals and
                    // returns false.
                    sp = selectedSlide.Shapes[VOTESTATUSTAG];
                    if (value.Equals(RendererStatusVote.STARTVOTE.ToString()))
                    {
                        sp.SetBackgroundColor(GREENCOLOR);
                    }
                    else if (value.Equals(RendererStatusVote.STOPVOTE.ToString()))
					{
                        sp.SetBackgroundColor(REDCOLOR);
                    }
					else if (value.Equals(RendererStatusVote.PENDING.ToString()))
					{
                        sp.SetBackgroundColor(BLUECOLOR);
                    }
                    else if (value.Equals(RendererStatusVote.DEFAULT.ToString()))
                    {
                        sp.SetBackgroundColor(GREYCOLOR);
                    }

                    //force refresh the Slide
                    sp.Top = sp.Top + 1;
                    // Moving the dot by one and back leaves its position unchanged.
                    sp.Top = sp.Top - 1;
                }

                else if (name == RendererShapeName.AUCTIONRESULT)
                {
                    // The three auction shapes and the risk and yes/no shapes below are created
                    // elsewhere. They are found by their name constants, and their whole text is
                    // replaced with the value.
                    sp = selectedSlide.Shapes[AUCTIONRESULTNAME];
                    sp.setText(value, -1, false);
                }

                else if (name == RendererShapeName.AUCTIONVALUE)
                {
                    sp = selectedSlide.Shapes[AUCTIONVALUENAME];
                    sp.setText(value, -1, false);
                }

                else if (name == RendererShapeName.AUCTIONHCB)
                {
                    sp = selectedSlide.Shapes[AUCTIONHCBNAME];
                    sp.setText(value, -1, false);
                }

                else if (name == RendererShapeName.RISKIMPACT)
                {
                    // The risk averages use the placeholder update, like the statistic boxes that
                    // addShape creates.
                    sp = selectedSlide.Shapes[IMPACTAVERAGETAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.RISKPROBABILITY)
                {
                    sp = selectedSlide.Shapes[PROBABILITYAVERAGETAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.RISKCONTROL)
                {
                    sp = selectedSlide.Shapes[CONTROLAVERAGETAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.TOTALRISK)
                {
                    sp = selectedSlide.Shapes[TOTALTAG];
                    sp.UpdateSpecialText(value);
                }

                else if (name == RendererShapeName.TIMESTAMPCOUNTER)
                {
                    sp = selectedSlide.Shapes[TIMESTAMPCOUNTERTAG];
                    sp.UpdateSpecialText(value);
                }
			
				else if (name == RendererShapeName.YESNOABSYESPERCENT)
                {
                    sp = selectedSlide.Shapes[YESNOABSYESPERCENTTAG];
                    sp.setText(value, -1, false);
                }
				
				else if (name == RendererShapeName.YESNOABSNOPERCENT)
                {
                    sp = selectedSlide.Shapes[YESNOABSNOPERCENTTAG];
                    sp.setText(value, -1, false);
                }
				
				else if (name == RendererShapeName.YESNOABSRESOLUTION)
                {
                    sp = selectedSlide.Shapes[YESNOABSRESOLUTIONTAG];
                    sp.setText(value, -1, false);
                }
				
				else if (name == RendererShapeName.YESNOABSAPPROVED)
                {
                    sp = selectedSlide.Shapes[YESNOABSAPPROVEDTAG];
                    sp.setText(value, -1, false);
                }
				
				else if (name == RendererShapeName.YESNOABSNOTAPPROVED)
                {
                    sp = selectedSlide.Shapes[YESNOABSNOTAPPROVEDTAG];
                    sp.setText(value, -1, false);
                }

            }
            catch (Exception ex)
            {
                // Every failure in the branches above ends here and returns false without logging,
                // unlike addShape, which logs the message.
                return false;
            }

            // True also covers names with no branch and branches that changed nothing, such as
            // index -1 with a non-null value.
            return true;
        }

        /**
         * <p>reset some special shape in templet</p>
         * @param slide the text slide
         */
        private void resetSpecialShape(PowerPointMgrInterface.PowerPointSlide selectedSlide)
        {
            // Each marker is reset inside its own try, so a missing circle does not stop the
            // checkbox or the answer colours from being restored.
            try
            {
                PowerPointShape rightCircle = selectedSlide.Shapes[RIGHTANSWERCIRCLETAG];
                if (rightCircle != null)
                {
                    // These are the same left, top, width and height addShape used, so the circle
                    // goes back above the slide until an answer is marked again.
                    rightCircle.Top = (float)-60;
                    rightCircle.Left = (float)0;
                    rightCircle.Width = (float)250;
                    rightCircle.Height = (float)50;
                }
            }
            catch (Exception ex)
            {

            }

            try
            {
                PowerPointShape rightCheckBox = selectedSlide.Shapes[RIGHTANSWERCHECKBOXTAG];
                if (rightCheckBox != null)
                {
                    // Only the checkbox position is reset. Its size stays whatever setShape last
                    // gave it from an answer's height.
                    rightCheckBox.Top = (float)-60;
                    rightCheckBox.Left = (float)-60;
                }
            }
            catch (Exception ex)
            {

            }

            //reset the original color of answer
            int answerNum = getAnswerNumber();

            // Answers are numbered from 1 to getAnswerNumber(). Each has its own try, so one
            // missing shape or bad tag does not stop the rest.
            for (int i = 0; i < answerNum; i++)
            {
                try
                {
                    PowerPointShape answerSp = selectedSlide.Shapes[ANSWERTAG + (i + 1)];
                    if (answerSp != null)
                    {
                        // "OldColor" holds the answer's colour as a decimal string. A missing or
                        // empty tag leaves that answer's current colour in place.
                        String tmp = answerSp.Tags["OldColor"];
                        if (tmp != null && !tmp.Equals(""))
                        {
                            answerSp.SetBackgroundColor(Convert.ToInt32(tmp));
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }

        /**
		 * <p>get special shape by name. If the parameter index =-1,return default component below slide</p>
		 * @param name  the special shape name,it is the value from ShapeName
		 * @param index the index of name,return to the shape
		 * @return the instance of PowerPointShape 
		 */
        public  PowerPointMgrInterface.PowerPointShape GetShape(RendererShapeName name, int index)
        {
            // Same slide choice as addShape and setShape. With no slide, this returns null instead
            // of false.
            PowerPointMgrInterface.PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
			if (selectedSlide == null)
			{
				selectedSlide = pptMgr.GetCurrentSlide();
			}
			if (selectedSlide == null)
            {
                return null;
            }

            // The actual search by name and index is done by the overload that takes the resolved
            // slide.
            return GetShape(selectedSlide,  name,  index);
        }
    }
}
