using System;
using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DraleLio;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using Op = DocumentFormat.OpenXml.CustomProperties;
using Vt = DocumentFormat.OpenXml.VariantTypes;
using Xdr = DocumentFormat.OpenXml.Drawing.Spreadsheet;

namespace GalleRio.Tests
{
    /// <summary>
    /// Grades Excel answer files the way the exam client does: a rule text and an exam folder with an .xlsx
    /// written here with the OpenXML SDK.
    /// </summary>
    public class ExcelGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gallerio-" + Guid.NewGuid().ToString("N"));

        public ExcelGradingTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // ---- rule text -------------------------------------------------------------------------

        /// <summary>One leaf rule: FindParams attributes, a string "equals" operator, the standard answer.</summary>
        private static string Rule(string findParams, string value)
        {
            return "<MarkRule FullScore=\"1\"><FindParams " + findParams + " />"
                + "<OperatorParam ValueType=\"0\">0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Quest(string fileName, int parseType, string wepType, string rule)
        {
            return "<QuestItem SubjectType=\"Excel\"><ScorePointGroup FileName=\"" + fileName + "\" ParseType=\"" + parseType
                + "\" OfficeType=\"2\"><ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                + rule + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        private MSExcelPing Grade(string rule, out float score)
        {
            MSExcelPing ping = new MSExcelPing { TestPath = dir, GetTotalScore = 5, AnsCont = rule, AllGM = true };
            score = ping.Ping();
            return ping;
        }

        // ---- the answer workbook ---------------------------------------------------------------

        /// <summary>
        /// answer.xlsx: sheet "数据" holds sales by region with Excel's subtotals (SUBTOTAL formulas, "x 汇总"
        /// labels), a top-3 conditional format, an autofilter name and a bar chart filled with accent 1;
        /// sheet "说明" comes second but its relationship id is rId1. Theme "Office 主题", core and custom
        /// document properties.
        /// </summary>
        private string WriteAnswer()
        {
            string path = Path.Combine(dir, "answer.xlsx");
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                doc.PackageProperties.Creator = "张三";
                doc.PackageProperties.Title = "销售";
                doc.PackageProperties.Subject = "汇总";
                doc.AddCustomFilePropertiesPart().Properties = new Op.Properties(new Op.CustomDocumentProperty(new Vt.VTLPWSTR("财务"))
                { FormatId = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}", PropertyId = 2, Name = "部门" });

                WorkbookPart wb = doc.AddWorkbookPart();
                SharedStringTable strings = new SharedStringTable();
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = strings;
                wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(
                    new DifferentialFormats(new DifferentialFormat(new Font(new Color { Rgb = "FFFF0000" }))) { Count = 1 });
                wb.AddNewPart<ThemePart>().Theme = new A.Theme { Name = "Office 主题" };

                Func<string, string, Cell> text = (r, s) =>
                {
                    strings.AppendChild(new SharedStringItem(new Text(s)));
                    return new Cell { CellReference = r, DataType = CellValues.SharedString, CellValue = new CellValue((strings.ChildElements.Count - 1).ToString()) };
                };
                Func<string, string, string, Cell> formula = (r, f, v) => new Cell { CellReference = r, CellFormula = new CellFormula(f), CellValue = new CellValue(v) };
                Func<string, string, Cell> number = (r, v) => new Cell { CellReference = r, CellValue = new CellValue(v) };

                WorksheetPart notes = wb.AddNewPart<WorksheetPart>("rId1");
                notes.Worksheet = new Worksheet(new SheetData(new Row(text("A1", "第二页")) { RowIndex = 1 }));

                WorksheetPart data = wb.AddNewPart<WorksheetPart>("rId2");
                DrawingsPart drawings = data.AddNewPart<DrawingsPart>();
                drawings.WorksheetDrawing = new Xdr.WorksheetDrawing();
                drawings.AddNewPart<ChartPart>().ChartSpace = new C.ChartSpace(new C.Chart(new C.PlotArea(new C.BarChart(
                    new C.BarChartSeries(new C.Index { Val = 0 }, new C.Order { Val = 0 },
                        new C.ChartShapeProperties(new A.SolidFill(new A.SchemeColor { Val = A.SchemeColorValues.Accent1 })))))));
                data.Worksheet = new Worksheet(
                    new SheetData(
                        new Row(text("A1", "地区"), text("B1", "销售额")) { RowIndex = 1 },
                        new Row(text("A2", "北京"), number("B2", "10")) { RowIndex = 2, OutlineLevel = 2 },
                        new Row(text("A3", "北京"), number("B3", "20")) { RowIndex = 3, OutlineLevel = 2 },
                        new Row(text("A4", "北京 汇总"), formula("B4", "SUBTOTAL(9,B2:B3)", "30")) { RowIndex = 4, OutlineLevel = 1 },
                        new Row(text("A5", "上海"), number("B5", "5")) { RowIndex = 5, OutlineLevel = 2 },
                        new Row(text("A6", "上海 汇总"), formula("B6", "SUBTOTAL(9,B5:B5)", "5")) { RowIndex = 6, OutlineLevel = 1 },
                        new Row(text("A7", "总计"), formula("B7", "SUBTOTAL(9,B2:B6)", "35")) { RowIndex = 7 }),
                    new ConditionalFormatting(new ConditionalFormattingRule { Type = ConditionalFormatValues.Top10, Rank = 3, FormatId = 0, Priority = 1 })
                    { SequenceOfReferences = new ListValue<StringValue> { InnerText = "B2:B6" } },
                    new Drawing { Id = data.GetIdOfPart(drawings) });

                wb.Workbook = new Workbook(
                    new Sheets(new Sheet { Name = "数据", SheetId = 1, Id = "rId2" }, new Sheet { Name = "说明", SheetId = 2, Id = "rId1" }),
                    new DefinedNames(new DefinedName("数据!$A$1:$B$7") { Name = "_xlnm._FilterDatabase", LocalSheetId = 0, Hidden = true },
                    new DefinedName("说明!$A$1:$A$3") { Name = "_xlnm._FilterDatabase", LocalSheetId = 1, Hidden = true }));
            }
            return path;
        }

        // ---- through DraleLio.QuestPing, as 024's WordPingAdapter calls it for Excel --------------

        [Fact]
        public void QuestPingGradesAnExcelAnswer()
        {
            WriteAnswer();
            string find = "SheetName=\"数据\" PropKey=\"FindContent\" Row=\"A4\"";

            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = Quest("answer.xlsx", 0, "ParaFind", Rule(find, "北京 汇总")) };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = Quest("answer.xlsx", 0, "ParaFind", Rule(find, "上海 汇总")) };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：北京 汇总", wrong.ShowErr);
            Assert.Contains("第 1 个评分点", wrong.GradingMessage);
        }

