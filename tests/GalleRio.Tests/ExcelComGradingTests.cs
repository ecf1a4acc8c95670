using System;
using System.Collections.Generic;
using System.IO;
using DraleLio;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace GalleRio.Tests
{
    /// <summary>
    /// Grades Excel rules with ParseType="1": the grader opens the answer file in the Excel stand-in, which
    /// gives the workbook model these tests hold for its path (the file on disk only has to exist).
    /// </summary>
    public class ExcelComGradingTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "gallerio-com-" + Guid.NewGuid().ToString("N"));

        public ExcelComGradingTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Workbooks.Held.Remove(Path.Combine(dir, "answer.xlsx"));
            Directory.Delete(dir, true);
        }

        private static string Rule(string findParams, string value)
        {
            return "<MarkRule FullScore=\"1\"><FindParams " + findParams + " />"
                + "<OperatorParam ValueType=\"0\">0</OperatorParam>"
                + "<StdAnswer><Value>" + value + "</Value><ValueDesc>期望</ValueDesc></StdAnswer></MarkRule>";
        }

        private static string Quest(string wepType, string rule)
        {
            return "<QuestItem SubjectType=\"Excel\"><ScorePointGroup FileName=\"answer.xlsx\" ParseType=\"1\" OfficeType=\"2\">"
                + "<ScorePoint WepName=\"p\" WepType=\"" + wepType + "\"><MarkRuleGroup LogicOper=\"And\" FullScore=\"1\">"
                + rule + "</MarkRuleGroup><ScorePointDesc>d</ScorePointDesc></ScorePoint></ScorePointGroup></QuestItem>";
        }

        private static Range Cell(Worksheet sheet, string address, object value)
        {
            Range range = sheet.get_Range(address);
            range.Value2 = value;
            range.Text = Convert.ToString(value);
            return range;
        }

        /// <summary>
        /// answer.xlsx as Excel would show it: sheet "数据" with sales by region, a SUBTOTAL formula, a
        /// table, a chart, two pivot tables and two page breaks; sheet "说明" second.
        /// </summary>
        private void HoldAnswer()
        {
            string path = Path.Combine(dir, "answer.xlsx");
            File.WriteAllText(path, "held by the Excel stand-in");
            Workbook book = new Workbook();
            Worksheet data = new Worksheet { Name = "数据" };
            Worksheet notes = new Worksheet { Name = "说明" };
            book.Worksheets.Items.Add(data);
            book.Worksheets.Items.Add(notes);
            book.Sheets.Items.Add(data);
            book.Sheets.Items.Add(notes);

            Cell(data, "A1", "地区");
            Cell(data, "B1", "销售额").Borders[XlBordersIndex.xlEdgeTop].LineStyle = 1;
            // "北京" stands in B2 and A3: the first match (row 2) is in column B
            Cell(data, "A2", "华北");
            Cell(data, "B2", "北京");
            Cell(data, "A3", "北京");
            Cell(data, "B3", 20);
            Cell(data, "A4", "北京 汇总");
            Cell(data, "B4", 30);
            Range total = Cell(data, "B7", 35);
            total.HasFormula = true;
            total.FormulaLocal = "=SUBTOTAL(9,B2:B6)";
            book.Names.Items.Add(new DefinedName { Name = "数据!_FilterDatabase", RefersTo = "=数据!$A$1:$B$7" });

            data.ListObjects.Items.Add(new ListObject { Name = "表1", Range = new Range { Address = "$A$1:$B$7" }, TableStyle = new TableStyle { Name = "TableStyleMedium2" } });

            Series sales = new Series { Name = "销售额", Values = new object[] { 10.0, 20.0 }, XValues = new object[] { "北京", "上海" },
                Formula = "=SERIES(数据!$B$1,数据!$A$2:$A$3,数据!$B$2:$B$3,1)" };
            sales.Format.Line.DashStyle = Microsoft.Office.Core.MsoLineDashStyle.msoLineDash;
            ChartObject chart = new ChartObject { Name = "图表 1", TopLeftCell = new Range { Address = "$D$3" }, BottomRightCell = new Range { Address = "$H$15" } };
            chart.Chart.SeriesHeld.Items.Add(sales);
            data.ChartObjectsHeld.Items.Add(chart);

            PivotTable byRegion = new PivotTable { TableRange2 = new Range { Address = "$D$3:$E$6" } };
            byRegion.RowFieldsHeld.Items.Add(new PivotField { Name = "地区", SourceName = "地区" });
            PivotTable byProduct = new PivotTable { TableRange2 = new Range { Address = "$G$3:$H$6" } };
            byProduct.RowFieldsHeld.Items.Add(new PivotField { Name = "产品", SourceName = "产品" });
            data.PivotTablesHeld.Items.Add(byRegion);
            data.PivotTablesHeld.Items.Add(byProduct);

            data.HPageBreaks.Items.Add(new object());
            data.HPageBreaks.Items.Add(new object());

            // two macro modules, a worksheet connection beside the data model's own, a model of two related tables
            Microsoft.Vbe.Interop.VBComponent sorting = new Microsoft.Vbe.Interop.VBComponent(), totals = new Microsoft.Vbe.Interop.VBComponent();
            sorting.CodeModule.CodeLines.AddRange(new[] { "Sub 排序()", "End Sub" });
            totals.CodeModule.CodeLines.AddRange(new[] { "Private Sub 汇总()", "    Range(\"B7\").Value = 35", "End Sub" });
            book.VBProject.VBComponents.Add(sorting);
            book.VBProject.VBComponents.Add(totals);
            book.Connections.Items.Add(new WorkbookConnection { Name = "ThisWorkbookDataModel", Type = XlConnectionType.xlConnectionTypeMODEL });
            book.Connections.Items.Add(new WorkbookConnection { Name = "WorksheetConnection_数据", WorksheetDataConnection = new WorksheetDataConnection { CommandText = "数据!$A$1:$B$7" } });
            ModelTable sold = new ModelTable { Name = "销售" }, regions = new ModelTable { Name = "地区" };
            book.Model.ModelTables.Items.AddRange(new[] { sold, regions });
            book.Model.ModelRelationships.Items.Add(new ModelRelationship { ForeignKeyTable = sold, ForeignKeyColumn = new ModelTableColumn { Name = "地区ID" },
                PrimaryKeyTable = regions, PrimaryKeyColumn = new ModelTableColumn { Name = "ID" } });

            Workbooks.Held[path] = book;
        }

        private MSExcelPing Grade(string rule, out float score)
        {
            MSExcelPing ping = new MSExcelPing { TestPath = dir, GetTotalScore = 5, AnsCont = rule, AllGM = true };
            score = ping.Ping();
            return ping;
        }

        [Fact]
        public void QuestPingGradesAnExcelRuleThroughCom()
        {
            HoldAnswer();
            string find = "SheetName=\"数据\" PropKey=\"FindContent\" Row=\"A4\"";

            QuestPing right = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = Quest("ParaFind", Rule(find, "北京 汇总")) };
            Assert.Equal(10f, right.Ping(), 3);
            Assert.Equal("", right.ShowErr);

            QuestPing wrong = new QuestPing { GetTotalScore = 10, TestPath = dir, AnsCont = Quest("ParaFind", Rule(find, "上海 汇总")) };
            Assert.Equal(0f, wrong.Ping(), 3);
            Assert.Contains("考生答案：北京 汇总", wrong.ShowErr);
        }

        public static IEnumerable<object[]> CheckKinds()
        {
            yield return new object[] { "ParaFind", "SheetName=\"数据\" PropKey=\"Formula\" Row=\"B7\"", "=SUBTOTAL(9,B2:B6)" };
            // the sheet's filter range, from its built-in name
            // a procedure with a scope word, in the second module
            yield return new object[] { "ParaFind", "SheetName=\"数据\" PropKey=\"IsExistMacro\" Find=\"汇总\"", "True" };
            // the data model's own connection is not a range
            yield return new object[] { "ParaFind", "SheetName=\"数据\" PropKey=\"RangeConnection\"", "数据!A1:B7" };
            yield return new object[] { "ParaFind", "SheetName=\"数据\" PropKey=\"ModelRelationships\"", "销售[地区ID]->地区[ID]" };
            yield return new object[] { "ParaFont", "SheetName=\"数据\" PropKey=\"FilterDatabaseRange\"", "A1:B7" };
            yield return new object[] { "Chart", "SheetName=\"数据\" PropKey=\"SeriesXValues\" FndChartIndex=\"1\"", "北京,上海" };
            // the block spanning the series' name, categories and values
            yield return new object[] { "Chart", "SheetName=\"数据\" PropKey=\"GetChartDataRange\" FndChartIndex=\"1\"", "数据!A1:B3" };
            yield return new object[] { "Chart", "SheetName=\"数据\" PropKey=\"IsExistChartOfRange\" Define1=\"D2:J16\"", "True" };
            yield return new object[] { "Chart", "SheetName=\"数据\" PropKey=\"FormatDataSeries\" Define1=\"短划线类型\"", "短划线类型:短划线" };
            // Range picks the table that covers E5 before PivotTablesNum does
            yield return new object[] { "PivotTable", "SheetName=\"数据\" PropKey=\"PivoTableRow\" Range=\"E5\" PivotTablesNum=\"2\"", "地区" };
            yield return new object[] { "Table", "SheetName=\"数据\" PropKey=\"ExcelTableStyle\" FindTableIndex=\"1\"", "TableStyleMedium2" };
            // two horizontal breaks make three pages
            yield return new object[] { "PageSetup", "SheetName=\"数据\" PropKey=\"PageBreaks\" Define1=\"H\"", "3" };
            // the first row holding "北京" (B2) gives the column; row FindNum + 1 is read
            yield return new object[] { "ParaTitleFind", "SheetName=\"数据\" PropKey=\"Find_Value\" Row=\"A2\" Range=\"B3\" Find=\"北京\" FindNum=\"3\"", "30" };
            yield return new object[] { "Border", "SheetName=\"数据\" PropKey=\"BorderSize\" Row=\"B1\" BorderType=\"8\"", "1,2" };
            yield return new object[] { "WorksheetTab", "PropKey=\"WookbookNum\" SheetNum=\"2\"", "说明" };
            yield return new object[] { "Sheet", "SheetName=\"说明\" PropKey=\"WookbookType\"", "普通工作表" };
            yield return new object[] { "Workbook", "PropKey=\"IsPassWord\"", "False" };
        }

        [Theory]
        [MemberData(nameof(CheckKinds))]
        public void EachComCheckKindReadsTheWorkbookModel(string wepType, string findParams, string expected)
        {
            HoldAnswer();
            MSExcelPing ping = Grade(Quest(wepType, Rule(findParams, expected)), out float score);
            Assert.True(score == 5f, ping.ShowErr);
        }

        [Fact]
        public void ABlockAnswersOneItemPerCell()
        {
            HoldAnswer();
            string values = "<Value>华北</Value><Value>北京</Value><Value>北京</Value><Value>20</Value>";
            string rule = "<MarkRule FullScore=\"1\"><FindParams SheetName=\"数据\" PropKey=\"GetCellTextLst\" Row=\"A2\" Range=\"B3\" />"
                + "<OperatorParam ValueType=\"0\">0</OperatorParam><StdAnswer>" + values + "</StdAnswer></MarkRule>";
            Grade(Quest("ParaFind", rule), out float all);
            Grade(Quest("ParaFind", rule.Replace("Range=\"B3\"", "Range=\"A3\"")), out float column);

            Assert.Equal(5f, all);
            Assert.Equal(0f, column);
        }

        [Fact]
        public void MissingPartsAreReportedNotScored()
        {
            HoldAnswer();
            MSExcelPing chart = Grade(Quest("Chart", Rule("SheetName=\"数据\" PropKey=\"ChartType\" FndChartIndex=\"2\"", "57")), out float chartScore);
            MSExcelPing table = Grade(Quest("Table", Rule("SheetName=\"说明\" PropKey=\"ExcelTableName\"", "表1")), out float tableScore);
            MSExcelPing key = Grade(Quest("PivotTable", Rule("SheetName=\"数据\" PropKey=\"NoSuchKey\"", "x")), out float keyScore);

            Assert.Equal(0f, chartScore + tableScore + keyScore);
            Assert.Contains("没有找到第2个Chart", chart.ShowErr);
            Assert.Contains("没有找到第1个表格", table.ShowErr);
            Assert.Contains("不支持的属性类型", key.ShowErr);

            // a Custom point that names Custom again is refused, not recursed into
            MSExcelPing custom = Grade(Quest("Custom", Rule("WepType=\"Custom\"", "x")), out _);
            Assert.Contains("暂不支持题型'Custom'的解析", custom.ShowErr);
        }
    }
}
