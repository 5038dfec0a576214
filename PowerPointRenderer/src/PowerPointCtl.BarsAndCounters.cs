/*
 * Manages the bar-chart shapes, answer-text extraction, slide conversion, copied dynamic elements
 * and answer counters on PowerPoint slides, working through pptMgr. Bars are found by name, either
 * as members of a "bargroup"+key group or as loose "bar"+key shapes with optional "-value" and
 * "-info" companions. Removal, visibility and coloring all use that same group-first lookup. Tags
 * carry the state between calls: the slide type tag picks bar or graph handling, bar tags keep an
 * original color for later restore, a slide tag holds an '&'-joined list of dynamic elements, and
 * counter tags hold a progress bar's start width. The copyList field is shared by the copy, paste,
 * display and reset helpers, so reading the stored list replaces whatever was last copied.
 */
using System;
using PowerPointMgrInterface;
using System.Diagnostics;
using System.Collections;
using JaldaDex;
using System.Text;
using System.Windows.Forms;

namespace PowerPointRenderer
{
	public partial class PowerPointCtl
	{

		/// <summary>
		/// Collects a bar's custom properties from those of its tags whose names start with
		/// PROPSTARTTAG, keyed by the rest of the name, so a tag named PROPSTARTTAG+"color" gives
		/// the key "color". The bar is looked up inside its "bargroup" group first, then as a page
		/// shape. If neither is found, the table comes back empty.
		/// </summary>
		private Hashtable getShapeBarProperties(PowerPointSlide selectedSlide, String name)
		{
			Hashtable hash = new Hashtable();

			PowerPointShape barGroup = null;
			try
			{
				barGroup = selectedSlide.Shapes["bargroup" + name];
			}
			catch (Exception)
			{
			}
			PowerPointShape colorBarShape = null;
			if (barGroup != null)
			{
				try
				{
				  colorBarShape = pptMgr.getShapeFromGroup(barGroup, "bar" + name);
				}
				catch (Exception)
				{
				}
			}
			if (colorBarShape == null)
			{
				colorBarShape = selectedSlide.getPageShape("bar" + name);
			}

			if (colorBarShape != null)
			{
				// Tags are read by 1-based position, hence Name(i + 1) while i runs from 0.
				for (int i = 0; i < colorBarShape.Tags.Count; i++)
				{
					String tag = colorBarShape.Tags.Name(i + 1);

					if (tag.StartsWith(PROPSTARTTAG))
					{
						hash.Add(tag.Substring(PROPSTARTTAG.Length), colorBarShape.Tags[tag]);
					} 
				}
			}

			return hash;
		}
		

		/// <summary>
		/// Colors answer bar rightAnsNum (1-based) and remembers its prior color in an "OldColor"
		/// tag so resetBarColor can restore it. Graph slides go straight to setGraphColor.
		/// Otherwise a loose "bar"+n shape is tried, then the same name inside "bargroup"+n, and
		/// setGraphColor is the last fallback when neither path returns.
		/// </summary>
		private void setBarColor(PowerPointSlide selectedSlide, int rightAnsNum, int color)
		{

			Trace.WriteLine("setBarColor " + rightAnsNum + "," + color);

			//Store the bar old color

			PowerPointShape colShape = null;

			try
			{
				// Any exception in this block, including one from the type check, is swallowed,
				// and control moves on to the grouped-bar lookup.
				if (selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph") ||
					selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp") ||
					selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph"))
				{
					setGraphColor(selectedSlide, rightAnsNum, color);					
					return;
				}
				colShape = selectedSlide.Shapes["bar" + (rightAnsNum)];

				if (colShape != null)
				{
					// The old color is saved only when no non-empty one is stored yet, so repeated
					// calls keep the first original: a red bar set to green and then to blue still
					// has red saved.
					if (colShape.Tags["OldColor"] == null ||
						colShape.Tags["OldColor"].Equals(""))
					{
						colShape.Tags.Add("OldColor", Convert.ToString(colShape.GetBackgroundColor()));
						colShape.Tags.Add("OldColorRightAnsNum", Convert.ToString (rightAnsNum));
					}
					colShape.SetBackgroundColor(color);
					//No need to go further
					return;
				}
			}
			catch (Exception)
			{				
			}

			try
			{
				PowerPointShape groupShape = null;
				groupShape = selectedSlide.Shapes["bargroup" + (rightAnsNum)];
				if (groupShape != null)
				{
					try
					{
						colShape = pptMgr.getShapeFromGroup(groupShape, "bar" + (rightAnsNum));
					}
					catch (Exception)
					{
					}

					if (colShape != null)
					{
						String oldColor = colShape.Tags["OldColor"];
						// Same rule as for the loose bar: only the first original color is
						// recorded.
						if (colShape.Tags["OldColor"] == null ||
							colShape.Tags["OldColor"].Equals(""))
						{
							colShape.Tags.Add("OldColor", 
								Convert.ToString(colShape.GetBackgroundColor()));
                            colShape.Tags.Add("OldColorRightAnsNum",
                                Convert.ToString(rightAnsNum));
						}
						colShape.SetBackgroundColor(color);

						//No need to go further
						return;
					}

				}
			}
			catch (Exception)
			{				
			}
			// Reached only when neither a loose nor a grouped bar was colored, including when both
			// lookups threw.
			setGraphColor(selectedSlide, rightAnsNum, color);
			
		}


		/// <summary>
		/// Restores every bar 1..getAnswerNumber() on the current slide from its "OldColor" tag,
		/// then deletes the tag so a later setBarColor records a fresh original. For each index,
		/// both the loose shape and the grouped member are tried, each in its own try, so a failure
		/// on one does not skip the other. Graph slides are handed to resetGraphColor instead.
		/// </summary>
		private void resetBarColor()
		{
			PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
			if (selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraph")|| 
				selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSVGraphDemoComp") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph"))
			{
				resetGraphColor(selectedSlide);
				return;
			}
			for (int i = 0; i<getAnswerNumber(); i++)
			{
				PowerPointShape colShape = null;
				try
				{
					colShape = selectedSlide.Shapes["bar" + (i + 1)];
					if (colShape != null) 
					{
						if (colShape.Tags["OldColor"] != null && 
							!colShape.Tags["OldColor"].Equals(""))
						{
							colShape.SetBackgroundColor(Convert.ToInt32(colShape.Tags["OldColor"]));
							colShape.Tags.Delete("OldColor");
						}
					}
				}
				catch (Exception)
				{				
				}
				try
				{
					PowerPointShape groupShape = null;
					groupShape = selectedSlide.Shapes["bargroup" + (i + 1)];
					if (groupShape != null)
					{
						try
						{
							colShape = pptMgr.getShapeFromGroup(groupShape, "bar" + (i + 1));
						}
						catch (Exception)
						{
						}
						if (colShape != null) 
						{
							if (colShape.Tags["OldColor"] != null && 
								!colShape.Tags["OldColor"].Equals(""))
							{
								colShape.SetBackgroundColor(
									Convert.ToInt32(colShape.Tags["OldColor"]));
								colShape.Tags.Delete("OldColor");
							}
						}


						
					}
				}
				catch (Exception) 
				{
				}
			}
		}
		
