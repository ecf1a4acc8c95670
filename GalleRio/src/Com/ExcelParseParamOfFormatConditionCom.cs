/*
 * Reads conditional-formatting details from an Excel workbook through COM interop and returns them
 * as a string answer or an error text. GetKsAnswer parses the requested property from
 * OpvbKey.PropKey, finds the worksheet by name or by position, and takes the range from Row and
 * Range. It then reads that range's format conditions and turns one or all of them into text
 * through GetFcPropValue.
 */
using System;
using System.Linq;
using System.Text;
using GalleRio.ParseParam;
using MSExcel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    internal partial class ExcelParseParamOfFormatConditionCom : AbstractExcelParseParamOfFormatCondition
    {
        /// <summary>
        /// Every failure path returns early with only ErrInfo set, so callers must check ErrInfo
        /// before using KsAnswerTxt.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksa = new KsAnswerOfString();
            MSExcel._Workbook wk = obj as MSExcel._Workbook;
            if (wk == null)
            {
                ksa.ErrInfo = "[ExcelParseParamOfFormatConditionCom]不是要求的MSExcel._Workbook类型！";
                return ksa;
            }

            FormatConditionEnu fce = FormatConditionEnu.NotSupport;

            try
            {
                // Enum.Parse ignores case here; an unknown key throws and falls back to
                // NotSupport, so both cases give the same error.
                fce = (FormatConditionEnu)Enum.Parse(typeof(FormatConditionEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                fce = FormatConditionEnu.NotSupport;
            }

            if (fce == FormatConditionEnu.NotSupport)
            {
                ksa.ErrInfo = "不支持的属性类型！";
                return ksa;
            }

            try
            {
                //检查sheet是否存在
                bool isExist = false;
                string curOpSheetName = string.Empty;
                // Sheet names are trimmed and compared ignoring case, but curOpSheetName keeps the
                // exact name so the later indexer lookup matches.
                foreach (MSExcel.Worksheet workSheet in wk.Worksheets)
                {
                    if (workSheet.Name.Trim().Equals(this.SheetName, StringComparison.OrdinalIgnoreCase))
                    {
                        curOpSheetName = workSheet.Name;
                        isExist = true;
                        break;
                    }
                }

                MSExcel.Worksheet workSheetOnOp = null;

                if (!isExist)
                {
                    // SheetNameAlias acts as a 1-based sheet position when no name matches; for
                    // example, 2 with three sheets selects the second sheet and overwrites
                    // SheetName with its real name.
                    if (this.SheetNameAlias > 0 && wk.Worksheets.Count >= this.SheetNameAlias)
                    {
                        //通过索引寻找
                        workSheetOnOp = (MSExcel.Worksheet)wk.Worksheets[this.SheetNameAlias];
                        workSheetOnOp.Activate();
                        this.SheetName = workSheetOnOp.Name;
                    }
                    else
                    {
                        ksa.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
                        return ksa;
                    }
                }
                else
                {
                    //获取sheet
                    workSheetOnOp = (MSExcel.Worksheet)wk.Worksheets[curOpSheetName];
                    workSheetOnOp.Activate();
                }

                MSExcel.Range fcRang = (MSExcel.Range)workSheetOnOp.Range[this.Row, this.Range];

                if (fcRang == null)
                {
                    ksa.ErrInfo = "根据参数未找到指定的Range";
                    return ksa;
                }

                // FormatConditions is a 1-based COM collection, which is why the loop below runs
                // from 1 to the count.
                int fcCounts = fcRang.FormatConditions.Count;
                if (fcCounts == 0)
                {
                    ksa.ErrInfo = "没有设置条件格式";
                    return ksa;
                }

                // This property only asks whether any condition exists, so reaching here with at
                // least one condition is enough to answer True.
                if (fce == FormatConditionEnu.IsFormatConditionsFormula)
                {
                    ksa.KsAnswerTxt = "True";
                    return ksa;
                }

                // A positive Find_FormatConditionsIndex greater than the count gets an error; zero
                // or a negative value means "all conditions".
                if (fcCounts < this.Find_FormatConditionsIndex && this.Find_FormatConditionsIndex > 0)
                {
                    ksa.ErrInfo = "在指定的sheet'" + curOpSheetName + "'中未找到第【" + this.Find_FormatConditionsIndex + "】个条件格式...";
                    return ksa;
                }


                StringBuilder sbCon = new StringBuilder();
                //遍历
                for (int findFCIterator = 1; findFCIterator <= fcCounts; findFCIterator++)
                {
                    var fcTemp = fcRang.FormatConditions[findFCIterator];
                    // In "all" mode each value is followed by a comma and a line break, and a
                    // condition whose value fails is skipped. With three conditions and index 0,
                    // the result has three lines.
                    if (Find_FormatConditionsIndex <= 0)
                    {
                        try
                        {
                            sbCon.AppendLine(GetFcPropValue(fcTemp, fce) + ",");
                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        // In single mode only the matching condition is written, with no trailing
                        // comma, and the loop stops there. With index 2, only the second
                        // condition's value is returned.
                        if (findFCIterator == this.Find_FormatConditionsIndex)
                        {
                            sbCon.Append(GetFcPropValue(fcTemp, fce));
                            break;
                        }
                    }
                }

                ksa.KsAnswerTxt = sbCon.ToString();
            }
            catch
            {
                // Any COM or cast failure not caught above ends here and clears no earlier output.
                ksa.ErrInfo = "无效属性信息";
            }

            return ksa;
        }


    }
}
