/*
 * Fills and refreshes vote-result charts on slides, mainly the chart shape named "MSGraph". The
 * create methods insert a slide from a template, add a chart, clear its datasheet and seed
 * placeholder values. The update methods read the slide's type tag and CURRENTBARVALUETYPETAG to
 * choose the datasheet cells and to decide whether a value is stored raw or as a fraction. They
 * then apply data labels and call UpdateChart. The types QAMSHGraph, MultiPrioHGraph,
 * MultiRatingHGraph and DemoGraphH use mirrored row and column order throughout. setGraphColor and
 * resetGraphColor share the "OldColor" and "OldColorRightAnsNum" shape tags to remember and
 * restore one series' color.
 */
using System;
    using System.Diagnostics;
using System.Runtime.InteropServices;
using PowerPointMgrInterface;
using JaldaDex;

namespace PowerPointRenderer
{
	public partial class PowerPointCtl
	{
        /// <summary>
        /// Writes one answer's result into the "MSGraph" datasheet and returns false if the shape
        /// or datasheet is missing. Data labels and the chart refresh happen only on the call whose
        /// answerNum equals getAnswerNumber(), so a full update needs one call per answer, ending
        /// with the last answer.
        /// </summary>
        private bool updateSlideMSGraph(PowerPointSlide selectedSlide, int answerNum, double voteNumber, int numberOfVoter, int voteMaxValue, object[] criteria, int criteriaNumber)
		{
            Trace.WriteLine("updateSlideMSGraph ");
            String type;
            type = selectedSlide.Tags[SLIDETYPETAG];
            // Clamping to 1 keeps the percent division below from dividing by zero when nobody
            // voted.
            if (numberOfVoter < 1)
            {
                numberOfVoter = 1;
            }
			PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
            Trace.WriteLine("updateSlideMSGraph " + shape);
            if (shape == null)
			{
				return false;
			}
            ChartDataSheet dataSheet;
			dataSheet = shape.getDataSheet();
			
			if (dataSheet == null)
			{
				return false;
			}
            double percent = 0.0;
            // A voteNumber of -1 means the answer has no result. It is carried as a percent of -1
            // so the branches below blank the cells instead of writing a number.
            if (voteNumber == -1)
            {
                percent = -1;
            }
            else if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
            {
                double percentNumber = 0;
                // Example: 7 votes out of 20 voters gives 35.0, which getRoundedPercent then
                // rounds; the value is later stored as 0.35.
                percentNumber = (double)(voteNumber * 100) / (double)numberOfVoter;
                percent = getRoundedPercent(percentNumber);
            }
            else
            {
                percent = voteNumber;
            }
		
			// An MTMBarGraph slide has only two columns, and createSlideMTMBarGraph labels its
			// second answer "3. False", so answer 3 is written to column 2.
			if (type.Equals ("MTMBarGraph") && answerNum == 3)
			{
				answerNum=2;
			}
			int maxAnswer = this.getAnswerNumber();
			
			// With criteria, each criterion gets its own datasheet row, and its label is written
			// into column 1.
			if (criteria != null && criteriaNumber > 0)
			{
				// Horizontal types mirror both axes. Criterion k of n goes to row 2+n-k, and
				// answer a of m goes to column m-a+2. Example: with 3 criteria and 4 answers,
				// criterion 1 and answer 1 land in cell (4,5).
				if (type.Equals("QAMSHGraph") || type.Equals ("MultiPrioHGraph") || type.Equals("MultiRatingHGraph") || type.Equals ("DemoGraphH"))
				{
					dataSheet.Cells[2+criteria.Length-criteriaNumber, 1] = criteria[criteriaNumber-1];
					if (percent == -1)
					{
						dataSheet.Cells[2+criteria.Length-criteriaNumber,maxAnswer-answerNum+2]="";
					}
					else if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
					{
						// Percent mode stores the fraction, so 35 becomes 0.35. The number of
						// label decimals comes later from getPercentageDecimalNumber.
						dataSheet.Cells[2+criteria.Length-criteriaNumber,maxAnswer-answerNum+2] = percent/100;
					}
					else
					{
						dataSheet.Cells[2+criteria.Length-criteriaNumber,maxAnswer-answerNum+2] = percent;
					}
				}
				else
				{
					// Other types use the indexes directly: criterion 2 and answer 3 land in cell
					// (3,4).
					dataSheet.Cells[2+criteriaNumber-1, 1] = criteria[criteriaNumber-1];
					if (percent == -1)
					{
						dataSheet.Cells[2+criteriaNumber-1,answerNum+1]="";
					}
					else if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
					{
						dataSheet.Cells[2+criteriaNumber-1,answerNum+1]=percent/100;
					}
					else
					{
						dataSheet.Cells[2+criteriaNumber-1,answerNum+1]=percent;
					}
				}
			}
			else if (type.Equals("QAMSHGraph") || type.Equals ("MultiPrioHGraph") || type.Equals ("MultiRatingHGraph") || type.Equals ("DemoGraphH"))
			{
				// Without criteria, row 2 is the only data row, and answer a of m goes to column
				// m-a+2.
				if (percent == -1)
				{
					// With no result, both the header cell in row 1 and the value in row 2 are
					// cleared for this answer's column.
					dataSheet.Cells[1,maxAnswer-answerNum+2]= null;
					dataSheet.Cells[2,maxAnswer-answerNum+2]= null;
				}
				else if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
				{
					dataSheet.Cells[2,maxAnswer-answerNum+2] = percent/100;
				}
				else 
				{
					dataSheet.Cells[2,maxAnswer-answerNum+2] = percent;
				}
			}
			else
			{
				// Unmirrored layout: answer a goes to column a+1, so answer 1 uses column 2.
				if (percent == -1)
				{
					dataSheet.Cells[1,answerNum+1]= null;
					dataSheet.Cells[2,answerNum+1]= null;
				}
				else if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
				{
					dataSheet.Cells[2,answerNum+1] = percent/100;
				}
				else 
				{
					dataSheet.Cells[2,answerNum+1] = percent;
				}
			}

			// If it is the last answer
			if (maxAnswer == answerNum)
			{
                Trace.WriteLine("updateSlideMSGraph BARVALUETYPETAG" + selectedSlide.Tags[CURRENTBARVALUETYPETAG]);
                // Only percent mode passes the decimal count from getPercentageDecimalNumber;
                // number mode passes 0.
                if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals ("Percent"))
                {
                    shape.ApplyDataLabel(true, maxAnswer, 1, getPercentageDecimalNumber(selectedSlide), false, false);
                    // For QAMSVGraphDemoComp, the same ApplyDataLabel call is made a second time
                    // in a row.
                    if (type.Equals("QAMSVGraphDemoComp"))
                    {
                        Trace.WriteLine("Test second pass");
                        shape.ApplyDataLabel(true, maxAnswer, 1, getPercentageDecimalNumber(selectedSlide), false, false);
                    }
				}
				else
				{
                    shape.ApplyDataLabel(false, maxAnswer, 1, 0, false, false);
				}
				shape.UpdateChart();

				dataSheet = null;
				shape = null;
			}
			return true;
		}
		
