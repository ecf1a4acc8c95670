// Stand-in for Microsoft.Office.Interop.Word (Word's object model): plain classes with settable state and
// collections, only the members the graders call, no COM. Collections count from 1 as in Word.
// A document's content is a Document a test or example holds for its path in Documents.Held; opening
// the path gives that model (an empty one when none is held).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>A Word collection: the items held, 1-based indexing, enumeration.</summary>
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

        public bool Visible { get; set; }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }

        public MailingLabel MailingLabel { get; set; } = new MailingLabel();

        public Window ActiveWindow { get; set; } = new Window();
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
        public Application Application { get; set; }
        public Window ActiveWindow { get; set; } = new Window();
        public Comments Comments { get; set; } = new Comments();
        public Endnotes Endnotes { get; set; } = new Endnotes();
        public Footnotes Footnotes { get; set; } = new Footnotes();
        public Fields Fields { get; set; } = new Fields();
        public Indexes Indexes { get; set; } = new Indexes();
        public InlineShapes InlineShapes { get; set; } = new InlineShapes();
        public PageSetup PageSetup { get; set; } = new PageSetup();
        public Paragraphs Paragraphs { get; set; } = new Paragraphs();
        public Sections Sections { get; set; } = new Sections();
        public Shapes Shapes { get; set; } = new Shapes();
        public Styles Styles { get; set; } = new Styles();
        public Tables Tables { get; set; } = new Tables();
        public TablesOfContents TablesOfContents { get; set; } = new TablesOfContents();
        public TablesOfFigures TablesOfFigures { get; set; } = new TablesOfFigures();
        public Range Content { get; set; } = new Range();
        public Hyperlinks Hyperlinks { get; set; } = new Hyperlinks();
        public WdProtectionType ProtectionType { get; set; } = WdProtectionType.wdNoProtection;
        public MailMerge MailMerge { get; set; } = new MailMerge();
        public OMaths OMaths { get; set; } = new OMaths();
        /// <summary>The page background: its fill.</summary>
        public Shape Background { get; set; } = new Shape();
        public bool LockQuickStyleSet { get; set; }

        /// <summary>Stand-in state: the password the protection was set with.</summary>
        public string ProtectionPassword { get; set; } = "";

        /// <summary>Lifts the protection when the password matches; Word raises an error otherwise.</summary>
        public void Unprotect(ref object Password)
        {
            if (ProtectionType == WdProtectionType.wdNoProtection || Convert.ToString(Password) != ProtectionPassword)
            {
                throw new InvalidOperationException("The password is incorrect or the document is not protected.");
            }
            ProtectionType = WdProtectionType.wdNoProtection;
        }
        /// <summary>Office DocumentProperties, late bound as in Word.</summary>
        public dynamic BuiltInDocumentProperties { get; set; } = new DocumentProperties();
        public dynamic CustomDocumentProperties { get; set; } = new DocumentProperties();

        /// <summary>Stand-in state: the statistics Word would compute.</summary>
        public Dictionary<WdStatistic, int> Statistics { get; } = new Dictionary<WdStatistic, int>();

        public int ComputeStatistics(WdStatistic Statistic, ref object IncludeFootnotesAndEndnotes)
        {
            int value;
            return Statistics.TryGetValue(Statistic, out value) ? value : 0;
        }

        public Range Range(ref object Start, ref object End)
        {
            return Range(Start, End);
        }

        /// <summary>
        /// The text between two character positions. Over the paragraphs held (laid out by their
        /// Range.Start/End) the range carries the formatting and information of the paragraph holding
        /// its end (Word's active end); with no paragraphs it is cut from Content.
        /// </summary>
        public Range Range(object Start = null, object End = null)
        {
            if (Paragraphs.Count == 0)
            {
                return Content.Sub(Start, End);
            }
            Range story = new Range { Start = Paragraphs[1].Range.Start };
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (Paragraph p in Paragraphs)
            {
                text.Append(p.Range.Text);
            }
            story.Text = text.ToString();
            story.End = story.Start + story.Text.Length;
            int s = Start == null || Start is System.Reflection.Missing ? story.Start : Convert.ToInt32(Start);
            int e = End == null || End is System.Reflection.Missing ? story.End : Convert.ToInt32(End);
            Paragraph holder = Paragraphs.Last;
            int activeEnd = Math.Max(s, e - 1);
            foreach (Paragraph p in Paragraphs)
            {
                if (activeEnd < p.Range.End)
                {
                    holder = p;
                    break;
                }
            }
            return holder.Range.Span(story, s, e);
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { }

        public void Activate() { }
    }

    public class Document : _Document
    {
    }

    public class MailMerge
    {
        public WdMailMergeMainDocType MainDocumentType { get; set; } = WdMailMergeMainDocType.wdNotAMergeDocument;
        public MailMergeDataSource DataSource { get; set; } = new MailMergeDataSource();
    }

    public class MailMergeDataSource
    {
        public string ConnectString { get; set; } = "";
        public string QueryString { get; set; } = "";
    }

    public class OMath
    {
        public Range Range { get; set; } = new Range();
    }

    public class OMaths : WordCollection<OMath>
    {
    }

    public class Window
    {
        public View View { get; set; }

        public Selection Selection { get; set; } = new Selection();

        public Panes Panes { get; set; } = new Panes();

        public Pane ActivePane { get; set; } = new Pane();
    }

    public class Range
    {
        public string Text { get; set; } = "";
        public int Start { get; set; }
        public int End { get; set; }
        public Font Font { get; set; } = new Font();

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
        public ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();
        public Paragraphs Paragraphs { get; set; } = new Paragraphs();
        public ListFormat ListFormat { get; set; } = new ListFormat();
        public Shading Shading { get; set; } = new Shading();
        public Borders Borders { get; set; } = new Borders();
        public InlineShapes InlineShapes { get; set; } = new InlineShapes();
        public ShapeRange ShapeRange { get; set; } = new ShapeRange();
        public Fields Fields { get; set; } = new Fields();
        public ContentControls ContentControls { get; set; } = new ContentControls();
        public Tables Tables { get; set; } = new Tables();
        public Cells Cells { get; set; } = new Cells();
        public Hyperlinks Hyperlinks { get; set; } = new Hyperlinks();
        public WdTwoLinesInOneType TwoLinesInOne { get; set; }
        public WdColorIndex HighlightColorIndex { get; set; }
        public float FitTextWidth { get; set; }
        public dynamic CharacterStyle { get; set; }
        public WdTextOrientation Orientation { get; set; }

        /// <summary>Stand-in state: what get_Information answers for this range.</summary>
        public Dictionary<WdInformation, object> InformationValues { get; } = new Dictionary<WdInformation, object>();

        public dynamic get_Information(WdInformation Type)
        {
            object value;
            return InformationValues.TryGetValue(Type, out value) ? value : 0;
        }

        public RangeInformation Information { get { return new RangeInformation(this); } }

        public void SetRange(int Start, int End)
        {
            if (story == null)
            {
                story = new Range { Text = Text, Start = this.Start };
            }
            this.Start = Start;
            this.End = End;
            Text = story.Slice(Start, End);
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

        /// <summary>The part of this range's text between two character positions.</summary>
        internal Range Sub(object start, object end)
        {
            int s = start == null || start is System.Reflection.Missing ? 0 : Convert.ToInt32(start);
            int e = end == null || end is System.Reflection.Missing ? (Text ?? "").Length : Convert.ToInt32(end);
            string text = Text ?? "";
            int a = Math.Max(0, Math.Min(s, text.Length));
            int b = Math.Max(a, Math.Min(e, text.Length));
            return new Range { Text = text.Substring(a, b - a), Start = s, End = e, Font = Font, ParagraphFormat = ParagraphFormat };
        }

        public Characters Characters { get; set; } = new Characters();

        public EndnoteOptions EndnoteOptions { get; set; } = new EndnoteOptions();

        public Endnotes Endnotes { get; set; } = new Endnotes();

        public FootnoteOptions FootnoteOptions { get; set; } = new FootnoteOptions();

        public Footnotes Footnotes { get; set; } = new Footnotes();

        public dynamic ParagraphStyle { get; set; }

        public dynamic Style { get; set; }

        public Rows Rows { get; set; } = new Rows();

        public void Select() { }
    }

    /// <summary>Range.Information[...] as an indexed property.</summary>
    public class RangeInformation
    {
        private readonly Range range;

        public RangeInformation(Range range) { this.range = range; }

        public dynamic this[WdInformation Type] { get { return range.get_Information(Type); } }
    }

    public class Font
    {
        public string Name { get; set; }
        public string NameFarEast { get; set; }
        public string NameAscii { get; set; }
        public float Size { get; set; }
        public int Bold { get; set; }
        public int Italic { get; set; }
        public WdUnderline Underline { get; set; }
        public WdColor Color { get; set; }

        public WdColorIndex ColorIndex { get; set; }

        public WdEmphasisMark EmphasisMark { get; set; }

        public Microsoft.Office.Core.FillFormat Fill { get; set; } = new Microsoft.Office.Core.FillFormat();

        public GlowFormat Glow { get; set; } = new GlowFormat();

        public LineFormat Line { get; set; } = new LineFormat();

        public ReflectionFormat Reflection { get; set; } = new ReflectionFormat();

        public float Spacing { get; set; }

        public ColorFormat TextColor { get; set; } = new ColorFormat();

        public ShadowFormat TextShadow { get; set; } = new ShadowFormat();

        public ThreeDFormat ThreeD { get; set; } = new ThreeDFormat();

        public WdColor UnderlineColor { get; set; }

        public int Superscript { get; set; }

        public int Subscript { get; set; }

        public int Scaling { get; set; }

        public int Position { get; set; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
        public float LineSpacing { get; set; }
        public WdLineSpacing LineSpacingRule { get; set; }

        public WdBaselineAlignment BaseLineAlignment { get; set; }

        public Borders Borders { get; set; } = new Borders();

        public float CharacterUnitFirstLineIndent { get; set; }

        public float CharacterUnitLeftIndent { get; set; }

        public float CharacterUnitRightIndent { get; set; }

        public int KeepWithNext { get; set; }

        public float LeftIndent { get; set; }

        public float RightIndent { get; set; }

        public float FirstLineIndent { get; set; }

        public float LineUnitAfter { get; set; }

        public float LineUnitBefore { get; set; }

        public WdOutlineLevel OutlineLevel { get; set; }

        public int PageBreakBefore { get; set; }

        public float SpaceAfter { get; set; }

        public float SpaceBefore { get; set; }

        public TabStops TabStops { get; set; } = new TabStops();

        public int SpaceBeforeAuto { get; set; }

        public int SpaceAfterAuto { get; set; }

        public int KeepTogether { get; set; }

        public int WidowControl { get; set; }

        public int HalfWidthPunctuationOnTopOfLine { get; set; }

        public int AddSpaceBetweenFarEastAndAlpha { get; set; }

        public int AddSpaceBetweenFarEastAndDigit { get; set; }
    }

    public class ListFormat
    {
        public ListTemplate ListTemplate { get; set; }
        public string ListString { get; set; }

        public int ListLevelNumber { get; set; }
    }

    public class ListTemplate
    {

        public ListLevels ListLevels { get; set; } = new ListLevels();
    }

    public class Shading
    {

        public WdColor BackgroundPatternColor { get; set; }

        public WdColor ForegroundPatternColor { get; set; }

        public WdTextureIndex Texture { get; set; }

        public WdColorIndex BackgroundPatternColorIndex { get; set; }

        public WdColorIndex ForegroundPatternColorIndex { get; set; }
    }

    public class Border
    {
        public int ArtStyle { get; set; }
        public int ArtWidth { get; set; }
        public WdColor Color { get; set; }
        public WdLineStyle LineStyle { get; set; }
        public WdLineWidth LineWidth { get; set; }
        public bool Visible { get; set; }

        public WdColorIndex ColorIndex { get; set; }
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

        public float DistanceFromBottom { get; set; }

        public float DistanceFromLeft { get; set; }

        public float DistanceFromRight { get; set; }

        public float DistanceFromTop { get; set; }

        public WdColor InsideColor { get; set; }

        public WdLineStyle InsideLineStyle { get; set; }

        public WdLineWidth InsideLineWidth { get; set; }

        public WdColor OutsideColor { get; set; }

        public WdLineStyle OutsideLineStyle { get; set; }

        public WdLineWidth OutsideLineWidth { get; set; }

        public bool Shadow { get; set; }

        public int Enable { get; set; }
    }

    public class Find
    {
        public string Text { get; set; }
        public bool Forward { get; set; } = true;

        public void ClearFormatting() { }

        /// <summary>Finds FindText in the parent range's text (the stand-in's own search).</summary>
        public Range Parent { get; set; }

        /// <summary>
        /// Searches the parent range (forward: first hit, backward: last hit); a hit moves the parent
        /// range onto the found text, as Word does.
        /// </summary>
        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics,
            ref object MatchAlefHamza, ref object MatchControl)
        {
            string text = Parent == null ? null : Parent.Text;
            string find = FindText is System.Reflection.Missing ? Text : Convert.ToString(FindText);
            if (text == null || string.IsNullOrEmpty(find))
            {
                return false;
            }
            bool forward = Forward is bool ? (bool)Forward : this.Forward;
            int i = forward ? text.IndexOf(find, StringComparison.Ordinal) : text.LastIndexOf(find, StringComparison.Ordinal);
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

        /// <summary>Each read gives a new Range over the paragraph, as Word does.</summary>
        public Range Range { get { return range.Duplicate; } set { range = value; } }
        public WdParagraphAlignment Alignment { get; set; }
        public float LineSpacing { get; set; }
        public WdLineSpacing LineSpacingRule { get; set; }
        public DropCap DropCap { get; set; } = new DropCap();

        public float CharacterUnitFirstLineIndent { get; set; }

        public float CharacterUnitLeftIndent { get; set; }

        public float CharacterUnitRightIndent { get; set; }

        /// <summary>The paragraph's formatting, the same object as Range.ParagraphFormat.</summary>
        public ParagraphFormat Format { get { return range.ParagraphFormat; } set { range.ParagraphFormat = value; } }

        public float LineUnitAfter { get; set; }

        public float LineUnitBefore { get; set; }

        public float SpaceAfter { get; set; }

        public float SpaceBefore { get; set; }

        public dynamic Style { get; set; }
    }

    public class Paragraphs : WordCollection<Paragraph>
    {

        public WdParagraphAlignment Alignment { get; set; }

        public float CharacterUnitFirstLineIndent { get; set; }

        public float CharacterUnitLeftIndent { get; set; }

        public float CharacterUnitRightIndent { get; set; }

        public int KeepWithNext { get; set; }

        public Paragraph Last { get { return Items.Count > 0 ? Items[Items.Count - 1] : null; } }

        public Paragraph First { get { return Items.Count > 0 ? Items[0] : null; } }

        public float LineSpacing { get; set; }

        public WdLineSpacing LineSpacingRule { get; set; }

        public float LineUnitAfter { get; set; }

        public float LineUnitBefore { get; set; }

        public int NoLineNumber { get; set; }

        public WdOutlineLevel OutlineLevel { get; set; }

        public int PageBreakBefore { get; set; }

        public float SpaceAfter { get; set; }

        public float SpaceBefore { get; set; }

        public dynamic Style { get; set; }
    }

    public class DropCap
    {
        public WdDropPosition Position { get; set; }
        public int LinesToDrop { get; set; }
        public string FontName { get; set; }
        public float DistanceFromText { get; set; }
    }

    public class Section
    {
        public HeadersFooters Headers { get; set; } = new HeadersFooters();
        public HeadersFooters Footers { get; set; } = new HeadersFooters();
        public PageSetup PageSetup { get; set; } = new PageSetup();
        public Range Range { get; set; } = new Range();

        public Borders Borders { get; set; } = new Borders();
    }

    public class Sections : WordCollection<Section>
    {
    }

    public class HeaderFooter
    {
        public Range Range { get; set; } = new Range();
        public Shapes Shapes { get; set; } = new Shapes();
        public bool LinkToPrevious { get; set; }
        public PageNumbers PageNumbers { get; set; } = new PageNumbers();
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

    public class PageNumbers
    {
        public int StartingNumber { get; set; }
        public WdPageNumberStyle NumberStyle { get; set; }

        public int Count { get; set; }

        public bool RestartNumberingAtSection { get; set; }

        public bool ShowFirstPageNumber { get; set; }
    }

    public class PageSetup
    {
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float PageWidth { get; set; }
        public float PageHeight { get; set; }
        public float HeaderDistance { get; set; }
        public float FooterDistance { get; set; }
        public float Gutter { get; set; }
        public WdOrientation Orientation { get; set; }
        public WdSectionStart SectionStart { get; set; }
        public TextColumns TextColumns { get; set; } = new TextColumns();

        public float CharsLine { get; set; }

        public int DifferentFirstPageHeaderFooter { get; set; }

        public WdGutterStyle GutterPos { get; set; }

        public LineNumbering LineNumbering { get; set; } = new LineNumbering();

        public float LinesPage { get; set; }

        public int MirrorMargins { get; set; }

        public int OddAndEvenPagesHeaderFooter { get; set; }

        public WdPaperSize PaperSize { get; set; }

        public bool TwoPagesOnOne { get; set; }

        public WdVerticalAlignment VerticalAlignment { get; set; }
    }

    public class Style
    {
        public string NameLocal { get; set; }
        public string Description { get; set; }
        public Font Font { get; set; } = new Font();
        public ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();
        public Borders Borders { get; set; } = new Borders();
        public Shading Shading { get; set; } = new Shading();
        public int ListLevelNumber { get; set; }
        public ListTemplate ListTemplate { get; set; }
    }

    public class Styles : WordCollection<Style>
    {
        public Style this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    return Items.Find(s => s.NameLocal == (string)Index);
                }
                return Items[Convert.ToInt32(Index) - 1];
            }
        }
    }

    public class Table
    {
        public Range Range { get; set; } = new Range();
        public Rows Rows { get; set; } = new Rows();
        public Columns Columns { get; set; } = new Columns();
        public string Title { get; set; }
        public bool AllowAutoFit { get; set; }
        public bool ApplyStyleColumnBands { get; set; }
        public bool ApplyStyleFirstColumn { get; set; }
        public bool ApplyStyleHeadingRows { get; set; }
        public bool ApplyStyleLastColumn { get; set; }
        public bool ApplyStyleLastRow { get; set; }
        public bool ApplyStyleRowBands { get; set; }
        public WdTableFormat AutoFormatType { get; set; }
        public WdPreferredWidthType PreferredWidthType { get; set; }

        public Cell Cell(int Row, int Column)
        {
            return Rows[Row].Cells[Column];
        }

        public Borders Borders { get; set; } = new Borders();

        public float PreferredWidth { get; set; }

        public dynamic Style { get; set; }
    }

    public class Tables : WordCollection<Table>
    {
    }

    public class Row
    {
        public Cells Cells { get; set; } = new Cells();
        public Range Range { get; set; } = new Range();

        public Borders Borders { get; set; } = new Borders();

        public int HeadingFormat { get; set; }

        public float Height { get; set; }

        public WdRowHeightRule HeightRule { get; set; }
    }

    public class Rows : WordCollection<Row>
    {

        public WdRowAlignment Alignment { get; set; }

        public int WrapAroundText { get; set; }

        public int HeadingFormat { get; set; }

        public WdRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
    }

    public class Column
    {
        public float Width { get; set; }

        public Borders Borders { get; set; } = new Borders();
    }

    public class Columns : WordCollection<Column>
    {
    }

    public class Cell
    {
        public Range Range { get; set; } = new Range();
        public Borders Borders { get; set; } = new Borders();

        public float TopPadding { get; set; }

        public float BottomPadding { get; set; }

        public float LeftPadding { get; set; }

        public float RightPadding { get; set; }

        public float Height { get; set; }

        public float Width { get; set; }

        public Shading Shading { get; set; } = new Shading();

        public WdCellVerticalAlignment VerticalAlignment { get; set; }

        public void Select() { }
    }

    public class Cells : WordCollection<Cell>
    {

        public float Height { get; set; }
    }

    public class Field
    {
        public Range Code { get; set; } = new Range();
        public Range Result { get; set; } = new Range();
        public WdFieldType Type { get; set; }
        public OLEFormat OLEFormat { get; set; }
    }

    public class Fields : WordCollection<Field>
    {
    }

    public class OLEFormat
    {
        public string ProgID { get; set; }
        public string ClassType { get; set; }

        public bool DisplayAsIcon { get; set; }

        public string IconLabel { get; set; }
    }

    public class LinkFormat
    {
        public string SourceFullName { get; set; }
        public string SourceName { get; set; }
    }

    public class Footnote
    {
        public Range Range { get; set; } = new Range();
        public Range Reference { get; set; } = new Range();
    }

    public class Footnotes : WordCollection<Footnote>
    {

        private Range separator;

        /// <summary>Made on first read: a Range holds note collections, so it cannot make one up front.</summary>
        public Range Separator { get { return separator ?? (separator = new Range()); } set { separator = value; } }

        public WdNoteNumberStyle NumberStyle { get; set; }

        public WdFootnoteLocation Location { get; set; }
    }

    public class Endnote
    {
        public Range Range { get; set; } = new Range();
        public Range Reference { get; set; } = new Range();
    }

    public class Endnotes : WordCollection<Endnote>
    {

        private Range separator;

        /// <summary>Made on first read: a Range holds note collections, so it cannot make one up front.</summary>
        public Range Separator { get { return separator ?? (separator = new Range()); } set { separator = value; } }

        public WdEndnoteLocation Location { get; set; }
    }

    public class Comment
    {
        public Range Range { get; set; } = new Range();
    }

    public class Comments : WordCollection<Comment>
    {
    }

    public class Index
    {
        public Range Range { get; set; } = new Range();

        public WdHeadingSeparator HeadingSeparator { get; set; }

        public WdLanguageID IndexLanguage { get; set; }

        public int NumberOfColumns { get; set; }

        public bool RightAlignPageNumbers { get; set; }

        public WdIndexSortBy SortBy { get; set; }

        public WdTabLeader TabLeader { get; set; }

        public WdIndexType Type { get; set; }
    }

    public class Indexes : WordCollection<Index>
    {
    }

    public class TableOfContents
    {
        public Range Range { get; set; } = new Range();
    }

    public class TablesOfContents : WordCollection<TableOfContents>
    {
    }

    public class TableOfFigures
    {
        public Range Range { get; set; } = new Range();
    }

    public class TablesOfFigures : WordCollection<TableOfFigures>
    {
        public WdTofFormat Format { get; set; }
    }

    public class ContentControl
    {
        public string Title { get; set; }
        public Range Range { get; set; } = new Range();
    }

    public class ContentControls : WordCollection<ContentControl>
    {
    }

    public class Hyperlink
    {
        public string Address { get; set; }
        public string SubAddress { get; set; }
        public string TextToDisplay { get; set; }
    }

    public class Hyperlinks : WordCollection<Hyperlink>
    {
    }

    public class TabStop
    {
        public WdTabAlignment Alignment { get; set; }
        public WdTabLeader Leader { get; set; }
        public float Position { get; set; }
    }

    public class CustomLabel
    {
        public string Name { get; set; }
        public float Height { get; set; }
        public float Width { get; set; }
        public float HorizontalPitch { get; set; }
        public float VerticalPitch { get; set; }
        public int NumberAcross { get; set; }
        public int NumberDown { get; set; }
        public WdCustomLabelPageSize PageSize { get; set; }
        public float SideMargin { get; set; }
        public float TopMargin { get; set; }
    }

    public class InlineShape
    {
        public WdInlineShapeType Type { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Range Range { get; set; } = new Range();
        public Chart Chart { get; set; }
        public MsoTriState HasChart { get; set; }
        public Microsoft.Office.Core.SmartArt SmartArt { get; set; }
        public MsoTriState HasSmartArt { get; set; }
        public OLEFormat OLEFormat { get; set; }
        public LinkFormat LinkFormat { get; set; }
        public string AlternativeText { get; set; }

        /// <summary>Stand-in state: the floating shape this inline shape becomes.</summary>
        public Shape AsShape { get; set; }

        public Shape ConvertToShape() { return AsShape; }
    }

    public class InlineShapes : WordCollection<InlineShape>
    {
    }

    public class WrapFormat
    {
        public WdWrapType Type { get; set; }
        public WdWrapSideType Side { get; set; }
    }

    public class Shape
    {
        public string Name { get; set; }
        public MsoShapeType Type { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public MsoTriState Visible { get; set; }
        public MsoTriState VerticalFlip { get; set; }
        public int LockAnchor { get; set; }
        public MsoTriState LockAspectRatio { get; set; }
        public WdRelativeHorizontalPosition RelativeHorizontalPosition { get; set; }
        public WdRelativeVerticalPosition RelativeVerticalPosition { get; set; }
        public Chart Chart { get; set; }
        public MsoTriState HasChart { get; set; }
        public Microsoft.Office.Core.SmartArt SmartArt { get; set; }
        public MsoTriState HasSmartArt { get; set; }
        public CanvasShapes CanvasItems { get; set; } = new CanvasShapes();
        /// <summary>The range the shape is anchored to.</summary>
        public Range Anchor { get; set; } = new Range();
        public FillFormat Fill { get; set; } = new FillFormat();
        public GroupShapes GroupItems { get; set; } = new GroupShapes();
        public LinkFormat LinkFormat { get; set; }
        public PictureFormat PictureFormat { get; set; } = new PictureFormat();
        public ReflectionFormat Reflection { get; set; } = new ReflectionFormat();
        public TextEffectFormat TextEffect { get; set; } = new TextEffectFormat();
        public TextFrame TextFrame { get; set; } = new TextFrame();
        public WrapFormat WrapFormat { get; set; } = new WrapFormat();

        public void Select(ref object Replace) { }

        public LineFormat Line { get; set; } = new LineFormat();

        public ShadowFormat Shadow { get; set; } = new ShadowFormat();

        public ThreeDFormat ThreeD { get; set; } = new ThreeDFormat();

        public MsoAutoShapeType AutoShapeType { get; set; }

        public string AlternativeText { get; set; }

        public string Title { get; set; }
    }

    public class Shapes : WordCollection<Shape>
    {
        public Shape this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    return Items.Find(s => s.Name == (string)Index);
                }
                return Items[Convert.ToInt32(Index) - 1];
            }
        }

        public ShapeRange Range(object Index) { return Range(ref Index); }

        public ShapeRange Range(ref object Index)
        {
            ShapeRange range = new ShapeRange();
            range.Items.Add(this[Index]);
            return range;
        }
    }

    public class GroupShapes : Shapes
    {
    }

    /// <summary>A set of shapes; its properties read through to the first shape held.</summary>
    public class ShapeRange : WordCollection<Shape>
    {
        private Shape First { get { return Items.Count > 0 ? Items[0] : new Shape(); } }

        public MsoShapeType Type { get { return First.Type; } set { First.Type = value; } }
        public MsoAutoShapeType AutoShapeType { get { return First.AutoShapeType; } set { First.AutoShapeType = value; } }
        public float Left { get { return First.Left; } set { First.Left = value; } }
        public float Top { get { return First.Top; } set { First.Top = value; } }
        public float Width { get { return First.Width; } set { First.Width = value; } }
        public float Height { get { return First.Height; } set { First.Height = value; } }
        public float LeftRelative { get; set; }
        public float TopRelative { get; set; }
        public int LockAnchor { get { return First.LockAnchor; } set { First.LockAnchor = value; } }
        public WdRelativeHorizontalPosition RelativeHorizontalPosition { get { return First.RelativeHorizontalPosition; } set { First.RelativeHorizontalPosition = value; } }
        public WdRelativeVerticalPosition RelativeVerticalPosition { get { return First.RelativeVerticalPosition; } set { First.RelativeVerticalPosition = value; } }
        public FillFormat Fill { get { return First.Fill; } set { First.Fill = value; } }
        public GroupShapes GroupItems { get { return First.GroupItems; } set { First.GroupItems = value; } }
        public CanvasShapes CanvasItems { get { return First.CanvasItems; } set { First.CanvasItems = value; } }
        public LineFormat Line { get { return First.Line; } set { First.Line = value; } }
        public ReflectionFormat Reflection { get { return First.Reflection; } set { First.Reflection = value; } }
        public ShadowFormat Shadow { get { return First.Shadow; } set { First.Shadow = value; } }
        public SoftEdgeFormat SoftEdge { get; set; } = new SoftEdgeFormat();
        public TextFrame TextFrame { get { return First.TextFrame; } set { First.TextFrame = value; } }
        public ThreeDFormat ThreeD { get { return First.ThreeD; } set { First.ThreeD = value; } }
        public WrapFormat WrapFormat { get { return First.WrapFormat; } set { First.WrapFormat = value; } }

        /// <summary>The first shape as an inline shape of its size, which converts back to it.</summary>
        public InlineShape ConvertToInlineShape() { return new InlineShape { Width = Width, Height = Height, AsShape = First }; }
        public string Name { get { return First.Name; } set { First.Name = value; } }
        public void Select(ref object Replace) { }
    }

    public class CanvasShapes : Shapes
    {
    }

    public class FillFormat
    {
        public ColorFormat ForeColor { get; set; } = new ColorFormat();
        public ColorFormat BackColor { get; set; } = new ColorFormat();
        public MsoFillType Type { get; set; }
        public MsoTriState Visible { get; set; }
        public float Transparency { get; set; }

        public float GradientAngle { get; set; }

        public MsoGradientStyle GradientStyle { get; set; }

        public float GradientDegree { get; set; }

        public int GradientVariant { get; set; }

        public MsoTextureType TextureType { get; set; }

        public MsoPresetGradientType PresetGradientType { get; set; }
    }

    public class LineFormat
    {
        public ColorFormat ForeColor { get; set; } = new ColorFormat();
        public MsoTriState Visible { get; set; }
        public float Weight { get; set; }
        public MsoLineDashStyle DashStyle { get; set; }
        public MsoLineStyle Style { get; set; }

        public float Transparency { get; set; }

        public MsoArrowheadStyle BeginArrowheadStyle { get; set; }

        public MsoArrowheadStyle EndArrowheadStyle { get; set; }
    }

    public class ShadowFormat
    {
        public MsoTriState Visible { get; set; }
        public MsoShadowType Type { get; set; }
        public MsoShadowStyle Style { get; set; }

        public float Blur { get; set; }

        public ColorFormat ForeColor { get; set; } = new ColorFormat();

        public float OffsetX { get; set; }

        public float OffsetY { get; set; }

        public float Size { get; set; }

        public float Transparency { get; set; }
    }

    public class ReflectionFormat
    {
        public MsoReflectionType Type { get; set; }

        public float Blur { get; set; }

        public float Offset { get; set; }

        public float Size { get; set; }

        public float Transparency { get; set; }
    }

    public class SoftEdgeFormat
    {
        public float Radius { get; set; }
    }

    public class PictureFormat
    {
        public float Brightness { get; set; }
        public float Contrast { get; set; }
        public MsoPictureColorType ColorType { get; set; }

        public Crop Crop { get; set; } = new Crop();
    }

    public class Chart
    {
        public XlChartType ChartType { get; set; }
        public dynamic ChartStyle { get; set; }
        public bool HasTitle { get; set; }
        public bool HasLegend { get; set; }
        public ChartTitle ChartTitle { get; set; } = new ChartTitle();
        public ChartArea ChartArea { get; set; } = new ChartArea();
        public PlotArea PlotArea { get; set; } = new PlotArea();
        public Legend Legend { get; set; } = new Legend();
        public Walls BackWall { get; set; } = new Walls();
        public dynamic Parent { get; set; }

        /// <summary>Stand-in state: the series, chart groups and axes held.</summary>
        public List<Series> SeriesList { get; } = new List<Series>();
        public List<ChartGroup> ChartGroupList { get; } = new List<ChartGroup>();
        public Dictionary<XlAxisType, Axis> AxisList { get; } = new Dictionary<XlAxisType, Axis>();

        public dynamic SeriesCollection(object Index = null)
        {
            if (Index == null || Index is System.Reflection.Missing)
            {
                return SeriesList;
            }
            return SeriesList[Convert.ToInt32(Index) - 1];
        }

        public dynamic ChartGroups(object Index = null)
        {
            if (Index == null || Index is System.Reflection.Missing)
            {
                return ChartGroupList;
            }
            return ChartGroupList[Convert.ToInt32(Index) - 1];
        }

        public dynamic Axes(object Type, XlAxisGroup AxisGroup = XlAxisGroup.xlPrimary)
        {
            Axis axis;
            return AxisList.TryGetValue((XlAxisType)Convert.ToInt32(Type), out axis) ? axis : null;
        }
    }

    public class ChartTitle
    {
        public string Text { get; set; }

        public string Caption { get; set; }

        public bool IncludeInLayout { get; set; }
    }

    public class ChartArea
    {

        public ChartFormatFill Fill { get; set; } = new ChartFormatFill();
    }

    public class PlotArea
    {
    }

    public class Legend
    {
        public XlLegendPosition Position { get; set; }
    }

    public class Walls
    {
    }

    public class Series
    {
        public string Name { get; set; }
        public int Explosion { get; set; }

        /// <summary>Stand-in state: the points of this series.</summary>
        public List<Point> PointList { get; } = new List<Point>();

        public dynamic Points(object Index = null)
        {
            if (Index == null || Index is System.Reflection.Missing)
            {
                return PointList;
            }
            return PointList[Convert.ToInt32(Index) - 1];
        }
    }

    public class Point
    {
        public int Explosion { get; set; }
        public ChartFormat Format { get; set; } = new ChartFormat();
    }

    public class ChartFormat
    {
        public Microsoft.Office.Core.ThreeDFormat ThreeD { get; set; } = new Microsoft.Office.Core.ThreeDFormat();
    }

    public class ChartGroup
    {
    }

    public class Axis
    {
        public bool HasTitle { get; set; }
        public AxisTitle AxisTitle { get; set; } = new AxisTitle();
    }

    public class AxisTitle
    {
        public string Text { get; set; }
    }

    public class DataLabel
    {
    }
}

