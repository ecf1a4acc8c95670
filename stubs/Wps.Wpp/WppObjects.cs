// Stand-in for WPS Presentation's object model (the `PowerPoint` interop namespace of WPS Office): plain classes
// with settable state and collections, only the members the WPS grader calls, no COM. Collections count from 1.
// A presentation's content is a Presentation a test or example holds for its path in Presentations.Held;
// opening the path gives that model (an empty one when none is held).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace PowerPoint
{
    /// <summary>A WPS Presentation collection: the items held, 1-based indexing, enumeration.</summary>
    public class WppCollection<T> : IEnumerable
    {
        public List<T> Items { get; } = new List<T>();

        public int Count { get { return Items.Count; } }

        public T this[int Index] { get { return Items[Index - 1]; } }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class _Application
    {
        public Presentations Presentations { get; set; } = new Presentations();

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

    public class Presentations : WppCollection<Presentation>
    {
        /// <summary>Stand-in state: the presentation model held for each path.</summary>
        public static Dictionary<string, Presentation> Held { get; } = new Dictionary<string, Presentation>(new FilePathComparer());

        public Presentation Open(string FileName, MsoTriState ReadOnly = MsoTriState.msoFalse, MsoTriState Untitled = MsoTriState.msoFalse,
            MsoTriState WithWindow = MsoTriState.msoTrue)
        {
            Presentation pres;
            if (!Held.TryGetValue(FileName, out pres))
            {
                pres = new Presentation();
            }
            Items.Add(pres);
            return pres;
        }
    }

    public class _Presentation
    {
        public Slides Slides { get; set; } = new Slides();
        public PageSetup PageSetup { get; set; } = new PageSetup();

        public void Close() { }
    }

    public class Presentation : _Presentation
    {
    }

    public class Slides : WppCollection<Slide>
    {
    }

    public class _Slide
    {
        public Shapes Shapes { get; set; } = new Shapes();
        public Design Design { get; set; } = new Design();
        public Hyperlinks Hyperlinks { get; set; } = new Hyperlinks();
        public PpSlideLayout Layout { get; set; }
        public SlideShowTransition SlideShowTransition { get; set; } = new SlideShowTransition();
        public TimeLine TimeLine { get; set; } = new TimeLine();
    }

    public class Slide : _Slide
    {
    }

    public class Shapes : WppCollection<Shape>
    {
    }

    public class Shape
    {
        public string Name { get; set; }
        public MsoShapeType Type { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Height { get; set; }
        public MsoTriState LockAspectRatio { get; set; }
        public int ZOrderPosition { get; set; }
        public MsoTriState HasTextFrame { get; set; }
        public TextFrame TextFrame { get; set; } = new TextFrame();
        public MsoTriState HasTable { get; set; }
        public Table Table { get; set; } = new Table();
        public TextEffectFormat TextEffect { get; set; } = new TextEffectFormat();
        public PlaceholderFormat PlaceholderFormat { get; set; } = new PlaceholderFormat();
        public LinkFormat LinkFormat { get; set; } = new LinkFormat();
        public OLEFormat OLEFormat { get; set; } = new OLEFormat();
    }

    public class PlaceholderFormat
    {
        public MsoShapeType ContainedType { get; set; }
    }

    public class TextEffectFormat
    {
        public string Text { get; set; }
        public string FontName { get; set; }
        public float FontSize { get; set; }
    }

    public class LinkFormat
    {
        public string SourceFullName { get; set; }
    }

    public class OLEFormat
    {
        public string ProgID { get; set; }
    }

    public class TextFrame
    {
        public MsoTriState HasText { get; set; }
        public TextRange TextRange { get; set; } = new TextRange();
        public MsoVerticalAnchor VerticalAnchor { get; set; }
    }

    public class TextRange
    {
        public string Text { get; set; }
        public int IndentLevel { get; set; }
        public Font Font { get; set; } = new Font();
        public ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();

        /// <summary>Stand-in state: the paragraphs of this range (this range alone when none are held).</summary>
        public List<TextRange> ParagraphList { get; } = new List<TextRange>();

        /// <summary>Start = -1 gives all paragraphs; otherwise the Start-th paragraph (1-based).</summary>
        public TextRange Paragraphs(int Start = -1, int Length = -1)
        {
            if (Start == -1 || ParagraphList.Count == 0)
            {
                return this;
            }
            return ParagraphList[Start - 1];
        }

        /// <summary>The first run holding FindWhat (ordinal), or null; it carries this range's font and paragraph format.</summary>
        public TextRange Find(string FindWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse)
        {
            if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(FindWhat) || Text.IndexOf(FindWhat, StringComparison.Ordinal) < 0)
            {
                return null;
            }
            return new TextRange { Text = FindWhat, IndentLevel = IndentLevel, Font = Font, ParagraphFormat = ParagraphFormat };
        }
    }

    public class Font
    {
        public string Name { get; set; }
        public string NameFarEast { get; set; }
        public float Size { get; set; }
        public MsoTriState Bold { get; set; }
        public ColorFormat Color { get; set; } = new ColorFormat();
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
    }

    public class ParagraphFormat
    {
        public PpParagraphAlignment Alignment { get; set; }
        public BulletFormat Bullet { get; set; } = new BulletFormat();
    }

    public class BulletFormat
    {
        public MsoTriState Visible { get; set; }
        public PpBulletType Type { get; set; }
        public PpNumberedBulletStyle Style { get; set; }
    }

    public class Table
    {
        public Rows Rows { get; set; } = new Rows();
        public Columns Columns { get; set; } = new Columns();
        public TableStyle Style { get; set; } = new TableStyle();

        public Cell Cell(int Row, int Column) { return Rows[Row].Cells[Column]; }
    }

    public class TableStyle
    {
        public string Name { get; set; }
    }

    public class Rows : WppCollection<Row>
    {
    }

    public class Row
    {
        public CellRange Cells { get; set; } = new CellRange();
    }

    public class Columns : WppCollection<Column>
    {
    }

    public class Column
    {
        public float Width { get; set; }
    }

    public class CellRange : WppCollection<Cell>
    {
    }

    public class Cell
    {
        public Shape Shape { get; set; } = new Shape();
        public Borders Borders { get; set; } = new Borders();
    }

    public class Borders
    {
        /// <summary>Stand-in state: the cell's borders by PpBorderType number.</summary>
        public Dictionary<int, LineFormat> Items { get; } = new Dictionary<int, LineFormat>();

        public LineFormat _Index(int Index) { return Items[Index]; }
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; }
    }

    public class Design
    {
        public string Name { get; set; }
    }

    public class Hyperlinks : WppCollection<Hyperlink>
    {
    }

    public class Hyperlink
    {
        public string Address { get; set; }
        public string SubAddress { get; set; }
        public string TextToDisplay { get; set; }
    }

    public class PageSetup
    {
        public PpSlideSizeType SlideSize { get; set; }
    }

    public class SlideShowTransition
    {
        public PpEntryEffect EntryEffect { get; set; }
    }

    public class TimeLine
    {
        public Sequence MainSequence { get; set; } = new Sequence();
    }

    public class Sequence : WppCollection<Effect>
    {
    }

    public class Effect
    {
        public Shape Shape { get; set; } = new Shape();
        public string DisplayName { get; set; }
        public MsoTriState Exit { get; set; }
        public MsoAnimEffect EffectType { get; set; }
    }
}