		/// <summary>
		/// Rebuilds all bars. The count comes from the ANSWERNUMBERTAG slide tag, or from
		/// getAnswerNumber() when that tag is missing, empty or not a number. Bar animations are
		/// cleared, bars 1..count are removed one by one, and new vertical or horizontal bars are
		/// added according to the slide type. A slide type in neither list ends up with its bars
		/// removed and none added.
		/// </summary>
		private void specialUpdateBar(PowerPointSlide selectedSlide, String[] answers)
		{
			int answerNumber = -1;

			try
			{
				String answerNumberString = selectedSlide.Tags[ANSWERNUMBERTAG];

				if (answerNumberString != null &&
						!answerNumberString.Equals(""))
				{
					answerNumber = Convert.ToInt32(answerNumberString);
				}
			}
			catch (Exception)
			{
			}

			if (answerNumber == -1)
			{
				answerNumber = getAnswerNumber();
			}

			removeAnimationSettingsForBars(selectedSlide); 

			Trace.WriteLine("specialUpdateBar " + answerNumber);
			// Each removal has its own try, so one failing bar only logs and the loop goes on.
			for (int i = 0; i < answerNumber; i++)
			{
				try
				{
					removeBar(selectedSlide, null, i + 1);
				}
				catch (Exception e)
				{
					Trace.WriteLine(">> removeBar " + e.Message);
				}

			}			
				
			if (selectedSlide.Tags[SLIDETYPETAG].Equals("QABV") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("DemoV") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV"))
			{
				addRightVerticalBars(selectedSlide, answers, null);
			}
			else if (selectedSlide.Tags[SLIDETYPETAG].Equals("QABH") ||
					 selectedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("DemoH") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH"))
			{
				addRightHorizontalBars(selectedSlide, selectedSlide.Tags[SLIDETYPETAG], answers, null);
			}

		}

		/// <summary>
		/// Works like specialUpdateBar but keeps the bars that still have an answer. With a stored
		/// count of 5 and 3 answers, only bars 4 and 5 are removed, and the add call receives the
		/// old count 5 as its extra argument.
		/// </summary>
		private void specialUpdateBarWithoutRemove(PowerPointSlide selectedSlide, String[] answers)
		{
			Trace.WriteLine("specialUpdateBarWithoutRemove");
			int answerNumber = -1;

			try
			{
				String answerNumberString = selectedSlide.Tags[ANSWERNUMBERTAG];

				if (answerNumberString != null &&
						!answerNumberString.Equals(""))
				{
					answerNumber = Convert.ToInt32(answerNumberString);
				}
			}
			catch (Exception)
			{
			}

			if (answerNumber == -1)
			{
				answerNumber = getAnswerNumber();
			}

			removeAnimationSettingsForBars(selectedSlide); 

			// With no answers at all, every bar is removed.
			if (answers.Length == 0)
			{
				for (int i = 0; i < answerNumber; i++)
				{
					try
					{
						removeBar(selectedSlide, null, i + 1);
					}
					catch (Exception e)
					{
						Trace.WriteLine(">> removeBar " + e.Message);
					}
				}			
			}

			Trace.WriteLine("specialUpdateBar " + answerNumber);
			for (int i = answers.Length; i < answerNumber; i++)
			{
				try
				{
					removeBar(selectedSlide, null, i + 1);
				}
				catch (Exception e)
				{
					Trace.WriteLine(">> removeBar " + e.Message);
				}
			}			
				
			if (selectedSlide.Tags[SLIDETYPETAG].Equals("QABV") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("DemoV") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioV")||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingV"))
			{
				addRightVerticalBars(selectedSlide, answers, null, answerNumber);
			}
			else if (selectedSlide.Tags[SLIDETYPETAG].Equals("QABH") ||
					 selectedSlide.Tags[SLIDETYPETAG].Equals("QABHAlpha") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("DemoH") ||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiPrioH")||
				selectedSlide.Tags[SLIDETYPETAG].Equals("MultiRatingH"))
			{
				addRightHorizontalBars(selectedSlide, selectedSlide.Tags[SLIDETYPETAG], answers, null,
					answerNumber);
			}
		}

		
		/**
		 * Remove a bar.or all bar chart (bargroup index+1 shape)
		 */
		public void removeBar(PowerPointSlide selectedSlide, String barName, Int32 index)
		{
			
			// Group and bar names use barName when it is given, otherwise the index, so
			// removeBar(slide, null, 2) targets "bargroup2" and "bar2". When the group exists, the
			// whole group is deleted. Otherwise the loose bar and its "-value" and "-info" shapes
			// are each deleted if found.
			String groupn = "bargroup" + index;
			if (barName != null)
			{
				groupn = "bargroup" + barName;
			}
			PowerPointShape barGroup = null;
			try
			{
				barGroup = selectedSlide.Shapes[groupn];
			}
			catch (Exception e)
			{
				Trace.WriteLine(">> removeBar " + e.Message);
			}

			PowerPointShape colorBarShape = null;
			PowerPointShape colorBarShapeValue = null;
			PowerPointShape colorBarShapeInfo = null;

			String n = "bar" + index;
			if (barName != null)
			{
				n = "bar" + barName;
			}
			if (barGroup != null)
			{
				// This lookup sits outside any try, so its exception reaches the caller;
				// specialUpdateBar catches and logs it.
				colorBarShape = pptMgr.getShapeFromGroup(barGroup, n);
				try
				{
					colorBarShapeValue = pptMgr.getShapeFromGroup(barGroup,
						n + "-value");
				}
				catch (Exception)
				{
				}
				try
				{
					colorBarShapeInfo = pptMgr.getShapeFromGroup(barGroup,
						n + "-info");
				}
				catch (Exception)
				{
				}
			} 
			else
			{				
				// Like the group-member lookup above, an exception here is not caught in this
				// method.
				colorBarShape = selectedSlide.Shapes[n];
				try
				{
					colorBarShapeValue = selectedSlide.Shapes[n + "-value"];
				}
				catch (Exception)
				{
				}
				try
				{
					colorBarShapeInfo = selectedSlide.Shapes[n + "-info"];
				}
				catch (Exception)
				{
				}

			}




			if (barGroup != null)
			{
				barGroup.Delete();
				Trace.WriteLine("remove shape group " + n);
			}
			else
			{
				if (colorBarShape != null)
				{
					colorBarShape.Delete();


				}

				if (colorBarShapeValue != null)
				{
					colorBarShapeValue.Delete();
				}

				if (colorBarShapeInfo != null)
				{
					colorBarShapeInfo.Delete();
				}
			}

		}

		/**
		 * Make a bar visible.or not (bargroup index+1 shape)
		 */
		public void setBarVisible(PowerPointSlide selectedSlide, String barName, Int32 index,
			Boolean visible)
		{
			// Uses the same naming and group-first lookup as removeBar. A found group is shown or
			// hidden as one shape; otherwise each loose bar part that was found gets the flag.
			String groupn ="bargroup"+ index;
			if (barName != null)
			{
				groupn = "bargroup"+barName;
			}
			PowerPointShape barGroup = null;
			try
			{
				barGroup = selectedSlide.Shapes[groupn];

			}
			catch (Exception e)
			{
				Trace.WriteLine(">> setBarVisible group " + e.Message);
			}

			PowerPointShape colorBarShape = null;
			PowerPointShape colorBarShapeValue = null;
			PowerPointShape colorBarShapeInfo = null;

			// n is bar{barName} (string) or bar{index} (integer)
			String n = "bar"+index;
			if (barName != null)
			{
				n = "bar"+barName;
			}
			if (barGroup != null)
			{
				colorBarShape = pptMgr.getShapeFromGroup(barGroup, n);
				try
				{
					colorBarShapeValue = pptMgr.getShapeFromGroup(barGroup,
						n + "-value");
				}
				catch (Exception)
				{
				}
				try
				{
					colorBarShapeInfo = pptMgr.getShapeFromGroup(barGroup,
						n + "-info");
				}
				catch (Exception)
				{
				}
			} 
			else
			{				
				colorBarShape = selectedSlide.Shapes[n];
				try
				{
					colorBarShapeValue = selectedSlide.Shapes[n+ "-value"];
				}
				catch (Exception)
				{
				}
				try
				{
					colorBarShapeInfo = selectedSlide.Shapes[n+ "-info"];
				}
				catch (Exception)
				{
				}

			}

			if (barGroup != null)
			{
				barGroup.Visible = visible;
				Trace.WriteLine("shape group " + n );
			}
			else
			{
				Trace.WriteLine("shape no group " + colorBarShape);
				if (colorBarShape != null)
				{
					colorBarShape.Visible = visible;
				}

				if (colorBarShapeValue != null)
				{
					colorBarShapeValue.Visible = visible;
				}

				if (colorBarShapeInfo != null)
				{
					colorBarShapeInfo.Visible = visible;
				}

			}
		}

		/**
		 * is a bar visible ?.or not (bargroup index+1 shape)
		 */
		public Boolean isBarVisible(PowerPointSlide selectedSlide, String barName, Int32 index)
		{
			// Reports visibility from the first shape found in the order group, bar, "-value",
			// "-info", and returns false when none is found.
			String groupn = "bargroup"+ index;
			if (barName != null)
			{
				groupn = "bargroup"+barName;
			}
			PowerPointShape barGroup = null;
			try
			{
				barGroup = selectedSlide.Shapes[groupn];
			}
			catch (Exception e)
			{
				Trace.WriteLine(">> setBarVisible group " + e.Message);
			}

			PowerPointShape colorBarShape = null;
			PowerPointShape colorBarShapeValue = null;
			PowerPointShape colorBarShapeInfo = null;

			String n = "bar" + index;
			if (barName != null)
			{
				n = "bar"+barName;
			}
			if (barGroup != null)
			{
				colorBarShape = pptMgr.getShapeFromGroup(barGroup, n);
				try
				{
					colorBarShapeValue = pptMgr.getShapeFromGroup(barGroup,
						n + "-value");
				}
				catch (Exception)
				{
				}
				try
				{
					colorBarShapeInfo = pptMgr.getShapeFromGroup(barGroup,
						n + "-info");
				}
				catch (Exception)
				{
				}
			} 
			else
			{				
				colorBarShape = selectedSlide.Shapes[n];
				try
				{
					colorBarShapeValue = selectedSlide.Shapes[n + "-value"];
				}
				catch (Exception)
				{
				}
				try
				{
					colorBarShapeInfo = selectedSlide.Shapes[n+ "-info"];
				}
				catch (Exception)
				{
				}

			}


			if (barGroup != null)
			{
				return barGroup.Visible;
			}
			else if (colorBarShape != null)
			{
				return colorBarShape.Visible;
			}
			else if (colorBarShapeValue != null)
			{
				return colorBarShapeValue.Visible;
			}
			else if (colorBarShapeInfo != null)
			{
				return colorBarShapeInfo.Visible;
			}

			return false;


		}


		/// <summary>
		/// Hides a shape by moving it to Left 2000 and remembers its previous Left in a
		/// "VisibleLeft" tag. Showing it moves it back and removes the tag.
		/// </summary>
		private void setSpecialProcessBarVisible(PowerPointShape shape, Boolean visible)
		{
			if (visible)
			{

				if (!String.IsNullOrEmpty(shape.Tags["VisibleLeft"]))
				{
					shape.Left = ConvertToSingle(shape.Tags["VisibleLeft"]);
					shape.Tags.Delete("VisibleLeft");
				}
			}
			else
			{
				// Only a position under 2000 is saved, so hiding an already hidden shape keeps the
				// earlier position: a shape at 150 hidden twice still returns to 150.
				if (shape.Left < 2000)
				{
					shape.Tags.Add("VisibleLeft", Convert.ToString(shape.Left));
				}
				shape.Left = 2000;

			}
		}


		/// <summary>
		/// Returns the text of every non-bulleted text shape on the slide shown in the slide show
		/// or, when there is none, on the current slide. The list is empty when neither slide
		/// exists.
		/// </summary>
		public ArrayList extractPotentialQuestionList()
		{
			PowerPointSlide slide = pptMgr.GetShowSlide();

			if (slide == null)
			{
				slide = pptMgr.GetCurrentSlide();
			}

			ArrayList list = new ArrayList();

			if (slide != null)
			{
			

				for (int i = 0; i < slide.Shapes.Count; i++)
				{
					PowerPointShape shape = slide.Shapes[i + 1];
					if (shape.HasTextFrame && (!shape.HasBullet))
					{
						list.Add(shape.getText());
					}
				}
			}
			return list;
		}


		/// <summary>
		/// Returns one string per bulleted text shape that has text. Existing semicolons become
		/// commas, line breaks become ';', and a trailing ';' is dropped, so "Red\r\nBlue;Green\r"
		/// becomes "Red;Blue,Green".
		/// </summary>
		public ArrayList extractPotentialAnswerList()
		{
			PowerPointSlide slide = pptMgr.GetShowSlide();

			if (slide == null)
			{
				slide = pptMgr.GetCurrentSlide();
			}

			ArrayList list = new ArrayList();

			if (slide != null)
			{

				for (int i = 0; i < slide.Shapes.Count; i++)
				{
					PowerPointShape shape = slide.Shapes[i + 1];
					if (shape.HasTextFrame && (shape.HasText) && (shape.HasBullet))
					{
						String txt = shape.getText();
						txt = txt.Replace(";", ",");
						txt = txt.Replace("\r\n", ";");
						txt = txt.Replace("\r", ";");
						if (txt.EndsWith(";"))
						{
							txt = txt.Substring(0, txt.Length - 1);
						}
						list.Add(txt);
					}

				}
			}
			return list;
		}

		/// <summary>
		/// Appends to list the answers from the first bulleted text shape only, normalized as in
		/// the public overload and then split on ';'.
		/// </summary>
		private void extractPotentialAnswerList(PowerPointSlide slide, ArrayList list)
		{

			if (slide != null)
			{

				for (int i = 0; i < slide.Shapes.Count; i++)
				{
					PowerPointShape shape = slide.Shapes[i + 1];
					if (shape.HasTextFrame && (shape.HasText) && (shape.HasBullet))
					{
						String txt = shape.getText();
						txt = txt.Replace(";", ",");
						txt = txt.Replace("\r\n", ";");
						txt = txt.Replace("\r", ";");
						if (txt.EndsWith(";"))
						{
							txt = txt.Substring(0, txt.Length - 1);
						}

						// The split makes at most 20 parts, the last one holding the rest of the
						// text, and only the first 10 parts are added.
						string[] tab = txt.Split(new char[] { ';' }, 20);
						Trace.WriteLine("extractPotentialAnswerList " + txt);
						for (int j = 0; j < tab.Length; j++)
						{
							if (j < 10)
							{
								Trace.WriteLine("extractPotentialAnswerList " + tab[j]);

								list.Add(tab[j]);
							}
						}
						break;
					}

				}
			}
		}
		
	    /// <summary>
	    /// Replaces the current slide's type tag with code. Returns 0 on success and 1 when there
	    /// is no current slide or the slide has no type tag yet.
	    /// </summary>
	    public Int32 ChangeSlideCode (String code)
        {
            PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null) return 1;


            //Question code
            if (!String.IsNullOrEmpty(selectedSlide.Tags[SLIDETYPETAG]))
            {
                selectedSlide.Tags [SLIDETYPETAG] = code;
                return 0;
            }

		    return 1;
        }
		
