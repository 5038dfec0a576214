/*
 * Routes update, result and reset requests to per-type slide handlers, chosen by the string stored
 * under SLIDETYPETAG in the slide's tags. updateSlide works on the slide selected in the editor:
 * it adds or removes answer textboxes, bars and chart entries until the slide matches the new
 * answer list, then writes the question text and tags. showResult and resetResult work on the
 * slide in the running show, or on the current slide if no show slide is found. They bracket their
 * work with ScreenUpdating(true) and ScreenUpdating(false). The small helpers at the end insert
 * slides from templates and delete or add named shapes.
 */
using System;
using System.Diagnostics;
using JaldaDex;
using PowerPointMgrInterface;
using System.IO;
using System.Windows.Forms;

namespace PowerPointRenderer
{
	/// <summary>
	/// This Plugin encapsulates all calls to the Microsoft PowerPoint.
	/// </summary>
	public partial class PowerPointCtl
	{
		/// <summary>
		/// Returns false only when no slide is selected; every other path returns true or the
		/// result of updateSlideTextAndTag. The first four tag groups return before the
		/// answer-count comparison below, so their shapes are never added or removed here. Only
		/// tags outside those groups reach the add/remove logic.
		/// </summary>
		public bool updateSlide(String quest, int weight, String[] answers, bool[] rights, int[] weights, bool resetBar)
		{
			// Works on the slide selected in the editor, not on the slide in the show, unlike
			// showResult and resetResult.
			PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
			if(selectedSlide == null)
				return false;
			Trace.WriteLine("!!!! updateSlide "+resetBar+","+selectedSlide.Tags[SLIDETYPETAG]);
			if(selectedSlide.Tags[SLIDETYPETAG].Equals("MSGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("MSPie")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("DemoGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("DemoGraphH")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSPie")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioPieGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioVGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingPieGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingHGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingVGraph")
			   || selectedSlide.Tags[SLIDETYPETAG].Equals("QATexting")){
				// For chart-based slides, resetBar asks specialUpdateMSGraph to rebuild the chart
				// from the answer list before the text and tags are rewritten.
				if(resetBar){
					specialUpdateMSGraph(selectedSlide,answers);
				}
				return updateSlideTextAndTag(selectedSlide,quest,weight,answers,rights,weights);
			}else if(selectedSlide.Tags[SLIDETYPETAG].Equals("QABV")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("QABH")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("YesNoAbs+")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("DemoH")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("DemoV")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRating")
				    || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrio")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioDyn")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHorBar")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV")){
				// For bar slides in this group, resetBar rebuilds bars through
				// specialUpdateBarWithoutRemove; no bar shapes are deleted here.
				if(resetBar){
					specialUpdateBarWithoutRemove(selectedSlide,answers);
				}
				return updateSlideTextAndTag(selectedSlide,quest,weight,answers,rights,weights);
			}else if(selectedSlide.Tags[SLIDETYPETAG].Equals("AuctionCounter")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("AuctionValue")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("HCBAuctions")
				    || selectedSlide.Tags[SLIDETYPETAG].Equals("SMSSlide1")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("TestPage")){
				// Auction, SMS and test-page slides have no question or answers to sync, so
				// nothing is changed and the call counts as a success.
				return true;
			}else if(selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv250")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50Grid")
			        || selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V")){
				// These individual-vote layouts only need their text and tags refreshed.
				return updateSlideTextAndTag(selectedSlide,quest,weight,answers,rights,weights);
			}
			
			// The structural work runs only when the slide's current answer count differs from the
			// new list. If the counts are equal, control goes to the Delegate check further down
			// or straight to the text update.
			if (getAnswerNumber() != answers.Length) {
				if(selectedSlide.Tags[SLIDETYPETAG].Equals("RiskMulti")){
					// Risk slides rebuild their own shapes and then still fall through to
					// updateSlideTextAndTag at the end.
					updateRiskMultiSlide(selectedSlide,answers);
				}else if(selectedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle1")
				         || selectedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle2")
				         || selectedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle3")){
					updateRiskSingleSlide(selectedSlide,answers);
				}else if (selectedSlide.Tags[SLIDETYPETAG].Equals("Delegate")){
					updateDelegateSlide(selectedSlide,answers);
					// Delegate slides return here and skip the question and answer text update.
					return true;
				}else if (getAnswerNumber() > answers.Length) {
				    //remove existing unused answers
					Trace.WriteLine("getAnswerNumber() > answers.Length");
				    // n counts down through 1-based answer numbers. For example, with 5 answers on
				    // the slide and 3 new ones, n takes the values 5 and 4, and answer shapes and
				    // tags 5 and 4 are removed.
				    for (int n = getAnswerNumber(); n > answers.Length; n--) {
				        // Each index has its own try, so a shape that is missing or fails to
				        // delete is logged and the loop goes on to the next index.
				        try {
							deleteShape(selectedSlide, ANSWERTAG + n);
							selectedSlide.Tags.Delete(ANSWERTAG + n);
				            if (selectedSlide.Tags[SLIDETYPETAG].Equals("Bars")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioBar")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingBar")
								|| selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")
								|| selectedSlide.Tags[SLIDETYPETAG].Equals("QABH")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHorBar")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("QABV")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRating")
							   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrio")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioDyn")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHorBar")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH")
				               || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV")) {
								// deleteShape doubles as an existence test here. If a grouped bar
								// "bargroupN" exists it is deleted whole; otherwise the four
								// separate parts of bar N are deleted one by one.
								if(!deleteShape(selectedSlide,"bargroup"+n)){
									deleteShape(selectedSlide,"bar"+n);
									deleteShape(selectedSlide,"bar"+n+"-value");
									deleteShape(selectedSlide,"bar"+n+"-name");
									deleteShape(selectedSlide,"bar"+n+"-info");
								}
							} else if (selectedSlide.Tags[SLIDETYPETAG].Equals("MSGraph")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("MSPie")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSPie")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHGraph")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioVGraph")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingPieGraph")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingHGraph")
							           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingVGraph")){
								// Passes answer number n with a vote value of -1 and empty
								// criteria, so the chart entry for the removed answer is updated
								// through the same path that showResult uses.
								updateSlideMSGraph(selectedSlide,n,-1,0,0,new object[]{},-1);
							}
				        } catch (Exception ex) {
							Trace.WriteLine("updateSlide error : "+ex.Message);
						}
				    }
				    // Bar animations are rebuilt only when resetBar is set. The old settings are
				    // removed first, then new ones are added for the shortened answer list.
				    if(resetBar){
						Trace.WriteLine("updateSlide remove bar");
						removeAnimationSettingsForBars(selectedSlide);
						addAnimationSettingsForBars(selectedSlide,answers,1);
					}
				} else {
					Trace.WriteLine("getAnswerNumber() <= answers.Length");
				    //add new answers
				    int distanceForAnswers = 320 / answers.Length;
				    
					PowerPointShape newAnswerText = null;
				    // In this loop n is 0-based, and the textbox created for it is named ANSWERTAG
				    // + (n+1).
				    for (int n = this.getAnswerNumber(); n < answers.Length; n++) {
				        // numbers for answers

						if(!selectedSlide.Tags[SLIDETYPETAG].Equals("MSGraph") && !selectedSlide.Tags[SLIDETYPETAG].Equals("MSPie")){
							int answerWidth = 300;
							int answerHeight = 34;
							int answerFontSize = 28;
					        // Looks up a shape that already has the new answer's name. If there is
					        // none, the lookup throws and the defaults of 300x34 at font size 28
					        // are kept.
					        try{
						        // try to get the size and position from existing answer shape
					        	newAnswerText = selectedSlide.Shapes[ANSWERTAG+(n+1)];
						        answerWidth = (int)newAnswerText.Width;
						        answerHeight = (int)newAnswerText.Height;
						        answerFontSize = (int)newAnswerText.getFontSize();
					        }catch (Exception){}
					        if(selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")){
					        	// Indiv50 uses a narrower band that starts lower. With 4 answers
					        	// the spacing is 220/4 = 55, so answer index 1 sits at top 355.
					        	distanceForAnswers = 220 / answers.Length;
						        newAnswerText = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(0,300+(n*distanceForAnswers),answerWidth,answerHeight);
					        }else{
						        newAnswerText = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(0,150+(n*distanceForAnswers),answerWidth,answerHeight);
					        }
				        
					        // The text is prefixed with the 1-based answer number, for example "3:
					        // Maybe".
					        newAnswerText.setText((n + 1) + ": " + answers[n], answerFontSize, true);
					        newAnswerText.Name = ANSWERTAG + (n+1);
						}
					}
				    // A second pass adds the bar or chart element for each new answer, after all
				    // answer textboxes exist.
				    for (int n = this.getAnswerNumber(); n < answers.Length; n++) {
				        // add three bars to the bar slide
				        if (selectedSlide.Tags[SLIDETYPETAG].Equals("Bars")) {
							// Bars are laid out horizontally across 600 units. With 4 answers each
							// bar starts 150 further right: x = 100, 250, 400, 550.
							distanceForAnswers = 600 / answers.Length;
				            addBar(Convert.ToString(n + 1), null, 100 + (n*distanceForAnswers), 200, 50, 200);
						} else if(selectedSlide.Tags[SLIDETYPETAG].Equals("QABH")
								  || selectedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha")
								  || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHorBar")
								  || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")
								  || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH")) {
					        // Horizontal bars are spaced down a 320-unit band, and each bar is
					        // half a slot tall by default. With 4 answers the slot is 80, so a bar
					        // is 40 high and its top is 150 + 20 + n*80.
					        distanceForAnswers = 320 / answers.Length;
					        int barHeight = distanceForAnswers / 2;
					        int barBGWidth = 250;
					        int barFontSize = 36;
					        // With 0-based n, "bar"+n is the bar labelled one below the new bar's
					        // label n+1, so the new bar copies the size of the bar before it. A
					        // loose shape is tried first, then the matching shape inside
					        // "bargroup"+n. Any failure leaves the remaining defaults in place.
					        // Values read before the failure are kept.
					        try{
						        // try to get the size and position from existing answers and bars 
					        	newAnswerText = null;
						        try{
						        	newAnswerText = selectedSlide.Shapes["bar"+n];
						        }catch (Exception){}
						        if(newAnswerText == null){
							        try{
						    	    	newAnswerText = selectedSlide.Shapes["bargroup"+n];
						    	    }catch (Exception){}
						    	    newAnswerText = pptMgr.getShapeFromGroup(newAnswerText,"bar"+n);
						        }
						        barBGWidth = (int)newAnswerText.Width;
						        barHeight = (int)newAnswerText.Height;
						        newAnswerText = null;
						        try{
						        	// The font size is taken from the "-value" text, or from the
						        	// group's "-name" text when bars are grouped. If both fail, 36
						        	// is kept.
						        	newAnswerText = selectedSlide.Shapes["bar"+n+"-value"];
						        }catch (Exception){}
						        if(newAnswerText == null){
							        try{
						    	    	newAnswerText = selectedSlide.Shapes["bargroup"+n];
						    	    }catch (Exception){}
						    	    newAnswerText = pptMgr.getShapeFromGroup(newAnswerText,"bar"+n+"-name");
						        }
						        barFontSize = (int)newAnswerText.getFontSize();
					        }catch (Exception){}
				            addBar(selectedSlide,Convert.ToString(n + 1), null, 400, 150 + barHeight / 2 + (n*distanceForAnswers), barBGWidth, barHeight, barFontSize,answers.Length);
				        } else if (selectedSlide.Tags[SLIDETYPETAG].Equals("QABV")
				                   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")
				                   || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV")) {
					        // Vertical bars share 300 units of width. With 3 answers the slot is
					        // 100, so a bar is 50 wide and starts at x = 400 + n*100.
					        distanceForAnswers = 300 / answers.Length;
					        int barBGHeight = 200;
					        int barWidth = distanceForAnswers / 2;
					        int barFontSize = 36;
					        try{
						        // try to get the size and position from existing answers and bars 
					        	newAnswerText = null;
						        try{
						        	newAnswerText = selectedSlide.Shapes["bar"+n];
						        }catch (Exception){}
						        if(newAnswerText == null){
							        try{
						    	    	newAnswerText = selectedSlide.Shapes["bargroup"+n];
						    	    }catch (Exception){}
						    	    newAnswerText = pptMgr.getShapeFromGroup(newAnswerText,"bar"+n);
						        }
						        barWidth = (int)newAnswerText.Width;
						        barBGHeight = (int)newAnswerText.Height;
						        newAnswerText = null;
						        try{
						        	newAnswerText = selectedSlide.Shapes["bar"+n+"-value"];
						        }catch (Exception){}
						        if(newAnswerText == null){
							        try{
						    	    	newAnswerText = selectedSlide.Shapes["bargroup"+n];
						    	    }catch (Exception){}
						    	    newAnswerText = pptMgr.getShapeFromGroup(newAnswerText,"bar"+n+"-name");
						        }
						        barFontSize = (int)newAnswerText.getFontSize();
					        }catch (Exception){}
				            addBar(selectedSlide,Convert.ToString(n + 1), null, 400 + (n*distanceForAnswers), 200, barWidth , barBGHeight, barFontSize,answers.Length);
				        } else if (selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")) {
							distanceForAnswers = 220 / answers.Length;
				            // Bar height is the slot minus 10 so neighbouring bars keep a gap.
				            // With 4 answers the height is 55 - 10 = 45.
				            addBar(Convert.ToString(n + 1), null, 400, 300 + (n*distanceForAnswers), 200 , distanceForAnswers-10);
						} else if (selectedSlide.Tags[SLIDETYPETAG].Equals("MSGraph")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("MSPie")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSPie")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHGraph")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioVGraph")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingPieGraph")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingHGraph")
						           || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingVGraph")){
							// Adds a chart entry for the new 1-based answer number n+1 with the
							// fixed values 50, 100 and 100 and empty criteria.
							updateSlideMSGraph(selectedSlide,n + 1,50,100,100,new object[]{},-1);
						}
				    }
				    // After new bars are added, animations are always rebuilt for bar-type slides,
				    // whatever resetBar says, so the new bars get entrance settings too.
				    if (selectedSlide.Tags[SLIDETYPETAG].Equals("Bars")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioBar")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingBar")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("QABH")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("QABV")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrio")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioDyn")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHorBar")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH")
				            || selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV")) {
				        removeAnimationSettingsForBars(selectedSlide);
				        addAnimationSettingsForBars(selectedSlide,answers,1);
				    }
				}
			}else if(selectedSlide.Tags[SLIDETYPETAG].Equals("Delegate")){
				// When the answer count already matches, Delegate slides are refreshed without new
				// shapes being created and skip the text update.
				updateDelegateSlideWithoutCreation(selectedSlide,answers);
				return true;
			}
		
			// Common exit: writes the question, weights and answers into the slide's text and tags
			// once the shapes match the answer list.
			return updateSlideTextAndTag(selectedSlide,quest,weight,answers,rights,weights);
		}
		
		/// <summary>
		/// Returns true only when the named shape was found and deleted. A null slide gives false,
		/// and so does any exception, such as from a missing name. Callers use the result to choose
		/// a fallback.
		/// </summary>
		private bool deleteShape(PowerPointMgrInterface.PowerPointSlide selectedSlide,String shapeName){
			if(selectedSlide == null)
	    		return false;
			try{
				selectedSlide.Shapes[shapeName].Delete();
				return true;
			}catch(Exception){}
			return false;
		}
		
		/// <summary>
		/// The value "1" first moves to the next slide, and the name search below still runs
		/// afterwards. Slides are indexed from 1 to GetNumberOfSlide() inclusive. SelectSlide is
		/// called for each slide whose Name matches, in order. The method returns true even when
		/// nothing matched.
		/// </summary>
		public bool selectPage(String pageName){
			if(pageName.Equals("1"))
				pptMgr.selectNextSlide();
			for(int n = 1; n < pptMgr.GetNumberOfSlide()+1;n++){
				PowerPointSlide curr = pptMgr.GetSlide(n);
				if(curr.Name.Equals(pageName))
					pptMgr.SelectSlide(curr);
			}
			return true;
		}
		
		/// <summary>
		/// Only QATexting slides are updated; any other type returns false. The question and rights
		/// arguments are passed as null and weight as 0, so only the answer texts are meant to
		/// change.
		/// </summary>
		public bool showResultTextSlide(String[] answers){
			PowerPointSlide currentDisplayedSlide = pptMgr.GetShowSlide();
			if(currentDisplayedSlide == null)
				currentDisplayedSlide = pptMgr.GetCurrentSlide();
			if(currentDisplayedSlide == null)
				return false;
			if(currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QATexting")){
				updateSlideTextAndTag(currentDisplayedSlide,null,0,answers,null,null);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Pushes one vote result into whichever handler matches the displayed slide's type. A tag
		/// that matches no branch changes nothing, and the method still returns true. There is no
		/// try block here, so an exception from a handler leaves the method before
		/// ScreenUpdating(false) runs.
		/// </summary>
		public bool showResult(String answer, int answerNumber , double voteNumber, int numberOfVoter, int voteMaxValue, object[] criteria, int criteriaNumber) {
			PowerPointSlide currentDisplayedSlide = pptMgr.GetShowSlide();
			if(currentDisplayedSlide == null)
				currentDisplayedSlide = pptMgr.GetCurrentSlide();
			if(currentDisplayedSlide == null)
	    		return false;
			ScreenUpdating(true);
			Trace.WriteLine("showResult slide "+currentDisplayedSlide.Tags[SLIDETYPETAG]+","+answer+","+answerNumber+","+voteNumber);
			// For "Q" slides the answer string is parsed as the answer number with
			// Convert.ToInt32, and a null label is passed. A non-numeric answer throws
			// FormatException.
			if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Q")) {
				updateSlideBar(currentDisplayedSlide,null,Convert.ToInt32(answer),voteNumber,numberOfVoter,voteMaxValue);
			} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("SMSSlide")) {
				// The vote value is cast to int, which truncates toward zero, so 2.7 becomes 2.
				// The same truncation applies to every handler below that takes (int)voteNumber.
				showSlideSMS(currentDisplayedSlide,(int)voteNumber,numberOfVoter);
			} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Bars")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioBar")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingBar")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QABH")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QABV")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("YesNoAbs+")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoH")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoV")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHorBar")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoFreeBar")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50Grid")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle1")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle2")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle3")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("PairedWeightingDistri")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaSeatQABH")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaTableQABH")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaCompQABH")){
				// Bar-based slides get the raw answer label together with the answer number and
				// the double vote value.
				updateSlideBar(currentDisplayedSlide,answer,answerNumber,voteNumber,numberOfVoter,voteMaxValue);
			} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MSGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MSPie")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSPie")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MTMBarGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingVGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingHGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingPieGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioVGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioPieGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ListProcDistri")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaSeatQAMSHGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaTableQAMSHGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoGraph")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoGraphH")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaCompQAMSHGraph")){
				// Chart slides receive the criteria array and criteriaNumber, so they can show
				// per-criterion values.
				updateSlideMSGraph(currentDisplayedSlide,answerNumber,voteNumber,numberOfVoter,voteMaxValue,criteria,criteriaNumber);
			} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MTMBar")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MTM++")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MTMGraph")) {
				updateSlideMomentToMoment(currentDisplayedSlide,answerNumber,(int)voteNumber,numberOfVoter,voteMaxValue,criteria,criteriaNumber);
			} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("YesNo")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Joker2")) {
				updateSlideYesNo(currentDisplayedSlide,answerNumber,(int)voteNumber,numberOfVoter,voteMaxValue);
			} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("YesNoBar")) {
				updateSlideYesNoBar(currentDisplayedSlide,answerNumber,(int)voteNumber,numberOfVoter,voteMaxValue);
			} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioScoring")
			           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioScoringTotal")) {
				updateScoringSlidePrio(currentDisplayedSlide, answer, answerNumber,(int)voteNumber,numberOfVoter);
			}
			ScreenUpdating(false);
			return true;
		}
		
		/// <summary>
		/// full only matters for the chart group, whose reset runs only when full is true;
		/// ListProcHighscoreGraph is reset either way. Any exception from a handler turns success
		/// to false, but the common cleanup at the end still runs.
		/// </summary>
		public bool resetResult(bool full) {
			Trace.WriteLine("resetResult "+full);
			bool success = true;
			PowerPointSlide currentDisplayedSlide = pptMgr.GetShowSlide();
			if(currentDisplayedSlide == null)
				currentDisplayedSlide = pptMgr.GetCurrentSlide();
			if(currentDisplayedSlide == null)
	    		return false;
			ScreenUpdating(true);
			
			
			try {
				if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Bars")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50Grid")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoFreeBar")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QABH")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("YesNoAbs+")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHorBar")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle1")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle2")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("RiskSingle3")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QABV")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoH")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoV")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH")
				    || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV")
			            || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaSeatQABH")
			            || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaTableQABH")
			            || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaCompQABH")){
					// YesNoAbs+ is reset both as a bar slide and as a YesNo bar slide.
					resetSlideBar(currentDisplayedSlide);
					if(currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("YesNoAbs+")){
						resetSlideYesNoBar(currentDisplayedSlide);
					}
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("SeatTable")) {
					resetSeatTableVotes(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("Seat")) {
					resetSeatSlide(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("Slider")) {
					resetSliderSlide(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MSGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MSPie")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSComparisonGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioVGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioHGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioPieGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QAMSPie")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DemoGraphH")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingHGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingVGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioPieGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaSeatQAMSHGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaTableQAMSHGraph")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("DilemmaCompQAMSHGraph")) {
					if (full) {
						resetSlideMSGraph(currentDisplayedSlide);
					}
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("MTM")) {
					resetSlideMomentToMoment(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("YesNo")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Joker2")) {
					resetSlideYesNo(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("YesNoBar")) {
					resetSlideYesNoBar(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreHisto")) {
					resetScoringSlideBar(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ListProcHighscore")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteHitTime")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScore")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreVoteScoreHitTime")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitTime")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreHitEdiVote")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreHit")) {
					resetScores(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("Chairman")) {
					ResetChairmansSlide();
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ScoreGroupAnalyse")) {
					resetSlideScoreAnalyse(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("ListProcHighscoreGraph")) {
					resetSlideMSGraph(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("RiskList")) {
					resetRiskListSlide(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("AuctionCounter")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("AuctionValue")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("HCBAuctions")) {
					resetAuctionCounter(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Delegate")) {
					resetDelegateSlide();
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("TestPage")) {
					resetTestPage(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioScoring")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioScoringTotal")
				           || currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("MultiScoring")) {
					resetScores(currentDisplayedSlide);
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("QATexting")) {
					resetTextingPage(currentDisplayedSlide);
				}
				
				// This second pass is independent of the dispatch above, so the Indiv slide types
				// also clear their stored votes after their bars are reset.
				if (currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv150")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50V")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv50Grid")
					|| currentDisplayedSlide.Tags[SLIDETYPETAG].Equals("Indiv250")) {
					resetVotes();
				}
				// A prefix check here means RiskSingle slides have both their bars and their risk
				// averages reset. SMS slides are reset only through this branch.
				if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("Risk")) {
					resetRiskAverages();
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("RegionCountry")) {
					resetRegionCountryVotes();
				} else if (currentDisplayedSlide.Tags[SLIDETYPETAG].StartsWith("SMSSlide")) {
					resetSlideSMS(currentDisplayedSlide);
				}
			} catch (Exception) {
				success = false;
			}
			
			// Runs for every slide type, even after a failed reset: timer and counter are called
			// with -1, then the not-responded markers, special shapes and dynamic elements are
			// reset.
			setTimer(-1);
			setCounter(-1,-1);
			resetNotRespond(currentDisplayedSlide);
			resetSpecialShape(currentDisplayedSlide);
			ResetDynamicElements(currentDisplayedSlide);
			ScreenUpdating(false);
			return success;
		}
		
		/// <summary>
		/// Always writes "-" into answer slots 1 to 10, both as page text and as tag value,
		/// whatever number of answers the slide holds.
		/// </summary>
		private void resetTextingPage(PowerPointSlide selectedSlide){
			for(int n = 0;n < 10;n++){
				selectedSlide.setPageText(ANSWERTAG + (n + 1),"-");
				selectedSlide.Tags.Add(ANSWERTAG + (n + 1),"-");
			}
		}
		
		/// <summary>
		/// In merge mode no slide is inserted and the current slide is returned instead. A null
		/// template passes a null path to InsertSlide; otherwise the name is resolved against
		/// Config.TemplateDirectory.
		/// </summary>
		private PowerPointSlide insertSlide(String template) {
			if(mergeFlag)
				return pptMgr.GetCurrentSlide();
			String templatePath = null;
			if (template != null) {
				templatePath = Path.Combine(Config.TemplateDirectory, template);
			}
			return pptMgr.InsertSlide(templatePath);
		}
		
		private bool insertSlideFile(String path) {
			return pptMgr.InsertSlideFile(path);
		}

		private void addQuestion(PowerPointSlide selectedSlide, String quest) {
			// The question box is 600x100 at position (60, 20) and uses font size 36, centred. It
			// is named QUESTIONTAG so later code can find it by name.
			PowerPointShape questionText = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 20, 600, 100);
			questionText.setText(quest, 36, true);
			questionText.setTextAlignCenter();
			questionText.Name = QUESTIONTAG;
		}

		/// <summary>
		/// Returns false only when no slide could be inserted. In merge mode the "Empty" SlideType
		/// tag is added to the current slide.
		/// </summary>
		private bool createEmpty(String quest, String[] answers, String template) {
			PowerPointSlide newSlide = this.insertSlide(template);
			if (newSlide == null)
			    return false;
			newSlide.Tags.Add("SlideType", "Empty");
			return true;
		}
	}
}
