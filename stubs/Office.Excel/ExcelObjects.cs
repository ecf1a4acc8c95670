// Stand-in for Microsoft.Office.Interop.Excel (Excel's object model): plain classes with settable state and
// collections, only the members the graders call, no COM. Collections count from 1 as in Excel. Where the
// interop assembly types a member as a VARIANT the stand-in uses dynamic, as the embedded interop types do.
using System;
using System.Collections;
using System.Collections.Generic;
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

    public class Workbooks : ExcelCollection<Workbook>
    {
        /// <summary>Stand-in state: the workbook model held for each path.</summary>
        public Dictionary<string, Workbook> Held { get; } = new Dictionary<string, Workbook>(StringComparer.OrdinalIgnoreCase);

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

        public int Row { get; set; } = 1;

        public int Column { get; set; } = 1;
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

        public dynamic LineStyle { get; set; } = -4142;

        public dynamic Weight { get; set; } = 2;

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
        public dynamic LineStyle { get; set; } = -4142;

        public dynamic Weight { get; set; } = 2;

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
    }

    public class _Chart
    {
        public string Name { get; set; } = "";

        public Tab Tab { get; set; } = new Tab();

        public dynamic ChartType { get; set; }

        public bool HasTitle { get; set; }

        public dynamic ChartTitle { get; set; }

        public dynamic PlotArea { get; set; }

        public dynamic BackWall { get; set; }

        public dynamic ChartArea { get; set; }

        public ExcelCollection<Series> SeriesHeld { get; set; } = new ExcelCollection<Series>();

        public dynamic SeriesCollection(object Index = null)
        {
            if (Index == null)
            {
                return SeriesHeld;
            }
            return SeriesHeld[Index];
        }

        public ExcelCollection<object> ChartGroupsHeld { get; set; } = new ExcelCollection<object>();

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

    public class Series
    {
        public string Name { get; set; } = "";

        public dynamic Values { get; set; }

        public dynamic XValues { get; set; }

        public string Formula { get; set; } = "";

        public dynamic ChartType { get; set; }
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
    }

    /// <summary>Defined names of a workbook; items are name models read through dynamic (Name, RefersTo...).</summary>
    public class Names : ExcelCollection<object>
    {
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
