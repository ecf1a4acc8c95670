// Stand-in for Microsoft.Office.Interop.PowerPoint chart objects: plain classes with settable state and
// collections, no COM. SeriesCollection and Axes answer as PowerPoint's late-bound (VARIANT) members do.
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Chart
    {
        public XlChartType ChartType { get; set; }
        public object ChartStyle { get; set; }
        public bool HasTitle { get; set; }
        public ChartTitle ChartTitle { get; set; } = new ChartTitle();
        public bool HasLegend { get; set; }
        public Legend Legend { get; set; } = new Legend();
        public bool HasDataTable { get; set; }
        public PlotArea PlotArea { get; set; } = new PlotArea();
        public ChartArea ChartArea { get; set; } = new ChartArea();
        public Walls BackWall { get; set; } = new Walls();
        public Walls SideWall { get; set; } = new Walls();
        public Floor Floor { get; set; } = new Floor();
        public float GapDepth { get; set; }
        public bool HasPivotFields { get; set; }
        public float HeightPercent { get; set; }
        public Shapes Shapes { get; set; } = new Shapes();

        /// <summary>The shape holding the chart.</summary>
        public dynamic Parent { get; set; }

        /// <summary>Stand-in state: the chart's series, in order.</summary>
        public SeriesCollection Series { get; set; } = new SeriesCollection();

        /// <summary>Stand-in state: the chart's axes by (XlAxisType number, axis group).</summary>
        public Dictionary<string, Axis> AxisList { get; } = new Dictionary<string, Axis>();

        /// <summary>The whole series collection, or one series by its 1-based index.</summary>
        public dynamic SeriesCollection(object Index = null)
        {
            if (Index == null)
            {
                return Series;
            }
            return Series[System.Convert.ToInt32(Index)];
        }

        public dynamic Axes(object Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary)
        {
            Axis axis;
            AxisList.TryGetValue(System.Convert.ToInt32(Type) + "," + AxisGroup, out axis);
            return axis;
        }
    }

    public class SeriesCollection : PptCollection<Series>
    {
        /// <summary>Count as the grader spells it late-bound (COM names are case-insensitive; this stand-in's are not).</summary>
        public int count { get { return Count; } }
    }

    public class Series
    {
        public string Name { get; set; }
        public XlChartType ChartType { get; set; }
        public object Values { get; set; }
        public object XValues { get; set; }
        public bool HasDataLabels { get; set; }
        public XlMarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; }
        public int MarkerBackgroundColor { get; set; }

        /// <summary>Stand-in state: the data labels and points of the series, in order.</summary>
        public List<DataLabel> DataLabelList { get; } = new List<DataLabel>();
        public List<Point> PointList { get; } = new List<Point>();

        /// <summary>All data labels, or one by its 1-based index.</summary>
        public dynamic DataLabels(object Index = null)
        {
            return Index == null ? (dynamic)DataLabelList : DataLabelList[System.Convert.ToInt32(Index) - 1];
        }

        /// <summary>All points, or one by its 1-based index.</summary>
        public dynamic Points(object Index = null)
        {
            return Index == null ? (dynamic)PointList : PointList[System.Convert.ToInt32(Index) - 1];
        }
    }

    public class Point
    {
        public ChartFormat Format { get; set; } = new ChartFormat();
        public DataLabel DataLabel { get; set; } = new DataLabel();
    }

    public class DataLabel
    {
        public string Text { get; set; }
        public bool ShowRange { get; set; }
        public bool ShowSeriesName { get; set; }
        public bool ShowCategoryName { get; set; }
        public bool ShowValue { get; set; }
        public bool ShowPercentage { get; set; }
        public bool ShowLegendKey { get; set; }
        public XlDataLabelPosition Position { get; set; }
        public ChartFont Font { get; set; } = new ChartFont();
        public string NumberFormat { get; set; }
    }

    public class TickLabels
    {
        public ChartFont Font { get; set; } = new ChartFont();
        public string NumberFormat { get; set; }
    }

    public class ChartFont
    {
        public string Name { get; set; }
        public double Size { get; set; }
    }

    public class Axis
    {
        public bool HasTitle { get; set; }
        public AxisTitle AxisTitle { get; set; } = new AxisTitle();
        public bool HasMajorGridlines { get; set; }
        public bool HasMinorGridlines { get; set; }
        public double MaximumScale { get; set; }
        public double MinimumScale { get; set; }
        public double MajorUnit { get; set; }
        public XlTickMark MajorTickMark { get; set; }
        public XlTickMark MinorTickMark { get; set; }
        public int TickMarkSpacing { get; set; }
        public bool AxisBetweenCategories { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public TickLabels TickLabels { get; set; } = new TickLabels();
    }

    public class AxisTitle
    {
        public string Text { get; set; }
    }

    public class ChartTitle
    {
        public string Text { get; set; }
        public double Top { get; set; }
        public double Height { get; set; }
    }

    public class Legend
    {
        public XlLegendPosition Position { get; set; }
    }

    public class PlotArea
    {
        public double Top { get; set; }
        public double Left { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class ChartArea
    {
        public ChartFormat Format { get; set; } = new ChartFormat();
    }

    public class ChartFormat
    {
        public FillFormat Fill { get; set; } = new FillFormat();
        public LineFormat Line { get; set; } = new LineFormat();
    }

    public class Walls
    {
        public ChartFormat Format { get; set; } = new ChartFormat();
    }

    public class Floor
    {
        public ChartFormat Format { get; set; } = new ChartFormat();
    }
}
