// Stand-in for Microsoft.Office.Interop.PowerPoint text and table objects: plain classes with settable state and
// collections, no COM. Collections count from 1 as in PowerPoint.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class TextFrame
    {
        public MsoTriState HasText { get; set; }
        public TextRange TextRange { get; set; } = new TextRange();
        public PpAutoSize AutoSize { get; set; }
        public MsoTextOrientation Orientation { get; set; }
        public MsoVerticalAnchor VerticalAnchor { get; set; }
    }

    public class TextRange : IEnumerable
    {
        public string Text { get; set; }
        public int IndentLevel { get; set; }
        public ActionSettings ActionSettings { get; set; } = new ActionSettings();

        /// <summary>Stand-in state: the paragraphs of this range, each a TextRange (this range alone when none are held).</summary>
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

        /// <summary>The characters from Start (1-based) for Length characters (-1: to the end), with this range's font.</summary>
        public TextRange Characters(int Start = -1, int Length = -1)
        {
            string text = Text ?? "";
            int from = Start < 1 ? 0 : Math.Min(Start - 1, text.Length);
            int len = Length < 0 ? text.Length - from : Math.Min(Length, text.Length - from);
            return new TextRange { Text = text.Substring(from, len), Font = Font, ParagraphFormat = ParagraphFormat };
        }

        public IEnumerator GetEnumerator()
        {
            return (ParagraphList.Count == 0 ? new List<TextRange> { this } : ParagraphList).GetEnumerator();
        }
        public Font Font { get; set; } = new Font();
        public ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();

        /// <summary>The first run holding FindWhat (ordinal, case-sensitive as PowerPoint's default), or null.</summary>
        public TextRange Find(string FindWhat, int After = 0, MsoTriState MatchCase = MsoTriState.msoFalse, MsoTriState WholeWords = MsoTriState.msoFalse)
        {
            if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(FindWhat) || Text.IndexOf(FindWhat, StringComparison.Ordinal) < 0)
            {
                return null;
            }
            return new TextRange { Text = FindWhat, Font = Font, ParagraphFormat = ParagraphFormat };
        }
    }

    public class Font
    {
        public string Name { get; set; }
        public string NameFarEast { get; set; }
        public string NameAscii { get; set; }
        public float Size { get; set; }
        public MsoTriState Bold { get; set; }
        public MsoTriState Italic { get; set; }
        public MsoTriState Underline { get; set; }
        public MsoTriState Superscript { get; set; }
        public MsoTriState Subscript { get; set; }
        public MsoTriState Shadow { get; set; }
        public ColorFormat Color { get; set; } = new ColorFormat();
    }

    public class ParagraphFormat
    {
        public PpParagraphAlignment Alignment { get; set; }
        public BulletFormat Bullet { get; set; } = new BulletFormat();
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        public float SpaceWithin { get; set; }
        public float FirstLineIndent { get; set; }
        public float LeftIndent { get; set; }
    }

    public class BulletFormat
    {
        public PpBulletType Type { get; set; }
        public MsoTriState Visible { get; set; }
        public int Character { get; set; }
        public int Number { get; set; }
        public float RelativeSize { get; set; }
        public PpNumberedBulletStyle Style { get; set; }
        public Font Font { get; set; } = new Font();
    }

    public class Table
    {
        public Rows Rows { get; set; } = new Rows();
        public Columns Columns { get; set; } = new Columns();
        public MsoTriState FirstRow { get; set; }
        public MsoTriState HorizBanding { get; set; }
        public MsoTriState VertBanding { get; set; }
        public TableBackground Background { get; set; } = new TableBackground();
        public TableStyle Style { get; set; } = new TableStyle();

        public Cell Cell(int Row, int Column) { return Rows[Row].Cells[Column]; }
    }

    public class TableBackground
    {
        public FillFormat Fill { get; set; } = new FillFormat();
    }

    public class TableStyle
    {
        public string Name { get; set; }
        public string Id { get; set; }
    }

    public class Rows : PptCollection<Row>
    {
    }

    public class Row
    {
        public CellRange Cells { get; set; } = new CellRange();
        public float Height { get; set; }
    }

    public class Columns : PptCollection<Column>
    {
    }

    public class Column
    {
        public float Width { get; set; }
    }

    public class CellRange : PptCollection<Cell>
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
}
