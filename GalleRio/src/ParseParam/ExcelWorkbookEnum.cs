/*
 * Declares ExcelWorkbookEnum, the requestable workbook-level properties, with NotSupport as value
 * 0 and default.
 */
using System.IO.IsolatedStorage;
using System.IO.Packaging;
using GalleRio.Utils;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.ExtendedProperties;
using DocumentFormat.OpenXml;
using System.Xml.Linq;
using System.Xml.XPath;
using V = DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.CustomProperties;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using S = DocumentFormat.OpenXml.Drawing.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.VariantTypes;
using System.Drawing.Imaging;
using Shapes = DocumentFormat.OpenXml.Drawing;
using Core = Microsoft.Office.Core;
using DLM = DocumentFormat.OpenXml.Drawing;
using DCX = DocumentFormat.OpenXml.Spreadsheet;
using DCPPT = DocumentFormat.OpenXml.Drawing.Charts;
using DO = DocumentFormat.OpenXml;
#pragma warning disable CS0649

namespace GalleRio.ParseParam
{
    /// <summary>
    /// The comment line inside does not break numbering: Theme is 3 and CustomDocumentProperties 4,
    /// so the last member is 7.
    /// </summary>
    enum ExcelWorkbookEnum//EXCEL中Workbook所有要取得的属性名称
    {
        NotSupport,
        IsExistFile,
        IsExistSheet,
        Theme,
        //文件属性工作簿属性和文档属性
        CustomDocumentProperties,
        PackageProperties,
        IsPassWord,
        WpsReadingLayout
    }
}
