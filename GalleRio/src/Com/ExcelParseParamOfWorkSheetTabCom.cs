/*
 * Reads one sheet-tab property of an Excel workbook COM object and returns it as text in a
 * KsAnswerOfString, or as an ErrInfo message. OpvbKey.PropKey, parsed into WorkSheetTabEnu, picks
 * the property, and SheetNum, SheetName and SheetNameAlias pick the sheets. Position and list
 * queries are answered from the Worksheets collection. All other queries first resolve one sheet,
 * by trimmed case-insensitive name and then by 1-based position. They then read that sheet's tab
 * colour or visibility, or a setting of the workbook's first window.
 */
using GalleRio.ParseParam;
using System;
using System.Linq;
using MSOExcel = Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    class ExcelParseParamOfWorkSheetTabCom : AbstractExcelParseParamOfWorkSheetTab
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            // The as-cast gives null both for a null obj and for any non-workbook object, so both
            // get the type error.
            var WorkbookComObj = obj as MSOExcel._Workbook;
            if (WorkbookComObj == null) {
                ksAnswer.ErrInfo = "[ExcelParseParamOfWorkSheetTabCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }
            WorkSheetTabEnu wSheetTabEnu = WorkSheetTabEnu.NotSupport;
            //判断属性类型
            try {
                // Parsing ignores case, so "ishide" matches IsHide, and numeric strings parse too,
                // so "6" also gives IsHide. A null, empty or unknown key throws and becomes
                // NotSupport.
                wSheetTabEnu = (WorkSheetTabEnu)Enum.Parse(typeof(WorkSheetTabEnu), OpvbKey.PropKey, true);
            }
            catch (Exception) {
                wSheetTabEnu = WorkSheetTabEnu.NotSupport;
            }

            if (wSheetTabEnu == WorkSheetTabEnu.NotSupport) { ksAnswer.ErrInfo = "不支持的属性类型！"; return ksAnswer; }

            // An exception from any COM call below, such as a bad index, ends in the final catch
            // with the generic invalid-property message.
            try {
                var fc = false;
                string wsName;
                // Only WookbookNum and WookbookLst return here; every other value falls through to
                // the single-sheet lookup.
                switch (wSheetTabEnu)//处理output为精确到到具体工作薄的。
                {
                    case WorkSheetTabEnu.WookbookNum:
                        {
                            // Worksheets counts from 1. With 3 sheets, SheetNum 3 names the third
                            // sheet and 4 gets the not-found message. A SheetNum of 0 or less
                            // passes this check and is left to the indexer.
                            if (SheetNum > WorkbookComObj.Worksheets.Count) {
                                ksAnswer.ErrInfo = "在Excel文件中查找的第" + SheetNum + "工作薄不存在！";
                                return ksAnswer;
                            }
                            ksAnswer.KsAnswerTxt = wsName = WorkbookComObj.Worksheets[SheetNum].Name;
                            return ksAnswer;
                        }
                    case WorkSheetTabEnu.WookbookLst:
                        {
                            // Empty entries are dropped, so "S1||S3|" yields S1 and S3; entries
                            // are not trimmed, unlike the sheet names.
                            var WSheetNameArr = this.SheetName.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            ksAnswer.KsAnswerTxt = "";
                            // The outer loop makes the result follow tab order: for tabs A, B, C
                            // and SheetName "C|A" the answer is "A|C". The break adds each sheet
                            // once, spelled as in SheetName.
                            foreach (MSOExcel.Worksheet ws in WorkbookComObj.Worksheets) {
                                foreach (var name in WSheetNameArr) {
                                    if (ws.Name.Trim().Equals(name, StringComparison.OrdinalIgnoreCase)) {
                                        ksAnswer.KsAnswerTxt += name + "|";
                                        break;
                                    }
                                }
                            }
                            // Removes the trailing separator; with no matches the answer is empty.
                            ksAnswer.KsAnswerTxt = ksAnswer.KsAnswerTxt.Trim(new Char[] { '|' });
                            ksAnswer.KsAnswerDescription = "工作表[" + this.SheetName + "]的显示顺序";
                            return ksAnswer;
                        }
                }
                //判定指定的工作薄是存在。sheetName是工作表的tab。
                wsName = string.Empty;
                // The first trimmed-name match wins. wsName keeps the untrimmed name so that the
                // name-indexed lookup below finds the same sheet.
                foreach (MSOExcel.Worksheet ws in WorkbookComObj.Worksheets) {
                    if (ws.Name.Trim().Equals(this.SheetName, StringComparison.OrdinalIgnoreCase)) {
                        wsName = ws.Name;
                        fc = true;
                        break;
                    }
                }
                // Only reports "true" or "false" and never tries the SheetNameAlias fallback.
                if (wSheetTabEnu == WorkSheetTabEnu.Wookbook)
                {
                    if (fc) {
                        ksAnswer.KsAnswerTxt = "true";
                        ksAnswer.KsAnswerDescription = "工作表存在";//这样作为一个备注
                    }
                    else {
                        ksAnswer.KsAnswerTxt = "false";
                        ksAnswer.KsAnswerDescription = "工作表不存在";//这样作为一个备注
                    }
                    return ksAnswer;
                }

                MSOExcel.Worksheet ws1 = null;
                if (!fc)//找不到
                {
                    // The fallback is a 1-based position: with 3 sheets, alias 2 picks the second
                    // sheet, while 0 or 4 gives the not-found message.
                    if (this.SheetNameAlias <= 0 || WorkbookComObj.Worksheets.Count < this.SheetNameAlias) {
                        ksAnswer.ErrInfo = "参数指定的sheet:'" + this.SheetName + "'不存在！";
                        return ksAnswer;
                    }

                    ws1 = (MSOExcel.Worksheet)WorkbookComObj.Worksheets[this.SheetNameAlias];
                }
                else {
                    ws1 = (MSOExcel.Worksheet)WorkbookComObj.Worksheets[wsName];
                }
                switch (wSheetTabEnu) {
                    case WorkSheetTabEnu.WorkSheetTabColor:
                        {
                            // ColorIndex is an object, so its string form is checked against both
                            // the numeric and named no-colour values.
                            if ("-4142".Equals(ws1.Tab.ColorIndex.ToString()) || "xlColorIndexNone".Equals(ws1.Tab.ColorIndex.ToString()))
                                ksAnswer.KsAnswerTxt = "未设置标签颜色";
                            else
                                ksAnswer.KsAnswerTxt = ws1.Tab.Color.ToString();
                            break;
                        }
                    case WorkSheetTabEnu.IsHide:
                        {
                            // Any other visibility, such as xlSheetVeryHidden, maps to "VeryHide".
                            switch (ws1.Visible) {
                                case MSOExcel.XlSheetVisibility.xlSheetVisible:
                                    ksAnswer.KsAnswerTxt = "Show";
                                    break;
                                case MSOExcel.XlSheetVisibility.xlSheetHidden:
                                    ksAnswer.KsAnswerTxt = "Hide";
                                    break;
                                default:
                                    ksAnswer.KsAnswerTxt = "VeryHide";
                                    break;
                            }
                            break;
                        }
                    case WorkSheetTabEnu.DisplayGridlines: {
                            // ws1 stays the workbook's active sheet after this returns.
                            ws1.Activate();
                            ksAnswer.KsAnswerTxt = WorkbookComObj.Windows[1].DisplayGridlines.ToString();
                            break;
                        }
                    case WorkSheetTabEnu.DisplayHeadings: {
                            // Heading display belongs to the window's active sheet, so ws1 is
                            // activated before reading it from the first window.
                            ws1.Activate();
                            ksAnswer.KsAnswerTxt = WorkbookComObj.Windows[1].DisplayHeadings.ToString();
                            break;
                        }
                    case WorkSheetTabEnu.DisplayWorkbookTabs: {
                            // This is a window-wide setting and needs no activation, but the sheet
                            // lookup above must still succeed.
                            ksAnswer.KsAnswerTxt = WorkbookComObj.Windows[1].DisplayWorkbookTabs.ToString();
                            break;
                        }
                    case WorkSheetTabEnu.ActivateSheetName: {
                            // The first selected sheet of the first window, which need not be ws1.
                            ksAnswer.KsAnswerTxt = WorkbookComObj.Windows[1].SelectedSheets[1].Name.ToString();
                            break;
                        }
                    default: { break; }
                }
                return ksAnswer;
            }
            catch { ksAnswer.ErrInfo = "无效属性信息"; return ksAnswer; }
        }
    }
}