		/// <summary>
		/// Turns the current untyped slide into a question of type code. It names the question
		/// shape, then either deletes the matching bulleted answer shape and creates new answer
		/// shapes, or keeps it when keepBullet is set, and finally adds bars or a graph by type.
		/// Returns 1 when there is no slide or the slide is already typed, otherwise 0 whether or
		/// not the steps succeeded.
		/// </summary>
		public Int32 ConvertSlide(String code, String q, String[] answerList, Boolean[] rights, Boolean keepBullet)
		{
			PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
			if (selectedSlide == null) return 1;
			Boolean added = false;

			//... Already a Question ?
			if (!String.IsNullOrEmpty(selectedSlide.Tags[SLIDETYPETAG]))
				return 1;


			//Question        
			setQuestion(selectedSlide, q);

            PowerPointShape currentShapeAnswers = null;
			//Answers
			if (!keepBullet)
			{
				deleteCurrentAnswers(selectedSlide, answerList);
			}
			else
			{
                selectedSlide.Tags.Add(SLIDEKEEPBULLET, "Yes");
                // With keepBullet, the existing bulleted shape whose lines equal answerList is
                // kept, and the bar and graph cases reset its bullets and rename it to ANSWERTAG.
                currentShapeAnswers =  getCurrentShapeAnswers(selectedSlide, answerList);
			}
			

			switch (code)
			{
				case "QA":
                    // "QA" and "Slot" add no chart; with keepBullet nothing more needs creating.
                    case "Slot":
					if (keepBullet)
            		            	added = true;
					else
						added = createAnswerShapes(selectedSlide, answerList, false);
					break;
				case "QABH":
                    case "QABHAlpha":
					if (keepBullet)
                    {
                        if (currentShapeAnswers != null)
                        {              
                            currentShapeAnswers.setBulletType(true);
                           
                            currentShapeAnswers.Name = ANSWERTAG;
                        }
						added = true;
                    }
					else
			            added = createAnswerShapes(selectedSlide, answerList, false);			            
			        // Bars are added only when the answer shapes are in place.
			        if (added)
			        {
			            added = addRightHorizontalBars(selectedSlide, code, answerList, null);
			        }
			        break;
				case "QABV":
				    {
				        if (keepBullet)
				        {
				            if (currentShapeAnswers != null)
				            {   
				                currentShapeAnswers.setBulletType(true);
                               
				                currentShapeAnswers.Name = ANSWERTAG;
				            }
				            added = true;
				        }
				        else
				            added = createAnswerShapes(selectedSlide, answerList, false);
				        if (added)
				        {
				            added = addRightVerticalBars(selectedSlide, answerList, null);
				        }
				        break;
				    }
				case "QAMSVGraph":
				case "QAMSHGraph":
				case "QAMSPie":
				case "QAMSVGraphDemoComp":
					{
						if (keepBullet)
						{
							if (currentShapeAnswers != null)
							{             

								currentShapeAnswers.setBulletType(true);
                               
								currentShapeAnswers.Name = ANSWERTAG;			                
							}
							added = true;
						}
						else
							added = createAnswerShapes(selectedSlide, answerList, false);
						if (added)
							added = addMSGraph(selectedSlide, code, answerList);
	        		}
				break;
			}
			// The slide is fetched again before tagging, so addTag works on the slide pptMgr
			// reports after the shape changes.
			selectedSlide = pptMgr.GetCurrentSlide();
			// Tagging and the parameter reset happen only when every step for the chosen type
			// succeeded. An unknown code leaves added false, so the slide stays untyped.
			if (added)
			{
				addTag(selectedSlide, code, q, 1, answerList, rights, null);
				resetSlideParameter();
			}
			return 0;
		}


