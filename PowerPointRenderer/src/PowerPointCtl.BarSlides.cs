/*
 * Builds and drives vote-result bar charts and an auction countdown on slides reached through
 * pptMgr. The auction counter is a text box whose starting text is kept in a ResetCounter tag, so
 * each update counts down from that value. Bars follow a naming contract: addBar creates "barN",
 * "barN-value", "barN-name", "barN-info" and an optional "bargroupN", and the update, reset and
 * label methods look shapes up by those same names, first inside the group and otherwise directly
 * on the slide. Each bar also stores its drawn geometry in Reset* tags. updateSlideBar scales from
 * that stored baseline and resetBar restores it, so the two must be used together. Preference
 * fields set by setBarPreferences (barValue, barPosition, barName, barGroup, barInfo, barSpecial)
 * decide which text boxes addBar creates and where it places them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;


using PowerPointMgrInterface;
using JaldaDex;


namespace PowerPointRenderer {
  public partial class PowerPointCtl {

    ///
    /// -------------------------Auction Counter -------------------------------
    ///
    private bool createSlideAuctionCounter(PowerPointSlide selectedSlide) {

      // Returns false without changes when a shape with auctionCounterName already exists, so
      // repeated calls never stack duplicate counters.
      PowerPointShape foundShape = null;
      try {
        // A missing shape throws, which is caught here.
        foundShape = selectedSlide.Shapes[auctionCounterName];
      } catch (Exception ex) {
        Trace.WriteLine(">> " + ex.Message);
      }
      if (foundShape != null) {
        return false;
      }

      // A new counter is a 100 x 70 text box at (310, 300) holding "100" at size 36.
      // updateAuctionCounter later records that text as its starting value.
      foundShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(310.0f, 300.0f, 100.0f, 70.0f);
      foundShape.setText("100",36,true);
      foundShape.Name = auctionCounterName;
      
      return true;

    }

    private bool setAuctionCounter(PowerPointSlide selectedSlide, int count) {

      try {
        if (selectedSlide != null) {
          // Only slides whose SLIDETYPETAG reads "AuctionCounter" are touched. On any other slide
          // this returns false before looking up the counter shape.
          if (!selectedSlide.Tags[PowerPointCtl.SLIDETYPETAG].Equals("AuctionCounter")) {
            return false;
          }

          PowerPointShape shape = null;
          try {
            shape = selectedSlide.Shapes[auctionCounterName];
          } catch (Exception ex) {
            Trace.WriteLine("AuctionCounter >> " + ex.Message);
          }
          if (shape == null) {
            return false;
          }
          bool ret = false;
          // A count of -1 restores the text saved in the shape's ResetCounter tag. ret is left
          // false, so this branch reports false even when the text was restored.
          if (count == -1) {
            shape.setText(shape.Tags["ResetCounter"], -1, true);
          }
          else {
            ret = updateAuctionCounter(shape, count);
          }
          return ret;
        }

        return false;
      }
      catch (Exception e) {
        Trace.WriteLine("Set Counter Problem : " + e.Message);
        return false;
      }

    }

    /// <summary>
    /// Computes the displayed value as start minus count times step, where the step comes from the
    /// AUCTIONUPDATESTEP property. For example, with ResetCounter "100", step 5 and count 3 the
    /// text becomes "85".
    /// </summary>
    private bool updateAuctionCounter(PowerPointShape counter, int count) {

      // A count of 0 captures the counter's current text as the starting value. Every later count
      // is measured from it, so a sequence must begin at 0 before any other count.
      if (count == 0) {
        String textSet = counter.getText();
        counter.Tags.Add("ResetCounter", textSet);
      }

      int cur = Convert.ToInt32(counter.Tags["ResetCounter"]);

      int updateStep = 1;

      try {
        // When the property is missing or cannot be converted, the conversion throws and the step
        // stays at 1.
        updateStep = Convert.ToInt32(getProperty(RendererProperty.AUCTIONUPDATESTEP));
      }
      catch (Exception) {

      }
      cur = cur - (count * updateStep);
      // The result is clamped at zero. For example, a start of 100, step 5 and count 30 gives -50,
      // which is shown as "0".
      if (cur < 0) {
        cur = 0;
      }

      counter.setText(Convert.ToString(cur), -1, true);

      return true;

    }

    /// <summary>
    /// Looks up the shape named by counterName rather than auctionCounterName, restores its
    /// ResetCounter text, and then blanks the three result shapes.
    /// </summary>
    private bool resetAuctionCounter(PowerPointSlide selectedSlide) {

      PowerPointShape foundShape = null;
      try {
        foundShape = selectedSlide.Shapes[counterName];
      } catch (Exception ex) {
        Trace.WriteLine(">> " + ex.Message);
      }
      if (foundShape == null) {
        return false;
      }

      foundShape.setText(foundShape.Tags["ResetCounter"],-1,true);

      // -------------- RESET VALUE --------------
      PowerPointShape valueShape = null;
      // Each result shape is reset to "--" in its own try block, so a missing shape is logged and
      // the others are still cleared. The method returns true either way.
      try {
        valueShape = selectedSlide.Shapes[AUCTIONRESULTNAME];
        valueShape.setText("--", -1, false);
      }
      catch (Exception ex) {
        Trace.WriteLine(">> " + ex.Message);
      }
      try {
        valueShape = selectedSlide.Shapes[AUCTIONVALUENAME];
        valueShape.setText("--", -1, false);
      }
      catch (Exception ex) {
        Trace.WriteLine(">> " + ex.Message);
      }
      try {
        valueShape = selectedSlide.Shapes[AUCTIONHCBNAME];
        valueShape.setText("--", -1, false);
      }
      catch (Exception ex) {
        Trace.WriteLine(">> " + ex.Message);
      }

      return true;
    }

    

    ///
    /// -------------------------EdiVote -------------------------------
    ///
    public void setBarPreferences(RendererBarValueType value, RendererBarPosition position, bool name, bool group) {
    
      // The enum is compared with 0, so barPosition changes only for a position whose underlying
      // value is above zero; otherwise the previous position is kept.
      if (position > 0) {
        barPosition = position;
      }
      // The two Info value types are folded into Percent or Number with barInfo switched on, so
      // addBar also creates the "-info" text box. Nothing in this method sets barInfo back to
      // false.
      if (value == RendererBarValueType.InfoPercent) {
        value = RendererBarValueType.Percent;
        barInfo = true;
      } else if (value == RendererBarValueType.InfoNumber) {
        value = RendererBarValueType.Number;
        barInfo = true;
      }
      barValue = value;

      barName = name;
      barGroup = group;
      // Resets the special layout flag. Only createSpecialSlideBar sets barSpecial to true, and it
      // stays true until this method runs again.
      barSpecial = false;

    }

    public void toggleBarType() {
      // Prefers the slide currently shown in the slide show and falls back to the current editing
      // slide.
      PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
      if (selectedSlide == null) {
        selectedSlide = pptMgr.GetCurrentSlide();
      }

      Trace.WriteLine(" toggleBarType " + selectedSlide.Tags[PowerPointCtl.CURRENTBARVALUETYPETAG]);

      // Flips the slide's current display type between Percent and Number. Any value other than
      // "Percent" becomes "Percent". updateSlideBar reads this tag to decide how to format the
      // value text, and resetSlideBar sets it back from BARVALUETYPETAG.
      if (selectedSlide.Tags[PowerPointCtl.CURRENTBARVALUETYPETAG].Equals("Percent")) {
        selectedSlide.Tags.Add(PowerPointCtl.CURRENTBARVALUETYPETAG, "Number");
      } else {
        selectedSlide.Tags.Add(PowerPointCtl.CURRENTBARVALUETYPETAG, "Percent");
      }
    }

    private bool createSlideBar(String quest, String[] answers, String template,int answerNumber) {

      PowerPointSlide newSlide = pptMgr.InsertSlide(template);
      if (newSlide == null) {
        return false;
      }

      // BARVALUETYPETAG keeps the type chosen when the slide was created. CURRENTBARVALUETYPETAG
      // starts equal to it and is the one that toggleBarType changes.
      if (barValue == RendererBarValueType.Percent) {
        newSlide.Tags.Add(PowerPointCtl.BARVALUETYPETAG, "Percent");
        newSlide.Tags.Add(PowerPointCtl.CURRENTBARVALUETYPETAG, "Percent");

      } else {
        newSlide.Tags.Add(PowerPointCtl.BARVALUETYPETAG, "Number");
        newSlide.Tags.Add(PowerPointCtl.CURRENTBARVALUETYPETAG, "Number");
      }

      if (quest != null) {
        addQuestion(newSlide, quest);
      }

      if (answers.Length > 0) {
        // Spreads the bars across 600 points. For example, with 3 answers delta is 200, so bars
        // start at left 100, 300 and 500, each 50 wide and 200 high. With more than 600 answers,
        // delta becomes 0 and all bars overlap.
        int delta = 600 / answers.Length;
        for (int i = 0; i < answers.Length; i++) {
          // This public addBar overload places the bar on pptMgr.GetCurrentSlide() rather than on
          // newSlide. The bar is named by its 1-based answer number, for example "bar1".
          addBar(Convert.ToString(i + 1), null, 100 + (i * delta), 200, 50, 200);
        }
      }
      createEdiVoteButton(newSlide);

      addAnimationSettingsForBars(newSlide,answers,3);
      return true;
    }

    private bool createSpecialSlideBar(String quest, String[] answers, String template, int answerNumber) {

      PowerPointSlide newSlide = pptMgr.InsertSlide(template);
      if (newSlide == null) {
        return false;
      }

      if (barValue == RendererBarValueType.Percent) {
        newSlide.Tags.Add(PowerPointCtl.BARVALUETYPETAG, "Percent");
        newSlide.Tags.Add(PowerPointCtl.CURRENTBARVALUETYPETAG, "Percent");

      } else {
        newSlide.Tags.Add(PowerPointCtl.BARVALUETYPETAG, "Number");
        newSlide.Tags.Add(PowerPointCtl.CURRENTBARVALUETYPETAG, "Number");
      }

      if (quest != null) {
        addQuestion(newSlide, quest);
      }
      // Setting barSpecial before the bars are added makes addBar widen each value and name box to
      // three times its width, centred on its original span.
      barSpecial = true;
      if (answers.Length > 0) {
        int delta = 600 / answers.Length;
        for (int i = 0; i < answers.Length; i++) {
          addBar(Convert.ToString(i + 1), null, 100 + (i * delta), 200, 50, 200);
        }
        
      }
      createEdiVoteButton(newSlide);

      addAnimationSettingsForBars(newSlide, answers, 3);
      return true;
    }

    private bool updateSlideBar(PowerPointSlide selectedSlide, String barName, int answerNum, double voteNumber, int numberOfVoter, int voteMaxValue) {
      // Uses the percentage rule that divides by numberOfVoter, which is the default when multi is
      // false.
      return updateSlideBar(selectedSlide, barName, answerNum, voteNumber, numberOfVoter, voteMaxValue, false);
    }

    /// <summary>
    /// Resizes one bar to voteNumber / voteMaxValue of its stored full size and writes the value
    /// text. The bar is found as "bar"+barName, or as "bar"+answerNum when barName is null, first
    /// inside the matching "bargroup" shape and otherwise on the slide.
    /// </summary>
    private bool updateSlideBar(PowerPointSlide selectedSlide, String barName, int answerNum, double voteNumber, int numberOfVoter, int voteMaxValue, bool multi) {

      
      Trace.WriteLine("updateSlideBar VoteNum " + voteNumber + " , NumOfVoter " + numberOfVoter + " , Max " + voteMaxValue);

      // These lower bounds keep the later divisions away from zero. With no voters, a percentage
      // is computed against 1 voter.
      if (numberOfVoter < 1) {
        numberOfVoter = 1;
      }
      if (voteMaxValue == 0) {
        voteMaxValue = 1;
      }
      String bargroup = "bargroup" + answerNum;
      if (barName != null) {
        bargroup = "bargroup" + barName;
      }

      
      PowerPointMgrInterface.PowerPointShape shapeGroup = null;
      try {
        shapeGroup = selectedSlide.Shapes[bargroup];
      } catch (Exception ex) {
        Trace.WriteLine(">> shapeGroup " + ex.Message);
      }

      PowerPointMgrInterface.PowerPointShape shape = null;
      PowerPointMgrInterface.PowerPointShape shapeText = null;

      bargroup = "bar" + answerNum;
      if (barName != null) {
        bargroup = "bar" + barName;
      }
      try {
        // If the text lookup throws after the bar was found, shape is kept and shapeText stays
        // null. The bar is still resized, but no text is written.
        if (shapeGroup != null) {
          shape = pptMgr.getShapeFromGroup(shapeGroup, bargroup);
          shapeText = pptMgr.getShapeFromGroup(shapeGroup, bargroup + "-value");
        }
        else {
          shape = selectedSlide.Shapes[bargroup];
          shapeText = selectedSlide.Shapes[bargroup + "-value"];
        }
      }
      catch (Exception ex) {
          Trace.WriteLine(">> bar " + ex.Message);
          if (shape == null) {
            return false;
          }
      }
      
      float shapeWidth = shape.Width;
      float shapeLeft = shape.Left;

      float shapeHeight = shape.Height;
      float shapeTop = shape.Top;

      
      // The first update after a reset saves the current geometry as the baseline and switches
      // Reset to "No". Every later update reads the baseline back, so sizes are always scaled from
      // the full size and never compound from the previous update.
      if (shape.Tags["Reset"].Equals("Yes")) {
        // Save value
        shape.Tags.Add("ResetWidth", Convert.ToString(shapeWidth));
        shape.Tags.Add("ResetLeft", Convert.ToString(shapeLeft));
        shape.Tags.Add("ResetHeight", Convert.ToString(shapeHeight));
        shape.Tags.Add("ResetTop", Convert.ToString(shapeTop));

        shape.Tags.Add("Reset", "No");
      }
      else {
        shapeHeight = ConvertToSingle(shape.Tags["ResetHeight"]);
        shapeTop = ConvertToSingle(shape.Tags["ResetTop"]);

        shapeWidth = ConvertToSingle(shape.Tags["ResetWidth"]);
        shapeLeft = ConvertToSingle(shape.Tags["ResetLeft"]);
      }

      // A non-empty CalcFrom tag (copied from the CALCCELLFROMPROP property by addBar) switches to
      // range mode. Both the maximum and the voter count become CalcTo minus CalcFrom. For
      // example, 10 and 60 give 50. A value that fails to parse keeps its default of 0 or 100.
      if (!shape.Tags["CalcFrom"].Equals("")) {
        int minVote=0;
        try {
          minVote = Convert.ToInt32(shape.Tags["CalcFrom"]);
        }
        catch (Exception) {
        }
        int maxVote = 100;
        try {
          maxVote = Convert.ToInt32(shape.Tags["CalcTo"]);
        }
        catch (Exception) {
        }
        voteMaxValue = maxVote - minVote;
        numberOfVoter = voteMaxValue;

      }

      if (shape.Tags[BARTYPETAG].Equals("Horizontal")) {
        if (voteNumber > 0) {
          // A horizontal bar grows from its fixed left edge. For example, a baseline width of 250,
          // a voteNumber of 10 and a maximum of 40 give a width of 62.5. Zero or negative votes
          // leave a 2-point stub.
          shape.Width = ((shapeWidth * (float) voteNumber) / voteMaxValue);
        } else {
          shape.Width = 2.0f;
        }

      } else {

        if (voteNumber > 0) {
          shape.Height = ((shapeHeight * (float) voteNumber) / (float) voteMaxValue);
        }
        else {
          shape.Height = 2.0f;
        }
        // Moves a vertical bar so its bottom edge stays where it was. For example, with a baseline
        // top of 200 and height of 200, 30 of 60 votes gives a height of 100 and a top of 300, so
        // the bottom stays at 400.
        shape.Top = shapeTop + shapeHeight - shape.Height;
      }
      // BarChange "Yes" tells resetBar that the geometry differs from the baseline and must be
      // restored.
      shape.Tags.Add("BarChange", "Yes");
      
      //Text bar
      if (shapeText != null) {
        if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent")) {
          double percent = 0;
          // In multi mode the percentage is taken of voteMaxValue instead of the voter count. For
          // example, 3 votes with a maximum of 12 give 25%, whatever the number of voters.
          if (multi) {
            percent = (voteNumber * 100.0) / voteMaxValue;
          } 
          else {
            percent = (voteNumber * 100.0) / numberOfVoter;
          }
          double textPercent = getRoundedPercent(percent);
         
          int decimalNum = 0;
          try {
            decimalNum = Convert.ToInt32(getProperty(RendererProperty.DISPLAYDECIMAL));
          } catch (Exception ) {
          }
          Trace.WriteLine("decimalNum !!" + decimalNum  );

          // DISPLAYDECIMAL of 2 builds the format "0.00", so 37.5 is shown as "37.50%" with the
          // current culture's decimal separator. With 0 decimals the rounded whole number is
          // written as it is.
          if (decimalNum > 0) {
            string s = "0.";
            for (int z = 0; z < decimalNum; z++) {
              s += "0";
            }
            shapeText.setText(textPercent.ToString(s) + "%", -1, false);
            
          } else {

            String text = (textPercent)+ "%";
            Trace.WriteLine("text !!" + text);
            shapeText.setText(text, -1, false);
          }


        } else {
          int intvalue = (int)voteNumber;
          // Whole vote counts are written with two trailing spaces, for example "4  ". Fractional
          // counts use two decimals, for example 4.25 gives "4.25".
          if (intvalue == voteNumber) {
            shapeText.setText(Convert.ToString(voteNumber) + "  ", -1, false);
          } 
          else {
            shapeText.setText(voteNumber.ToString("0.00"), -1, false);
          }
        }
      }
      return true;

    }

    /// <summary>
    /// Rounds a percentage for display, using the same DISPLAYDECIMAL property that updateSlideBar
    /// uses for formatting.
    /// </summary>
    private double getRoundedPercent(double percent) {
      int decimalNum=0;
      try {
        decimalNum = Convert.ToInt32(getProperty(RendererProperty.DISPLAYDECIMAL));
      }
      catch (Exception ) {
      }
      // With no decimals, exactly .5 rounds down: 37.5 gives 37 and 37.6 gives 38. Otherwise
      // Math.Round applies its default midpoint rule at the requested precision.
      if (decimalNum == 0) {
        int int_part = (int)percent;
        double decimal_part = percent % 1;
        if (decimal_part > 0.5) {
          return int_part+1;
        }else {
          return int_part;
        }
      } 
      else {
        return Math.Round(percent, decimalNum);
      }
    }

    /// <summary>
    /// Reads geometry that was stored in tags as text. Both "," and "." become the current
    /// culture's decimal separator, so "12.5" parses as 12.5 under a comma culture too. Text that
    /// still fails to parse yields 0.
    /// </summary>
    private float ConvertToSingle(String str) {
      try {
        str = str.Replace(",", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        str = str.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        return Convert.ToSingle(str);
      }catch (Exception ){
      }
      return 0;
    }

    /// <summary>
    /// Uses the same group-then-slide lookup as updateSlideBar but only returns the bar. It gives
    /// null instead of throwing when the bar cannot be found.
    /// </summary>
    private PowerPointMgrInterface.PowerPointShape getShapeBar(PowerPointSlide selectedSlide, String barName, int answerNum) {
      String bargroup = "bargroup" + answerNum;
      if (barName != null) {
        bargroup = "bargroup" + barName;
      }

      PowerPointMgrInterface.PowerPointShape shapeGroup = null;
      try {
        shapeGroup = selectedSlide.Shapes[bargroup];
      } catch (Exception ex) {
        Trace.WriteLine(">> " + ex.Message);
      }

      PowerPointMgrInterface.PowerPointShape shape = null;

      bargroup = "bar" + answerNum;
      if (barName != null) {
        bargroup = "bar" + barName;
      }
      try {
        if (shapeGroup != null) {
          shape = pptMgr.getShapeFromGroup(shapeGroup, bargroup);
        } else {
          shape = selectedSlide.Shapes[bargroup];
        }
      } catch (Exception ex) {
        Trace.WriteLine(">> getShapeBar" + ex.Message);
      }
      return shape;
    }

    private bool resetSlideBar(PowerPointSlide selectedSlide) {

      Trace.WriteLine("resetSlideBar");
      // Restores the display type chosen at creation, undoing any toggleBarType on this slide.
      if (selectedSlide.Tags[BARVALUETYPETAG].Equals("Percent")) {
        selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
      } else {
        selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
      }


      // Resets bars 1 to getAnswerNumber(). Each bar is reset in its own try block, so a missing
      // or failing bar is logged and the loop goes on to the next one.
      int barNum = getAnswerNumber();
      for (int i = 0; i < barNum; i++) {

        try {
          resetBar(selectedSlide, null, (i + 1), barNum);
        } catch (Exception ex) {
          Trace.WriteLine(">> resetSlideBar " + ex.Message);
        }

      }
      Trace.WriteLine("resetSlideBar end");
      return true;

    }


    /// <summary>
    /// Resets the single bar whose 1-based number is index. numberOfBars is used only to compute
    /// the even-share percentage text.
    /// </summary>
    private bool resetSlideBar(PowerPointSlide selectedSlide, int index, int numberOfBars) {
      if (selectedSlide.Tags[BARVALUETYPETAG].Equals("Percent")) {
        selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
      } else {
        selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
      }
      try {
        resetBar(selectedSlide, null, (index ), numberOfBars);
      } catch (Exception ex) {
        Trace.WriteLine(">> resetSlideBar " + ex.Message);
      }
      return true;
    }

    private bool resetBar(PowerPointSlide selectedSlide, String barName, int index, int numberOfBars) {

      Trace.WriteLine("resetBar");
      String bargroup = "bargroup" + index;
      if (barName != null) {
        bargroup = "bargroup" + barName;
      }
      PowerPointMgrInterface.PowerPointShape shapeGroup = null;
      try {
        shapeGroup = selectedSlide.Shapes[bargroup];
      } catch (Exception ex) {
        Trace.WriteLine(">> resetBar " + ex.Message);
      }

      PowerPointMgrInterface.PowerPointShape shape = null;
      PowerPointMgrInterface.PowerPointShape shapeText = null;
      PowerPointMgrInterface.PowerPointShape shapeInfo = null;

      bargroup = "bar" + index;
      if (barName != null) {
        bargroup = "bar" + barName;
      }
      // The bar lookups themselves are not guarded and throw when the bar is absent; both
      // resetSlideBar overloads catch that. The value and info boxes are optional.
      if (shapeGroup != null) {
        shape = pptMgr.getShapeFromGroup(shapeGroup, bargroup);
        try {
          shapeText = pptMgr.getShapeFromGroup(shapeGroup, bargroup + "-value");
        } catch (Exception ) {
        }
        try {
          shapeInfo = pptMgr.getShapeFromGroup(shapeGroup, bargroup + "-info");
        } catch (Exception ) {
        }
      } else {
        shape = selectedSlide.Shapes[bargroup];
        try {
          shapeText = selectedSlide.Shapes[bargroup + "-value"];
        } catch (Exception ) {
        }
        try {
          shapeInfo = selectedSlide.Shapes[bargroup + "-info"];
        } catch (Exception ) {
        }
      }

      // Geometry is restored only when an update has changed it. Left and Width (for horizontal
      // bars) or Top and Height (for vertical bars) come from the tags saved by addBar or the
      // first updateSlideBar.
      if (shape.Tags["BarChange"].Equals("Yes")) {
        shape.Tags.Add("BarChange", "No");
        if (shape.Tags[BARTYPETAG].Equals("Horizontal")) {
          shape.Width = ConvertToSingle(shape.Tags["ResetWidth"]);
        } else {
          shape.Height = ConvertToSingle(shape.Tags["ResetHeight"]);
          shape.Top = ConvertToSingle(shape.Tags["ResetTop"]);
        }
      }

      // Re-arms the bar, so the next updateSlideBar saves the present geometry as its baseline
      // again.
      shape.Tags.Add("Reset", "Yes");

      if (shapeText != null) {
        if (selectedSlide.Tags[BARVALUETYPETAG].Equals("Percent")) {
          int decimalNum = 0;
          try {
            decimalNum = Convert.ToInt32(getProperty(RendererProperty.DISPLAYDECIMAL));
          } catch (Exception ) {
          }
          // Shows an even share per bar. For example, with 3 bars and no decimals, integer
          // division gives "33%"; with 1 decimal, it gives "33.3%". With 0 bars the integer branch
          // throws DivideByZeroException, which the callers catch and log.
          if (decimalNum > 0) {

            String s = "0.";
            for (int z = 0; z < decimalNum; z++) {
              s += "0";
            }
            double valf = 100.00 / numberOfBars;
            shapeText.setText( valf.ToString(s) + "%", -1, false);
          } else {
            shapeText.setText( (100/numberOfBars) + "%", -1, false);
          }
        } else if (selectedSlide.Tags[BARVALUETYPETAG].Equals("Number")) {
          shapeText.setText("999", -1, false);
        }
      }

      if (shapeInfo != null) {
        shapeInfo.setText("-", -1, false);
      }
      return true;
    }

    private bool addRightVerticalBars(PowerPointSlide selectedSlide, String[] names, Hashtable properties) {
      return addRightVerticalBars(selectedSlide, names, properties, -1);
    }

    /// <summary>
    /// Lays out vertical bars from left 400 rightward. Bars with a 0-based index below oldNum are
    /// skipped when oldNum is positive. For example, oldNum 3 with 5 names draws only bar4 and
    /// bar5.
    /// </summary>
    private bool addRightVerticalBars(PowerPointSlide selectedSlide, String[] names, Hashtable properties, int oldNum) {

      if (names.Length > 0) {

        int textSize = 20;
        // Text shrinks by 3 for each name past five. For example, 8 names give a size of 11.
        if (names.Length > 5) {
          textSize -= 3 * (names.Length - 5);
        }

        // Example for 4 names: delta is 75 and width is 63, capped at 60, so bars start at 400,
        // 475, 550 and 625. For 8 names, delta is 37 and width is 30. The spacing never goes below
        // 16.
        int delta = 300 / names.Length;
        if (delta < 16) {
          delta = 16;
        }

        int width = delta;
        if (names.Length < 4) {
          width = width / 2;
        } else if (names.Length == 4) {
          width = width - 12;
        } else {
          width = width - 7;
        }

        for (int i = 0; i < names.Length; i++) {
          bool draw = true;
          if (oldNum > 0 && i < oldNum) {
            draw = false;
          }
          if (draw) {
            addBar(selectedSlide, Convert.ToString(i + 1), properties, 400 + (i * delta), 200, Math.Min(60, width), 200, textSize, names.Length);
          }
        }
        createEdiVoteButton(selectedSlide);
        addAnimationSettingsForBars(selectedSlide, names, 3);
      }

      return true;
    }

    private bool addRightHorizontalBars(PowerPointSlide selectedSlide, String code, String[] names, Hashtable properties) {
      return addRightHorizontalBars(selectedSlide, code, names, properties, -1);
    }

    /// <summary>
    /// Stacks horizontal bars downward from a left edge of 380. As in the vertical layout, oldNum
    /// skips bars that already exist.
    /// </summary>
    private bool addRightHorizontalBars(PowerPointSlide selectedSlide, String code, String[] names, Hashtable properties, int oldNum) {

      Trace.WriteLine("addRightHorizontalBars");

      if (names.Length > 0) {

        // Text size drops by 2 for each name past five and is floored at 6. For example, 12 names
        // give 10 and 15 names give 6.
        int textSize = 24;
        if (names.Length > 5) {
          textSize -= 2 * (names.Length - 5);
        }

        int delta = 360 / names.Length;
        if (delta < 16) {
          delta = 16;
        }
        if (textSize < 6) {
          textSize = 6;
        }

        // The bar height is half the spacing, capped at 50 and later at 34. For example, 4 names
        // give a delta of 90 and a height of 45, drawn as 34, with tops at 152, 242, 332 and 422.
        int height = delta/2;
        if (height > 50) {
          height = 50;
        }
        int left = 380;
        int top = 130;

        // The "YesNoAbs+" code moves the stack to left 280 and fixes the spacing at 100. The
        // height has already been computed from the original spacing.
        if (code.Equals("YesNoAbs+")) {
          left = 280;
          top = 130;
          delta = 100;
        } else if (names.Length < 3) {
          delta -= 50;
        } else if (names.Length == 5) {
          top = 140;
          delta += 4;
        } else if (names.Length == 6 || names.Length == 7) {
          delta -= 2;          
          top = 146;
        } else if (names.Length == 8) {
          top = 144;
        } else if (names.Length == 9 || names.Length == 10) {          
          top = 150;
        }

        for (int i = 0; i < names.Length; i++) {
          bool draw = true;
          if (oldNum > 0 && i < oldNum) {
            draw = false;
          }
          if (draw) {
            addBar(selectedSlide, Convert.ToString(i + 1), properties, left, top + (height / 2) + (i * delta), 250, Math.Min(34, height), textSize, names.Length);
          }
        }

        
        PowerPointMgrInterface.PowerPointShape foundShape = null;
        try {
          // Removes any earlier "EdiVotePause" marker so the slide ends up with at most one shape
          // of that name.
          foundShape = selectedSlide.Shapes["EdiVotePause"];
          if (foundShape != null) {
            foundShape.Delete();
          }
        }
        catch (Exception ) {
        }

        createEdiVoteButton(selectedSlide);
        addAnimationSettingsForBars(selectedSlide, names, 3);
      }else {
        Trace.WriteLine("addRightHorizontalBars no bar");
        createEdiVoteButton(selectedSlide);
      
        PowerPointMgrInterface.PowerPointShape foundShape = null;
        try {
          foundShape = selectedSlide.Shapes["EdiVotePause"];
          if (foundShape != null) {
            foundShape.Delete();
          }
        }
        catch (Exception) {
        }

        // With no bars, the slide gets a fresh "EdiVotePause" text box at (600, -20) with an
        // appear effect labelled "Pause", replacing any earlier one.
        foundShape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(600f ,-20, 100f, 50f);
        foundShape.setText("EdiVotePause", 1, false);
        foundShape.Name = "EdiVotePause";
        selectedSlide.AddAppearEffect(foundShape, 3, "Pause");
      }
      return true;
    }

    /// <summary>
    /// Adds a bar to pptMgr.GetCurrentSlide() with text size 36 and one bar as the basis for the
    /// initial percentage. Returns false when there is no current slide.
    /// </summary>
    public bool addBar(String name, Hashtable properties, int left, int top, int width, int height) {

      PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
      if (selectedSlide == null) {
        return false;
      }

      return addBar(selectedSlide, name, properties, left, top, width, height, 36, 1);

    }

    private bool addBar(PowerPointSlide selectedSlide, String name, Hashtable properties,
      int left, int top, int width, int height, int textSize, int numberOfBars) {

      // Without a name, the bar is named from its shape Id. All later lookups by answer number
      // assume the name "bar"+number.
      PowerPointMgrInterface.PowerPointShape shape = selectedSlide.Shapes.AddShapeRectangle(left, top, width, height);
      if (name != null) {
        shape.Name = "bar" + name;
      }
      else {
        shape.Name = "bar" + shape.Id;
      }
      // Records the drawn geometry as the reset baseline and sets Reset to "Yes", so the first
      // updateSlideBar saves it again before scaling.
      shape.Tags.Add("Reset", "Yes");
      shape.Tags.Add("ResetWidth", Convert.ToString(width));
      shape.Tags.Add("ResetLeft", Convert.ToString(left));

      shape.Tags.Add("ResetHeight", Convert.ToString(height));
      shape.Tags.Add("ResetTop", Convert.ToString(top));

      shape.Tags.Add(SHOWVISIBLE, TAGTRUE);
      if (properties != null) {
        if (properties["CALCCELLFROMPROP"] != null) {
          shape.Tags.Add("CalcFrom", (String)properties["CALCCELLFROMPROP"]);
        }
        if (properties["CALCCELLTOPROP"] != null) {
          shape.Tags.Add("CalcTo", (String)properties["CALCCELLTOPROP"]);
        }
      } 
      // Every property is copied as a tag prefixed with PROPSTARTTAG. Keys and values are cast to
      // String, so a non-string entry throws InvalidCastException.
      if (properties != null) {
        IDictionaryEnumerator etr = properties.GetEnumerator();
        while (etr.MoveNext()) {
          shape.Tags.Add(PowerPointCtl.PROPSTARTTAG + (String)etr.Key, (String)etr.Value);

        }
      }

      bool barHorizontal = false;
      // Orientation follows the shape: wider than high means horizontal, and a square counts as
      // vertical. The BARTYPETAG stored here decides whether updates change Width or Height.
      if (width > height) {
        barHorizontal = true;
      }
      if (barHorizontal) {
        shape.Tags.Add(BARTYPETAG, "Horizontal");
      } else {
        shape.Tags.Add(BARTYPETAG, "Vertical");
      }
      PowerPointMgrInterface.PowerPointShape shapeText = null;
      if (barValue != RendererBarValueType.None) {

        int newWidth = width;
        int newHeight = height;
        if (barHorizontal) {
          // A horizontal bar's value box is textSize*4 wide (for example, 144 at size 36) and
          // keeps the bar's height. A vertical bar's value box is 50 high and keeps the bar's
          // width.
          newWidth = textSize * 4;
        } else {
          newHeight = 50;
        }

        shapeText = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left, top, newWidth, newHeight);
        shapeText.AutoSize = false;
        if (barSpecial) {          
          shapeText.Left = shapeText.Left - shapeText.Width;          
          shapeText.Width = shapeText.Width * 3;
        }

        if (barValue == RendererBarValueType.Percent) {
          // The initial percentage is an even integer share. For example, 3 bars show "33%".
          // Number mode shows the fixed text "999".
          shapeText.setText((100 / numberOfBars) + "%",textSize, false);
        } else {
          shapeText.setText("999", textSize, false);
        }

        shapeText.setTextAlignCenter();
        shapeText.SetVerticalAnchor(VerticalAnchor.MIDDLE);

        shapeText.Tags.Add("BARPOSITION", Convert.ToString(barPosition));

        // Left puts a horizontal value box just before the bar's left edge, right-aligned; for a
        // vertical bar it only anchors the text to the top of the box.
        if (barPosition == RendererBarPosition.Left) {
          if (barHorizontal) {
            shapeText.setTextAlignRight();
            shapeText.Left = left - newWidth;
          } else {
            shapeText.SetVerticalAnchor(VerticalAnchor.TOP);
          }
        }else if (barPosition == RendererBarPosition.Center) {
          if (barHorizontal) {
            shapeText.Left = left + ((width - newWidth) / 2);
          } else {
            shapeText.Top = top + ((height - newHeight) / 2);
          }
        } else if (barPosition == RendererBarPosition.Right) {
          if (barHorizontal) {
            shapeText.setTextAlignLeft();
            shapeText.Left = left - newWidth + width;
          } else {
            shapeText.SetVerticalAnchor(VerticalAnchor.BOTTOM);
            shapeText.Top = top + height - newHeight;
          }
        } else if (barPosition == RendererBarPosition.Up) {
          if (barHorizontal) {
            shapeText.setTextAlignLeft();
            shapeText.Left = left + width;
          } else {
            shapeText.SetVerticalAnchor(VerticalAnchor.BOTTOM);
            shapeText.Top = top - newHeight;
          }
        }

        if (name != null) {
          shapeText.Name = "bar" + name + "-value";
        }
        else {
          shapeText.Name = "bar" + shape.Id + "-value";
        }

        shapeText.Tags.Add(SHOWVISIBLE, TAGTRUE);
      }

      PowerPointMgrInterface.PowerPointShape shapeText2 = null;

      // barName is the preference flag, not a bar name. It adds a "-name" label left of a
      // horizontal bar, or 50 points below the bottom of a vertical bar.
      if (barName) {
        
        int newWidth = width;
        int newHeight = height;
        if (barHorizontal) {
          newWidth = textSize * 4;
        } else {
          newHeight = 50;
        }
        shapeText2 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left, top, newWidth, newHeight);
        shapeText2.SetVerticalAnchor(VerticalAnchor.MIDDLE);
        if (barHorizontal) {
          shapeText2.setTextAlignRight();
          shapeText2.Left = left - newWidth;
        } else {
          shapeText2.setTextAlignCenter();
          shapeText2.SetVerticalAnchor(VerticalAnchor.TOP);
          shapeText2.Top = top + height + newHeight;

        }        

        if (name != null) {
          shapeText2.Name = "bar" + name + "-name";
        }
        else {
          shapeText2.Name = "bar" + shape.Id + "-name";
        }
        shapeText2.AutoSize = false;
        if (barSpecial && barSpecial) {
          shapeText2.Left = shapeText2.Left - shapeText2.Width;
          shapeText2.Width = shapeText2.Width * 3;
        }
        shapeText2.setText(name, textSize, false);

        shapeText2.Tags.Add(SHOWVISIBLE, TAGTRUE);
      }

      PowerPointMgrInterface.PowerPointShape shapeText3 = null;
      // The info box sits at left plus twice the bar's width for a horizontal bar, or 100 points
      // above a vertical bar, and starts as "-". It is never added to the group, which is why
      // setBarInfo looks it up directly on the slide.
      if (barInfo) {
        int newWidth = width;
        int newHeight = height;
        if (barHorizontal) {
          newWidth = textSize * 4;
        } else {
          newHeight = 50;
        }
        shapeText3 = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(left, top, newWidth, newHeight);
        shapeText3.AutoSize = false;
        if (barHorizontal) {
          shapeText3.setTextAlignLeft();
          shapeText3.Left = left + (2 * width);
        } else {
          shapeText3.setTextAlignCenter();
          shapeText3.SetVerticalAnchor(VerticalAnchor.BOTTOM);
          shapeText3.Top = top - 2 * newHeight;
        }
        if (name != null) {
          shapeText3.Name = "bar" + name + "-info";
        }
        
        shapeText3.setText("-", textSize, false);

        shapeText3.Tags.Add(SHOWVISIBLE, TAGTRUE);
      }

      // Grouping happens only when at least one of the value and name boxes exists. The group is
      // named "bargroup"+name, which updateSlideBar, resetBar and setBarName check before the
      // slide.
      if (barGroup) {
        if (shapeText2 != null || shapeText != null) {
          PowerPointMgrInterface.PowerPointShape newGroup = null;

          if (shapeText2 != null && shapeText != null) {
            object[] values = { shape.Name, shapeText.Name, shapeText2.Name };
            newGroup = selectedSlide.Shapes.Group(values);
          } 
          else if (shapeText2 != null) {
            object[] values = { shape.Name, shapeText2.Name };
            newGroup = selectedSlide.Shapes.Group(values);

          }
          else if (shapeText != null) {
            object[] values = { shape.Name, shapeText.Name };
            newGroup = selectedSlide.Shapes.Group(values);
          }
          if (newGroup != null) {
            if (name != null) {
              newGroup.Name = "bargroup" + name;
            }
            else {
              newGroup.Name = "bargroup" + shape.Id;
            }
          }
          if (properties != null) {
            IDictionaryEnumerator etr2 = properties.GetEnumerator();
            while (etr2.MoveNext()) {
              newGroup.Tags.Add(PowerPointCtl.PROPSTARTTAG + (String)etr2.Key, (String)etr2.Value);
            }
          }
          newGroup.Tags.Add(SHOWVISIBLE, TAGTRUE);
        }
      }
      return true;
    }

    /// <summary>
    /// Text longer than 20 characters gets size 10, and text of 6 to 20 characters gets size 20.
    /// Shorter text is passed with -1, as elsewhere in this code.
    /// </summary>
    public void setBarName(int barNum, String name) {

      PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
      int textsize = -1;
      if (name.Length > 20) {
        textsize = 10;
      }else if (name.Length > 5) {
        textsize = 20;
      }


      if (selectedSlide != null) {
        PowerPointMgrInterface.PowerPointShape shape = null;
        try {
          // Tries the label as a top-level slide shape first, then inside "bargroup"+barNum,
          // matching the two layouts addBar can produce.
          shape = selectedSlide.Shapes["bar" + barNum + "-name"];
        } catch (Exception ) {
        }
        if (shape != null) {
          shape.setText(name, textsize, false);
        }else {
          PowerPointMgrInterface.PowerPointShape shapeGroup = null;
          try {
            shapeGroup = selectedSlide.Shapes["bargroup" + barNum];
          } catch (Exception) {
          }
          if (shapeGroup != null) {
            try {
              shape = pptMgr.getShapeFromGroup(shapeGroup, "bar" + barNum + "-name");
            
            } catch (Exception) {
            }
            if (shape != null) {
              shape.setText(name, textsize, false);
            }
          }
          
        }
      }
    }

    /// <summary>
    /// Looks up the "-info" box only at slide level, since addBar never groups it. Nothing happens
    /// when the current slide or the box is missing.
    /// </summary>
    public void setBarInfo(int barNum, String name) {

      PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
      if (selectedSlide != null) {
        PowerPointMgrInterface.PowerPointShape shape = null;
        try {
          shape = selectedSlide.Shapes["bar" + barNum + "-info"];
        } catch (Exception ) {
        }
        if (shape != null) {
          shape.setText(name, -1, false);
        }
      }
    }

  }
}
