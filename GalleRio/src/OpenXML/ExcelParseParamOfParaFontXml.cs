/*
 * Answers filter-range queries for a worksheet by reading the workbook's built-in defined names.
 * GetKsAnswer parses the query key into ExcelParaFontEnu and resolves the sheet by name or by
 * 1-based position. It then scans DefinedNames for the first "_xlnm._FilterDatabase" or
 * "_xlnm.Criteria" entry that is tied to that sheet or to no sheet, and strips the sheet prefix
 * and '$' marks from its range. The workbook and worksheet parts are kept in instance fields,
 * which each call overwrites.
 */
using System;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GalleRio.ParseParam;

namespace GalleRio.OpenXML
{
    class ExcelParseParamOfParaFontXml : AbstractExcelParamOfParaFont
    {
        /// <summary>
        /// Holds the workbook part of the most recent call.
        /// </summary>
        WorkbookPart wbPart = null;
        WorksheetPart sp = null;
        /// <summary>
        /// On failure, only ErrInfo is set; the range text goes into KsAnswerTxt.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksaOfString = new KsAnswerOfString();
            SpreadsheetDocument doc = obj as SpreadsheetDocument;
            if (doc == null)
            {
                ksaOfString.ErrInfo = "[ExcelParseParamOfParaFontXml]不是要求的SpreadsheetDocument类型";
                return ksaOfString;
            }

            ExcelParaFontEnu excelpara = ExcelParaFontEnu.NotSupport;
            try
            {
                excelpara = (ExcelParaFontEnu)(Enum.Parse(typeof(ExcelParaFontEnu), this.OpvbKey.PropKey, true));
            }
            catch (Exception) { excelpara = ExcelParaFontEnu.NotSupport; }
            if (excelpara == ExcelParaFontEnu.NotSupport)
            {
                ksaOfString.ErrInfo = "不支持的属性类型！";
                return ksaOfString;
            }

            try
            {
                wbPart = doc.WorkbookPart;
                Sheet theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == this.SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    // Falls back to the sheet at the 1-based position SheetNameAlias when no sheet
                    // has the given name.
                    theSheet = wbPart.Workbook.Descendants<Sheet>().ElementAtOrDefault(this.SheetNameAlias - 1);
                    if (theSheet == null)
                    {
                        ksaOfString.ErrInfo = "不存在'" + this.SheetName + "'Sheet";
                        return ksaOfString;
                    }
                }
                sp = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
                // This is the sheet's zero-based position among the workbook's Sheet elements, so
                // the third sheet gives 2. LocalSheetId uses the same numbering.
                uint sheetIndex = (uint)wbPart.Workbook.Descendants<Sheet>().ToList().IndexOf(theSheet);

                switch (excelpara)
                {
                    case ExcelParaFontEnu.FilterDatabaseRange:
                        // A workbook with no DefinedNames element makes Count() throw, which lands
                        // in the catch below.
                        int count = wbPart.Workbook.DefinedNames.Count();
                        string txt = "";
                        for (int i = 0; i < count; i++)
                        {
                            var defined = (DocumentFormat.OpenXml.Spreadsheet.DefinedName)(wbPart.Workbook.DefinedNames.ElementAt(i));
                            // The first "_xlnm._FilterDatabase" name found that belongs to the
                            // resolved sheet, or to no sheet, is used.
                            if ((string)defined.Name == "_xlnm._FilterDatabase" && (defined.LocalSheetId == null || defined.LocalSheetId.Value == sheetIndex))
                            {
                                txt = defined.Text;
                                // Example: "Sheet1!$A$1:$D$10" becomes "$A$1:$D$10" and then
                                // "A1:D10". Dollar signs are removed only when a colon is also
                                // present, so "Sheet1!$A$1" stays "$A$1". The loop counter i is
                                // reused for these positions, but the break below ends the loop
                                // right after.
                                i = txt.IndexOf("!");
                                if (i != -1)
                                {
                                    txt = txt.Substring(i + 1);
                                    i = txt.IndexOf("$");
                                    if (i != -1)
                                    {
                                        i = txt.IndexOf(":");
                                        if (i != -1)
                                        {
                                            txt = txt.Replace("$", "");
                                        }
                                    }
                                }
                                // When no defined name matches, this case leaves KsAnswerTxt
                                // unset.
                                ksaOfString.KsAnswerTxt = txt;
                                break;
                            }
                        }
                        break;
                    case ExcelParaFontEnu.CriteriaRange:
                        int count1 = wbPart.Workbook.DefinedNames.Count();
                        string txt1 = "";
                        for (int i = 0; i < count1; i++)
                        {
                            var defined = (DocumentFormat.OpenXml.Spreadsheet.DefinedName)(wbPart.Workbook.DefinedNames.ElementAt(i));
                            // Same matching and range trimming as the filter branch, applied to
                            // the criteria range.
                            if ((string)defined.Name == "_xlnm.Criteria" && (defined.LocalSheetId == null || defined.LocalSheetId.Value == sheetIndex))
                            {
                                txt1 = defined.Text;
                                i = txt1.IndexOf("!");
                                if (i != -1)
                                {
                                    txt1 = txt1.Substring(i + 1);
                                    i = txt1.IndexOf("$");
                                    if (i != -1)
                                    {
                                        i = txt1.IndexOf(":");
                                        if (i != -1)
                                        {
                                            txt1 = txt1.Replace("$", "");
                                        }
                                    }
                                }

                                ksaOfString.KsAnswerTxt = txt1;
                                break;
                            }
                        }
                        // This assignment makes the answer an empty string when no criteria name
                        // matches.
                        ksaOfString.KsAnswerTxt = txt1;
                        break;
                }


            }
            catch
            {
                // Exceptions from part lookup or defined-name access end here with the generic
                // error.
                ksaOfString.ErrInfo = "无效属性信息";
            }

            return ksaOfString;
        }
    }
}
