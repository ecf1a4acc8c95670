using System;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Scores.Tests
{
    /// <summary>
    /// Writes the answer documents the tests grade, each in a new temp folder.
    /// </summary>
    static class Docs
    {
        public static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "scores-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// The full answer: a bold red title spaced 12 pt after, two name lines, a 2x2 table and a
        /// picture with a bottom shadow, circle bevel and front perspective camera.
        /// </summary>
        public static string Word(string dir, bool full = true)
        {
            var file = Path.Combine(dir, "a.docx");
            using (var doc = WordprocessingDocument.Create(file, WordprocessingDocumentType.Document))
            {
                var body = new W.Body();
                doc.AddMainDocumentPart().Document = new W.Document(body);
                if (!full) { body.Append(Para("无")); return file; }
                body.Append(new W.Paragraph(new W.ParagraphProperties(new W.SpacingBetweenLines { After = "240" }),
                    new W.Run(new W.RunProperties(new W.Bold(), new W.Color { Val = "FF0000" }), new W.Text("成绩单"))));
                body.Append(Para("张三的成绩"), Para("李四的成绩"));
                body.Append(new W.Table(Row("姓名", "成绩"), Row("张三", "90")));
                body.Append(new W.Paragraph(new W.Run(new W.Drawing(new DW.Inline(
                    new DW.Extent { Cx = 990000L, Cy = 792000L },
                    new DW.DocProperties { Id = 1U, Name = "Picture 1" },
                    new A.Graphic(new A.GraphicData(new Pic.Picture(
                        new Pic.NonVisualPictureProperties(new Pic.NonVisualDrawingProperties { Id = 0U, Name = "p.png" }, new Pic.NonVisualPictureDrawingProperties()),
                        new Pic.BlipFill(new A.Blip(), new A.Stretch(new A.FillRectangle())),
                        new Pic.ShapeProperties(
                            new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle },
                            new A.EffectList(new A.OuterShadow { Direction = 5400000 }),
                            new A.Scene3DType(new A.Camera { Preset = A.PresetCameraValues.PerspectiveFront }, new A.LightRig { Rig = A.LightRigValues.ThreePoints, Direction = A.LightRigDirectionValues.Top }),
                            new A.Shape3DType(new A.BevelTop { Preset = A.BevelPresetValues.Circle }))))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))))));
            }
            return file;
        }

        static W.Paragraph Para(string text) => new W.Paragraph(new W.Run(new W.Text(text)));

        static W.TableRow Row(params string[] cells)
        {
            var row = new W.TableRow();
            foreach (var c in cells) { row.Append(new W.TableCell(Para(c))); }
            return row;
        }

        /// <summary>
        /// A sheet with 姓名|成绩 over two score rows, made a table A1:B3 in TableStyleMedium2 with
        /// row stripes.
        /// </summary>
        public static string Excel(string dir)
        {
            var file = Path.Combine(dir, "b.xlsx");
            using (var doc = SpreadsheetDocument.Create(file, SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook(new Sheets());
                var ws = wb.AddNewPart<WorksheetPart>();
                ws.Worksheet = new Worksheet(new SheetData(
                    new Row(Cell("A1", "姓名"), Cell("B1", "成绩")) { RowIndex = 1U },
                    new Row(Cell("A2", "张三"), new Cell { CellReference = "B2", CellValue = new CellValue("90") }) { RowIndex = 2U },
                    new Row(Cell("A3", "李四"), new Cell { CellReference = "B3", CellValue = new CellValue("85") }) { RowIndex = 3U }));
                var tp = ws.AddNewPart<TableDefinitionPart>();
                tp.Table = new Table(new AutoFilter { Reference = "A1:B3" },
                    new TableColumns(new TableColumn { Id = 1U, Name = "姓名" }, new TableColumn { Id = 2U, Name = "成绩" }) { Count = 2U },
                    new TableStyleInfo { Name = "TableStyleMedium2", ShowFirstColumn = false, ShowLastColumn = false, ShowRowStripes = true, ShowColumnStripes = false })
                { Id = 1U, Name = "成绩表", DisplayName = "成绩表", Reference = "A1:B3" };
                ws.Worksheet.Append(new TableParts(new TablePart { Id = ws.GetIdOfPart(tp) }) { Count = 1U });
                wb.Workbook.Sheets.Append(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1U, Name = "Sheet1" });
            }
            return file;
        }

        static Cell Cell(string reference, string text)
            => new Cell { CellReference = reference, DataType = CellValues.InlineString, InlineString = new InlineString(new Text(text)) };
    }
}