namespace Microsoft.Office.Interop.Word
{
    public class Template
    {
        public string Name { get; set; }
    }

    public class ColorFormat
    {
        public int RGB { get; set; }

        public WdThemeColorIndex ObjectThemeColor { get; set; }

        public float TintAndShade { get; set; }
    }

    public class Zoom
    {
        public int Percentage { get; set; }
    }

    public class Reviewer
    {
        public string Name { get; set; }
    }

    public class Reviewers : WordCollection<Reviewer>
    {
    }
}

namespace Microsoft.Office.Interop.Word
{
    public class MailingLabel
    {
        public CustomLabels CustomLabels { get; set; } = new CustomLabels();
    }

    public class CustomLabels : WordCollection<CustomLabel>
    {
    }

    public class Selection : Range
    {

        public Range GoTo(ref object What, ref object Which, ref object Count, ref object Name) { return this; }

        public void SelectRow() { }
    }

    public class Pane
    {
        public Pages Pages { get; set; } = new Pages();

        public View View { get; set; }
    }

    public class Panes : WordCollection<Pane>
    {
    }

    public class Page
    {
    }

    public class Pages : WordCollection<Page>
    {
    }

    public class ChartFormatFill
    {
        public ColorFormat ForeColor { get; set; } = new ColorFormat();
        public MsoFillType Type { get; set; }
        public MsoTriState Visible { get; set; }
    }

