/*
 * Reads one tab-level property of a sheet from an Excel workbook passed in as a COM object, and
 * returns it as text in a KsAnswerOfString. OpvbKey.PropKey chooses the property through
 * WorkOrChartSheetTabEnu. The name query picks its sheet by the position SheetNum. The other
 * queries first search by SheetName, and only the colour and position queries then fall back to
 * the position SheetNameAlias. Errors are reported through ErrInfo instead of being passed on to
 * the caller.
 */
using System;
using System.Linq;
using System.Drawing;

using Microsoft.Office.Interop.Excel;

using GalleRio;
using GalleRio.ParseParam;

namespace GalleRio.Com
{
    internal class ExcelParseParamOfWorkOrChartSheetTabCom : AbstractExcelParseParamOfWorkOrChartSheetTab
    {
        /// <summary>
        /// A new answer object is built on each call, and each property branch returns early;
        /// scoringResourcePath is not read by this method.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ret = new KsAnswerOfString();

            // The "as" cast yields null for any other object, including null, so a wrong argument
            // becomes an error message instead of an InvalidCastException.
            Microsoft.Office.Interop.Excel._Workbook wbk = obj as Microsoft.Office.Interop.Excel._Workbook;
            if (null == wbk)
            {
                ret.ErrInfo = "[ExcelParseParamOfWorkOrChartSheetTabCom]不是要求的MSExcel._Workbook类型！";
                return ret;
            }

