// Stand-in for the WPS Spreadsheets (ET) object model in its "Excel" namespace, as LorreLio uses it:
// plain classes with settable state and collections, only the members the grader calls, no COM.
// Collections count from 1 as in WPS. VARIANT members are dynamic, as the embedded interop types give them.
// A workbook's content is a Workbook a test or example holds for its path in Workbooks.Held; opening the
// path gives that model (an empty one when none is held).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Excel
{
    public class _Application
    {
        public Workbooks Workbooks { get; set; } = new Workbooks();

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

    public class Workbooks : IEnumerable
    {
        public List<Workbook> Items { get; } = new List<Workbook>();

        public int Count { get { return Items.Count; } }

        /// <summary>Stand-in state: the workbook model held for each path.</summary>
        public static Dictionary<string, Workbook> Held { get; } = new Dictionary<string, Workbook>(new FilePathComparer());

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Workbook book;
            if (!Held.TryGetValue(Filename, out book))
            {
                book = new Workbook();
            }
            Items.Add(book);
            return book;
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class _Workbook
    {
        public Sheets Worksheets { get; set; } = new Sheets();

        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }

    public class Workbook : _Workbook
    {
    }

    /// <summary>A sheets collection, indexed by 1-based position or by sheet name.</summary>
    public class Sheets : IEnumerable
    {
        public List<Worksheet> Items { get; } = new List<Worksheet>();

        public int Count { get { return Items.Count; } }

        public object this[object Index]
        {
            get
            {
                string name = Index as string;
                if (name == null)
                {
                    return Items[Convert.ToInt32(Index) - 1];
                }
                foreach (Worksheet sheet in Items)
                {
                    if (string.Equals(sheet.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return sheet;
                    }
                }
                throw new ArgumentException("Sheet '" + name + "' not found");
            }
        }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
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

        public RangeAccessor Range { get; }

        /// <summary>Stand-in state: the ranges held for each address ("A1" or "A1:C3").</summary>
        public Dictionary<string, Range> Ranges { get; } = new Dictionary<string, Range>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The range held for Cell1 (or Cell1:Cell2); an empty range when none is held.</summary>
        public Range get_Range(object Cell1, object Cell2)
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
                range = new Range();
                Ranges[address] = range;
            }
            return range;
        }

        public ChartObjects ChartObjectsHeld { get; set; } = new ChartObjects();

        /// <summary>All the sheet's embedded charts (Index missing), or the Index-th.</summary>
        public object ChartObjects(object Index)
        {
            if (Index == null || Index is System.Reflection.Missing)
            {
                return ChartObjectsHeld;
            }
            return ChartObjectsHeld.Item(Index);
        }
    }

    public class Worksheet : _Worksheet
    {
    }

    public class Range
    {
        public dynamic Value2 { get; set; }

        public dynamic Text { get; set; } = "";

        public bool HasFormula { get; set; }

        public dynamic FormulaLocal { get; set; } = "";

        public dynamic NumberFormat { get; set; } = "G/通用格式";

        public dynamic HorizontalAlignment { get; set; } = 1;

        public dynamic VerticalAlignment { get; set; } = -4107;

        public dynamic RowHeight { get; set; }

        public dynamic ColumnWidth { get; set; }

        public dynamic MergeCells { get; set; } = false;

        public Font Font { get; set; } = new Font();

        public Interior Interior { get; set; } = new Interior();

        public Borders Borders { get; set; } = new Borders();
    }

    public class Font
    {
        public string Name { get; set; } = "宋体";

        public dynamic Size { get; set; } = 11;

        public dynamic Color { get; set; } = 0;
    }

    public class Interior
    {
        public dynamic Color { get; set; } = 16777215;
    }

    /// <summary>Borders of a range: one Border per XlBordersIndex.</summary>
    public class Borders
    {
        public Dictionary<XlBordersIndex, Border> Held { get; } = new Dictionary<XlBordersIndex, Border>();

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
    }

    public enum XlBordersIndex
    {
        xlDiagonalDown = 5,
        xlDiagonalUp = 6,
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
        xlInsideVertical = 11,
        xlInsideHorizontal = 12
    }

    public class ChartObjects
    {
        public List<ChartObject> Items { get; } = new List<ChartObject>();

        public int Count { get { return Items.Count; } }

        public object Item(object Index) { return Items[Convert.ToInt32(Index) - 1]; }
    }

    public class ChartObject
    {
        public Chart Chart { get; set; } = new Chart();
    }

    public class Chart
    {
        public dynamic ChartType { get; set; } = 51;

        public bool HasTitle { get; set; }

        public ChartTitle ChartTitle { get; set; } = new ChartTitle();

        public SeriesCollection SeriesHeld { get; set; } = new SeriesCollection();

        /// <summary>All the chart's series (Index missing), or the Index-th.</summary>
        public object SeriesCollection(object Index)
        {
            if (Index == null || Index is System.Reflection.Missing)
            {
                return SeriesHeld;
            }
            return SeriesHeld.Item(Index);
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; } = "";
    }

    public class SeriesCollection
    {
        public List<Series> Items { get; } = new List<Series>();

        public int Count { get { return Items.Count; } }

        public object Item(object Index) { return Items[Convert.ToInt32(Index) - 1]; }
    }

    public class Series
    {
        public string Name { get; set; } = "";

        public dynamic Values { get; set; }

        public dynamic XValues { get; set; }
    }
}