        /// <summary>
        /// Returns true without doing anything unless specialForceUpdate is set. Otherwise it
        /// copies the configured BARVALUETYPETAG into CURRENTBARVALUETYPETAG, which the update
        /// methods read, and refills row 2 with placeholder values. It always returns true.
        /// </summary>
        private bool resetSlideMSGraph(PowerPointSlide selectedSlide)
		{
            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph In " + this.specialForceUpdate);
            if (!this.specialForceUpdate)
            {
                return true;
            }
            
			String type;
			type = selectedSlide.Tags[SLIDETYPETAG];

			// There is no null check here, so the slide must hold an "MSGraph" shape. The shape
			// and datasheet are fetched more than once with traces in between, and only the last
			// fetched pair is used below.
			PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
            ChartDataSheet dataSheet = shape.getDataSheet();
            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph cell? " + dataSheet.GetValue(1, 3));
            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph cell? " + dataSheet.GetValue(1, 3));
            dataSheet = shape.getDataSheet();
            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph test ? " + dataSheet.GetValue(1, 3));
            shape = selectedSlide.Shapes["MSGraph"];
            dataSheet = shape.getDataSheet();
            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph test ? " + dataSheet.GetValue(1, 3));

            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph BARVALUETYPETAG" + selectedSlide.Tags[CURRENTBARVALUETYPETAG]);
            // A tag value of "Percent" selects percent mode; any other value becomes "Number".
            if (selectedSlide.Tags[BARVALUETYPETAG].Equals("Percent"))
            {
                selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
            }
            else
            {
                selectedSlide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
            }

			int answerTag = this.getAnswerNumber();
			if (type.Equals("QAMSHGraph") || type.Equals ("MultiPrioHGraph") || type.Equals ("MultiRatingHGraph") || type.Equals ("DemoGraphH"))
			{
				for (int stop = 0; stop < answerTag; stop++)
				{
					if (selectedSlide.Tags[BARVALUETYPETAG].Equals("Percent"))
					{
						// 100/answerTag is integer division done before dividing by 100F. With 3
						// answers this gives 33 and then 0.33 in every column; with 4 answers it
						// gives 0.25.
						dataSheet.Cells[2,answerTag-stop+1] = 100/answerTag/100F;
					}
					else
					{
						// Number placeholders rise by 50 per step. stop 0 writes 50 into column
						// answerTag+1, which is answer 1's column under the mirrored layout used
						// by updateSlideMSGraph.
						dataSheet.Cells[2,answerTag-stop+1] = (stop+1)*50;
					}
				}
			}
			else
			{
				for (int stop = 0; stop < answerTag; stop++)
				{
					if (selectedSlide.Tags[BARVALUETYPETAG].Equals("Percent"))
					{
						// Unmirrored layout: answer stop+1 sits in column stop+2, so the values
						// run 50, 100, 150 from left to right.
						dataSheet.Cells[2,stop+2] = 100/answerTag/100F;
					}
					else
					{
						dataSheet.Cells[2,stop+2] = (stop+1)*50;
					}
				}
			}

            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph cell? " + dataSheet.Cells[1, 3].ToString());
            shape.UpdateChart();
            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph Out");
            System.Diagnostics.Trace.WriteLine("resetSlideMSGraph cell? " + dataSheet.Cells[1, 3].ToString());
            return true;
		}