    public class ListLevel
    {
        public Font Font { get; set; } = new Font();
        public string NumberFormat { get; set; }
        public WdListNumberStyle NumberStyle { get; set; }
        public WdTrailingCharacter TrailingCharacter { get; set; }

        public WdListLevelAlignment Alignment { get; set; }

        public float NumberPosition { get; set; }

        public float TabPosition { get; set; }

        public float TextPosition { get; set; }
    }

    public class ListLevels : WordCollection<ListLevel>
    {
    }

    public class LineNumbering
    {
        public int Active { get; set; }
        public int StartingNumber { get; set; }
        public int CountBy { get; set; }
        public float DistanceFromText { get; set; }
        public WdNumberingRule RestartMode { get; set; }
    }

    public class TabStops : WordCollection<TabStop>
    {
    }

    public class Characters : WordCollection<Range>
    {
        public Range First { get { return Items.Count > 0 ? Items[0] : null; } }
        public Range Last { get { return Items.Count > 0 ? Items[Items.Count - 1] : null; } }
    }

    public class FootnoteOptions
    {
        public WdFootnoteLocation Location { get; set; }
        public WdNoteNumberStyle NumberStyle { get; set; }
        public int StartingNumber { get; set; }
        public WdNumberingRule NumberingRule { get; set; }
    }

    public class EndnoteOptions
    {
        public WdEndnoteLocation Location { get; set; }
        public WdNoteNumberStyle NumberStyle { get; set; }
        public int StartingNumber { get; set; }
        public WdNumberingRule NumberingRule { get; set; }
    }

    public class Crop : Microsoft.Office.Core.Crop
    {
    }

    public class GlowFormat : Microsoft.Office.Core.GlowFormat
    {
    }
}
