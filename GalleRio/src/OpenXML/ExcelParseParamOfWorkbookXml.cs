using System;
using System.IO;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using GalleRio.ParseParam;

namespace GalleRio.OpenXML
{
    /// <summary>
    /// Workbook-level checks read from the package: files beside the workbook, sheets, the theme,
    /// custom and core document properties. Answers use the same text as the COM reader
    /// (ExcelParseParamOfWorkbookCom); failures come back in ErrInfo, not as exceptions.
    /// </summary>
    class ExcelParseParamOfWorkbookXml : AbstractExcelParseParamOfWorkbook
    {
        public override KsAnswerOfString GetKsAnswer(object obj, string scoringResourcePath)
        {
            KsAnswerOfString result = new KsAnswerOfString();
            SpreadsheetDocument doc = obj as SpreadsheetDocument;
            if (doc == null)
            {
                result.ErrInfo = "[ExcelParseParamOfWorkbookXml]不是要求的SpreadsheetDocument类型";
                return result;
            }

            ExcelWorkbookEnum @enum = ExcelWorkbookEnum.NotSupport;
            try
            {
                @enum = (ExcelWorkbookEnum)Enum.Parse(typeof(ExcelWorkbookEnum), this.OpvbKey.PropKey, true);
            }
            catch (Exception)
            {
                @enum = ExcelWorkbookEnum.NotSupport;
            }

            try
            {
                WorkbookPart wbPart = doc.WorkbookPart;
                switch (@enum)
                {
                    case ExcelWorkbookEnum.NotSupport:
                        result.ErrInfo = "不支持的属性类型！";
                        break;
                    case ExcelWorkbookEnum.IsExistFile:
                        // Find names a file in the workbook's folder, as Workbook.Path does for COM.
                        result.KsAnswerTxt = File.Exists(Path.Combine(Path.GetDirectoryName(scoringResourcePath), this.Find)).ToString();
                        break;
                    case ExcelWorkbookEnum.IsExistSheet:
                        // Sheet names are compared ignoring case and surrounding spaces.
                        result.KsAnswerTxt = wbPart.Workbook.Descendants<Sheet>()
                            .Any(s => ((string)s.Name ?? "").Trim().Equals((this.Find ?? "").Trim(), StringComparison.OrdinalIgnoreCase)).ToString();
                        break;
                    case ExcelWorkbookEnum.Theme:
                        if (wbPart.ThemePart == null || wbPart.ThemePart.Theme.Name == null)
                        {
                            result.ErrInfo = "工作簿未设置主题";
                        }
                        else
                        {
                            result.KsAnswerTxt = wbPart.ThemePart.Theme.Name.Value;
                        }
                        break;
                    case ExcelWorkbookEnum.CustomDocumentProperties:
                        // "Name:x|Value:y|Type:t" per property, with no separator between
                        // properties; t is Office's MsoDocProperties number, as COM reports it.
                        CustomFilePropertiesPart customPart = doc.CustomFilePropertiesPart;
                        if (customPart != null)
                        {
                            foreach (CustomDocumentProperty prop in customPart.Properties.Elements<CustomDocumentProperty>())
                            {
                                OpenXmlElement value = prop.FirstChild;
                                result.KsAnswerTxt += string.Format("Name:{0}|Value:{1}|Type:{2}", (string)prop.Name,
                                    GetPropertyValue(value), GetPropertyType(value));
                            }
                        }
                        break;
                    case ExcelWorkbookEnum.PackageProperties:
                        // The same "作者：x|标题：y|主题：z" text as the Word grader's document check.
                        result.KsAnswerTxt = "作者：" + doc.PackageProperties.Creator;
                        result.KsAnswerTxt = result.KsAnswerTxt + "|标题：" + doc.PackageProperties.Title;
                        result.KsAnswerTxt = result.KsAnswerTxt + "|主题：" + doc.PackageProperties.Subject;
                        break;
                    case ExcelWorkbookEnum.IsPassWord:
                        // A workbook with a password to open is an encrypted container that the
                        // OpenXML SDK cannot open at all, so a package read here has none.
                        result.KsAnswerTxt = false.ToString();
                        break;
                    case ExcelWorkbookEnum.WpsReadingLayout:
                        result.ErrInfo = "[WpsReadingLayout]不存在OpenXML解析方式";
                        break;
                }
            }
            catch
            {
                result.ErrInfo = "无效属性信息";
            }

            return result;
        }

        /// <summary>
        /// The value of a custom property as COM gives it: booleans as True/False, other values as
        /// written in the package.
        /// </summary>
        private static string GetPropertyValue(OpenXmlElement value)
        {
            if (value == null)
            {
                return "";
            }
            if (value.LocalName == "bool")
            {
                return ("true".Equals(value.InnerText, StringComparison.OrdinalIgnoreCase) || value.InnerText == "1").ToString();
            }
            return value.InnerText;
        }

        /// <summary>
        /// MsoDocProperties: 1 number, 2 boolean, 3 date, 4 string, 5 float.
        /// </summary>
        private static int GetPropertyType(OpenXmlElement value)
        {
            switch (value == null ? "" : value.LocalName)
            {
                case "i1":
                case "i2":
                case "i4":
                case "i8":
                case "int":
                case "ui1":
                case "ui2":
                case "ui4":
                case "ui8":
                case "uint":
                    return 1;
                case "bool":
                    return 2;
                case "filetime":
                case "date":
                    return 3;
                case "r4":
                case "r8":
                case "decimal":
                    return 5;
                default:
                    return 4;
            }
        }
    }
}
