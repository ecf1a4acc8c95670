/*
 * Reads one property of a table (list object) in an open Excel workbook over COM and returns it as
 * text. GetKsAnswer turns PropKey into an ExcelTableEnu value, finds the sheet, and picks the
 * numbered list object before the switch reads the property. Failures are written to ErrInfo
 * instead of being thrown.
 */
namespace GalleRio.Com
{
    /// <summary>
    /// COM reading of a sheet's tables (list objects).
    /// </summary>
    internal class ExcelParseParamOfTableCom : GalleRio.ParseParam.AbstractExcelParamOfTable
    {

        /// <summary>
        /// Reads the property PropKey names (ExcelTableEnu) of the FindTableIndex-th table (list
        /// object, from 1; 0 or unset is the first) on the sheet named SheetName, else the
        /// SheetNameAlias-th sheet. Failures come back in ErrInfo.
        /// </summary>
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString ksAnswer = new KsAnswerOfString();
            Microsoft.Office.Interop.Excel._Workbook workbook = obj as Microsoft.Office.Interop.Excel._Workbook;
            if (workbook == null)
            {
                ksAnswer.ErrInfo = "[ExcelParseParamOfTableCom]不是要求的MSExcel._Workbook类型！";
                return ksAnswer;
            }
            GalleRio.ParseParam.ExcelTableEnu tableEnum = GalleRio.ParseParam.ExcelTableEnu.NotSupport;
            try
            {
                // The parse is case-insensitive. An unknown or null PropKey throws here and is
                // mapped to NotSupport.
                tableEnum = (GalleRio.ParseParam.ExcelTableEnu)System.Enum.Parse(typeof(GalleRio.ParseParam.ExcelTableEnu), OpvbKey.PropKey, true);
            }
            catch (System.Exception)
            {
                tableEnum = GalleRio.ParseParam.ExcelTableEnu.NotSupport;
            }
            if (tableEnum == GalleRio.ParseParam.ExcelTableEnu.NotSupport)
            {
                ksAnswer.ErrInfo = "不支持的属性类型！";
                return ksAnswer;
            }

            try
            {
                Microsoft.Office.Interop.Excel.Worksheet sheet = ExcelComSheets.Find(workbook, SheetName, SheetNameAlias);
                if (sheet == null)
                {
                    ksAnswer.ErrInfo = "参数指定的sheet:'" + SheetName + "'不存在！";
                    return ksAnswer;
                }
                // FndTableIndex is 1-based, and zero or less means the first table.
                int index = FndTableIndex <= 0 ? 1 : FndTableIndex;
                // For example, with two tables on the sheet and index 3, exists is false.
                bool exists = sheet.ListObjects.Count >= index;
                // Answered before the existence check, so a missing table gives "False" rather
                // than an error.
                if (tableEnum == GalleRio.ParseParam.ExcelTableEnu.FndTable)
                {
                    ksAnswer.KsAnswerTxt = exists.ToString();
                    return ksAnswer;
                }
                if (!exists)
                {
                    ksAnswer.ErrInfo = "没有找到第" + index + "个表格";
                    return ksAnswer;
                }
                Microsoft.Office.Interop.Excel.ListObject table = sheet.ListObjects[index];
                switch (tableEnum)
                {
                    case GalleRio.ParseParam.ExcelTableEnu.ExcelTableStyle:
                        // The style object is read late-bound through dynamic to get its Name.
                        ksAnswer.KsAnswerTxt = System.Convert.ToString((object)((dynamic)table.TableStyle).Name);
                        break;
                    case GalleRio.ParseParam.ExcelTableEnu.ColAutoFilter:
                        ksAnswer.KsAnswerTxt = table.ShowAutoFilter.ToString();
                        break;
                    case GalleRio.ParseParam.ExcelTableEnu.ExcelTableName:
                        ksAnswer.KsAnswerTxt = table.Name;
                        break;
                    case GalleRio.ParseParam.ExcelTableEnu.ExcelTableRange:
                        // The address is given without "$", for example "A1:D20".
                        ksAnswer.KsAnswerTxt = table.Range.Address.Replace("$", "");
                        break;
                    case GalleRio.ParseParam.ExcelTableEnu.ExcelTableShowHeaders:
                        ksAnswer.KsAnswerTxt = table.ShowHeaders.ToString();
                        break;
                }
            }
            catch
            {
                // Any COM error raised after the sheet lookup ends up here as the generic message.
                ksAnswer.ErrInfo = "无效属性信息";
            }
            return ksAnswer;
        }
    }
}
