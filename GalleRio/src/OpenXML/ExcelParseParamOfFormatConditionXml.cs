/*
 * Reads one attribute of the conditional formatting rules that cover a given range on a worksheet
 * and returns it as answer text or an error. The property name is parsed from OpvbKey.PropKey
 * without regard to case, the sheet is found by name or by 1-based position, and every rule on it
 * is scanned in document order. A rule's formatting comes from the workbook's differential formats
 * list, indexed by its FormatId, and each rule whose range text contains the requested range
 * overwrites the answer, so the last matching rule wins.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GalleRio.ParseParam;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// 条件格式操作继承类[内部OpenXML解析]
    /// </summary>
    class ExcelParseParamOfFormatConditionXml : AbstractExcelParseParamOfFormatCondition
    {
        /// <summary>
        /// 获取结果
        /// </summary>
        /// <param name="obj">SpreadsheetDocument类型</param>
        /// <returns></returns>
        public override KsAnswerOfString GetKsAnswer(Object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAns = new KsAnswerOfString();

            SpreadsheetDocument spreaDoc = obj as SpreadsheetDocument;
            if (spreaDoc == null)
            {
                ksAns.ErrInfo = "[ExcelParseParamOfFormatConditionXml]不是要求的SpreadsheetDocument类型";
                return ksAns;
            }


            FormatConditionEnu rangeEnu = FormatConditionEnu.NotSupport;
            try
            {
                rangeEnu = (FormatConditionEnu)Enum.Parse(typeof(FormatConditionEnu), OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                rangeEnu = FormatConditionEnu.NotSupport;
            }

            if (rangeEnu == FormatConditionEnu.NotSupport)
            {
                ksAns.ErrInfo = "不支持的属性类型！";
                return ksAns;
            }

            try
            {
                WorkbookPart wbPart = spreaDoc.WorkbookPart;
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    // Falls back to the sheet at the 1-based position SheetNameAlias when no sheet
                    // has the display name.
                    theSheet = wbPart.Workbook.Descendants<Sheet>().ElementAtOrDefault(SheetNameAlias - 1);
                    if (theSheet == null)
                    {
                        ksAns.ErrInfo = "不存在'" + SheetName + "'Sheet";
                        return ksAns;
                    }
                }

                WorksheetPart sp = (WorksheetPart)wbPart.GetPartById((string)theSheet.Id);
                // ToList snapshots every rule on the sheet, across all conditional formatting
                // blocks.
                foreach (ConditionalFormattingRule myConditionalFormattingRule in sp.Worksheet.Descendants<ConditionalFormattingRule>().ToList())
                {
                    // The parent block's reference list, e.g. "A1:C10 E1:E5", gives the ranges the
                    // rule applies to, as one space-separated text.
                    string strConditionalFormattingRuleRange = ((ConditionalFormatting)(myConditionalFormattingRule.Parent)).SequenceOfReferences.InnerText;
                    DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat aDifferentialFormat;
                    try
                    {
                        // FormatId is a zero-based index into the differential formats; a rule
                        // without one, or with an index past the end, throws and is skipped.
                        aDifferentialFormat = wbPart.WorkbookStylesPart.Stylesheet.DifferentialFormats.Descendants<DifferentialFormat>().ToList()[Convert.ToInt32(myConditionalFormattingRule.FormatId.Value)];
                    }
                    catch (Exception)//出错的话,则转到下一个条件替代
                    {
                        continue;
                    }
                    // Only the exact text Row, colon, Range is searched for, e.g. Row "A1" and
                    // Range "C10" look for "A1:C10"; the rule's ranges are not parsed.
                    if (strConditionalFormattingRuleRange.Contains(Row + ":" + Range))      //只有条件格式中有指定的单元格才判断是否条件格式
                    {
                        switch (rangeEnu)
                        {
                            case FormatConditionEnu.FormatConditionsRank:
                                ksAns.KsAnswerTxt = myConditionalFormattingRule.Rank.Value.ToString();
                                break;
                            case FormatConditionEnu.FormatConditionsColor:
                                ksAns.KsAnswerTxt = aDifferentialFormat.Font.Color.Rgb.Value;
                                break;
                            case FormatConditionEnu.FormatConditionsBold:
                                // A bold element without a val attribute counts as bold, so "true"
                                // is returned; a font with no bold element throws into the outer
                                // catch.
                                ksAns.KsAnswerTxt = aDifferentialFormat.Font.Bold.Val == null ? "true" : aDifferentialFormat.Font.Bold.Val.Value.ToString();//如果不设置粗体，则默认为true
                                break;
                            case FormatConditionEnu.FormatConditionsInteriorColor:
                                // The fill colour is the first background colour element found
                                // anywhere in the differential format.
                                ksAns.KsAnswerTxt = aDifferentialFormat.Descendants<BackgroundColor>().FirstOrDefault().Rgb.Value;
                                break;
                        }
                    }//只有条件格式中有指定的单元格才判断是否条件格式
                }
            }
            catch
            {
                // An exception on any rule stops the scan and sets this message, while a
                // KsAnswerTxt written by an earlier matching rule stays in place.
                ksAns.ErrInfo = "无效属性信息";
            }

            return ksAns;
        }//End Method GetKsAnswer
    }//End class
}