        /// <summary>
        /// Uses the slide in the running show, falling back to the current slide. It empties the
        /// whole "MSGraph" datasheet and refreshes the chart. It returns quietly when there is no
        /// slide or no chart shape.
        /// </summary>
        public void ForceNewChart()
        {
            Trace.WriteLine ("!! ForceNewChart");
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null)
            {
                return;
            }
            String type;
            type = selectedSlide.Tags[SLIDETYPETAG];

            PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
            if (shape == null)
            {
                return;
            }
            ChartDataSheet dataSheet = shape.getDataSheet();
            dataSheet.Clear();

            shape.UpdateChart();
 
        }
        /// <summary>
        /// Inserts a slide from the template and adds a stacked bar chart named
        /// "MSStackedBarGraph", a name the "MSGraph" methods here do not look up. Each answer is
        /// stored in an "AnswerN" slide tag, and an N-by-N grid of sample values is filled. It
        /// returns false only when insertSlide yields no slide.
        /// </summary>
        private bool createMSStackedBarGraph(String code, String[] answers, string template)
        {
            // insertSlide 
            
            PowerPointSlide slide; 
            slide = this.insertSlide(template); 
            if (slide == null)
            {
                return false;
            }
            
            PowerPointShape questionShape = null;
            questionShape = slide.Shapes.AddChart(100,100,500,300);
			questionShape.Name = "MSStackedBarGraph";
			
			questionShape.SetChartType(ShapeChartType.ChartTypeStackedBarClustered);
			questionShape.SetLegendPosition(ShapeLegendPosition.LegendPositionRight);

            ChartDataSheet dataSheet;
			
			dataSheet = questionShape.getDataSheet();
			
			dataSheet.Clear();
			
			for (int i = 0; i < answers.Length; i++)
			{
                slide.Tags.Add("Answer" + (i + 1), answers[i]);
                // Row 1 holds the answer numbers and column 1 the "k- Choice" labels. Cell
                // (i+2,j+2) gets (j+1)*5+i. Example: with 3 answers, row 2 is 5,10,15 and row 3 is
                // 6,11,16.
                dataSheet.Cells[1, i + 2] = i + 1;
                dataSheet.Cells[i + 2, 1] = (i + 1) + "- Choice";
				for (int j = 0; j < answers.Length; j++)
				{
					dataSheet.Cells[i+2,j+2] = (j+1)*5+i;
				}
			}
			
			questionShape.UpdateChart();

            // The SHOWVISIBLE tag and the animation settings are applied only after the chart has
            // been filled and refreshed.
            questionShape.Tags.Add(SHOWVISIBLE, TAGTRUE);           

			this.addAnimationSettings(slide,questionShape,1);
			return true;
        }
        private bool createMSPrioStackedBarGraph(String code, int digits, String[] answers, string template)
        {
            // insertSlide 

            PowerPointSlide slide;
            slide = this.insertSlide(template);
            if (slide == null)
            {
                return false;
            }

            PowerPointShape questionShape = null;
            questionShape = slide.Shapes.AddChart(100, 100, 500, 300);
            questionShape.Name = "MSStackedBarGraph";

            questionShape.SetChartType(ShapeChartType.ChartTypeStackedBarClustered);
            questionShape.SetLegendPosition(ShapeLegendPosition.LegendPositionRight);

            ChartDataSheet dataSheet;
            dataSheet = questionShape.getDataSheet();
            
            dataSheet.Clear();

            // A digits value of 999 is treated as a single priority row.
            if (digits == 999)
            {
                digits = 1;
            }

            for (int i = 0; i < answers.Length; i++)
            {
                slide.Tags.Add("Answer" + (i + 1), answers[i]);
                dataSheet.Cells[1, i + 2] = i + 1;
                for (int j = 0; j < digits; j++)
                {
                    // Row labels "Prio1".."PrioK" are rewritten with the same text on every outer
                    // pass. The value in cell (j+2,i+2) is (j+1)*5+i, so Prio2 of answer 3 is 12.
                    dataSheet.Cells[j + 2, 1] = "Prio" + (j + 1);
                    dataSheet.Cells[j + 2, i + 2] = (j + 1) * 5 + i;
                }
            }

            questionShape.UpdateChart();

			questionShape.Tags.Add(SHOWVISIBLE, TAGTRUE);   

            this.addAnimationSettings(slide, questionShape,1);
            return true;
        }
        /// <summary>
        /// Adds a title textbox and a bar chart named "MSGraph" with one column per list entry. Row
        /// 1 holds the entry text and row 2 holds the placeholders 50, 100, 150 and so on.
        /// ANSWERNUMBERTAG records the list length.
        /// </summary>
        private bool createListProcessingSlideHitGraph(String quest, String[] list, string template)
        {
			// insertSlide 
			
			PowerPointSlide slide; 
			slide = this.insertSlide(template); 
			if (slide == null)
			{
				return false;
			}
			
			PowerPointShape shape = null;
			
			shape = slide.Shapes.AddTextboxTextOrientationHorizontal(100,60,600,45);

			shape.setText (quest, 36, true);
		
            PowerPointShape questionShape = null;
            questionShape = slide.Shapes.AddChart(100, 100, 500, 400);
			questionShape.Name = "MSGraph";
			
			questionShape.SetChartType(ShapeChartType.ChartTypeBarClustered);

			
			ChartDataSheet dataSheet;
			
			dataSheet = questionShape.getDataSheet();
			
			dataSheet.Clear();
			
			for (int i = 0; i < list.Length; i++)
			{
				dataSheet.Cells[1, i+2] = list[i];
				dataSheet.Cells[2,i+2] = (i+1)*50;
			}
			
	
            slide.Tags.Add(ANSWERNUMBERTAG, System.Convert.ToString(list.Length));
			
			questionShape.UpdateChart();

			return true;

        }

        /// <summary>
        /// Writes one score per keypad into row 2, column i+2, so scores needs at least as many
        /// entries as keypads. The shape is used without a null check. It always returns true.
        /// </summary>
        private bool updateSlideListProcGraph(PowerPointSlide selectedSlide, String[] keypads,
            double[] scores, int voteNumber, int voteMaxValue)
		{
			PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
			
            ChartDataSheet dataSheet;
			
			dataSheet = shape.getDataSheet();
            System.Diagnostics.Trace.WriteLine("keypads " + keypads.Length);
            System.Diagnostics.Trace.WriteLine("add BARVALUETYPETAG" + selectedSlide.Tags[CURRENTBARVALUETYPETAG]);
            if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
            {
                // Percent mode divides each score by voteMaxValue, with 0 replaced by 1. Example:
                // a score of 3 with voteMaxValue 4 is stored as 0.75.
                if (voteMaxValue == 0)
                {
                    voteMaxValue = 1;
                }
			    for (int i = 0; i < keypads.Length; i++)
			    {
                    System.Diagnostics.Trace.WriteLine("test " + scores[i] / voteMaxValue);
				    dataSheet.Cells[2,i+2] = scores[i] / voteMaxValue;
			    }
			
                shape.ApplyDataLabel(true, keypads.Length, 1, getPercentageDecimalNumber(selectedSlide), true, true);
            }
            else
            {
                for (int i = 0; i < keypads.Length; i++)
			    {
				    dataSheet.Cells[2,i+2] = scores[i];
			    }
                shape.ApplyDataLabel(false, keypads.Length, 1, 0, true, true);
            }
			return true;
		}

        /// <summary>
        /// Restores the series color that setGraphColor saved. Any failure, including a slide
        /// without an "MSGraph" shape, is only traced.
        /// </summary>
        private void resetGraphColor(PowerPointSlide selectedSlide)
        {
            try
            {
                PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
                int color = -1;
                int ansNum = -1;
                try
                {
                    // A failed parse inside this inner try leaves color at -1, so only the tag
                    // delete and the refresh below run.
                    if (!String.IsNullOrEmpty(shape.Tags["OldColor"]))
                    {
                        color = System.Convert.ToInt32(shape.Tags["OldColor"]);
                        // Both tags are written together by setGraphColor. The answer number is
                        // the unmirrored one, so it is mirrored again here for QAMSHGraph.
                        ansNum = System.Convert.ToInt32(shape.Tags["OldColorRightAnsNum"]);
                        // The saved answer number is the unmirrored one, so it is mirrored again
                        // for QAMSHGraph: with 4 answers, answer 1 maps to series 4.
                        if (selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph"))
                        {
                            ansNum = getAnswerNumber() + 1 - ansNum;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // "OldColor" is deleted even when no color was restored, so the next setGraphColor
                // saves a fresh original color.
                shape.Tags.Delete("OldColor");
                if (color >= 0)
                {
                    shape.SetGraphColor(ansNum, color);
                }
                shape.UpdateChart();
            }
            catch (Exception e)
            {
                Trace.WriteLine("resetGraphColor error " + e.Message);
            }
        }
        /// <summary>
        /// Recolors the series of answer rightAnsNum, mirrored for QAMSHGraph like in
        /// resetGraphColor. A color of 0 or more saves the series' current color first; a negative
        /// color restores and deletes the saved one. Errors are only traced.
        /// </summary>
        private void setGraphColor(PowerPointSlide selectedSlide, int rightAnsNum, int color)
        {
            Trace.WriteLine("setGraphColor " + rightAnsNum + "," + color);

            try
            {
                PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
                int ansNum = rightAnsNum;
                if (selectedSlide.Tags[SLIDETYPETAG].Equals("QAMSHGraph"))
                {
                    ansNum = getAnswerNumber() + 1 - rightAnsNum;
                }
                if (shape != null)
                {
                    if (color >= 0)
                    {
                        // The original is saved only when no "OldColor" is stored yet. A second
                        // highlight before a reset therefore keeps the first original color rather
                        // than the earlier highlight color.
                        if (String.IsNullOrEmpty(shape.Tags["OldColor"]))
                        {
                            shape.Tags.Add("OldColor", System.Convert.ToString(shape.GetGraphColor(ansNum)));
                            shape.Tags.Add("OldColorRightAnsNum", System.Convert.ToString (rightAnsNum));
                            Trace.WriteLine(shape.Tags["OldColor"]);
                        }
                    }
                    else if (!String.IsNullOrEmpty(shape.Tags["OldColor"]))
                    {
                        Trace.WriteLine (shape.Tags["OldColor"]);
                        color = System.Convert.ToInt32(shape.Tags["OldColor"]);
                        shape.Tags.Delete("OldColor");                       
                        Trace.WriteLine ("Delete" +shape.Tags["OldColor"]);
                    }
                    if (color >= 0)
                    {
                        shape.SetGraphColor(ansNum, color);
                    }
                    shape.UpdateChart();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("setGraphColor error " + e.Message);
            }
        }
        /// <summary>
        /// Builds a two-answer true/false slide: a question textbox, two answer textboxes,
        /// ANSWERNUMBERTAG set to 2, a legend-less column chart "MSGraph" and a vote button. It
        /// records this.barValue in both BARVALUETYPETAG and CURRENTBARVALUETYPETAG, so the update
        /// and reset methods start in the same mode.
        /// </summary>
        private bool createSlideMTMBarGraph(String quest, String[] answers, string template)
        {
			// insertSlide 
			
			PowerPointSlide slide; 
			slide = this.insertSlide(template); 
			if (slide == null)
			{
				return false;
			}
			
			PowerPointShape shape = null;
			
			shape = slide.Shapes.AddTextboxTextOrientationHorizontal(60,20,600,100);
			shape.setText (quest, 18, true);
			shape.setTextAlignCenter ();
			shape.Name = QUESTIONTAG;
				
			shape = slide.Shapes.AddTextboxTextOrientationHorizontal(50,150,200,50);
			shape.setText ("1. True", 36, true);
			shape.Name = ANSWERTAG+"1";
	
			shape = slide.Shapes.AddTextboxTextOrientationHorizontal(50,200,200,50);
			shape.setText ("3. False", 36, true);
			shape.Name = ANSWERTAG+"2";
	
			slide.Tags.Add(ANSWERNUMBERTAG, System.Convert.ToString(2));
		
            PowerPointShape questionShape = null;
            questionShape = slide.Shapes.AddChart(300, 150, 350, 350);
            questionShape.Name = "MSGraph";
			
            questionShape.SetChartType(ShapeChartType.ChartTypeColumnClustered);
            questionShape.DeleteLegend();
            
			questionShape.SetDefaultChart();
			
			if (this.barValue == RendererBarValueType.Percent)
			{
				slide.Tags.Add(BARVALUETYPETAG, "Percent");
                slide.Tags.Add(CURRENTBARVALUETYPETAG, "Percent");
			}
			else
			{
                slide.Tags.Add(BARVALUETYPETAG, "Number");
				slide.Tags.Add(CURRENTBARVALUETYPETAG, "Number");
			}

            ChartDataSheet dataSheet;
			
			dataSheet = questionShape.getDataSheet();
			
			dataSheet.Clear();
			
			for (int i = 0; i < 2; i++)
			{
                slide.Tags.Add("Answer"+(i+1),System.Convert.ToString (i+1));
				dataSheet.Cells[1, i+2] = i+1;
				// The placeholders are 10 and 20 in percent mode and 50 and 100 otherwise; series
				// 1 is then colored green and series 2 red.
				if (this.barValue == RendererBarValueType.Percent)
				{
					dataSheet.Cells[2,i+2] = (i+1)*10;
				}
				else
				{
					dataSheet.Cells[2,i+2] = (i+1)*50;
				}
			}
			
			questionShape.SetGraphColor(1, this.GREENCOLOR);
			questionShape.SetGraphColor(2, this.REDCOLOR);
			questionShape.UpdateChart();
			
			this.createEdiVoteButton (slide);
			return true;
        }

        /// <summary>
        /// Writes a whole scores matrix at once, with dimension 0 as rows and dimension 1 as
        /// columns. In percent mode each row is scaled by its own total, with a total of 0 replaced
        /// by 1. Example: the row [1,3] becomes 25 and 75, stored as 0.25 and 0.75. Returns false
        /// if the shape or datasheet is missing.
        /// </summary>
        private bool updateSlideMSGraphComparison(PowerPointSlide selectedSlide, String[] keypads, 
            double[,] scores, String[] legends)
		{
			String type;
			type = selectedSlide.Tags[SLIDETYPETAG];

			PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
			
			if (shape == null)
			{
				return false;
			}
            ChartDataSheet dataSheet;

			dataSheet = shape.getDataSheet();

			if (dataSheet == null)
			{
				return false;
			}

            double percent = 0.0;

			if (type.Equals("QAMSHGraph") || type.Equals ("MultiPrioHGraph") || type.Equals ("MultiRatingHGraph") || type.Equals ("DemoGraphH"))
			{
				// Horizontal types number their headers in reverse: with 3 columns, column 4 gets
				// 1 and column 2 gets 3. Values go to cell (rows-i+1, cols-j+1), so both axes are
				// mirrored.
				for (int var=0; var < scores.GetLength(1); var++)
				{
					dataSheet.Cells[1,scores.GetLength(1)-var+1] = (var+1);
				}
			
			
				for (int i = 0; i < scores.GetLength(0); i++)
				{
					double total = 0;
					for (int j = 0; j < scores.GetLength(1); j++)
					{
						total += scores[i,j];
					}
					for (int j = 0; j < scores.GetLength(1); j++)
					{
						if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
                        {
							percent = 0;
							if (total == 0)
							{
								total = 1;
							}
							percent = (double)(scores[i,j] * 100) / (double)total;
                            percent = getRoundedPercent(percent);
                            dataSheet.Cells[scores.GetLength(0) - i + 1, scores.GetLength(1) - j + 1] = percent / 100;
							Trace.WriteLine ("updateSlideMSGraphComparison hor % ( " + i +"," +j +") " + dataSheet.Cells[i+2,scores.GetLength(1)-j+1]);
						}
						else 
					    {
						    dataSheet.Cells[scores.GetLength(0)-i+1,scores.GetLength(1)-j+1] = scores[i,j];
						    Trace.WriteLine ("updateSlideMSGraphComparison hor ( " +i +"," +j +") " + dataSheet.Cells[i+2,scores.GetLength(1)-j+1]);
					    }

					}
				}
				Trace.WriteLine("updateSlideMSGraphComparison HAS LEGEND " + shape.HasLegend());
				String legNo1;
				String legNo2;
				// The renderer's LEGENDNOGREEN and LEGENDNORED texts overwrite header cells only
				// when they are non-blank and the chart has a legend. In this mirrored layout,
				// green goes to (1,3) and red to (1,2).
				legNo1 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNOGREEN);
				legNo2 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNORED);
				if (!String.IsNullOrWhiteSpace(legNo1) && shape.HasLegend())
				{
					dataSheet.Cells[1,3] = legNo1;
				}
				if (!String.IsNullOrWhiteSpace(legNo2) && shape.HasLegend())
				{
					dataSheet.Cells[1,2] = legNo2;
				}
			}
			else if (type.Equals("QAMSVGraphDemoComp"))
			{
				
				// Headers come from keypads indexed by column, so keypads needs at least as many
				// entries as scores has columns.
				for (int j = 0; j < scores.GetLength(1); j++)
				{
					dataSheet.Cells[1, j+2] = keypads[j];
				}
			
			
				for (int i = 0; i < scores.GetLength(0); i++)
				{
					double total = 0;
					for (int j = 0; j < scores.GetLength(1); j++)
					{
						total += scores[i,j];
					}
					for (int j = 0; j < scores.GetLength(1); j++)
					{
						if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
                        {
							percent = 0;
							if (total == 0)
							{
								total = 1;
							}
							percent = (double)(scores[i,j] * 100) / (double)total;
                            percent = getRoundedPercent(percent);
                            dataSheet.Cells[i + 2, j + 2] = percent / 100;
						}
						else 
					    {
						    dataSheet.Cells[i+2,j+2] = scores[i,j];
					    }
					}
				}
			
				// When legends is given, it must have an entry for each scores row, because each
				// entry replaces that row's label in column 1.
				if (legends != null && shape.HasLegend())
				{
					Trace.WriteLine("updateSlideMSGraphComparison HAS LEGEND legends.Length " + legends.Length);
					for (int i = 0; i < scores.GetLength(0); i++)
					{
						Trace.WriteLine("updateSlideMSGraphComparison HAS LEGEND old " + dataSheet.Cells[2+i,1]);
						dataSheet.Cells[2+i,1] = legends[i];
					}
				}
				
			}
			else
			{
				Trace.WriteLine("Number of Question " + scores.GetLength(0) + " , choices number " + scores.GetLength(1) );
				// Default layout: headers are 1..n, and values sit unmirrored at cell (i+2, j+2).
				for (int j = 0; j < scores.GetLength(1); j++)
				{
					dataSheet.Cells[1, j+2] = j+1;
				}
			
			
				for (int i = 0; i < scores.GetLength(0); i++)
				{
					double total = 0;
					for (int j = 0; j < scores.GetLength(1); j++)
					{
						total += scores[i,j];
					}
					for (int j = 0; j < scores.GetLength(1); j++)
					{
						if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals("Percent"))
                        {
							percent = 0;
							if (total == 0)
							{
								total = 1;
							}
							percent = (double)(scores[i,j] * 100) / (double)total;
                            percent = getRoundedPercent(percent);
                            dataSheet.Cells[i + 2, j + 2] = percent / 100;
							Trace.WriteLine ("updateSlideMSGraphComparison vertical % ( " + i +"," +j +") " + dataSheet.Cells[scores.GetLength(0)-i+1,j+2]);
						}
						else 
					    {
						    dataSheet.Cells[i+2,j+2] = scores[i,j];
						    Trace.WriteLine ("updateSlideMSGraphComparison vertical( " +i +"," +j +") " + dataSheet.Cells[scores.GetLength(0)-i+1,j+2]);
					    }
					}
				}
				Trace.WriteLine("updateSlideMSGraphComparison HAS LEGEND " + shape.HasLegend());
				String legNo1;
				String legNo2;
				legNo1 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNOGREEN);
				legNo2 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNORED);
				// Here the legend texts replace the row labels of rows 2 and 3 instead of header
				// cells.
				if (!String.IsNullOrWhiteSpace(legNo1) && shape.HasLegend())
				{
					dataSheet.Cells[2,1] = legNo1;
				}
				if (!String.IsNullOrWhiteSpace(legNo2) && shape.HasLegend())
				{
					dataSheet.Cells[3,1] = legNo2;
				}
			}
			Trace.WriteLine("updateSlideMSGraph !!! "+ scores.GetLength(0));
			if (selectedSlide.Tags[CURRENTBARVALUETYPETAG].Equals ("Percent"))
			{
				// The column and row counts passed to ApplyDataLabel come from the scores
				// dimensions.
				shape.ApplyDataLabel(true,scores.GetLength(1),scores.GetLength(0),getPercentageDecimalNumber(selectedSlide),false,false);
			}
			else
			{
				shape.ApplyDataLabel(false,scores.GetLength(1),scores.GetLength(0),0,false,false);
			}
			shape.UpdateChart();
			
			return true;
		}
		/// <summary>
		/// Re-applies only the two legend texts to the show or current slide, at the same cells
		/// updateSlideMSGraphComparison uses, and leaves the data alone. QAMSVGraphDemoComp gets no
		/// legend change but is still refreshed.
		/// </summary>
		private bool updateSlideMSGraphComparisonLegend()
		{
			Trace.WriteLine ("updateSlideMSGraphComparisonLegend()");
			PowerPointSlide selectedSlide; 
			selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null)
            {
                return false;
            }
            
			String type;
			type = selectedSlide.Tags[SLIDETYPETAG];

			PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
			
			if (shape == null)
			{
				return false;
			}
            ChartDataSheet dataSheet;
			
			dataSheet = shape.getDataSheet();

			if (dataSheet == null)
			{
				return false;
			}
			if (type.Equals("QAMSHGraph") || type.Equals ("MultiPrioHGraph") || type.Equals ("MultiRatingHGraph") || type.Equals ("DemoGraphH"))
			{
				String legNo1;
				String legNo2;
				legNo1 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNOGREEN);
				legNo2 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNORED);
				if (!String.IsNullOrWhiteSpace(legNo1) && shape.HasLegend())
				{
					dataSheet.Cells[1,3] = legNo1;
				}
				if (!String.IsNullOrWhiteSpace(legNo2) && shape.HasLegend())
				{
					dataSheet.Cells[1,2] = legNo2;
				}
			}
			else if (!type.Equals("QAMSVGraphDemoComp"))
			{
				Trace.WriteLine("updateSlideMSGraphComparison HAS LEGEND " + shape.HasLegend());
				String legNo1;
				String legNo2;
				legNo1 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNOGREEN);
				legNo2 = ((SolteMexRendererInterface)JaldaDex.Config.getRenderer()).getProperty(RendererProperty.LEGENDNORED);
				if (!String.IsNullOrWhiteSpace(legNo1) && shape.HasLegend())
				{
					dataSheet.Cells[2,1] = legNo1;
				}
				if (!String.IsNullOrWhiteSpace(legNo2) && shape.HasLegend())
				{
					dataSheet.Cells[3,1] = legNo2;
				}
			}
            shape.UpdateChart();
            return true;
		}

		public void Test()
		{
            pptMgr.test();
		}

		/// <summary>
		/// Acts only when pptMgr.Version starts with "12". It moves the shape down one unit and
		/// back, so its position ends unchanged, then refreshes it. It returns true only on that
		/// path; any exception is swallowed and false is returned.
		/// </summary>
		public bool UpdateChart()
		{
            if (this.pptMgr.Version.StartsWith ("12"))
            {
                try
                {
                    PowerPointSlide selectedSlide;
                    selectedSlide = pptMgr.GetShowSlide();
                    if (selectedSlide == null)
                    {
                        selectedSlide = pptMgr.GetCurrentSlide();
                    }
                    PowerPointShape shape = selectedSlide.Shapes["MSGraph"];
                    ChartDataSheet dataSheet = shape.getDataSheet();
                    shape.Top = shape.Top + 1;
                    shape.Top = shape.Top - 1;
                    shape.UpdateChart();
                    Trace.WriteLine("!  !   ! ! !   Special UpdateChart V12");
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
		}

        /// <summary>
        /// Adds a "Result" title textbox before looking for the chart, so the textbox stays on the
        /// slide even when there is no "MSGraph" shape and false is returned.
        /// </summary>
        public bool createBubbleScores()
        {
            PowerPointSlide selectedSlide;
            selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null)
            {
                return false;
            }

            PowerPointShape shape = null;
            shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(60, 20, 600, 100);
            shape.setText("Result", 36, true);
            shape.setTextAlignCenter();

            PowerPointShape questionShape = null;
            questionShape = selectedSlide.Shapes["MSGraph"];
            if (questionShape == null)
            {
                return false;
            }

            ChartDataSheet dataSheet;
            dataSheet = questionShape.getDataSheet();

            if (dataSheet == null)
            {
                return false;
            }

            // Sample bubble data: rows 2 to 4 are labelled "legend 1" to "legend 3", and row i+2
            // holds 5, 10 and 15 times (i+1). Example: row 3 holds 10, 20 and 30.
            for (int i = 0; i < 3; i++)
            {
                dataSheet.Cells[i + 2, 1] = "legend " + (i + 1);
                dataSheet.Cells[i + 2, 2] = ((i + 1) * 5);
                dataSheet.Cells[i + 2, 3] = ((i + 1) * 10);
                dataSheet.Cells[i + 2, 4] = ((i + 1) * 15);
            }
            // The legend is switched on only when it is missing, before the labels, the refresh
            // and the animation settings are applied.
            if (!questionShape.HasLegend())
            {
                questionShape.SetLegend(true);
            }
            Trace.WriteLine("Bubble updateSlideMSGraph !!! ");
            questionShape.ApplyDataLabel(false, 3, 3, 0, false, true);
            questionShape.UpdateChart();

            this.addAnimationSettings(selectedSlide, questionShape, 1);
            return true;
        }
    }
}
