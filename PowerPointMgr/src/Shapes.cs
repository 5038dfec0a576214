/*
 * Wraps the shape collection of one slide and returns each shape it adds or looks up inside a
 * PowerPointShape wrapper. Chart creation calls CultureInfoIn to switch the thread culture to
 * en-US and CultureInfoOut to switch it back, so the two must be called in that order. AddChart
 * reads the static PowerPointManager.NEW_GRAPH flag to choose between a native chart and an
 * MSGraph OLE object, and AddNewChart sets that flag to true. Group and Range turn failures into a
 * null return. The plain add methods let COM exceptions reach the caller.
 */
using System;
using System.Diagnostics;
using Microsoft.Office.Interop.PowerPoint;
using ShapeRange = Microsoft.Office.Interop.PowerPoint.ShapeRange;
using _Slide = Microsoft.Office.Interop.PowerPoint._Slide;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;
using Microsoft.Office.Interop.Excel;
using System.Threading;
using System.Globalization;
using PowerPointMgrInterface;
using Microsoft.Office.Core;

namespace PowerPointMgr
{
    /// <summary>
    /// Adds and looks up shapes on a single slide. The oldCi field holds the culture to restore
    /// while chart creation runs under en-US.
    /// </summary>
    public class Shapes : PowerPointMgrInterface.Shapes
    {
        _Slide slide;
        CultureInfo oldCi;
        public Shapes(_Slide slide)
        {
            this.slide = slide;
        }

        /// <summary>
        /// An unknown name is not caught here, so the COM exception reaches the caller; GetShape on
        /// the slide wrapper logs it and returns null instead.
        /// </summary>
        public PowerPointMgrInterface.PowerPointShape this[string key]
        {
            get { return new PowerPointShape(slide.Shapes[key]); }
        }

        /// <summary>
        /// Office collections are 1-based, so index 1 is the first shape and Count is the last.
        /// </summary>
        public PowerPointMgrInterface.PowerPointShape this[int index]
        {
            get { return new PowerPointShape(slide.Shapes[index]); }
        }

        /// <summary>
        /// Read live from the COM collection on each access, so shapes added by other code are
        /// counted too.
        /// </summary>
        public int Count
        {
            get { return slide.Shapes.Count; }
        }


        public PowerPointMgrInterface.PowerPointShape AddTextboxTextOrientationHorizontal(float left, float top, float width, float height)
        {
            Shape shape;
            MsoTextOrientation orient;
            orient = Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal;
            // The textbox starts empty; callers set its text through the returned wrapper.
            shape = slide.Shapes.AddTextbox(orient, left, top, width, height);
            return new PowerPointShape(shape);
        }

        public PowerPointMgrInterface.PowerPointShape AddTextboxTextOrientationVerticalFarEast(float left, float top, float width, float height)
        {
            Shape shape;
            MsoTextOrientation orient;
            orient = Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationVerticalFarEast;
            shape = slide.Shapes.AddTextbox(orient, left, top, width, height);
            return new PowerPointShape(shape);
        }


        public PowerPointMgrInterface.PowerPointShape AddShapeOval(float left, float top, float width, float height)
        {
            Shape shape;
            shape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval, left, top, width, height);
            return new PowerPointShape(shape);
        }

        public PowerPointMgrInterface.PowerPointShape AddPicture(string picturePath, float left, float top, float width, float height)
        {
            
            // The first tri-state argument is LinkToFile (false) and the second is
            // SaveWithDocument (true). The picture is therefore embedded in the presentation
            // rather than linked to the file at picturePath.
            Shape shape = slide.Shapes.AddPicture(picturePath,
                Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoTrue,
                        left, top, width, height);
            return new PowerPointShape(shape);
        }

        /// <summary>
        /// Saves the caller's culture only once, so a nested call cannot overwrite it with en-US.
        /// </summary>
        private void CultureInfoIn()
        {
            if (oldCi == null)
            {
                oldCi = Thread.CurrentThread.CurrentCulture;
            }
            // A fresh en-US culture is set on every call, even when a caller's culture was already
            // saved.
            CultureInfo ci = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = ci;
        }

