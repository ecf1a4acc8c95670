using System;
using System.Collections.Generic;
using System.Linq;
using GalleRio.ParseParam;
using GalleRio;
using Microsoft.Office.Interop.Excel;

namespace GalleRio.Com
{
    class ExcelParseParamOfParaFontCom : AbstractExcelParamOfParaFont
    {
        /// <summary>
        /// Lists the allowed values of a cell's list validation; an explicit list is split on
        /// commas, and a reference or name is resolved to its range.
        /// </summary>
        private KsAnswerOfString GetDataValidationContent3(_Workbook objWb, Worksheet sheet, Range fndRange)
        {
            // Formula1 is read here before the null check below, so a cell without validation can
            // throw at this line.
            string p1 = fndRange.Validation.Formula1.ToString();
            List<string> lstResult = new List<string>();
            KsAnswerOfString kr = new KsAnswerOfString();
            if (fndRange.Validation.Formula1 != null && fndRange.Validation.Formula1.Replace(" ", "").IndexOf("=") == 0)
            {
                try
                {
                    // A formula with both "$" and ":" is taken as a direct range on the current
                    // sheet.
                    if (fndRange.Validation.Formula1.IndexOf("$") != -1 && fndRange.Validation.Formula1.IndexOf(":") != -1)
                    {
                        fndRange = sheet.get_Range(fndRange.Validation.Formula1, Type.Missing);
                    }
                    else
                    {
                        string refer = fndRange.Validation.Formula1.Replace("=", "");
                        if (refer.Contains("INDIRECT"))
                        {
                            // Strips INDIRECT and its brackets, then uses the text stored in the
                            // referenced cell as the name to look up.
                            refer = refer.Replace("INDIRECT", "").Replace("(", "").Replace(")", "");
                            Range rgData = null;
                            if (refer.Contains("!"))
                            {
                                string ddd = refer.Substring(0, refer.IndexOf('!'));
                                rgData = ((Worksheet)objWb.Worksheets[ddd]).get_Range(refer.Replace(ddd + "!", ""), Type.Missing);

                            }
                            else
                            {
                                rgData = sheet.get_Range(refer, Type.Missing);
                            }
                            refer = rgData.Value2.ToString();

                        }
                        // The first workbook name equal to the reference, ignoring case, replaces
                        // the search range; with no match the original cell's own values are
                        // listed.
                        foreach (dynamic name in objWb.Names)
                        {
                            if (name.NameLocal.ToString().Equals(refer, StringComparison.OrdinalIgnoreCase))
                            {
                                string p = name.RefersToLocal.ToString().Replace("=", "");
                                if (p.Contains("!"))
                                {
                                    string ddd = p.Substring(0, p.IndexOf('!'));
                                    fndRange = ((Worksheet)objWb.Worksheets[ddd]).get_Range(p.Replace(ddd + "!", ""), Type.Missing);
                                }
                                else
                                {
                                    fndRange = sheet.get_Range(p, Type.Missing);
                                }
                                break;
                            }
                        }
                    }


                    // Blank cells are skipped, so the list keeps only non-empty values in range
                    // order.
                    foreach (var item in fndRange.Value2)
                    {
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
                    jg.KsAnswerTxt = fndRange.Validation.Formula1.ToString();
                    return jg;
                }

            }
            else
            {
                kr.LstResult = p1.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            return kr;
        }

        /// <summary>
        /// The COM reading of this check comes with the Excel stand-in's runnable object model (next
        /// issue); until then the rule fails with this message instead of reading the workbook.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            return new KsAnswerOfString { ErrInfo = "[ExcelParseParamOfParaFontCom]COM解析方式暂未接入" };
        }
    }
}