        // ---- each OpenXML check kind -------------------------------------------------------------

        public static IEnumerable<object[]> CheckKinds()
        {
            // a formula cell gives its value, not the formula and value run together
            yield return new object[] { "ParaFind", "SheetName=\"数据\" PropKey=\"FindContent\" Row=\"B7\"", "35" };
            yield return new object[] { "FormatCondition", "SheetName=\"数据\" PropKey=\"FormatConditionsRank\" Row=\"B2\" Range=\"B6\"", "3" };
            yield return new object[] { "FormatCondition", "SheetName=\"数据\" PropKey=\"FormatConditionsColor\" Row=\"B2\" Range=\"B6\"", "FFFF0000" };
            // a theme colour is named through the workbook's theme
            yield return new object[] { "Chart", "SheetName=\"数据\" PropKey=\"SeriesInteriorSolidThemeColor\" FndChartIndex=\"1\"", "蓝色 个性色 1" };
            yield return new object[] { "ParaFont", "SheetName=\"数据\" PropKey=\"FilterDatabaseRange\"", "A1:B7" };
            yield return new object[] { "ParaFont", "SheetName=\"说明\" PropKey=\"FilterDatabaseRange\"", "A1:A3" };
            yield return new object[] { "Subtotal", "SheetName=\"数据\" PropKey=\"SummaryItem\"", "销售额" };
            yield return new object[] { "Subtotal", "SheetName=\"数据\" PropKey=\"SummaryWay\"", "求和" };
            yield return new object[] { "Subtotal", "SheetName=\"数据\" PropKey=\"CategoryField\"", "地区" };
            yield return new object[] { "Subtotal", "SheetName=\"数据\" PropKey=\"SubTotalDataShowPosition\"", "True" };
            yield return new object[] { "Workbook", "PropKey=\"IsExistSheet\" Find=\"说明\"", "True" };
            yield return new object[] { "Workbook", "PropKey=\"IsExistFile\" Find=\"answer.xlsx\"", "True" };
            yield return new object[] { "Workbook", "PropKey=\"Theme\"", "Office 主题" };
            yield return new object[] { "Workbook", "PropKey=\"PackageProperties\"", "作者：张三|标题：销售|主题：汇总" };
            yield return new object[] { "Workbook", "PropKey=\"CustomDocumentProperties\"", "Name:部门|Value:财务|Type:4" };
        }

