// Stand-in for Microsoft Graph (Microsoft.Office.Interop.Graph), the OLE chart server PowerPoint
// embeds as "MSGraph.Chart": it cannot run here. Only the members PowerPointMgr calls; PowerPointMgr
// takes this path only for PowerPoint "14", while the PowerPoint stand-in reads "16.0".
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Graph
{
    public enum XlChartType
    {
        xlPie = 5, xlBarClustered = 57, xl3DColumnClustered = 54, xlColumnClustered = 51, xlCylinderColClustered = 92,
        xl3DBarStacked = 61, xl3DBarClustered = 60, xlBarStacked = 58, xl3DColumnStacked = 55, xlPieExploded = 69,
        xlBubble = 15, xlXYScatter = -4169, xlLine = 4, xlCylinderBarStacked = 96, xlCylinderCol = 98, xl3DArea = -4098,
        xlConeColClustered = 99
    }
    public enum XlDataLabelsType { xlDataLabelsShowValue = 2, xlDataLabelsShowLabelAndPercent = 5 }
    public enum XlAxisType { xlCategory = 1, xlValue = 2 }
    public enum XlAxisGroup { xlPrimary = 1, xlSecondary = 2 }
    public enum XlLegendPosition { xlLegendPositionBottom = -4107, xlLegendPositionRight = -4152 }
    public enum XlLineStyle { xlContinuous = 1, xlLineStyleNone = -4142 }

    public class Chart
    {
        private readonly Dictionary<string, Axis> axes = new Dictionary<string, Axis>();
        private readonly SeriesCollection series = new SeriesCollection();

        public Chart() { Legend = new Legend(this); }

        public XlChartType ChartType { get; set; } = XlChartType.xl3DColumnClustered;
        public GraphApplication Application { get; } = new GraphApplication();
        public PlotArea PlotArea { get; } = new PlotArea();
        public bool HasLegend { get; set; } = true;
        public Legend Legend { get; private set; }
        public bool WallsAndGridlines2D { get; set; }
        public PlotArea Walls { get; } = new PlotArea();
        public ChartTitle ChartTitle { get; } = new ChartTitle();
        internal XlDataLabelsType DataLabelsType { get; private set; }

        /// <summary>
        /// Only the type is kept; the other arguments are ignored and no labels appear, unlike
        /// Graph.
        /// </summary>
        public void ApplyDataLabels(XlDataLabelsType Type, object LegendKey, object AutoText, object HasLeaderLines) { DataLabelsType = Type; }

        public object Axes(object Type, XlAxisGroup AxisGroup)
        {
            // Any type and group yields an axis made on first use; Graph raises an error for an
            // axis the chart lacks.
            string key = Convert.ToInt32(Type) + "/" + AxisGroup;
            if (!axes.ContainsKey(key)) axes[key] = new Axis();
            return axes[key];
        }

        /// <summary>Late bound, as Graph gives it: with an index, the series; without, the collection.</summary>
        public dynamic SeriesCollection(object Index = null) { return Index == null ? (dynamic)series : series.Item(Index); }

        /// <summary>
        /// Does nothing here; in Graph it makes the chart the active one.
        /// </summary>
        public void Activate() { }
    }

    public class GraphApplication
    {
        public DataSheet DataSheet { get; } = new DataSheet();
        /// <summary>Graph writes its data back into the embedding slide; here both are the same objects.</summary>
        public void Update() { }
        public void Quit() { }
    }

    public class PlotArea
    {
        public Border Border { get; } = new Border();
        internal bool Formatted { get; private set; } = true;
        public void ClearFormats() { Formatted = false; }
    }

    public class Border
    {
        public XlLineStyle LineStyle { get; set; } = XlLineStyle.xlContinuous;
    }

    public class Legend
    {
        private readonly Chart chart;
        internal Legend(Chart chart) { this.chart = chart; }

        public XlLegendPosition Position { get; set; } = XlLegendPosition.xlLegendPositionRight;
        public void Delete() { chart.HasLegend = false; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
    }

    public class Axis
    {
        internal bool Deleted { get; private set; }
        public bool HasMajorGridlines { get { return !MajorGridlines.Deleted; } }
        public bool HasMinorGridlines { get { return !MinorGridlines.Deleted; } }
        public Gridlines MajorGridlines { get; } = new Gridlines();
        public Gridlines MinorGridlines { get; } = new Gridlines();
        public ChartTitle AxisTitle { get; } = new ChartTitle();
        public void Delete() { Deleted = true; }
    }

    public class Gridlines
    {
        internal bool Deleted { get; private set; }
        public void Delete() { Deleted = true; }
    }

    public class SeriesCollection
    {
        private readonly Dictionary<int, Series> series = new Dictionary<int, Series>();

        public Series Item(object Index)
        {
            int i = Convert.ToInt32(Index);
            // Any index gives a series, made on first use; Graph raises an error for a series that
            // is not there.
            if (!series.ContainsKey(i)) series[i] = new Series();
            return series[i];
        }
    }

    public class Series
    {
        private readonly Dictionary<int, Point> points = new Dictionary<int, Point>();
        private readonly Dictionary<int, DataLabel> labels = new Dictionary<int, DataLabel>();

        public Point Points(object Index)
        {
            int i = Convert.ToInt32(Index);
            if (!points.ContainsKey(i)) points[i] = new Point();
            return points[i];
        }

        public DataLabel DataLabels(object Index)
        {
            int i = Convert.ToInt32(Index);
            if (!labels.ContainsKey(i)) labels[i] = new DataLabel();
            return labels[i];
        }
    }

    public class Point
    {
        public Interior Interior { get; } = new Interior();
    }

    public class Interior
    {
        public double Color { get; set; }
        /// <summary>
        /// Always 0 in this stub; Graph gives the palette index of the colour.
        /// </summary>
        public int ColorIndex { get { return 0; } }
    }

    public class DataLabel
    {
        public string NumberFormat { get; set; } = "General";
    }

    public class DataSheet
    {
        private readonly Dictionary<string, Range> cells = new Dictionary<string, Range>();

        public DataSheet() { Cells = new Range(this, 0, 0); Rows = Cells; }

        /// <summary>The whole sheet: indexed by row and column it gives a cell.</summary>
        public Range Cells { get; private set; }
        public Range Rows { get; private set; }

        internal Range Cell(object row, object col)
        {
            string key = row + "," + col;
            if (!cells.ContainsKey(key)) cells[key] = new Range(this, Convert.ToInt32(row), Convert.ToInt32(col));
            return cells[key];
        }

        internal void Clear() { cells.Clear(); }
    }

    public class Range
    {
        private readonly DataSheet sheet;
        private readonly int row, col;

        internal Range(DataSheet sheet, int row, int col) { this.sheet = sheet; this.row = row; this.col = col; }

        /// <summary>Late bound, as Graph gives it: reads the cell, a value written here goes into it.</summary>
        public dynamic this[object Row, object Column]
        {
            get { return sheet.Cell(Row, Column); }
            set { sheet.Cell(Row, Column).Value2 = value; }
        }

        public object Value2 { get; set; }

        /// <summary>
        /// Empties every cell of the sheet, even when this range is one cell; Graph clears only the
        /// range.
        /// </summary>
        public void Clear() { sheet.Clear(); }
    }
}
