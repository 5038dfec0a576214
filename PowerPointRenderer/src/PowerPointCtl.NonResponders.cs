/*
 * Drives two live audience-response displays on PowerPoint slides: a moment-to-moment feedback
 * view (bar pair or line chart) and a non-responder indicator. For the feedback view, the slide's
 * SLIDETYPETAG value picks the behaviour, and vote results arrive one answer at a time through
 * updateSlideMomentToMoment. Later answers rely on fields set by earlier ones (tempVote1..3,
 * tempVoteGraph), so calls must come in answer order within a round. The line chart keeps a
 * sliding window of points per series in MTMGraphValue or MTMGraphValueMulti, offset by a delta
 * that advances with currentTime. The non-responder indicator is built by addNotRespond, which
 * records its kind in a slide tag and its cell count in shape tags; setNotRespond and the reset
 * code read both back later.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using JaldaDex;
using PowerPointMgrInterface;

namespace PowerPointRenderer
{
    public partial class PowerPointCtl
    {
        /// <summary>
        /// Adds a line-with-markers chart named "MTMGraph" and seeds its data sheet with one
        /// "Feeling" series. The series starts at 0 and has empty points after it. The shared
        /// single-series buffer is reset here too, so an existing curve is discarded whenever the
        /// chart is created.
        /// </summary>
        private bool createSlideMTMGraph(PowerPointSlide selectedSlide, string template)
        {
            PowerPointShape shape = selectedSlide.Shapes.AddChart(100, 100, 500, 300);

            shape.Name = "MTMGraph";
            shape.SetChartType(PowerPointMgrInterface.ShapeChartType._LineMarkers);
            PowerPointMgrInterface.ChartDataSheet sheet = shape.getDataSheet();
            sheet.Clear();
            sheet.Cells[2, 1] = "Feeling";
            if (MTMGraphValue == null)
            {
                MTMGraphValue = new double[MTMGraphSize];
            }
            resetMTMGraphValue(MTMGraphValue);
            for (int i = 0; i < MTMGraphSize; i++)
            {
                // Int32.MinValue, stored as a double, marks an empty slot; it converts exactly, so
                // the == test is reliable, and the slot is written as a blank cell so the chart
                // shows a gap.
                if (MTMGraphValue[i] == Int32.MinValue)
                {
                    sheet.Cells[2, i + 2] = "";
                }
                else
                {
                    sheet.Cells[2, i + 2] = MTMGraphValue[i];
                }
            }
            // Three cells past the data columns (MTMGraphSize+4, +10 and +9) are written with
            // fixed values; resetSlideMTMGraph writes the same cells, so the two must be changed
            // together.
            sheet.Cells[2, MTMGraphSize+2+2] = -1;
            sheet.Cells[2, MTMGraphSize+2+3+5] = 1;
            sheet.Cells[2, MTMGraphSize+2+2+5] = "";

            return true;
        }

        /// <summary>
        /// Puts the first point at 0 and marks every other slot empty. It also zeroes the MTMDelta
        /// field whichever buffer is passed, so per-criterion callers keep their delta in a local
        /// and write it back afterwards.
        /// </summary>
        private void resetMTMGraphValue(double[] value)
        {
            value[0] = 0;
            for (int i = 1; i < MTMGraphSize; i++)
            {
                value[i] = Int32.MinValue;
            }
            MTMDelta = 0;
        }

        /// <summary>
        /// Applies one answer's vote count to the current feedback slide; the slide type tag
        /// selects bar, combined-bar or graph handling, and unknown types or answers do nothing.
        /// Returns true on every path.
        /// </summary>
        private bool updateSlideMomentToMoment(PowerPointSlide selectedSlide, int answerNum, int voteNumber, int numberOfVoter, int voteMaxValue, object[] criteria, int criteriaNumber)
        {
            // Clamping to at least 1 keeps the later divisions defined; the MTM++ branch replaces
            // this value with its own total.
            if (numberOfVoter < 1)
            {
                numberOfVoter = 1;
            }
            // For "MTMBar", answer 1 fills the "Good" bar and answer 3 the "Bad" bar; other
            // answers are ignored.
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTMBar"))
            {
                if (answerNum == 1)
                {
                    updateSlideBar(selectedSlide, "Good", answerNum, voteNumber, numberOfVoter, voteMaxValue);
                }
                else if (answerNum == 3)
                {
                    updateSlideBar(selectedSlide, "Bad", answerNum, voteNumber, numberOfVoter, voteMaxValue);
                }
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTM++"))
            {
                // Answers 1 to 3 are only stored; answer 4 draws both bars from the stored counts,
                // so it must come last in a round.
                if (answerNum == 1)
                {
                    tempVote1 = voteNumber;
                }
                else if (answerNum == 2)
                {
                    tempVote2 = voteNumber;
                }
                else if (answerNum == 3)
                {
                    tempVote3 = voteNumber;
                }
                else if (answerNum == 4)
                {
                    int tempVote4 = voteNumber;
                    // Outer answers weigh double. For example, votes 3,1,2,1 for answers 1..4 give
                    // Good = 3*2+1 = 7 and Bad = 1*2+2 = 4, so the total is 11 and the bar maximum
                    // is 7.
                    numberOfVoter = tempVote1 * 2 + tempVote2 + tempVote4 * 2 + tempVote3;
                    voteMaxValue = tempVote1 * 2 + tempVote2;
                    if ((tempVote4 * 2 + tempVote3) > voteMaxValue)
                    {
                        voteMaxValue = tempVote4 * 2 + tempVote3;
                    }
                    updateSlideBar(selectedSlide, "Good", 1, tempVote1 * 2 + tempVote2, numberOfVoter, voteMaxValue);
                    updateSlideBar(selectedSlide, "Bad", 2, tempVote4 * 2 + tempVote3, numberOfVoter, voteMaxValue);
                }
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTMGraph"))
            {
                // useMTMGraphValue refers to the stored array itself, so point updates below
                // persist in place. Only the delta, a value type, has to be copied back at the
                // end.
                double[] useMTMGraphValue = null;
                int useMTMDelta = 0;

                if (criteria == null)
                {
                    if (MTMGraphValue == null)
                    {
                        MTMGraphValue = new double[MTMGraphSize];
                        resetMTMGraphValue(MTMGraphValue);
                        MTMDelta = 0;
                    }
                    useMTMGraphValue = MTMGraphValue;
                    useMTMDelta = MTMDelta;
                }
                else
                {
                    // Per-criterion buffers are rebuilt when the criteria count changes.
                    // criteriaNumber is 1-based: criterion 1 uses slot 0.
                    if (MTMGraphValueMulti != null)
                    {
                        if (MTMGraphValueMulti.Length != criteria.Length)
                        {
                            MTMGraphValueMulti = null;
                        }
                    }
                    if (MTMGraphValueMulti == null)
                    {
                        MTMGraphValueMulti = new object[criteria.Length];
                        MTMDeltaMulti = new int[criteria.Length];
                        for (int i = 0; i < criteria.Length; i++)
                        {
                            MTMGraphValueMulti[i] = new double[MTMGraphSize];
                            resetMTMGraphValue((double[])MTMGraphValueMulti[i]);
                        }
                    }
                    useMTMGraphValue = (double[])MTMGraphValueMulti[criteriaNumber - 1];
                    useMTMDelta = MTMDeltaMulti[criteriaNumber - 1];
                }

                // Answer 1 only records the positive share, such as 6 of 10 voters giving 0.6; the
                // point is plotted when answer 3 arrives.
                if (answerNum == 1)
                {
                    tempVoteGraph = 0;
                    if (numberOfVoter > 0)
                    {
                        tempVoteGraph = (double)voteNumber / (double)numberOfVoter;
                    }
                    return true;
                }
                else if (answerNum == 3)
                {
                    // With currentTime at least 1 and a fresh delta of 0, the first plotted point
                    // lands at index 1 or later. Index 0 keeps the starting value.
                    if (currentTime == 0)
                    {
                        currentTime = 1;
                    }
                    double result = 0;

                    if (numberOfVoter > 0)
                    {
                        result = (double)voteNumber / (double)numberOfVoter;
                    }

                    // The plotted value is positive share minus negative share: 0.6 - 0.2 gives
                    // 0.4.
                    result = tempVoteGraph - result;


                    // Let W = MTMGraphSize - MTMRightSize, the index where new points settle once
                    // the window scrolls. When time has moved more than a full window past it, the
                    // buffer is restarted: only the value at W is carried over as the first point,
                    // and the delta is chosen so the new point lands at index W.
                    if (currentTime - useMTMDelta > (MTMGraphSize+(MTMGraphSize-MTMRightSize)))
                    {
                        double tmp = useMTMGraphValue[MTMGraphSize - MTMRightSize];
                        resetMTMGraphValue(useMTMGraphValue);
                        useMTMGraphValue[0] = tmp;
                        useMTMDelta = currentTime - (MTMGraphSize - MTMRightSize);
                    }
                    else if (currentTime - useMTMDelta > (MTMGraphSize - MTMRightSize))
                    {
                        // Smaller overruns shift the series left by diff. For example, with
                        // MTMGraphSize 20 and MTMRightSize 5 (W 15), delta 0 and currentTime 17
                        // give diff 2 and delta 2, and the new point is written at index 15.
                        int diff = currentTime - (MTMGraphSize - MTMRightSize) - useMTMDelta;
                        useMTMDelta = currentTime - (MTMGraphSize - MTMRightSize);

                        // The shift starts at 1, so index 0 keeps its value, and it stops before
                        // the last two slots; slots shifted in from past the end are marked empty.
                        for (int i = 1; i < (MTMGraphSize - 2); i++)
                        {
                            if ((i + diff) < MTMGraphSize)
                            {
                                useMTMGraphValue[i] = useMTMGraphValue[i + diff];
                            }
                            else
                            {
                                useMTMGraphValue[i] = Int32.MinValue;
                            }
                        }
                    }
                    useMTMGraphValue[currentTime - useMTMDelta] = result;


                    // Fills empty slots before the new point with the last real value, so the
                    // chart draws a flat line over missed time steps instead of gaps.
                    double lastValue = Int32.MinValue;
                    for (int i2 = 0; i2 < (currentTime - useMTMDelta); i2++)
                    {
                        if (useMTMGraphValue[i2] == Int32.MinValue)
                        {
                            useMTMGraphValue[i2] = lastValue;
                        }
                        else
                        {
                            lastValue = useMTMGraphValue[i2];
                        }
                    }
                    // The delta goes back to the field that matches the buffer in use; the array
                    // changes are already stored.
                    if (criteria == null)
                    {
                        MTMDelta = useMTMDelta;
                    }
                    else
                    {
                        MTMDeltaMulti[criteriaNumber - 1] = useMTMDelta;
                    }
                    // The chart is redrawn only after answer 3, which uses the share recorded by
                    // the preceding answer 1.
                    updateSlideMTMGraph(selectedSlide, useMTMGraphValue, criteria, criteriaNumber);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the feedback display to its empty state; bar types reset both bars with the same
        /// arguments.
        /// </summary>
        private bool resetSlideMomentToMoment(PowerPointSlide selectedSlide)
        {
            if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTMBar"))
            {
                resetBar(selectedSlide, "Good", 0, 2);
                resetBar(selectedSlide, "Bad", 0, 2);
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTMGraph"))
            {
                resetSlideMTMGraph(selectedSlide);
                // Dropping the per-criterion buffers makes the next graph update allocate fresh
                // ones with fresh deltas.
                MTMGraphValueMulti = null;
            }
            else if (selectedSlide.Tags[SLIDETYPETAG].Equals("MTM++"))
            {
                resetBar(selectedSlide, "Good", 0, 2);
                resetBar(selectedSlide, "Bad", 0, 2);
            }
            return true;
        }



        /// <summary>
        /// Writes one series into the chart's data sheet and refreshes it. A criterion numbered n
        /// uses sheet row n+1, so criterion 1 is row 2 and criterion 3 is row 4, with the criterion
        /// as the row label.
        /// </summary>
        private bool updateSlideMTMGraph(PowerPointSlide selectedSlide, double[] values, object[] criteria, int criteriaNumber)
        {
            PowerPointShape shape = selectedSlide.Shapes["MTMGraph"];
            PowerPointMgrInterface.ChartDataSheet sheet = shape.getDataSheet();

            if (criteria != null)
            {
                sheet.Cells[2 + criteriaNumber - 1, 1] = criteria[criteriaNumber - 1];
                for (int i = 0; i < MTMGraphSize; i++)
                {
                    if (values[i] == Int32.MinValue)
                    {
                        sheet.Cells[2 + criteriaNumber - 1, i + 2] = "";
                    }
                    else
                    {
                        // Values are rounded to two decimals through a formatted string, such as
                        // 0.4567 becoming 0.46; formatting and parsing both use the current
                        // culture.
                        sheet.Cells[2 + criteriaNumber - 1, i + 2] = Convert.ToDouble(values[i].ToString("0.00"));
                    }
                }
            }
            else
            {
                // The single series always uses row 2 and leaves its "Feeling" label from creation
                // or reset untouched.
                for (int i = 0; i < MTMGraphSize; i++)
                {
                    if (values[i] == Int32.MinValue)
                    {
                        sheet.Cells[2, i + 2] = "";
                    }
                    else
                    {
                        sheet.Cells[2, i + 2] = Convert.ToDouble(values[i].ToString("0.00"));
                    }
                }
            }
            shape.UpdateChart();
            return true;
        }

        /// <summary>
        /// Rebuilds the same initial sheet layout as createSlideMTMGraph on the existing chart,
        /// without touching the value buffers.
        /// </summary>
        private bool resetSlideMTMGraph(PowerPointSlide selectedSlide)
        {
            PowerPointShape shape = selectedSlide.Shapes["MTMGraph"];
            PowerPointMgrInterface.ChartDataSheet sheet = shape.getDataSheet();
            sheet.Clear();
            sheet.Cells[2, 1] = "Feeling";
            sheet.Cells[2, 2] = 0;
            for (int i = 1; i < MTMGraphSize; i++)
            {
                sheet.Cells[2, i + 2] = "";
            }
            sheet.Cells[2, MTMGraphSize+2+2] = -1;
            sheet.Cells[2, MTMGraphSize+2+3+5] = 1;
            sheet.Cells[2, MTMGraphSize+2+2+5] = "";

            shape.UpdateChart();
            return true;
        }

        /// <summary>
        /// Replaces any non-responder indicator on the slide in the edit view with a new one of the
        /// kind given by code. "Num" gives a counter; "Table" and "Reverse" give a grid of max
        /// cells. The kind is stored in the slide's NOTRESPONDTYPETAG for later updates. Returns
        /// false when there is no slide, the builder refuses, an error occurs, or the code is
        /// unknown; an unknown code is still tagged.
        /// </summary>
        public bool addNotRespond(string code, int max)
        {
        	PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
	        if (selectedSlide == null) {
	            return false;
	        }
	        if (selectedSlide != null) {
	            PowerPointShape shape = null;
	            try {
	                // The shape lookups are wrapped because a missing name may throw; both a throw
	                // and a null result count as "not present".
	                shape = selectedSlide.Shapes[notRespondName];
	            } catch (Exception e) {
	                Trace.WriteLine(">> PPTCNR1" + e.Message);
	            }
	            if (shape != null) {
	                shape.Delete();
	            } else {
	               // Without the named group, loose cells "notRes1".."notResN" may remain. Their
	               // count comes from the tag on "notRes1" and replaces the max argument, so the
	               // new indicator reuses that count.
	               PowerPointShape shape2 = null;
	               try {
	                    shape2 = selectedSlide.Shapes["notRes1"];
	                    if (shape2 != null) {
	                        max = Convert.ToInt32(shape2.Tags[INTERNALNOTRESPONDMAXTAG]);
	                        for (int i = 0; i < max; i++) {
	                            shape = selectedSlide.Shapes["notRes" + (i + 1)];
	                            if (shape != null) {
	                                shape.Delete();
	                            }
	                        }
	                    }
	                } catch (Exception e) {
	                    Trace.WriteLine("addNotRespond >> " + e.Message);
	                }
	            }
	        }
	        try {
	            bool ret = false;
	            switch (code) {
	                case "Num":
	                    ret = addNumericNotRespond(selectedSlide, max);
	                    break;
	                case "Table":
	                case "Reverse":
	                    ret = addTableNotRespond(selectedSlide, code, max);
	                    break;
	            }
	            if (selectedSlide != null) {
	                // updateNotRespond and resetNotRespond read this tag to decide how to redraw
	                // the indicator.
	                selectedSlide.Tags.Add(NOTRESPONDTYPETAG, code);
	            }
	            return ret;
	        } catch (Exception e) {
	            Trace.WriteLine("Add Not Respond Problem : " + e.Message);
	            return false;
	        }

        }

        /// <summary>
        /// Shows which voters have not answered on the slide in the show, or on the slide in the
        /// edit view when no show slide is found. Each position in votes pairs with the same
        /// position in ids, and null means no answer. Returns false when there is no slide or no
        /// indicator.
        /// </summary>
        public bool setNotRespond(int[] ids, string[] votes)
        {
            PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
            if (selectedSlide == null)
            {
                selectedSlide = pptMgr.GetCurrentSlide();
            }
            if (selectedSlide == null)
            {
                return false;
            }

            try
            {
                if (selectedSlide != null)
                {
                    PowerPointShape shape = null;
                    try
                    {
                        shape = selectedSlide.Shapes[notRespondName];
                    }
                    catch (Exception) { }
                    if (shape == null)
                    {
                        return false;
                    }
                    return updateNotRespond(selectedSlide, shape, ids, votes);
                }
                return false;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Set Not Respond Problem : " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Shows or hides the whole indicator with the same slide choice as setNotRespond; errors
        /// are only logged.
        /// </summary>
        private void setNotRespondVisible(bool visible)
        {
            try
            {
                PowerPointSlide selectedSlide = pptMgr.GetShowSlide();
                if (selectedSlide == null)
                {
                    selectedSlide = pptMgr.GetCurrentSlide();
                }
                if (selectedSlide == null)
                {
                    return;
                }
                PowerPointShape shape = null;
                shape = selectedSlide.GetShape(notRespondName);
                if (shape != null)
                {
                    shape.Visible = visible;
                }
            }
            catch(Exception e)
            {
                Trace.WriteLine("Set Not Respond visible Problem : " + e.Message);
            }
	    }

        /// <summary>
        /// Creates the counter textbox showing "-00-" and tags it with its kind and the max count.
        /// Returns false without changes if an indicator already exists.
        /// </summary>
        private bool addNumericNotRespond(PowerPointSlide selectedSlide, int max)
        {
		    PowerPointShape shape = null;
			try {
			    shape = selectedSlide.Shapes[notRespondName];
			} catch (Exception) {
			}
		    if (shape != null) {
		        return false;
		    }
            shape = selectedSlide.Shapes.AddTextboxTextOrientationHorizontal(250, 480, 60, 20);
            shape.setText("-00-", notRespondSize, true);
            shape.Name = notRespondName;
            shape.Tags.Add(INTERNALNOTRESPONDTYPETAG, "-00-");
            shape.Tags.Add(INTERNALNOTRESPONDMAXTAG, Convert.ToString(max));
            return true;
        }

        /// <summary>
        /// Lays out max rectangular cells in one row across 300 points, or in two rows when max is
        /// over 7. Each row has (max+1)/2 columns and doubled width. For example, max 10 gives
        /// width 60 and 5 columns, so cell 8 sits at x 220, y 510. Cells start as "-", or "x" for
        /// Reverse, and are grouped under notRespondName.
        /// </summary>
        private bool addTableNotRespond(PowerPointSlide selectedSlide, string code, int max)
        {
        	PowerPointShape shape = null;
			try {
			    shape = selectedSlide.Shapes[notRespondName];
			} catch (Exception) {
			}
		    if (shape != null) {
		        return false;
		    }
            object[] names = new object[max];
            int oneColum = max;
            // Integer division: max 7 gives width 42; max 0 throws DivideByZeroException, which
            // addNotRespond catches and reports as false.
            int width = 300 / max;
            if (max > 7)
            {
                oneColum = (max + 1) / 2;
                width *= 2;
            }
            for (int i = 0; i < max; i++)
            {
                shape = selectedSlide.Shapes.AddShapeRectangle(100 + (i % oneColum) * width, 480 + (i / oneColum) * 30, width, 30);
                shape.Name = "notRes" + (i + 1);
                string text = "-";
                if (code.Equals("Reverse"))
                {
                    text = "x";
                }
                shape.setText(text, notRespondSize, true);
                names[i] = shape.Name;
                // Each cell carries the max count too, so "notRes1" alone still tells how many
                // cells exist when the group is gone.
                shape.Tags.Add(INTERNALNOTRESPONDMAXTAG, Convert.ToString(max));
            }
            PowerPointShape shapeGroup = null;
            shapeGroup = selectedSlide.Shapes.Group(names);
            shapeGroup.Name = notRespondName;
            shapeGroup.Tags.Add(INTERNALNOTRESPONDMAXTAG, Convert.ToString(max));
            if (code.Equals("Reverse"))
            {
                shapeGroup.Tags.Add(INTERNALNOTRESPONDTYPETAG, "-Reverse-");
            }
            else
            {
                shapeGroup.Tags.Add(INTERNALNOTRESPONDTYPETAG, "-Table-");
            }
            return true;
        }

        /// <summary>
        /// Restores the indicator's initial text, and for grids its opaque fill, according to the
        /// slide's kind tag. Returns false when no indicator exists; unknown kinds are left alone
        /// but still return true.
        /// </summary>
        private bool resetNotRespond(PowerPointSlide selectedSlide)
        {
            PowerPointShape shape = null;
            try
            {
                shape = selectedSlide.Shapes[notRespondName];
            }
            catch (Exception)
            {
            }
            if (shape == null)
            {
                return false;
            }
            string code = selectedSlide.Tags[NOTRESPONDTYPETAG];

            int max = 0;
            if (shape != null)
            {
                max = Convert.ToInt32(shape.Tags[INTERNALNOTRESPONDMAXTAG]);
            }
            else
            {
                PowerPointShape shape2 = selectedSlide.Shapes["notRes1"];
                max = Convert.ToInt32(shape2.Tags[INTERNALNOTRESPONDMAXTAG]);
            }
            switch (code)
            {
                case "Num":
                    if (shape != null)
                    {
                        shape.setText("-00-", -1, true);
                    }
                    break;
                case "Table":
                case "Reverse":
                    for (int i = 0; i < max; i++)
                    {
                        PowerPointShape shapeGroup = null;
                        if (shape != null)
                        {
                            // Cells are looked up inside the group first, then as slide shapes by
                            // name, so grouped and loose cells both work.
                            shapeGroup = pptMgr.getShapeFromGroup(shape, "notRes" + (i + 1));
                        }
                        if (shapeGroup == null)
                        {
                            shapeGroup = selectedSlide.Shapes["notRes" + (i + 1)];
                        }
                        string text = "-";
                        if (code.Equals("Reverse"))
                        {
                            text = "x";
                        }
                        shapeGroup.setText(text, -1, true);
                        // Zero transparency restores the opaque fill that updateReverseNotRespond
                        // uses for voters without an answer.
                        shapeGroup.FillTransparency = 0;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Reads the kind and cell count, sets visibility, then hands off to the matching updater.
        /// A null votes array hides the counter or grid and leaves a Reverse indicator as it is.
        /// Returns false for unknown kinds or on error.
        /// </summary>
        private bool updateNotRespond(PowerPointSlide selectedSlide, PowerPointShape shape, int[] ids, string[] votes)
        {
            string code = selectedSlide.Tags[NOTRESPONDTYPETAG];

            int max = 0;
            if (shape != null)
            {
                max = Convert.ToInt32(shape.Tags[INTERNALNOTRESPONDMAXTAG]);
            }
            else
            {
                PowerPointShape shape2 = selectedSlide.Shapes["notRes1"];
                max = Convert.ToInt32(shape2.Tags[INTERNALNOTRESPONDMAXTAG]);
            }
            if (votes == null)
            {
                if (code.Equals("Reverse"))
                {
                    return true;
                }
                if (shape != null)
                {
                    shape.Visible = false;
                }
                else
                {
                    for (int i = 0; i < max; i++)
                    {
                        PowerPointShape shape2 = selectedSlide.Shapes["notRes" + (i + 1)];
                        shape2.Visible = false;
                    }
                }
                return true;
            }
            // Any non-null votes array makes the indicator visible again before it is redrawn.
            if (shape != null)
            {
                shape.Visible = true;
            }
            else
            {
                for (int i = 0; i < max; i++)
                {
                    PowerPointShape shape2 = selectedSlide.Shapes["notRes" + (i + 1)];
                    shape2.Visible = true;
                }
            }
            try {
	            switch (code) {
	                case "Num":
	                    int[] table1 = getNotRespondTable(ids, votes);
	                    return updateNumericNotRespond(shape, table1, max);
	                case "Table":
	                    int[] table = getNotRespondTable(ids, votes);
	                    return updateTableNotRespond(selectedSlide, shape, table, max);
	                case "Reverse":
	                    return updateReverseNotRespond(selectedSlide, shape, ids, votes, max);
	            }
            } catch (Exception e) {
                Trace.WriteLine("Add Not Respond Problem 2 : " + e.Message);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Collects, in order, the ids whose vote is null: ids [4,7,9] with votes ["A",null,null]
        /// give [7,9]. Two passes size the result exactly; ids must be at least as long as votes.
        /// </summary>
        private int[] getNotRespondTable(int[] ids, string[] votes)
        {
            int count = 0;
            for (int i = 0; i < votes.Length; i++)
            {
                if (votes[i] == null)
                {
                    count++;
                }
            }
            int[] table = new int[count];
            int count2 = 0;
            for (int i = 0; i < votes.Length; i++)
            {
                if (votes[i] == null)
                {
                    table[count2] = ids[i];
                    count2++;
                }
            }
            return table;
        }

        /// <summary>
        /// Counts only positive ids among non-responders and shows the count padded to two digits:
        /// 3 becomes "-03-", 12 "-12-", and 123 "-123-".
        /// </summary>
        private bool updateNumericNotRespond(PowerPointShape shape, int[] table, int max)
        {
            if (shape == null)
            {
                return false;
            }
            int count = 0;
            for (int i = 0; i < table.Length; i++)
            {
                if (table[i] > 0)
                {
                    count++;
                }
            }
            string text = Convert.ToString(count);
            if (text.Length < 2)
            {
                text = "0" + text;
            }
            shape.setText("-" + text + "-", -1, true);
            return true;
        }

        /// <summary>
        /// Writes non-responder ids into the first cells in order and "-" into the rest. For
        /// example, max 5 with table [7,9] gives "7","9","-","-","-"; an id of 0 also shows "-".
        /// </summary>
        private bool updateTableNotRespond(PowerPointSlide selectedSlide, PowerPointShape shape, int[] table, int max)
        {
            for (int i = 0; i < table.Length; i++)
            {
                PowerPointShape shapeGroup = null;
                if (shape != null)
                {
                    shapeGroup = pptMgr.getShapeFromGroup(shape, "notRes" + (i + 1));
                }
                if (shapeGroup == null)
                {
                    shapeGroup = selectedSlide.Shapes["notRes" + (i + 1)];
                }
                if (table[i] != 0)
                {
                    shapeGroup.setText(Convert.ToString(table[i]), -1, true);
                }
                else
                {
                    shapeGroup.setText("-", -1, true);
                }
            }
            for (int i = table.Length; i < max; i++)
            {
                PowerPointShape shapeGroup = null;
                if (shape != null)
                {
                    shapeGroup = pptMgr.getShapeFromGroup(shape, "notRes" + (i + 1));
                }
                if (shapeGroup == null)
                {
                    shapeGroup = selectedSlide.Shapes["notRes" + (i + 1)];
                }
                shapeGroup.setText("-", -1, true);
            }
            return true;
        }

        /// <summary>
        /// Gives each of the first min(ids.Length, max) cells the voter's answer on a transparent
        /// fill in black. A missing answer gets an empty opaque cell. Cells beyond that are hidden,
        /// so votes must be at least that long.
        /// </summary>
        private bool updateReverseNotRespond(PowerPointSlide selectedSlide, PowerPointShape shape, int[] ids, string[] votes, int max)
        {
            int count = ids.Length;
            if (ids.Length > max)
            {
                count = max;
            }
            for (int i = 0; i < count; i++)
            {
                PowerPointShape shapeGroup = null;
                if (shape != null)
                {
                    shapeGroup = pptMgr.getShapeFromGroup(shape, "notRes" + (i + 1));
                }
                if (shapeGroup == null)
                {
                    shapeGroup = selectedSlide.Shapes["notRes" + (i + 1)];
                }
                if (votes[i] == null)
                {
                    shapeGroup.FillTransparency = 0;
                    shapeGroup.setText("", -1, true);

                }
                else
                {
                    shapeGroup.FillTransparency = 1;
                    shapeGroup.SetFontColor(BLACKCOLOR);
                    shapeGroup.setText(votes[i], -1, true);
                }
                shapeGroup.Visible = true;
            }
            for (int i = count; i < max; i++)
            {
                PowerPointShape shapeGroup = null;
                if (shape != null)
                {
                    shapeGroup = pptMgr.getShapeFromGroup(shape, "notRes" + (i + 1));
                }
                if (shapeGroup == null)
                {
                    shapeGroup = selectedSlide.Shapes["notRes" + (i + 1)];
                }
                shapeGroup.Visible = false;
            }
            return true;
        }

        /// <summary>
        /// Reads the indicator's cell count from the slide in the edit view: the grouped shape
        /// first, then loose "notRes1" when that gives 0 or fails. Returns 0 when neither holds the
        /// tag.
        /// </summary>
        private int getMaxNoRespInfo()
        {
            PowerPointSlide selectedSlide = pptMgr.GetCurrentSlide();
            if (selectedSlide == null)
            {
                return 0;
            }
            int max = 0;
            try
            {
                PowerPointShape shape = selectedSlide.Shapes[notRespondName];
                string text = shape.Tags[INTERNALNOTRESPONDMAXTAG];
                max = Convert.ToInt32(text);
            }
            catch (Exception e)
            {
                Trace.WriteLine("getMaxNoRespInfo() >> "+e.Message);
            }
            if (max == 0)
            {
                try
                {
                    PowerPointShape shape = selectedSlide.Shapes["notRes1"];
                    max = Convert.ToInt32(shape.Tags[INTERNALNOTRESPONDMAXTAG]);
                }
                catch (Exception e)
                {
                   Trace.WriteLine("getMaxNoRespInfo() 2 >> " + e.Message);
                }
            }
            return max;
        }
    }
}