		/// <summary>
		/// Finds the first non-bulleted text shape whose text equals q and renames it QUESTIONTAG.
		/// When q is empty, that empty shape is deleted and replaced by addQuestion with default
		/// text. Returns false when no shape matches.
		/// </summary>
		private Boolean setQuestion(PowerPointSlide selectedSlide, String q)
		{
			for (int i = 0; i < selectedSlide.Shapes.Count; i++)
			{
				PowerPointShape s = selectedSlide.Shapes[i + 1];
				if (s.HasTextFrame && (!s.HasBullet))
				{
					String currText = s.getText();
					if (currText.Equals(q))
					{
						if (q.Equals(""))
						{
							s.Delete();
							addQuestion(selectedSlide, "Question ?");
						}
						else
						{
							s.Name = QUESTIONTAG;
						}
						return true;
					}
				}
			}
			return false;
		}


		/// <summary>
		/// Returns the first bulleted text shape whose normalized text equals answerList joined
		/// with ';', or null. The normalization matches extractPotentialAnswerList, so ["Yes","No"]
		/// matches a shape with text "Yes\r\nNo\r\n". Because the shape's semicolons become commas,
		/// an answer containing ';' does not match.
		/// </summary>
		private PowerPointShape getCurrentShapeAnswers(PowerPointSlide selectedSlide, String[] answerList)
		{

			String txt = "";
			for (int i = 0; i < answerList.Length; i++)
			{
				if (i == 0)
				{
					txt+= answerList[i];
				}
				else
				{
					txt = txt + ";" + answerList[i];
				}
			}
			if (selectedSlide != null) 
			{
				for (int i = 0; i < selectedSlide.Shapes.Count; i++)
				{
					PowerPointShape shape = selectedSlide.Shapes[i + 1];
					if (shape.HasTextFrame && (shape.HasText) && (shape.HasBullet))
					{
						String shapeText = shape.getText();
						shapeText = shapeText.Replace(";", ",");
						shapeText = shapeText.Replace("\r\n", ";");
						shapeText = shapeText.Replace("\r", ";");
						if (shapeText.EndsWith(";"))
						{
							shapeText = shapeText.Substring(0, shapeText.Length - 1);
						}

						if (txt.Equals(shapeText))
						{	
								return shape;
						}
					}

				}
			}
			return null;
		}