        private void CultureInfoOut()
        {
            // Clearing oldCi lets the next CultureInfoIn save whatever culture is current at that
            // time. A call without a matching CultureInfoIn changes nothing.
            if (oldCi != null)
            {
                Thread.CurrentThread.CurrentCulture = oldCi;
                oldCi = null;
            }
        }

        /// <summary>
        /// Chart creation runs under the en-US culture. Every path, including the error path,
        /// restores the saved culture before returning.
        /// </summary>
        public PowerPointMgrInterface.PowerPointShape AddChart(float left, float top, float width, float height)
        {
            // The switch happens before the try, so the restore calls below all undo this one
            // switch.
            CultureInfoIn();
            try
            {
                // NEW_GRAPH is static, so one AddNewChart call on any slide changes which branch
                // every later AddChart takes.
                if (PowerPointManager.NEW_GRAPH)
                {
                    // This path uses the flat clustered-column type, while AddNewChart uses only
                    // the 3D variants.
                    Shape shape = slide.Shapes.AddChart(Microsoft.Office.Core.XlChartType.xlColumnClustered, left, top, width, height);
                    // If AddChart returns null, the data setup is skipped, but a wrapper around
                    // null is still returned below.
                    if (shape != null)
                    {
                        Microsoft.Office.Interop.PowerPoint.Chart chart = shape.Chart;
                        ChartData chartdata = chart.ChartData;
                        Workbook workbook = chartdata.Workbook;
                        // Worksheets are 1-based; the first sheet holds the chart's default sample
                        // data, which is cleared so the chart starts empty.
                        Worksheet data_sheet = workbook.Worksheets[1];
                        data_sheet.Cells.ClearContents();
                        workbook.RefreshAll();
                        // The workbook is closed after its contents are cleared and refreshed, so
                        // the chart's data window is not left open.
                        workbook.Close();
                        // tell PowerPoint to update the graph
                        chart.Refresh();
                    }

                    // On success the culture is restored here before returning, and the restore
                    // after the catch is never reached.
                    CultureInfoOut();
                    return new PowerPointShape(shape);
                }

                // The empty file name creates a new embedded graph instead of loading one from a
                // file. The msoFalse values mean it is not shown as an icon and not linked.
                Shape shapeOLE = slide.Shapes.AddOLEObject(left, top,
                        width, height, "MSGraph.Chart", string.Empty,
                        Microsoft.Office.Core.MsoTriState.msoFalse,
                        String.Empty, 0, string.Empty,
                        Microsoft.Office.Core.MsoTriState.msoFalse);
                CultureInfoOut();
                return new PowerPointShape(shapeOLE);
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown. Control falls through to the restore
                // below, so the culture is restored exactly once on this path too.
                Trace.WriteLine("AddChart error " + e.Message);
            }
            CultureInfoOut();
            // On failure a wrapper around null is returned, not null itself.
            return new PowerPointShape(null);
        }

