/*
 * Answers grading queries about formats, sorting, filters, consolidation, column widths and data
 * validation in an open Excel workbook through COM. GetKsAnswer parses the inherited PropKey into
 * an ExcelParaFontEnu, finds the worksheet, takes the cell or area Row ("A1" when empty), and one
 * switch case then fills KsAnswerTxt, LstResult or ErrInfo. Filter cases resolve the sheet's
 * built-in _FilterDatabase and Criteria names through NameReference, block values are read by
 * ValuesOf, and the list-validation case hands its whole answer to GetDataValidationContent3.
 * Exceptions inside the switch end as one generic error message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalleRio.ParseParam;
using GalleRio;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    /// <summary>
    /// Besides PropKey, the inherited SheetName, SheetNameAlias, Row, Col and SortIndexNum members
    /// steer which sheet, cell, column or sort condition is read.
    /// </summary>
    class ExcelParseParamOfParaFontCom : AbstractExcelParamOfParaFont
    {
        /// <summary>
        /// Lists the allowed values of a cell's list validation; an explicit list is split on
        /// commas, and a reference or name is resolved to its range.
        /// </summary>
        private KsAnswerOfString GetDataValidationContent3(_Workbook objWb, Worksheet sheet, Range fndRange)
        {
            // Formula1 is read here before the null check below; a missing formula is taken as
            // empty text.
            string p1 = fndRange.Validation.Formula1 ?? string.Empty;
            List<string> lstResult = new List<string>();
            KsAnswerOfString kr = new KsAnswerOfString();
            // Formula1 is tested with spaces removed: text starting with "=" is a reference, a
            // name or INDIRECT; anything else, such as "Yes,No", is an explicit list handled at
            // the end.
            if (fndRange.Validation.Formula1 != null && fndRange.Validation.Formula1.Replace(" ", "").IndexOf("=") == 0)
            {
                // Each lookup below can fail on a bad sheet name, address or name, and such a
                // failure goes to the catch instead of giving an empty list.
                try
                {
                    // A formula with both "$" and ":" is taken as a direct range on the current
                    // sheet.
                    if (fndRange.Validation.Formula1.IndexOf("$") != -1 && fndRange.Validation.Formula1.IndexOf(":") != -1)
                    {
                        // Example: "=$A$1:$A$5" holds both markers, and the whole Formula1 text,
                        // "=" included, is passed to get_Range on the current sheet.
                        fndRange = sheet.get_Range(fndRange.Validation.Formula1, Type.Missing);
                    }
                    else
                    {
                        // Every "=" is removed, so "=Fruit" leaves the name text "Fruit" to be
                        // looked up.
                        string refer = fndRange.Validation.Formula1.Replace("=", "");
                        // Contains is case-sensitive, so only an upper-case INDIRECT is unwrapped.
                        if (refer.Contains("INDIRECT"))
                        {
                            // Strips INDIRECT and its brackets, then uses the text stored in the
                            // referenced cell as the name to look up.
                            refer = refer.Replace("INDIRECT", "").Replace("(", "").Replace(")", "");
                            Range rgData = null;
                            if (refer.Contains("!"))
                            {
                                // For "Sheet2!B2" the text before "!" names the sheet, and the
                                // rest, "B2", is the cell read on it.
                                string sheetName = refer.Substring(0, refer.IndexOf('!'));
                                rgData = ((Worksheet)objWb.Worksheets[sheetName]).get_Range(refer.Replace(sheetName + "!", ""), Type.Missing);

                            }
                            else
                            {
                                rgData = sheet.get_Range(refer, Type.Missing);
                            }
                            // The referenced cell's value becomes the name: with B2 holding
                            // "Fruit", the name "Fruit" is looked up; an empty B2 makes Value2
                            // null, the call throws and the catch takes over.
                            refer = rgData.Value2.ToString();

                        }
                        // The first workbook name equal to the reference, ignoring case, replaces
                        // the search range; with no match the original cell's own values are
                        // listed.
                        foreach (dynamic name in objWb.Names)
                        {
                            // The local forms of name and reference are used, and the name is
                            // matched ignoring case.
                            if (name.NameLocal.ToString().Equals(refer, StringComparison.OrdinalIgnoreCase))
                            {
                                // Example: RefersToLocal "=Sheet2!$A$1:$A$3" gives p
                                // "Sheet2!$A$1:$A$3", split below into the sheet "Sheet2" and the
                                // address "$A$1:$A$3".
                                string p = name.RefersToLocal.ToString().Replace("=", "");
                                if (p.Contains("!"))
                                {
                                    string sheetName = p.Substring(0, p.IndexOf('!'));
                                    fndRange = ((Worksheet)objWb.Worksheets[sheetName]).get_Range(p.Replace(sheetName + "!", ""), Type.Missing);
                                }
                                else
                                {
                                    fndRange = sheet.get_Range(p, Type.Missing);
                                }
                                // break keeps the first match, so later names with the same text
                                // are never consulted.
                                break;
                            }
                        }
                    }


                    // Blank cells are skipped, so the list keeps only non-empty values in range
                    // order.
                    foreach (var item in fndRange.Value2)
                    {
                        // Numbers arrive as their ToString text, e.g. 3 as "3", and
                        // whitespace-only cells are dropped along with blanks.
                        if (item != null && !string.IsNullOrWhiteSpace(item.ToString()))
                        {
                            lstResult.Add(item.ToString());
                        }
                    }
                    kr.LstResult = lstResult;
                }
                catch
                {
                    // On any failure the raw Formula1 text is returned in KsAnswerTxt and
                    // LstResult is not set.
                    KsAnswerOfString jg = new KsAnswerOfString();
                    // jg is a fresh answer with only KsAnswerTxt set, so the caller sees the
                    // formula text, e.g. "=INDIRECT(B2)", instead of a list.
                    jg.KsAnswerTxt = fndRange.Validation.Formula1.ToString();
                    return jg;
                }

            }
            else
            {
                // Example: "Yes,No" gives "Yes" and "No"; empty pieces of "a,,b" are dropped, but
                // spaces are kept, so "Yes, No" gives "Yes" and " No".
                kr.LstResult = p1.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            return kr;
        }

        /// <summary>
        /// Reads the property PropKey names (ExcelParaFontEnu) of the cell or area Row on the sheet
        /// named SheetName (else the SheetNameAlias-th sheet): formats, sorting, filters, column
        /// sizes and data validation. Failures come back in ErrInfo.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            _Workbook workbook = obj as _Workbook;
            if (workbook == null)
            {
                ksAnswer.ErrInfo = "[ExcelParseParamOfParaFontCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }
            ExcelParaFontEnu fontEnum = ExcelParaFontEnu.NotSupport;
            try
            {
                // Parsing ignores case; a PropKey naming no member throws and becomes NotSupport,
                // while a number string parses to that value and ends in the default case.
                fontEnum = (ExcelParaFontEnu)Enum.Parse(typeof(ExcelParaFontEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                fontEnum = ExcelParaFontEnu.NotSupport;
            }
            if (fontEnum == ExcelParaFontEnu.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            try
            {
                // The sheet lookup and everything after it run inside the try, so COM failures
                // become the generic message below.
                Worksheet sheet = ExcelComSheets.Find(workbook, SheetName, SheetNameAlias);
                if (sheet == null)
                {
                    ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                    return ksAnswer;
                }
                // Only Row is read here, upper-cased and defaulting to "A1"; the single-value
                // cases read just that address or area.
                Range range = sheet.get_Range(string.IsNullOrEmpty(Row) ? "A1" : Row.ToUpper(), Type.Missing);

                switch (fontEnum)
                {
                    case ExcelParaFontEnu.FindFormula:
                        ksAnswer.KsAnswerTxt = range.HasFormula ? range.FormulaLocal.ToString() : "没有设置";
                        break;
                    case ExcelParaFontEnu.FindNumberFormat:
                        ksAnswer.KsAnswerTxt = range.NumberFormat == null ? "混合型" : range.NumberFormat.ToString();
                        break;
                    case ExcelParaFontEnu.HasFormula:
                        ksAnswer.KsAnswerTxt = range.HasFormula.ToString();
                        break;
                    case ExcelParaFontEnu.Alignment:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.HorizontalAlignment);
                        break;
                    case ExcelParaFontEnu.V_Alignment:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.VerticalAlignment);
                        break;
                    case ExcelParaFontEnu.SortFieldKey:
                    case ExcelParaFontEnu.SortFieldOrder:
                        {
                            // The SortIndexNum-th (from 1) sort condition of the sheet's last sort.
                            SortFields fields = sheet.Sort.SortFields;
                            // SortIndexNum 0 or below falls back to the first condition; an index
                            // beyond the sheet's conditions ends in an error naming it.
                            int index = SortIndexNum <= 0 ? 1 : SortIndexNum;
                            if (fields.Count < index)
                            {
                                ksAnswer.ErrInfo = "没有找到第" + index + "个排序条件";
                                return ksAnswer;
                            }
                            SortField field = fields[index];
                            // The key comes back as an address without "$", e.g. "C2:C50", and
                            // Order as the name of its XlSortOrder member through
                            // Convert.ToString.
                            ksAnswer.KsAnswerTxt = fontEnum == ExcelParaFontEnu.SortFieldKey ? field.Key.Address.Replace("$", "") : Convert.ToString((object)field.Order);
                        }
                        break;
                    case ExcelParaFontEnu.SummaryAttr:
                    case ExcelParaFontEnu.LabelRange:
                    case ExcelParaFontEnu.DataRange:
                    case ExcelParaFontEnu.DataItems:
                        {
                            // The sheet's last consolidation (合并计算): its function, whether the top row
                            // and the left column are labels, and its source areas.
                            if (sheet.ConsolidationSources == null)
                            {
                                ksAnswer.ErrInfo = "工作表没有合并计算";
                                return ksAnswer;
                            }
                            // Each source reference is converted to text and stripped of "$";
                            // sources is built before the case is known because DataRange and
                            // DataItems both use it.
                            List<string> sources = ((Array)sheet.ConsolidationSources).Cast<object>().Select(v => Convert.ToString(v).Replace("$", "")).ToList();
                            if (fontEnum == ExcelParaFontEnu.SummaryAttr)
                            {
                                ksAnswer.KsAnswerTxt = Convert.ToString((object)sheet.ConsolidationFunction);
                            }
                            else if (fontEnum == ExcelParaFontEnu.LabelRange)
                            {
                                // The first two option entries say whether the top row and the
                                // left column serve as labels, e.g. "首行:True|最左列:False".
                                object[] options = ((Array)sheet.ConsolidationOptions).Cast<object>().ToArray();
                                ksAnswer.KsAnswerTxt = "首行:" + options[0] + "|最左列:" + options[1];
                            }
                            else if (fontEnum == ExcelParaFontEnu.DataRange)
                            {
                                ksAnswer.KsAnswerTxt = string.Join(",", sources);
                            }
                            else
                            {
                                ksAnswer.LstResult = sources;
                            }
                        }
                        break;
                    case ExcelParaFontEnu.IsFiltCriteria:
                    case ExcelParaFontEnu.FiltCriteria:
                    case ExcelParaFontEnu.RangeFiltCriteria:
                        {
                            // AutoFilterMode is checked first, and together the two checks send a
                            // sheet without filter drop-downs to the error.
                            if (!sheet.AutoFilterMode || sheet.AutoFilter == null)
                            {
                                ksAnswer.ErrInfo = "工作表没有设置自动筛选";
                                return ksAnswer;
                            }
                            AutoFilter filter = sheet.AutoFilter;
                            if (fontEnum == ExcelParaFontEnu.RangeFiltCriteria)
                            {
                                // The filtered area, e.g. "A1:D20", is answered without reading
                                // any column's criteria.
                                ksAnswer.KsAnswerTxt = filter.Range.Address.Replace("$", "");
                                break;
                            }
                            // Col is the filtered column, as its number within the filter range or
                            // as its letter on the sheet.
                            int col;
                            // A number such as "2" is taken directly as the column's position in
                            // the filter range.
                            if (!int.TryParse(Col, out col))
                            {
                                // Example: a filter range starting in column B (2) and Col "d" (4
                                // after ReadCol upper-cases it) give 4 − 2 + 1 = 3, the third
                                // filter.
                                col = ColumnNumber(ExcelParseParamOfParaFindCom.ReadCol(Col ?? "")) - filter.Range.Column + 1;
                            }
                            // The bounds check catches both a letter left of the filter range,
                            // which gives 0 or less, and one beyond its last column.
                            if (col < 1 || col > filter.Filters.Count)
                            {
                                ksAnswer.ErrInfo = "筛选区域中没有第" + col + "列";
                                return ksAnswer;
                            }
                            Filter f = filter.Filters[col];
                            // Criteria1 and, when set, Criteria2 are joined by "|", e.g.
                            // "=East|=West"; a column without an active filter gives 没有设置.
                            ksAnswer.KsAnswerTxt = fontEnum == ExcelParaFontEnu.IsFiltCriteria ? f.On.ToString()
                                : (f.On ? (Convert.ToString((object)f.Criteria1) + (f.Criteria2 == null ? "" : "|" + Convert.ToString((object)f.Criteria2))) : "没有设置");
                        }
                        break;
                    case ExcelParaFontEnu.FilterDatabaseRange:
                        // _FilterDatabase is the name Excel keeps for the filtered area; "" when
                        // the sheet has none.
                        ksAnswer.KsAnswerTxt = NameReference(workbook, sheet, "_FilterDatabase");
                        break;
                    case ExcelParaFontEnu.CriteriaRange:
                    case ExcelParaFontEnu.AdvancedFiltCriteria:
                        // Both keys answer the address of the sheet's Criteria name, "" when none
                        // exists.
                        ksAnswer.KsAnswerTxt = NameReference(workbook, sheet, "Criteria");
                        break;
                    case ExcelParaFontEnu.IsAdvancedFilt:
                        // An advanced filter leaves the sheet's Criteria name behind.
                        ksAnswer.KsAnswerTxt = (NameReference(workbook, sheet, "Criteria") != "").ToString();
                        break;
                    case ExcelParaFontEnu.AdvancedFiltCriteriaAll:
                        {
                            string criteria = NameReference(workbook, sheet, "Criteria");
                            if (criteria == "")
                            {
                                ksAnswer.ErrInfo = "没有设置高级筛选条件区域";
                                return ksAnswer;
                            }
                            // The Criteria address carries no sheet, so it is read on the current
                            // sheet; ValuesOf gives its values row by row.
                            ksAnswer.LstResult = ValuesOf(sheet.get_Range(criteria, Type.Missing));
                        }
                        break;
                    case ExcelParaFontEnu.CellRowHeightOfRange:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.RowHeight);
                        break;
                    case ExcelParaFontEnu.CellColWidthOfRange:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.ColumnWidth);
                        break;
                    case ExcelParaFontEnu.CellColWidths:
                        {
                            // Col lists the columns ("A,C,D"); one width each.
                            List<string> widths = new List<string>();
                            // Col "a, c" gives the pieces "a" and " c", trimmed and upper-cased
                            // into the whole-column addresses "A:A" and "C:C"; a null or empty Col
                            // gives an empty list.
                            foreach (string c in (Col ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                widths.Add(Convert.ToString((object)sheet.get_Range(c.Trim().ToUpper() + ":" + c.Trim().ToUpper(), Type.Missing).ColumnWidth));
                            }
                            ksAnswer.LstResult = widths;
                        }
                        break;
                    case ExcelParaFontEnu.DataValidationType:
                        ksAnswer.KsAnswerTxt = Convert.ToString((object)range.Validation.Type);
                        break;
                    case ExcelParaFontEnu.DataValidationFormula:
                        ksAnswer.KsAnswerTxt = range.Validation.Formula1;
                        break;
                    case ExcelParaFontEnu.DataValidationShowDropDown:
                        ksAnswer.KsAnswerTxt = range.Validation.InCellDropdown.ToString();
                        break;
                    case ExcelParaFontEnu.DataValidationContent:
                        // The helper's answer object replaces ksAnswer entirely, so its LstResult
                        // or raw-formula KsAnswerTxt is returned unchanged.
                        return GetDataValidationContent3(workbook, sheet, range);
                    case ExcelParaFontEnu.DataValidationDesc:
                        // Input message and error alert: title and text of each.
                        ksAnswer.KsAnswerTxt = string.Join("|", range.Validation.InputTitle, range.Validation.InputMessage,
                            range.Validation.ErrorTitle, range.Validation.ErrorMessage);
                        // string.Join writes a null part as empty, so a missing input title still
                        // leaves four fields, e.g. "|请输入数量|错误|超出范围".
                        break;
                    case ExcelParaFontEnu.GetCellValueLst:
                        // Values come from the area Row only, e.g. Row "A1:B2" gives A1, B1, A2,
                        // B2.
                        ksAnswer.LstResult = ValuesOf(range);
                        break;
                    default:
                        ksAnswer.ErrInfo = "不支持的属性类型！";
                        break;
                }
            }
            catch
            {
                // Any exception inside the try, a failed COM call included, ends here with one
                // generic message.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

        /// <summary>
        /// Where the sheet's built-in name (Sheet!_FilterDatabase, Sheet!Criteria) refers to, as
        /// "A1:D20"; "" when the workbook has no such name.
        /// </summary>
        private static string NameReference(_Workbook workbook, Worksheet sheet, string builtIn)
        {
            foreach (dynamic name in workbook.Names)
            {
                string n = name.Name;
                // Three spellings are accepted: the bare name, "Sheet1!Criteria" and the quoted
                // "'My Data'!Criteria"; the first match in the Names collection wins.
                if (n.Equals(builtIn, StringComparison.OrdinalIgnoreCase) || n.Equals(sheet.Name + "!" + builtIn, StringComparison.OrdinalIgnoreCase)
                    || n.Equals("'" + sheet.Name + "'!" + builtIn, StringComparison.OrdinalIgnoreCase))
                {
                    // RefersTo loses its leading "=", everything up to "!" is cut off and "$"
                    // removed: "=Sheet1!$A$1:$C$3" gives "A1:C3".
                    string refers = ((string)name.RefersTo).TrimStart('=');
                    // With no "!" IndexOf gives −1, so Substring(0) keeps the whole reference.
                    return refers.Substring(refers.IndexOf('!') + 1).Replace("$", "");
                }
            }
            // An empty string is the not-found signal that IsAdvancedFilt and
            // AdvancedFiltCriteriaAll test.
            return "";
        }

        /// <summary>The values of a cell or block (row by row), blanks as "".</summary>
        private static List<string> ValuesOf(Range range)
        {
            List<string> values = new List<string>();
            object value = range.Value2;
            // A block's Value2 is a two-dimensional array, while a single cell gives a scalar or
            // null.
            if (value is Array)
            {
                // foreach over a two-dimensional array runs the last index fastest, so a 2×2 block
                // yields A1, B1, A2, B2.
                foreach (object item in (Array)value)
                {
                    values.Add(item == null ? "" : item.ToString());
                }
            }
            else
            {
                values.Add(value == null ? "" : value.ToString());
            }
            return values;
        }

        /// <summary>"A" is 1, "Z" 26, "AA" 27.</summary>
        private static int ColumnNumber(string col)
        {
            int n = 0;
            foreach (char ch in col)
            {
                // Expects upper-case letters only: "AB" gives 1, then 1×26+2 = 28; callers pass
                // ReadCol output, which is upper-cased.
                n = n * 26 + (ch - 'A' + 1);
            }
            return n;
        }
    }
}
