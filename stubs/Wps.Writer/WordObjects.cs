// Stand-in for the WPS Writer object model (Kingsoft WPS's Word-compatible "Word" namespace, as MinoNex uses it):
// plain classes with settable state and collections, only the members the grader calls, no COM. Collections count
// from 1 as in WPS. A document's content is a Document a test or example holds for its path in Documents.Held;
// opening the path gives that model (an empty one when none is held).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Word
{
    /// <summary>A WPS collection: the items held, 1-based indexing, enumeration.</summary>
    public class WordCollection<T> : IEnumerable
    {
        public List<T> Items { get; } = new List<T>();

        public int Count { get { return Items.Count; } }

        public T this[int Index] { get { return Items[Index - 1]; } }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class _Application
    {
        public Documents Documents { get; set; } = new Documents();

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }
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

    public class Documents : WordCollection<Document>
    {
        /// <summary>Stand-in state: the document model held for each path.</summary>
        public static Dictionary<string, Document> Held { get; } = new Dictionary<string, Document>(new FilePathComparer());

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            Document doc;
            if (!Held.TryGetValue(Convert.ToString(FileName), out doc))
            {
                doc = new Document();
            }
            Items.Add(doc);
            return doc;
        }
    }

    public class _Document
    {
        public Paragraphs Paragraphs { get; set; } = new Paragraphs();
        public Sections Sections { get; set; } = new Sections();
        public Shapes Shapes { get; set; } = new Shapes();
        public InlineShapes InlineShapes { get; set; } = new InlineShapes();
        public Tables Tables { get; set; } = new Tables();
        public Shape Background { get; set; } = new Shape();
        public Fields Fields { get; set; } = new Fields();
        public Indexes Indexes { get; set; } = new Indexes();
        public Footnotes Footnotes { get; set; } = new Footnotes();

        /// <summary>The whole text: the paragraphs' text in order (Content as set when there are none).</summary>
        public Range Content
        {
            get { return Paragraphs.Count == 0 ? content : Range(null, null); }
            set { content = value; }
        }

        private Range content = new Range();

        public Range Range(ref object Start, ref object End)
        {
            return Range(Start, End);
        }

        /// <summary>
        /// The text between two character positions. Over the paragraphs held (laid out by their
        /// Range.Start/End) the range carries the formatting and information of the paragraph holding
        /// its end; with no paragraphs it is cut from Content.
        /// </summary>
        public Range Range(object Start = null, object End = null)
        {
            if (Paragraphs.Count == 0)
            {
                return content.Span(content, Start == null ? content.Start : Convert.ToInt32(Start), End == null ? content.End : Convert.ToInt32(End));
            }
            Range story = new Range { Start = Paragraphs[1].Range.Start };
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (Paragraph p in Paragraphs)
            {
                text.Append(p.Range.Text);
            }
            story.Text = text.ToString();
            story.End = story.Start + story.Text.Length;
            int s = Start == null ? story.Start : Convert.ToInt32(Start);
            int e = End == null ? story.End : Convert.ToInt32(End);
            Range r = HolderOf(s, e).Range.Span(story, s, e);
            r.Owner = this;
            return r;
        }

        /// <summary>The paragraph holding a range's end (its last character).</summary>
        internal Paragraph HolderOf(int start, int end)
        {
            int activeEnd = Math.Max(start, end - 1);
            foreach (Paragraph p in Paragraphs)
            {
                if (activeEnd < p.Range.End)
                {
                    return p;
                }
            }
            return Paragraphs[Paragraphs.Count];
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }

        public void Activate() { }
    }

    public class Document : _Document
    {
    }

    public class Range
    {
        public string Text { get; set; } = "";
        public int Start { get; set; }
        public int End { get; set; }
        public Font Font { get; set; } = new Font();
        public ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();
        public Paragraphs Paragraphs { get; set; } = new Paragraphs();
        public PageSetup PageSetup { get; set; } = new PageSetup();
        public Shading Shading { get; set; } = new Shading();
        public ListFormat ListFormat { get; set; } = new ListFormat();
        public WdColorIndex HighlightColorIndex { get; set; }
        public object ParagraphStyle { get; set; }
        public FootnoteOptions FootnoteOptions { get; set; } = new FootnoteOptions();
        public Fields Fields { get; set; } = new Fields();

        /// <summary>Stand-in state: what get_Information answers for this range.</summary>
        public Dictionary<WdInformation, object> InformationValues { get; private set; } = new Dictionary<WdInformation, object>();

        /// <summary>The document whose paragraphs this range spans (null for a range of its own).</summary>
        internal _Document Owner { get; set; }

        public dynamic get_Information(WdInformation Type)
        {
            object value;
            return InformationValues.TryGetValue(Type, out value) ? value : 0;
        }

        private Find find;

        /// <summary>A search over this range; a hit moves this range onto the found text.</summary>
        public Find Find
        {
            get
            {
                if (find == null)
                {
                    find = new Find();
                }
                find.Parent = this;
                return find;
            }
            set { find = value; }
        }

        /// <summary>The whole text this range is a part of (itself until first moved).</summary>
        private Range story;

        public void SetRange(int Start, int End)
        {
            if (story == null)
            {
                story = new Range { Text = Text, Start = this.Start };
            }
            this.Start = Start;
            this.End = End;
            Text = story.Slice(Start, End);
            if (Owner != null)
            {
                // Over a document the range now carries the formatting of the paragraph holding it.
                Range f = Owner.HolderOf(Start, End).Range;
                Font = f.Font;
                ParagraphFormat = f.ParagraphFormat;
                Shading = f.Shading;
                ListFormat = f.ListFormat;
                HighlightColorIndex = f.HighlightColorIndex;
                ParagraphStyle = f.ParagraphStyle;
                FootnoteOptions = f.FootnoteOptions;
                InformationValues = f.InformationValues;
            }
        }

        /// <summary>The part of this range's text between two absolute character positions.</summary>
        internal string Slice(int start, int end)
        {
            string text = Text ?? "";
            int a = Math.Max(0, Math.Min(start - Start, text.Length));
            int b = Math.Max(a, Math.Min(end - Start, text.Length));
            return text.Substring(a, b - a);
        }

        /// <summary>A new range over the same text and formatting.</summary>
        public Range Duplicate
        {
            get
            {
                Range r = (Range)MemberwiseClone();
                r.find = null;
                return r;
            }
        }

        /// <summary>A range over story's text between two positions, formatted as this range.</summary>
        internal Range Span(Range story, int start, int end)
        {
            Range r = (Range)MemberwiseClone();
            r.find = null;
            r.story = story;
            r.Start = start;
            r.End = end;
            r.Text = story.Slice(start, end);
            return r;
        }
    }

    public class Font
    {
        public string Name { get; set; }
        public string NameFarEast { get; set; }
        public float Size { get; set; }
        public int Bold { get; set; }
        public int Italic { get; set; }
        public WdColor Color { get; set; }
        public WdColorIndex ColorIndex { get; set; }
        public WdUnderline Underline { get; set; }
        public WdColor UnderlineColor { get; set; }
        public WdEmphasisMark EmphasisMark { get; set; }
        public int Superscript { get; set; }
        public int Subscript { get; set; }
        public float Spacing { get; set; }
        public int Emboss { get; set; }
        public int Shadow { get; set; }
        public ColorFormat TextColor { get; set; } = new ColorFormat();
        public Microsoft.Office.Core.ShadowFormat TextShadow { get; set; } = new Microsoft.Office.Core.ShadowFormat();
        public Microsoft.Office.Core.FillFormat Fill { get; set; } = new Microsoft.Office.Core.FillFormat();
        public Microsoft.Office.Core.GlowFormat Glow { get; set; } = new Microsoft.Office.Core.GlowFormat();
    }

    public class ColorFormat
    {
        public WdThemeColorIndex ObjectThemeColor { get; set; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
        public float LineUnitBefore { get; set; }
        public float LineUnitAfter { get; set; }
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        public int SpaceBeforeAuto { get; set; }
        public int SpaceAfterAuto { get; set; }
        public float LineSpacing { get; set; }
        public WdLineSpacing LineSpacingRule { get; set; }
        public int KeepWithNext { get; set; }
        public int PageBreakBefore { get; set; }
        public float CharacterUnitFirstLineIndent { get; set; }
        public float CharacterUnitLeftIndent { get; set; }
        public float CharacterUnitRightIndent { get; set; }
        public float LeftIndent { get; set; }
        public WdOutlineLevel OutlineLevel { get; set; }
        public Borders Borders { get; set; } = new Borders();
    }

    public class ListFormat
    {
        public string ListString { get; set; }
        /// <summary>Null when the text has no automatic numbering.</summary>
        public ListTemplate ListTemplate { get; set; }
        public int ListLevelNumber { get; set; }
    }

    public class ListTemplate
    {
        public ListLevels ListLevels { get; set; } = new ListLevels();
    }

    public class ListLevel
    {
        public WdListNumberStyle NumberStyle { get; set; }
        public string NumberFormat { get; set; }
    }

    public class ListLevels : WordCollection<ListLevel>
    {
    }

    public class FootnoteOptions
    {
        public WdNoteNumberStyle NumberStyle { get; set; }
    }

    public class Field
    {
        public Range Code { get; set; } = new Range();
        public Range Result { get; set; } = new Range();
        public WdFieldType Type { get; set; }
    }

    public class Fields : WordCollection<Field>
    {
    }

    public class Index
    {
        public Range Range { get; set; } = new Range();
    }

    public class Indexes : WordCollection<Index>
    {
    }

    public class Footnote
    {
        public Range Range { get; set; } = new Range();
        /// <summary>The reference mark in the body text.</summary>
        public Range Reference { get; set; } = new Range();
    }

    public class Footnotes : WordCollection<Footnote>
    {
    }

    public class Shading
    {
        public WdColor BackgroundPatternColor { get; set; }
        public WdColor ForegroundPatternColor { get; set; }
        public WdColorIndex BackgroundPatternColorIndex { get; set; }
        public WdColorIndex ForegroundPatternColorIndex { get; set; }
        public WdTextureIndex Texture { get; set; }
    }

    public class Borders : WordCollection<Border>
    {
        /// <summary>Stand-in state: the border held for each side.</summary>
        public Dictionary<WdBorderType, Border> BySide { get; } = new Dictionary<WdBorderType, Border>();

        public Border this[WdBorderType Index]
        {
            get
            {
                Border b;
                if (!BySide.TryGetValue(Index, out b))
                {
                    b = new Border();
                    BySide[Index] = b;
                }
                return b;
            }
        }

        public WdColor InsideColor { get; set; }
        public WdLineStyle InsideLineStyle { get; set; }
        public WdLineWidth InsideLineWidth { get; set; }
        public WdColor OutsideColor { get; set; }
        public WdLineStyle OutsideLineStyle { get; set; }
        public WdLineWidth OutsideLineWidth { get; set; }
        public bool Shadow { get; set; }
    }

    public class Find
    {
        /// <summary>The range searched; a hit moves it onto the found text.</summary>
        public Range Parent { get; set; }

        /// <summary>Searches the parent range for FindText (first hit, as written).</summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            string text = Parent == null ? null : Parent.Text;
            string find = Convert.ToString(FindText);
            if (text == null || string.IsNullOrEmpty(find))
            {
                return false;
            }
            int i = text.IndexOf(find, StringComparison.Ordinal);
            if (i < 0)
            {
                return false;
            }
            int start = Parent.Start + i;
            Parent.SetRange(start, start + find.Length);
            return true;
        }
    }

    public class Paragraph
    {
        private Range range = new Range();

        /// <summary>Each read gives a new Range over the paragraph, as WPS does.</summary>
        public Range Range { get { return range.Duplicate; } set { range = value; } }

        // The paragraph's formatting is its range's ParagraphFormat.
        public WdParagraphAlignment Alignment { get { return range.ParagraphFormat.Alignment; } set { range.ParagraphFormat.Alignment = value; } }
        public WdLineSpacing LineSpacingRule { get { return range.ParagraphFormat.LineSpacingRule; } set { range.ParagraphFormat.LineSpacingRule = value; } }
        public float CharacterUnitFirstLineIndent { get { return range.ParagraphFormat.CharacterUnitFirstLineIndent; } set { range.ParagraphFormat.CharacterUnitFirstLineIndent = value; } }
        public float CharacterUnitLeftIndent { get { return range.ParagraphFormat.CharacterUnitLeftIndent; } set { range.ParagraphFormat.CharacterUnitLeftIndent = value; } }
        public float CharacterUnitRightIndent { get { return range.ParagraphFormat.CharacterUnitRightIndent; } set { range.ParagraphFormat.CharacterUnitRightIndent = value; } }
        public float LineUnitBefore { get { return range.ParagraphFormat.LineUnitBefore; } set { range.ParagraphFormat.LineUnitBefore = value; } }
        public float LineUnitAfter { get { return range.ParagraphFormat.LineUnitAfter; } set { range.ParagraphFormat.LineUnitAfter = value; } }
        public DropCap DropCap { get; set; } = new DropCap();
    }

    public class Paragraphs : WordCollection<Paragraph>
    {
        public WdParagraphAlignment Alignment { get; set; }
    }

    public class DropCap
    {
        public WdDropPosition Position { get; set; }
        public string FontName { get; set; }
        public int LinesToDrop { get; set; }
        public float DistanceFromText { get; set; }
    }

    public class Section
    {
        public HeadersFooters Headers { get; set; } = new HeadersFooters();
        public PageSetup PageSetup { get; set; } = new PageSetup();
        public Borders Borders { get; set; } = new Borders();
    }

    public class Sections : WordCollection<Section>
    {
    }

    public class HeaderFooter
    {
        public Range Range { get; set; } = new Range();
    }

    public class HeadersFooters : WordCollection<HeaderFooter>
    {
        /// <summary>Stand-in state: the header or footer held for each kind.</summary>
        public Dictionary<WdHeaderFooterIndex, HeaderFooter> ByIndex { get; } = new Dictionary<WdHeaderFooterIndex, HeaderFooter>();

        public HeaderFooter this[WdHeaderFooterIndex Index]
        {
            get
            {
                HeaderFooter h;
                if (!ByIndex.TryGetValue(Index, out h))
                {
                    h = new HeaderFooter();
                    ByIndex[Index] = h;
                }
                return h;
            }
        }
    }

    public class PageSetup
    {
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
        public TextColumns TextColumns { get; set; } = new TextColumns();
    }

    public class TextColumns
    {
        /// <summary>Stand-in state: the number of text columns (1 when the text is not split).</summary>
        public int Count { get; set; } = 1;
        public float Width { get; set; }
        public float Spacing { get; set; }
        public int LineBetween { get; set; }
        public int EvenlySpaced { get; set; }
    }

    public class Shape
    {
        public string Name { get; set; }
        public Microsoft.Office.Core.MsoShapeType Type { get; set; }
        public WrapFormat WrapFormat { get; set; } = new WrapFormat();
        public ReflectionFormat Reflection { get; set; } = new ReflectionFormat();
        public Microsoft.Office.Core.FillFormat Fill { get; set; } = new Microsoft.Office.Core.FillFormat();
        /// <summary>The range the shape is anchored to.</summary>
        public Range Anchor { get; set; } = new Range();
        public TextFrame TextFrame { get; set; } = new TextFrame();
    }

    public class TextFrame
    {
        public Range TextRange { get; set; } = new Range();
    }

    public class Shapes : WordCollection<Shape>
    {
    }

    public class WrapFormat
    {
        public WdWrapType Type { get; set; }
    }

    public class ReflectionFormat
    {
        public Office.MsoReflectionType Type { get; set; }
    }

    public class InlineShape
    {
        public WdInlineShapeType Type { get; set; }
    }

    public class InlineShapes : WordCollection<InlineShape>
    {
    }

    public class Table
    {
        public Rows Rows { get; set; } = new Rows();
        public Columns Columns { get; set; } = new Columns();
        public Borders Borders { get; set; } = new Borders();

        /// <summary>The cell at a row and column (from 1); a cell merged away is not there and throws.</summary>
        public Cell Cell(int Row, int Column)
        {
            return Rows[Row].Cells[Column];
        }
    }

    public class Tables : WordCollection<Table>
    {
    }

    public class Row
    {
        public Cells Cells { get; set; } = new Cells();
        public float Height { get; set; }
        public WdRowHeightRule HeightRule { get; set; }
    }

    public class Rows : WordCollection<Row>
    {
        public WdRowAlignment Alignment { get; set; }
    }

    public class Column
    {
        public float Width { get; set; }
    }

    public class Columns : WordCollection<Column>
    {
    }
}
