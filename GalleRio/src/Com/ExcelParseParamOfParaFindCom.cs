/*
 * Answers grading queries against an open Excel workbook through COM. GetKsAnswer turns the
 * inherited PropKey into an ExcelParaFindEnum, finds the worksheet and builds a Range from the Row
 * and Range corner strings. It then reads one property, writing one value to KsAnswerTxt or one
 * entry per cell to LstResult. Block-wide queries go through CellsOfBlock, which rebuilds each
 * cell address with ReadCol, ReadRow, ColumnNumber and ColumnName, while formula checks use
 * IsContainsFormula, SmartArt queries SmartArtAttr and NodeTextAttr, macro queries MacroLines and
 * border queries GetBorderStyle. Failed lookups set ErrInfo and return early, and any exception
 * inside the switch becomes one generic ErrInfo message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalleRio.ParseParam;
using GalleRio;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Core;

namespace GalleRio.Com
{
    /// <summary>
    /// Reads Excel-specific settings (borders, SmartArt layout and node text, formula terms, cell
    /// references) for the grading checks.
    /// </summary>
    class ExcelParseParamOfParaFindCom : AbstractExcelParseParamOfParaFind
    {

        /// <summary>
        /// 获取边框类型
        /// </summary>
        public static XlBordersIndex GetBorderStyle(ParseParam.BorderEnu BEnu)
        {
            // A default XlBordersIndex is returned for any value not matched below.
            XlBordersIndex index = new XlBordersIndex();
            switch (BEnu)
            {
                // XlInBorder maps to the inside horizontal border, the same as xlInsideHorizontal.
                case ParseParam.BorderEnu.XlInBorder:
                    index = XlBordersIndex.xlInsideHorizontal;
                    break;
                case ParseParam.BorderEnu.xlInsideHorizontal:
                    index = XlBordersIndex.xlInsideHorizontal;
                    break;
                case ParseParam.BorderEnu.xlinsidevertical:
                    index = XlBordersIndex.xlInsideVertical;
                    break;
                case ParseParam.BorderEnu.xldiagonaldown:
                    index = XlBordersIndex.xlDiagonalDown;
                    break;
                case ParseParam.BorderEnu.xldiagonalup:
                    index = XlBordersIndex.xlDiagonalUp;
                    break;
                case ParseParam.BorderEnu.xledgebottom:
                    index = XlBordersIndex.xlEdgeBottom;
                    break;
                case ParseParam.BorderEnu.xledgeleft:
                    index = XlBordersIndex.xlEdgeLeft;
                    break;
                case ParseParam.BorderEnu.xledgeright:
                    index = XlBordersIndex.xlEdgeRight;
                    break;
                case ParseParam.BorderEnu.xledgetop:
                    index = XlBordersIndex.xlEdgeTop;
                    break;
                // Unmatched values fall through here, so the method itself cannot throw; the
                // zero-valued index is then handed on to Borders[...] by the border cases in
                // GetKsAnswer.
                default:
                    break;
            }
            // The result picks the border that BorderSize, DisplayBorderSize and
            // DisplayBorderColor read through range.Borders or range.DisplayFormat.Borders.
            return index;
        }

        #region 智能图形型公共方法

        /// <summary>
        /// Returns "布局:&lt;layout name&gt;" only when Define1 asks for the layout, otherwise an
        /// empty string; msg is always set to Define1.
        /// </summary>
        private string SmartArtAttr(Microsoft.Office.Core.SmartArt sa, ref string msg)
        {
            // retStr collects one "key:value|" piece per requested term, and the trailing "|" is
            // trimmed off at the end.
            string retStr = "";
            if (this.Define1.Contains("布局"))
            {
                // Contains is a plain substring test, so Define1 may hold several words, e.g.
                // "布局,颜色"; only the layout term produces output here.
                retStr += string.Format("布局:{0}", sa.Layout.Name) + "|";
            }
            msg = this.Define1;
            // With a layout named Basic Cycle the result is "布局:Basic Cycle"; GetKsAnswer puts msg
            // into KsAnswerDescription.
            return retStr.Trim("|".ToCharArray());
        }

        /// <summary>
        /// 节点属性
        /// </summary>
        private string NodeTextAttr(Microsoft.Office.Core.SmartArt sa, ref string msg)
        {
            // Define2 is a 1-based top-level node index and defaults to 1 when empty; non-numeric
            // text throws.
            int node1index = string.IsNullOrEmpty(this.Define2) ? 1 : Convert.ToInt32(this.Define2);
            // Only the upper bound is tested: Define2 "4" on a SmartArt with three top-level nodes
            // sets the not-found message and returns an empty string.
            if (sa.Nodes.Count < node1index)
            {
                msg = "要找的节点不存在！";
                return string.Empty;
            }
            StringBuilder retStr = new StringBuilder();
            SmartArtNode son = null;
            // With Define3 blank the top-level node is read; otherwise Define3 is a 1-based child
            // index under it.
            if (string.IsNullOrWhiteSpace(this.Define3))
            {
                son = sa.Nodes[node1index];
            }
            else
            {
                int node2index = Convert.ToInt32(this.Define3);
                // The child count of the chosen top-level node bounds Define3; with Define2 "2",
                // Define3 "3" under a node with two children returns empty with the message for
                // 节点2-3.
                if (sa.Nodes[node1index].Nodes.Count < node2index)
                {
                    msg = string.Format("要找的节点{0}-{1}不存在！", node1index.ToString(), this.Define3);
                    return string.Empty;
                }
                else
                {
                    // Office collections are indexed from 1, so Define3 "1" is the first child.
                    son = sa.Nodes[node1index].Nodes[node2index];
                }
            }
            // Only "节点文本" in Define1 adds output; with no such term the result is empty while msg
            // still names the node.
            if (this.Define1.Contains("节点文本"))
            {
                // The "|" is appended to the text inside the format argument; for a node reading
                // "Plan" the piece is "文本:Plan|", trimmed to "文本:Plan" on return.
                retStr.AppendFormat("文本:{0}", son.TextFrame2.TextRange.Text + "|");
            }
            // For example, Define2 "2" and Define3 "1" give the label "节点2-1：" followed by
            // Define1.
            msg = string.Format("节点{0}{1}：{2}", node1index.ToString(), string.IsNullOrEmpty(this.Define3) ? "" : "-" + this.Define3, this.Define1);
            // Trim('|') removes only leading and trailing bars, including any at the very ends of
            // the node text; a bar inside the text survives.
            return retStr.ToString().Trim('|');

        }
        #endregion
        /// <summary>
        /// Groups separated by "####" must all match, and terms inside a group separated by "|"
        /// need only one match.
        /// </summary>
        private bool IsContainsFormula(Range range, string condition)
        {
            // rtv starts false so a non-empty condition on a cell without a formula returns false;
            // it is set true before the groups are checked and only an unmatched group overturns
            // it.
            bool rtv = false;
            // An empty condition always passes; a cell without a formula fails when a condition is
            // given.
            if (!string.IsNullOrWhiteSpace(condition))
            {
                if (range.HasFormula)
                {
                    rtv = true;
                    // Example: "sum|average####round" on "=SUM(A1:A3)+ROUND(B1,2)" splits into the
                    // groups "sum|average" and "round"; SUM satisfies the first and ROUND the
                    // second, so the result is true. A condition of only "####" leaves no groups
                    // and passes for any formula cell.
                    string[] conditions = condition.Split(new string[] { "####" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string item in conditions)
                    {
                        bool TempResult = false;
                        // Empty pieces, as from "sum||max", are dropped, so a stray bar adds no
                        // empty term that would match every formula; a group made only of bars has
                        // no terms and fails.
                        string[] ors = item.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        // The first term found ends the inner loop, so later terms of the group
                        // are not tested.
                        for (int i = 0; i < ors.Count(); i++)
                        {
                            // Matching ignores spaces and case and uses FormulaLocal, so terms
                            // must be written in the workbook's local formula language.
                            if (range.FormulaLocal.ToString().Replace(" ", "").ToUpper().Contains(ors[i].Replace(" ", "").ToUpper()))
                            {
                                TempResult = true;
                                break;
                            }
                        }
                        // One group without a matching term ends the check at once with false;
                        // e.g. "max####round" fails on the formula above because no MAX appears.
                        if (!TempResult)
                            return false;
                    }
                }

            }
            else
            {
                rtv = true;
            }
            return rtv;
        }
        /// <summary>
        /// Drops letters A-Z to leave the row, so "b12" gives "12".
        /// </summary>
        public static string ReadRow(string cell)
        {
            // The input is upper-cased first so lowercase letters are removed too; any other
            // character, such as "$" or ":", stays, which is why CellsOfBlock strips "$" before
            // calling.
            string rcell = cell.ToUpper();
            // The loop variable runs over the character codes of 'A' through 'Z', with one Replace
            // for each letter present.
            for (int i = 'A'; i <= 'Z'; i++)
            {
                if (rcell.Contains(Convert.ToChar(i).ToString()))
                {
                    rcell = rcell.Replace(Convert.ToChar(i).ToString(), "");
                }
            }
            return rcell;
        }
        /// <summary>
        /// Drops digits to leave the column, so "b12" gives "B"; "$" and other characters stay.
        /// </summary>
        public static string ReadCol(string cell)
        {
            // Upper-casing matters for ColumnNumber, which counts letters from 'A' and expects
            // capitals.
            string rcell = cell.ToUpper();
            for (int i = 0; i <= 9; i++)
            {
                // Each digit 0 to 9 is removed wherever it occurs, so "AB123" leaves "AB".
                rcell = rcell.Replace(i.ToString(), "");
            }
            return rcell;
        }

        /// <summary>
        /// Reads the property PropKey names (ExcelParaFindEnum) from the cell Row, or the block whose
        /// corners are Row and Range, of the sheet named SheetName (else the SheetNameAlias-th sheet).
        /// Keys ending in Lst answer one item per cell, row by row; failures come back in ErrInfo.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            // One answer object is filled and returned on every path; an error path sets only
            // ErrInfo and leaves KsAnswerTxt and LstResult unset.
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            _Workbook workbook = obj as _Workbook;
            // The caller passes the workbook as object; anything that is not a _Workbook is
            // rejected before any COM call.
            if (workbook == null)
            {
                ksAnswer.ErrInfo = "[ExcelParseParamOfParaFindCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }
            // NotSupport doubles as the failure marker, so a PropKey that parses to NotSupport
            // itself is rejected the same way as an unknown one.
            ExcelParaFindEnum findEnum = ExcelParaFindEnum.NotSupport;
            try
            {
                // Parsed ignoring case; an unknown key becomes NotSupport.
                findEnum = (ExcelParaFindEnum)Enum.Parse(typeof(ExcelParaFindEnum), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                // Enum.Parse also accepts a number string such as "12"; that parses even when no
                // member has the value, and the query then ends in the switch's default case.
                findEnum = ExcelParaFindEnum.NotSupport;
            }
            if (findEnum == ExcelParaFindEnum.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            try
            {
                // The sheet is found by name, ignoring case; otherwise SheetNameAlias is its 1-based
                // position.
                Worksheet sheet = ExcelComSheets.Find(workbook, SheetName, SheetNameAlias);
                // The message names SheetName even when the lookup went by SheetNameAlias.
                if (sheet == null)
                {
                    ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                    return ksAnswer;
                }
                // Row is the first corner, "A1" when empty; first is also reused in several error
                // messages and by the cases that read only that cell.
                string first = string.IsNullOrEmpty(Row) ? "A1" : Row.ToUpper();
                // Inside this class Range names both the Excel type and the string member holding
                // the second corner. With that member empty the range is the single cell first;
                // otherwise get_Range spans the rectangle between the corners, e.g. "B2" and "D5"
                // give B2:D5.
                Range range = string.IsNullOrEmpty(Range) ? sheet.get_Range(first, Type.Missing) : sheet.get_Range(first, Range.ToUpper());
                // A null FindContent becomes "", and every string contains "", so Contains tests
                // with an empty find match any text.
                string find = FindContent ?? "";

                // Each case writes KsAnswerTxt or LstResult. The single-value cases read the whole
                // range object, so on a block they report the block's combined property, while the
                // list and search cases walk single cells from CellsOfBlock.
                switch (findEnum)
                {
                    case ExcelParaFindEnum.FindSheetName:
                        ksAnswer.KsAnswerTxt = sheet.Name;
                        break;
                    case ExcelParaFindEnum.NumberFormat:
                        // A block of differing formats gives null, reported as mixed.
                        ksAnswer.KsAnswerTxt = range.NumberFormat == null ? "混合型" : range.NumberFormat.ToString();
                        break;
                    case ExcelParaFindEnum.RowHeight:
                        // Properties typed as object go through Convert.ToString, which turns null
                        // and DBNull into an empty string instead of throwing.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.RowHeight);
                        break;
                    case ExcelParaFindEnum.ColWidth:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.ColumnWidth);
                        break;
                    case ExcelParaFindEnum.Formula:
                        // FormulaLocal gives the formula with the workbook's local function names
                        // and separators; a cell without a formula yields the fixed text 没有设置
                        // rather than an error.
                        ksAnswer.KsAnswerTxt = range.HasFormula ? range.FormulaLocal.ToString() : "没有设置";
                        break;
                    case ExcelParaFindEnum.FormulaRange:
                        // Find holds the terms the formula must contain ("####" groups of "|" terms).
                        ksAnswer.KsAnswerTxt = IsContainsFormula(range, find).ToString();
                        break;
                    case ExcelParaFindEnum.HasFormula:
                        ksAnswer.KsAnswerTxt = range.HasFormula.ToString();
                        break;
                    case ExcelParaFindEnum.FindContent:
                        // Text is the displayed string, so numbers and dates appear as formatted.
                        // DBNull or null Text is reported as 空, while an empty single cell gives
                        // "".
                        ksAnswer.KsAnswerTxt = Convert.IsDBNull(range.Text) || range.Text == null ? "空" : range.Text.ToString();
                        break;
                    case ExcelParaFindEnum.GetCellValue:
                        // Value2 is the raw value without Currency or Date conversion, so a date
                        // comes back as its serial number, and numbers are printed with ToString
                        // in the current culture.
                        ksAnswer.KsAnswerTxt = range.Value2 == null ? string.Empty : range.Value2.ToString();
                        break;
                    case ExcelParaFindEnum.GetCellTextAndRemoveAllComma:
                        // Only commas are removed, so a displayed "1,234.50" becomes "1234.50"
                        // while any currency symbol stays.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Text).Replace(",", "");
                        break;
                    case ExcelParaFindEnum.Alignment:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.HorizontalAlignment);
                        break;
                    case ExcelParaFindEnum.V_Alignment:
                        // A block whose cells differ in vertical alignment gives DBNull, which is
                        // reported as unset instead of being printed as an empty answer.
                        if (Convert.IsDBNull(range.VerticalAlignment))
                        {
                            ksAnswer.ErrInfo = "未设置垂直对齐方式.";
                            return ksAnswer;
                        }
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.VerticalAlignment);
                        break;
                    case ExcelParaFindEnum.Orientation:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Orientation);
                        break;
                    case ExcelParaFindEnum.NotFont:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Font.Name);
                        break;
                    case ExcelParaFindEnum.NotFontColor:
                    case ExcelParaFindEnum.ExcelCellFontColor:
                        // NotFontColor and ExcelCellFontColor share this one read of the range's
                        // own Font.Color.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Font.Color);
                        break;
                    case ExcelParaFindEnum.DisplayFontColor:
                        // The colour shown, conditional formats included.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.DisplayFormat.Font.Color);
                        break;
                    case ExcelParaFindEnum.Points:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Font.Size);
                        break;
                    case ExcelParaFindEnum.Bold:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Font.Bold);
                        break;
                    case ExcelParaFindEnum.ExcelCellFillColor:
                        ksAnswer.KsAnswerTxt = range.Interior.Color == null ? "混合型" : range.Interior.Color.ToString();
                        break;
                    case ExcelParaFindEnum.InteriorThemeColor:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Interior.ThemeColor);
                        break;
                    case ExcelParaFindEnum.InteriorTintAndShade:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Interior.TintAndShade);
                        break;
                    case ExcelParaFindEnum.ExcelCellStyle:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Style.Name);
                        break;
                    case ExcelParaFindEnum.IsWrapText:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.WrapText);
                        break;
                    case ExcelParaFindEnum.MergeCells:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.MergeCells);
                        break;
                    case ExcelParaFindEnum.IsLocked:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Locked);
                        break;
                    case ExcelParaFindEnum.FormulaHidden:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.FormulaHidden);
                        break;
                    case ExcelParaFindEnum.ExcelProtect:
                        // ProtectContents belongs to the sheet, so this case ignores Row and
                        // Range.
                        ksAnswer.KsAnswerTxt = sheet.ProtectContents.ToString();
                        break;
                    case ExcelParaFindEnum.BorderSize:
                        // BorderType picks the edge through GetBorderStyle, and Weight comes from
                        // the range's own formatting, not from its displayed format.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Borders[GetBorderStyle(BorderType)].Weight);
                        break;
                    case ExcelParaFindEnum.IsShowComment:
                        // Comment is null when there is no note, giving "False" rather than an
                        // error.
                        ksAnswer.KsAnswerTxt = (range.Comment != null).ToString();
                        break;
                    case ExcelParaFindEnum.CommentText:
                        // Unlike IsShowComment, a missing comment here is an error, and first
                        // names the cell in the message.
                        if (range.Comment == null)
                        {
                            ksAnswer.ErrInfo = "单元格" + first + "没有批注";
                            return ksAnswer;
                        }
                        ksAnswer.KsAnswerTxt = range.Comment.Text();
                        break;
                    case ExcelParaFindEnum.IsFormatConditionsFormula:
                        // Any format condition on the range counts, whatever its type.
                        ksAnswer.KsAnswerTxt = (range.FormatConditions.Count > 0).ToString();
                        break;
                    case ExcelParaFindEnum.FormatConditionsFormula:
                        if (range.FormatConditions.Count == 0)
                        {
                            ksAnswer.ErrInfo = "没有设置条件格式";
                            return ksAnswer;
                        }
                        // Only the first condition's Formula1 is returned; the item comes back as
                        // object, so Formula1 is read through dynamic, and the collection index
                        // starts at 1.
                        ksAnswer.KsAnswerTxt = Convert.ToString(((dynamic)range.FormatConditions[1]).Formula1);
                        break;
                    case ExcelParaFindEnum.IsExistTable:
                        // ListObject is null when the cell lies in no table, which gives "False".
                        ksAnswer.KsAnswerTxt = (range.ListObject != null).ToString();
                        break;
                    case ExcelParaFindEnum.TableAddress:
                    case ExcelParaFindEnum.ExcelTableStyle:
                    case ExcelParaFindEnum.ExcelTableName:
                    case ExcelParaFindEnum.IsColAutoFilter:
                    case ExcelParaFindEnum.ShowAutoFilterDropDown:
                    case ExcelParaFindEnum.ShowTableStyleRowStripes:
                    case ExcelParaFindEnum.ShowTableStyleColumnStripes:
                    case ExcelParaFindEnum.ShowTableStyleFirstColumn:
                    case ExcelParaFindEnum.ShowTableStyleLastColumn:
                    case ExcelParaFindEnum.ShowHeaders:
                    case ExcelParaFindEnum.ShowTotals:
                        {
                            // The table (list object) the cell belongs to.
                            ListObject table = range.ListObject;
                            // All eleven table cases share this null check, so each reports the
                            // same error for a cell outside a table.
                            if (table == null)
                            {
                                ksAnswer.ErrInfo = "单元格" + first + "不在表格中";
                                return ksAnswer;
                            }
                            switch (findEnum)
                            {
                                // Address carries absolute "$" signs, which are removed, so a
                                // table on A1:D10 reads "A1:D10".
                                case ExcelParaFindEnum.TableAddress: ksAnswer.KsAnswerTxt = table.Range.Address.Replace("$", ""); break;
                                // TableStyle is typed as object, so its Name is fetched
                                // dynamically.
                                case ExcelParaFindEnum.ExcelTableStyle: ksAnswer.KsAnswerTxt = Convert.ToString(((dynamic)table.TableStyle).Name); break;
                                case ExcelParaFindEnum.ExcelTableName: ksAnswer.KsAnswerTxt = table.Name; break;
                                case ExcelParaFindEnum.IsColAutoFilter: ksAnswer.KsAnswerTxt = table.ShowAutoFilter.ToString(); break;
                                case ExcelParaFindEnum.ShowAutoFilterDropDown: ksAnswer.KsAnswerTxt = table.ShowAutoFilterDropDown.ToString(); break;
                                case ExcelParaFindEnum.ShowTableStyleRowStripes: ksAnswer.KsAnswerTxt = table.ShowTableStyleRowStripes.ToString(); break;
                                case ExcelParaFindEnum.ShowTableStyleColumnStripes: ksAnswer.KsAnswerTxt = table.ShowTableStyleColumnStripes.ToString(); break;
                                case ExcelParaFindEnum.ShowTableStyleFirstColumn: ksAnswer.KsAnswerTxt = table.ShowTableStyleFirstColumn.ToString(); break;
                                case ExcelParaFindEnum.ShowTableStyleLastColumn: ksAnswer.KsAnswerTxt = table.ShowTableStyleLastColumn.ToString(); break;
                                case ExcelParaFindEnum.ShowHeaders: ksAnswer.KsAnswerTxt = table.ShowHeaders.ToString(); break;
                                case ExcelParaFindEnum.ShowTotals: ksAnswer.KsAnswerTxt = table.ShowTotals.ToString(); break;
                            }
                        }
                        break;
                    case ExcelParaFindEnum.FindTextOfRangeExists:
                        // True when any cell's displayed text contains find; with find empty this
                        // is true for any block, because every string contains the empty string.
                        ksAnswer.KsAnswerTxt = CellsOfBlock(sheet).Any(c => Convert.ToString((object)c.Text).Contains(find)).ToString();
                        break;
                    case ExcelParaFindEnum.FindTextFormulaOfRangeExists:
                        // Cells without a formula are excluded first, so unlike FindFormulaLst an
                        // empty find here still needs at least one formula cell in the block.
                        ksAnswer.KsAnswerTxt = CellsOfBlock(sheet).Any(c => c.HasFormula && IsContainsFormula(c, find)).ToString();
                        break;
                    case ExcelParaFindEnum.GetValueOccurrenceNumber:
                        // Counts whole-text matches against the displayed text, case-sensitive;
                        // e.g. find "1000" does not count a cell showing "1,000".
                        ksAnswer.KsAnswerTxt = CellsOfBlock(sheet).Count(c => Convert.ToString((object)c.Text) == find).ToString();
                        break;
                    case ExcelParaFindEnum.IsCellValueNullRange:
                        // True only if every cell has no value or an empty-string value; a cell
                        // whose formula returns "" also counts as empty.
                        ksAnswer.KsAnswerTxt = CellsOfBlock(sheet).All(c => c.Value2 == null || Convert.ToString((object)c.Value2) == "").ToString();
                        break;
                    case ExcelParaFindEnum.FindCellValueRange:
                        // The address of the first cell whose value is Find.
                        ksAnswer.KsAnswerTxt = CellsOfBlock(sheet).Where(c => Convert.ToString((object)c.Value2) == find).Select(c => c.Address.Replace("$", "")).FirstOrDefault() ?? "";
                        break;
                    case ExcelParaFindEnum.FindCellTextRange:
                        // Same search as FindCellValueRange but against displayed text; with no
                        // match the answer is "" rather than an error.
                        ksAnswer.KsAnswerTxt = CellsOfBlock(sheet).Where(c => Convert.ToString((object)c.Text) == find).Select(c => c.Address.Replace("$", "")).FirstOrDefault() ?? "";
                        break;
                    case ExcelParaFindEnum.NumberFormatLst:
                        // One number-format string per cell, in CellsOfBlock order, so a 2×2 block
                        // gives four entries, top row first.
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.NumberFormat)).ToList();
                        break;
                    case ExcelParaFindEnum.FindNumberFormatLst:
                        // Each entry is "True" or "False" for whether that cell's format string
                        // contains find, e.g. find "0.00" matches "#,##0.00".
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.NumberFormat).Contains(find).ToString()).ToList();
                        break;
                    case ExcelParaFindEnum.GetCellValueLst:
                    case ExcelParaFindEnum.AutoFillValue:
                        // AutoFillValue shares this reading: the raw value of every cell, blanks
                        // as "".
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.Value2) ?? "").ToList();
                        break;
                    case ExcelParaFindEnum.GetCellTextLst:
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.Text)).ToList();
                        break;
                    case ExcelParaFindEnum.FindCellTextLst:
                        // One "True" or "False" per cell, in block order, for a substring match of
                        // find on the displayed text.
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.Text).Contains(find).ToString()).ToList();
                        break;
                    case ExcelParaFindEnum.ExcelCellFontColorLst:
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.Font.Color)).ToList();
                        break;
                    case ExcelParaFindEnum.CellDisplayFormat_ColorLst:
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.DisplayFormat.Font.Color)).ToList();
                        break;
                    case ExcelParaFindEnum.ExcelCellFillColorLst:
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.Interior.Color)).ToList();
                        break;
                    case ExcelParaFindEnum.CellDisplayFormat_FillColorLst:
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.DisplayFormat.Interior.Color)).ToList();
                        break;
                    case ExcelParaFindEnum.CellAlignLst:
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => Convert.ToString((object)c.HorizontalAlignment)).ToList();
                        break;
                    case ExcelParaFindEnum.HasFormulaLst:
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => c.HasFormula.ToString()).ToList();
                        break;
                    case ExcelParaFindEnum.FindFormulaLst:
                        // With an empty find IsContainsFormula passes every cell, so each entry is
                        // "True" even for cells without a formula.
                        ksAnswer.LstResult = CellsOfBlock(sheet).Select(c => IsContainsFormula(c, find).ToString()).ToList();
                        break;
                    case ExcelParaFindEnum.IsFreezePanes:
                    case ExcelParaFindEnum.FreezePanesPosition:
                        {
                            // The sheet's window: activated first, the workbook's first window shows it.
                            sheet.Activate();
                            Window window = workbook.Windows[1];
                            // FreezePanesPosition joins SplitRow and SplitColumn with a comma, the
                            // rows above and the columns left of the split; panes frozen at B3
                            // give "2,1".
                            ksAnswer.KsAnswerTxt = findEnum == ExcelParaFindEnum.IsFreezePanes ? window.FreezePanes.ToString()
                                : (window.FreezePanes ? window.SplitRow + "," + window.SplitColumn : "没有冻结窗格");
                        }
                        break;
                    case ExcelParaFindEnum.FormulaNames:
                    case ExcelParaFindEnum.IsFormulaNames:
                    case ExcelParaFindEnum.FormulaNamesReferValue:
                    case ExcelParaFindEnum.IsFormulaNameAndRef:
                    case ExcelParaFindEnum.FormulaNameCount:
                        {
                            // Defined names of the workbook; Find is the name looked for, Define1 the
                            // reference it must have ("$" ignored).
                            dynamic named = null;
                            // names gathers every defined name for FormulaNames; the loop keeps
                            // going after a match so the list is complete.
                            string names = "";
                            foreach (dynamic name in workbook.Names)
                            {
                                names += name.Name + ",";
                                // Only the first name equal to find, ignoring case, is kept; later
                                // names with the same text are ignored.
                                if (named == null && string.Equals((string)name.Name, find, StringComparison.OrdinalIgnoreCase))
                                {
                                    named = name;
                                }
                            }
                            switch (findEnum)
                            {
                                case ExcelParaFindEnum.FormulaNames: ksAnswer.KsAnswerTxt = names.TrimEnd(','); break;
                                case ExcelParaFindEnum.IsFormulaNames: ksAnswer.KsAnswerTxt = (named != null).ToString(); break;
                                // The count comes straight from workbook.Names, not from the loop
                                // above, and does not depend on find.
                                case ExcelParaFindEnum.FormulaNameCount: ksAnswer.KsAnswerTxt = workbook.Names.Count.ToString(); break;
                                case ExcelParaFindEnum.FormulaNamesReferValue:
                                    if (named == null)
                                    {
                                        ksAnswer.ErrInfo = "不存在名称'" + find + "'";
                                        return ksAnswer;
                                    }
                                    // RefersTo begins with "=", which is kept, so a name for
                                    // Sheet1!$A$1:$A$5 reads "=Sheet1!A1:A5".
                                    ksAnswer.KsAnswerTxt = ((string)named.RefersTo).Replace("$", "");
                                    break;
                                case ExcelParaFindEnum.IsFormulaNameAndRef:
                                    // Because the "=" of RefersTo stays, Define1 must include it
                                    // too: "=Sheet1!A1:A5" matches while "Sheet1!A1:A5" does not;
                                    // "$" is ignored on both sides and case does not matter.
                                    ksAnswer.KsAnswerTxt = (named != null && ((string)named.RefersTo).Replace("$", "").Equals((Define1 ?? "").Replace("$", ""), StringComparison.OrdinalIgnoreCase)).ToString();
                                    break;
                            }
                        }
                        break;
                    case ExcelParaFindEnum.Hyperlinks:
                        {
                            // Like the OpenXML twin: Define1's fragments order the links they match,
                            // the others follow.
                            List<string> links = new List<string>();
                            // Addresses are collected in the order the sheet's Hyperlinks
                            // collection yields them.
                            foreach (Hyperlink link in sheet.Hyperlinks)
                            {
                                links.Add(link.Address);
                            }
                            List<string> ordered = new List<string>();
                            if (!string.IsNullOrEmpty(Define1))
                            {
                                // Example: Define1 "docs|mail" with links help, mail, docs gives
                                // "docs;mail;help". Each fragment claims the first remaining link
                                // containing it, ignoring case and spaces, and a fragment with no
                                // match is skipped.
                                foreach (string val in Define1.Split('|'))
                                {
                                    string hit = links.FirstOrDefault(l => l.ToUpper().Replace(" ", "").Contains(val.ToUpper().Replace(" ", "")));
                                    if (hit != null)
                                    {
                                        ordered.Add(hit);
                                        // Removing the claimed link stops a later fragment from
                                        // claiming it again and keeps it out of the tail added
                                        // below.
                                        links.Remove(hit);
                                    }
                                }
                            }
                            // Unclaimed links follow in their original order, and ";" separates
                            // all of them.
                            ordered.AddRange(links);
                            ksAnswer.KsAnswerTxt = string.Join(";", ordered);
                        }
                        break;
                    case ExcelParaFindEnum.IsExistShape:
                        // An empty find asks whether the sheet has any shape at all; otherwise a
                        // shape's name must equal find, ignoring case.
                        ksAnswer.KsAnswerTxt = (string.IsNullOrEmpty(find) ? sheet.Shapes.Count > 0
                            : sheet.Shapes.Cast<Shape>().Any(sh => sh.Name.Equals(find, StringComparison.OrdinalIgnoreCase))).ToString();
                        break;
                    case ExcelParaFindEnum.ShapeName:
                        // Shape names joined by ","; a sheet without shapes gives "".
                        ksAnswer.KsAnswerTxt = string.Join(",", sheet.Shapes.Cast<Shape>().Select(sh => sh.Name));
                        break;
                    case ExcelParaFindEnum.IsSmartArtOfRange:
                    case ExcelParaFindEnum.SmartArtAttr:
                    case ExcelParaFindEnum.SmartArtNodeAttr:
                        {
                            // The first SmartArt on the sheet (Find, when given, names its shape).
                            Shape smartShape = sheet.Shapes.Cast<Shape>().FirstOrDefault(sh => sh.HasSmartArt == MsoTriState.msoTrue
                                && (string.IsNullOrEmpty(find) || sh.Name.Equals(find, StringComparison.OrdinalIgnoreCase)));
                            // IsSmartArtOfRange only reports whether a matching shape exists, and
                            // break leaves the outer case without touching ErrInfo.
                            if (findEnum == ExcelParaFindEnum.IsSmartArtOfRange)
                            {
                                ksAnswer.KsAnswerTxt = (smartShape != null).ToString();
                                break;
                            }
                            if (smartShape == null)
                            {
                                ksAnswer.ErrInfo = "没有找到SmartArt图形";
                                return ksAnswer;
                            }
                            string msg = "";
                            // Both helpers fill msg, which becomes KsAnswerDescription, while
                            // their return value is the answer; SmartArtNodeAttr is served by
                            // NodeTextAttr.
                            ksAnswer.KsAnswerTxt = findEnum == ExcelParaFindEnum.SmartArtAttr ? SmartArtAttr(smartShape.SmartArt, ref msg) : NodeTextAttr(smartShape.SmartArt, ref msg);
                            ksAnswer.KsAnswerDescription = msg;
                        }
                        break;
                    case ExcelParaFindEnum.DisplayBorderSize:
                        // The displayed border includes conditional formatting, unlike BorderSize,
                        // which reads the range's own border.
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.DisplayFormat.Borders[GetBorderStyle(BorderType)].Weight);
                        break;
                    case ExcelParaFindEnum.DisplayBorderColor:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.DisplayFormat.Borders[GetBorderStyle(BorderType)].Color);
                        break;
                    case ExcelParaFindEnum.CellDisplayFormat:
                        {
                            // Define1 names what is read of the shown format: 字体颜色, 填充颜色, 加粗.
                            string shown = "";
                            // Each term is looked for in Define1, and the pieces always come out
                            // in the order font colour, fill, bold; e.g. "加粗填充颜色" gives
                            // "填充颜色:<colour>|加粗:True".
                            string asked = Define1 ?? "";
                            if (asked.Contains("字体颜色")) shown += "字体颜色:" + Convert.ToString((object)range.DisplayFormat.Font.Color) + "|";
                            if (asked.Contains("填充颜色")) shown += "填充颜色:" + Convert.ToString((object)range.DisplayFormat.Interior.Color) + "|";
                            if (asked.Contains("加粗")) shown += "加粗:" + Convert.ToString((object)range.DisplayFormat.Font.Bold) + "|";
                            ksAnswer.KsAnswerTxt = shown.Trim('|');
                        }
                        break;
                    case ExcelParaFindEnum.IsEqualsTwoFillDisplayFormat:
                        {
                            // Whether the cells Row and Range show the same fill colour.
                            Range other = sheet.get_Range(string.IsNullOrEmpty(Range) ? first : Range.ToUpper(), Type.Missing);
                            // The two cells are compared through the text of
                            // DisplayFormat.Interior.Color; with the Range member empty, first is
                            // compared with itself and the answer is "True".
                            ksAnswer.KsAnswerTxt = (Convert.ToString((object)sheet.get_Range(first, Type.Missing).DisplayFormat.Interior.Color)
                                == Convert.ToString((object)other.DisplayFormat.Interior.Color)).ToString();
                        }
                        break;
                    case ExcelParaFindEnum.PivotShowDrillIndicators:
                    case ExcelParaFindEnum.PivotMergeLabels:
                    case ExcelParaFindEnum.PivotNullString:
                    case ExcelParaFindEnum.PivotGrand:
                    case ExcelParaFindEnum.PivotItemsVisible:
                        {
                            // The pivot table the cell Row belongs to.
                            PivotTable pivot = sheet.get_Range(first, Type.Missing).PivotTable;
                            // A null PivotTable ends with an error naming the cell; every pivot
                            // case below depends on this table.
                            if (pivot == null)
                            {
                                ksAnswer.ErrInfo = "单元格" + first + "不在数据透视表中";
                                return ksAnswer;
                            }
                            switch (findEnum)
                            {
                                case ExcelParaFindEnum.PivotShowDrillIndicators: ksAnswer.KsAnswerTxt = pivot.ShowDrillIndicators.ToString(); break;
                                case ExcelParaFindEnum.PivotMergeLabels: ksAnswer.KsAnswerTxt = pivot.MergeLabels.ToString(); break;
                                case ExcelParaFindEnum.PivotNullString: ksAnswer.KsAnswerTxt = pivot.NullString; break;
                                // Example: a pivot table that shows row totals but not column
                                // totals gives "行总计:True|列总计:False".
                                case ExcelParaFindEnum.PivotGrand: ksAnswer.KsAnswerTxt = "行总计:" + pivot.RowGrand + "|列总计:" + pivot.ColumnGrand; break;
                                case ExcelParaFindEnum.PivotItemsVisible:
                                    {
                                        // The items of field Find left visible, in field order.
                                        PivotField field = pivot.PivotFields(find) as PivotField;
                                        // The as cast gives null when PivotFields returns anything
                                        // other than a PivotField, and that is reported with find
                                        // in the message.
                                        if (field == null)
                                        {
                                            ksAnswer.ErrInfo = "数据透视表中没有字段'" + find + "'";
                                            return ksAnswer;
                                        }
                                        List<string> visible = new List<string>();
                                        // Item order follows the field's PivotItems collection,
                                        // and only items with Visible set are listed.
                                        foreach (PivotItem item in (PivotItems)field.PivotItems())
                                        {
                                            if (item.Visible) visible.Add(item.Name);
                                        }
                                        ksAnswer.LstResult = visible;
                                    }
                                    break;
                            }
                        }
                        break;
                    case ExcelParaFindEnum.GetSparklineGroupSourceData:
                    case ExcelParaFindEnum.GetSparklineGroupType:
                    case ExcelParaFindEnum.GetSparklineGroup_HighpointColor:
                    case ExcelParaFindEnum.GetSparklineGroupAttr:
                        {
                            // The sparkline group of the cell Row.
                            SparklineGroups groups = sheet.get_Range(first, Type.Missing).SparklineGroups;
                            // SparklineGroups of a cell holds the groups that cell belongs to; an
                            // empty collection ends with an error naming the cell.
                            if (groups.Count == 0)
                            {
                                ksAnswer.ErrInfo = "单元格" + first + "没有迷你图";
                                return ksAnswer;
                            }
                            // Only the first group, index 1, is read even when the cell belongs to
                            // several.
                            SparklineGroup group = groups[1];
                            switch (findEnum)
                            {
                                case ExcelParaFindEnum.GetSparklineGroupSourceData: ksAnswer.KsAnswerTxt = group.SourceData.Replace("$", ""); break;
                                case ExcelParaFindEnum.GetSparklineGroupType: ksAnswer.KsAnswerTxt = Convert.ToString((object)group.Type); break;
                                case ExcelParaFindEnum.GetSparklineGroup_HighpointColor: ksAnswer.KsAnswerTxt = Convert.ToString((object)group.Points.Highpoint.Color.Color); break;
                                case ExcelParaFindEnum.GetSparklineGroupAttr:
                                    // Define1 names the points shown: 高点, 低点, 首点, 尾点, 负点, 标记.
                                    ksAnswer.KsAnswerTxt = string.Join("|", new[] {
                                        new { Name = "高点", Point = group.Points.Highpoint }, new { Name = "低点", Point = group.Points.Lowpoint },
                                        new { Name = "首点", Point = group.Points.Firstpoint }, new { Name = "尾点", Point = group.Points.Lastpoint },
                                        new { Name = "负点", Point = group.Points.Negative }, new { Name = "标记", Point = group.Points.Markers } }
                                        .Where(p => (Define1 ?? "").Contains(p.Name)).Select(p => p.Name + ":" + p.Point.Visible));
                                    // Example: Define1 "尾点高点" gives "高点:True|尾点:False", in the
                                    // fixed list order whatever order Define1 uses; a null Define1
                                    // gives "".
                                    break;
                            }
                        }
                        break;
                    case ExcelParaFindEnum.GetSparklineGroupSourceData_All:
                        {
                            // The source of every sparkline group in the block, row by row.
                            List<string> sources = new List<string>();
                            // Cells with no sparkline add nothing, so the list can be shorter than
                            // the block, and a cell in two groups adds two entries.
                            foreach (Range c in CellsOfBlock(sheet))
                            {
                                foreach (SparklineGroup group in c.SparklineGroups)
                                {
                                    sources.Add(group.SourceData.Replace("$", ""));
                                }
                            }
                            ksAnswer.LstResult = sources;
                        }
                        break;
                    case ExcelParaFindEnum.IsScenariosNames:
                    case ExcelParaFindEnum.ScenariosValue:
                        {
                            // The scenario named Find on the sheet; its values joined by ",".
                            Scenario scenario = ((Scenarios)sheet.Scenarios()).Cast<Scenario>().FirstOrDefault(sc => sc.Name.Equals(find, StringComparison.OrdinalIgnoreCase));
                            // IsScenariosNames reports only whether the named scenario exists;
                            // break leaves the case before the not-found error.
                            if (findEnum == ExcelParaFindEnum.IsScenariosNames)
                            {
                                ksAnswer.KsAnswerTxt = (scenario != null).ToString();
                                break;
                            }
                            if (scenario == null)
                            {
                                ksAnswer.ErrInfo = "不存在方案'" + find + "'";
                                return ksAnswer;
                            }
                            // Values is read as an Array of the changing cells' values, each
                            // converted with Convert.ToString and joined by ",".
                            ksAnswer.KsAnswerTxt = string.Join(",", ((Array)scenario.Values).Cast<object>().Select(v => Convert.ToString(v)));
                        }
                        break;
                    case ExcelParaFindEnum.SlicerCaches:
                        // Every slicer cache of the workbook is listed, whatever sheet or range
                        // was given.
                        ksAnswer.KsAnswerTxt = string.Join(",", workbook.SlicerCaches.Cast<SlicerCache>().Select(sc => sc.Name));
                        break;
                    case ExcelParaFindEnum.WorkBookConnections:
                        ksAnswer.KsAnswerTxt = string.Join(",", workbook.Connections.Cast<WorkbookConnection>().Select(wc => wc.Name));
                        break;
                    case ExcelParaFindEnum.ShapeProperties:
                        {
                            // The shape named Find (the first shape when Find is empty); Define1 names
                            // what is read: 位置, 大小, 填充颜色.
                            Shape shape = sheet.Shapes.Cast<Shape>().FirstOrDefault(sh => string.IsNullOrEmpty(find) || sh.Name.Equals(find, StringComparison.OrdinalIgnoreCase));
                            // With find empty any shape matches, so the sheet's first shape is
                            // used; a sheet with no shapes gives the error.
                            if (shape == null)
                            {
                                ksAnswer.ErrInfo = "没有找到图形'" + find + "'";
                                return ksAnswer;
                            }
                            string asked = Define1 ?? "";
                            string props = "";
                            if (asked.Contains("位置")) props += "位置:" + shape.Left + "," + shape.Top + "|";
                            if (asked.Contains("大小")) props += "大小:" + shape.Width + "," + shape.Height + "|";
                            // Pieces follow the fixed order position, size, fill; Left, Top, Width
                            // and Height are in points, e.g. "位置:10,20|大小:100,50".
                            if (asked.Contains("填充颜色")) props += "填充颜色:" + shape.Fill.ForeColor.RGB + "|";
                            ksAnswer.KsAnswerTxt = props.Trim('|');
                        }
                        break;
                    case ExcelParaFindEnum.PrintSetting:
                        {
                            // As the OpenXML twin words it: fitted to pages, else the zoom.
                            PageSetup ps = sheet.PageSetup;
                            // Zoom holds False when the sheet is set to fit to pages;
                            // FitToPagesWide and FitToPagesTall then hold a page count, or False
                            // for no limit in that direction.
                            if (ps.Zoom is bool && !(bool)ps.Zoom)
                            {
                                // Order matters: 1 by 1 is checked first so it is not reported as
                                // a partial case; then Tall as False means only the width is fixed
                                // and Wide as False only the height; otherwise e.g. 2 wide and 3
                                // tall gives "缩为2页宽，3页高".
                                if (Convert.ToString((object)ps.FitToPagesWide) == "1" && Convert.ToString((object)ps.FitToPagesTall) == "1") ksAnswer.KsAnswerTxt = "工作表调为一页";
                                else if (ps.FitToPagesTall is bool) ksAnswer.KsAnswerTxt = "工作表列调为一页";
                                else if (ps.FitToPagesWide is bool) ksAnswer.KsAnswerTxt = "工作表行调为一页";
                                else ksAnswer.KsAnswerTxt = string.Format("缩为{0}页宽，{1}页高", ps.FitToPagesWide, ps.FitToPagesTall);
                            }
                            else
                            {
                                // A numeric Zoom such as 85 gives "缩放85%".
                                ksAnswer.KsAnswerTxt = string.Format("缩放{0}%", ps.Zoom);
                            }
                            ksAnswer.KsAnswerDescription = "打印缩放";
                        }
                        break;
                    case ExcelParaFindEnum.RowHeight_Compare:
                        {
                            // Whether the rows of the cells Row and Range are as high as each other.
                            Range other = sheet.get_Range(string.IsNullOrEmpty(Range) ? first : Range.ToUpper(), Type.Missing);
                            // Each cell's RowHeight is its row's height, and the two heights are
                            // compared as text; with the Range member empty, first's row is
                            // compared with itself.
                            ksAnswer.KsAnswerTxt = (Convert.ToString((object)sheet.get_Range(first, Type.Missing).RowHeight)
                                == Convert.ToString((object)other.RowHeight)).ToString();
                        }
                        break;
                    case ExcelParaFindEnum.IsExistMacro:
                    case ExcelParaFindEnum.MacroCode:
                        {
                            // The macros of the workbook's VBA project: the procedure named Find (any code
                            // when Find is empty). MacroCode gives its lines, from its Sub or Function line
                            // to its End line; with Find empty, all the code.
                            List<string> code = new List<string>();
                            // Every component of the VBA project is read, sheet and workbook
                            // modules as well as standard ones, and their lines are pooled into
                            // one list in component order.
                            foreach (Microsoft.Vbe.Interop.VBComponent component in workbook.VBProject.VBComponents)
                            {
                                Microsoft.Vbe.Interop.CodeModule module = component.CodeModule;
                                // get_Lines is called only for a module that has lines, since a
                                // count of 0 leaves nothing to fetch.
                                if (module.CountOfLines > 0)
                                {
                                    code.AddRange(module.get_Lines(1, module.CountOfLines).Split(new[] { "\r\n" }, StringSplitOptions.None));
                                }
                            }
                            // With find empty all pooled lines are used; otherwise MacroLines cuts
                            // out the one procedure named find.
                            List<string> macro = string.IsNullOrEmpty(find) ? code : MacroLines(code, find);
                            if (findEnum == ExcelParaFindEnum.IsExistMacro)
                            {
                                // Any non-blank line counts, so with find empty a module holding
                                // just an Option Explicit line already gives "True".
                                ksAnswer.KsAnswerTxt = macro.Any(l => l.Trim() != "").ToString();
                                break;
                            }
                            // Count 0 means no procedure named find, or with find empty no code at
                            // all, in which case the message names an empty macro.
                            if (macro.Count == 0)
                            {
                                ksAnswer.ErrInfo = "不存在宏'" + find + "'";
                                return ksAnswer;
                            }
                            // Lines are joined again with "\r\n", the separator they were split
                            // on.
                            ksAnswer.KsAnswerTxt = string.Join("\r\n", macro);
                        }
                        break;
                    case ExcelParaFindEnum.RangeConnection:
                        // The ranges the workbook's worksheet connections take their data from.
                        ksAnswer.KsAnswerTxt = string.Join(",", workbook.Connections.Cast<WorkbookConnection>()
                            .Where(wc => wc.Type == XlConnectionType.xlConnectionTypeWORKSHEET)
                            .Select(wc => Convert.ToString((object)wc.WorksheetDataConnection.CommandText).Replace("$", "")));
                        break;
                    case ExcelParaFindEnum.WorkBookModel:
                        // The tables of the workbook's data model.
                        ksAnswer.KsAnswerTxt = string.Join(",", workbook.Model.ModelTables.Cast<ModelTable>().Select(t => t.Name));
                        break;
                    case ExcelParaFindEnum.ModelRelationships:
                        // Each relationship of the data model as "table[column]->table[column]", the
                        // foreign key first.
                        ksAnswer.KsAnswerTxt = string.Join(",", workbook.Model.ModelRelationships.Cast<ModelRelationship>()
                            .Select(mr => string.Format("{0}[{1}]->{2}[{3}]", mr.ForeignKeyTable.Name, mr.ForeignKeyColumn.Name, mr.PrimaryKeyTable.Name, mr.PrimaryKeyColumn.Name)));
                        break;
                    default:
                        ksAnswer.ErrInfo = "不支持的属性类型！";
                        break;
                }
            }
            catch
            {
                // Any exception in the sheet lookup or the switch, COM errors included, lands
                // here; the message does not say which step failed.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>
        /// The cells of the block whose corners are Row and Range (Row alone when Range is empty), row
        /// by row and left to right; "$" is ignored.
        /// </summary>
        private List<Range> CellsOfBlock(Worksheet sheet)
        {
            // Row defaults to "A1" as in GetKsAnswer; "$" is removed here because ReadRow and
            // ReadCol keep it.
            string first = (string.IsNullOrEmpty(Row) ? "A1" : Row).Replace("$", "");
            string last = string.IsNullOrEmpty(Range) ? first : Range.Replace("$", "");
            // Each corner must be a single cell address: Row "A1:B2" leaves the row text "1:2",
            // Convert.ToInt32 throws and GetKsAnswer reports its generic error.
            int c1 = ColumnNumber(ReadCol(first)), c2 = ColumnNumber(ReadCol(last));
            int r1 = Convert.ToInt32(ReadRow(first)), r2 = Convert.ToInt32(ReadRow(last));
            List<Range> cells = new List<Range>();
            // Min and Max let the corners come in any order: Row "C3" and Range "A1" still give
            // A1, B1, C1, A2 through C3, nine cells.
            for (int r = Math.Min(r1, r2); r <= Math.Max(r1, r2); r++)
            {
                for (int c = Math.Min(c1, c2); c <= Math.Max(c1, c2); c++)
                {
                    // Each address is rebuilt from numbers, e.g. column 2 and row 4 give "B4", and
                    // fetched as its own one-cell Range.
                    cells.Add(sheet.get_Range(ColumnName(c) + r, Type.Missing));
                }
            }
            return cells;
        }

        /// <summary>
        /// The lines of the procedure named name (Sub or Function, any scope, case ignored) up to its End
        /// line; empty when no such procedure.
        /// </summary>
        private static List<string> MacroLines(List<string> code, string name)
        {
            List<string> lines = new List<string>();
            foreach (string line in code)
            {
                // words is the trimmed, upper-cased line with one leading space, so " END SUB"
                // matches an End Sub line however it was indented.
                string words = " " + line.Trim().ToUpper();
                // Until the header is found every line is tested against the header pattern; after
                // that lines are collected without testing.
                if (lines.Count == 0)
                {
                    // Group 1 is the name after any Public, Private, Friend or Static words: "
                    // PRIVATE SUB TEST_1()" gives "TEST_1"; a line that is no Sub or Function
                    // header gives "".
                    string head = System.Text.RegularExpressions.Regex.Match(words, @"^\s*(?:(?:PUBLIC|PRIVATE|FRIEND|STATIC)\s+)*(?:SUB|FUNCTION)\s+(\w+)").Groups[1].Value;
                    // The header's name must equal name, trimmed and ignoring case; Property
                    // procedures never match because the pattern knows only Sub and Function.
                    if (!head.Equals(name.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                }
                lines.Add(line);
                // The End Sub or End Function line is added before stopping; if none follows,
                // collection runs on to the end of the pooled code, across module boundaries.
                if (words.StartsWith(" END SUB") || words.StartsWith(" END FUNCTION"))
                {
                    break;
                }
            }
            return lines;
        }

        /// <summary>"A" is 1, "Z" 26, "AA" 27.</summary>
        private static int ColumnNumber(string col)
        {
            int n = 0;
            foreach (char ch in col)
            {
                // Each letter is a base-26 digit from 1 to 26: "AB" gives 1, then 1×26+2 = 28.
                n = n * 26 + (ch - 'A' + 1);
            }
            return n;
        }

        /// <summary>
        /// Turns a 1-based column number back into letters, the inverse of ColumnNumber; 0 or less
        /// gives "".
        /// </summary>
        private static string ColumnName(int n)
        {
            string name = "";
            // Subtracting 1 before each step makes the digits run 1 to 26 instead of 0 to 25, so
            // 26 gives "Z" and not a letter followed by a zero digit.
            for (; n > 0; n = (n - 1) / 26)
            {
                // For 28: (28−1)%26 = 1 gives "B", n becomes 27/26 = 1, then (1−1)%26 = 0 gives
                // "A", so the name is "AB".
                name = (char)('A' + (n - 1) % 26) + name;
            }
            return name;
        }
    }
}
