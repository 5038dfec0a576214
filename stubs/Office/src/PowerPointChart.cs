// Stand-in for PowerPoint's chart objects (Microsoft.Office.Interop.PowerPoint.Chart and parts):
// PowerPoint cannot run here. A chart keeps its type, legend, titles, axes, point colours and label
// formats in memory; its data sheet is an Excel workbook of the Excel stand-in. Nothing is drawn.
// A copied chart shares its data and point formats with the original.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Chart
    {
        private readonly Dictionary<string, Axis> axes = new Dictionary<string, Axis>();
        private readonly Dictionary<int, Series> series = new Dictionary<int, Series>();

        internal Chart(Microsoft.Office.Core.XlChartType type)
        {
            ChartType = type;
            Legend = new Legend(this);
        }

        public Microsoft.Office.Core.XlChartType ChartType { get; set; }
        public ChartData ChartData { get; } = new ChartData();
        public bool HasLegend { get; set; } = true;
        public Legend Legend { get; private set; }
        public ChartTitle ChartTitle { get; private set; } = new ChartTitle();
        public PlotArea PlotArea { get; } = new PlotArea();
        internal XlDataLabelsType DataLabelsType { get; private set; }

        /// <summary>PowerPoint redraws the chart from its data here; the stand-in draws nothing.</summary>
        public void Refresh() { }

        public void ApplyDataLabels(XlDataLabelsType Type, object LegendKey, object AutoText, object HasLeaderLines, object ShowSeriesName,
            object ShowCategoryName, object ShowValue, object ShowPercentage, object ShowBubbleSize, object Separator)
        {
            DataLabelsType = Type;
        }

        /// <summary>Type 1 = category axis, 2 = value axis (read as a number, whatever enum it comes in).</summary>
        public Axis Axes(object Type, XlAxisGroup AxisGroup)
        {
            string key = Convert.ToInt32(Type) + "/" + AxisGroup;
            if (!axes.ContainsKey(key)) axes[key] = new Axis();
            return axes[key];
        }

        public Series SeriesCollection(object Index)
        {
            int i = Convert.ToInt32(Index);
            if (!series.ContainsKey(i)) series[i] = new Series();
            return series[i];
        }

        internal Chart Clone()
        {
            Chart c = (Chart)MemberwiseClone();
            c.Legend = new Legend(c) { Position = Legend.Position };
            c.ChartTitle = new ChartTitle { Text = ChartTitle.Text };
            return c;
        }
    }

    public class ChartData
    {
        private Microsoft.Office.Interop.Excel.Workbook workbook;

        public Microsoft.Office.Interop.Excel.Workbook Workbook
        {
            get
            {
                if (workbook == null) workbook = new Microsoft.Office.Interop.Excel.Workbooks().Add();
                return workbook;
            }
        }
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

    public class PlotArea
    {
        internal bool Formatted { get; private set; } = true;
        public void ClearFormats() { Formatted = false; }
    }

    public class Axis
    {
        public bool HasMajorGridlines { get { return !MajorGridlines.Deleted; } }
        public bool HasMinorGridlines { get { return !MinorGridlines.Deleted; } }
        public Gridlines MajorGridlines { get; } = new Gridlines();
        public Gridlines MinorGridlines { get; } = new Gridlines();
        public Gridlines TickLabels { get; } = new Gridlines();
        public ChartTitle AxisTitle { get; } = new ChartTitle();
    }

    /// <summary>Gridlines or tick labels of an axis: shown until deleted.</summary>
    public class Gridlines
    {
        internal bool Deleted { get; private set; }
        public void Delete() { Deleted = true; }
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
    }

    public class DataLabel
    {
        public string NumberFormat { get; set; } = "General";
    }
}

namespace Microsoft.Office.Interop.Excel
{
    // What PowerPoint does with a chart's data workbook that the Excel stand-in's members do not cover.
    public static class ChartDataWorkbook
    {
        /// <summary>Closes the chart's data window; the data stays with the chart.</summary>
        public static void Close(this Workbook book) { }

        /// <summary>The chart reads its data anew on Refresh; nothing to do here.</summary>
        public static void RefreshAll(this Workbook book) { }

        public static void ClearContents(this Range range) { range.Clear(); }
    }
}