		/// <summary>
		/// Deletes the matching answer shape and reports whether one was found.
		/// </summary>
		private Boolean deleteCurrentAnswers(PowerPointSlide selectedSlide, String[] answerList)
		{
			PowerPointShape shape = getCurrentShapeAnswers(selectedSlide,answerList);
            if (shape != null)
			{
				shape.Delete();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stores in copyList the names pptMgr returns for the shapes it copied, provided a shown
		/// or current slide exists.
		/// </summary>
		private void DynamicCopy()
		{
			PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

			if (selectedSlide == null)
			{
				selectedSlide = pptMgr.GetCurrentSlide();
			}

			if (selectedSlide != null)
			{
				copyList = pptMgr.CopySelectedShapeInThePresentation();
				
			}


		}


		/// <summary>
		/// Appends copyList to the slide's dynamic-element tag and returns true. It returns false
		/// without storing when any entry contains '&amp;', which is the separator in that tag.
		/// </summary>
		private Boolean DynamicPaste()
		{
			PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

			if (selectedSlide == null)
			{
				selectedSlide = pptMgr.GetCurrentSlide();
			}

			if (selectedSlide != null)
			{
				if (copyList != null)
				{
					for (int i = 0; i < copyList.Length; i++)
					{
						if (copyList[i].Contains("&"))
						{
							return false;
						}
					}
					
					StoreDynamicElements(selectedSlide);
				}

			}

			return true;
		}

		/// <summary>
		/// Clears the stored list on the slide; the shapes themselves stay.
		/// </summary>
		private void DynamicDelete()
		{
			PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

			if (selectedSlide == null)
			{
				selectedSlide = pptMgr.GetCurrentSlide();
			}

			if (selectedSlide != null)
			{

				selectedSlide.Tags[DYNAMICELEMENTSLIST] = "";
				

			}



		}


		/// <summary>
		/// Joins copyList with '&amp;' and appends it to the existing tag value, so stored
		/// "a&amp;b" plus copied ["c","d"] becomes "a&amp;b&amp;c&amp;d".
		/// </summary>
		private void StoreDynamicElements(PowerPointSlide selectedSlide)
		{
			if (copyList != null)
			{
				StringBuilder strBuilder = new StringBuilder();

				for (int i = 0; i < copyList.Length; i++)
				{
					if (i != 0)
					{
						strBuilder.Append("&");
					}
					strBuilder.Append(copyList[i]);

				}

				String toSave = strBuilder.ToString();

				String currDynTab = selectedSlide.Tags[DYNAMICELEMENTSLIST];

				if (!currDynTab.Equals(""))
				{
					toSave = currDynTab + "&" + toSave;
				}


				selectedSlide.Tags.Add(DYNAMICELEMENTSLIST, toSave);

			}
		}

		/// <summary>
		/// Loads the slide's '&amp;'-separated list into copyList. It stays null when the tag is
		/// empty or reading it fails. Either way, any list from DynamicCopy is replaced.
		/// </summary>
		private void GetDynamicElements(PowerPointSlide selectedSlide)
	    {

			copyList = null;

			try
			{
				String toSave = selectedSlide.Tags[DYNAMICELEMENTSLIST];

				if (!toSave.Equals(""))
				{
					String[] tab = toSave.Split(new Char[] { '&' });

					if (tab.Length > 0 )
					{
						copyList = tab;
					}
				}



			}
			catch (Exception)
			{
			}
		}

		
		/// <summary>
		/// Reads the stored list of the shown or current slide and hands it to pptMgr to paste,
		/// passing show along.
		/// </summary>
		private void DisplayDynamicElements(Boolean show)
		{
			PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

			if (selectedSlide == null)
			{
				selectedSlide = pptMgr.GetCurrentSlide();
			}

			if (selectedSlide != null)
			{
				GetDynamicElements(selectedSlide);


				if (copyList != null)
				{
					pptMgr.PasteSelectedShapeInThePresentation(copyList, show);
				}
			}
		}

		/// <summary>
		/// Reads the slide's stored list and has pptMgr delete those shapes; the tag itself is left
		/// as it is.
		/// </summary>
		private void ResetDynamicElements(PowerPointSlide selectedSlide)
		{
			if (selectedSlide != null)
			{
				GetDynamicElements(selectedSlide);


				if (copyList != null)
				{
					pptMgr.DeleteSelectedShapeInThePresentation(copyList);
				}
			}
		}


		/// <summary>
		/// Adds a counter of type code to the current slide after deleting any existing counter of
		/// that kind. "Num" and "HBar" also record the type in the slide's COUNTERTYPETAG. The
		/// "NumHard" and "NumByopad" variants differ only in the shape name, number and color
		/// passed. Unknown codes return false, and so do exceptions.
		/// </summary>
		public Boolean addCounter(String code, Int32 max)
		{
			try
			{
				PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();

				Boolean res = false;

				switch (code)
				{
					case "Num":
						{
							deleteShape(RendererShapeName.COUNTER, -1);
							res = addNumericCounter(selectedSlide);

						    if (selectedSlide != null)
						    {
						        selectedSlide.Tags.Add(COUNTERTYPETAG, code);
						    }
						    break;
						}
					case "HBar":
					{
						deleteShape(RendererShapeName.COUNTER, -1);
						res = addHorProgressBarCounter(selectedSlide, max);
						if (selectedSlide != null)
						{
							selectedSlide.Tags.Add(COUNTERTYPETAG, code);
						}
						break;
					}
						
					case "NumHard":
						{
							deleteShape(RendererShapeName.HARDWARECOUNTER, -1);
							res = addSpecialNumericCounter(selectedSlide, hardwareCounterName,500, BLUECOLOR);
	   					    break;
						}
					case "NumByopad":
						{
							deleteShape(RendererShapeName.BYOPADCOUNTER, -1);
							res = addSpecialNumericCounter(selectedSlide, byopadCounterName,530, REDCOLOR);
							break;
						}



				}

				return res;

			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Add Counter Problem : " + e.Message);
				return false;
			}

		}

		/// <summary>
		/// Updates the three counters on the shown or current slide. The main counter shows
		/// hardware + byopad and is reset when that sum is negative, while each special counter is
		/// reset only when its own value is exactly -1. With hardware 5 and byopad -1, the main
		/// counter shows 4, the hardware counter shows 5 and the byopad counter is reset. Returns
		/// true even when no counter exists.
		/// </summary>
		public Boolean setCounter(Int32 hardware, Int32 byopad)
		{
			System.Diagnostics.Trace.WriteLine("Set Counter");
			try
			{
				Int32 count = hardware + byopad;

				PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

				if (selectedSlide == null)
				{
					selectedSlide = pptMgr.GetCurrentSlide();
				}

				if (selectedSlide != null)
				{
					PowerPointShape counter = null;

					try
					{
						counter = selectedSlide.Shapes[counterName];
					}
					catch (Exception)
					{
					   


					}

					if (counter != null)
					{

						if (count < 0)
						{
							resetCounter(selectedSlide, counter);
						}
						else
						{
							updateCounter(selectedSlide, counter, count);
						}
					}

					counter = null;
					try
					{
						counter = selectedSlide.Shapes[hardwareCounterName];
					}
					catch (Exception)
					{



					}
					if (counter != null)
					{

						if (hardware == -1)
						{
							resetSpecialCounter(selectedSlide, counter);
						}
						else
						{
							updateSpecialCounter(selectedSlide, counter, hardware);
						}
					}

					
					counter = null;
					try
					{
						counter = selectedSlide.Shapes[byopadCounterName];
					}
					catch (Exception)
					{



					}
					if (counter != null)
					{

						if (byopad == -1)
						{
							resetSpecialCounter(selectedSlide, counter);
						}
						else
						{
							updateSpecialCounter(selectedSlide, counter, byopad);
						}
					}





				}



				return true;


			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Set Counter Problem : " + e.Message);
				return false;
			}
		}


		/// <summary>
		/// Shows or hides the main, hardware and byopad counters on the shown or current slide;
		/// failures are only logged.
		/// </summary>
		private void setCounterVisible(Boolean visible)
		{
			try
			{
				PowerPointSlide selectedSlide = pptMgr.GetShowSlide();

				if (selectedSlide == null)
				{
					selectedSlide = pptMgr.GetCurrentSlide();
				}

				if (selectedSlide == null) return;
				PowerPointShape counter = null;

				counter = selectedSlide.GetShape(counterName);

				if (counter != null)
				{

					counter.Visible = visible;

				}
				counter = selectedSlide.GetShape(hardwareCounterName);

				if (counter != null)
				{

					counter.Visible = visible;

				}
				counter = selectedSlide.GetShape(byopadCounterName);

				if (counter != null)
				{

					counter.Visible = visible;

				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.WriteLine("Set Counter Visible Problem : " + e.Message);
			}
		}

		/// <summary>
		/// Displays count. A "000" counter gets the number as text; a progress bar shrinks from its
		/// start width as count approaches max.
		/// </summary>
		private Boolean updateCounter(PowerPointSlide selectedSlide, PowerPointShape counter, Int32 count)
		{

			Int32 max = getMaxCounterInfo(selectedSlide);

			if (counter.Tags[INTERNALCOUNTERTYPETAG].Equals("000"))
			{
				String s = Convert.ToString(count);
				counter.setText(s, -1, true);
			}
			else if (counter.Tags[INTERNALCOUNTERTYPETAG].Equals("LeftRightHorProgressBar"))
			{
				Single value = (Single) Convert.ToDouble(counter.Tags[INTERNALCOUNTERSTARTWIDTHTAG]);
				// A value of -1 marks the start width as not yet recorded, so the first update
				// saves the current width and later updates reuse it.
				if (value == -1)
				{
					counter.Tags.Add(INTERNALCOUNTERSTARTWIDTHTAG, Convert.ToString(counter.Width));
					value = counter.Width;
				}




				Int32 newWidth = 1;
				
				
			        
				if (max > 0)
				{
					// Integer arithmetic, evaluated left to right: start width 300, max 50 and
					// count 10 give 300 * 40 / 50 = 240. With a max of 0 or less, the width stays
					// 1.
					newWidth = ((Int32)value) * (max - count) / max;

				
				}

				counter.Width = newWidth;

			}


			return true;
		}


		/// <summary>
		/// Writes count as the special counter's text.
		/// </summary>
		private Boolean updateSpecialCounter(
			PowerPointSlide selectedSlide,
			PowerPointShape counter, 
			Int32 count)
		{

			Int32 max = getMaxCounterInfo(selectedSlide);

			String s = Convert.ToString(count);
			counter.setText(s, -1, true);

			return true;
		}


		/// <summary>
		/// Returns a counter to its starting state: "000" text, or the recorded start width with
		/// the tag set back to -1 so the next update records it afresh. Then all counters are made
		/// visible.
		/// </summary>
		private Boolean resetCounter(PowerPointSlide selectedSlide, PowerPointShape counter)
		{
			if (counter.Tags[INTERNALCOUNTERTYPETAG].Equals("000"))
			{
				counter.setText("000", -1, true);
			}
			else if (counter.Tags[INTERNALCOUNTERTYPETAG].Equals("LeftRightHorProgressBar"))
			{
				Single value = (Single)Convert.ToDouble(counter.Tags[INTERNALCOUNTERSTARTWIDTHTAG]);

				if (value != -1)
				{
					counter.Width = value;
					
				}
				counter.Tags.Add(INTERNALCOUNTERSTARTWIDTHTAG, "-1");
			}

			setCounterVisible(true);


			return true;
		}

		/// <summary>
		/// Resets a special counter's text to "000".
		/// </summary>
		private Boolean resetSpecialCounter(PowerPointSlide selectedSlide, PowerPointShape counter)
		{

			
				counter.setText("000", -1, true);

			

			return true;
		}

		/// <summary>
		/// Creates the main numeric counter textbox at a fixed position and size, showing "000" and
		/// tagged with type "000" and max "0". Returns false without changes when a shape named
		/// counterName already exists.
		/// </summary>
		private Boolean addNumericCounter(PowerPointSlide selectedSlide)
		{
			PowerPointShape counter = null;

			try
			{
				counter = selectedSlide.Shapes[counterName];
			}
			catch (Exception)
			{



			}

			if (counter != null) return false;

			counter = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(
				620f, 500f, 60f, 20f);
			counter.setText("000", counterSize, true);
			counter.Name = counterName;
			counter.Tags.Add(INTERNALCOUNTERTYPETAG, "000");
			counter.Tags.Add(INTERNALCOUNTERMAXTAG, "0");

			return true;

		}
	}
}
