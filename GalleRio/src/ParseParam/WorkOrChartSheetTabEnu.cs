/*
 * Lists sheet-tab properties with NotSupport at 0. WookbookNum is 4 here but 3 in WorkSheetTabEnu.
 */
using System.Xml.XPath;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace GalleRio.ParseParam
{
    enum WorkOrChartSheetTabEnu
    {
        NotSupport,
        SheetTabColor,
        //SheetTab--Sheet0.tab10对应SheetTab === SheetTabTest输入的内容（.Name属性参照名称）
        Wookbook,
        WookbookType,
        WookbookNum,
        WookbookName
    }
}