        public PowerPointMgrInterface.PowerPointShape AddNewChart(ShapeChartType type, float left, float top, float width, float height)
        {
            Shape shape = null;
            // The culture is switched before the flag is set and before any chart call, so a
            // failure inside the try still ends at the single restore below.
            CultureInfoIn();
            // This sets the shared flag that AddChart reads, so later AddChart calls also take the
            // chart path instead of the OLE path.
            PowerPointManager.NEW_GRAPH = true;
            try
            {
                shape = null;
                // A type not listed below leaves shape null, and a wrapper around null is
                // returned.
                if (type == ShapeChartType.COLUMN_CLUSTERED)
                {
                    // Each requested type maps to its 3D variant. For example, PIE gives xl3DPie
                    // and BAR_CLUSTERED gives xl3DBarClustered.
                    shape = slide.Shapes.AddChart(Microsoft.Office.Core.XlChartType.xl3DColumnClustered, left, top, width, height);
                }
                else if (type == ShapeChartType.BAR_CLUSTERED)
                {
                    shape = slide.Shapes.AddChart(Microsoft.Office.Core.XlChartType.xl3DBarClustered, left, top, width, height);
                }
                else if (type == ShapeChartType.PIE)
                {
                    shape = slide.Shapes.AddChart(Microsoft.Office.Core.XlChartType.xl3DPie, left, top, width, height);
                }
                if (shape != null)
                {
                    Microsoft.Office.Interop.PowerPoint.Chart chart = shape.Chart;

                    ChartData chartdata = chart.ChartData;
                    Workbook workbook = chartdata.Workbook;
                    // As in AddChart, the first sheet's default sample data is cleared so the new
                    // chart starts with no series values.
                    Worksheet data_sheet = workbook.Worksheets[1];
                    data_sheet.Cells.ClearContents();
                    workbook.RefreshAll();
                    workbook.Close();
                    chart.Refresh();
                }

            }
            catch (Exception e)
            {
                Trace.WriteLine("AddChart error " + e.Message);
            }

            // This method has one restore point after the try/catch, so success and failure both
            // pass through it.
            CultureInfoOut();
            return new PowerPointShape(shape);
        }

        public PowerPointMgrInterface.PowerPointShape AddOLEObject(string className, float left, float top, float width, float height)
        {
            // className is passed as the programmatic identifier, and the empty file name makes a
            // new embedded object. Unlike AddChart, this does not switch the culture, and COM
            // errors reach the caller.
            Shape shape = slide.Shapes.AddOLEObject(left, top,
                    width, height, className, "",
                    Microsoft.Office.Core.MsoTriState.msoFalse,
                    String.Empty, 0, string.Empty,
                    Microsoft.Office.Core.MsoTriState.msoFalse);
            return new PowerPointShape(shape);
        }

        public PowerPointMgrInterface.PowerPointShape AddShapeRectangle(float left, float top, float width, float height)
        {
            Shape shape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle,
                                    left, top, width, height);
            return new PowerPointShape(shape);
        }

        public PowerPointMgrInterface.PowerPointShape AddShapeFlowChartDelay(float left, float top, float width, float height)
        {
            Shape shape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDelay,
                                    left, top, width, height);
            return new PowerPointShape(shape);
        }



        public PowerPointMgrInterface.PowerPointShape AddMediaObject(string path, float left, float top, float width, float height)
        {
            // The media is placed at the given position with the given size.
            Shape shape = slide.Shapes.AddMediaObject(path,
                left, top, width, height);
            return new PowerPointShape(shape);
        }

        public PowerPointMgrInterface.PowerPointShape AddButtonActionObject(string macroName, float left, float top, float width, float height)
        {
            // The custom action button shape has no built-in action, so its click action is set
            // here.
            Shape shape = slide.Shapes.AddShape(Microsoft.Office.Core.MsoAutoShapeType.msoShapeActionButtonCustom,
                                    left, top, width, height);
            // Clicking the button in a slide show runs the named macro.
            shape.ActionSettings[PpMouseActivation.ppMouseClick].Action = PpActionType.ppActionRunMacro;
            // The action type is set before the macro name; Run only takes effect when the action
            // is ppActionRunMacro.
            shape.ActionSettings[PpMouseActivation.ppMouseClick].Run = macroName;
            return new PowerPointShape(shape);
        }


        /// <summary>
        /// objs holds shape names or 1-based indexes as accepted by Shapes.Range. The grouped
        /// shapes become items of the returned group shape.
        /// </summary>
        public PowerPointMgrInterface.PowerPointShape Group(object[] objs)
        {
            try
            {
                // An empty array or an unknown name makes Range or Group throw, and null is
                // returned.
                return new PowerPointShape(slide.Shapes.Range(objs).Group());
            }
            catch (Exception)
            {
                return null;
            }
        }

        public PowerPointMgrInterface.PowerPointShapeRange Range(object[] objs)
        {
            try
            {
                // The range is wrapped without grouping, so its shapes stay separate on the slide.
                return new PowerPointShapeRange(slide.Shapes.Range(objs));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