        [Theory]
        [MemberData(nameof(CheckKinds))]
        public void EachOpenXmlCheckKindReadsTheWorkbook(string wepType, string findParams, string expected)
        {
            WriteAnswer();
            MSExcelPing ping = Grade(Quest("answer.xlsx", 0, wepType, Rule(findParams, expected)), out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        [Fact]
        public void SubtotalsMissingFromASheetAreReported()
        {
            WriteAnswer();
            MSExcelPing ping = Grade(Quest("answer.xlsx", 0, "Subtotal", Rule("SheetName=\"说明\" PropKey=\"SummaryWay\"", "求和")), out float score);

            Assert.Equal(0f, score);
            Assert.Contains("没有设置分类汇总", ping.ShowErr);
        }

        [Fact]
        public void APointThatThrowsFailsAloneWithFullDetails()
        {
            WriteAnswer();
            // A rule without a standard answer throws in GetScore before its detail is added.
            string noStd = "<MarkRule FullScore=\"1\"><FindParams SheetName=\"数据\" PropKey=\"FindContent\" Row=\"A1\" /><OperatorParam ValueType=\"0\">0</OperatorParam></MarkRule>";
            MSExcelPing ping = Grade(Quest("answer.xlsx", 0, "ParaFind", noStd), out float score);

            Assert.Equal(0f, score);
            Assert.Contains("评分程序发生异常", ping.ShowErr);
        }

        // ---- which sheet a check reads -----------------------------------------------------------

        [Fact]
        public void ASheetIsFoundByNameElseByPosition()
        {
            WriteAnswer();
            Grade(Quest("answer.xlsx", 0, "ParaFind", Rule("SheetName=\"说明\" PropKey=\"FindContent\" Row=\"A1\"", "第二页")), out float byName);
            // "说明" is the second sheet; its relationship id is rId1, so the position is what counts
            Grade(Quest("answer.xlsx", 0, "ParaFind", Rule("SheetName=\"无此表\" SheetNameAlias=\"2\" PropKey=\"FindContent\" Row=\"A1\"", "第二页")), out float byPosition);
            MSExcelPing none = Grade(Quest("answer.xlsx", 0, "ParaFind", Rule("SheetName=\"无此表\" SheetNameAlias=\"3\" PropKey=\"FindContent\" Row=\"A1\"", "第二页")), out float missing);

            Assert.Equal(5f, byName);
            Assert.Equal(5f, byPosition);
            Assert.Equal(0f, missing);
            Assert.Contains("不存在'无此表'Sheet", none.ShowErr);
        }

        // ---- refusals and unreadable files -------------------------------------------------------

        [Fact]
        public void AComOnlyCheckWithoutParseType1IsRefused()
        {
            WriteAnswer();
            MSExcelPing ping = Grade(Quest("answer.xlsx", 0, "Border", Rule("SheetName=\"数据\" PropKey=\"BorderSize\" Row=\"A1\"", "1")), out float score);

            Assert.Equal(-1f, score);
            Assert.Contains("[Border]不存在OpenXML解析方式", ping.ShowErr);
        }

        [Fact]
        public void AMissingOrXlsAnswerFileScoresNothing()
        {
            string rule = Rule("SheetName=\"数据\" PropKey=\"FindContent\" Row=\"A1\"", "地区");
            MSExcelPing missing = Grade(Quest("answer.xlsx", 0, "ParaFind", rule), out float missingScore);

            Assert.Equal(0f, missingScore);
            Assert.Contains("评分目标文件‘answer.xlsx’不存在", missing.ShowErr);

            // a binary .xls is no OpenXML package
            File.WriteAllBytes(Path.Combine(dir, "answer.xls"), new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1, 0, 0, 0, 0 });
            MSExcelPing xls = Grade(Quest("answer.xls", 0, "ParaFind", rule), out float xlsScore);

            Assert.Equal(-1f, xlsScore);
            Assert.Contains("评分程序发生异常", xls.ShowErr);
        }
    }
}
