/*
 * Wraps one PowerPoint shape behind the PowerPointMgrInterface shape contract, passing geometry,
 * fill, text, tags and click actions straight through to the interop object held in the shape
 * field. Chart operations branch on PowerPointManager.NEW_GRAPH: when it is set they work through
 * the shape's Chart and its embedded Excel workbook, otherwise through the Microsoft Graph object
 * returned by OLEFormat.Object. Each chart method brackets its interop calls with CultureInfoIn
 * and CultureInfoOut, which switch the current thread to en-US and back using the oldCi field.
 * Text holding the "##" placeholder is remembered in the shape's "OldText" tag by setText and
 * UpdateSpecialText, so later updates can rebuild the text from that template. Most chart methods
 * trace failures and carry on rather than throw.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Globalization;

using Office=Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Excel=Microsoft.Office.Interop.Excel;
using Graph = Microsoft.Office.Interop.Graph;

namespace PowerPointMgr
{
    /// <summary>
    /// Every property reads and writes the live interop shape instead of a cached copy, so two
    /// wrappers over the same PowerPoint shape see each other's changes at once.
    /// </summary>
    public class PowerPointShape : PowerPointMgrInterface.PowerPointShape
    {
        /// <summary>
        /// The wrapped interop shape. SpecialChartDuplicate swaps it for a duplicate, so after that
        /// call Id reports the copy while Name, Left and Top are carried over from the deleted
        /// original.
        /// </summary>
        PowerPoint.Shape shape;

        /// <summary>
        /// Culture saved by CultureInfoIn and restored by CultureInfoOut; null means no switch is
        /// pending. CultureInfoIn saves only while this is null, so a second In before an Out keeps
        /// the first saved culture rather than saving en-US.
        /// </summary>
        System.Globalization.CultureInfo oldCi;
        static Microsoft.Office.Interop.Graph.Chart OldChart;


        /// <summary>
        /// Column letters used by getColumnName; position 0 stands for column 1, so LETTERS[index -
        /// 1] gives the single-letter name.
        /// </summary>
        private string LETTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public PowerPointShape(PowerPoint.Shape shape)
        {
            this.shape = shape;

        }

        public PowerPoint.Shape getShape()
        {
            return shape;
        }
        public Boolean Visible
        {
            get
            {
                // The tri-state is collapsed to a bool: msoTrue gives true, while msoFalse and
                // msoTriStateMixed both give false.
                if (shape.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return true;
                }
                return false;

            }
            set
            {
                 // A failure is traced with the message, inner exception, stack, shape name and
                 // Id, then swallowed, so the caller gets no sign that the visibility stayed as it
                 // was.
                 try
                 {
                     if (value)
                     {
                         shape.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                     }
                     else
                     {
                        shape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                    }
                 }
                 catch(Exception e)
                 {
                     Trace.WriteLine("Shape Set visible " + e.Message+e.InnerException+e.StackTrace);
                     Trace.WriteLine("Shape Info "+shape.Name+shape.Id);
                     Trace.Flush();
                 }
            }
        }
        public String Name
        {
            get
            {
                return shape.Name;

            }
            set
            {
                shape.Name = value;

            }
        }
        public int Id
        {
            get
            {
                return shape.Id;

            }
        }
        public float FillTransparency
        {
            get
            {
                // Office transparency runs from 0.0 for opaque to 1.0 for fully clear; the value
                // is passed through without range checks.
                return shape.Fill.Transparency;

            }
            set
            {
                shape.Fill.Transparency = value;

            }
        }
        public float LineWeight
        {
            get
            {
                // Line weight is in points and applies to the shape's outline.
                return shape.Line.Weight;

            }
            set
            {
                shape.Line.Weight = value;

            }
        }
        public Boolean FillVisible
        {
            get
            {
                // As with Visible, only msoTrue counts as visible; a mixed state reads as false.
                if (shape.Fill.Visible == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (value)
                {
                    shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                }
                else
                {
                    shape.Fill.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                }

            }
        }
        public Boolean HasTextFrame
        {
            get
            {
                // Most text members below test this tri-state before touching TextFrame and fall
                // back to a no-op or a sentinel when it is not msoTrue.
                if (shape.HasTextFrame == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return true;
                }
                return false;
            }
        }

        public Boolean HasText
        {
            get
            {
                // Only msoTrue reports text; false and mixed both read as false.
                if (shape.TextFrame.HasText == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean HasBullet
        {
            get
            {
                // Looks at the bullet type of the whole text range, so any value other than none,
                // including a mixed type across paragraphs, counts as having a bullet.
                if (shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type !=
                PowerPoint.PpBulletType.ppBulletNone)
                {
                    return true;
                }
                return false;
            }
        }
        public Boolean AutoSize
        {
            get
            {
                // Any mode other than none reads as true, while setting true always selects
                // shape-to-fit-text, which resizes the shape around its text; setting false stops
                // resizing but keeps the current size.
                if (shape.TextFrame.AutoSize != PowerPoint.PpAutoSize.ppAutoSizeNone)
                {
                    return true;
                }
                return false;

            }
            set
            {
                if (value)
                {
                    shape.TextFrame.AutoSize = PowerPoint.PpAutoSize.ppAutoSizeShapeToFitText;
                }
                else
                {
                    shape.TextFrame.AutoSize = PowerPoint.PpAutoSize.ppAutoSizeNone;
                }
            }
        }
        public float Top
        {
            get
            {
                // Top, Left, Width and Height are in points, with Top and Left measured from the
                // slide's top-left corner.
                return shape.Top;

            }
            set
            {
                shape.Top = value;

            }
        }
        public float Left
        {
            get
            {
                return shape.Left;

            }
            set
            {
                shape.Left = value;

            }
        }
        public float Width
        {
            get
            {
                return shape.Width;

            }
            set
            {
                shape.Width = value;

            }
        }
        public float Height
        {
            get
            {
                return shape.Height;

            }
            set
            {
                shape.Height = value;

            }
        }
        public PowerPointMgrInterface.GroupItems GroupItems
        {
            get
            {
                // A fresh wrapper over the same shape is built on every read; the items are only
                // meaningful when isGroup returns true.
                return new GroupItems(shape);
            }
        }
        public PowerPointMgrInterface.Tags Tags
        {
            get
            {
                // Like GroupItems, a new Tags wrapper is made on each access; the "OldText" tag
                // written by the text methods lives in the same tag collection.
                return new Tags(shape);
            }
        }
     

        public Boolean isGroup()
        {
            // Only a shape whose type is msoGroup counts; pictures, charts and placeholders all
            // give false.
            if (shape.Type == Office.MsoShapeType.msoGroup)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public float getFontSize()
        {
            // Returns -1 when there is no text frame, the same value that setText treats as
            // leaving the size alone, so the result can be fed straight back into setText.
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                return shape.TextFrame.TextRange.Font.Size;
            }
            return -1;
        }
        /// <summary>
        /// Writes each string as its own paragraph: for {"Yes", "No"} the frame ends up as
        /// "Yes\rNo", because PowerPoint uses a carriage return to break paragraphs. Nothing
        /// happens when the shape has no text frame.
        /// </summary>
        public void setText(String[] textList, int size, Boolean bold)
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                // Clearing first lets the loop rebuild the text from nothing; InsertAfter on the
                // whole range always appends at its end, so the strings keep their array order.
                shape.TextFrame.TextRange.Text = "";
                //puts text into the textframe
              

                for (int i = 0; i < textList.Length; i++)
                {
                    //separates every new text with a linebreak
                    if (i != 0)
                        shape.TextFrame.TextRange.InsertAfter("\r");

                    shape.TextFrame.TextRange.InsertAfter(textList[i]);
                }
                {

                    // A size of -1 keeps the current font size, and bold is applied only together
                    // with a size; passing false never clears bold that is already set.
                    if (size != -1)
                    {
                        shape.TextFrame.TextRange.Font.Size = size;
                        if (true == bold)
                        {
                            shape.TextFrame.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoTrue;
                        }
                    }
                }
            }
        }
        public void setText(String[] textList)
        {
            // Plain lines, keeping the shape's current font size and weight.
            setText(textList, -1, false);
        }

        public void setText(String text, int size)
        {
            // Same as the three-argument overload with bold left as it is.
            setText(text, size, false);
        }

        public void setText(String text, int size, Boolean bold)
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                // Replaces the whole text at once; with a multi-line string the "\r" characters
                // become paragraph breaks.
                shape.TextFrame.TextRange.Text = text;
                // Text holding the "##" placeholder is stored in the "OldText" tag, so a later
                // UpdateSpecialText call can substitute a value into this template even after the
                // placeholder has been overwritten.
                if (text.Contains("##"))
                {
                    shape.Tags.Add("OldText", text);
                }

                {
                    // The size and bold rules match the array overload: -1 keeps the size, and
                    // bold needs a size to take effect.
                    if (size != -1)
                    {
                        shape.TextFrame.TextRange.Font.Size = size;
                        if (true == bold)
                        {
                            shape.TextFrame.TextRange.Font.Bold = Microsoft.Office.Core.MsoTriState.msoTrue;
                        }

                    }
                }
            }
        }

        public void setBulletType(Boolean numbered)
        {
           
            // Applies to every paragraph of the frame; false switches to plain bullets rather than
            // removing them, and a shape without a text frame is left alone.
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                if(numbered)
                shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type = 
                    PowerPoint.PpBulletType.ppBulletNumbered;
                else
                    shape.TextFrame.TextRange.ParagraphFormat.Bullet.Type =
                    PowerPoint.PpBulletType.ppBulletUnnumbered;
            }
        }
        public void setLineSpace(float space)
        {
            try
            {
                if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
                {
                    Trace.WriteLine("setLineSpace " + space);
                    // With LineRuleAfter set to true PowerPoint reads SpaceAfter in lines rather
                    // than points, so a space of 0.5 adds half a line after each paragraph.
                    shape.TextFrame.TextRange.ParagraphFormat.LineRuleAfter = Office.MsoTriState.msoTrue;
                    shape.TextFrame.TextRange.ParagraphFormat.SpaceAfter = (float)space;

                }
            }
            catch (Exception e)
            {
                // Any interop failure is traced and swallowed, leaving the spacing as it was.
                Trace.WriteLine("setLineSpace error " + e.Message);
            }
        }
        public String replaceText(String oldText, String newText)
        {
            // Returns the replaced string only; the shape's text is not changed, so a caller has
            // to write the result back, for example with setText. The match is ordinal and
            // case-sensitive and replaces every occurrence.
            return shape.TextFrame.TextRange.Text.Replace(oldText, newText);

        }
        public String getText()
        {
            // null means the shape has no text frame, while an empty frame gives an empty string,
            // so the two cases can be told apart.
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                return shape.TextFrame.TextRange.Text;
            }
            return null;
        }

        public void setTextAlignCenter()
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                // Alignment is set on the whole text range, so every paragraph is centred; the
                // left and right variants below work the same way.
                shape.TextFrame.TextRange.ParagraphFormat.Alignment = PowerPoint.PpParagraphAlignment.ppAlignCenter;
            }
        }
        public void setTextAlignLeft()
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                shape.TextFrame.TextRange.ParagraphFormat.Alignment = PowerPoint.PpParagraphAlignment.ppAlignLeft;
            }
        }
        public void setTextAlignRight()
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                shape.TextFrame.TextRange.ParagraphFormat.Alignment = PowerPoint.PpParagraphAlignment.ppAlignRight;
            }
        }

        public void SetVerticalAnchor(PowerPointMgrInterface.VerticalAnchor type)
        {
            // Maps the interface anchor to the Office one; any value other than middle, top or
            // bottom leaves the current anchor unchanged.
            if (type == PowerPointMgrInterface.VerticalAnchor.ANCHOR_MIDDLE)
            {
                shape.TextFrame.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorMiddle;
            }
            else  if (type == PowerPointMgrInterface.VerticalAnchor.ANCHOR_TOP)
            {
                shape.TextFrame.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorTop;
            }
            else   if (type == PowerPointMgrInterface.VerticalAnchor.ANCHOR_BOTTOM)
            {
                shape.TextFrame.VerticalAnchor = Microsoft.Office.Core.MsoVerticalAnchor.msoAnchorBottom;
            }
        }
        public void SetTextOrientationVerticalFarEast()
        {
            // Stacks the characters vertically as used for East Asian text; unlike most text
            // methods here it does not check HasTextFrame first.
            shape.TextFrame.Orientation = Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationVerticalFarEast;
        }
        public void Delete()
        {
            shape.Delete();
        }
        public void SetBackgroundColor(Int32 color)
        {
            // The Office RGB integer keeps red in the low byte, green in the next and blue in the
            // third, so 0x0000FF is red and 0xFF0000 is blue; GetBackgroundColor returns the same
            // layout.
            shape.Fill.ForeColor.RGB = color;
        }
        public int GetBackgroundColor()
        {
            return shape.Fill.ForeColor.RGB;
        }
        public void SetFontColor(Int32 color)
        {
            // Same red-in-low-byte layout as the fill colour, applied to all text in the frame.
            shape.TextFrame.TextRange.Font.Color.RGB = color;
        }
        public int GetFontColor()
        {
            return shape.TextFrame.TextRange.Font.Color.RGB;
        }
        public void SetRotation(float rotation)
        {
            // Rotation is in degrees and replaces any earlier rotation rather than adding to it.
            shape.Rotation = rotation;
        }

        /// <summary>
        /// Fills a "##" placeholder with a value and can later restore the template. Trace: "Score:
        /// ##" with "5" saves the tag "Score: ##" and shows "Score: 5"; then "7" starts from the
        /// tag and shows "Score: 7"; then null shows "Score: ##" again.
        /// </summary>
        public void UpdateSpecialText(String value)
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {
                String text = shape.TextFrame.TextRange.Text;

                // A null value restores the saved template; with no tag, or an empty one, the
                // current text is written back unchanged.
                if (value == null)
                {
                    if (!String.IsNullOrEmpty(shape.Tags["OldText"]))
                        text = shape.Tags["OldText"];
                }
                else if (text.Contains("##"))
                {
                    // The template is saved before the placeholder is replaced, because afterwards
                    // the text no longer holds "##" to find.
                    shape.Tags.Add("OldText", text);
                    text = text.Replace("##", value);

                }
                else if (!String.IsNullOrEmpty(shape.Tags["OldText"]))
                {
                    // The current text has no placeholder any more, so the value is put into the
                    // saved template; starting from the tag lets repeated updates replace the
                    // previous value instead of failing to find "##".
                    text = shape.Tags["OldText"].Replace("##", value);
                }
                else text = "!"+value+"!";
                // Written on every path; when neither the text nor the tag holds a placeholder the
                // value is shown wrapped in "!", so "7" gives "!7!".
                shape.TextFrame.TextRange.Text = text;
            }
        }
        /// <summary>
        /// Same rules as the one-argument overload but with baseStr as the placeholder. Both
        /// overloads share the "OldText" tag, so a template saved by one is used by the other; a
        /// null or empty baseStr makes Contains or Replace throw.
        /// </summary>
        public void UpdateSpecialText(String value,String baseStr)
        {
            if (shape.HasTextFrame == Office.MsoTriState.msoTrue)
            {

                String text = shape.TextFrame.TextRange.Text;
                if (value == null)
                {
                    if (!String.IsNullOrEmpty(shape.Tags["OldText"]))
                        text = shape.Tags["OldText"];
                }
                else if (text.Contains(baseStr))
                {
                    // As in the other overload, the template is saved before baseStr is replaced
                    // so later calls can start from it.
                    shape.Tags.Add("OldText", text);
                    text = text.Replace(baseStr, value);

                }
                else if (!String.IsNullOrEmpty(shape.Tags["OldText"]))
                {
                    text = shape.Tags["OldText"].Replace(baseStr, value);
                }
                else text = "!" + value + "!";
                shape.TextFrame.TextRange.Text = text;
            }
           
        }

        public Boolean setActionMacro(String macroName)
        {
            try
            {
                // The click action is switched to running a macro before the macro name is given;
                // ActionSettings is indexed by mouse activation, here a mouse click.
                shape.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Action =
                    PowerPoint.PpActionType.ppActionRunMacro;
                shape.ActionSettings[PowerPoint.PpMouseActivation.ppMouseClick].Run = macroName;
                // true only when both assignments succeeded; any failure returns false instead of
                // throwing.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public PowerPointMgrInterface.AnimationSettings AnimationSettings
        {
            get
            {
                // A new wrapper is built on each read, as with GroupItems and Tags.
                return new AnimationSettings(shape);
            }
        }
        void CultureInfoIn()
        {
            // The culture is saved only when nothing is saved yet, so nested In calls keep the
            // first culture; the switch to en-US happens every time.
            if (oldCi == null)
            {
                oldCi = Thread.CurrentThread.CurrentCulture;

            }
            CultureInfo ci = new CultureInfo("en-US");
            // The Excel and Graph calls that follow then run under en-US rather than the user's
            // culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            
        }
        void CultureInfoOut()
        {
            // With nothing saved this does nothing, so an extra Out has no effect. Clearing oldCi
            // lets the next CultureInfoIn save the culture again.
            if (oldCi != null)
            {
                Thread.CurrentThread.CurrentCulture = oldCi;
                oldCi = null;
            }
        }
     
        public PowerPointMgrInterface.ChartDataSheet getDataSheet()
        {
            CultureInfoIn();
            try
            {
                
                // Picks the data source: the first worksheet of the chart's embedded Excel
                // workbook, or the Graph server's datasheet.
                if (PowerPointManager.NEW_GRAPH)
                {
                    PowerPoint.Chart chart = shape.Chart;
                    PowerPoint.ChartData data = chart.ChartData;
                    Excel.Workbook book = data.Workbook;
                    // Worksheets is 1-based, so this is the first sheet of the workbook.
                    Excel.Worksheet sheet = book.Worksheets[1];
                    
                    ChartDataSheet ds  = new ChartDataSheet(sheet);
                    // The culture is restored before each return so the thread does not stay in
                    // en-US once the method ends.
                    CultureInfoOut();
                    return ds;
                }
                else
                {
                    Graph.Chart chart = (Graph.Chart)shape.OLEFormat.Object;
                    // Update refreshes the embedded chart in PowerPoint before the datasheet is
                    // wrapped and handed out.
                    chart.Application.Update();
                    Graph.DataSheet ds  = chart.Application.DataSheet;
                    CultureInfoOut();
                    return new ChartDataSheet(ds);
                }
            }
            catch(Exception e)
            {
                Trace.WriteLine("getDataSheet "+e.Message);
            }
              // Only reached after an exception; the caller gets null and the culture is still
              // restored.
              CultureInfoOut();
              return null;
        }
       
        public void SetDefaultChart()
        {
            CultureInfoIn();
            // Strips a chart down to a default look; which elements go depends on the backend and
            // on the chart type.
            if (PowerPointManager.NEW_GRAPH)
            {
                Trace.WriteLine("SetDefaultChart()");
                PowerPoint.Chart myChart = shape.Chart;
                Trace.WriteLine("chart.ChartType "+myChart.ChartType+","+Office.XlChartType.xlPie);
                // A pie keeps its legend in this branch; its plot area formatting is cleared and
                // slices are labelled with their category and percentage.
                if (myChart.ChartType == Office.XlChartType.xlPie)
                {
                    Trace.WriteLine("SetDefaultChart() Pie start");
                    myChart.PlotArea.ClearFormats();
                    myChart.ApplyDataLabels(PowerPoint.XlDataLabelsType.xlDataLabelsShowLabelAndPercent, true,
                        Type.Missing, Type.Missing, true,
                        false, false, true, false, true);
                    Trace.WriteLine("SetDefaultChart() Pie end");
                }
                else
                {
                    // Non-pie charts lose the major and any minor gridlines and the tick labels of
                    // the first axis fetched here, then any gridlines of the second, and are
                    // labelled with their category names.
                    PowerPoint.Axis xlAxis = myChart.Axes
                          (Graph.XlAxisGroup.xlSecondary,
                           PowerPoint.XlAxisGroup.xlPrimary);
                    xlAxis.MajorGridlines.Delete();
                    if (xlAxis.HasMinorGridlines)
                        xlAxis.MinorGridlines.Delete();
                    xlAxis.TickLabels.Delete();              
                    xlAxis = myChart.Axes
                                (Graph.XlAxisGroup.xlPrimary,
                                 PowerPoint.XlAxisGroup.xlPrimary);
                    if (xlAxis.HasMinorGridlines)
                        xlAxis.MinorGridlines.Delete();
                    if (xlAxis.HasMajorGridlines)
                        xlAxis.MajorGridlines.Delete();
                    myChart.ApplyDataLabels(PowerPoint.XlDataLabelsType.xlDataLabelsShowLabel, Type.Missing, Type.Missing,
                        true, Type.Missing, false, true, true, Type.Missing, Type.Missing);
                }
                // Redraws the chart so the new formatting shows at once.
                myChart.Refresh();
            }
            else
            {

                // Only five chart types are restyled in this branch; any other type passes through
                // with no change.
                try
                {
                    Graph.Chart chart = (Graph.Chart)shape.OLEFormat.Object;
                    // No chart object means nothing to restyle; the culture is restored before
                    // this early return.
                    if (chart == null)
                    {
                        CultureInfoOut();
                        return;
                    }
                    Graph.XlChartType chartType = chart.ChartType;


                    Trace.WriteLine("chart.ChartType " + chartType);
                    if (chartType == Graph.XlChartType.xlPie)
                    {
                        // Pie: plot formats cleared, legend removed if present, and slices
                        // labelled with category and percentage.
                        chart.PlotArea.ClearFormats();
                        if (chart.HasLegend)
                        {
                            chart.Legend.Delete();
                        }
                        chart.ApplyDataLabels(Graph.XlDataLabelsType.xlDataLabelsShowLabelAndPercent,
                            Type.Missing, Type.Missing, Type.Missing);
                    }
                    else if (chartType == Graph.XlChartType.xlBarClustered)
                    {
                        // Clustered bar: legend, gridlines and the value axis go, leaving bars
                        // identified by category labels and showing their values.
                        chart.PlotArea.ClearFormats();
                        if (chart.HasLegend)
                        {
                            chart.Legend.Delete();
                        }

                        Graph.Axis xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlValue, Graph.XlAxisGroup.xlPrimary);
                        if (xlAxis.HasMajorGridlines)
                        {
                            xlAxis.MajorGridlines.Delete();
                        }
                        if (xlAxis.HasMinorGridlines)
                        {
                            xlAxis.MinorGridlines.Delete();
                        }
                        // The value axis is deleted only after its gridlines; the category axis is
                        // kept so each bar still has its label.
                        xlAxis.Delete();

                        xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlCategory, Graph.XlAxisGroup.xlPrimary);
                        if (xlAxis.HasMajorGridlines)
                        {
                            xlAxis.MajorGridlines.Delete();
                        }
                        if (xlAxis.HasMinorGridlines)
                        {
                            xlAxis.MinorGridlines.Delete();
                        }
                        chart.WallsAndGridlines2D = false;
                        chart.ApplyDataLabels(Graph.XlDataLabelsType.xlDataLabelsShowValue, Type.Missing, Type.Missing, Type.Missing);
                    }
                    else if (chartType == Graph.XlChartType.xl3DColumnClustered)
                    {
                        // 3D clustered column: also clears wall formatting and leaves walls and
                        // gridlines drawn in 2D style on; the rest matches the bar case.
                        chart.PlotArea.ClearFormats();
                        chart.Walls.ClearFormats();
                        if (chart.HasLegend)
                        {
                            chart.Legend.Delete();
                        }
                        Graph.Axis xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlValue, Graph.XlAxisGroup.xlPrimary);
                        if (xlAxis.HasMajorGridlines)
                        {
                            xlAxis.MajorGridlines.Delete();
                        }
                        if (xlAxis.HasMinorGridlines)
                        {
                            xlAxis.MinorGridlines.Delete();
                        }

                        xlAxis.Delete();
                        xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlCategory, Graph.XlAxisGroup.xlPrimary);
                        if (xlAxis.HasMajorGridlines)
                        {
                            xlAxis.MajorGridlines.Delete();
                        }
                        if (xlAxis.HasMinorGridlines)
                        {
                            xlAxis.MinorGridlines.Delete();
                        }
                        chart.WallsAndGridlines2D = true;
                        chart.ApplyDataLabels(Graph.XlDataLabelsType.xlDataLabelsShowValue, Type.Missing, Type.Missing, Type.Missing);
                    }
                    else if (chartType == Graph.XlChartType.xlColumnClustered)
                    {


                  
                            // Clustered column: the same steps as the clustered bar case.
                            chart.PlotArea.ClearFormats();
                            if (chart.HasLegend)
                            {
                                chart.Legend.Delete();
                            }

                            Graph.Axis xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlValue, Graph.XlAxisGroup.xlPrimary);
                            if (xlAxis.HasMajorGridlines)
                            {
                                xlAxis.MajorGridlines.Delete();
                            }
                            if (xlAxis.HasMinorGridlines)
                            {
                                xlAxis.MinorGridlines.Delete();
                            }
                            xlAxis.Delete();
                            xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlCategory, Graph.XlAxisGroup.xlPrimary);
                            if (xlAxis.HasMajorGridlines)
                            {
                                xlAxis.MajorGridlines.Delete();
                            }
                            if (xlAxis.HasMinorGridlines)
                            {
                                xlAxis.MinorGridlines.Delete();
                            }
                            chart.WallsAndGridlines2D = false;
                            chart.ApplyDataLabels(Graph.XlDataLabelsType.xlDataLabelsShowValue, Type.Missing, Type.Missing, Type.Missing);
                        
                    }
                    else if (chartType == Graph.XlChartType.xlCylinderColClustered)
                    {
                        // Cylinder columns: like the 3D case, but the category axis is deleted as
                        // well, so only the value labels remain on the columns.
                        chart.PlotArea.ClearFormats();
                        chart.Walls.ClearFormats();
                        if (chart.HasLegend)
                        {
                            chart.Legend.Delete();
                        }

                        Graph.Axis xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlValue, Graph.XlAxisGroup.xlPrimary);
                        if (xlAxis.HasMajorGridlines)
                        {
                            xlAxis.MajorGridlines.Delete();
                        }
                        if (xlAxis.HasMinorGridlines)
                        {
                            xlAxis.MinorGridlines.Delete();
                        }
                        xlAxis.Delete();
                        xlAxis = (Graph.Axis)chart.Axes(Graph.XlAxisType.xlCategory, Graph.XlAxisGroup.xlPrimary);
                        if (xlAxis.HasMajorGridlines)
                        {
                            xlAxis.MajorGridlines.Delete();
                        }
                        if (xlAxis.HasMinorGridlines)
                        {
                            xlAxis.MinorGridlines.Delete();
                        }
                        xlAxis.Delete();
                        chart.WallsAndGridlines2D = false;
                        chart.ApplyDataLabels(Graph.XlDataLabelsType.xlDataLabelsShowValue, Type.Missing, Type.Missing, Type.Missing);
                    }
                }
                catch (Exception e)
                {
                    // Any failure in the restyle steps is traced, and the steps already done stay
                    // applied.
                    Trace.WriteLine("AddChart error " + e.Message);
                }
            }

            CultureInfoOut();
        }
        
        public void SetChartType(PowerPointMgrInterface.ShapeChartType type)
        {
            CultureInfoIn();
            
            
            // Both branches map the same interface values to chart types; a value not listed
            // leaves the type unchanged.
            if (PowerPointManager.NEW_GRAPH)
            {
                
                try
                {
                    PowerPoint.Chart _chart = shape.Chart;
                    Excel.Workbook wb = _chart.ChartData.Workbook;
                    Excel.Worksheet ws = wb.Worksheets[1];
                    // Keeps the Excel application behind the chart's data hidden while the type
                    // changes.
                    ws.Application.Visible = false;
                    System.Diagnostics.Trace.WriteLine("SetChartType 1 ");
                    if (type == PowerPointMgrInterface.ShapeChartType.BarStacked3D)
                    {
                        _chart.ChartType = Office.XlChartType.xl3DBarStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.BarClustered3D)
                    {
                        _chart.ChartType = Office.XlChartType.xl3DBarClustered;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.BarClustered)
                    {
                        _chart.ChartType = Office.XlChartType.xlBarClustered;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.BarStacked)
                    {
                        _chart.ChartType = Office.XlChartType.xlBarStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.ColumnStacked3D)
                    {
                        _chart.ChartType = Office.XlChartType.xl3DColumnStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.ColumnStacked)
                    {
                        // ColumnStacked becomes clustered columns here and in the Graph branch
                        // alike.
                        _chart.ChartType = Office.XlChartType.xlColumnClustered;
                    }
                    else if(type == PowerPointMgrInterface.ShapeChartType.Pie)
                    {
                        _chart.ChartType = Office.XlChartType.xlPie;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.PieExploded)
                    {
                        _chart.ChartType = Office.XlChartType.xlPieExploded;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Bubble)
                    {
                        _chart.ChartType = Office.XlChartType.xlBubble;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Scatter)
                    {
                        _chart.ChartType = Office.XlChartType.xlXYScatter;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Line)
                    {
                        _chart.ChartType = Office.XlChartType.xlLine;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.CylinderBarStacked)
                    {
                        _chart.ChartType = Office.XlChartType.xlCylinderBarStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.CylinderClu)
                    {
                        // CylinderClu becomes plain cylinder columns and CylinderStacked becomes
                        // clustered cylinder columns, in both branches.
                        _chart.ChartType = Office.XlChartType.xlCylinderCol;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.CylinderStacked)
                    {
                        _chart.ChartType = Office.XlChartType.xlCylinderColClustered;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Area3D)
                    {
                        _chart.ChartType = Office.XlChartType.xl3DArea;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.ConeColClus)
                    {
                        _chart.ChartType = Office.XlChartType.xlConeColClustered;
                    }
                    System.Diagnostics.Trace.WriteLine("SetChartType 2 ");
                }
                catch (Exception e)
                {
                    Trace.WriteLine("SetChartType error " + e.Message);
                }
            }
            else
            {
               
                try
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    // No chart object: restore the culture and return without changes.
                    if (_chart == null)
                    {
                        CultureInfoOut();
                        return;
                    }

                    if (type == PowerPointMgrInterface.ShapeChartType.BarStacked3D)
                    {
                        _chart.ChartType = Graph.XlChartType.xl3DBarStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.BarClustered3D)
                    {
                        _chart.ChartType = Graph.XlChartType.xl3DBarClustered;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.BarClustered)
                    {
                        _chart.ChartType = Graph.XlChartType.xlBarClustered;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.BarStacked)
                    {
                        _chart.ChartType = Graph.XlChartType.xlBarStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.ColumnStacked3D)
                    {
                        _chart.ChartType = Graph.XlChartType.xl3DColumnStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.ColumnStacked)
                    {
                        _chart.ChartType = Graph.XlChartType.xlColumnClustered;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Pie)
                    {
                        _chart.ChartType = Graph.XlChartType.xlPie;
                        // Only the Graph branch also removes the plot area border when switching
                        // to a pie.
                        _chart.PlotArea.Border.LineStyle = Graph.XlLineStyle.xlLineStyleNone;
                        
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.PieExploded)
                    {
                        _chart.ChartType = Graph.XlChartType.xlPieExploded;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Bubble)
                    {
                        _chart.ChartType = Graph.XlChartType.xlBubble;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Scatter)
                    {
                        _chart.ChartType = Graph.XlChartType.xlXYScatter;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Line)
                    {
                        _chart.ChartType = Graph.XlChartType.xlLine;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.CylinderBarStacked)
                    {
                        _chart.ChartType = Graph.XlChartType.xlCylinderBarStacked;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.CylinderClu)
                    {
                        _chart.ChartType = Graph.XlChartType.xlCylinderCol;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.CylinderStacked)
                    {
                        _chart.ChartType = Graph.XlChartType.xlCylinderColClustered;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.Area3D)
                    {
                        _chart.ChartType = Graph.XlChartType.xl3DArea;
                    }
                    else if (type == PowerPointMgrInterface.ShapeChartType.ConeColClus)
                    {
                        _chart.ChartType = Graph.XlChartType.xlConeColClustered;
                    }
                    _chart = null;
                }
                catch (Exception e)
                {
                    Trace.WriteLine("AddChart error " + e.Message);
                }
            }
            CultureInfoOut();
        }
        
        public void QuitChart()
        {
            // Works on a Graph OLE chart whatever NEW_GRAPH says: it pushes the embedded chart's
            // update to PowerPoint and then closes the Graph server. Unlike the other chart
            // methods it does not catch exceptions.
            Trace.WriteLine("!!!!!!!!!! QuitChart");
            CultureInfoIn();
            Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
            _chart.Application.Update();
            _chart.Application.Quit();
            _chart = null;
            CultureInfoOut();
        }
        
        public void UpdateChart()
        {
            Trace.WriteLine("!!!!!!!!!! UpdateChart");
            CultureInfoIn();

            // With NEW_GRAPH set only the culture is switched and restored; nothing is sent to the
            // chart.
            if (!PowerPointManager.NEW_GRAPH)
            {
                try
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    _chart.Application.Update();

                    try
                    {
                        // An Activate failure is only traced, so Quit still runs and the Graph
                        // server is closed.
                        _chart.Activate();
                    }
                    catch (Exception e1)
                    {
                        Trace.WriteLine("UpdateChart error Activate : " + e1.Message);
                    }
                    _chart.Application.Quit();
                    _chart = null;
                }
                catch (Exception e)
                {
                    Trace.WriteLine("UpdateChart error : " + e.Message);
                }
            }
            CultureInfoOut();
        }

      

        public void DeleteLegend()
        {
           
            CultureInfoIn();
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    PowerPoint.Chart chart = shape.Chart;
                    // A chart without a legend makes Delete throw; that is traced and ignored
                    // below.
                    chart.Legend.Delete();
                }
                else
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                  
                    _chart.Legend.Delete();
                   
                    _chart = null;
                }
            }
            catch (Exception e)
            {
                 Trace.WriteLine("DeleteLegend error : " + e.Message);
            }
            
            CultureInfoOut();
        }
        public void SetLegend(Boolean b)
        {
           
            CultureInfoIn();
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    Trace.WriteLine("SetLegend NEW_GRAPH : " + b);
                    PowerPoint.Chart chart = shape.Chart;
                    // Turning the legend on adds one in the chart's default position;
                    // SetLegendPosition can move it afterwards.
                    chart.HasLegend = b;
                }
                else
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    _chart.HasLegend = b;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("SetLegend error : " + e.Message);
            }
            CultureInfoOut();
        }
        public Boolean HasLegend()
        {
            // false is the default, so a failed read reports no legend, the same as a chart that
            // has none.
            Boolean b = false;
            CultureInfoIn();
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    PowerPoint.Chart chart = shape.Chart;
                    b = chart.HasLegend;

                }
                else
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    b = _chart.HasLegend;

                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("HasLegend error : " + e.Message);
            }
            
            CultureInfoOut();
            return b;
        }
        
        public void SetLegendPosition(PowerPointMgrInterface.ShapeLegendPosition pos)
        {
            CultureInfoIn();
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    PowerPoint.Chart chart = shape.Chart;

                    // Only bottom and right are handled; any other position leaves the legend
                    // where it is, and a chart with no legend ends in the traced catch.
                    if (pos == PowerPointMgrInterface.ShapeLegendPosition.BOT)
                    {
                        chart.Legend.Position = PowerPoint.XlLegendPosition.xlLegendPositionBottom;
                    }
                    else if (pos == PowerPointMgrInterface.ShapeLegendPosition.RIGHT)
                    {
                        chart.Legend.Position = PowerPoint.XlLegendPosition.xlLegendPositionRight;
                    }

                }
                else
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    if (pos == PowerPointMgrInterface.ShapeLegendPosition.BOT)
                    {
                        _chart.Legend.Position = Graph.XlLegendPosition.xlLegendPositionBottom;
                    }
                    else if (pos == PowerPointMgrInterface.ShapeLegendPosition.RIGHT)
                    {
                        _chart.Legend.Position = Graph.XlLegendPosition.xlLegendPositionRight;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("SetLegendPosition error : " + e.Message);
            }
            CultureInfoOut();
        }
        
        public void SetGraphTitles(String title, String axisX, String axisY)
        {
         
            CultureInfoIn();
            
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    // A new-style shape without a chart is left alone without tracing anything.
                    Office.MsoTriState hasChart = shape.HasChart;
                    if (hasChart == Office.MsoTriState.msoTrue)
                    {
                        PowerPoint.Chart chart = shape.Chart;
                        // This branch assigns the title even when it is null; the Graph branch
                        // skips a null title.
                        chart.ChartTitle.Text = title;

                        // axisX is written to the value axis title and axisY to the category axis
                        // title; a null argument keeps the existing axis title.
                        PowerPoint.Axis axis = chart.Axes(PowerPoint.XlAxisType.xlValue, PowerPoint.XlAxisGroup.xlPrimary);
                        if (axisX!=null)
                        {
                            axis.AxisTitle.Text = axisX;
                        }
                        axis = chart.Axes(PowerPoint.XlAxisType.xlCategory, PowerPoint.XlAxisGroup.xlPrimary);
                        if (axisY!=null)
                        {
                            axis.AxisTitle.Text = axisY;
                        }
                    }

                }
                else
                {
                    // In the Graph branch each of the three titles is set only when its argument
                    // is not null.
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    if (title != null)
                    {
                        _chart.ChartTitle.Text = title;
                    }
                    Graph.Axis axis = ((Graph.Axis)_chart.Axes(Graph.XlAxisType.xlValue, Graph.XlAxisGroup.xlPrimary));
                    if (axisX != null)
                    {
                        axis.AxisTitle.Text = axisX;
                    }
                    axis = ((Graph.Axis)_chart.Axes(Graph.XlAxisType.xlCategory, Graph.XlAxisGroup.xlPrimary));
                    if (axisY != null)
                    {
                        axis.AxisTitle.Text = axisY;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("SetGraphTitles exception : " + e.Message);
            }
            CultureInfoOut();
        }
       
        public int GetGraphColor(int rightAnsNum)
        {
            CultureInfoIn();
            // 0 is returned on failure, which cannot be told apart from black.
            int color = 0;
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    PowerPoint.Chart chart = shape.Chart;
                    // Looks at point rightAnsNum, counted from 1, in the first series only.
                    PowerPoint.Series series = chart.SeriesCollection(1);

                    PowerPoint.Point point = series.Points(rightAnsNum);

                    double d = point.Interior.Color;
                    
                    // Interior.Color is an OLE colour with red in the low byte; FromOle splits it
                    // and the next line packs R + G*256 + B*65536 in the same layout, so pure
                    // green 0x00FF00 (65280) comes back as 65280.
                    System.Drawing.Color col = System.Drawing.ColorTranslator.FromOle((Int32)d);
                   
                    color = col.R + col.G * 256 + col.B * 256*256;
                }
                else
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    Graph.Series series = _chart.SeriesCollection(1);

                    // Same read as the new-style branch; an index past the last point throws and
                    // the method returns 0.
                    Graph.Point point = series.Points(rightAnsNum);

                    double d = point.Interior.Color;
                    System.Drawing.Color col = System.Drawing.ColorTranslator.FromOle((Int32)d);
                    color = col.R + col.G * 256 + col.B * 256*256;
                    Trace.WriteLine("GetGraphColor " + d.ToString()+","+color+","+d+","+point.Interior.Color.GetType()+","+col.ToString());
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("GetGraphColor error "+e.Message);
            }
            CultureInfoOut();
            return color;
        }

        
        public void SetGraphColor(int rightAnsNum, int color)
        {
            CultureInfoIn();
            
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    PowerPoint.Chart chart = shape.Chart;
                    PowerPoint.Series series = chart.SeriesCollection(1);

                    PowerPoint.Point point = series.Points(rightAnsNum);

                    // Values above 0xFFFFFF keep only their low byte, so 0x1000080 becomes 0x80,
                    // pure red.
                    if (color > 0xffffff)
                    {
                        color %= 256;
                    }
                    Trace.WriteLine("SetGraphColor " + color + "," + color / 65536 + "," + color / 256 % 256 + "," + color % 65536 % 256);
                    // FromArgb takes red from the low byte, green from the middle and blue from
                    // the high byte; packing them back gives the input again, so 0xFF8000 (red 0,
                    // green 128, blue 255) is stored as 16744448. A negative colour makes FromArgb
                    // throw, which ends in the trace.
                    System.Drawing.Color col = System.Drawing.Color.FromArgb(255,color % 65536 % 256, color / 256 % 256, color / 65536);
                    Double dbl = (Double)(col.R + col.G * 256 + col.B * 65536);
                    point.Interior.Color = dbl;
                }
                else
                {
                    Trace.WriteLine("SetGraphColor " + color);


                    // Same conversion for the Graph chart, with extra traces of the value and
                    // ColorIndex before and after the write.
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    Graph.Series series = _chart.SeriesCollection(1);
                    Graph.Point point = series.Points(rightAnsNum);

                    if (color > 0xffffff)
                    {
                        color %= 256;
                    }
                    Trace.WriteLine("SetGraphColor " + color + ","+color/65536+","+ color / 256 % 256+"," + color % 65536 % 256);
                    System.Drawing.Color col = System.Drawing.Color.FromArgb(255, color % 65536 % 256, color / 256 % 256, color / 65536);
                    Double dbl = (Double)(col.R + col.G * 256 + col.B * 256*256);
                    Trace.WriteLine("SetGraphColor val "+dbl+","+point.Interior.ColorIndex);
                    // Interior.Color takes a double holding the red-low integer built above.
                    point.Interior.Color =dbl ;
                    Trace.WriteLine("SetGraphColor test " + ((Double)point.Interior.Color).ToString() +","+point.Interior.ColorIndex);
                    Trace.WriteLine("SetGraphColor " + series + "," + rightAnsNum+","+color+","+dbl+","+col);
                }
            }
            catch(Exception e)
            {
                Trace.WriteLine("SetGraphColor error " + e.Message);
            }
            CultureInfoOut();
        }
        
        public void SetPercentageValue(Boolean b)
        {
            CultureInfoIn();
            try
            {
                if (PowerPointManager.NEW_GRAPH)
                {
                    PowerPoint.Chart chart = shape.Chart;

                    PowerPoint.Series series = chart.SeriesCollection(1);
                    // Only the first data label of the first series is changed.
                    PowerPoint.DataLabel dl = series.DataLabels(1);
                    if (b)
                    {
                        // "0%" shows the value times 100 with no decimals, so 0.25 displays as
                        // 25%; "General" shows the stored number as it is.
                        dl.NumberFormat = "0%";
                       
                    }
                    else
                    {
                        dl.NumberFormat = "General";
                    }
                }
                else
                {
                    Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                    // The Graph branch reads the first series through the collection's Item, also
                    // 1-based.
                    Graph.SeriesCollection seriesCollection = _chart.SeriesCollection();
                    Graph.Series series =seriesCollection.Item(1);
                    Graph.DataLabel dl = series.DataLabels(1);

                    if (b)
                    {
                        dl.NumberFormat = "0%";
                    }
                    else
                    {
                        dl.NumberFormat = "General";
                    }
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine("SetPercentageValue error " + e.Message);
            }
            CultureInfoOut();
        }

        /// <summary>
        /// Sets the number format of the data labels of points 1..pointCount in series
        /// 1..seriesCount: a percentage with the given decimals, or "General" for the raw value.
        /// The two last flags come from the renderer's calls; nothing here uses them.
        /// </summary>
        public void ApplyDataLabel(Boolean percent, int pointCount, int seriesCount, int decimals, Boolean flag1, Boolean flag2)
        {
            // The culture switch wraps the whole loop, and the format string is built once for all
            // labels.
            CultureInfoIn();
            String format = "General";
            if (percent)
            {
                // decimals of 2 gives "0.00%", so 0.1234 shows as 12.34%; zero or a negative count
                // gives "0%", so 0.1234 shows as 12%.
                format = (decimals > 0 ? "0." + new String('0', decimals) : "0") + "%";
            }
            try
            {
                // Series and points are counted from 1; a count of 0 or less skips the loop and
                // changes nothing. The first label that fails, such as a point past the end of a
                // series, stops the whole loop, so earlier labels keep the new format and later
                // ones the old.
                for (int s = 1; s <= seriesCount; s++)
                {
                    for (int p = 1; p <= pointCount; p++)
                    {
                        if (PowerPointManager.NEW_GRAPH)
                        {
                            PowerPoint.Series series = shape.Chart.SeriesCollection(s);
                            series.DataLabels(p).NumberFormat = format;
                        }
                        else
                        {
                            // The Graph chart is fetched again for every label, and the new-style
                            // branch reads shape.Chart again in the same way.
                            Graph.Chart _chart = (Graph.Chart)shape.OLEFormat.Object;
                            Graph.Series series = _chart.SeriesCollection(s);
                            series.DataLabels(p).NumberFormat = format;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("ApplyDataLabel error " + e.Message);
            }
            CultureInfoOut();
        }

        public void PlaySound()
        {
            // Marks the shape's sound or movie to play when its entry animation runs; nothing is
            // played by this call.
            shape.AnimationSettings.PlaySettings.PlayOnEntry = Office.MsoTriState.msoTrue;

        }
        public PowerPointMgrInterface.PowerPointShape CopyShape()
        {
            try
            {
                // Duplicate returns a range holding only the copy, indexed from 1; the copy is
                // wrapped and the original is left as it was. Any failure yields null.
                PowerPoint.ShapeRange sr = shape.Duplicate();
                return new PowerPointShape(sr[1]);
            }
            catch (Exception)
            {

            }
            return null;
        }

        public void SpecialChartDuplicate()
        {
            try
            {
                

                // Replaces the shape with its own duplicate in place, keeping position and name.
                PowerPoint.ShapeRange sr = shape.Duplicate();
                // Position and name are read before the original is deleted, since a deleted shape
                // can no longer be queried.
                float left = shape.Left;
                float top = shape.Top;
                String name = shape.Name;
                shape.Delete();
                // From here on this wrapper points at the copy, so Id now reports the copy's Id.
                shape = sr[1];
                // Duplicate places the copy offset from its source, so the original position is
                // put back, and the name is reused so lookups by name still find the shape.
                shape.Left = left;
                shape.Top = top;
                shape.Name = name;
            }
            catch (Exception)
            {
              
            }
        }
       
        /// <summary>
        /// Turns a 1-based column number into spreadsheet letters: 1 gives "A" and 26 gives "Z"; 28
        /// gives (27/26 = 1, "A") then (27%26 = 1, "B"), so "AB"; 702 gives "ZZ". 0 is treated as
        /// 1, and a negative number makes the LETTERS lookup throw.
        /// </summary>
        private string getColumnName(int index)
        {
            string columnStr = "";
            if (index == 0)
                index = 1;
            if (index < 27)
            {
                char let = LETTERS[index - 1];
                columnStr = "" + let;

            }
            else if (index < 703)
            {
                // The quotient picks the first letter and the remainder the second, both from
                // index - 1 so that 52 gives "AZ" rather than "B" followed by an out-of-range
                // letter.
                int dividedResult1 = (index - 1) / 26;
                int dividedResult2 = (index - 1) % 26;
                char let1 = LETTERS[dividedResult1 - 1];
                columnStr = let1 + "" + LETTERS[dividedResult2];
            }
            else
            {
                int dividedResult1 = (index - 1) / 702;
                int dividedResult2 = ((index - 1) % 702) / 26;
                int dividedResult3 = ((index - 1) % 702) % 26;
                char let1 = LETTERS[dividedResult1 - 1];

                columnStr = let1 + "" + LETTERS[dividedResult2] + "" + LETTERS[dividedResult3];
            }
            // Any index above 256 returns "IV", column 256, after a trace line, whatever was
            // computed above; 257 gives "IV" rather than "IW".
            if (index > 256)
            {
                Trace.WriteLine("Max index reach " + index);
                return "IV";
            }
            return columnStr;
        }
    }
}
