/*
 * Answers one grading query about a spreadsheet: read a cell's text, report whether a sheet has a
 * background picture, list hyperlink addresses, or describe the print scaling. GetKsAnswer first
 * maps the query key to a case of ExcelParaFindEnum, then resolves the target sheet by name or by
 * position. It then runs the matching branch, and the FindContent branch hands off to
 * GetCellValue. Every outcome goes into a single KsAnswerOfString: the answer in KsAnswerTxt and
 * any failure in ErrInfo, with any exception inside the lookup turned into one generic error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GalleRio.ParseParam;


namespace GalleRio.OpenXML
{
    class ExcelParseParamOfParaFindXml : AbstractExcelParseParamOfParaFind
    {
        /// <summary>
        /// Returns early with only ErrInfo set when the object is not a SpreadsheetDocument, the
        /// key is unsupported or the sheet cannot be found.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksaOfString = new KsAnswerOfString();
            SpreadsheetDocument doc = obj as SpreadsheetDocument;
            if (doc == null)
            {
                ksaOfString.ErrInfo = "[ExcelParseParamOfParaFindXml]不是要求的SpreadsheetDocument类型";
                return ksaOfString;
            }

            ExcelParaFindEnum excelpara = ExcelParaFindEnum.NotSupport;
            try
            {
                // The parse ignores case. An unknown or empty key throws, and the catch maps it to
                // NotSupport, so it gets the same error as an explicit NotSupport.
                excelpara = (ExcelParaFindEnum)(Enum.Parse(typeof(ExcelParaFindEnum), this.OpvbKey.PropKey, true));
            }
            catch (Exception) { excelpara = ExcelParaFindEnum.NotSupport; }
            if (excelpara == ExcelParaFindEnum.NotSupport)
            {
                ksaOfString.ErrInfo = "不支持的属性类型！";
                return ksaOfString;
            }
            try
            {
                WorkbookPart wbPart = doc.WorkbookPart;
                // The name comparison is exact and case-sensitive, and the first matching sheet
                // wins.
                var theSheet = wbPart.Workbook.Descendants<Sheet>().Where(s => (string)s.Name == this.SheetName).FirstOrDefault();
                if (theSheet == null)
                {
                    // Second lookup, by position: with SheetNameAlias 3, the third sheet is used
                    // when no sheet is named SheetName.
                    theSheet = wbPart.Workbook.Descendants<Sheet>().ElementAtOrDefault(this.SheetNameAlias - 1);
                    if (theSheet == null)
                    {
                        ksaOfString.ErrInfo = "不存在'" + this.SheetName + "'Sheet";
                        return ksaOfString;
                    }
                }

                switch (excelpara)
                {
                    case ExcelParaFindEnum.FindContent:
                        // Row holds a full cell reference such as "B3", not just a row number.
                        ksaOfString.KsAnswerTxt = GetCellValue(wbPart, theSheet, this.Row);
                        break;
                    case ExcelParaFindEnum.IsBackgroundPic:
                        // GetPartById follows the sheet's relationship id to its worksheet part;
                        // the other branches resolve the part the same way.
                        WorksheetPart worksheetPart = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
                        // A Picture element in the worksheet XML marks a background. The answer
                        // becomes "true" only when the worksheet part also has an image part.
                        Picture pict = worksheetPart.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Picture>().FirstOrDefault();
                        if (pict != null)
                        {
                            ImagePart pictp = worksheetPart.ImageParts.FirstOrDefault();
                            if (pictp != null)
                            {
                                ksaOfString.KsAnswerTxt = "true";
                            }
                        }
                        else
                        {
                            ksaOfString.KsAnswerTxt = "false";
                        }
                        break;
                    case ExcelParaFindEnum.Hyperlinks:
                        WorksheetPart worksheetPart1 = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
                        List<string> listTxts = new List<string>();
                        if (worksheetPart1.DrawingsPart != null)
                        {
                            // Addresses are gathered only from the hyperlink relationships of
                            // diagram data parts under the sheet's drawing. A sheet without a
                            // drawing gives an empty list and an empty answer string.
                            foreach (DiagramDataPart diagramDataPart in worksheetPart1.DrawingsPart.DiagramDataParts)
                            {
                                foreach (HyperlinkRelationship hylnrel in diagramDataPart.HyperlinkRelationships)
                                {
                                    listTxts.Add(hylnrel.Uri.ToString());
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(this.Define1))
                        {
                            List<string> listTxtsTmp = new List<string>();
                            // Define1 sets the output order. For each '|' term, the first
                            // remaining address that contains it moves to the front, with case and
                            // spaces ignored. Example: Define1 "news|mail" with addresses
                            // ".../mail" and ".../news" gives ".../news;.../mail".
                            string[] values = this.Define1.Split('|');
                            foreach (string val in values)
                            {
                                foreach (string lts in listTxts)
                                {
                                    if (lts.ToUpper().Replace(" ", "").Contains(val.ToUpper().Replace(" ", "")))
                                    {
                                        listTxtsTmp.Add(lts);
                                        // The break right after the removal stops enumerating the
                                        // changed list, and it also means each address is claimed
                                        // by one term at most.
                                        listTxts.Remove(lts);
                                        break;
                                    }
                                }
                            }
                            // Addresses that no term matched follow in their original order.
                            if (listTxts.Count > 0) listTxtsTmp.AddRange(listTxts);
                            ksaOfString.KsAnswerTxt = String.Join(";", listTxtsTmp);
                        }
                        else
                        {
                            ksaOfString.KsAnswerTxt = String.Join(";", listTxts);
                        }

                        break;
                    case ExcelParaFindEnum.PrintSetting:
                        WorksheetPart worksheetPart2 = (WorksheetPart)(wbPart.GetPartById(theSheet.Id));
                        SheetProperties sheetProperties = worksheetPart2.Worksheet.SheetProperties;
                        PageSetup psset = worksheetPart2.Worksheet.Descendants<PageSetup>().FirstOrDefault();

                        string txt2 = "";
                        // The fit-to-page branch is taken when the sheet's page setup properties
                        // have the fit-to-page flag on. In that branch psset is dereferenced without a null check,
                        // and a missing PageSetup ends in the outer catch.
                        if (sheetProperties != null && sheetProperties.PageSetupProperties != null
                            && sheetProperties.PageSetupProperties.FitToPage != null
                            && sheetProperties.PageSetupProperties.FitToPage.Value)
                        {
                            // Example traces: width 0 and no height gives the rows-on-one-page
                            // text; no width and height 0 gives the columns text. Width 1 and
                            // height 0 gives the "1 page wide, 0 pages high" text, and neither
                            // value gives the whole-sheet text.
                            if (psset.FitToHeight != null || psset.FitToWidth != null)
                            {
                                if (psset.FitToHeight != null || psset.FitToWidth == null || psset.FitToWidth.Value.ToString() != "0")
                                {
                                    if (psset.FitToWidth == null && psset.FitToHeight != null && psset.FitToHeight.Value.ToString() == "0")
                                    {
                                        txt2 = "工作表列调为一页";
                                    }
                                    else
                                    {
                                        txt2 = string.Format("缩为{0}页宽，{1}页高",
                                            psset.FitToWidth, psset.FitToHeight);
                                    }
                                }
                                else
                                {
                                    txt2 = "工作表行调为一页";
                                }
                            }
                            else
                            {
                                txt2 = "工作表调为一页";
                            }
                        }
                        else if (psset != null && psset.Scale != null)
                        {
                            txt2 = string.Format("缩放{0}%", psset.Scale.Value.ToString());
                        }
                        else
                        {
                            txt2 = "未设置";
                        }

                        ksaOfString.KsAnswerTxt = txt2;
                        // The description is set in this branch only.
                        ksaOfString.KsAnswerDescription = "打印缩放";
                        break;
                }
            }
            catch
            {
                // Any exception in the lookup, such as a failed part cast, becomes this generic
                // error.
                ksaOfString.ErrInfo = "无效属性信息";
            }

            return ksaOfString;
        }

        /// <summary>
        /// Looks up a cell by its reference in the given sheet and returns its displayed text, or
        /// null when no cell has that reference.
        /// </summary>
        private string GetCellValue(WorkbookPart wbPart, Sheet sheet, string addressName)
        {
            string value = null;
            WorksheetPart worksheetPart = (WorksheetPart)(wbPart.GetPartById(sheet.Id));
            // The reference must match exactly, so "b3" does not find a cell stored as "B3".
            Cell theCell = worksheetPart.Worksheet.Descendants<Cell>().Where(c => (string)c.CellReference == addressName).FirstOrDefault();
            if (theCell != null)
            {
                // The cell's value is a literal value, a shared-string index or a boolean flag,
                // depending on DataType; a formula cell holds its formula beside the value, so
                // only the value is read. An inline string has no value element: its text is read.
                value = theCell.CellValue != null ? theCell.CellValue.Text : theCell.InnerText;
                if (theCell.DataType != null)
                {
                    switch (theCell.DataType.Value)
                    {
                        case CellValues.SharedString:
                            SharedStringTablePart stringTable = wbPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();
                            if (stringTable != null)
                            {
                                // The stored value is a zero-based index into the shared string
                                // table. For example, "2" selects the third entry, and its
                                // InnerText joins the text of all its runs.
                                value = stringTable.SharedStringTable.ElementAt(int.Parse(value)).InnerText;
                            }
                            break;
                        case CellValues.Boolean:
                            // Only "0" maps to FALSE; every other stored value maps to TRUE. Other
                            // data types keep the raw stored text.
                            switch (value)
                            {
                                case "0":
                                    value = "FALSE";
                                    break;
                                default:
                                    value = "TRUE";
                                    break;
                            }
                            break;
                    }
                }
            }
            return value;
        }
    }
}
