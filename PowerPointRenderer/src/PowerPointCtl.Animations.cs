/*
 * Builds poll slides from templates and updates them as votes arrive, and controls when results
 * appear in the slide show. Each creation method inserts a slide and adds textboxes and rectangles
 * with Name values such as ANSWERTAG plus a 1-based number, QUESTIONTAG, LABELTAG or fixed names
 * like "yesResult". The update and reset methods later find those shapes by the same names. The
 * RESULTDISPLAYED property and the resultAnimationFlag and autoDisplayDone fields coordinate the
 * reveal: adding an appear effect sets the property to "True", removing effects sets it back, and
 * displayResult advances the show once while it is "True". The yes/no bar update keeps
 * tempPercentage between its two calls, so answer 1 must be updated before answer 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PowerPointMgrInterface;
using JaldaDex;

namespace PowerPointRenderer
{
   public partial class PowerPointCtl {       
      /// <summary>
      /// Inserts a template slide with two fixed label boxes (top 400) and two result boxes (top
      /// 300) for answers 1 and 2. Returns false only when the slide insert fails.
      /// </summary>
      private  bool createSlideYesNo(string quest, string[] answers, string template)
      {
         PowerPointSlide selectedSlide = insertSlide(template);
         if(selectedSlide==null)
         {
            return false;
         }
         // Yes
         PowerPointShape yesArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(200, 400, 150, 50);
         yesArea.setText("1=YES", 36, true);

         // resultat 1
         yesArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(200, 300, 150, 50);
         yesArea.setText("---%", 36, true);
         // The result boxes are named ANSWERTAG1 and ANSWERTAG2, which is how updateSlideYesNo and
         // resetSlideYesNo find them. The label boxes stay unnamed because nothing looks them up.
         yesArea.Name = ANSWERTAG + "1";

         // No
         PowerPointShape noArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 400, 150, 50);
         noArea.setText("2=NO", 36, true);

         // resultat 2
         noArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 300, 150, 50);
         noArea.setText("---%", 36, true);
         noArea.Name = ANSWERTAG + "2";

         return true;
      }
      /// <summary>
      /// Writes one answer's share as an integer percentage into its ANSWERTAG box. Integer
      /// division truncates: 2 votes of 3 gives 200/3 = 66. With no try block, a zero numberOfVoter
      /// raises DivideByZeroException to the caller, and so does a missing shape if the indexer
      /// throws.
      /// </summary>
      private bool updateSlideYesNo(PowerPointSlide selectedSlide,int answerNum, int voteNumber, int numberOfVoter, int voteMaxValue)
      {
         int percentage = (voteNumber*100)/numberOfVoter;
         PowerPointShape pptShape = selectedSlide.Shapes[ANSWERTAG + answerNum];
         pptShape.setText(percentage + "%", -1,true);
         return true;
      }
      /// <summary>
      /// Puts both result boxes back to the "---%" placeholder that createSlideYesNo wrote. They
      /// must keep the names ANSWERTAG1 and ANSWERTAG2.
      /// </summary>
      private bool resetSlideYesNo(PowerPointSlide selectedSlide)
      {
         PowerPointShape pptShape = selectedSlide.Shapes[ANSWERTAG + "1"];
         pptShape.setText("---%", -1,true);
         pptShape = selectedSlide.Shapes[ANSWERTAG + "2"];
         pptShape.setText("---%", -1,true);
         return true;
      }
      /// <summary>
      /// Inserts a template slide, adds the question text only when questionPresent is set, then
      /// lays out the answers. It returns false if the insert fails and otherwise returns the
      /// answer layout's result.
      /// </summary>
      private bool createSlideMulti(string quest, string[] answers, string template, bool questionPresent,bool bulletMode)
      {
         PowerPointSlide selectedSlide = insertSlide(template);
         if(selectedSlide==null)
         {
            return false;
         }
         if (questionPresent)
         {
            addQuestion(selectedSlide, quest);
         }
         
         return createAnswerShapes(selectedSlide, answers,bulletMode);
      }
      /// <summary>
      /// Free-text variant: always adds the question, stacks the answers down the full slide
      /// height, and adds the vote button. Returns false only when the insert fails.
      /// </summary>
      private bool createTexting(string quest, string[] answers, string template)
      {
         PowerPointSlide selectedSlide = insertSlide(template);
         if(selectedSlide==null)
         {
            return false;
         }
         // Question
         addQuestion(selectedSlide, quest);
         createTextingShapes(selectedSlide, answers);
         this.createEdiVoteButton(selectedSlide,true);
         return true;
      }
      /// <summary>
      /// Does the same as createTexting but without the vote button. It returns the new slide (null
      /// if the insert failed) so the caller can keep adding shapes to it.
      /// </summary>
      private PowerPointSlide createTextingCat(string quest, string[] answers, string template)
      {
         PowerPointSlide selectedSlide = insertSlide(template);
         if(selectedSlide==null)
         {
            return null;
         }
         // Question
         addQuestion(selectedSlide, quest);      
         createTextingShapes(selectedSlide, answers);
         return selectedSlide;
      }
      /// <summary>
      /// Convenience overload with a back offset for the tenth answer onward (noBack false) and the
      /// narrow 300-point width (extendWidth false).
      /// </summary>
      private bool createAnswerShapes(PowerPointSlide selectedSlide, string[] answers,bool bulletMode)
      {
         return createAnswerShapes(selectedSlide, answers, bulletMode, false, false);
      }
      /// <summary>
      /// Null or empty answers add nothing and still return true; the length check also guards the
      /// 320 / answers.Length division below. Font size is 28 for up to 4 answers, 28 - 2*(n-5) for
      /// 5 to 14 (5 gives 28, 10 gives 18, 14 gives 10) and 8 for 15 or more.
      /// </summary>
      private bool createAnswerShapes(PowerPointSlide selectedSlide, string[] answers,bool bulletMode,bool noBack,bool extendWidth)
      {
         if(answers!=null)
         {
            if(answers.Length>0)
            {
               if (bulletMode)
               {
                  int fontSiz = 28;
                  if (answers.Length >= 5)
                  {
                     if (answers.Length < 15)
                     {
                        fontSiz = fontSiz - 2 * (answers.Length - 5);
                     }
                     else
                     {
                        fontSiz = 8;
                     }
                  }
                  // Marks the slide to keep bullet formatting. Bullet mode puts all answers in one
                  // ANSWERTAG-named box instead of numbered boxes, so numbered lookups such as
                  // ANSWERTAG+"1" find nothing on such a slide.
                  selectedSlide.Tags.Add(SLIDEKEEPBULLET, "Yes");
                  PowerPointShape answerArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 150, 300, 320);
                  answerArea.Name = ANSWERTAG;
                  answerArea.setText(answers, fontSiz, true);
                  answerArea.setBulletType(true);
                  // Line spacing shrinks as the count grows so the list fits the 320-point-high
                  // box: 3 for two answers, down to 0.7 for seven or more. A single answer also
                  // falls into the 0.7 branch.
                  if (answers.Length == 2)
                  {
                     answerArea.setLineSpace(3);
                  }
                  else if (answers.Length == 3)
                  {
                     answerArea.setLineSpace(2);
                  }
                  else if (answers.Length == 4)
                  {
                     answerArea.setLineSpace(1.7f);
                  }
                  else if (answers.Length == 5)
                  {
                     answerArea.setLineSpace(1.3f);
                  }
                  else if (answers.Length == 6)
                  {
                     answerArea.setLineSpace(0.9f);
                  }
                  else 
                  {
                     answerArea.setLineSpace(0.7f);
                  }
               }
               else 
               {
                  int fontSiz = 28;
                  // Each answer gets a 320/n-point band. For example, 4 answers give offset 80 and
                  // partOffset 40, so the boxes start at 150 + 20 + i*80 = 170, 250, 330, 410 and
                  // are min(34, 40) = 34 high.
                  int offset = 320 / answers.Length;
                  if (answers.Length >= 5)
                  {
                     if (answers.Length < 15)
                     {
                        fontSiz = fontSiz - 2 * (answers.Length - 5);
                     }
                     else
                     {
                        // At 15 or more answers the band is fixed at 20 points, so the list runs
                        // past 320 points (15 answers need 300, 20 need 400). The box height
                        // becomes min(34, 10) = 10.
                        offset = 20;
                        fontSiz = 8;
                     }
                  }
                  int partOffset = offset / 2;
                  int addedOffset = 0;
                  for (int i = 0; i < answers.Length; i++)
                  {                     
                     // From the tenth answer (i == 9), whose "10: " prefix has two digits, every
                     // following box starts 12 points further left at 48, unless noBack is set.
                     // addedOffset is never reset, so the shift stays for all later answers.
                     if ((noBack == false)&&(i == 9))
                     {
                        addedOffset = 12;
                     }
                     int width=300;
                     if(extendWidth)
                     {
                        width=600;
                     }
                     PowerPointShape answerArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60 - addedOffset, 150 + partOffset / 2 + i * offset, width, Math.Min(34,partOffset));
                     answerArea.setText((i+1)+": "+ answers[i], fontSiz, true);
                     // The numbered names ANSWERTAG1..ANSWERTAGn match the numbers shown in the
                     // text, so updates can address answer k as ANSWERTAG+k.
                     answerArea.Name = ANSWERTAG+(i+1);
                     answerArea.setTextAlignLeft();
                  }
               }
            }
         }
         return true;
      }
      /// <summary>
      /// Spreads the answers over 420 points starting at top 70, with each box as tall as its band.
      /// For example, 3 answers give offset 140, so boxes sit at 70, 210 and 350 and end at 490.
      /// Null or empty input adds nothing and returns true.
      /// </summary>
      private bool createTextingShapes(PowerPointSlide selectedSlide, string[] answers)
      {
         if(answers!=null)
         {
            if(answers.Length>0)
            {
               int fontSiz = 18;
               int offset = 420 / answers.Length;
               int width = 600;
               for (int i = 0; i < answers.Length; i++)
               {
                  PowerPointShape answerArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 70 + offset * i, width, offset);
                  answerArea.setText((i+1)+": "+ answers[i], fontSiz, true);
                  answerArea.Name = ANSWERTAG + (i+1);
                  answerArea.setTextAlignLeft();
               }
            }
         }
         return true;
      }
      /// <summary>
      /// Adds one numbered box per answer, labelled with the question text plus a 1-based number
      /// and named QUESTIONTAG1..n. They are spaced 320/n apart from top 150 with a fixed height of
      /// 34, whatever the spacing.
      /// </summary>
      private bool createSlideMultiQuestions(string quest, string[] answers, string template)
      {
         PowerPointSlide selectedSlide = insertSlide(template);
         if(selectedSlide==null)
         {
            return false;
         }
         if(answers!=null)
         {
            if(answers.Length>0)
            {
               int offset = 320 / answers.Length;
               for (int i = 0; i < answers.Length; i++)
               {  
                  PowerPointShape questionArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 150 + i * offset, 300, 34);
                  questionArea.setText(quest+" "+(i+1), 28, true);
                  questionArea.Name = QUESTIONTAG + (i+1);
                  questionArea.setTextAlignLeft();
               }
            }
         }
         return true;
      }
      /// <summary>
      /// Inserts a template slide; returns false only when the insert fails.
      /// </summary>
      private bool createSlideRightAnswer(string quest, string[] answers, string template)
      {
         PowerPointSlide selectedSlide = insertSlide(template);
         if(selectedSlide==null)
         {
            return false;
         }
         if(answers.Length>0)
         {
            int offset = 300 / answers.Length;
            for (int i = 0; i < answers.Length; i++)
            {
            }
         }
         return true;
      }
      #region Control
      /// <summary>
      /// Works on the current editing slide, not the show slide. Any earlier LABELTAG shape is
      /// deleted first, so the slide keeps at most one label. A failed lookup is ignored and a new
      /// label is still added.
      /// </summary>
      public bool addLabel(string text)
      {
         PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
         if(selectedSlide==null)
         {
            return false;
         }
         PowerPointShape labelArea = null;
         // remove previous label
         try
         {
            labelArea = selectedSlide.Shapes[LABELTAG];
            if(labelArea!=null)
            {
               labelArea.Delete();
            }
         }
         catch (Exception)
         {            	
         }
         //Label
         labelArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(250, 490, 220, 40);
         labelArea.setText(text, 20, true);
         labelArea.Name = LABELTAG;
         labelArea.setTextAlignRight();
         // After the text is set, the box is narrowed to 150 and moved to top 0, left -150, which
         // places it just outside the left edge of the slide.
         labelArea.Width=150;
         labelArea.Top = 0;
         labelArea.Left = -labelArea.Width;
         return true;
      }
      /// <summary>
      /// Returns true.
      /// </summary>
      public bool addLogo(string path)
      {         
         return true;
      }
      /// <summary>
      /// Prefers the slide shown in the running show and falls back to the current editing slide.
      /// Returns null when no slide is found or when the name is not one of the three handled
      /// kinds.
      /// </summary>
      public System.Collections.Hashtable[] getShapeProperties(RendererShapeName name,int index)
      {
         PowerPointSlide selectedSlide = this.pptMgr.GetShowSlide();
         if (selectedSlide == null)
         {
            selectedSlide = pptMgr.GetCurrentSlide();
         }
         System.Collections.Hashtable[] result = null;
         if (selectedSlide != null)
         {
            if (name == RendererShapeName.VERTICALBAR)
            {

               // The bar count is stored as a slide tag. A missing tag converts to 0, and a
               // non-numeric tag throws FormatException, which is caught so numBar stays 0 and an
               // empty array is returned.
               string numTag = selectedSlide.Tags[FREEVERTICALBARNUMBERTAG];
               int numBar = 0;
               try
               {
                  numBar = Convert.ToInt32(numTag);
               }
               catch (Exception)
               {
               }
               result = new Hashtable[numBar];
               for (int i = 0; i < numBar; i++)
               {
                  try
                  {
                     // Bars are tagged FREEVERTICALBARTAG1..n. If reading one fails, its slot gets
                     // an empty Hashtable, so the array length always equals the tag count.
                     result[i] = getShapeBarProperties(selectedSlide, FREEVERTICALBARTAG + (i + 1));
                  }
                  catch (Exception)
                  {
                     result[i] = new Hashtable();
                  }
               }
            }
            else if (name == RendererShapeName.HORIZONTALBAR)
            {

               string numTag = selectedSlide.Tags[FREEHORIZONTALBARNUMBERTAG];
               int numBar = 0;
               try
               {
                  numBar = Convert.ToInt32(numTag);
               }
               catch (Exception)
               {
               }
               result = new Hashtable[numBar];
               for (int i = 0; i < numBar; i++)
               {
                  try
                  {
                     result[i] = getShapeBarProperties(selectedSlide, FREEHORIZONTALBARTAG + (i + 1));
                  }
                  catch (Exception)
                  {
                     result[i] = new Hashtable();
                  }
               }
            }
            else if (name == RendererShapeName.CALCULATIONCOLOR)
            {
               // The color is read from the shape's CALCOLOR tag into a one-entry table. If Add
               // fails, result is already a one-element array whose table is empty, so callers get
               // that rather than null.
               PowerPointShape shape = this.GetShape(name, index);
               if (shape != null)
               {
                  try
                  {
                     result = new Hashtable[1];
                     result[0] = new Hashtable();
                     System.Diagnostics.Trace.WriteLine("CALCULATIONCOLOR ?? " + shape.Tags["CALCOLOR"]);
                     result[0].Add("CALCOLOR", shape.Tags["CALCOLOR"]);
                  }
                  catch (Exception e)
                  {
                     System.Diagnostics.Trace.WriteLine("CALCULATIONCOLOR ?? " + e.Message + index);
                  }
               }
            }

         }
         return result;
      }
      /// <summary>
      /// Uses the same show-slide-then-current-slide fallback as getShapeProperties. If neither
      /// exists, GetPageInfo is called on null and throws.
      /// </summary>
      public string getPageInfo()
      {
         PowerPointSlide selectedSlide = this.pptMgr.GetShowSlide();
         if (selectedSlide == null)
         {
            selectedSlide = pptMgr.GetCurrentSlide();
         }
         return selectedSlide.GetPageInfo();
      }
      public void ForceCurrentAnimationPosition()
      {
         this.pptMgr.ForceCurrentAnimationPosition();
      }
      #endregion 
      #region Animation Yes/No Bar
      /// <summary>
      /// Lays out a question box, a YESNOAREA text box and coloured legend swatches with percentage
      /// boxes. The two result rectangles are parked at left 720 until an update stretches them
      /// over YESNOAREA.
      /// </summary>
      private bool createSlideYesNoBar(string quest, string[] answers, string template)
      {
         PowerPointSlide selectedSlide = insertSlide(template);
         if (selectedSlide == null)
         {
            return false;
         }
         PowerPointShape questionArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(20, 200, 300, 50);
         questionArea.setText(quest, 18, true);
         questionArea.setTextAlignCenter();
         questionArea.Name = QUESTIONTAG;
         // Yes/No
         PowerPointShape answerArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(350, 200, 100, 50);
         answerArea.Name = "YESNOAREA";
         answerArea.setText("1=YES    2=No", 18, true);
         
         // result shapes        
         // Yes/No Background
         PowerPointShape resultArea = selectedSlide.Shapes.AddShapeRectangle(720, 200, 20, 20);
         resultArea.Name = "yesResult";
         resultArea.SetBackgroundColor(GREENCOLOR);
         resultArea = selectedSlide.Shapes.AddShapeRectangle(720, 230, 20, 20);
         resultArea.Name = "noResult";
         resultArea.SetBackgroundColor(REDCOLOR);
         // legend result shapes
         // Yes
         resultArea = selectedSlide.Shapes.AddShapeRectangle(500, 200, 20, 20);
         resultArea.Name = "yesColor";
         resultArea.SetBackgroundColor(GREENCOLOR);
         PowerPointShape percentArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(530, 200, 60, 20);
         percentArea.setText("100%", 16, true);
         // The percentage boxes start at "100%" and use names ANSWERTAG1 and ANSWERTAG2, which
         // resetSlideYesNoBar restores.
         percentArea.Name = ANSWERTAG+"1";
         // No
         resultArea = selectedSlide.Shapes.AddShapeRectangle(500, 230, 20, 20);
         resultArea.Name = "noColor";
         resultArea.SetBackgroundColor(REDCOLOR);
         percentArea = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(530, 230, 60, 20);
         percentArea.setText("100%", 16, true);
         percentArea.Name = ANSWERTAG+"2";
    
         return true;
      }
      /// <summary>
      /// The share is computed as in updateSlideYesNo, but all errors, including zero voters or a
      /// missing shape, are swallowed and the method always returns true.
      /// </summary>
      private  bool updateSlideYesNoBar(PowerPointSlide selectedSlide,int answerNum, int voteNumber, int numberOfVoter, int voteMaxValue)
      {
         try
         {
            int percentage = (voteNumber * 100) / numberOfVoter;
            // tempPercentage carries answer 1's share to the answer 2 call, so the two values add
            // up to 100. For example, 2 yes and 1 no out of 3 gives 66 for yes; the no call
            // computes 33 but replaces it with 100 - 66 = 34. A yes share of 0 leaves the no value
            // as computed, and tempPercentage is reset to -1 after answer 2.
            if (answerNum == 1)
            {
               tempPercentage = percentage;
            }
            else if (answerNum == 2)
            {
               if (tempPercentage > 0)
               {
                  percentage = 100 - tempPercentage;
               }
               tempPercentage = -1;
            }
            PowerPointShape pptShape = selectedSlide.Shapes[ANSWERTAG + answerNum];
            pptShape.setText(percentage + "%", -1, true);         
            // YESNOAREA's current bounds define the bar. The yes rectangle covers all of it, and
            // the no rectangle covers the right-hand part sized to the no share.
            pptShape=selectedSlide.Shapes["YESNOAREA"];
            float AreaWidth = pptShape.Width;
            float AreaLeft = pptShape.Left;
            float AreaHeight = pptShape.Height;
            float AreaTop = pptShape.Top;
            if (answerNum == 1)
            {
               pptShape = selectedSlide.Shapes["yesResult"];
               pptShape.Top = AreaTop;
               pptShape.Left = AreaLeft;
               pptShape.Height = AreaHeight;
               pptShape.Width = AreaWidth;
            }
            else if (answerNum == 2)
            {
               pptShape = selectedSlide.Shapes["noResult"];
               pptShape.Top = AreaTop;
               // Example: YESNOAREA at left 350, width 100 and a no share of 34 puts noResult at
               // left 350 + 100 - 34 = 416 with width 34. The green yesResult below it shows
               // through on the left 66 points.
               pptShape.Left = AreaLeft + AreaWidth - AreaWidth * percentage / 100.0f;
               pptShape.Height = AreaHeight;
               pptShape.Width = AreaWidth * percentage / 100.0f;
            }
         }
         catch (System.Exception )
         {         	
         }
         return true;
      }
      /// <summary>
      /// Three separate try blocks mean that a missing shape in one group does not stop the others
      /// from being reset. The method always returns true.
      /// </summary>
      private bool resetSlideYesNoBar(PowerPointSlide selectedSlide)
      {
         System.Diagnostics.Trace.WriteLine("resetSlideYesNoBar");
         
         PowerPointShape pptShape;
         try
         {
            // The percentage boxes go back to "100%", the text createSlideYesNoBar wrote.
            pptShape = selectedSlide.Shapes[ANSWERTAG + "1"];
            if (pptShape != null)
            {
               pptShape.setText("100%", -1, true);
            }
            if (pptShape != null)
            {
               pptShape = selectedSlide.Shapes[ANSWERTAG + "2"];
               pptShape.setText("100%", -1, true);
            }
         }
         catch (Exception e)
         {
            System.Diagnostics.Trace.WriteLine("resetSlideYesNoBar Error " + e.Message);
         }
         try
         {
            pptShape = selectedSlide.Shapes["yesResult"];
            if (pptShape != null)
            {
               // Only Left is restored, to the parked position 720. Width and height keep the
               // values from the last update.
               pptShape.Left = 720;
            }
            pptShape = selectedSlide.Shapes["noResult"];
            if (pptShape != null)
            {
               pptShape.Left = 720;
            }
         }
         catch (System.Exception e)
         {
            System.Diagnostics.Trace.WriteLine("resetSlideYesNoBar Error " + e.Message);
         }
         try
         {
            // These shapes exist only on slides where addSlideYesNoAbsInfo ran. Each one found is
            // made visible again and gets its placeholder text back.
            pptShape = selectedSlide.Shapes[YESNOABSYESPERCENTTAG];
            if (pptShape != null)
            {
               pptShape.Visible = true;
               pptShape.setText("---%", 24, true);
            }
            pptShape = selectedSlide.Shapes[YESNOABSNOPERCENTTAG];
            if (pptShape != null)
            {
               pptShape.Visible = true;
               pptShape.setText("---%", 24, true);
            }
            pptShape = selectedSlide.Shapes[YESNOABSRESOLUTIONTAG];
            if (pptShape != null)
            {
               pptShape.Visible = true;
               pptShape.setText("-", 24, true);
            }
            pptShape = selectedSlide.Shapes[YESNOABSAPPROVEDTAG];
            if (pptShape != null)
            {
               pptShape.Visible = true;
               pptShape.setText("-", 24, true);
            }
            pptShape = selectedSlide.Shapes[YESNOABSNOTAPPROVEDTAG];
            if (pptShape != null)
            {
               pptShape.Visible = true;
               pptShape.setText("-", 24, true);
            }
         }
         catch (System.Exception e)
         {
            System.Diagnostics.Trace.WriteLine("resetSlideYesNoBar Error " + e.Message);
         }
         System.Diagnostics.Trace.WriteLine("resetSlideYesNoBar end"); 
         return true;
      }
      /// <summary>
      /// Adds the yes and no percentage boxes and the decision boxes under the names
      /// resetSlideYesNoBar looks up. The yes and approved boxes get the green fill and the no and
      /// not-approved boxes the red fill. Always returns true.
      /// </summary>
      private bool addSlideYesNoAbsInfo(PowerPointSlide objSlide)
      {
         //yes percent
         PowerPointShape percentShape = objSlide.Shapes.AddTextboxTextOrientationHorizontal(586, 154, 100, 20);
         percentShape.setText("---%", 24, true);
         percentShape.setTextAlignCenter();
         percentShape.Name = YESNOABSYESPERCENTTAG;
         percentShape.SetBackgroundColor(GREENCOLOR);

         // no percent
         percentShape = objSlide.Shapes.AddTextboxTextOrientationHorizontal(586, 254, 100, 20);
         percentShape.setText("---%", 24, true);
         percentShape.setTextAlignCenter();
         percentShape.Name = YESNOABSNOPERCENTTAG;
         percentShape.SetBackgroundColor(REDCOLOR);

         //final decision
         //decision
         percentShape = objSlide.Shapes.AddTextboxTextOrientationHorizontal(200, 450, 200, 20);
         percentShape.setText("-", 24, true);
         percentShape.setTextAlignCenter();
         percentShape.Name = YESNOABSRESOLUTIONTAG;
         // approved
         percentShape = objSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 450, 200, 20);
         percentShape.setText("-", 24, true);
         percentShape.setTextAlignCenter();
         percentShape.Name = YESNOABSAPPROVEDTAG;
         percentShape.SetBackgroundColor(GREENCOLOR);
         // not approved
         percentShape = objSlide.Shapes.AddTextboxTextOrientationHorizontal(400, 450, 200, 20);
         percentShape.setText("-", 24, true);
         percentShape.setTextAlignCenter();
         percentShape.Name = YESNOABSNOTAPPROVEDTAG;
         percentShape.SetBackgroundColor(REDCOLOR);

         return true;
      }
      #endregion

      #region Animation Handling
      /// <summary>
      /// Works on the current editing slide and returns false when there is none. Otherwise it
      /// returns whether adding or removing the result effects succeeded.
      /// </summary>
      public bool setResultAnimation(bool animation)
      {
         PowerPointSlide selectedSlide = this.pptMgr.GetCurrentSlide();
         if (selectedSlide == null)
         {
            return false;
         }
         bool result = false;
         if (animation == true)
         {
            result= addAnimationSettings(selectedSlide);
         }
         else 
         {
            result = removeAnimationSettings(selectedSlide);
         }
         return result;
      }
      /// <summary>
      /// Acts only in full-screen show mode. It makes the result shapes visible, and if results are
      /// marked displayed, advances the show one step once. autoDisplayDone then blocks further
      /// advances until resetSlideShowView clears it. Returns true only when it advanced; errors
      /// are swallowed and give false.
      /// </summary>
      public bool displayResult()
      {
         PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
         try
         {
            if (pptMgr.PresIsFullScreen())
            {
               setResultShapesVisible(true);
               if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
               {
                  System.Diagnostics.Trace.WriteLine("displayResult " + this.autoDisplayDone);

                  if (this.autoDisplayDone == false)
                  {
                     pptMgr.SlideShowViewNext();
                     this.autoDisplayDone = true;
                     return true;
                  }
               }
            }
         }
         catch (Exception)
         {
         }
         return false;
      }
      /// <summary>
      /// Rearms displayResult. In full-screen mode, with results marked displayed, it resets the
      /// slide timing and clears autoDisplayDone. Returns false otherwise or on error.
      /// </summary>
      public bool resetSlideShowView()
      {
         try
         {
            if (pptMgr.PresIsFullScreen())
            {
               if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
               {
                  System.Diagnostics.Trace.WriteLine("resetSlideShowView");
                  pptMgr.SlideShowResetSlideTime();
                  this.autoDisplayDone = false;
                  return true;
               }
            }
         }
         catch (Exception)
         {
         }
         return false;
      }
      /// <summary>
      /// Jumps the running show to the given click count. It does nothing outside full-screen mode,
      /// and errors are swallowed.
      /// </summary>
      public void gotoSlideShowAnimationCount(int index)
      {
         try
         {
            if (pptMgr.PresIsFullScreen())
            {
               pptMgr.SlideShowGotoClickCount(index);
            }
         }
         catch (Exception)
         {
         }
      }
      /// <summary>
      /// Returns the running show to its first click step. It does nothing outside full-screen mode
      /// and swallows errors.
      /// </summary>
      public void gotoSlideShowStartAnimation()
      {
         try
         {
            if (pptMgr.PresIsFullScreen())
            {
               pptMgr.SlideShowGotoStartClick();
            }
         }
         catch (Exception)
         {
         }
      }
      /// <summary>
      /// Rewrites the show slide's label with "---" and then its previous text, so the label ends
      /// up unchanged and only the intermediate write differs. A missing slide or label is traced
      /// and otherwise ignored.
      /// </summary>
      public void forceSlideShowRefresh()
      {
         try
         {
            System.Diagnostics.Trace.WriteLine(">>>>>>>>>>>>>>> forceSlideShowRefresh()");
            PowerPointShape label = null;
            try
            {
               PowerPointSlide selectedSlide = this.pptMgr.GetShowSlide();
               if (selectedSlide == null)
               {
                  selectedSlide = pptMgr.GetCurrentSlide();
               }
               label = selectedSlide.Shapes[LABELTAG];
               if (label != null)
               {
                  string previousText = label.getText();
                  label.setText("---", -1, false);
                  label.setText(previousText, -1, false);
               }
            }
            catch (Exception e)
            {
               System.Diagnostics.Trace.WriteLine("forceSlideShowRefresh() error 1 " + e.Message+e.StackTrace);
            }
         }
         catch (Exception e)
         {
            System.Diagnostics.Trace.WriteLine("forceSlideShowRefresh() error 2 " + e.Message);
         }
      }
      /// <summary>
      /// Sets resultAnimationFlag first, so the overloads below see it as true. It tries the
      /// MSGraph shape first; if that shape is missing or already animated, it falls through to the
      /// bar shapes. Returns false only if the bar path also throws.
      /// </summary>
      private bool addAnimationSettings(PowerPointSlide selectedSlide)
      {
         PowerPointShape resultShape = null;
         try
         {
            this.resultAnimationFlag = true;
            resultShape = selectedSlide.Shapes["MSGraph"];
            if (!(resultShape.AnimationSettings.Animate))
            {
               // 3 is passed as the effect index to the slide's AddAppearEffect, the same value
               // the bar path uses.
               this.addAnimationSettings(selectedSlide, resultShape, 3);
               return true;
            }
         }
         catch (Exception)
         {
         }

         string[] names;
         try
         {
            // The answer list is used only for its length, which sets how many numbered bar groups
            // are looked up.
            names = this.getAnswers();
            this.addAnimationSettingsForBars(selectedSlide, names, 3);
            return true;
         }
         catch (Exception)
         {
         }

         return false;
      }
      /// <summary>
      /// Turns off MSGraph animation when it is animated. Otherwise it deletes every effect on the
      /// slide through the bar path. Either way RESULTDISPLAYED can drop back to "False", which
      /// lets a later add run again.
      /// </summary>
      private bool removeAnimationSettings(PowerPointSlide selectedSlide)
      {
         PowerPointShape resultShape = null;
         try
         {
            resultShape = selectedSlide.Shapes["MSGraph"];
            if (resultShape.AnimationSettings.Animate)
            {
               this.removeAnimationSettings(resultShape);
               return true;
            }
         }
         catch (Exception)
         {
         }

         try
         {
            removeAnimationSettingsForBars(selectedSlide);
            return true;
         }
         catch (Exception)
         {
         }

         return false;
      }
      /// <summary>
      /// Adds an appear effect for a single shape and marks results displayed. If RESULTDISPLAYED
      /// is already "True", a second call does nothing, so repeated calls cannot stack effects.
      /// </summary>
      private void addAnimationSettings(PowerPointSlide selectedSlide, PowerPointShape shape, int index)
      {
         bool activateAnimation=false;
         if (this.resultAnimationFlag)
         {
            activateAnimation = true;
         }
         // Only the RESULTDISPLAYED property decides the outcome: the effect is added only when
         // results are not yet marked as displayed, and adding it marks them.
         if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
         {
            activateAnimation = false;
         }
         else
         {
            activateAnimation = true;
         }
         if (activateAnimation)
         {
            System.Diagnostics.Trace.WriteLine("AddAppearEffect1 !!!");
            selectedSlide.AddAppearEffect(shape, index, "");
            this.setProperty(RendererProperty.RESULTDISPLAYED, "True");
         }
      }
      /// <summary>
      /// Clears the shape's animation and marks results not displayed, so the next
      /// addAnimationSettings call adds the effect again.
      /// </summary>
      private void removeAnimationSettings(PowerPointShape shape)
      {
         shape.AnimationSettings.Animate=false;
         this.setProperty(RendererProperty.RESULTDISPLAYED, "False");
      }
      /// <summary>
      /// Same decision as the single-shape overload, but it only sets RESULTDISPLAYED to "True" and
      /// adds no effect to the range.
      /// </summary>
      private void addAnimationSettings(PowerPointSlide selectedSlide, PowerPointShapeRange shape, int index)
      {
         bool activateAnimation=false;
         if (this.resultAnimationFlag)
         {
            activateAnimation = true;
         }
         if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
         {
            activateAnimation = false;
         }
         else
         {
            activateAnimation = true;
         }
         if (activateAnimation)
         {
            this.setProperty(RendererProperty.RESULTDISPLAYED, "True");

         }
      }
      /// <summary>
      /// Gives every bar shape the same appear effect. An early return skips everything once
      /// results are marked displayed, so below that point only resultAnimationFlag decides.
      /// </summary>
      private void addAnimationSettingsForBars(PowerPointSlide selectedSlide, string[] names, int index)
      {
         System.Diagnostics.Trace.WriteLine("addAnimationSettingsForBars " + names.Length + "," + index);

         if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
         {
            return;
         }
         
         bool activateAnimation = false;
         if (this.resultAnimationFlag)
         {
            activateAnimation = true;
         }
         if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
         {
            activateAnimation = true;
         }
         if (activateAnimation)
         {
            ArrayList otherShapes = new ArrayList();
            PowerPointShape shape;
            PowerPointShape animatedShape = null;
            // For each 1-based number, a "bargroup" shape takes priority and skips the separate
            // bar, value, name and info shapes. The first shape found gets the effect first and
            // the rest follow in lookup order.
            for (int i = 0; i < names.Length; i++)
            {
               try
               {
                  shape = selectedSlide.Shapes["bargroup" + (i + 1)];
                  if (shape != null)
                  {
                     if (animatedShape == null)
                     {
                        animatedShape = shape;
                     }
                     else
                     {
                        otherShapes.Add(shape);
                     }
                     continue;
                  }
               }
               catch (Exception)
               {
               }
               try
               {
                  shape = selectedSlide.Shapes["bar" + (i + 1)];
                  if (shape != null)
                  {
                     if (animatedShape == null)
                     {
                        animatedShape = shape;
                     }
                     else
                     {
                        otherShapes.Add(shape);
                     }
                  }

               }
               catch (Exception)
               {
               }
               try
               {
                  shape = selectedSlide.Shapes["bar" + (i + 1) + "-value"];
                  if (shape != null)
                  {
                     if (animatedShape == null)
                     {
                        animatedShape = shape;
                     }
                     else
                     {
                        otherShapes.Add(shape);
                     }
                  }
               }
               catch (Exception)
               {
               }
               try
               {
                  shape = selectedSlide.Shapes["bar" + (i + 1) + "-name"];
                  if (shape != null)
                  {
                     if (animatedShape == null)
                     {
                        animatedShape = shape;
                     }
                     else
                     {
                        otherShapes.Add(shape);
                     }
                  }
               }
               catch (Exception)
               {
               }
               try
               {
                  shape = selectedSlide.Shapes["bar" + (i + 1) + "-info"];
                  if (shape != null)
                  {
                     if (animatedShape == null)
                     {
                        animatedShape = shape;
                     }
                     else
                     {
                        otherShapes.Add(shape);
                     }
                  }
               }
               catch (Exception)
               {
               }
            }
            // If no shape was found, animatedShape is null and this line throws. The caller
            // addAnimationSettings(slide) catches that and returns false, leaving RESULTDISPLAYED
            // unchanged.
            System.Diagnostics.Trace.WriteLine("addAnimationSettingsForBars " + animatedShape.Name + "," + otherShapes.Count);
            selectedSlide.AddAppearEffect(animatedShape, index, "");
            for (int i = 0; i < otherShapes.Count; i++)
            {
               shape = (PowerPointShape)otherShapes[i];
               selectedSlide.AddAppearEffect(shape, index, "");
            }
            this.setProperty(RendererProperty.RESULTDISPLAYED, "True");
         }
      }
      /// <summary>
      /// Looks shapes up by the given names instead of bar numbers and adds an appear effect to
      /// each. It runs when resultAnimationFlag is set or results are already marked displayed, so
      /// unlike the other overloads it can add effects again.
      /// </summary>
      private void addAnimationSettings(PowerPointSlide selectedSlide, string[] names, int index)
      {
         bool activateAnimation = false;
         if (this.resultAnimationFlag)
         {
            activateAnimation = true;
         }
         if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
         {
            activateAnimation = true;
         }
         if (activateAnimation)
         {
            ArrayList otherShapes = new ArrayList();
            PowerPointShape shape;
            PowerPointShape animatedShape = null;
            for (int i = 0; i < names.Length; i++)
            {
               try
               {
                  shape = selectedSlide.Shapes[names[i]];
                  if (shape != null)
                  {
                     if (animatedShape == null)
                     {
                        animatedShape = shape;
                     }
                     else
                     {
                        otherShapes.Add(shape);
                     }
                  }
               }
               catch (Exception)
               {
               }
            }
            selectedSlide.AddAppearEffect(animatedShape, index, "");
            for (int i = 0; i < otherShapes.Count; i++)
            {
               shape = (PowerPointShape)otherShapes[i];
               selectedSlide.AddAppearEffect(shape, index, "");
            }
            this.setProperty(RendererProperty.RESULTDISPLAYED, "True");

         }
      }
      /// <summary>
      /// DeleteAllEffets removes every effect on the slide, not only bar effects. When results were
      /// marked displayed, it rearms resultAnimationFlag and marks them not displayed so they can
      /// be added again.
      /// </summary>
      private void removeAnimationSettingsForBars(PowerPointSlide selectedSlide)
      {
         System.Diagnostics.Trace.WriteLine("removeAnimationSettingsForBars");
         selectedSlide.DeleteAllEffets();
         if (getProperty(RendererProperty.RESULTDISPLAYED).Equals("True"))
         {
            this.resultAnimationFlag = true;
            this.setProperty(RendererProperty.RESULTDISPLAYED, "False");
         }
      }
      /// <summary>
      /// Collects bar, value and name shapes by bar number. The first goes to the single-shape
      /// overload and the rest to the range overload, both with index 1. The single-shape call sets
      /// RESULTDISPLAYED to "True", so the range call that follows finds it set and adds nothing.
      /// </summary>
      private void addAnimationSettingsForBarsOld(PowerPointSlide selectedSlide, string[] names)
      {
         if (resultAnimationFlag)
         {
            ArrayList names2 = new ArrayList();
            PowerPointShape shape;
            PowerPointShape animatedShape = null;
            for (int i = 0; i < names.Length; i++)
            {
               try
               {
                  shape = selectedSlide.Shapes["bar" + (i + 1)];
                  if (animatedShape == null)
                  {
                     animatedShape = shape;
                  }
                  else
                  {
                     names2.Add(shape.Name);
                  }
               }
               catch (Exception)
               {
               }
               try
               {
                  shape = selectedSlide.Shapes["bar" + (i + 1) + "-value"];
                  if (animatedShape == null)
                  {
                     animatedShape = shape;
                  }
                  else
                  {
                     names2.Add(shape.Name);
                  }
               }
               catch (Exception)
               {
               }
               try
               {
                  shape = selectedSlide.Shapes["bar" + (i + 1) + "-name"];
                  if (animatedShape == null)
                  {
                     animatedShape = shape;
                  }
                  else
                  {
                     names2.Add(shape.Name);
                  }
               }
               catch (Exception)
               {
               }
            }

            addAnimationSettings(selectedSlide, animatedShape, 1);
            if (names2.Count > 0)
            {
               object[] tab2 = new object[names2.Count];
               names2.CopyTo(tab2);
               addAnimationSettings(selectedSlide, selectedSlide.Shapes.Range(tab2), 1);
            }
            this.setProperty(RendererProperty.RESULTDISPLAYED, "True");

         }
      }
      #endregion

      #region Auction
      /// <summary>
      /// Inserts the slide through pptMgr directly and adds the question only when it is non-null.
      /// The layout depends on code, and an unrecognised code leaves the inserted slide without
      /// auction shapes and returns false.
      /// </summary>
      private bool createSlideAuction(string code, string quest,string template)
      {
         PowerPointSlide selectedSlide = pptMgr.InsertSlide(template);
         if (selectedSlide == null)
         {
            return false;
         }
         if (quest != null)
         {
            addQuestion(selectedSlide, quest);
         }
         bool result = false;
         PowerPointShape shape = null;
         switch (code)
         {
            case "AuctionValue":
               // The value and winner boxes start with "##" text and are named AUCTIONVALUENAME
               // and AUCTIONRESULTNAME so later updates can find them.
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(210, 350, 350, 70);
               shape.setText("Auction Value: ##", 36, true);
               shape.Name = AUCTIONVALUENAME;
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(210, 450, 350, 70);
               shape.setText("Auction Winner: ##", 36, true);
               shape.Name = AUCTIONRESULTNAME;
               result=true;
               break;
            case "AuctionCounter":
               // The result of createSlideAuctionCounter decides the return value. The result box
               // is added whatever that result is.
               result=createSlideAuctionCounter(selectedSlide);
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(210, 450, 350, 70);
               shape.setText("Auction Result: ##", 36, true);
               shape.Name = AUCTIONRESULTNAME;
               break;
            case "HCBAuctions":
               // The left-hand caption boxes stay unnamed. Only the "--" value boxes on the right
               // get AUCTIONHCBNAME, AUCTIONVALUENAME and AUCTIONRESULTNAME, since only they
               // change later.
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(110, 150, 300, 70);
               shape.setText("HCB:", 36, true);
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(410, 150, 200, 70);
               shape.setText("--", 36, true);
               shape.Name = AUCTIONHCBNAME;
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(110, 250, 300, 70);
               shape.setText("Auction Value:", 36, true);
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(410, 250, 200, 70);
               shape.setText("--", 36, true);
               shape.Name = AUCTIONVALUENAME;
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(110, 350, 300, 70);
               shape.setText("Auction Winner:", 36, true);
               shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(410, 350, 200, 70);
               shape.setText("--", 36, true);
               shape.Name = AUCTIONRESULTNAME;
               result = true;
               break;
         }
         return result;
      }
      #endregion
   }
}