            WorkOrChartSheetTabEnu pt = WorkOrChartSheetTabEnu.NotSupport;
            try
            {
                // Parsing ignores case, so "sheettabcolor" selects SheetTabColor. An unknown,
                // empty or null key throws and is mapped to NotSupport, so the single check below
                // covers both cases.
                pt = (WorkOrChartSheetTabEnu)Enum.Parse(typeof(WorkOrChartSheetTabEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                pt = WorkOrChartSheetTabEnu.NotSupport;
            }

            try
            {
                if (WorkOrChartSheetTabEnu.NotSupport == pt)
                {
                    ret.ErrInfo = "不支持的属性类型！";
                    return ret;
                }

                if (WorkOrChartSheetTabEnu.WookbookName == pt)
                {
                    // Sheets is 1-based, so SheetNum 3 passes on a three-sheet workbook and 4 is
                    // rejected. Only the upper bound is tested here; an exception from the indexer
                    // for a lower value ends in the catch at the bottom.
                    if (SheetNum > wbk.Sheets.Count)
                    {
                        ret.ErrInfo = "在Excel文件中查找的第" + SheetNum + "工作薄不存在！";
                        return ret;
                    }

                    ret.KsAnswerTxt = wbk.Sheets[SheetNum].Name;
                    return ret;
                }

                Microsoft.Office.Interop.Excel.Worksheet workOrCharSheet = null;
                Microsoft.Office.Interop.Excel.Chart chartSheet = null;
                string shtName = string.Empty;
                // The counter i goes up once per visited sheet. After a break it holds the 1-based
                // position of the match; with no match it ends equal to Sheets.Count.
                int i = 0;
                //遍历对象，就是执行个工作簿集合的赋值&遍历
                foreach (object osh in wbk.Sheets)
                {
                    i++;
                    // Sheets holds both worksheets and chart sheets, so each element is tested
                    // against both interop types. An element of any other kind is counted but
                    // never matched.
                    if (osh is Microsoft.Office.Interop.Excel.Worksheet)
                    {
                        //判断SheetName-工作簿的名称 是否与题目要求的一致
                        if (((Microsoft.Office.Interop.Excel.Worksheet)osh).Name.Replace(" ", "").Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                        {
                            workOrCharSheet = ((Microsoft.Office.Interop.Excel.Worksheet)osh);
                            shtName = ((Microsoft.Office.Interop.Excel.Worksheet)osh).Name;
                            break;
                        }
                    }
                    else if (osh is Microsoft.Office.Interop.Excel.Chart)
                    {
                        // Spaces are removed from the sheet's name but not from SheetName, and
                        // case is ignored. So a tab "Sales 2" matches "sales2", while a SheetName
                        // that contains a space never matches.
                        if (((Microsoft.Office.Interop.Excel.Chart)osh).Name.Replace(" ", "").Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                        {
                            chartSheet = ((Microsoft.Office.Interop.Excel.Chart)osh);
                            shtName = ((Microsoft.Office.Interop.Excel.Chart)osh).Name;
                            break;
                        }
                    }
                    else
                    {
                        //未知工作簿类型
                    }
                }

                if(WorkOrChartSheetTabEnu.Wookbook == pt)
                {
                    // Existence depends only on the name search. The alias fallback below is not
                    // consulted, so an unmatched name gives "false" even when SheetNameAlias
                    // points at a sheet.
                    if ((workOrCharSheet != null) || (chartSheet != null))
                    {
                        ret.KsAnswerTxt = "true";
                        ret.KsAnswerDescription = "工作表存在";
                    }
                    else
                    {
                        ret.KsAnswerTxt = "false";
                        ret.KsAnswerDescription = "工作表不存在";
                    }

                    return ret;
                }

                // The kind query also needs a name match; with none it returns an error instead of
                // using the alias position.
                if (WorkOrChartSheetTabEnu.WookbookType == pt)
                {
                    if (null != workOrCharSheet)
                    {
                        ret.KsAnswerTxt = "普通工作表";
                        ret.KsAnswerDescription = string.Format("'{0}'工作表类型", SheetName);
                    }
                    else if (null != chartSheet)
                    {
                        ret.KsAnswerTxt = "图表工作表";
                        ret.KsAnswerDescription = string.Format("'{0}'工作表类型", SheetName);
                    }
                    else
                    {
                        ret.ErrInfo = string.Format("工作表'{0}'不存在", SheetName);
                    }

                    return ret;
                }

                //如果作答的别名不存在，那么从未知工作簿类型中“修正”
                if (null == workOrCharSheet && null == chartSheet)
                {
                    // SheetNameAlias is taken as a 1-based position and accepted only within
                    // 1..Sheets.Count. With four sheets and alias 2, the second sheet is used and
                    // i becomes 2, so the position query reports 2. An alias of 0 or 5 returns the
                    // error below.
                    if ((1 <= SheetNameAlias) && (wbk.Sheets.Count >= SheetNameAlias))
                    {
                        i = SheetNameAlias;
                        if (wbk.Sheets[SheetNameAlias] is Microsoft.Office.Interop.Excel.Worksheet)
                        {
                            workOrCharSheet = (Microsoft.Office.Interop.Excel.Worksheet)wbk.Sheets[SheetNameAlias];
                        }
                        else if (wbk.Sheets[SheetNameAlias] is Microsoft.Office.Interop.Excel.Chart)
                        {
                            chartSheet = (Microsoft.Office.Interop.Excel.Chart)wbk.Sheets[SheetNameAlias];
                        }
                        else
                        {
                            //未知工作簿类型
                        }
                    }
                    else
                    {
                        ret.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                        return ret;
                    }
                }

                if (WorkOrChartSheetTabEnu.SheetTabColor == pt)
                {
                    //取不到颜色值是-4142  ,  xlColorIndexNone
                    if (null != workOrCharSheet)
                    {
                        // ColorIndex comes back as a boxed COM value, so it is compared through
                        // its string form against both the numeric and the enum-name spelling.
                        if ("-4142".Equals(workOrCharSheet.Tab.ColorIndex.ToString()) || "xlColorIndexNone".Equals(workOrCharSheet.Tab.ColorIndex.ToString()))
                        {
                            ret.KsAnswerTxt = "未设置标签颜色";
                        }
                        else
                        {
                            // Tab.Color is Excel's RGB number, red + green*256 + blue*65536, so a
                            // pure red tab gives "255" and a pure blue one gives "16711680".
                            ret.KsAnswerTxt = workOrCharSheet.Tab.Color.ToString();
                        }
                    }
                    else
                    {
                        if ("-4142".Equals(chartSheet.Tab.ColorIndex.ToString()) || "xlColorIndexNone".Equals(chartSheet.Tab.ColorIndex.ToString()))
                        {
                            ret.KsAnswerTxt = "未设置标签颜色";
                        }
                        else
                        {
                            ret.KsAnswerTxt = chartSheet.Tab.Color.ToString();
                        }
                    }
                }                
                else if (WorkOrChartSheetTabEnu.WookbookNum == pt)
                {
                    // A name match or the alias position fallback sets this position.
                    ret.KsAnswerTxt = i.ToString();
                }
                else
                {
                    //其他属性暂不处理
                }
            }
            catch (Exception)
            {
                // Any COM, cast or null-reference failure raised during the queries ends here with
                // one generic message.
                ret.ErrInfo = "无效属性信息";
            }

            // The colour, position and unhandled-property paths all return here. An unhandled
            // property sets neither KsAnswerTxt nor ErrInfo.
            return ret;
        }
    }
}
