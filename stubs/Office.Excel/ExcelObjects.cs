// Stand-in for Microsoft.Office.Interop.Excel (Excel's object model): plain classes with settable state and
// collections, only the members the graders call, no COM. Collections count from 1 as in Excel. Where the
// interop assembly types a member as a VARIANT the stand-in uses dynamic, as the embedded interop types do.
// A workbook's content is a Workbook a test or example holds for its path in Workbooks.Held; opening the
// path gives that model (an empty one when none is held).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>An Excel collection: the items held, 1-based indexing, enumeration.</summary>
    public class ExcelCollection<T> : IEnumerable
    {
        public List<T> Items { get; } = new List<T>();

        public int Count { get { return Items.Count; } }

        public T Item(object Index) { return this[Index]; }

        [System.Runtime.CompilerServices.IndexerName("Default")]
        public virtual T this[object Index] { get { return Items[Convert.ToInt32(Index) - 1]; } }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class _Application
    {
        public Workbooks Workbooks { get; set; } = new Workbooks();

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public void Quit() { }
    }

    public class Application : _Application
    {
    }

    /// <summary>Compares file paths as the same file whichever separators they are written with.</summary>
    public class FilePathComparer : IEqualityComparer<string>
    {
        private static string Normal(string path)
        {
            return Path.GetFullPath(path.Replace('\\', '/')).TrimEnd('/');
        }

        public bool Equals(string x, string y) { return Normal(x) == Normal(y); }

        public int GetHashCode(string path) { return Normal(path).GetHashCode(); }
    }

    public class Workbooks : ExcelCollection<Workbook>
    {
        /// <summary>Stand-in state: the workbook model held for each path.</summary>
        public static Dictionary<string, Workbook> Held { get; } = new Dictionary<string, Workbook>(new FilePathComparer());

        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null,
            object Delimiter = null, object Editable = null, object Notify = null, object Converter = null, object AddToMru = null,
            object Local = null, object CorruptLoad = null)
        {
            Workbook book;
            if (!Held.TryGetValue(Filename, out book))
            {
                book = new Workbook();
            }
            Items.Add(book);
            return book;
        }
    }

    public class _Workbook
    {
        public Sheets Worksheets { get; set; } = new Sheets();

        /// <summary>Worksheets and chart sheets, in tab order.</summary>
        public Sheets Sheets { get; set; } = new Sheets();

        public Sheets Charts { get; set; } = new Sheets();

        public string Name { get; set; } = "";

        public string Path { get; set; } = "";

        public string FullName { get; set; } = "";

        public bool HasPassword { get; set; }

        public dynamic CustomDocumentProperties { get; set; }

        public dynamic BuiltinDocumentProperties { get; set; }

        public dynamic ActiveSheet { get; set; }

        public Windows Windows { get; set; } = new Windows();

        public Names Names { get; set; } = new Names();

        public SlicerCaches SlicerCaches { get; set; } = new SlicerCaches();

        public Connections Connections { get; set; } = new Connections();

        public Model Model { get; set; } = new Model();

        public Microsoft.Vbe.Interop.VBProject VBProject { get; set; } = new Microsoft.Vbe.Interop.VBProject();

        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) { }
    }

    public class Workbook : _Workbook
    {
    }

    /// <summary>A sheets collection, indexed by 1-based position or by sheet name.</summary>
    public class Sheets : ExcelCollection<dynamic>
    {
        [System.Runtime.CompilerServices.IndexerName("Default")]
        public override dynamic this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name == null)
                {
                    return base[Index];
                }
                foreach (object sheet in Items)
                {
                    dynamic d = sheet;
                    if (string.Equals((string)d.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return sheet;
                    }
                }
                throw new ArgumentException("Sheet '" + name + "' not found");
            }
        }
    }

    /// <summary>Worksheet.Range[Cell1, Cell2]: the range a sheet holds for those addresses.</summary>
    public class RangeAccessor
    {
        private readonly _Worksheet sheet;

        public RangeAccessor(_Worksheet sheet) { this.sheet = sheet; }

        public Range this[object Cell1, object Cell2 = null] { get { return sheet.get_Range(Cell1, Cell2); } }
    }

    public class _Worksheet
    {
        public _Worksheet()
        {
            Range = new RangeAccessor(this);
        }

        public string Name { get; set; } = "";

        public int Index { get; set; }

        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;

        public Tab Tab { get; set; } = new Tab();

        public PageSetup PageSetup { get; set; } = new PageSetup();

        public HPageBreaks HPageBreaks { get; set; } = new HPageBreaks();

        public VPageBreaks VPageBreaks { get; set; } = new VPageBreaks();

        public RangeAccessor Range { get; }

        /// <summary>Stand-in state: the ranges held for each address ("A1" or "A1:C3"), as set up by a test or example.</summary>
        public Dictionary<string, Range> Ranges { get; } = new Dictionary<string, Range>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The range held for Cell1 (or Cell1:Cell2); an empty range when none is held.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            string address = Convert.ToString(Cell1);
            string second = Cell2 == null || Cell2 is System.Reflection.Missing ? "" : Convert.ToString(Cell2);
            if (!string.IsNullOrEmpty(second))
            {
                address += ":" + second;
            }
            Range range;
            if (!Ranges.TryGetValue(address, out range))
            {
                range = new Range { Address = address };
                Ranges[address] = range;
            }
            return range;
        }

        public ChartObjects ChartObjectsHeld { get; set; } = new ChartObjects();

        public dynamic ChartObjects(object Index = null)
        {
            if (Index == null)
            {
                return ChartObjectsHeld;
            }
            return ChartObjectsHeld[Index];
        }

        public PivotTables PivotTablesHeld { get; set; } = new PivotTables();

        public dynamic PivotTables(object Index = null)
        {
            if (Index == null)
            {
                return PivotTablesHeld;
            }
            return PivotTablesHeld[Index];
        }

        public ListObjects ListObjects { get; set; } = new ListObjects();

        public bool ProtectContents { get; set; }

        public Hyperlinks Hyperlinks { get; set; } = new Hyperlinks();

        public Shapes Shapes { get; set; } = new Shapes();

        public Sort Sort { get; set; } = new Sort();

        public bool AutoFilterMode { get; set; }

        /// <summary>The last consolidation: its function, label options (top row, left column, links), sources.</summary>
        public dynamic ConsolidationFunction { get; set; }

        public dynamic ConsolidationOptions { get; set; }

        public dynamic ConsolidationSources { get; set; }

        public Scenarios ScenariosHeld { get; set; } = new Scenarios();

        public object Scenarios(object Index = null)
        {
            return Index == null ? (object)ScenariosHeld : ScenariosHeld[Index];
        }

        public AutoFilter AutoFilter { get; set; }

        public void Activate() { }
    }

    public class Worksheet : _Worksheet
    {
    }

    public class Tab
    {
        public dynamic ColorIndex { get; set; } = -4142;

        public dynamic Color { get; set; } = false;

        public dynamic ThemeColor { get; set; }

        public dynamic TintAndShade { get; set; }
    }

    public class Range
    {
        public string Address { get; set; } = "";

        public dynamic Value2 { get; set; }

        public dynamic Value { get; set; }

        public dynamic Text { get; set; } = "";

        public dynamic Formula { get; set; } = "";

        public dynamic FormulaLocal { get; set; } = "";

        public bool HasFormula { get; set; }

        public dynamic NumberFormat { get; set; } = "General";

        public dynamic NumberFormatLocal { get; set; } = "G/通用格式";

        public dynamic HorizontalAlignment { get; set; } = 1;

        public dynamic VerticalAlignment { get; set; } = -4107;

        public dynamic RowHeight { get; set; }

        public dynamic ColumnWidth { get; set; }

        public dynamic MergeCells { get; set; } = false;

        public dynamic WrapText { get; set; } = false;

        public Font Font { get; set; } = new Font();

        public Interior Interior { get; set; } = new Interior();

        public Borders Borders { get; set; } = new Borders();

        public FormatConditions FormatConditions { get; set; } = new FormatConditions();

        public Validation Validation { get; set; } = new Validation();

        public dynamic Orientation { get; set; } = -4128;

        public dynamic Locked { get; set; } = true;

        public dynamic FormulaHidden { get; set; } = false;

        public Style Style { get; set; } = new Style();

        public DisplayFormat DisplayFormat { get; set; } = new DisplayFormat();

        public Comment Comment { get; set; }

        public ListObject ListObject { get; set; }

        /// <summary>The pivot table the range lies in (null when none).</summary>
        public PivotTable PivotTable { get; set; }

        public SparklineGroups SparklineGroups { get; set; } = new SparklineGroups();

        /// <summary>First row of Address ("B3:D9" gives 3).</summary>
        public int Row { get { return Corner(0).Item1; } }

        /// <summary>First column of Address ("B3:D9" gives 2).</summary>
        public int Column { get { return Corner(0).Item2; } }

        public RangeCount Rows { get { return new RangeCount { Count = Corner(1).Item1 - Row + 1 }; } }

        public RangeCount Columns { get { return new RangeCount { Count = Corner(1).Item2 - Column + 1 }; } }

        /// <summary>Row and column of the first (0) or last (1) corner of Address; "$" ignored.</summary>
        private Tuple<int, int> Corner(int which)
        {
            string[] corners = (Address ?? "").Replace("$", "").ToUpper().Split(':');
            string cell = corners[Math.Min(which, corners.Length - 1)];
            int col = 0, row = 0;
            foreach (char ch in cell)
            {
                if (ch >= 'A' && ch <= 'Z') col = col * 26 + (ch - 'A' + 1);
                else if (ch >= '0' && ch <= '9') row = row * 10 + (ch - '0');
            }
            return Tuple.Create(row == 0 ? 1 : row, col == 0 ? 1 : col);
        }
    }

    /// <summary>Range.Rows / Range.Columns: only their count.</summary>
    public class RangeCount
    {
        public int Count { get; set; }
    }

    public class Style
    {
        public string Name { get; set; } = "常规";
    }

    /// <summary>The format a range shows, conditional formats applied.</summary>
    public class DisplayFormat
    {
        public Font Font { get; set; } = new Font();

        public Interior Interior { get; set; } = new Interior();

        public Borders Borders { get; set; } = new Borders();
    }

    public class Comment
    {
        /// <summary>Stand-in state: the comment's text, which Text() returns.</summary>
        public string Content { get; set; } = "";

        public string Text(object Text = null, object Start = null, object Overwrite = null) { return Content; }
    }

    public class Hyperlinks : ExcelCollection<Hyperlink>
    {
    }

    public class Hyperlink
    {
        public string Address { get; set; } = "";
    }

    public class Shapes : ExcelCollection<Shape>
    {
    }

    public class Shape
    {
        public string Name { get; set; } = "";

        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public FillFormat Fill { get; set; } = new FillFormat();

        public MsoTriState HasSmartArt { get; set; } = MsoTriState.msoFalse;

        public SmartArt SmartArt { get; set; }
    }

    public class Sort
    {
        public SortFields SortFields { get; set; } = new SortFields();
    }

    public class SortFields : ExcelCollection<SortField>
    {
    }

    public class SortField
    {
        public Range Key { get; set; }

        public dynamic Order { get; set; } = 1;
    }

    public class AutoFilter
    {
        public Range Range { get; set; }

        public Filters Filters { get; set; } = new Filters();
    }

    public class Filters : ExcelCollection<Filter>
    {
    }

    public class Filter
    {
        public bool On { get; set; }

        public dynamic Criteria1 { get; set; }

        public dynamic Criteria2 { get; set; }
    }

    public class Font
    {
        public dynamic Name { get; set; } = "宋体";

        public dynamic Size { get; set; } = 11;

        public dynamic Color { get; set; } = 0;

        public dynamic Bold { get; set; } = false;

        public dynamic Italic { get; set; } = false;

        public dynamic Underline { get; set; } = -4142;
    }

    public class Interior
    {
        public dynamic Color { get; set; } = 16777215;

        public dynamic ColorIndex { get; set; } = -4142;

        public dynamic Pattern { get; set; } = -4142;

        public dynamic PatternColor { get; set; }

        public dynamic TintAndShade { get; set; } = 0;

        public dynamic ThemeColor { get; set; }
    }

    /// <summary>Borders of a range: the whole-range values and one Border per XlBordersIndex.</summary>
    public class Borders
    {
        public Dictionary<XlBordersIndex, Border> Held { get; } = new Dictionary<XlBordersIndex, Border>();

        // LineStyle and Weight are object, as the interop assembly types them: a block of differing
        // borders gives DBNull, which the graders test for with ==.
        public object LineStyle { get; set; } = -4142;

        public object Weight { get; set; } = 2;

        public dynamic Color { get; set; } = 0;

        public Border this[XlBordersIndex Index]
        {
            get
            {
                Border border;
                if (!Held.TryGetValue(Index, out border))
                {
                    border = new Border();
                    Held[Index] = border;
                }
                return border;
            }
        }
    }

    public class Border
    {
        public object LineStyle { get; set; } = -4142;

        public object Weight { get; set; } = 2;

        public dynamic Color { get; set; } = 0;
    }

    /// <summary>Format conditions of a range; items are whatever condition models a test holds (read through dynamic).</summary>
    public class FormatConditions : ExcelCollection<object>
    {
    }

    public class PageSetup
    {
        public dynamic PaperSize { get; set; } = 9;

        public dynamic Orientation { get; set; } = 1;

        public dynamic FitToPagesWide { get; set; } = 1;

        public dynamic FitToPagesTall { get; set; } = 1;

        public dynamic CenterHorizontally { get; set; } = false;

        public dynamic CenterVertically { get; set; } = false;

        public dynamic PrintArea { get; set; } = "";

        public dynamic PrintTitleRows { get; set; } = "";

        public dynamic PrintTitleColumns { get; set; } = "";

        public dynamic LeftHeader { get; set; } = "";

        public dynamic CenterHeader { get; set; } = "";

        public dynamic RightHeader { get; set; } = "";

        public dynamic LeftFooter { get; set; } = "";

        public dynamic CenterFooter { get; set; } = "";

        public dynamic RightFooter { get; set; } = "";

        public dynamic Zoom { get; set; } = 100;

        public double HeaderMargin { get; set; }

        public double FooterMargin { get; set; }

        public double TopMargin { get; set; }

        public double BottomMargin { get; set; }

        public double LeftMargin { get; set; }

        public double RightMargin { get; set; }
    }

    public class ChartObjects : ExcelCollection<ChartObject>
    {
    }

    public class ChartObject
    {
        public string Name { get; set; } = "";

        public Chart Chart { get; set; } = new Chart();

        public bool Locked { get; set; } = true;

        public Range TopLeftCell { get; set; }

        public Range BottomRightCell { get; set; }
    }

    public class _Chart
    {
        public string Name { get; set; } = "";

        public Tab Tab { get; set; } = new Tab();

        public dynamic ChartType { get; set; }

        public bool HasTitle { get; set; }

        public ChartTitle ChartTitle { get; set; } = new ChartTitle();

        public dynamic PlotArea { get; set; } = new PlotArea();

        public dynamic BackWall { get; set; } = new Walls();

        public dynamic ChartArea { get; set; } = new ChartArea();

        public dynamic PlotBy { get; set; } = 2;

        public dynamic ChartStyle { get; set; } = 201;

        public dynamic ChartColor { get; set; } = 10;

        public bool HasLegend { get; set; } = true;

        public Legend Legend { get; set; } = new Legend();

        public bool HasDataTable { get; set; }

        public DataTable DataTable { get; set; } = new DataTable();

        public Shapes Shapes { get; set; } = new Shapes();

        public bool ShowAllFieldButtons { get; set; } = true;

        public bool ShowReportFilterFieldButtons { get; set; } = true;

        public bool ShowLegendFieldButtons { get; set; } = true;

        public bool ShowAxisFieldButtons { get; set; } = true;

        public bool ShowValueFieldButtons { get; set; } = true;

        /// <summary>Stand-in state: the chart's axes, each with its Type and AxisGroup.</summary>
        public List<Axis> AxesHeld { get; } = new List<Axis>();

        public Axis Axes(object Type, object AxisGroup = null)
        {
            int group = AxisGroup == null ? 1 : Convert.ToInt32(AxisGroup);
            return AxesHeld.Find(a => Convert.ToInt32(a.Type) == Convert.ToInt32(Type) && Convert.ToInt32(a.AxisGroup) == group);
        }

        public bool get_HasAxis(object Index1, object Index2 = null)
        {
            return Axes(Index1, Index2) != null;
        }

        public ExcelCollection<Series> SeriesHeld { get; set; } = new ExcelCollection<Series>();

        public dynamic SeriesCollection(object Index = null)
        {
            if (Index == null)
            {
                return SeriesHeld;
            }
            return SeriesHeld[Index];
        }

        public ExcelCollection<ChartGroup> ChartGroupsHeld { get; set; } = new ExcelCollection<ChartGroup>();

        public dynamic ChartGroups(object Index = null)
        {
            if (Index == null)
            {
                return ChartGroupsHeld;
            }
            return ChartGroupsHeld[Index];
        }
    }

    public class Chart : _Chart
    {
    }

    public class Series : ChartElement
    {
        public string Name { get; set; } = "";

        public dynamic Values { get; set; }

        public dynamic XValues { get; set; }

        public string Formula { get; set; } = "";

        public dynamic ChartType { get; set; }

        public dynamic AxisGroup { get; set; } = 1;

        public dynamic HasDataLabels { get; set; } = false;

        public dynamic Explosion { get; set; } = 0;

        public dynamic MarkerStyle { get; set; }

        public dynamic MarkerSize { get; set; } = 5;

        public dynamic MarkerBackgroundColor { get; set; }

        public ExcelCollection<Point> PointsHeld { get; set; } = new ExcelCollection<Point>();

        public dynamic Points(object Index = null)
        {
            return Index == null ? (dynamic)PointsHeld : PointsHeld[Index];
        }

        public ExcelCollection<Trendline> TrendlinesHeld { get; set; } = new ExcelCollection<Trendline>();

        public dynamic Trendlines(object Index = null)
        {
            return Index == null ? (dynamic)TrendlinesHeld : TrendlinesHeld[Index];
        }
    }

    /// <summary>What chart parts (plot area, chart area, walls, series) share: fill, format, border.</summary>
    public class ChartElement
    {
        public ChartFillFormat Fill { get; set; } = new ChartFillFormat();

        public ChartFormat Format { get; set; } = new ChartFormat();

        public Border Border { get; set; } = new Border();
    }

    public class PlotArea : ChartElement
    {
    }

    public class ChartArea : ChartElement
    {
    }

    public class Walls : ChartElement
    {
    }

    public class ChartFillFormat
    {
        public dynamic Visible { get; set; } = -1;

        public dynamic Pattern { get; set; } = 1;

        public ChartColorFormat ForeColor { get; set; } = new ChartColorFormat();

        public dynamic GradientStyle { get; set; } = 1;

        public dynamic GradientVariant { get; set; } = 1;

        public dynamic Type { get; set; } = 1;
    }

    public class ChartColorFormat
    {
        public dynamic RGB { get; set; } = 0;
    }

    public class ChartFormat
    {
        public FillFormat Fill { get; set; } = new FillFormat();

        public LineFormat Line { get; set; } = new LineFormat { Visible = MsoTriState.msoTrue };

        public ThreeDFormat ThreeD { get; set; } = new ThreeDFormat();
    }

    public class ChartTitle
    {
        public dynamic Text { get; set; } = "";

        public dynamic Formula { get; set; } = "";

        public dynamic IncludeInLayout { get; set; } = true;
    }

    public class Legend
    {
        public dynamic Position { get; set; } = -4107;

        public ChartFormat Format { get; set; } = new ChartFormat();
    }

    public class DataTable
    {
        public dynamic ShowLegendKey { get; set; } = false;
    }

    public class ChartGroup
    {
        public dynamic GapWidth { get; set; } = 150;

        public dynamic Overlap { get; set; } = 0;

        public dynamic FirstSliceAngle { get; set; } = 0;
    }

    public class Axis
    {
        /// <summary>1 the category axis, 2 the value axis.</summary>
        public dynamic Type { get; set; } = 2;

        /// <summary>1 primary, 2 secondary.</summary>
        public dynamic AxisGroup { get; set; } = 1;

        public dynamic MinimumScale { get; set; } = 0;

        public dynamic MaximumScale { get; set; }

        public dynamic MajorUnit { get; set; }

        public dynamic MinorUnit { get; set; }

        public dynamic MajorTickMark { get; set; } = 3;

        public dynamic CrossesAt { get; set; } = 0;

        public TickLabels TickLabels { get; set; } = new TickLabels();

        public dynamic HasMajorGridlines { get; set; } = false;

        public dynamic HasTitle { get; set; } = false;

        public AxisTitle AxisTitle { get; set; } = new AxisTitle();

        public ChartFormat Format { get; set; } = new ChartFormat();
    }

    public class TickLabels
    {
        public dynamic NumberFormat { get; set; } = "General";
    }

    public class AxisTitle
    {
        public dynamic Text { get; set; } = "";

        public Font Font { get; set; } = new Font();

        public dynamic Orientation { get; set; } = -4128;
    }

    public class Point
    {
        public dynamic HasDataLabel { get; set; } = false;

        public DataLabel DataLabel { get; set; } = new DataLabel();
    }

    public class DataLabel
    {
        public dynamic Text { get; set; } = "";

        public dynamic ShowSeriesName { get; set; } = false;

        public dynamic ShowCategoryName { get; set; } = false;

        public dynamic ShowValue { get; set; } = true;

        public dynamic ShowPercentage { get; set; } = false;
    }

    public class Trendline
    {
        public dynamic Type { get; set; } = -4132;

        public dynamic DisplayRSquared { get; set; } = false;

        public dynamic DisplayEquation { get; set; } = false;
    }

    public class PivotTables : ExcelCollection<PivotTable>
    {
    }

    public class PivotTable
    {
        public string Name { get; set; } = "";

        public Range TableRange1 { get; set; }

        public Range TableRange2 { get; set; }

        public PivotFields DataFieldsHeld { get; set; } = new PivotFields();

        public PivotFields RowFieldsHeld { get; set; } = new PivotFields();

        public PivotFields ColumnFieldsHeld { get; set; } = new PivotFields();

        public PivotFields PageFieldsHeld { get; set; } = new PivotFields();

        public object get_DataFields(object Index) { return DataFieldsHeld; }

        public object get_RowFields(object Index) { return RowFieldsHeld; }

        public object get_ColumnFields(object Index) { return ColumnFieldsHeld; }

        public object get_PageFields(object Index) { return PageFieldsHeld; }

        /// <summary>Stand-in state: every field of the table (PivotFields(name) finds one by Name).</summary>
        public PivotFields PivotFieldsHeld { get; set; } = new PivotFields();

        public object PivotFields(object Index = null)
        {
            if (Index == null)
            {
                return PivotFieldsHeld;
            }
            if (Index is string)
            {
                foreach (PivotField field in PivotFieldsHeld)
                {
                    if (string.Equals(field.Name, (string)Index, StringComparison.OrdinalIgnoreCase))
                    {
                        return field;
                    }
                }
                throw new ArgumentException("Pivot field '" + Index + "' not found");
            }
            return PivotFieldsHeld[Index];
        }

        public Range DataLabelRange { get; set; }

        public Range DataBodyRange { get; set; }

        public dynamic TableStyle2 { get; set; }

        public dynamic SourceData { get; set; } = "";

        public bool ShowDrillIndicators { get; set; } = true;

        public string NullString { get; set; } = "";

        public bool RowGrand { get; set; } = true;

        public bool ColumnGrand { get; set; } = true;

        public bool MergeLabels { get; set; }

        public bool ShowTableStyleRowHeaders { get; set; } = true;

        public bool ShowTableStyleColumnHeaders { get; set; } = true;

        public bool ShowTableStyleRowStripes { get; set; }

        public bool ShowTableStyleColumnStripes { get; set; }
    }

    /// <summary>A table or pivot style; only its name.</summary>
    public class TableStyle
    {
        public string Name { get; set; } = "";
    }

    public class PivotFields : ExcelCollection<object>
    {
    }

    public class PivotField
    {
        public string Name { get; set; } = "";

        public string SourceName { get; set; } = "";

        public dynamic Function { get; set; }

        public dynamic Orientation { get; set; }

        public dynamic AutoSortOrder { get; set; } = -4105;

        public string AutoSortField { get; set; } = "";

        public PivotFilters PivotFilters { get; set; } = new PivotFilters();

        public PivotItems PivotItemsHeld { get; set; } = new PivotItems();

        public object PivotItems(object Index = null)
        {
            return Index == null ? (object)PivotItemsHeld : PivotItemsHeld[Index];
        }
    }

    public class PivotItems : ExcelCollection<PivotItem>
    {
    }

    public class PivotItem
    {
        public string Name { get; set; } = "";

        public bool Visible { get; set; } = true;
    }

    public class SparklineGroups : ExcelCollection<SparklineGroup>
    {
    }

    public class SparklineGroup
    {
        public string SourceData { get; set; } = "";

        /// <summary>1 line, 2 column, 3 win/loss.</summary>
        public dynamic Type { get; set; } = 1;

        public SparkPoints Points { get; set; } = new SparkPoints();
    }

    public class SparkPoints
    {
        public SparkColor Highpoint { get; set; } = new SparkColor();

        public SparkColor Lowpoint { get; set; } = new SparkColor();

        public SparkColor Firstpoint { get; set; } = new SparkColor();

        public SparkColor Lastpoint { get; set; } = new SparkColor();

        public SparkColor Negative { get; set; } = new SparkColor();

        public SparkColor Markers { get; set; } = new SparkColor();
    }

    public class SparkColor
    {
        public bool Visible { get; set; }

        public FormatColor Color { get; set; } = new FormatColor();
    }

    public class FormatColor
    {
        public dynamic Color { get; set; } = 0;
    }

    public class Scenarios : ExcelCollection<Scenario>
    {
    }

    public class Scenario
    {
        public string Name { get; set; } = "";

        /// <summary>The values the scenario gives its changing cells.</summary>
        public dynamic Values { get; set; }
    }

    public class SlicerCaches : ExcelCollection<SlicerCache>
    {
    }

    public class SlicerCache
    {
        public string Name { get; set; } = "";
    }

    public class Connections : ExcelCollection<WorkbookConnection>
    {
    }

    public class WorkbookConnection
    {
        public string Name { get; set; } = "";

        public XlConnectionType Type { get; set; } = XlConnectionType.xlConnectionTypeWORKSHEET;

        public WorksheetDataConnection WorksheetDataConnection { get; set; } = new WorksheetDataConnection();
    }

    /// <summary>A connection to a worksheet range; CommandText is the range, e.g. "数据!$A$1:$B$7".</summary>
    public class WorksheetDataConnection
    {
        public dynamic CommandText { get; set; } = "";
    }

    /// <summary>The workbook's data model (Excel 2013 and later): its tables and their relationships.</summary>
    public class Model
    {
        public ExcelCollection<ModelTable> ModelTables { get; set; } = new ExcelCollection<ModelTable>();

        public ExcelCollection<ModelRelationship> ModelRelationships { get; set; } = new ExcelCollection<ModelRelationship>();
    }

    public class ModelTable
    {
        public string Name { get; set; } = "";
    }

    public class ModelTableColumn
    {
        public string Name { get; set; } = "";
    }

    public class ModelRelationship
    {
        public ModelTable ForeignKeyTable { get; set; } = new ModelTable();

        public ModelTableColumn ForeignKeyColumn { get; set; } = new ModelTableColumn();

        public ModelTable PrimaryKeyTable { get; set; } = new ModelTable();

        public ModelTableColumn PrimaryKeyColumn { get; set; } = new ModelTableColumn();
    }

    public class PivotFilters : ExcelCollection<PivotFilter>
    {
    }

    public class PivotFilter
    {
        public PivotField DataField { get; set; }

        public dynamic Value1 { get; set; }
    }

    public class ListObjects : ExcelCollection<ListObject>
    {
    }

    public class ListObject
    {
        public string Name { get; set; } = "";

        public Range Range { get; set; }

        public dynamic TableStyle { get; set; }

        public bool ShowAutoFilter { get; set; }

        public bool ShowHeaders { get; set; } = true;

        public bool ShowTotals { get; set; }

        public bool ShowAutoFilterDropDown { get; set; } = true;

        public bool ShowTableStyleRowStripes { get; set; } = true;

        public bool ShowTableStyleColumnStripes { get; set; }

        public bool ShowTableStyleFirstColumn { get; set; }

        public bool ShowTableStyleLastColumn { get; set; }
    }

    public class HPageBreaks : ExcelCollection<object>
    {
    }

    public class VPageBreaks : ExcelCollection<object>
    {
    }

    public class Windows : ExcelCollection<Window>
    {
    }

    public class Window
    {
        public bool DisplayGridlines { get; set; } = true;

        public bool DisplayHeadings { get; set; } = true;

        public bool DisplayWorkbookTabs { get; set; } = true;

        public Sheets SelectedSheets { get; set; } = new Sheets();

        public bool FreezePanes { get; set; }

        public int SplitRow { get; set; }

        public int SplitColumn { get; set; }
    }

    /// <summary>Defined names of a workbook; items are name models read through dynamic (Name, RefersTo...).</summary>
    public class Names : ExcelCollection<object>
    {
    }

    /// <summary>
    /// A defined name (Excel's Name object; Names holds these): "数据!_FilterDatabase" refers to
    /// "=数据!$A$1:$B$7".
    /// </summary>
    public class DefinedName
    {
        public string Name { get; set; } = "";

        public string NameLocal { get; set; } = "";

        public string RefersTo { get; set; } = "";

        public string RefersToLocal { get; set; } = "";
    }

    public class Validation
    {
        public dynamic Type { get; set; }

        public string Formula1 { get; set; }

        public string Formula2 { get; set; }

        public bool InCellDropdown { get; set; } = true;

        public string InputTitle { get; set; } = "";

        public string InputMessage { get; set; } = "";

        public string ErrorTitle { get; set; } = "";

        public string ErrorMessage { get; set; } = "";
    }

    /// <summary>A top/bottom rank format condition.</summary>
    public class Top10
    {
        public dynamic Rank { get; set; }

        public dynamic TopBottom { get; set; }

        public dynamic Percent { get; set; }

        public Font Font { get; set; } = new Font();
    }
}
