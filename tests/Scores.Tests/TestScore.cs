using System.Collections.Generic;
using System.Drawing;
using Color = System.Drawing.Color;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Wellazo.Attributes;
using Wellazo.Dratetra.Exams.Scores.Attributes;
using Wellazo.Dratetra.Exams.Scores.Offices.Paramters;
using Wellazo.Dratetra.Exams.Scores.Offices.Paramters.CheckItems;
using Wellazo.Exams.Dratetra.Scores.Offices;
using Wellazo.Exams.Scores.Commons;
using Wellazo.Exams.Scores.Commons.Offices.Paramters;
using Wellazo.Exams.Scores.Offices;
using Wellazo.Exams.Scores.Offices.Paramters;
using Wellazo.Measurements;
using Wellazo.OpenXml;
using Wellazo.OpenXml.Excels;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;

namespace Scores.Tests
{
    public enum DocRule
    {
        [Type(typeof(Level1PartAppointerParamter<EmptyItem>))] Contains,
        [Type(typeof(Level2PartAppointerParamter<EmptyItem>))] RunText,
        [Type(typeof(CompareAppointerParamter<EmptyItem>))] Gap,
        [Type(typeof(TableParamter))] Table,
        [Type(typeof(PartAppointerParmater<ParaItem>))] Para,
        Spacing,
        [Type(typeof(ContentPropertyAppointerParamter<EffectiveItem>))] Effect,
        [Type(typeof(CellRangeAppointerParamter<TabStyleItem>))] TabStyle,
        [Type(typeof(HeaderCellRangeAppointerParamter))] Header,
        [Type(typeof(ContentCellRangeAppointerParamter))] Cells,
    }

    public enum ParaItem
    {
        [PropertyName("B", typeof(bool))] Bold = 1,
        [PropertyName("C", typeof(Color))] Color,
        [PropertyName("SA", typeof(Measure<OfficeLinearUnit>))] After,
    }

    /// <summary>
    /// A scorer as a grader writes one: Word and Excel files, one method per rule name.
    /// </summary>
    public class DocScore : WithFileAppointerBaseScore<DocRule, OpenXmlPackage>
    {
        protected override OpenXmlPackage Doucment(string filename)
        {
            if (!Documents.TryGetValue(filename, out var doc))
            {
                var file = System.IO.Path.Combine(Path, filename);
                doc = !File.Exists(file) ? null : filename.EndsWith(".xlsx") ? (OpenXmlPackage)SpreadsheetDocument.Open(file, false) : WordprocessingDocument.Open(file, false);
                Documents[filename] = doc;
            }
            return doc;
        }

        static IEnumerable<W.Paragraph> Paras(OpenXmlPackage doc) => ((WordprocessingDocument)doc).MainDocumentPart.Document.Body.Elements<W.Paragraph>();

        static int IndexOf(OpenXmlPackage doc, IdentityPart part) => part.IdentityByContent ? Paras(doc).TakeWhile(o => !o.InnerText.Contains(part.Content)).Count() + 1 : part.No;

        bool Contains(OpenXmlPackage doc, Level1PartAppointerParamter<EmptyItem> p)
            => p.FitCount.Compare(Paras(doc).Count(o => o.InnerText.Contains(p.No.Content)));

        bool RunText(OpenXmlPackage doc, Level2PartAppointerParamter<EmptyItem> p)
            => p.FitCount.Compare(Paras(doc).ElementAt(p.No.No - 1).Elements<W.Run>().Count(o => o.InnerText.Contains(p.InnerContext)));

        bool Gap(OpenXmlPackage doc, CompareAppointerParamter<EmptyItem> p)
            => p.Distance.Compare(IndexOf(doc, p.AnotherNo) - IndexOf(doc, p.No));

        bool Table(OpenXmlPackage doc, TableParamter p)
        {
            var table = ((WordprocessingDocument)doc).MainDocumentPart.Document.Body.Elements<W.Table>().ElementAt(p.No.No - 1);
            var rows = table.Elements<W.TableRow>().Select(r => r.Elements<W.TableCell>().Select(c => c.InnerText).ToArray()).ToArray();
            return rows.Length == p.Values.Length && rows.Zip(p.Values, (a, b) => a.SequenceEqual(b)).All(o => o);
        }

