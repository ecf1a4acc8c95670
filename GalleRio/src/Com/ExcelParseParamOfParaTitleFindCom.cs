/*
 * Looks up a header cell in an Excel workbook and reports on a cell in the same column. The search
 * first resolves the worksheet, then scans a rectangular block for a cell whose displayed text
 * equals Find. The answer is taken from the cell in that column at row FindNum + 1. Depending on
 * the property key, the answer is either that cell's text or "true"/"false" for whether it holds a
 * formula. Failures are reported through ErrInfo on the returned answer rather than thrown.
 */
using GalleRio.ParseParam;
using GalleRio.Utils;
using System;
using System.Linq;
using System.Text;
using Excel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    class ExcelParseParamOfParaTitleFindCom : AbstractExcelParamOfParaTitleFind
    {

        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            Excel._Workbook workbook = obj as Excel._Workbook;
            if (workbook == null)
            {
                ksAnswer.ErrInfo = "[ExcelParseParamOfFormatConditionCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }

            ExcelParaTitleFindEnu paraTitleFindType = ExcelParaTitleFindEnu.NotSupport;
            try
            {
                // The key is matched case-insensitively, and any parse failure is folded into
                // NotSupport so that one check rejects both unknown and unsupported keys.
                paraTitleFindType = (ExcelParaTitleFindEnu)Enum.Parse(typeof(ExcelParaTitleFindEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                paraTitleFindType = ExcelParaTitleFindEnu.NotSupport;
            }
            if (paraTitleFindType == ExcelParaTitleFindEnu.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            try
            {
                #region 获取Sheet
                bool hasSheet = false;
                foreach (Excel.Worksheet workSheet in workbook.Worksheets)
                {
                    // Sheet names are compared ignoring case. If no name matches, SheetNameAlias
                    // is used below as a 1-based sheet position, and only when it is between 1 and
                    // the sheet count.
                    if (workSheet.Name.Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        hasSheet = true;
                        break;
                    }
                }

                Excel.Worksheet workSheetRef = null;
                if (!hasSheet)
                {
                    if (SheetNameAlias > 0 && workbook.Worksheets.Count >= SheetNameAlias)
                    {
                        workSheetRef = (Excel.Worksheet)workbook.Worksheets[SheetNameAlias];
                    }
                    else
                    {
                        ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                        return ksAnswer;
                    }
                }
                else
                {
                    workSheetRef = (Excel.Worksheet)workbook.Worksheets[SheetName];
                }
                #endregion

                //计算参数枚举的列号
                ASCIIEncoding aSCIIEncoding = new ASCIIEncoding();
                // Only the first character of Row and Range is taken as a column letter, read as
                // its ASCII code, so columns must be a single letter. For example, "A2" gives 65
                // and "D9" gives 68.
                int rowIndexL = aSCIIEncoding.GetBytes(Row)[0];
                int rowIndexR = aSCIIEncoding.GetBytes(Range)[0];

                #region Range
                if (!ScoringConst.IsNumeric(Row.Substring(1)) && !ScoringConst.IsNumeric(Range.Substring(1)))
                {
                    ksAnswer.ErrInfo = "指定的单元格范围定义错误";
                }
                // The remaining characters give the row bounds. With Row "A2" and Range "D9", the
                // scan covers rows 2 to 9 in columns A to D.
                int x = Convert.ToInt32(Row.Substring(1));
                int y = Convert.ToInt32(Range.Substring(1));
                string findCell = "";
                Excel.Range cell = null;
                // The scan runs row by row, and left to right within each row, and stops at the
                // first match: the break below leaves the column loop, the row loop's condition ends.
                for (int cellY = x; cellY <= y && findCell == ""; cellY++)
                {
                    for (int cellX = rowIndexL; cellX <= rowIndexR; cellX++)
                    {
                        if (cellX >= 0 && cellX <= 255)
                        {
                            // The column code is turned back into its letter and joined with the
                            // row number, so 66 and 5 give the address "B5".
                            byte[] bytes = new byte[] { (byte)cellX };
                            string cellXT = aSCIIEncoding.GetString(bytes);
                            cellXT = cellXT + cellY;
                            cell = workSheetRef.Range[cellXT];
                            // Text is the cell's displayed, formatted string, so the match must
                            // equal Find exactly as shown in Excel, not the underlying value.
                            if (cell != null && cell.Text != null && cell.Text.ToString() == Find)
                            {
                                findCell = cellXT;
                                break;
                            }
                        }
                    }
                }
                #endregion

                if (paraTitleFindType == ExcelParaTitleFindEnu.Find_Value
                    || paraTitleFindType == ExcelParaTitleFindEnu.FindHasTitleFormula)
                {
                    string targetCell = "";
                    if (!string.IsNullOrEmpty(findCell))
                    {
                        // The result row comes from FindNum alone and not from the matched row.
                        // For example, a match at "B3" with FindNum 5 targets "B6".
                        targetCell = findCell.Substring(0, 1) + (FindNum + 1);
                    }
                    Excel.Range targetRang = workSheetRef.Range[targetCell];
                    if (targetRang != null)
                    {
                        switch (paraTitleFindType)
                        {
                            case ExcelParaTitleFindEnu.Find_Value:
                                ksAnswer.KsAnswerTxt = targetRang.Text;
                                break;
                            case ExcelParaTitleFindEnu.FindHasTitleFormula:
                                string filterVal = targetRang.Text;
                                // The formula check is made only when the displayed text contains
                                // FindResult. Otherwise KsAnswerTxt is left unset.
                                if (filterVal.Contains(FindResult))
                                {
                                    if (targetRang.HasFormula)
                                    {
                                        ksAnswer.KsAnswerTxt = "true";
                                    }
                                    else
                                    {
                                        ksAnswer.KsAnswerTxt = "false";
                                    }
                                }
                                break;
                        }
                    }
                    else
                    {
                        ksAnswer.KsAnswerDescription = "没有找到指定的目标";
                    }
                }
            }
            catch
            {
                // Any exception raised in the sheet lookup, the scan or the target read, including
                // COM errors from Excel, is reported as this one generic message.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }

    }
}
