/*
 * Reads one page-setup property of one sheet in an Excel workbook through Office Interop and
 * returns it as text in a KsAnswerOfString. The inherited OpvbKey.PropKey picks the property,
 * SheetName or SheetNameAlias picks the sheet, and Define1 or Define2 narrow some properties to a
 * part such as a header section or chosen margins. Control runs from a workbook type check, to
 * parsing the key into ExcelPageSetupEnum, to finding the sheet, to a switch over the property.
 * Failures are reported in ErrInfo and the result is returned rather than an exception being
 * thrown.
 */
using System;
using GalleRio.ParseParam;
using Microsoft.Office.Interop.Excel;
using MSExcel = Microsoft.Office.Interop.Excel;


namespace GalleRio.Com
{
    /// <summary>
    /// Excel sheet页面设置属性解释器（MS Interop）
    /// </summary>
    class ExcelParseParamOfPageSetupCom : AbstractExcelParamOfPageSetup
    {
        /// <summary>
        /// 获取字符串键值对
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="scoringResourcePath">已调整图片保存路径</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(object obj,string scoringResourcePath)
        {
            
            // The same result object is returned on every path; callers tell failure from success
            // by ErrInfo being set.
            var result = new KsAnswerOfString();



            // The "as" cast gives null for any other object type, so a wrong argument ends in the
            // error branch below rather than throwing.
            var excelWb = obj as _Workbook;
            if (excelWb == null)
            {
                result.ErrInfo = "[ExcelParseParamOfPageSetupCom]不是要求的MSExcel._Workbook类型";
                return result;
            }
            else
            {

                //不支持的属性类型
                ExcelPageSetupEnum eum =
                    ExcelPageSetupEnum.NotSupport;
                try
                {
                    // The parse ignores case, so "papersize" and "PaperSize" select the same
                    // member; an unknown name throws and is mapped to NotSupport by the catch.
                    eum =
                        (ExcelPageSetupEnum)
                            Enum.Parse(typeof (ExcelPageSetupEnum), OpvbKey.PropKey, true);
                }
                catch (Exception)
                {
                    eum = ExcelPageSetupEnum.NotSupport;
                }

                if (eum == ExcelPageSetupEnum.NotSupport)
                {
                    result.ErrInfo = "不支持的属性类型！";
                    return result;
                }


                try
                {
                    // The sheet is typed dynamic so that Name, PageSetup and the page-break
                    // collections bind at run time on whatever object the Sheets collection
                    // yields.
                    dynamic sheet = null;
                    //找sheet页
                    foreach (dynamic wsobj in excelWb.Sheets)
                    {
                        // Spaces are stripped from the workbook's sheet name before the
                        // case-insensitive compare, so a sheet named "Sheet 1" matches a SheetName
                        // of "sheet1".
                        if (wsobj.Name.Replace(" ", "").Equals(SheetName, StringComparison.OrdinalIgnoreCase))
                        {
                            sheet = wsobj;
                            break;
                        }
                    }

                    if (sheet == null)
                    {
                        // If no name matches, SheetNameAlias is used as a position in the Excel
                        // Sheets collection, which counts from 1; for example, an alias of 2 in a
                        // three-sheet workbook selects the second sheet.
                        if (SheetNameAlias > 0 && excelWb.Sheets.Count >= SheetNameAlias)
                        {
                            sheet = excelWb.Sheets[SheetNameAlias];
                        }
                        else
                        {
                            result.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                            return result;
                        }

                    }

                    Microsoft.Office.Interop.Excel.PageSetup pageSet = (Microsoft.Office.Interop.Excel.PageSetup)sheet.PageSetup;



                    switch (eum)
                    {
                        case ExcelPageSetupEnum.PaperSize:
                            result.KsAnswerTxt = pageSet.PaperSize.ToString();

                            break;
                        case ExcelPageSetupEnum.PaperOrientation:
                            result.KsAnswerTxt = pageSet.Orientation.ToString();

                            break;

                        case ExcelPageSetupEnum.FitToPagesWide:
                            result.KsAnswerTxt = pageSet.FitToPagesWide.ToString();
                            break;

                        case ExcelPageSetupEnum.FitToPagesTall:
                            result.KsAnswerTxt = pageSet.FitToPagesTall.ToString();
                            break;

                        case ExcelPageSetupEnum.CenterHorizontally:
                            result.KsAnswerTxt = pageSet.CenterHorizontally.ToString();
                            break;

                        case ExcelPageSetupEnum.CenterVertically:
                            result.KsAnswerTxt = pageSet.CenterVertically.ToString();
                            break;
                        case ExcelPageSetupEnum.PrintArea:
                            // Removing "$" turns absolute references such as "$A$1:$D$20" into
                            // "A1:D20".
                            result.KsAnswerTxt = pageSet.PrintArea.ToString().Replace("$", "");
                            break;
                        case ExcelPageSetupEnum.PrintTitleRows:
                            result.KsAnswerTxt = pageSet.PrintTitleRows.ToString();
                            break;
                        case ExcelPageSetupEnum.PrintTitleColumns:
                            result.KsAnswerTxt = pageSet.PrintTitleColumns.ToString();
                            break;
                        case ExcelPageSetupEnum.Header:
                            // A Define1 of 1, 2 or 3 selects the left, centre or right header; any
                            // other number joins all three sections in that order. A non-numeric
                            // Define1 makes Convert throw, and the outer catch then reports it.
                            switch (Convert.ToInt32(Define1))
                            {
                                case 1: result.KsAnswerTxt = pageSet.LeftHeader.ToString();
                                    break;
                                case 2: result.KsAnswerTxt = pageSet.CenterHeader.ToString();
                                    break;
                                case 3:
                                    result.KsAnswerTxt = pageSet.RightHeader.ToString();
                                    break;
                                default:
                                    result.KsAnswerTxt = pageSet.LeftHeader.ToString() + pageSet.CenterHeader.ToString() +
                                                         pageSet.RightHeader.ToString();
                                    break;
                            }
                            break;
                        case ExcelPageSetupEnum.Footer:
                            switch (Convert.ToInt32(Define1))
                            {
                                case 1: result.KsAnswerTxt = pageSet.LeftFooter.ToString();
                                    break;
                                case 2: result.KsAnswerTxt = pageSet.CenterFooter.ToString();
                                    break;
                                case 3:
                                    result.KsAnswerTxt = pageSet.RightFooter.ToString();
                                    break;
                                default:
                                    result.KsAnswerTxt = pageSet.LeftFooter.ToString() + pageSet.CenterFooter.ToString() +
                                                         pageSet.RightFooter.ToString();
                                    break;
                            }
                            break;
                        case ExcelPageSetupEnum.Zoom: result.KsAnswerTxt = pageSet.Zoom.ToString();
                            break;
                        // Excel gives margins in points, and multiplying by 0.03527 gives roughly
                        // centimetres. This value is not rounded, so all of its digits appear in
                        // the text.
                        case ExcelPageSetupEnum.HeaderMargin: result.KsAnswerTxt = (pageSet.HeaderMargin * 0.03527).ToString();
                            break;
                        case ExcelPageSetupEnum.FooterMargin: result.KsAnswerTxt = (pageSet.FooterMargin * 0.03527).ToString();
                            break;
                        case ExcelPageSetupEnum.PageBreaks:
                            // The number of pages the breaks make: one more than the breaks' count.
                            if (Define1.ToUpper().Contains("H"))
                            {
                                // "H" is tested first, so a Define1 containing both letters
                                // reports horizontal breaks; for example, two horizontal breaks
                                // give "3". If neither letter is present, no answer text is set.
                                result.KsAnswerTxt = (sheet.HPageBreaks.Count + 1).ToString();
                            }
                            else if (Define1.ToUpper().Contains("V"))
                            {
                                result.KsAnswerTxt = (sheet.VPageBreaks.Count + 1).ToString();
                            }
                            break;
                        case ExcelPageSetupEnum.Margin:
                            // Each margin whose Chinese label appears in Define2 is appended with
                            // a "|" separator. The output order is always top, bottom, left,
                            // right, whatever order the labels have in Define2.
                            if (Define2.Contains("上边距"))
                            {
                                // For example, a top margin of 72 points gives 72 × 0.03527 =
                                // 2.53944, shown as "2.54" by the "0.00" format.
                                result.KsAnswerTxt = result.KsAnswerTxt + (pageSet.TopMargin * 0.03527).ToString("0.00")+"|";
                            }
                            if (Define2.Contains("下边距"))
                            {
                                result.KsAnswerTxt = result.KsAnswerTxt + (pageSet.BottomMargin * 0.03527).ToString("0.00") + "|";
                            }
                            if (Define2.Contains("左边距"))
                            {
                                result.KsAnswerTxt = result.KsAnswerTxt + (pageSet.LeftMargin * 0.03527).ToString("0.00") + "|";
                            }
                            if (Define2.Contains("右边距"))
                            {
                                result.KsAnswerTxt = result.KsAnswerTxt + (pageSet.RightMargin * 0.03527).ToString("0.00") + "|";
                            }

                            // Trim drops only the trailing separator. A Define2 naming the top and
                            // left margins, at 72 and 54 points, yields "2.54|1.90".
                            result.KsAnswerTxt = result.KsAnswerTxt.Trim(new[] {'|'});
                            // Define2 is echoed as the description so the caller can tell which
                            // margins the joined values stand for.
                            result.KsAnswerDescription = Define2;
                            break;
                        default:
                            break;

                    }
                }
                catch
                {
                    // Any failure while reading the sheet or its page setup, including COM errors
                    // and bad Define values, ends here. Answer text already assigned before the
                    // failure stays in the result.
                    result.ErrInfo = "无效属性信息";
                }



                return result;
            }


        }
    }
}
