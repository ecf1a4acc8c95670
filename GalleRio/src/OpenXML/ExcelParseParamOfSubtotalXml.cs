using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GalleRio.ParseParam;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// Reads the subtotals that Excel's Data > Subtotal writes into a sheet: total rows holding
    /// SUBTOTAL(function, range) formulas, a label "x 汇总" (or "x Total") in the grouping column
    /// of each total row, and the outline setting that puts totals below or above the data.
    /// Failures come back in ErrInfo, not as exceptions.
    /// </summary>
    class ExcelParseParamOfSubtotalXml : AbstractExcelParamOfSubtotal
    {
        /// <summary>
        /// The summary functions by SUBTOTAL function number, named as in Excel's Subtotal dialog;
        /// 101-111 are the same functions ignoring hidden rows.
        /// </summary>
        private static readonly Dictionary<int, string> SummaryWayNames = new Dictionary<int, string>
        {
            { 1, "平均值" }, { 2, "数值计数" }, { 3, "计数" }, { 4, "最大值" }, { 5, "最小值" }, { 6, "乘积" },
            { 7, "标准偏差" }, { 8, "总体标准偏差" }, { 9, "求和" }, { 10, "方差" }, { 11, "总体方差" }
        };

        private static readonly Regex SubtotalFormula = new Regex(@"SUBTOTAL\(\s*(\d+)\s*,\s*\$?([A-Z]+)\$?(\d+)", RegexOptions.IgnoreCase);

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksaOfString = new KsAnswerOfString();
            SpreadsheetDocument doc = obj as SpreadsheetDocument;
            if (doc == null)
            {
                ksaOfString.ErrInfo = "[ExcelParseParamOfSubtotalXml]不是要求的SpreadsheetDocument类型";
                return ksaOfString;
            }

            ExcelSubtotalEnu subtotalEnu = ExcelSubtotalEnu.NotSupport;
            try
            {
                subtotalEnu = (ExcelSubtotalEnu)Enum.Parse(typeof(ExcelSubtotalEnu), this.OpvbKey.PropKey, true);
            }
            catch (Exception) { subtotalEnu = ExcelSubtotalEnu.NotSupport; }
            if (subtotalEnu == ExcelSubtotalEnu.NotSupport)
            {
                ksaOfString.ErrInfo = "不支持的属性类型！";
                return ksaOfString;
            }

            try
            {
                WorkbookPart wbPart = doc.WorkbookPart;
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == this.SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    // Falls back to the sheet at the 1-based position SheetNameAlias.
                    theSheet = wbPart.Workbook.Descendants<Sheet>().ElementAtOrDefault(this.SheetNameAlias - 1);
                    if (theSheet == null)
                    {
                        ksaOfString.ErrInfo = "不存在'" + this.SheetName + "'Sheet";
                        return ksaOfString;
                    }
                }
                WorksheetPart worksheetPart = (WorksheetPart)wbPart.GetPartById(theSheet.Id);
                Worksheet worksheet = worksheetPart.Worksheet;

                // The total rows are the rows holding at least one SUBTOTAL formula.
                List<Row> totalRows = worksheet.Descendants<Row>()
                    .Where(r => r.Elements<Cell>().Any(c => c.CellFormula != null && SubtotalFormula.IsMatch(c.CellFormula.Text)))
                    .ToList();
                if (totalRows.Count == 0)
                {
                    ksaOfString.ErrInfo = "没有设置分类汇总";
                    return ksaOfString;
                }

                switch (subtotalEnu)
                {
                    case ExcelSubtotalEnu.SummaryItem:
                        // The header of each summarised column, read from the row above the first
                        // data row that its SUBTOTAL range starts at, in column order.
                        List<string> items = new List<string>();
                        foreach (Match m in SubtotalMatches(totalRows).GroupBy(m => m.Groups[2].Value.ToUpper()).Select(g => g.First())
                            .OrderBy(m => ColumnNumber(m.Groups[2].Value)))
                        {
                            uint headerRow = Convert.ToUInt32(m.Groups[3].Value) - 1;
                            items.Add(GetCellText(wbPart, worksheet, m.Groups[2].Value.ToUpper() + headerRow));
                        }
                        ksaOfString.KsAnswerTxt = string.Join(",", items);
                        break;
                    case ExcelSubtotalEnu.SummaryWay:
                        List<string> ways = new List<string>();
                        foreach (Match m in SubtotalMatches(totalRows))
                        {
                            int function = Convert.ToInt32(m.Groups[1].Value);
                            string name;
                            if (!SummaryWayNames.TryGetValue(function > 100 ? function - 100 : function, out name))
                            {
                                name = function.ToString();
                            }
                            if (!ways.Contains(name)) ways.Add(name);
                        }
                        ksaOfString.KsAnswerTxt = string.Join(",", ways);
                        break;
                    case ExcelSubtotalEnu.CategoryField:
                        // The grouping column is the one whose cell in a total row is a label such
                        // as "北京 汇总"; its header is taken from the row above the first data row.
                        Match first = SubtotalMatches(totalRows).First();
                        uint firstHeaderRow = Convert.ToUInt32(first.Groups[3].Value) - 1;
                        string categoryColumn = null;
                        foreach (Cell cell in totalRows[0].Elements<Cell>())
                        {
                            if (cell.CellFormula != null) continue;
                            string text = GetCellText(wbPart, cell);
                            if (text != null && (text.TrimEnd().EndsWith("汇总") || text.TrimEnd().EndsWith(" Total", StringComparison.OrdinalIgnoreCase)))
                            {
                                categoryColumn = ColumnName(cell.CellReference);
                                break;
                            }
                        }
                        if (categoryColumn == null)
                        {
                            ksaOfString.ErrInfo = "未找到分类字段";
                        }
                        else
                        {
                            ksaOfString.KsAnswerTxt = GetCellText(wbPart, worksheet, categoryColumn + firstHeaderRow);
                        }
                        break;
                    case ExcelSubtotalEnu.SubTotalDataShowPosition:
                        // Totals go below the data unless the sheet's outline says otherwise
                        // (summaryBelow="0"): True means below.
                        OutlineProperties outline = worksheet.SheetProperties == null ? null : worksheet.SheetProperties.OutlineProperties;
                        bool below = outline == null || outline.SummaryBelow == null || outline.SummaryBelow.Value;
                        ksaOfString.KsAnswerTxt = below.ToString();
                        ksaOfString.KsAnswerDescription = below ? "汇总结果显示在数据下方" : "汇总结果显示在数据上方";
                        break;
                }
            }
            catch
            {
                ksaOfString.ErrInfo = "无效属性信息";
            }

            return ksaOfString;
        }

        /// <summary>
        /// Each SUBTOTAL call in the total rows: group 1 the function number, 2 the column and 3
        /// the first row of its range.
        /// </summary>
        private static IEnumerable<Match> SubtotalMatches(List<Row> totalRows)
        {
            return totalRows.SelectMany(r => r.Elements<Cell>())
                .Where(c => c.CellFormula != null)
                .SelectMany(c => SubtotalFormula.Matches(c.CellFormula.Text).Cast<Match>());
        }

        private static string ColumnName(string cellReference)
        {
            return new string(cellReference.TakeWhile(char.IsLetter).ToArray()).ToUpper();
        }

        private static int ColumnNumber(string column)
        {
            int number = 0;
            foreach (char ch in column.ToUpper())
            {
                number = number * 26 + (ch - 'A' + 1);
            }
            return number;
        }

        /// <summary>
        /// The text of the cell at a reference such as "B1"; null when the cell is not written.
        /// </summary>
        private static string GetCellText(WorkbookPart wbPart, Worksheet worksheet, string reference)
        {
            Cell cell = worksheet.Descendants<Cell>().Where(c => (string)c.CellReference == reference).FirstOrDefault();
            return cell == null ? null : GetCellText(wbPart, cell);
        }

        /// <summary>
        /// A cell's value, with shared strings resolved; an inline string gives its text.
        /// </summary>
        private static string GetCellText(WorkbookPart wbPart, Cell cell)
        {
            if (cell.CellValue == null)
            {
                return cell.InlineString != null ? cell.InlineString.InnerText : null;
            }
            string value = cell.CellValue.Text;
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                SharedStringTablePart stringTable = wbPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();
                if (stringTable != null)
                {
                    value = stringTable.SharedStringTable.ElementAt(int.Parse(value)).InnerText;
                }
            }
            return value;
        }
    }
}