        bool Para(OpenXmlPackage doc, PartAppointerParmater<ParaItem> p)
        {
            var para = Paras(doc).ElementAt(p.No.No - 1);
            var rp = para.Descendants<W.RunProperties>().FirstOrDefault();
            var hex = rp?.Color?.Val?.Value;
            var color = hex == null ? Color.Empty : ColorTranslator.FromHtml("#" + hex);
            var after = SizeHelper.GetMeasure(uint.Parse(para.ParagraphProperties?.SpacingBetweenLines?.After?.Value ?? "0"));
            return (!p.CheckItems.TryGetValue(ParaItem.Bold, out var b) || b.Compare<bool>(rp?.Bold != null))
                && (!p.CheckItems.TryGetValue(ParaItem.Color, out var c) || c.Compare(color))
                && (!p.CheckItems.TryGetValue(ParaItem.After, out var a) || a.Compare(after));
        }

        bool Spacing(OpenXmlPackage doc, AppointerParamter p)
        {
            var para = Paras(doc).ElementAt(int.Parse(p.Appointer.Attributes[0]) - 1);
            return SizeHelper.GetMeasure(uint.Parse(para.ParagraphProperties?.SpacingBetweenLines?.After?.Value ?? "0")).Compare<OfficeLinearUnit, OfficeLinearUnit>(p.Any);
        }

        bool Effect(OpenXmlPackage doc, ContentPropertyAppointerParamter<EffectiveItem> p)
            => ((WordprocessingDocument)doc).MainDocumentPart.Document.Descendants<Pic.ShapeProperties>().Any(sp => CheckEffective(p.CheckItems, sp));

        bool TabStyle(OpenXmlPackage doc, CellRangeAppointerParamter<TabStyleItem> p)
        {
            var table = ((SpreadsheetDocument)doc).WorkbookPart.WorksheetParts.SelectMany(o => o.TableDefinitionParts).Select(o => o.Table).FirstOrDefault(o => o.Reference.Value == p.Range[0].ToString());
            if (table == null) { return false; }
            var info = table.TableStyleInfo;
            var flags = new Dictionary<TabStyleItem, bool>
            {
                { TabStyleItem.FirstColumn, info.ShowFirstColumn?.Value ?? false }, { TabStyleItem.LastColumn, info.ShowLastColumn?.Value ?? false },
                { TabStyleItem.RowStripes, info.ShowRowStripes?.Value ?? false }, { TabStyleItem.ColumnStripes, info.ShowColumnStripes?.Value ?? false },
                { TabStyleItem.AutoFilter, table.AutoFilter != null },
            };
            return p.CheckItems.All(o => o.Key == TabStyleItem.Name ? o.Value.Compare<string>(info.Name?.Value) : flags.ContainsKey(o.Key) && o.Value.Compare<bool>(flags[o.Key]));
        }

        bool Header(OpenXmlPackage doc, HeaderCellRangeAppointerParamter p)
            => string.Join("|", CellsIn(doc, p.Range[0]).Select(Text)) == p.Content;

        bool Cells(OpenXmlPackage doc, ContentCellRangeAppointerParamter p)
        {
            var cells = CellsIn(doc, p.Range[0]).ToList();
            return cells.Count > 0 && cells.All(o => o.DataType == null && double.TryParse(o.CellValue?.Text, out _));
        }

        static string Text(Cell c) => c.InlineString?.InnerText ?? c.CellValue?.Text;

        static IEnumerable<Cell> CellsIn(OpenXmlPackage doc, CellRange r)
        {
            var (c1, r1) = Split(r.Start);
            var (c2, r2) = Split(r.End);
            return ((SpreadsheetDocument)doc).WorkbookPart.WorksheetParts.First().Worksheet.Descendants<Cell>()
                .Where(o => { var (c, n) = Split(o.CellReference); return n >= r1 && n <= r2 && c >= c1 && c <= c2; });
        }

        static (int, int) Split(string reference)
        {
            int i = reference.IndexOfAny("0123456789".ToCharArray());
            return (reference.Substring(0, i).Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1), int.Parse(reference.Substring(i)));
        }
    }
}
