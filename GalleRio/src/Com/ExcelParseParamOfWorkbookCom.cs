/*
 * Reads one property of an Excel interop workbook and reports it as text for an answer object. The
 * key in OpvbKey.PropKey picks the property through ExcelWorkbookEnum. A success puts the text in
 * KsAnswerTxt, and a failure puts a message in ErrInfo.
 */
using System;
using MSExcel = Microsoft.Office.Interop.Excel;
using System.IO;

namespace GalleRio.Com
{
    internal class ExcelParseParamOfWorkbookCom : GalleRio.ParseParam.AbstractExcelParseParamOfWorkbook
    {
        public override DalmeNo.ParseParam.KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            DalmeNo.ParseParam.KsAnswerOfString result = new DalmeNo.ParseParam.KsAnswerOfString();
            MSExcel._Workbook book = obj as MSExcel._Workbook;
            // Null or non-workbook input returns early with only ErrInfo set.
            if (book == null)
            {
                result.ErrInfo = "[ExcelParseParamOfWorkbookCom]不是要求的MSExcel._Workbook类型！";
                return result;
            }

            ParseParam.ExcelWorkbookEnum @enum = ParseParam.ExcelWorkbookEnum.NotSupport;
            try
            {
                // Parsing ignores case, and any unknown or null key throws here and falls back to
                // NotSupport.
                @enum = (ParseParam.ExcelWorkbookEnum)Enum.Parse(typeof(ParseParam.ExcelWorkbookEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                @enum = ParseParam.ExcelWorkbookEnum.NotSupport;
            }

            try
            {
                switch (@enum)
                {
                    case ParseParam.ExcelWorkbookEnum.NotSupport:
                        result.ErrInfo = "不支持的属性类型！";
                        break;
                    case ParseParam.ExcelWorkbookEnum.CustomDocumentProperties:
                        // COM collections start at index 1. Entries are joined with no separator,
                        // so two properties give "Name:A|Value:1|Type:xName:B|...". An empty
                        // collection leaves KsAnswerTxt unset.
                        for (int i = 1; i <= book.CustomDocumentProperties.Count; i++)
                        {
                            dynamic tempDynamic = book.CustomDocumentProperties[i];
                            result.KsAnswerTxt += string.Format("Name:{0}|Value:{1}|Type:{2}", tempDynamic.Name, tempDynamic.Value, tempDynamic.Type);
                        }
                        break;
                    case ParseParam.ExcelWorkbookEnum.IsPassWord:
                        result.KsAnswerTxt = book.HasPassword.ToString();
                        break;
                    case ParseParam.ExcelWorkbookEnum.IsExistFile:
                        // Find names a file inside the workbook's own folder, and the result is
                        // "True" or "False".
                        result.KsAnswerTxt = File.Exists(Path.Combine(book.Path, this.Find)).ToString();
                        break;
                }
            }
            catch
            {
                // Text built before a COM or IO failure stays in KsAnswerTxt alongside this error.
                result.ErrInfo = "无效属性信息";
            }

            return result;
        }
    }
}
